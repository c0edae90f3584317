// Stand-in for the missing UltraWinGrid types the UltraWinGanttView fragments use (the grid GanttViewGrid subclasses and the grids of the
// task dialog's pages), with the members they call: a plain Windows Forms control holding its layout, bands,
// columns and rows (one row per item of the bound list); the hooks a subclass overrides answer "nothing external".
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;
using Infragistics.Win.Layout;

namespace Infragistics.Win
{
	// The grid column's style; declared here rather than with the grid so that files importing both the grid and
	// Windows Forms (which has a ColumnStyle class) name it unambiguously.
	public enum ColumnStyle
	{
		Default,
		DropDown,
		FormattedText,
	}
}

namespace Infragistics.Win.UltraWinGrid
{
	public enum Activation
	{
		AllowEdit,
		ActivateOnly,
		NoEdit,
		Disabled,
	}

	public enum ForceActive
	{
		None,
		True,
		False,
	}

	public enum GridBagLayoutAllowMoving
	{
		None,
		AllowAll,
	}

	public enum AllowAddNew
	{
		No,
		FixedAddRowOnTop,
	}

	public enum AutoFitStyle
	{
		None,
		ResizeAllColumns,
	}

	public enum BandOrigin
	{
		RowCellArea,
		RowSelector,
	}

	public enum HeaderClickAction
	{
		Default,
		ExternalSortMulti,
	}

	public enum Nullable
	{
		Automatic,
		Nothing,
		Disallow,
	}

	public enum PosChanged
	{
		Moved,
		HiddenStateChanged,
	}

	public enum RefreshRow
	{
		FireInitializeRow,
	}

	public enum RowLayoutSizing
	{
		None,
		Vertical,
	}

	public enum RowLayoutStyle
	{
		None,
		ColumnLayout,
	}

	public enum RowSelectorNumberStyle
	{
		None,
		RowIndex,
	}

	public enum RowSizing
	{
		Default,
		Free,
		AutoFree,
	}

	public enum RowSizingArea
	{
		Default,
		EntireRow,
	}

	public enum Scrollbars
	{
		None,
		Horizontal,
	}

	public enum SortIndicator
	{
		None,
		Ascending,
		Descending,
		Disabled,
	}

	public enum UseScrollWindow
	{
		None,
	}

	public enum ViewStyle
	{
		SingleBand,
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public class UltraGrid : UltraControlBase
	{
		private UltraGridLayout displayLayout;
		private object dataSource;
		private bool syncWithCurrencyManagerAfterRowDeletion;
		private UltraGridRow activeRow;
		private UltraGridCell activeCell;
		private Selected selected = new Selected();
		private GridKeyActionMappings keyActionMappings;

		public UltraGrid()
		{
			this.displayLayout = new UltraGridLayout(this, true);
		}

		public event InitializeLayoutEventHandler InitializeLayout;
		public event CellEventHandler CellChange;
		public event CellEventHandler AfterCellListCloseUp;
		public event EventHandler AfterCellActivate;
		public event CancelEventHandler BeforeCellDeactivate;
		public event ErrorEventHandler Error;

		public UltraGridLayout DisplayLayout { get { return this.displayLayout; } }

		public RowsCollection Rows { get { return this.displayLayout.Rows; } }

		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				this.dataSource = value;
				// Only a source that is itself an IList gets a band and rows here. A DataTable or
				// DataSet is not an IList; the real UltraGrid binds one through IListSource, but
				// in this stub it leaves the grid with no bands and no rows, while
				// InitializeLayout is still raised.
				this.displayLayout.Bind(value as IList);
				this.OnInitializeLayout(new InitializeLayoutEventArgs(this.displayLayout));
				foreach (UltraGridRow row in this.Rows)
					this.OnInitializeRow(new InitializeRowEventArgs(row, false));
			}
		}

		public bool SyncWithCurrencyManagerAfterRowDeletion { get { return this.syncWithCurrencyManagerAfterRowDeletion; } set { this.syncWithCurrencyManagerAfterRowDeletion = value; } }

