/*
 * Builds a mail message from address strings separated by commas or semicolons and sends it over
 * SMTP, either blocking or asynchronously. Both public entry points funnel into one private Send;
 * they differ only in the async flag and in the completion handler and token they forward.
 * SecureConnectionType chooses the client: SSL uses SslMailClient, TLS turns on EnableSsl on a
 * standard SmtpClient, and any other value sends without encryption.
 */
using System;
using System.Net;
using System.Net.Mail;

namespace Drabetro.TaskMerlin.Utils
{
    public class EMail
    {
        public static void SendAsync(string hostname, int port, string fromAddress, string toAddress, string ccAddress, string subject, string body, Attachment attachment, SecureConnectionType secureConnectionType, NetworkCredential credentials, SendCompletedEventHandler sendCompletedHandler, object token, string xmailer)
        {
            Send(hostname, port, fromAddress, toAddress, ccAddress, subject, body, attachment, secureConnectionType, credentials, true, sendCompletedHandler, token, xmailer);
        }

        public static void Send(string hostname, int port, string fromAddress, string toAddress, string ccAddress, string subject, string body, Attachment attachment, SecureConnectionType secureConnectionType, NetworkCredential credentials, string xmailer)
        {
            Send(hostname, port, fromAddress, toAddress, ccAddress, subject, body, attachment, secureConnectionType, credentials, false, null, null, xmailer);
        }

        private static void Send(string hostname, int port, string fromAddress, string toAddress, string ccAddress, string subject, string body, Attachment attachment, SecureConnectionType secureConnectionType, NetworkCredential credentials, bool async, SendCompletedEventHandler sendCompletedHandler, object token, string xmailer)
        {
            MailMessage message = new MailMessage();

            string splitChars = ",;";

            // Only the first non-empty entry becomes the sender and later ones are ignored; if
            // there is none, From stays unset.
            string[] adrs = fromAddress.Split(splitChars.ToCharArray());
            foreach (string adr in adrs)
            {
                if (adr != string.Empty)
                {
                    message.From = new MailAddress(adr);
                    break;
                }
            }

            // Unlike From, every non-empty entry is added as a recipient.
            adrs = toAddress.Split(splitChars.ToCharArray());
            foreach (string adr in adrs)
            {
                if (adr != string.Empty)
                {
                    message.To.Add(adr);
                }
            }

            adrs = ccAddress.Split(splitChars.ToCharArray());
            foreach (string adr in adrs)
            {
                if (adr != string.Empty)
                {
                    message.CC.Add(adr);
                }
            }

            message.Body = body;
            message.Subject = subject;

            // The X-Mailer header is added only when xmailer is non-empty.
            if (xmailer != string.Empty)
            {
                message.Headers.Add("X-Mailer", xmailer);
            }

            if (attachment != null)
            {
                message.Attachments.Add(attachment);
            }

            if (secureConnectionType == SecureConnectionType.SSL)
            {
                SslMailClient smtp = new SslMailClient(hostname, port);

                if (credentials != null)
                {
                    smtp.Credentials = credentials;
                }

                if (async)
                {
                    smtp.SendCompleted += sendCompletedHandler;

                    smtp.SendAsync(message, token);
                }
                else
                {
                    smtp.Send(message);
                }
            }
            else
            {
                SmtpClient smtp = new SmtpClient(hostname, port);

                // On SmtpClient, EnableSsl upgrades the connection with STARTTLS; any type other
                // than SSL or TLS leaves it false.
                smtp.EnableSsl = secureConnectionType == SecureConnectionType.TLS;

                if (credentials != null)
                {
                    smtp.Credentials = credentials;
                }

                if (async)
                {
                    smtp.SendCompleted += sendCompletedHandler;

                    // SmtpClient.SendAsync returns at once, and the handler attached above
                    // receives token as UserState when sending completes.
                    smtp.SendAsync(message, token);
                }
                else
                {
                    // Blocks until the send finishes, and SmtpClient reports failures as
                    // exceptions to the caller.
                    smtp.Send(message);
                }
            }
        }
    }
}
