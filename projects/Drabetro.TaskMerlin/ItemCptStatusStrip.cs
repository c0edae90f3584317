using System.Windows.Forms;
using Drabetro.TaskMerlin.Images.Index;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The main window's status strip: messages of the explorer and the layers in its general
	/// label, and whether newer shared data is waiting to be loaded.
	/// </summary>
	internal class ItemCptStatusStrip : DBCptStatusStrip
	{
		private const string NewDataMessage = "New data is available";

		private ExplorerController Explorer;
		private ItemCptCalendar Calendar;
		private CptStatusStripLabel Label;

		internal ItemCptStatusStrip(ExplorerController explorer, AppOptions options, DBCptLayers dbLayers, MainForm mainForm, ItemCptDataGridEx grid, ItemCptCalendar calendar)
			: base(dbLayers, mainForm.ssMain)
		{
			Explorer = explorer;
			Calendar = calendar;
			Label = new CptStatusStripLabel(mainForm.tsslGeneral);
			Label.ClearOnClick = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Label.Dispose();
				Label = null;
				Calendar = null;
				Explorer = null;
			}
			base.Dispose(disposing);
		}

		internal void Initialize()
		{
			Clear();
		}

		internal void Terminate()
		{
			Clear();
		}

		internal void Show(string text)
		{
			Label.Show(text);
		}

		internal void Show(string text, MessageType messageType)
		{
			Label.Show(text, messageType);
		}

		internal void Clear()
		{
			Label.Clear();
		}

		/// <summary>
		/// Told when a command needs a selected item and there is none, in the calendar when it
		/// has the focus, else in the item grid.
		/// </summary>
		internal void ShowNoTasksError()
		{
			string view = Calendar.Calendar.Focused ? "calendar" : "item grid";
			Show("No item has been selected in the " + view, MessageType.Warning);
		}

		/// <summary>
		/// While newer data waits in the shared database the label says so; the message goes once
		/// the data was loaded.
		/// </summary>
		internal void UpdateProgressIndicator()
		{
			if (!DBLayers.Database.Refreshed)
			{
				Show(NewDataMessage, MessageType.RefreshRed);
			}
			else if (Label.StatusStripLabel.Text == NewDataMessage)
			{
				Clear();
			}
		}
	}
}
