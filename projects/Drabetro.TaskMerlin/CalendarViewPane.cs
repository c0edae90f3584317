using System.Windows.Forms;
using System.Windows.Forms.Calendar;
using Drabetro.TaskMerlin.Images.Index;
using Drabetro.Riverview;


namespace Drabetro.TaskMerlin
{
	public class CalendarViewPane : DBCptPane
	{
		private ExplorerController Explorer;
		internal ItemCptCalendar CalendarCpt;
		internal CalendarViewControl CalendarViewControl;
		internal ReminderHandler SetReminder;
		internal TaskPane TaskPane;
		private AttributeCpt itemTypeCpt;

		public override bool Visible
		{
			get
			{
				// Visibility follows the calendar control, not this pane.
				return this.CalendarCpt.Calendar.Visible;
			}
		}

		public override bool Selected
		{
			get
			{
				// True only while the kpCalendar page is the selected one in the main form.
				return this.Explorer.IsSelected(this.Explorer.MainForm.kpCalendar);
			}
		}

		#region Constructor

		internal CalendarViewPane(ExplorerController explorer,
			CalendarViewControl calendarViewControl,
			DBCptLayers dbLayers,
			RCalendar CalendarViewCV)
			: base(dbLayers)
		{
			this.Explorer = explorer;
			this.CalendarViewControl = calendarViewControl;
			this.CalendarCpt = new ItemCptCalendar(CalendarViewCV);
			this.SetReminder = new ReminderHandler(explorer);
			this.TaskPane = new TaskPane(explorer);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.SetReminder.Dispose();
				this.SetReminder = null;
				this.TaskPane.Dispose();
				this.TaskPane = null;
				this.CalendarCpt.Dispose();
				this.CalendarCpt = null;
				this.CalendarViewControl = null;
				this.Explorer = null;
			}

			base.Dispose(disposing);
		}

		#endregion Constructor

		#region Initialization

		internal void Initialize()
		{
			// CalendarCpt is initialized first because the view control receives it in the next
			// call.
			this.CalendarCpt.Initialize(DBLayers.Item);
			this.CalendarViewControl.Initialize(
									this.Explorer,
									CalendarCpt);
			this.SetReminder.Initialize();
			this.TaskPane.Initialize();
			this.CalendarCpt.Calendar.ItemCreated += new Calendar.CalendarItemEventHandler(Calendar_ItemCreated);
		}

		internal void Terminate()
		{
			this.CalendarCpt.Calendar.ItemCreated -= new Calendar.CalendarItemEventHandler(Calendar_ItemCreated);
			this.SetReminder.Terminate();
			this.TaskPane.Terminate();

			// The view control is terminated before CalendarCpt, the reverse of Initialize.
			this.CalendarViewControl.Terminate();
			this.CalendarCpt.Terminate();
		}

		#endregion Initialization

		#region MessageLabel

		internal void ShowMessage(string text)
		{
			Explorer.StatusStrip.Show(text);
		}

		internal void ShowMessage(string text, MessageType imageType)
		{
			Explorer.StatusStrip.Show(text, imageType);
		}

		#endregion MessageLabel

		#region Item action methods

		/// <summary>
		/// Creates a new item
		/// </summary>
		internal ItemCpt CreateItem()
		{
			// The cast picks the AttributeCpt overload over the ItemCpt-returning chain of
			// overloads with other parameter types.
			return this.CreateItem((AttributeCpt)null);
		}

		/// <summary>
		/// Makes sure a period is selected before creating an item. With no selection range, it
		/// falls back to the selected item and selects that item's own range. If there is no item
		/// either, it shows a message and returns false.
		/// </summary>
		private bool SelectedSomething()
		{
			if (CalendarCpt.Calendar.SelectedElementEnd == null ||
				CalendarCpt.Calendar.SelectedElementStart == null)
			{
				ItemCpt selectedCpt = CalendarCpt.GetSelectedCpt();

				if (selectedCpt == null)
				{
					MessageBox.Show(
							"No time period has been selected",
                                    "New Calendar Item",
							MessageBoxButtons.OK,
							MessageBoxIcon.Asterisk);

					return false;
				}

				else
				{
					// Uses the selected item's calendar entry as both ends, so the new selection
					// covers just that item.
					CalendarItem cpt = CalendarCpt.FindCalendarItem(selectedCpt);
					CalendarCpt.Calendar.SetSelectionRange(cpt, cpt);
				}
			}
			return true;
		}

		/// <summary>
		/// Creates a new item of the given type
		/// </summary>
		/// <returns>The created item</returns>
		internal ItemCpt CreateItem(AttributeCpt itemTypeCpt)
		{
			// Returns null, with no dialog opened, when nothing could be selected.
			if (!SelectedSomething())
				return null;

			ItemEditor itemCreateUtility =
				new ItemEditor(
					this.Explorer,
					this.Explorer.ParentForm,
					this.DBLayers);

			return itemCreateUtility.Create(this.DBLayers.Item.InvariantCpts.CalendarInboxCpt, itemTypeCpt, this.CalendarCpt);
		}

		/// <summary>
		/// Begins creating a new item in place
		/// </summary>
		internal ItemCpt BeginInlineItem()
		{
			return this.BeginInlineItem((AttributeCpt)null);
		}

