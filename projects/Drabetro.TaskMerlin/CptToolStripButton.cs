/*
 * Binds a ToolStripButton to a Cpt of a CptLayer so the button shows that Cpt's image and name.
 * The constructor clears the button to a blank first image. Initialize subscribes to the layer's
 * row-modified event and Terminate unsubscribes, so the two calls must be paired. When a modified
 * row's Cpt is this button's Cpt, Set refreshes the button, falling back to Clear when no Cpt is
 * assigned.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Drabetro.TaskMerlin
	{
	public abstract class CptToolStripButton : CptControl
		{
		#region Variables
		protected Cpt _Cpt;
		protected CptLayer _Layer;
		public ToolStripButton Button;
		#endregion

		#region Properties
		protected Cpt Cpt
			{
			get { return _Cpt; }
			}
		protected CptLayer Layer
			{
			get { return _Layer; }
			}
		#endregion

		#region Initializers

		internal CptToolStripButton(CptLayer layer, ToolStripButton button)
			{
			_Layer = layer;
			Button = button;

			// Clear reads Layer.SimpleImageList, so the layer must be non-null and assigned before
			// this call.
			this.Clear();
			}
		public virtual void Initialize()
			{
			this.LoadEventHandlers();
			}
		public virtual void Terminate()
			{
			this.UnloadEventHandlers();
			}

		protected override void Dispose(bool disposing)
			{
			if (disposing)
				{
				_Layer = null;
				Button = null;
				}

			base.Dispose(disposing);
			}
		#endregion

		#region Event Handlers

		private void LoadEventHandlers()
			{
			this.Layer.CptRowModified += new CptEventHandler(this.Cpt_RowModified);
			}
		private void UnloadEventHandlers()
			{
			// Removing a freshly created delegate works because delegate equality compares target
			// and method, so this matches the one added in LoadEventHandlers.
			this.Layer.CptRowModified -= new CptEventHandler(this.Cpt_RowModified);
			}

		void Cpt_RowModified(object sender, CptEventArgs e)
			{
			// This is a reference comparison; if both are null, Set runs and clears the button.
			if (e.Cpt == this.Cpt) this.Set();
			}

		#endregion

		#region Public Functions

		protected void Clear()
			{
			this.Button.Text = string.Empty;
			this.Button.Image = this.Layer.SimpleImageList[0];
			this.Button.DisplayStyle = ToolStripItemDisplayStyle.None;
			}

		protected virtual void Set()
			{
			if (this.Cpt == null)
				{
				this.Clear();
				return;
				}

			// An exception from ImageCopy is swallowed, leaving the previous image while the name
			// and display style are still updated.
			try
				{
				this.Button.Image = this.Cpt.ImageCopy;
				}
			catch {}

			this.Button.Text = this.Cpt.Name;
			this.Button.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
			}
		#endregion
		}
	}