		/// <summary>
		/// The ActiveRow and ActiveCell setters only store the value. No BeforeRowActivate,
		/// AfterRowActivate or cell activation event is raised and nothing scrolls into view,
		/// unlike the real grid. UltraGridRow.Activate and UltraGridCell.Activate go through these
		/// setters, so they behave the same way.
		/// </summary>
		public UltraGridRow ActiveRow { get { return this.activeRow; } set { this.activeRow = value; } }

		public UltraGridCell ActiveCell { get { return this.activeCell; } set { this.activeCell = value; } }

		public Selected Selected { get { return this.selected; } }

		public RowScrollRegion ActiveRowScrollRegion { get { return this.displayLayout.RowScrollRegions[0]; } }

		public KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				if (this.keyActionMappings == null)
					this.keyActionMappings = this.CreateKeyActionMappings();
				return this.keyActionMappings;
			}
		}

		/// <summary>
		/// This stub has no UI element for the control and gives null, whereas the real grid
		/// returns its root element.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement { get { return null; } }

		protected internal virtual Control ControlForGridDisplay { get { return this; } }

		internal virtual Rectangle ControlForGridDisplayClientAreaRectangle { get { return this.ClientRectangle; } }

		internal virtual Rectangle GridClientAreaRectangle { get { return this.ClientRectangle; } }

		internal virtual Control EditorContainerControl { get { return this; } }

		internal virtual void EditorContainerControlOnKeyDown(KeyEventArgs e)
		{
		}

		internal virtual int GetDefaultColumnHeaderVisiblePosition(UltraGridColumn column)
		{
			return column.Index;
		}

		internal virtual bool GetExternalCellAppearance(UltraGridColumn column, UltraGridRow row, out Appearance appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnCellAppearance(UltraGridColumn column, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalColumnHeaderAppearance(UltraGridColumn column, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual EmbeddableElementDisplayStyle? GetExternalDisplayStyle()
		{
			return null;
		}

		internal virtual bool GetExternalOverrideCellAppearance(UltraGridBand band, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideHeaderAppearance(UltraGridBand band, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowAppearance(UltraGridBand band, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorAppearance(UltraGridBand band, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalOverrideRowSelectorHeaderAppearance(UltraGridBand band, out AppearanceBase appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalRowAppearance(UltraGridRow row, out Appearance appearance)
		{
			appearance = null;
			return false;
		}

		internal virtual bool GetExternalAllowRowLayoutColMovingResolved(out GridBagLayoutAllowMoving externalGridBagLayoutAllowMoving)
		{
			externalGridBagLayoutAllowMoving = GridBagLayoutAllowMoving.AllowAll;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayColor(out Color externalColor)
		{
			externalColor = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderColor(out Color externalColor)
		{
			externalColor = Color.Empty;
			return false;
		}

		internal virtual bool GetExternalSelectionOverlayBorderThickness(out int externalThickness)
		{
			externalThickness = 0;
			return false;
		}

		internal virtual bool? GetExternalSupportsVerticalMousePanning(ColScrollRegion colScrollRegion)
		{
			return null;
		}

		internal virtual void ResolveExternalCellAppearanceDefaults(UltraGridRow row, UltraGridColumn column, ref AppearanceData appData, ref AppearancePropFlags requestedProps, bool cellAppearanceOnly, bool forceSelected, ForceActive forceActive, bool isMergedCell, bool hotTrackingCell, bool hotTrackingRow, bool isProxyResolution)
		{
		}

		internal virtual bool ExternalOnMousePanVertical(int delta)
		{
			return false;
		}

		internal virtual UIElement CreateRootElement(UltraGridLayout layout)
		{
			return new UltraGridUIElement(null);
		}

		internal virtual IValueList GetDefaultValueList(UltraGridRow row, UltraGridColumn column)
		{
			return column.ValueList;
		}

		internal virtual bool DrawSortIndicator(UltraGridColumn column, Rectangle bounds, Size indicatorSize, ref UIElementDrawParams drawParams)
		{
			return false;
		}

		internal virtual Activation? GetCellActivationResolved(UltraGridRow row, UltraGridColumn column)
		{
			return null;
		}

		internal virtual Activation? GetRowActivation(UltraGridRow row)
		{
			return null;
		}

		internal virtual int? GetMinimumBandHeadersHeight(UltraGridBand band)
		{
			return null;
		}

		internal virtual Graphics GetCachedGraphics(bool isPrint)
		{
			return this.CreateGraphics();
		}

		internal virtual void ReleaseCachedGraphics(bool isPrint, Graphics gr)
		{
			gr.Dispose();
		}

		protected internal virtual long GetCurrentState()
		{
			return this.activeCell != null && this.activeCell.IsInEditMode ? (long)UltraGridState.InEdit : 0;
		}

		internal virtual GridKeyActionMappings CreateKeyActionMappings()
		{
			return new GridKeyActionMappings();
		}

		protected internal virtual bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			return false;
		}

		internal virtual void VerifyRowBorderStyle(ref UIElementBorderStyle borderStyle)
		{
		}

		protected void ResetFirstDrawFlag()
		{
		}

		protected virtual void OnInitializeLayout(InitializeLayoutEventArgs e)
		{
			if (this.InitializeLayout != null)
				this.InitializeLayout(this, e);
		}

		protected virtual void OnInitializeRow(InitializeRowEventArgs e)
		{
		}

		protected virtual void OnAfterColPosChanged(AfterColPosChangedEventArgs e)
		{
		}

		protected virtual void OnBeforeRowsDeleted(BeforeRowsDeletedEventArgs e)
		{
		}

		protected virtual void OnAfterRowsDeleted()
		{
		}

		protected virtual void OnAfterRowResize(RowEventArgs e)
		{
		}

		protected virtual void OnAfterRowLayoutItemResized(AfterRowLayoutItemResizedEventArgs e)
		{
		}

		protected virtual void OnAfterEnterEditMode()
		{
		}

		protected virtual void OnError(ErrorEventArgs e)
		{
			if (this.Error != null)
				this.Error(this, e);
		}

		protected virtual void OnAfterSortChange(BandEventArgs e)
		{
		}

		protected virtual void OnBeforeRowActivate(RowEventArgs e)
		{
		}

		protected virtual void OnAfterRowActivate()
		{
		}

		protected virtual void OnBeforeRowDeactivate(CancelEventArgs e)
		{
		}

		protected virtual void OnBeforeCellActivate(CancelableCellEventArgs e)
		{
		}

		protected virtual void OnBeforeCellDeactivate(CancelEventArgs e)
		{
			if (this.BeforeCellDeactivate != null)
				this.BeforeCellDeactivate(this, e);
		}

		protected virtual void OnAfterCellActivate()
		{
			if (this.AfterCellActivate != null)
				this.AfterCellActivate(this, EventArgs.Empty);
		}

		protected virtual void OnAfterRowRegionScroll(RowScrollRegionEventArgs e)
		{
		}
	}

	public enum ScrollBounds
	{
		ScrollToLastItem,
		ScrollToFill,
	}

	public enum PerformAutoSizeType
	{
		None,
		VisibleRows,
		AllRowsInBand,
	}

	public class UltraGridLayout
	{
		private UltraGrid grid;
		private bool isDisplayLayout;
		private List<UltraGridBand> bands = new List<UltraGridBand>();
		private UltraGridOverride layoutOverride = new UltraGridOverride();
		private AppearancesCollection appearances = new AppearancesCollection();
		private RowSelectorImages rowSelectorImages = new RowSelectorImages();
		private ValueListsCollection valueLists = new ValueListsCollection();
		private List<RowScrollRegion> rowScrollRegions = new List<RowScrollRegion>();
		private RowsCollection rows = new RowsCollection();

		public UltraGridLayout(UltraGrid grid, bool isDisplayLayout)
		{
			this.grid = grid;
			this.isDisplayLayout = isDisplayLayout;
			this.rowScrollRegions.Add(new RowScrollRegion());
		}

		public UltraGrid Grid { get { return this.grid; } }
		public bool IsDisplayLayout { get { return this.isDisplayLayout; } }
		public List<UltraGridBand> Bands { get { return this.bands; } }
		public UltraGridBand BandZero { get { return this.bands.Count > 0 ? this.bands[0] : null; } }
		public UltraGridOverride Override { get { return this.layoutOverride; } }
		public AppearancesCollection Appearances { get { return this.appearances; } }
		public RowSelectorImages RowSelectorImages { get { return this.rowSelectorImages; } }
		public ValueListsCollection ValueLists { get { return this.valueLists; } }
		public List<RowScrollRegion> RowScrollRegions { get { return this.rowScrollRegions; } }
		public ScrollBounds ScrollBounds { get; set; }
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; set; }
		public UseScrollWindow UseScrollWindow { get; set; }
		public int MaxBandDepth { get; set; }
		public ViewStyle ViewStyle { get; set; }
		public Scrollbars Scrollbars { get; set; }
		public AutoFitStyle AutoFitStyle { get; set; }
		internal RowsCollection Rows { get { return this.rows; } }

		// One band whose columns are the bound list's item properties, and one row per item.
		internal void Bind(IList list)
		{
			this.bands.Clear();
			this.rows.Clear();
			if (list == null)
				return;
			UltraGridBand band = new UltraGridBand(this);
			foreach (PropertyDescriptor property in ListBindingHelper.GetListItemProperties(list))
				band.Columns.Add(new UltraGridColumn(band, property));
			this.bands.Add(band);
			foreach (object item in list)
				this.rows.Add(new UltraGridRow(band, item, this.rows.Count));
		}

		public bool CanMergeAdjacentBorders(UIElementBorderStyle borderStyle)
		{
			return borderStyle == UIElementBorderStyle.Solid || borderStyle == UIElementBorderStyle.None;
		}

		/// <summary>
		/// Does nothing in this stub, whatever the arguments. The real layout resizes the columns
		/// to fit their content.
		/// </summary>
		public void PerformAutoResizeColumns(bool sizeHiddenColumns, PerformAutoSizeType autoSizeType)
		{
		}
	}

	public class RowSelectorImages
	{
		public Image ActiveRowImage { get; set; }
		public Image DataChangedImage { get; set; }
		public Image ActiveAndDataChangedImage { get; set; }
	}

	public class UltraGridBand
	{
		private UltraGridLayout layout;
		internal ColumnsCollection columns = new ColumnsCollection();
		private SortedColumnsCollection sortedColumns;

		public UltraGridBand(UltraGridLayout layout)
		{
			this.layout = layout;
			this.sortedColumns = new SortedColumnsCollection(this);
		}

		public UltraGridLayout Layout { get { return this.layout; } }
		public ColumnsCollection Columns { get { return this.columns; } }
		public SortedColumnsCollection SortedColumns { get { return this.sortedColumns; } }
		public RowLayoutStyle RowLayoutStyle { get; set; }
		public bool UseRowLayoutResolved { get { return this.RowLayoutStyle != RowLayoutStyle.None; } }

		/// <summary>
		/// Always 0 in this stub, for either origin. The real band reports its pixel extent, so any
		/// width computed from this comes out as zero here.
		/// </summary>
		public int GetExtent(BandOrigin origin)
		{
			return 0;
		}

		/// <summary>
		/// Always 0 here, unlike the real band, which reports the smallest height its rows can
		/// take.
		/// </summary>
		public int GetMinRowHeight()
		{
			return 0;
		}
	}

	public class ColumnsCollection : IEnumerable<UltraGridColumn>
	{
		private List<UltraGridColumn> list = new List<UltraGridColumn>();

		public int Count { get { return this.list.Count; } }
		public UltraGridColumn this[int index] { get { return this.list[index]; } }
		/// <summary>
		/// A key that no column has gives null here, and Exists relies on that. The real collection
		/// throws for a key it lacks instead of returning null.
		/// </summary>
		public UltraGridColumn this[string key] { get { return this.list.Find(c => c.Key == key); } }

		internal void Add(UltraGridColumn column)
		{
			column.Index = this.list.Count;
			this.list.Add(column);
		}

		public bool Exists(string key)
		{
			return this[key] != null;
		}

		public IEnumerator<UltraGridColumn> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}

	public class SortedColumnsCollection
	{
		private UltraGridBand band;
		private List<UltraGridColumn> list = new List<UltraGridColumn>();

		internal SortedColumnsCollection(UltraGridBand band)
		{
			this.band = band;
		}

		public int Count { get { return this.list.Count; } }
		public UltraGridColumn this[int index] { get { return this.list[index]; } }

		// Sorts by the given column keys in order, each with its indicator; the other columns lose theirs.
		public void InitializeFrom(Dictionary<string, SortIndicator> sortIndicators)
		{
			this.list.Clear();
			foreach (UltraGridColumn column in this.band.Columns)
				if (column.SortIndicator != SortIndicator.Disabled)
					column.SortIndicator = SortIndicator.None;
			foreach (KeyValuePair<string, SortIndicator> pair in sortIndicators)
			{
				UltraGridColumn column = this.band.Columns[pair.Key];
				if (column == null)
					continue;
				column.SortIndicator = pair.Value;
				this.list.Add(column);
			}
		}
	}

	public partial class UltraGridOverride
	{
		public RowLayoutSizing AllowRowLayoutLabelSizing { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public int MinRowHeight { get; set; }
		public Appearance RowSelectorAppearance { get; set; }
		public RowSelectorHeaderStyle RowSelectorHeaderStyle { get; set; }
		public RowSelectorNumberStyle RowSelectorNumberStyle { get; set; }
		public RowSizing RowSizing { get; set; }
		public RowSizingArea RowSizingArea { get; set; }
		public DefaultableBoolean SelectedAppearancesEnabled { get; set; }
		public AllowAddNew AllowAddNew { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public DefaultableBoolean AllowUpdate { get; set; }
	}

	public class RowLayoutColumnInfo
	{
		public int OriginXResolved { get; set; }
		public Size PreferredLabelSize { get; set; }
	}

	public class UltraGridColumn
	{
		private UltraGridBand band;
		private PropertyDescriptor property;
		private ColumnHeader header;
		private RowLayoutColumnInfo rowLayoutColumnInfo = new RowLayoutColumnInfo();

		public UltraGridColumn(UltraGridBand band, PropertyDescriptor property)
		{
			this.band = band;
			this.property = property;
			this.header = new ColumnHeader(this);
		}

		public UltraGridBand Band { get { return this.band; } }
		public string Key { get { return this.property.Name; } }
		public int Index { get; internal set; }
		public Type DataType { get { return this.property.PropertyType; } }
		internal PropertyDescriptor Property { get { return this.property; } }
		public ColumnHeader Header { get { return this.header; } }
		public bool Hidden { get; set; }
		public bool HiddenResolved { get { return this.Hidden; } }
		public Nullable Nullable { get; set; }
		public SortIndicator SortIndicator { get; set; }
		public EmbeddableEditorBase Editor { get; set; }
		public IValueList ValueList { get; set; }
		public DefaultableBoolean CellMultiLine { get; set; }
		public string Format { get; set; }
		public int Width { get; set; }
		/// <summary>
		/// The height is always 0 and the width is just the stored Width, whereas the real column
		/// resolves the cell's actual size.
		/// </summary>
		public Size CellSizeResolved { get { return new Size(this.Width, 0); } }
		public RowLayoutColumnInfo RowLayoutColumnInfo { get { return this.rowLayoutColumnInfo; } }
		public ColumnStyle Style { get; set; }
		public AutoCompleteMode AutoCompleteMode { get; set; }

		public void ResetEditor()
		{
			this.Editor = null;
		}

		public void ResetFormat()
		{
			this.Format = null;
		}
	}

	public class ColumnHeader
	{
		private UltraGridColumn column;

		public ColumnHeader(UltraGridColumn column)
		{
			this.column = column;
			this.Caption = column.Key;
		}

		public UltraGridColumn Column { get { return this.column; } }
		public string Caption { get; set; }

		public bool Enabled
		{
			get { UltraGrid grid = this.column.Band.Layout.Grid; return grid == null || grid.Enabled; }
		}
	}

	public class UltraGridRow
	{
		private UltraGridBand band;
		private object listObject;
		private CellsCollection cells;
		internal bool heightSetManually;

		public UltraGridRow(UltraGridBand band, object listObject, int index)
		{
			this.band = band;
			this.listObject = listObject;
			this.Index = index;
			this.cells = new CellsCollection(this);
		}

		public UltraGridBand Band { get { return this.band; } }
		public object ListObject { get { return this.listObject; } }
		public CellsCollection Cells { get { return this.cells; } }
		public int Index { get; internal set; }
		public int Height { get; set; }
		public int HeightIncludingPadding { get { return this.Height; } }
		public int HeightInsideRowBorders { get { return this.Height; } }
		public bool Hidden { get; set; }
		public bool HiddenResolved { get { return this.Hidden; } }
		public bool Selected { get; set; }

		public string GetCellText(UltraGridColumn column)
		{
			return this.cells[column].Text;
		}

		// Removes the row's item from the bound list; no prompt is shown.
		public bool Delete(bool displayPrompt)
		{
			IList list = this.band.Layout.Grid != null ? this.band.Layout.Grid.DataSource as IList : null;
			if (list == null || list.IsReadOnly)
				return false;
			list.Remove(this.listObject);
			this.band.Layout.Rows.Remove(this);
			return true;
		}

		public bool Activate()
		{
			UltraGrid grid = this.band.Layout.Grid;
			if (grid == null)
				return false;
			grid.ActiveRow = this;
			return true;
		}

		/// <summary>
		/// Does nothing in this stub. The real row fits its height to its content.
		/// </summary>
		public void PerformAutoSize()
		{
		}
	}

	public class CellsCollection
	{
		private UltraGridRow row;
		private Dictionary<UltraGridColumn, UltraGridCell> cells = new Dictionary<UltraGridColumn, UltraGridCell>();

		internal CellsCollection(UltraGridRow row)
		{
			this.row = row;
		}

		public UltraGridCell this[string key] { get { return this[this.row.Band.Columns[key]]; } }

		public UltraGridCell this[UltraGridColumn column]
		{
			get
			{
				UltraGridCell cell;
				if (!this.cells.TryGetValue(column, out cell))
					this.cells[column] = cell = new UltraGridCell(this.row, column);
				return cell;
			}
		}
	}

	// A cell reads and writes its column's property (the bound list's) of the row's item.
	public class UltraGridCell
	{
		private UltraGridRow row;
		private UltraGridColumn column;
		private bool isInEditMode;

		public UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row { get { return this.row; } }
		public UltraGridColumn Column { get { return this.column; } }
		public Activation Activation { get; set; }
		public bool IsInEditMode { get { return this.isInEditMode; } }
		public bool CanEnterEditMode { get { return this.Activation == Activation.AllowEdit && !this.column.Hidden; } }

		public object Value
		{
			get { return this.row.ListObject != null ? this.column.Property.GetValue(this.row.ListObject) : null; }
			set
			{
				if (this.row.ListObject != null)
					this.column.Property.SetValue(this.row.ListObject, value);
			}
		}

		public string Text
		{
			get { object value = this.Value; return value != null ? value.ToString() : string.Empty; }
		}

		public bool Activate()
		{
			UltraGrid grid = this.row.Band.Layout.Grid;
			if (grid == null)
				return false;
			grid.ActiveRow = this.row;
			grid.ActiveCell = this;
			return true;
		}

		// False when the cell can't be edited.
		public bool EnterEditMode()
		{
			return this.EnterEditMode(false);
		}

		public bool EnterEditMode(bool byMouse)
		{
			if (!this.CanEnterEditMode)
				return false;
			this.isInEditMode = true;
			return true;
		}

		// Whether the cell stays in edit mode.
		public bool ExitEditMode(bool cancelingEditOperation, bool forceExit)
		{
			// Both arguments are ignored: the cell always leaves edit mode and the method reports
			// false. The real cell can stay in edit mode when the exit is cancelled.
			this.isInEditMode = false;
			return false;
		}
	}

	public class RowsCollection : IEnumerable<UltraGridRow>
	{
		private List<UltraGridRow> list = new List<UltraGridRow>();

		public int Count { get { return this.list.Count; } }
		public UltraGridRow this[int index] { get { return this.list[index]; } }

		internal void Add(UltraGridRow row)
		{
			this.list.Add(row);
		}

		internal void Remove(UltraGridRow row)
		{
			this.list.Remove(row);
			for (int i = 0; i < this.list.Count; i++)
				this.list[i].Index = i;
		}

		internal void Clear()
		{
			this.list.Clear();
		}

		/// <summary>
		/// Does nothing in this stub, so no InitializeRow pass happens. The real collection, given
		/// FireInitializeRow, raises InitializeRow for its rows.
		/// </summary>
		public void Refresh(RefreshRow action)
		{
		}

		public IEnumerator<UltraGridRow> GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}

	public class Selected
	{
		private List<UltraGridRow> rows = new List<UltraGridRow>();

		public List<UltraGridRow> Rows { get { return this.rows; } }
	}

	public class RowScrollRegion
	{
		public UltraGridRow FirstRow { get; set; }
	}

	public class ColScrollRegion
	{
	}

	public class DataErrorInfo
	{
		public UltraGridCell Cell { get; set; }
		public string ErrorText { get; set; }
		public Exception Exception { get; set; }
		public object InvalidValue { get; set; }
	}

	public class ToolTipOwnerContext
	{
		public object ownerContext;
	}

	public class RowAutoSizeLayoutManagerHolder
	{
		public class CellLayoutItem
		{
			public UltraGridRow Row { get; set; }
		}
	}

	public class GridEmbeddableEditorOwnerInfoBase
	{
		public static UltraGridRow GetRowFromOwnerContext(object ownerContext)
		{
			UltraGridCell cell = ownerContext as UltraGridCell;
			return cell != null ? cell.Row : ownerContext as UltraGridRow;
		}
	}

	public class UltraGridUIElement : UIElement
	{
		public UltraGridUIElement(UIElement parent) : base(parent)
		{
		}

		internal bool OnPreMouseDownInternal(ref MouseMessageInfo msgInfo, UIElement element)
		{
			return false;
		}

		internal void ProcessKeyDown(KeyEventArgs e)
		{
		}
	}

	public class DataAreaUIElement : UIElement
	{
		public DataAreaUIElement(UIElement parent, UltraGridLayout layout) : base(parent)
		{
		}
	}

	public class RowUIElement : UIElement
	{
		public RowUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class InitializeLayoutEventArgs : EventArgs
	{
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			this.Layout = layout;
		}

		public UltraGridLayout Layout { get; private set; }
	}

	public class InitializeRowEventArgs : EventArgs
	{
		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			this.Row = row;
			this.ReInitialize = reInitialize;
		}

		public UltraGridRow Row { get; private set; }
		public bool ReInitialize { get; private set; }
	}

	public class ErrorEventArgs : CancelEventArgs
	{
		public DataErrorInfo DataErrorInfo { get; set; }
	}

	public class CellEventArgs : EventArgs
	{
		public CellEventArgs(UltraGridCell cell)
		{
			this.Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

	public class CancelableCellEventArgs : CancelEventArgs
	{
		public CancelableCellEventArgs(UltraGridCell cell)
		{
			this.Cell = cell;
		}

		public UltraGridCell Cell { get; private set; }
	}

	public class RowEventArgs : EventArgs
	{
		public RowEventArgs(UltraGridRow row)
		{
			this.Row = row;
		}

		public UltraGridRow Row { get; private set; }
	}

	public class RowScrollRegionEventArgs : EventArgs
	{
	}

	public class BandEventArgs : EventArgs
	{
		public BandEventArgs(UltraGridBand band)
		{
			this.Band = band;
		}

		public UltraGridBand Band { get; private set; }
	}

	public class BeforeRowsDeletedEventArgs : CancelEventArgs
	{
		public BeforeRowsDeletedEventArgs(UltraGridRow[] rows)
		{
			this.Rows = rows;
			this.DisplayPromptMsg = true;
		}

		public UltraGridRow[] Rows { get; private set; }
		public bool DisplayPromptMsg { get; set; }
	}

	public class AfterColPosChangedEventArgs : EventArgs
	{
		public AfterColPosChangedEventArgs(PosChanged posChanged, ColumnHeader[] columnHeaders)
		{
			this.PosChanged = posChanged;
			this.ColumnHeaders = columnHeaders;
		}

		public PosChanged PosChanged { get; private set; }
		public ColumnHeader[] ColumnHeaders { get; private set; }
	}

	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		public AfterRowLayoutItemResizedEventArgs(object rowLayoutItem, Size itemTargetSize)
		{
			this.RowLayoutItem = rowLayoutItem;
			this.ItemTargetSize = itemTargetSize;
		}

		public object RowLayoutItem { get; private set; }
		public Size ItemTargetSize { get; private set; }
	}
}