		/// <summary>
		/// Begins creating a new item of the given type in place
		/// </summary>
		internal ItemCpt BeginInlineItem(AttributeCpt attributeCpt)
		{
			// Only one inline edit or creation runs at a time; a second request returns null
			// instead of starting another.
			if ( this.CalendarCpt.IsEditing )
            {
				// The user already opened an item for edit, or is creating a new item
				return null;
			}

			// Calendars must have a selected period to create a new item
			if ( ! this.SelectedSomething() )
				return null;

			// Kept until the inline item is saved, because SaveInlineItem passes it on.
			// EndInlineEdit clears it.
			this.itemTypeCpt = attributeCpt;

			this.CalendarCpt.Inline.BeginEdit();

			// Edit controls stay disabled for the whole inline session. SaveInlineItem, SaveItem,
			// EndInlineEdit and CloseItemEditor re-enable them.
			this.CalendarViewControl.EnableEditControls(false);

			ItemEditor itemCreateUtility = new ItemEditor(
																		this.Explorer,
																		this.Explorer.ParentForm,
																		this.DBLayers);

			return itemCreateUtility.CreateItemInline();
		}

		internal ItemCpt BeginInlineItem(string name, bool markComplete)
		{
			if ( this.CalendarCpt.IsEditing )
			{
				// The user already opened an item for edit, or is creating a new item
				return null;
			}

			// Calendars must have a selected period to create a new item
			if ( ! this.SelectedSomething() )
				return null;
			
			// Disable the edit controls for this CalendarsView
			this.CalendarViewControl.EnableEditControls(false);

			ItemEditor itemCreateUtility = new ItemEditor(
																		this.Explorer,
																		this.Explorer.ParentForm,
																		this.DBLayers);

			return itemCreateUtility.CreateItemInline( name, markComplete );
		}

		/// <summary>
		/// The text typed into the calendar becomes a new item over the selected days; the calendar
		/// then shows the stored item.
		/// </summary>
		private void Calendar_ItemCreated(object sender, CalendarItemEventArgs e)
		{
			this.BeginInlineItem(e.Item.Text, false);
			this.EndInlineEdit();
		}

		internal void EndInlineEdit()
		{
			this.itemTypeCpt = null;
			this.CalendarCpt.Refresh();
			this.CalendarViewControl.EnableEditControls(true);
		}

		/// <summary>
		/// Sets a date range for the item based on the exposed calendar date range
		/// </summary>
		internal ItemCpt SaveInlineItem(ItemCpt itemCpt, string sChangeReason)
		{
			ItemEditor itemCreateUtility = new ItemEditor(
												this.Explorer,
												this.Explorer.ParentForm,
												this.DBLayers);

			ItemCpt id = itemCreateUtility.SetItemDateRange(
											itemCpt,
											this.itemTypeCpt,
											sChangeReason);

			this.CalendarViewControl.EnableEditControls(true);

			return id;
		}

		internal ItemCpt EditItem(ItemCpt cpt)
		{
			ItemEditor itemCreateUtility = new ItemEditor(
													this.Explorer,
													this.Explorer.ParentForm,
													this.DBLayers);

			return itemCreateUtility.Edit(cpt);
		}

		internal void ToggleInlineEdit(ItemCpt cpt)
		{
			if ( !this.CalendarCpt.Inline.IsEditing )
			{
				this.CalendarCpt.Inline.BeginEdit();
				this.OpenItemEditor(cpt);
			}
			else
			{
				// Save changes
				this.FinishEditMode();
				this.CalendarCpt.Inline.EndEdit();
			}
		}

		/// <summary>
		/// Edits a calendar item in place
		/// </summary>
		/// <param name="cpt"></param>
		internal ItemCpt OpenItemEditor(ItemCpt cpt)
		{
			// Disable the edit controls for this CalendarsView
			this.CalendarViewControl.EnableEditControls(false);

			ItemEditor itemCreateUtility = new ItemEditor(
															this.Explorer,
															this.Explorer.ParentForm,
															this.DBLayers);
			return itemCreateUtility.EditItemInline(cpt);
		}

		internal void CloseItemEditor()
		{
			this.CalendarViewControl.EnableEditControls(true);

			ItemEditor itemCreateUtility = new ItemEditor(
															this.Explorer,
															this.Explorer.ParentForm,
															this.DBLayers);

			itemCreateUtility.EndEditItemInline(true);
		}

		/// <summary>
		/// Saves changes during in-place editing of an item to the Calendar
		/// </summary>
		internal ItemCpt FinishEditMode()
		{
			CalendarItem calendarItem = CalendarCpt.Calendar.EditModeItem;

			// Nothing is in edit mode, so there is nothing to save.
			if ( null == calendarItem )
				return null;

			ItemCpt cpt = CalendarCpt.Cpt( calendarItem );

			ItemEditor itemCreateUtility = new ItemEditor(
															this.Explorer,
															this.Explorer.ParentForm,
															this.DBLayers);

			// Passes false here, whereas CloseItemEditor passes true.
			itemCreateUtility.EndEditItemInline(false);

			return cpt;
		}

		/// <summary>
		/// Sets the date range of the edited in place item
		/// </summary>
		internal ItemCpt SaveItem(ItemCpt itemCpt, string sChangeReason)
		{
			ItemEditor itemCreateUtility = new ItemEditor(
												this.Explorer,
												this.Explorer.ParentForm,
												this.DBLayers);

			ItemCpt id = itemCreateUtility.SetItemDateRangeEditMode(
				itemCpt,
				sChangeReason);

			// Enable my view's edit controls, now editing is completed
			this.CalendarViewControl.EnableEditControls(true);

			return id;
		}

		#endregion
	}
}
