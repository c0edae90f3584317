/*
 * Builds and sends one email over SMTP, either blocking or in the background. Both public entry
 * points forward to a single private routine, differing only in the async flag and whether a
 * completion handler and user state are passed. That routine fills a MailMessage from
 * comma-separated recipient strings, adds a version header and an optional attachment, then picks
 * the client by connection type: SSLSmtpClient for SSL, the standard SmtpClient otherwise.
 */
using System;
using System.Net.Mail;
using Drabetro.TaskMerlin;

namespace Drabetro.TaskMerlin.Utils {
	internal class EMail {
		#region ASYNC sending
		/// <summary>
		/// Returns after starting the send; completion is reported only through onSendComplete.
		/// </summary>
		internal static void SendAsync(string smtpServer, int port, string fromAddress, string toAddresses, string ccAddresses,
			string subject, string body,
			System.Net.Mail.Attachment attachment,
			SecureConnectionType connection,
			System.Net.NetworkCredential credential,
			SendCompletedEventHandler onSendComplete, object userState) {
			
			Send(smtpServer, port, fromAddress, toAddresses, ccAddresses, subject, body, attachment,
				connection, credential, true, 
				onSendComplete, userState);
		}
		#endregion // ASYNC SENDING

		#region SENDING
		internal static void Send(string smtpServer, int port, string fromAddress, string toAddresses, string ccAddresses,
			string subject, string body,
			System.Net.Mail.Attachment attachment,
			SecureConnectionType connection,
			System.Net.NetworkCredential credential
			) {

			Send(smtpServer, port, fromAddress, toAddresses, ccAddresses, subject, body, attachment,
				connection,  credential, false, 
				null, null);
		}
		#endregion // SENDING


		#region PRIVATE SENDING
		// can send synchronous or asynchronous
		private static void Send(string smtpServer, int port, string fromAddress, string toAddresses, string ccAddresses,
			string subject, string body,
			System.Net.Mail.Attachment attachment,
			SecureConnectionType connection,
			System.Net.NetworkCredential credential,
			bool breakoutAsync,
			SendCompletedEventHandler onSendComplete, object userState) {
			
			MailMessage message = new MailMessage();

			MailAddress fromaddress = new MailAddress(fromAddress);

			message.From = fromaddress;
			// Empty entries are skipped, so "a@x,,b@y" or a trailing comma adds just the two real
			// addresses; spaces are not trimmed here.
			string[] toAddressList = toAddresses.Split((",").ToCharArray());
			foreach (string to in toAddressList) {
				if (to != string.Empty) {
					message.To.Add(to);
				}
			}
			string[] ccAddressList = ccAddresses.Split((",").ToCharArray());
			foreach (string cc in ccAddressList) {
				if (cc != string.Empty) {
					message.CC.Add(cc);
				}
			}

			message.Body = body;
			message.Subject = subject;
			message.Headers.Add("X-Mailer", "TaskMerlin " + App.Instance.AppVersion);
			if (attachment != null) {
                message.Attachments.Add(attachment);
			}

			if (connection == SecureConnectionType.SSL) {
				SSLSmtpClient client = new SSLSmtpClient(smtpServer, port);
				
				if (credential != null) {
					client.Credentials = credential;
				}
				if (breakoutAsync) {
					// The handler is attached before starting the send so the completion event
					// cannot fire unobserved.
					client.OnSendCompleted += onSendComplete;
					client.SendAsync(message, userState);
				} else {
					client.Send(message);
				}
			} else { // NO SSL
				SmtpClient client = new SmtpClient(smtpServer, port);

				// TLS uses EnableSsl on the standard client; any other non-SSL type sends without
				// encryption.
				if (connection == SecureConnectionType.TLS) {
					client.EnableSsl = true;
				} else {
					client.EnableSsl = false;
				}
				if (credential != null) {
					client.Credentials = credential;
				}
				if (breakoutAsync) {
					client.SendCompleted += onSendComplete;
					client.SendAsync(message, userState);
				} else {
					client.Send(message);
				}
			}
		}

		#endregion // PRIVATE SENDING
	}
}
