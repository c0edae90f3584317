using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Logs the user in and out of the open database. The login form asks for the user and the
	/// password unless this computer was told to log the last user in automatically.
	/// </summary>
	internal class AccountController : IDisposable
	{
		private MainFormHandler Handler;
		internal LoginForm LoginForm;

		private AppOptions Options { get { return Handler.App.Options; } }

		internal AccountController(MainFormHandler handler)
		{
			Handler = handler;
			LoginForm = new LoginForm(handler.App.Options);
		}

		internal bool IsLoggedIn(DBCptLayers dbLayers)
		{
			return dbLayers.LoginCpt != null;
		}

		/// <summary>
		/// Returns false when the user cancels the login form.
		/// </summary>
		internal bool Login(DBCptLayers dbLayers)
		{
			ActorCpt actorCpt = AutoLoginActor(dbLayers);
			if (actorCpt == null)
			{
				Handler.App.MsgHandler.StartupEnd();
				if (LoginForm.Ask(dbLayers, Options.General.LastLoginID) != DialogResult.OK)
				{
					return false;
				}
				actorCpt = LoginForm.ActorCpt;
				Options.General.LastLoginID = actorCpt.ID;
				Options.General.AutoLoginEnabled = LoginForm.AutoLogin;
				Options.General.AutoLoginKey = LoginForm.AutoLogin ? actorCpt.GeneratePCKey(actorCpt.DBRow.Password) : string.Empty;
			}
			dbLayers.LoadUserAndLogin(actorCpt);
			return true;
		}

		/// <summary>
		/// The last user logs in without the form while the key stored on this computer still
		/// matches the user's password.
		/// </summary>
		private ActorCpt AutoLoginActor(DBCptLayers dbLayers)
		{
			if (!Options.General.AutoLoginEnabled)
			{
				return null;
			}
			ActorCpt actorCpt = dbLayers.Actor.FindCptByID(Options.General.LastLoginID);
			if (actorCpt == null || !actorCpt.DBRow.Enabled || Options.General.AutoLoginKey != actorCpt.GeneratePCKey(actorCpt.DBRow.Password))
			{
				return null;
			}
			return actorCpt;
		}

		internal void Logout(DBCptLayers dbLayers)
		{
			if (!IsLoggedIn(dbLayers))
			{
				return;
			}
			LayoutStore.SaveWindow(Handler.MainForm, Options.TMConfig);
			dbLayers.UnloadUserAndLogout();
		}

		internal void ShowLoginForm()
		{
			if (LoginForm.WindowState == FormWindowState.Minimized)
			{
				LoginForm.WindowState = FormWindowState.Normal;
			}
			LoginForm.Show();
			LoginForm.Activate();
		}

		internal void HideLoginForm()
		{
			LoginForm.Hide();
		}

		internal void MinimizeLoginForm()
		{
			LoginForm.WindowState = FormWindowState.Minimized;
		}

		public void Dispose()
		{
			LoginForm.Dispose();
			LoginForm = null;
			Handler = null;
		}
	}
}
