/*
 * Serializable SMTP account options, starting with port 25, SSL and authentication off, and empty
 * server, account and password strings.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	[Serializable]
	public class UserEMailSettings
	{
		public bool SSLRequired = false;
		public SecureConnectionType SecureConnection;
		public bool AuthenticationRequired = false;
		public bool CCMe = false;
		public string SMTPServer = string.Empty;
		public int SMTPPort = 25;
		public string AccountName = string.Empty;
		public string Password = string.Empty;

		public UserEMailSettings()
		{
		}

	}
}
