/*
 * Shows the tip-of-the-day window whenever the view state raises its Show event, or at startup if
 * the configuration enables tips. Initialize subscribes to that event and Terminate unsubscribes,
 * so they should be called as a pair. The form is created on first show, reused while open, and
 * released when it closes, so IsOpen reports whether an instance currently exists.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Manages the tip of the day form which is shown when the Explorer starts
	/// </summary>
	internal class TipOfTheDay : IDisposable
	{
		private ExplorerController Explorer;
		private Drabetro.TaskMerlin.App.TipOfTheDayForm Form;
		private bool Disposed;

		private RefreshSource ViewState
		{
			get
			{
				return this.Explorer.ViewState;
			}
		}

		#region Constructor

		internal TipOfTheDay( ExplorerController explorer )
		{
			this.Explorer = explorer;
		}

		internal void Initialize()
		{
			this.LoadEventHandlers();
		}

		internal void Terminate()
		{
			this.UnloadEventHandlers();
		}

		~TipOfTheDay()
		{
			this.Dispose( false );
		}

		public void Dispose()
		{
			if ( this.Disposed )
				return;

			this.Dispose( true );
			System.GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if ( this.Disposed )
				return;

			if ( disposing )
			{
				// Closing an open form raises its Closed event, so OnFormClosed disposes it and
				// clears the field before the controller reference is dropped.
				this.Hide();
				this.Explorer = null;
			}

			this.Disposed = true;
		}
		#endregion Constructor

		#region Event Handling

		private void LoadEventHandlers()
		{
			this.ViewState.Show += new EventHandler(this.OnShow);
		}

		private void UnloadEventHandlers()
		{
			this.ViewState.Show -= new EventHandler(this.OnShow);
		}
		private void OnShow(object sender, EventArgs e)
		{
			this.Show();
		}

		#endregion Event Handling
		#region Form Management

		internal void Show()
		{
			// A closed form is disposed and cleared, so the next call builds a fresh one.
			if ( null == this.Form )
			{
				this.Form =
					new Drabetro.TaskMerlin.App.TipOfTheDayForm(
									Explorer.Options.TMConfig );

				this.Form.Closed += new EventHandler(OnFormClosed);
			}

			this.Form.Show();

			int x, y;

			Point loc = this.Explorer.MainForm.Location;
			// This centers the tip over the main window. For example, X=100, main width 800 and
			// tip width 400 give x = 100 + 200 = 300.
			x = loc.X + (this.Explorer.MainForm.Size.Width - this.Form.Size.Width)/2;
			y = this.Explorer.MainForm.Location.Y + (this.Explorer.MainForm.Size.Height - this.Form.Size.Height)/2;

			this.Form.Location = new Point(x, y);
			this.Form.Activate();
			this.Form.Focus();
		}

		internal void ShowAtStartup()
		{
			if ( this.Explorer.Options.TMConfig.Tips.ShowTips )
				this.Show();
		}

		private void Hide()
		{
			if ( null != this.Form )
				this.Form.Close();
		}

		internal bool IsOpen
		{
			get
			{
				return ( null != this.Form );
			}
		}

		#endregion Form Management

		#region Events

		private void OnFormClosed(object sender, EventArgs e)
		{
			// The handler is detached before disposal, and clearing the field makes IsOpen return
			// false.
			this.Form.Closed -= new EventHandler(this.OnFormClosed);
			this.Form.Dispose();
			this.Form = null;
		}
		#endregion Events
	}
}
