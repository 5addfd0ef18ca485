/*
 * Sends one HTML verification-code email over SMTP from a fixed sender address. Main requires four
 * arguments (recipient, subject, display name, code) and passes them to SendEmail, which builds
 * the markup, sets up the client from environment variables and sends the message.
 */
using System;
using System.Net;
using System.Net.Mail;
public class DORNEVELEmailSender
{
    public static void Main(String[] args)
    {
        Console.WriteLine("JHBEMailSender V1.2 Running");
        DORNEVELEmailSender sender = new DORNEVELEmailSender();
        // Exits with status 1 before any argument is read, so args[0] to args[3] below are always
        // present.
        if (args.Length < 4) { Console.WriteLine("Not enough arguments"); Environment.Exit(1); }
        Console.WriteLine(args[0] + " " + args[1] + " " + args[2] + " " + args[3]);
        sender.SendEmail("sender@mail.example", Environment.GetEnvironmentVariable("SMTP_PASSWORD"), args[0], args[1], args[2], args[3]);
       
    }
    void SendEmail(String from, String frompass, String to, String subject , string recipientusrname, string extra)
    {
        // recipientusrname fills the greeting heading and extra becomes the large centred code
        // paragraph.
        String msg = "<head><style>.extratext {text-align:center;font-size:40px;color:black;}.dnrfintext {text-align:center;font-size:10px;}.center {display: block;margin-left: auto;margin-right: auto;width: 50%;}</style></head><body><h1 style=\"text-align:center\">Dear "+ recipientusrname
            + "</h1> <h2 style=\"text-align:center\">Email Verification Code : </h2><p class=\"extratext\">"+extra + "</p> <p class=\"dnrfintext\">please do not reply on this email</p> </body> </html>";
        using SmtpClient client = new SmtpClient(Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com");
        // Port 587 with EnableSsl upgrades the connection through STARTTLS rather than connecting
        // over implicit TLS.
        client.Port = 587;
        client.Credentials = new System.Net.NetworkCredential(from, frompass);
        client.EnableSsl = true;
        MailMessage message=new MailMessage();
        message.From=new MailAddress(from);
        message.Subject = subject;
        message.Body=msg;
        message.IsBodyHtml = true;
        message.To.Add(to);
        // Send blocks until the server accepts the message and throws on failure; nothing here
        // catches it, so the program ends with an unhandled exception.
        client.Send(message);

    }
}
