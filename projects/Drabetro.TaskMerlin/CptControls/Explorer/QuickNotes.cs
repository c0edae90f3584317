/*
 * Manages one lazily created notes editing form for the logged-in actor and keeps the toolbar
 * button and View menu image in step with whether its stored notes have any lines. Initialize must
 * run after construction: it reads the hyperlink controller and options the form needs, sets the
 * image and subscribes the three show triggers, which Terminate unsubscribes. Each trigger calls
 * Show, which reuses the open form until its Closed event clears the field. A save recounts lines
 * and refreshes the image.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.CptControls.Explorer
{
	/// <summary>
	///   Handles the Quick Notes feature.
	/// </summary>
	internal class QuickNotes : IDisposable
	{
		/// <summary>
		/// Cleared on disposal, after which the properties that read the main form's controls and
		/// view state would fail.
		/// </summary>
		private ExplorerController Explorer;
		private DBCptLayers DBLayers;
		private ActorCpt ActorCpt
		{
			get { return DBLayers.LoginCpt; }
		}
		/// <summary>
		/// Null whenever no form is open: set in Show, reset in Form_Closed.
		/// </summary>
		private Drabetro.TaskMerlin.App.EditNotesForm Form;
		private HyperlinkController Hyperlink;
		private SettingsFacade GeneralOptions;
		private bool Disposed;
		private RefreshSource Notifier { get { return Explorer.ViewState; } }
		private ToolStripButton ToolbarButton { get { return Explorer.MainForm.tbQuickNotes; } }
		private ToolStripMenuItem ViewMenuItem { get { return Explorer.MainForm.miViewQuickNotes; } }
		private ToolStripMenuItem NotifyMenuItem { get { return Explorer.MainForm.miNotifyQuickNotes; } }

		internal QuickNotes(ExplorerController explorer)
		{
			Explorer = explorer;
			DBLayers = explorer.DBLayers;
		}

		internal void Initialize()
		{
			Hyperlink = Explorer.Tags;
			GeneralOptions = Explorer.Options.General;

			UpdateImage();

			LoadEventHandlers();
		}
		
		internal void Terminate()
		{
			UnloadEventHandlers();
		}
		
		~QuickNotes()
		{
			Dispose(false);
		}
		
		public void Dispose()
		{
			if (Disposed) return;
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The finalizer path passes false and only marks the object disposed, touching no other
		/// objects.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (Disposed) return;

			if (disposing)
			{
				// The form is closed before Explorer and DBLayers are cleared.
				Hide();
				Explorer = null;
				DBLayers = null;
			}

			Disposed = true;
		}

		#region Event handlers

		private void LoadEventHandlers()
		{
			Notifier.QuickNotesClicked += Notifier_ShowRequested;
			ViewMenuItem.Click += ViewMenuItem_Click;
			NotifyMenuItem.Click += NotifyMenuItem_Click;
		}
		
		private void UnloadEventHandlers()
		{
			Notifier.QuickNotesClicked -= Notifier_ShowRequested;
			ViewMenuItem.Click -= ViewMenuItem_Click;
			NotifyMenuItem.Click -= NotifyMenuItem_Click;
		}

		#endregion

		#region Show / Hide 

		private void Notifier_ShowRequested(object sender, EventArgs e)
		{
			Show();
		}

		private void ViewMenuItem_Click(object sender, EventArgs e)
		{
			Show();
		}

		private void NotifyMenuItem_Click(object sender, EventArgs e)
		{
			Show();
		}

		private void Show()
		{
			// Repeated clicks bring the same window forward instead of opening a second one.
			if (Form == null)
			{
				Form = new App.EditNotesForm(Hyperlink, DBLayers, GeneralOptions);
				Form.Saved += Form_Saved;
				Form.Closed += Form_Closed;
			}

			Form.Show();
			Form.Activate();
			Form.Focus();
		}
		
		internal void ShowOnLogin()
		{
			// An empty note, with zero lines, does not open the form at login even when the
			// setting is on.
			if ((ActorCpt.Settings.QuickNotes.ShowOnLogin) && (LineCount > 0)) Show();
		}
		
		private void Hide()
		{
			if (Form != null) Form.Close();
		}

		/// <summary>
		///   Gets whether the form is currently shown or not.
		/// </summary>
		internal bool IsShown
		{
			get { return Form != null; }
		}

		#endregion

		private void Form_Saved(object sender, ActorCpt actorCpt)
		{
			UpdateImage();
		}

		private void Form_Closed(object sender, EventArgs e)
		{
			Form = null;
		}

		private int LineCount
		{
			get
			{
				// Lines are counted by loading the stored RTF into a temporary rich text box,
				// which is disposed before the count is returned.
				RichTextBoxEx box = new RichTextBoxEx();
				Utils.RTF.LoadRtf(box, DBLayers.Database.Tables.ActorSetting.GetActorQuickNotes(ActorCpt.ID));
				int ret = box.Lines.Length;
				box.Dispose();
				return ret;
			}
		}

		private void UpdateImage()
		{
			int lines = LineCount;
			SetImage(lines != 0);
		}

		private void SetImage(bool hasNotes)
		{
			// hasNotes selects image index 5, otherwise 4.
			ToolbarButton.ImageIndex = (hasNotes ? 5 : 4);
			ViewMenuItem.Image = hasNotes ? Resources.MainToolbar.QuickNotesImages.SavedNotes : Resources.MainToolbar.QuickNotesImages.Note;
		}
	}
}
