// Stand-in for the implicit-SSL SMTP client the program's e-mail code uses (its own source is not
// in the repository): System.Net.Mail.SmtpClient only speaks STARTTLS, so the message is handed to
// MailKit's SMTP client over a connection that is TLS from the start.
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Threading.Tasks;

namespace Drabetro.TaskMerlin.Utils
{
	public class SslMailClient
	{
		private string host;
		private int port;

		public ICredentialsByHost Credentials;
		public event SendCompletedEventHandler SendCompleted;

		public SslMailClient(string host, int port)
		{
			this.host = host;
			this.port = port;
		}

		public void Send(MailMessage message)
		{
			using (MailKit.Net.Smtp.SmtpClient client = new MailKit.Net.Smtp.SmtpClient())
			{
				client.Connect(host, port, MailKit.Security.SecureSocketOptions.SslOnConnect);
				NetworkCredential credential = (Credentials == null) ? null : Credentials.GetCredential(host, port, "login");
				if (credential != null)
					client.Authenticate(credential.UserName, credential.Password);
				client.Send(MimeKit.MimeMessage.CreateFromMailMessage(message));
				client.Disconnect(true);
			}
		}

		/// <summary>
		/// Sends on a worker thread and raises SendCompleted with the error, if any, and the token.
		/// </summary>
		public void SendAsync(MailMessage message, object userToken)
		{
			Task.Run(() =>
			{
				Exception error = null;
				try { Send(message); }
				catch (Exception e) { error = e; }
				if (SendCompleted != null)
					SendCompleted(this, new AsyncCompletedEventArgs(error, false, userToken));
			});
		}
	}
}
