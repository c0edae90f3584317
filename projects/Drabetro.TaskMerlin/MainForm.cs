using System;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The main window: the Krypton workspace kwMain with the six pane pages, the main menu and
	/// toolbar, the tray menu and the status strip. The form only holds the controls; the handler,
	/// the screen and the explorer controller attach to them.
	/// </summary>
	internal partial class MainForm : KryptonForm
	{
		internal MainFormHandler Handler;

		internal MainForm(MainApp app, DBCptLayers dbLayers)
		{
			InitializeComponent();
			Handler = new MainFormHandler(app, this, dbLayers);
		}

		protected override void WndProc(ref Message m)
		{
			// Handler is null while InitializeComponent creates the window.
			if (Handler != null && Handler.WndProc(ref m))
			{
				return;
			}
			base.WndProc(ref m);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (Handler != null)
				{
					Handler.Dispose();
					Handler = null;
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
