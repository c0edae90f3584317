/*
 * Drives an item grid: it binds an item layer and its columns to the wrapped grid, sets up
 * in-place combo editing, saves edited items and keeps a three-level history of sort expressions.
 * Initialize must run before use, since DBLayers, Columns and the actor settings are set there,
 * and Terminate undoes it, unhooking handlers before clearing column styles. Finished cell edits
 * flow through AfterCellEdited into SaveCpt. Sort changes on the data view come back through
 * OnDataViewListChanged into UpdateSort, which records them and re-sorts through ManagedSortItems.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Rx = Drabetro.Riverview;
using TM = Drabetro.TaskMerlin;
using Utils = Drabetro.TaskMerlin.Utils;
using Cpts = Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.App;

namespace Drabetro.TaskMerlin
{
	public class ItemCptDataGridEx: DBCptDataGridEx
	{
		/// <summary>
		/// Set by Initialize and cleared by Terminate; ViewManager, ActorCpt and FilterLayer all
		/// read through it, so they throw NullReferenceException before Initialize or after
		/// Terminate.
		/// </summary>
		private DBCptLayers DBLayers;
		public ItemCptDataGridExInplace Inline;
		public ItemColumns Columns;
		public CptLayerEventHandler UntaggedItemSelected;
		private DBCptViewManager ViewManager { get { return DBLayers.ViewManager; } }
		private ActorCpt ActorCpt { get { return DBLayers.LoginCpt; } }
		private FilterCptLayer FilterLayer { get { return DBLayers.Filter; } }
		/// <summary>
		/// History of the last three recorded sort expressions, most recent first; an entry may
		/// carry a trailing " DESC" after its column was toggled. All three are empty until the
		/// first recorded sort and again after any default sort.
		/// </summary>
		private string primarySort = string.Empty;
		private string secondarySort = string.Empty;
		private string tertiarySort = string.Empty;

		#region Construction
		public ItemCptDataGridEx(DataGridEx dataGrid)
			: base(dataGrid)
		{
			// The in-place editor is created here but only initialized in Initialize.
			Inline = new ItemCptDataGridExInplace(this);
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				Inline.Dispose();
				Inline = null;
			}

			base.Dispose(disposing);
		}

		public void Initialize(ItemCptLayer layer, ItemColumns columns)
		{
			Columns = columns;
			// DBLayers has to be set before ActorCpt is read below, because ActorCpt reads through
			// it.
			DBLayers =  layer.DBLayers;

			AttachLayer(layer);
			Inline.Initialize();

			// update the actor if they have not been assigned grid column details before
			string defaultDetails = ActorCpt.Columns;
			// An actor with no stored column details gets the default column list, which is also
			// written back to the actor.
			if(defaultDetails == string.Empty)
			{
				defaultDetails =
					ActorCpt.Columns =
					TM.Columns.ItemColumnUtils.GetDefaultItemColumns();
			}
			Columns.SetGridTableStyle(ActorCpt, defaultDetails, ActorCpt.Settings.DateTimeFormat, DataGrid);
			// Focus starts on the Summary column, at its index in the styled table.
			int index = Columns.FindColumnStyleIndex(DataGrid.PrimaryTableStyle, TM.Columns.ItemColumn.Summary);
			DataGrid.FocusColumnIndex = index;

			// Handlers are attached only after SetGridTableStyle has created the column styles
			// they hang on.
			LoadEventHandlers();

			AddLayout();
			SetColumnWidths();
		}

		public void Terminate()
		{
			// Handlers come off while the column styles still exist, so the loops visit the same
			// columns that LoadEventHandlers hooked.
			UnloadEventHandlers();

			DataGrid.FocusColumnIndex = -1;
			Columns.ClearGridTableStyle(DataGrid);

			Inline.Terminate();
			DetachLayer();

			DBLayers = null;
			Columns = null;
		}


		private void LoadEventHandlers()
		{
			// The foreach casts every column style to ItemGridColumn, so a column of any other
			// type throws InvalidCastException here.
			foreach (ItemGridColumn gridColumn in
				DataGrid.PrimaryTableStyle.GridColumnStyles)
			{
				gridColumn.CellEditModeChanged +=
					new EditModeChangedEventHandler(CellEditModeChanged);
			}
			foreach (ItemGridColumn gridColumn in
				DataGrid.PrimaryTableStyle.GridColumnStyles)
			{
				gridColumn.AfterCellEdited += new CellEditedEventHandler(AfterCellEdited);
			}
			DataView.ListChanged +=
				new System.ComponentModel.ListChangedEventHandler(OnDataViewListChanged);
		}

		private void UnloadEventHandlers()
		{
			foreach (ItemGridColumn gridColumn in
				DataGrid.PrimaryTableStyle.GridColumnStyles)
			{
				// Removing a freshly created delegate works because delegates compare equal by
				// target and method.
				gridColumn.CellEditModeChanged -=
					new EditModeChangedEventHandler(CellEditModeChanged);
			}
			foreach (ItemGridColumn gridColumn in
				DataGrid.PrimaryTableStyle.GridColumnStyles)
			{
				gridColumn.AfterCellEdited -= new CellEditedEventHandler(AfterCellEdited);
			}
			DataView.ListChanged -=
				new System.ComponentModel.ListChangedEventHandler(OnDataViewListChanged);
		}


		internal void OnDataViewListChanged(object sender,
			System.ComponentModel.ListChangedEventArgs e)
		{
			// Runs on every list change of the view, including those the sorts in this class
			// cause; UpdateSort filters those out.
			UpdateSort(DataView.Sort, ActorCpt.Settings.SortBy);
		}

		#endregion

		#region Cpts

		public ItemCptLayer Layer
		{
			get { return (ItemCptLayer)_Layer; }
		}

		/// <summary> Gets the first selected cpt </summary>
		public ItemCpt GetSelectedCpt()
		{
			return (ItemCpt)base.GetSelectedCpt();
		}

		/// <summary> Get the current cpt </summary>
		public ItemCpt GetCurrentCpt()
		{
			return (ItemCpt)base.GetCurrentCpt();
		}

		/// <summary> Get the previous cpt </summary>
		public ItemCpt GetPreviousCpt()
		{
			return (ItemCpt)base.GetPreviousCpt();
		}

		/// <summary> Get the next cpt </summary>
		public ItemCpt GetNextCpt()
		{
			return (ItemCpt)base.GetNextCpt();
		}

		/// <summary>
		/// Gets or sets the selected cpts in the datagrid
		/// </summary>
		public override CptList SelectedCpts
		{
			get
			{
				// Each read first has the inline editor update the selection before the base list
				// is returned.
				Inline.UpdateSelection();
				return base.SelectedCpts;
			}
		}

		#endregion

		#region Helper methods
		private void AddLayout()
		{
			// set the datagrid font name and size
			try
			{
				// A font that cannot be created is ignored and the grid keeps its current font.
				DataGrid.Font = new System.Drawing.Font(ActorCpt.Settings.ItemGridFontAndColor.FontName, ActorCpt.Settings.ItemGridFontAndColor.FontSize);
			}
			catch { }

			DataGrid.ForeColor = Color.FromArgb(ActorCpt.Settings.ItemGridFontAndColor.ForegroundColor);
			DataGrid.BackColor = Color.FromArgb(ActorCpt.Settings.ItemGridFontAndColor.BackgroundColor);
			// Alternating rows use the plain background colour, so rows are not striped.
			DataGrid.AlternatingBackColor = Color.FromArgb(ActorCpt.Settings.ItemGridFontAndColor.BackgroundColor);
			DataGrid.BackgroundColor = Color.FromArgb(ActorCpt.Settings.ItemGridFontAndColor.BackgroundColor);
		}

		public void SetColumnWidths()
		{
			DataGridTableStyle gridStyle = DataGrid.PrimaryTableStyle;
			if (gridStyle == null)
				return;

			// For the summary column, if auto horizontal expand is turned on and if the
			// user has set it to visible, autosize it to easily allow seeing the data
			foreach (ItemGridColumn itemColumn in gridStyle.GridColumnStyles)
			{
				// Only the Summary column is resized, and only when autosizing is on and its width
				// is not zero.
				if (itemColumn.FieldCpt.ID == TM.Columns.ItemColumn.Summary)
				{
					// get the summary column
					if (!ActorCpt.Settings.AutosizeSummary || itemColumn.Width == 0)
						break;

					int total = 0;
					foreach (DataGridColumnStyle col in gridStyle.GridColumnStyles)
					{
						total += col.Width;
					}
					// Summary takes the spare width: grid width less all column widths, row
					// headers, scroll bar, 6 pixels and both 3D borders. E.g. width 800, columns
					// 600, headers 20, scroll bar 17, borders 2 each adds 153; a negative result
					// shrinks the column, but never below 150.
					itemColumn.Width +=
						DataGrid.Width - total -
						(gridStyle.RowHeadersVisible ? DataGrid.RowHeaderWidth : 0) -
						SystemInformation.VerticalScrollBarWidth - 6 - SystemInformation.Border3DSize.Width * 2;

					if (itemColumn.Width < 150)
						itemColumn.Width = 150;
					break;
				}
			}
		}

		private void CellEditModeChanged(object sender, bool editMode)
		{
			// Combo setup runs only during inline editing, only for combo-menu columns and only on
			// entering edit mode.
			if (!Inline.IsEditing)
				return;

			if (!(sender is ItemGridColumn_ComboBoxMenu))
				return;

			if (editMode)
				ManageComboBoxMenu((ItemGridColumn_ComboBoxMenu)sender);
		}

		private void AfterCellEdited(object sender, ItemCpt cpt)
		{
			// save the item to the database
			SaveCpt(cpt);
		}

		private void SaveCpt(ItemCpt cpt)
		{
			if (cpt == null)
				return;

			// System items are never saved; other items get the login actor as modifier and the
			// local time before going to the item API.
			if (cpt.IsSystem)
				return;

			// save the item to the database
			cpt.DBRow.BeginEdit();

			cpt.DBRow.ModifiedByID = Layer.DBLayers.LoginCpt.ID;
			cpt.DBRow.DateModified = System.DateTime.Now;

			TM.API.Item.Modify(cpt);
		}

		private void ManageComboBoxMenu(ItemGridColumn_ComboBoxMenu gridColumn)
		{
			if (gridColumn.ColumnComboBoxMenu.DropDownMenu == null)
				return;

			// before setting up a new column, ensure we do not get any event handling
			gridColumn.IsValueChangeEnabled = false;

			gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDown;
			gridColumn.ColumnComboBoxMenu.CanCheck = false;
			gridColumn.ColumnComboBoxMenu.DropDownMenu.Items.Clear();
			// All five attribute handlers are removed first, so after setup at most the one for
			// this column is attached; removing a handler that is not attached does nothing.
			gridColumn.ColumnComboBoxMenu.SelectedValueChanged -= AttributeItemType_SelectedValueChanged;
			gridColumn.ColumnComboBoxMenu.SelectedValueChanged -= AttributeStatusType_SelectedValueChanged;
			gridColumn.ColumnComboBoxMenu.SelectedValueChanged -= AttributePriority_SelectedValueChanged;
			gridColumn.ColumnComboBoxMenu.SelectedValueChanged -= AttributeImpact_SelectedValueChanged;
			gridColumn.ColumnComboBoxMenu.SelectedValueChanged -= AttributeContext_SelectedValueChanged;

			// The current text comes from the current row's value in the field's display column.
			System.Data.DataRow dataRow = this.DataView[DataGrid.CurrentRowIndex].Row;
			string cellText =
				dataRow[gridColumn.FieldCpt.DisplayFieldCpt.MappingName].ToString();

			bool customSetup = false;
			bool imagesSupported = true;
			bool showImage = true;
			bool hideBlankImage = false;
			bool sortData = true;
			Utils.DisplayStyle displayStyle = gridColumn.Field.DisplayStyle;

			switch (gridColumn.FieldCpt.ID)
			{
				// Attribute columns get a fixed list filled from their layer and a value-changed
				// handler, and then the entry matching the cell text is selected.
				case TM.Columns.ItemColumn.ItemTypeName:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					Cpts.Attribute.Control.PopulateComboBoxMenu(DBLayers.Attributes.ItemType,
						gridColumn.ColumnComboBoxMenu,
						imagesSupported, showImage, hideBlankImage, displayStyle, sortData);
					gridColumn.ColumnComboBoxMenu.SelectedValueChanged +=
						AttributeItemType_SelectedValueChanged;
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				case TM.Columns.ItemColumn.Status:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					Cpts.Attribute.Control.PopulateComboBoxMenu(DBLayers.Attributes.StatusType,
						gridColumn.ColumnComboBoxMenu, 
						imagesSupported, showImage, hideBlankImage, displayStyle, sortData);
					gridColumn.ColumnComboBoxMenu.SelectedValueChanged +=
						AttributeStatusType_SelectedValueChanged;
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				case TM.Columns.ItemColumn.Priority:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					Cpts.Attribute.Control.PopulateComboBoxMenu(DBLayers.Attributes.Priority,
						gridColumn.ColumnComboBoxMenu,
						imagesSupported, showImage, hideBlankImage, displayStyle, sortData);
					gridColumn.ColumnComboBoxMenu.SelectedValueChanged +=
						AttributePriority_SelectedValueChanged;
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				case TM.Columns.ItemColumn.Impact:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					Cpts.Attribute.Control.PopulateComboBoxMenu(DBLayers.Attributes.Impact,
						gridColumn.ColumnComboBoxMenu,
						imagesSupported, showImage, hideBlankImage, displayStyle, sortData);
					gridColumn.ColumnComboBoxMenu.SelectedValueChanged +=
						AttributeImpact_SelectedValueChanged;
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				case TM.Columns.ItemColumn.Context:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					Cpts.Attribute.Control.PopulateComboBoxMenu(DBLayers.Attributes.Context,
						gridColumn.ColumnComboBoxMenu,
						imagesSupported, showImage, hideBlankImage, displayStyle, sortData);
					gridColumn.ColumnComboBoxMenu.SelectedValueChanged +=
						AttributeContext_SelectedValueChanged;
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				case TM.Columns.ItemColumn.AssignedTo:
				case TM.Columns.ItemColumn.OwnedBy:
				case TM.Columns.ItemColumn.Contact:
					gridColumn.ColumnComboBoxMenu.DropDownStyle = ComboBoxStyle.DropDownList;
					// Actor columns list only the actors permitted for that role, e.g. OwnedBy
					// gives "+(" + CanOwnByTree + ")", and get no value-changed handler.
					string nodeExpansion = "+(";
					if (gridColumn.FieldCpt.ID == TM.Columns.ItemColumn.OwnedBy)
						nodeExpansion += this.ActorCpt.Layer.CanOwnByTree;
					else if (gridColumn.FieldCpt.ID == TM.Columns.ItemColumn.AssignedTo)
						nodeExpansion += this.ActorCpt.Layer.CanAssignToTree;
					else if (gridColumn.FieldCpt.ID == TM.Columns.ItemColumn.Contact)
						nodeExpansion += this.ActorCpt.Layer.CanContactTree;
					nodeExpansion += ")";
					Cpts.Control.PopulateComboBoxMenu(DBLayers.Actor,
						gridColumn.ColumnComboBoxMenu,
						imagesSupported, showImage, hideBlankImage, displayStyle, false, nodeExpansion);
					Cpts.Control.SelectComboBoxMenuItem(gridColumn.ColumnComboBoxMenu, cellText);
					break;

				default:
					// Other columns keep the editable DropDown style and just show the cell text.
					customSetup = true;
					break;
			}

			if (customSetup)
			{
				gridColumn.ColumnComboBoxMenu.Text = cellText;
			}

			// Change handling resumes only after population and selection are done, so those steps
			// raise no value changes.
			gridColumn.IsValueChangeEnabled = true;
		}

		private void AttributeItemType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			CC_SelectedValueChanged(sender, DBLayers.Attributes.ItemType);
		}

		private void AttributeStatusType_SelectedValueChanged(object sender, System.EventArgs e)
		{
			CC_SelectedValueChanged(sender, DBLayers.Attributes.StatusType);
		}

		private void AttributePriority_SelectedValueChanged(object sender, System.EventArgs e)
		{
			CC_SelectedValueChanged(sender, DBLayers.Attributes.Priority);
		}

		private void AttributeImpact_SelectedValueChanged(object sender, System.EventArgs e)
		{
			CC_SelectedValueChanged(sender, DBLayers.Attributes.Impact);
		}

		private void AttributeContext_SelectedValueChanged(object sender, System.EventArgs e)
		{
			CC_SelectedValueChanged(sender, DBLayers.Attributes.Context);
		}

		private void CC_SelectedValueChanged(object sender,
			AttributeCptLayer layer)
		{
			Rx.ComboBoxMenu cbMenu = (Rx.ComboBoxMenu)sender;
			// Only an untagged selection raises UntaggedItemSelected, carrying the attribute layer
			// the handler was attached for.
			if (cbMenu.UntaggedSelectedItem == null)
				return;

			if (UntaggedItemSelected != null)
				UntaggedItemSelected(this, new CptLayerEventArgs(layer));
		}
		#endregion

		#region Sorting

		/// <summary>
		/// Sorts the items using a sort expression
		/// </summary>
		public bool Sort(string text)
		{
			try
			{
				// remember original row position
				// (there is some effort used to recover the item when changing grid sort)
				int itemID = DataGrid.SelectedRowId;
				DataGrid.PreventIndexError(); // avoid an index error when sorting scrolled down grids

				// sort the dataview
				DataView.Sort = text;

				// A failure to restore the row is swallowed; only a failure in the sort itself is
				// reported as a critical status message and returns false.
				try
				{
					if (itemID > 0)
					{
						int rowIndex = Layer.DBTable.FindItemIndex(DataView, itemID);
						if (rowIndex >= 0)
							DataGrid.CurrentRowIndex = rowIndex;
					}
				}
				catch { }
				return true;
			}
			catch (Exception e)
			{
				Layer.StatusMessage(null, "Unable to sort items: " + e.Message,
					Images.Index.MessageType.Critical);
				return false;
			}
		}

		/// <summary>
		/// Sorts the items, preserving the selection through the sort
		/// </summary>
		public void RefreshSort()
		{
			// remember the selected items
			CptList cpts = this.SelectedCpts;

			// force a resort
			string sort = DataView.Sort;
			// Clearing and reapplying the same expression makes the view reorder even when the
			// expression has not changed; the selection is put back afterwards.
			Sort(null);
			Sort(sort);

			// select the item IDs
			SelectedCpts = cpts;
		}

		public void ManagedSortItems()
		{
			// remember the selected items
			CptList cpts = this.SelectedCpts;

			// isDefaultSort is true, so the sort history is cleared; the selection comes back only
			// when no inline edit is in progress.
			ManagedSortItems(ActorCpt.Settings.SortBy, true);

			if (!Inline.IsEditing)
				SelectedCpts = cpts;
		}

		public void DefaultSortItems()
		{
			// remember the selected items
			CptList cpts = this.SelectedCpts;

			// With empty sort text the view is ordered by the default order column alone, and the
			// history is cleared.
			ManagedSortItems(string.Empty, true);

			if (!Inline.IsEditing)
				SelectedCpts = cpts;
		}

		private void UpdateSort(string sortExpression, string sortBy)
		{
			string sort = sortExpression;

			// Sorts made by ManagedSortItems always contain the default order column, so the view
			// changes they cause stop here instead of being recorded again.
			if (sort.IndexOf(Layer.DBTable.Columns.BKDefaultOrderColumnName) != -1)
				return;

			// Trace: "A" with empty history records A and sorts by "A"; "A" again turns primary
			// into "A DESC"; "A" again turns it back to "A"; then "B" shifts the history to sort
			// by B then A. Each result is followed by sortBy and the default order column.
			if (primarySort == string.Empty)
			{
				AddRecord(sort);
				ManagedSortItems(SortString(), false, sortBy);
				return;
			}

			if (primarySort.IndexOf(" DESC") == -1)
			{
				if (sort == primarySort)
				{
					primarySort = sort + " DESC";
					ManagedSortItems(SortString(), false, sortBy);
					return;
				}

				AddRecord(sort);
				ManagedSortItems(SortString(), false, sortBy);
				return;
			}

			if (sort + " DESC" == primarySort)
			{
				primarySort = sort;
				ManagedSortItems(SortString(), false, sortBy);
				return;
			}

			AddRecord(sort);
			ManagedSortItems(SortString(), false, sortBy);
		}

		private void ClearRecordedSortFields()
		{
			primarySort = string.Empty;
			secondarySort = string.Empty;
			tertiarySort = string.Empty;
		}

		private void AddRecord(string sort)
		{
			// Shifts the history down one level and drops the old tertiary entry.
			tertiarySort = secondarySort;
			secondarySort = primarySort;
			primarySort = sort;
		}

		private string SortString()
		{
			return
				Utils.String.CommaAppend(
				Utils.String.CommaAppend(primarySort, secondarySort),
				tertiarySort
				);
		}

		/// <summary>
		/// Sort the items
		/// </summary>
		/// <param name="defaultSortText">Use NULL if only want to use quick sort</param>
		/// <param name="isDefaultSort">Resets the record</param>
		private bool ManagedSortItems(string defaultSortText, bool isDefaultSort)
		{
			bool result = false;

			try
			{
				// When the first column is being edited, editing is switched off around the sort
				// and back on afterwards, with focus returned to the grid and the selection
				// cleared.
				bool isEditing = Inline.FirstColumnEditing;
				bool isDataGridFocused = DataGrid.Focused;

				if (isEditing)
					Inline.SetColumnEdit(false);

				result = Sort(Utils.String.CommaAppend(defaultSortText,
					Layer.DBTable.Columns.BKDefaultOrderColumnName));

				if (isEditing)
				{
					Inline.SetColumnEdit(true);
					DataGrid.Focus();
					if (isDataGridFocused)
						DataGrid.Focus();

					SelectedCpts = null;
				}
			}
			catch
			{
				// this should not happen - but just in case as it is important
				// to keep the correct sort key in operation

				Sort(Layer.DBTable.Columns.BKDefaultOrderColumnName);
			}

			// The history is cleared whether or not the sort succeeded.
			if (isDefaultSort)
				ClearRecordedSortFields();

			return result;
		}

		/// <summary>
		/// Performs a managed sort (can not be interrupted by quik sort)
		/// </summary>
		/// <param name="defaultSortText">
		/// The string MUST not end with a direction keyword e.g. ASC
		/// </param>
		private bool ManagedSortItems(string defaultSortText, bool isDefaultSort,
			string sortBy)
		{
			// Sorts by the given text, then sortBy, then the default order column, each joined by
			// CommaAppend.
			bool result = ManagedSortItems(Utils.String.CommaAppend(defaultSortText,
				sortBy), isDefaultSort);
			return result;
		}

		private bool FilterSortItems(string defaultSortText, string sortBy)
		{
			bool result = ManagedSortItems(defaultSortText, true, sortBy);
			return result;
		}


		/// <summary>
		/// Sort the filter items
		/// </summary>
		public bool FilterSortItems()
		{
			// The current filter's own sort goes first, then the sort setting of the actor owning
			// the filter; the history is cleared.
			bool result = FilterSortItems(ViewManager.FilterCpt.DBRow.SortBy,
				ViewManager.FilterCpt.OwnedByCpt.Settings.SortBy);
			return result;
		}
		#endregion
	}
}
