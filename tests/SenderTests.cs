/*
 * Runs the sender assembly as a child process through dotnet with a local SMTP host and a stub
 * certificate, then checks its exit code, its output, and the newest mail file under the stubs
 * folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

public class SenderTests
{
    /// <summary>
    /// Climbs four levels from the test build output directory to reach the stubs folder.
    /// </summary>
    static readonly string Stubs = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../../stubs"));

    static (int, string) Run(params string[] args)
    {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true };
        start.ArgumentList.Add(typeof(DORNEVELEmailSender).Assembly.Location);
        foreach (string arg in args) start.ArgumentList.Add(arg);
        start.Environment["SMTP_HOST"] = "localhost";
        start.Environment["SSL_CERT_FILE"] = Path.Combine(Stubs, "cert.pem");
        using Process process = Process.Start(start);
        // Reading all output before WaitForExit keeps a full pipe from blocking the child.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        return (process.ExitCode, output);
    }

    [Fact]
    public void TooFewArgumentsExitWithOne()
    {
        var (code, output) = Run("ann@example.test", "Your code", "Ann");
        Assert.Equal(1, code);
        Assert.Contains("Not enough arguments", output);
    }

    [Fact]
    public void SendsTheCodeToEveryRecipient()
    {
        var (code, _) = Run("ann@example.test,bob@example.test", "Your code", "Ann", "482913");
        Assert.Equal(0, code);
        FileInfo newest = new DirectoryInfo(Path.Combine(Stubs, "mail/new")).GetFiles().MaxBy(f => f.LastWriteTimeUtc);
        // Dropping quoted-printable soft line breaks joins values that were wrapped across lines.
        string mail = File.ReadAllText(newest.FullName).Replace("=\n", "");
        foreach (string part in new[] { "ann@example.test", "bob@example.test", "Subject: Your code", "Dear Ann", "482913" })
            Assert.Contains(part, mail);
    }
}
