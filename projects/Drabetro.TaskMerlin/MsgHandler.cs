using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	///<summary>MsgHandler provides error and event messaging for the engine components.</summary>
	/// <remarks>
	/// the methods that engine calls should be conditional on the status of the components that are shutting down or restarting 
	///    so that "busy" information messages don't crowd out critical error events when the app si shutting down or restarting 
	///    some methods will conditionally maintain state as well, such as if a restart is called we will note that fact for our host app
	/// 
	/// the derived classes should all maintain their own state and message queue for the GUI running the message thread
	/// </remarks>
	public abstract class MsgHandler	: IDisposable
	{
		protected bool _DoRestart ;
		protected bool _InStartup ;
		protected bool _InShutdown ;

		public abstract void StartupBegin(string msg);
		public abstract void StartupEnd() ;
		protected abstract void StartupPause() ;
		protected abstract void StartupResume() ;
		public abstract void StartupInformation(string msg) ;
		
		public abstract void ShutdownBegin() ;
		public abstract void ShutdownEnd() ;
		
		public abstract void Information(string msg);
		public abstract void Warning(string msg, string msg2, Exception ex) ;
		public abstract void CriticalError(string msg, string msg2, Exception ex);
		
		public abstract void Shutdown() ;
		public abstract void Restart() ;

		public bool DoRestart
		{
			get {return _DoRestart;}
		}
		public bool InStartup
		{
			get {return _InStartup;}
		}
		public bool InShutdown
		{
			get {return _InShutdown;}
		}
		/// <summary>
		/// This class never sets _DoRestart to true; derived classes set it.
		/// </summary>
		public void ClearRestart()
		{
			_DoRestart = false;
		}
		#region IDisposable Members

		~MsgHandler() 
		{
			Dispose(false) ;
		}

		private bool _disposed = false ;
		public void Dispose()
		{
			// Repeated Dispose calls return here and do nothing.
			if (_disposed) return ;

			Dispose(true);
		
			// Suppress finalization only after cleanup has run, so the finalizer never calls
			// Dispose(false) a second time.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if (_disposed) return ;

			_disposed = true ; 
		}

		#endregion

		/// <summary>Allow messaging during Startup without stalling forward progress</summary>
		/// <summary>
		/// The tree of actions the filter view lists before the filters; the engine adds none.
		/// </summary>
		public virtual string ActionCategoryList
		{
			get { return string.Empty; }
		}

		public DialogResult StartupMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) 
		{
			// MessageBox.Show blocks this thread until the user closes the box, so startup
			// progress is paused only for that time and resumed only if startup is still flagged.
			if(InStartup) StartupPause();

			DialogResult dr = MessageBox.Show(text,caption,buttons,icon);
			
			if(InStartup) StartupResume();
			
			return dr;			
		}

	}
}
