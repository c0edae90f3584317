/*
 * Wraps a month view control as a database pane. Visibility reads through to the inner month view,
 * and the explorer decides whether the pane is selected. Initialize, Terminate and range selection
 * are passed on to the control.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	public class MonthViewPane : DBCptPane
	{
		private ExplorerController Explorer;
		public MonthViewControl MonthViewControl;
		
		public override bool Visible { get { return this.MonthViewControl.MonthView.Visible; } }
		
		public override bool Selected { get { return this.Explorer.IsSelected(Explorer.MainForm.kpMonthView); } }

		internal MonthViewPane(ExplorerController explorer, MonthViewControl monthViewControl, DBCptLayers dbLayers) : base(dbLayers)
		{
			this.Explorer = explorer;
			this.MonthViewControl = monthViewControl;
		}

		protected override void Dispose(bool disposing)
		{

			if(disposing)
			{
				// Only drops the references on an explicit dispose; the control itself is not
				// disposed here.
				this.MonthViewControl = null;
				this.Explorer = null;
			}
			base.Dispose(disposing);
		}

		internal void Initialize()
		{
			this.MonthViewControl.Initialize(this.Explorer);
		}

		internal void Terminate()
		{
			this.MonthViewControl.Terminate();
		}
		internal void SelectDateRange(System.DateTime SelectionStart, System.DateTime SelectionEnd)
		{
			this.MonthViewControl.MonthView.SetSelectionRange(SelectionStart, SelectionEnd);
		}
		internal void SelectDefaultRange()
		{
			// The default range runs from today to the date two days later.
			System.DateTime currentDate = System.DateTime.Today;
			System.DateTime SelectionEnd = currentDate.AddDays(2);
			this.SelectDateRange(currentDate, SelectionEnd);
		}
	}
}
