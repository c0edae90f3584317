using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The program's message handler: messages in message boxes, progress on the splash screen
	/// (App.StartupForm), and restart or shutdown of the main window attached to it.
	/// </summary>
	internal class AppMsgHandler : DBMsgHandler
	{
		private AppOptions Options;
		private Form form;

		internal AppMsgHandler(AppOptions options)
		{
			Options = options;
		}

		internal void AttachForm(Form mainForm)
		{
			form = mainForm;
		}

		internal void DetachForm()
		{
			form = null;
		}

		public override void StartupBegin(string msg)
		{
			StartupEnd();
			_InStartup = true;
			StartupForm.Open(Options, msg);
		}

		public override void StartupEnd()
		{
			if (!InStartup) return;
			_InStartup = false;
			StartupForm.Shut();
		}

		protected override void StartupPause()
		{
			StartupForm.Shut();
		}

		protected override void StartupResume()
		{
			StartupForm.Open(Options, string.Empty);
		}

		public override void StartupInformation(string msg)
		{
			if (InStartup) StartupForm.SetMessage(msg);
		}

		public override void ShutdownBegin()
		{
			ShutdownEnd();
			_InShutdown = true;
			if (Options.TMConfig.SplashScreen.ShowOnShutdown) StartupForm.Open(Options, "Closing " + Product.Name + "...");
		}

		public override void ShutdownEnd()
		{
			if (!InShutdown) return;
			_InShutdown = false;
			StartupForm.Shut();
		}

		public override void Information(string msg)
		{
			StartupMessageBox(msg, Product.Name, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
		}

		public override void Warning(string msg, string msg2, Exception ex)
		{
			StartupMessageBox(Text(msg, msg2, ex), Product.Name + " Warning", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}

		public override void CriticalError(string msg, string msg2, Exception ex)
		{
			StartupMessageBox(Text(msg, msg2, ex), Product.Name + " Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}

		private static string Text(string msg, string msg2, Exception ex)
		{
			string text = msg;
			if (msg2 != string.Empty) text += "\n\n" + msg2;
			if (ex != null) text += "\n\n" + ex.Message;
			return text;
		}

		/// <summary>
		/// Closes the main window; MainApp then ends the program.
		/// </summary>
		public override void Shutdown()
		{
			if (form != null) form.Close();
		}

		/// <summary>
		/// Closes the main window once the caller has returned, and has MainApp start a new session.
		/// </summary>
		public override void Restart()
		{
			_DoRestart = true;
			if (form != null) form.BeginInvoke(new MethodInvoker(form.Close));
		}
	}
}
