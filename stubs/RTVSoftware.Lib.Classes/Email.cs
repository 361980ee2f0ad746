// Stand-in for the e-mail part of RTVSoftware.Lib.Classes (same API as JalleRio.Lib.Classes): sends through System.Net.Mail.
using System;
using System.Net;
using System.Net.Mail;

namespace RTVSoftware.Lib.Classes
{
    public class SMTPServer
    {
        public string SMTP_Server { get; set; }
        public int SMTPPort { get; set; } = 25;
        public bool EnableSsl { get; set; }
        public string SMTPUsername { get; set; }
        public string SMTPPassword { get; set; }
    }

    public class EmailMessage
    {
        public string From { get; set; }
        public string Subject { get; set; }
        /// <summary>Recipients, separated by ';'.</summary>
        public string Email { get; set; }
        /// <summary>HTML body.</summary>
        public string Message { get; set; }
    }

    public class Email
    {
        readonly SMTPServer server;

        public Email(SMTPServer server) { this.server = server; }

        /// <summary>Returns "" when sent, else the error message.</summary>
        public string SendEmail(EmailMessage message)
        {
            try
            {
                using (var client = new SmtpClient(server.SMTP_Server, server.SMTPPort) { EnableSsl = server.EnableSsl })
                using (var mail = new MailMessage { From = new MailAddress(message.From), Subject = message.Subject, Body = message.Message, IsBodyHtml = true })
                {
                    if (!string.IsNullOrEmpty(server.SMTPUsername))
                        client.Credentials = new NetworkCredential(server.SMTPUsername, server.SMTPPassword);
                    foreach (string to in (message.Email ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                        if (to.Trim().Length > 0) mail.To.Add(to.Trim());
                    client.Send(mail);
                }
                return "";
            }
            catch (Exception ex)
            {
                return ex.InnerException == null ? ex.Message : ex.Message + " " + ex.InnerException.Message;
            }
        }
    }
}
