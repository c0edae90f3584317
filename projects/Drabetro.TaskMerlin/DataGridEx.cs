/*
 * Extends the WinForms DataGrid with its own row selection, keyed by an id column of the bound
 * DataView. Mouse, key and SelectedIDs paths all end in DoSelect, DoUnSelect, DoSelectBlock or
 * SelectSingleRow, which select view rows by index and raise RowSelection. _raiseRowSelection is
 * cleared around bulk loops so a batch raises one RowSelection, and _raise silences
 * CurrentCellChanged while the current cell is moved internally. SelectedRowId keeps the anchor
 * row's id for Shift ranges, and CurrentHti, taken at mouse-down, is read by the mouse-up and
 * double-click handlers. DataSource must be a DataView and IdColumnName must name an integer
 * column.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;

namespace Drabetro.TaskMerlin {
	public class DataGridEx : DataGrid {
		private const int c_Activate = 529;
		private const int c_DeActivate = 530;
		/// <summary>
		/// With MultiSelect off, Ctrl and Shift clicks and keys fall through to the plain
		/// single-row paths. NoSelect hands mouse and most keys to the base grid and clears the
		/// selection on a non-right click.
		/// </summary>
		public bool MultiSelect = true;
		public bool NoSelect = false;
		/// <summary>
		/// The SelectedIDs getter and setter cast this column's value with (int), so it must hold
		/// boxed Int32 values; other paths go through Convert.ToInt32.
		/// </summary>
		internal string IdColumnName = string.Empty;
		/// <summary>
		/// Column that a NoSelect grid makes current for a moment when it is clicked outside any
		/// cell; -1 leaves the current cell as it is.
		/// </summary>
		internal int FocusColumnIndex = -1;
		private int _id = -1;
		/// <summary>
		/// Id of the anchor row, -1 for none. A Shift-click finds the row holding this id as the
		/// range start; if no row matches, the range starts at row 0.
		/// </summary>
		internal int SelectedRowId { get => _id; set => _id = value; }

		public delegate void BoolEventHandler(object sender, bool boolValue);
		/// <summary>
		/// Raised by Alt+Up or Alt+Down instead of moving the selection; the bool is true for Down.
		/// </summary>
		public event BoolEventHandler ShiftRow;
		public DataGridEx() {
			// Gives CurrentHti a value before the first mouse-down, since OnMouseUp and
			// OnDoubleClick read it unconditionally.
			CurrentHti = HitTest(0, 0);
		}

		public HitTestInfo CurrentHti;

		/// <summary>
		/// True from a c_Activate message until a c_DeActivate one.
		/// </summary>
		internal bool inMenuLoop = false;
		protected override void WndProc(ref Message m) {
			if (m.Msg == c_Activate) {
				inMenuLoop = true;
				// Makes OnMouseUp skip the next mouse-up, unless a mouse-down comes first and
				// clears the flag.
				mouseUpDone = true;
			} else if (m.Msg == c_DeActivate) {
				inMenuLoop = false;
			}
			base.WndProc(ref m);
		}

		/// <summary>
		/// These read ModifierKeys live, so they reflect the keys held when the handler runs, not
		/// when the event was queued.
		/// </summary>
		private bool IsOptionSelected => (ModifierKeys & Keys.Alt) != 0;
		private bool IsShiftSelected => (ModifierKeys & Keys.Shift) != 0;
		private bool IsCommandSelected => (ModifierKeys & Keys.Control) != 0;

		private void RaiseVScroll(int val) {
			// Drives the grid's protected vertical-scroll handler as if a large scroll to val had
			// happened; callers pass a row number.
			this.GridVScrolled(this, new ScrollEventArgs(ScrollEventType.LargeIncrement, val));
		}
		public DataGridTableStyle PrimaryTableStyle {
			get {
				if (TableStyles.Count == 0) return null;
				return TableStyles[0];
			}
		}
		/// <summary>
		/// A DataSource that is not a DataView makes this cast throw; a null DataSource gives null,
		/// and most callers then dereference Count.
		/// </summary>
		private DataView DataView => (DataView)DataSource;

		private DataRowView DataRowView {
			get {
				try {
					// Any failure, such as no binding or no current item, is turned into a null
					// result.
					BindingManagerBase bmb = BindingContext[DataSource, DataMember];
					return ((DataRowView)(bmb.Current));
				} catch (Exception) {
					return null;
				}
			}
		}
		internal DataRow CurrentDataRow {
			get {
				try {
					BindingManagerBase bmb = BindingContext[DataSource, DataMember];
					if (bmb == null) return null;
					if (bmb.Current == null) return null;
					return ((DataRowView)(bmb.Current)).Row;
				} catch (Exception) {
					return null;
				}
			}
		}
		/// <summary>
		/// Row one before the currency manager's position: position 3 gives List[2]. Returns null
		/// at position 0 or -1 and on any error.
		/// </summary>
		internal DataRow PreviousDataRow {
			get {
				try {
					CurrencyManager cm = (CurrencyManager)BindingContext[DataSource, DataMember];
					if (cm == null) return null;
					int pos = cm.Position;
					if (pos <= 0) return null;
					return ((DataRowView)cm.List[pos - 1]).Row;
				} catch (Exception) {
					return null;
				}
			}
		}
		internal DataRow NextDataRow {
			get {
				try {
					CurrencyManager cm = (CurrencyManager)BindingContext[DataSource, DataMember];
					if (cm == null) return null;
					int pos = cm.Position;
					// With Count 5, position 4 satisfies 4 >= 4 and returns null; an empty list
					// (Count 0) returns null at any position.
					if (pos >= cm.Count - 1) return null;
					return ((DataRowView)cm.List[pos + 1]).Row;
				} catch (Exception) {
					return null;
				}
			}
		}

		public int GetSelectedPosition() {
			try {
				BindingManagerBase bmb = BindingContext[DataSource, DataMember];
				if (bmb == null) return -1;
				return bmb.Position;
			} catch (Exception) {
				return -1;
			}
		}

		/// <summary>
		/// Carries a view row index after a selection change; nothing is raised while
		/// _raiseRowSelection is false.
		/// </summary>
		public event RowSelectionEventHandler RowSelection = null;

		private void RaiseRowSelection(int row) {
			if (!_raiseRowSelection) return;
			// -1 means "work it out": GetCurrentSelectedRowIndex may also move the current row.
			if (row == -1) row = GetCurrentSelectedRowIndex();
			if (RowSelection != null) RowSelection(this, row);
		}
		/// <summary>
		/// If the current row is not selected, quietly moves the current row to the first selected
		/// one. It returns CurrentRowIndex afterwards: current 2 with rows 4 and 6 selected becomes
		/// 4 and returns 4. All errors are swallowed.
		/// </summary>
		private int GetCurrentSelectedRowIndex() {
			int drow = -1;
			try {
				try {
					if (IsSelected(CurrentRowIndex)) {
						drow = CurrentRowIndex;
					} else {
						int rows = DataView.Count;

						//Go through all the rows... get the first selected one.
						for (int i = 0; i < rows; i++) {
							if (IsSelected(i)) {
								drow = i;
								break;
							}
						}
						if (drow != -1)
							DoCurrentCellChange(drow, -1, false);
					}
				} catch {
				}
			} finally {
				// Runs even when the lookup above failed; SelectedRowId is refreshed only when
				// exactly one row is selected.
				try {
					if (this.SelectedCount == 1)
						this.SelectedRowId = Convert.ToInt32(DataView[CurrentRowIndex][IdColumnName]);
				} catch {
				}
			}
			return CurrentRowIndex;

		}
		public void PreventIndexError() {
			if (DataView.Count > 0) CurrentRowIndex = 0;
		}
		/// <summary>
		/// Scans every view row with IsSelected, so the cost grows with the view size; 0 when there
		/// is no view.
		/// </summary>
		public int SelectedCount {
			get {
				if (DataView == null) return 0;
				int res = 0;
				int cnt = DataView.Count;
				for (int i = 0; i < cnt; i++) {
					if (IsSelected(i)) res++;
				}
				return res;
			}
		}
		public int CurrentRowID {
			get {
				// -1 when the current row index lies outside the view.
				if (CurrentRowIndex < 0 || CurrentRowIndex >= DataView.Count) return -1;
				int rowID = Convert.ToInt32(DataView[CurrentRowIndex][IdColumnName]);
				return rowID;
			}
		}
		public List<int> SelectedIDs {
			get {
				// Ids come out in view order, not in selection order.
				List<int> res = new List<int>();
				if (DataView == null) return res;
				int cnt = DataView.Count;
				for (int i = 0; i < cnt; i++) {
					if (IsSelected(i)) {
						int id = (int)DataView[i][IdColumnName];
						res.Add(id);
					}
				}
				return res;
			}
			set {
				// Without a view, or with a null value, the selection is reset and no RowSelection
				// is raised.
				if (DataView == null) {
					ResetSelection();
					return;
				}
				if (value == null) {
					ResetSelection();
					return;
				}
				// Per-row events are suppressed, so one RowSelection follows with the last matched
				// row. Ids [5,7,9] with value {7,9} select rows 1 and 2, unselect row 0 and report
				// 2; with no match, -1 is passed and resolved to the current row.
				_raiseRowSelection = false;
				int rowCnt = DataView.Count;
				int selRow = -1;
				for (int i = 0; i < rowCnt; i++) {
					int id = (int)DataView[i][IdColumnName];
					if (value.Contains(id)) {
						DoSelect(i);
						selRow = i;
						// In single-selection or NoSelect mode the current row follows each match,
						// ending on the last one.
						if (!MultiSelect || NoSelect) CurrentRowIndex = i;
					} else DoUnSelect(i);
				}
				_raiseRowSelection = true;
				RaiseRowSelection(selRow);
			}
		}

		/// <summary>
		/// Out-of-range rows are ignored and any exception is swallowed; a successful select
		/// reports its own row.
		/// </summary>
		public void DoSelect(int row) {
			try {
				if (row >= 0 && row < DataView.Count) {
					Select(row);
					RaiseRowSelection(row);
				}
			} catch {
			}
		}
		public void DoUnSelect(int row) {
			try {
				if (row >= 0 && row < DataView.Count) {
					UnSelect(row);
					// Reports -1, so RaiseRowSelection works out the row from the current
					// selection.
					RaiseRowSelection(-1);
				}
			} catch {
			}
		}
		/// <summary>
		/// Inclusive range, and every row outside it is unselected. (2,4) on six rows selects 2, 3
		/// and 4 and reports 4; topRow &gt; bottomRow unselects all and reports -1.
		/// </summary>
		public void DoSelectBlock(int topRow, int bottomRow) {
			_raiseRowSelection = false;
			int cnt = DataView.Count;
			int selRow = -1;
			for (int i = 0; i < cnt; i++) {
				if (i >= topRow && i <= bottomRow) {
					DoSelect(i);
					selRow = i;
				} else DoUnSelect(i);
			}
			_raiseRowSelection = true;
			RaiseRowSelection(selRow);
		}

		public void DoSelectAll() {
			// An empty view gives (0, -1), which selects nothing.
			DoSelectBlock(0, DataView.Count - 1);
		}

		public void SelectSingleRow(int row) {
			SelectSingleRow(row, -1);
		}
		public int GetSingleSelectedRow() {
			if (SelectedIDs.Count != 1) return -1;
			int cnt = DataView.Count;
			for (int i = 0; i < cnt; i++) {
				if (IsSelected(i)) return i;
			}
			return -1;
		}
		public void SelectSingleRow(int row, int column) {
			// Must run before the unselect loop: it quietly moves the current cell to (row,
			// column) to read that row's id from the binding manager.
			int selID = GetCurrentIDFromData(row, column);
			int cnt = DataView.Count;
			_raiseRowSelection = false;
			for (int i = 0; i < cnt; i++) {
				DoUnSelect(i);
			}
			_raiseRowSelection = true;
			if (row >= 0 && row < cnt) {
				DoSelect(row);
				this.SelectedRowId = selID;
				DoCurrentCellChange(row, column, true);
				// Raised explicitly so listeners hear of the change even when the cell did not
				// move.
				OnCurrentCellChanged(EventArgs.Empty);
			} else {
				// An out-of-range row leaves every row unselected, with no RowSelection raised.
				this.SelectedRowId = -1;
			}
		}
		public bool IsSelectedID(int id) {
			int rowIndex = FindRowIndex(id);
			if (rowIndex == -1) return false;
			return IsSelected(rowIndex);
		}
		/// <summary>
		/// _raiseRowSelection is cleared around batch loops; _raise is cleared by
		/// DoCurrentCellChange while it moves the cell without notifying.
		/// </summary>
		bool _raiseRowSelection = true;
		bool _raise = true;
		protected override void OnCurrentCellChanged(EventArgs e) {
			if (_raise) base.OnCurrentCellChanged(e);
		}
		private void DoCurrentCellChange(DataGridCell cell, bool raise) {
			try {
				// Rows outside the view are ignored. On an exception a message box shows the cell,
				// and the exception is thrown on to the caller.
				if (cell.RowNumber >= 0 && cell.RowNumber < DataView.Count) {
					_raise = raise;
					CurrentRowIndex = CurrentRowIndex;
					CurrentCell = cell;
					_raise = true;
				}
			} catch (Exception e) {
				MessageBox.Show("Invalid cell: (" + cell.RowNumber + "," + cell.ColumnNumber + "), " + CurrentRowIndex);
				throw e;
			}
		}
		private void DoCurrentCellChange(int row, int column, bool raise) {
			DataGridCell cell = new DataGridCell();
			cell.RowNumber = row;
			cell.ColumnNumber = column;

			DoCurrentCellChange(cell, raise);
		}

		public void SetCurrentCellQuietly(int row, int column) {
			// The row argument is used only for the range check and the new cell. _raise is not
			// touched, so CurrentCellChanged still reaches listeners; column -1 leaves the cell as
			// it is.
			if (row < 0 || row >= DataView.Count) return;
			CurrentRowIndex = CurrentRowIndex;
			if (column != -1)
				CurrentCell = new DataGridCell(row, column);
		}
		private int GetIDFromRow(DataRowView row) {
			try {
				if (row == null) return -1;
				// Null rows and ids that do not convert both give -1.
				int id = Convert.ToInt32(row[IdColumnName].ToString());
				return id;
			} catch {
				return -1;
			}
		}

		private int GetCurrentIDFromData(int row, int col) {
			// Leaves the current cell moved to (row, col) as a side effect, which callers in the
			// mouse handlers depend on.
			DoCurrentCellChange(row, col, false);
			return GetIDFromRow(DataRowView);
		}
		/// <summary>
		/// Linear scan that returns the first matching index, or -1 when the id is absent or the
		/// scan throws.
		/// </summary>
		public int FindRowIndex(int id) {
			try {
				int rowCnt = DataView.Count;
				for (int i = 0; i < rowCnt; i++) {
					int gridWordId = Convert.ToInt32(DataView[i][IdColumnName]);
					if (gridWordId == id) return i;
				}
			} catch {
			}
			return -1;
		}

		/// <summary>
		/// Static, so while any DataGridEx is inside OnEnter, a nested OnEnter on any instance is
		/// skipped, base.OnEnter included.
		/// </summary>
		static bool _enterFlag = false;
		protected override void OnEnter(EventArgs e) {
			if (_enterFlag) return;
			try {
				_enterFlag = true;
				try {
					// On an empty view Mono's grid throws here and then ignores every later CurrentCell.
					if (DataView.Count > 0) CurrentRowIndex = CurrentRowIndex;
				} catch {
				}
				base.OnEnter(e);
			} finally {
				_enterFlag = false;
			}
		}
		// Mono's grid lays itself out again each time a cell's edit control moves, and each layout takes it back
		// to its first column (its scroll bar stays), undoing a scroll or a click to the right; only a new size needs one.
		// When every row fits, it takes its vertical scroll bar away but keeps its first shown row; .NET's shows them from the first.
		private System.Drawing.Size laidOutSize;
		protected override void OnLayout(LayoutEventArgs levent) {
			if (IsHandleCreated && Size == laidOutSize) return;
			// Recording Empty before the handle exists makes the first layout after handle
			// creation run, whatever the size.
			laidOutSize = IsHandleCreated ? Size : System.Drawing.Size.Empty;
			base.OnLayout(levent);
			if (!Controls.Contains(VertScrollBar)) { RaiseVScroll(0); VertScrollBar.Value = 0; }
		}
		/// <summary>
		/// Raised at the start of OnMouseDown and OnMouseUp, before any selection handling;
		/// TrueMouseUp is not raised for a skipped mouse-up.
		/// </summary>
		public event MouseEventHandler TrueMouseDown = null;
		public event MouseEventHandler TrueMouseUp = null;
		protected override void OnMouseDown(MouseEventArgs e) {
			CurrentHti = this.HitTest(e.X, e.Y);
			mouseUpDone = false;
			if (TrueMouseDown != null) TrueMouseDown(this, e);
			if (!NoSelect) {
				if (CurrentHti.Type == HitTestType.Cell) {
					// Ctrl-click toggles only the clicked row; a newly selected row also becomes
					// the anchor.
					if (MultiSelect && IsCommandSelected) {
						if (IsSelected(CurrentHti.Row)) {
							DoUnSelect(CurrentHti.Row);
						} else {
							DoSelect(CurrentHti.Row);
							this.SelectedRowId = GetCurrentIDFromData(CurrentHti.Row, CurrentHti.Column);
						}
						OnCurrentCellChanged(EventArgs.Empty);
					} else if (MultiSelect && IsShiftSelected) {
						DoCurrentCellChange(CurrentHti.Row, CurrentHti.Column, true);
						int cnt = DataView.Count;
						int origRow = 0;
						int newRow = CurrentHti.Row;
						for (int i = 0; i < cnt; i++) {
							int rowId = Convert.ToInt32(DataView[i][IdColumnName]);
							if (SelectedRowId == rowId) origRow = i;
						}
						int rTop = origRow;
						int rBottom = newRow;
						if (rTop > rBottom) {
							rTop = newRow;
							rBottom = origRow;
						}
						DoSelectBlock(rTop, rBottom);
						DoCurrentCellChange(CurrentHti.Row, -1, false);
					} else if (!IsSelected(CurrentHti.Row)) {
						base.OnMouseDown(e);
						if (e.Button == MouseButtons.Right) SelectedIDs = null;
						this.SelectedRowId = GetCurrentIDFromData(CurrentHti.Row, CurrentHti.Column);
						DoSelect(CurrentHti.Row);
					} else {
						// A click on an already selected row keeps the multi-selection across the
						// base handling; OnMouseUp collapses it for a left button.
						List<int> temp = SelectedIDs;
						base.OnMouseDown(e);
						SelectedIDs = temp;
					}
				} else {
					base.OnMouseDown(e);
				}
			} else {
				base.OnMouseDown(e);
				this.SelectedRowId = GetCurrentIDFromData(CurrentHti.Row, CurrentHti.Column);
				// A right click keeps the selection; any other button clears it.
				if (e.Button != MouseButtons.Right) this.SelectedIDs = null;
				if (this.CurrentHti.Type == HitTestType.None) {
					this.Focus();
					this.SetCurrentCellQuietly(this.CurrentRowIndex, FocusColumnIndex);
					this.SetCurrentCellQuietly(this.CurrentRowIndex, -1);
				}
			}

		}

		protected override void OnMouseUp(MouseEventArgs e) {
			// Set by WndProc on a c_Activate message; this skips one mouse-up only.
			if (mouseUpDone) {
				mouseUpDone = false;
				return;
			}
			if (TrueMouseUp != null) TrueMouseUp(this, e);
			if (!NoSelect) {
				if (CurrentHti.Type == HitTestType.ColumnHeader) {
					// Restoring by id keeps the same items selected when the base grid reorders
					// rows, such as by a sort.
					List<int> temp = SelectedIDs;
					base.OnMouseUp(e);
					SelectedIDs = temp;
					return;
				} else if (CurrentHti.Type == HitTestType.Cell) {
					if (MultiSelect && IsCommandSelected) {
						base.OnMouseUp(e);
						return;
					} else if (MultiSelect && IsShiftSelected) {
						base.OnMouseUp(e);
						return;
					} else {
						base.OnMouseUp(e);
						// A plain left release inside a multi-selection collapses it to the
						// clicked row.
						if (e.Button != MouseButtons.Right && SelectedCount > 1) {
							this.SelectedRowId = GetCurrentIDFromData(CurrentHti.Row, CurrentHti.Column);
							SelectSingleRow(CurrentHti.Row);
						}
					}
				} else {
					base.OnMouseUp(e);
				}
			} else {
				base.OnMouseUp(e);
			}
		}
		bool mouseUpDone = false;

		protected override void OnDoubleClick(EventArgs e) {
			// Uses the hit from the last mouse-down; double-clicks on headers or empty space never
			// reach the DoubleClick event.
			if (this.CurrentHti.Type == HitTestType.ColumnHeader)
				return;
			if (this.CurrentHti.Type == HitTestType.None)
				return;

			if (NoSelect) {
				base.OnDoubleClick(e);
				return;
			} else {
				if (MultiSelect) {
					// In MultiSelect mode, Ctrl or Shift double-clicks are dropped entirely,
					// without DoubleClick.
					if (IsCommandSelected || IsShiftSelected) return;
				}
				if (CurrentHti.Type == HitTestType.Cell)
					SelectSingleRow(CurrentHti.Row, CurrentHti.Column);
			}
			base.OnDoubleClick(e);
		}
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
			// theKey is the message's WParam, compared without the modifier bits of keyData;
			// modifier state comes from ModifierKeys.
			Keys theKey = (Keys)msg.WParam.ToInt32();
			if (NoSelect) {
				return base.ProcessCmdKey(ref msg, keyData);
			}
			// Horizontal moves and Tab are swallowed, so the current column never changes from the
			// keyboard.
			if (theKey == Keys.Left || theKey == Keys.Right || theKey == Keys.Tab || theKey == (Keys.Shift | Keys.Tab)) {
				return true;
			} else if (theKey == Keys.Home) {
				if (MultiSelect && IsShiftSelected) {
					// Shift+Home selects from the first row to the current row; Shift+End, below,
					// selects from the current row to the last.
					DoSelectBlock(0, CurrentCell.RowNumber);
					RaiseVScroll(0);
				} else if (DataView.Count > 0) {
					SelectSingleRow(0, CurrentCell.ColumnNumber);

				}
				return true;
			} else if (theKey == Keys.End) {
				if (MultiSelect && IsShiftSelected) {
					DoSelectBlock(CurrentCell.RowNumber, DataView.Count - 1);
					RaiseVScroll(DataView.Count - 1);
				} else if (DataView.Count > 0) {
					SelectSingleRow(DataView.Count - 1, CurrentCell.ColumnNumber);
				}
				return true;
			} else {
				if (MultiSelect && IsShiftSelected) {

					return base.ProcessCmdKey(ref msg, keyData);
				} else {
					if (IsOptionSelected) {
						// Alt+Up and Alt+Down only raise ShiftRow; the selection does not move.
						if (theKey == Keys.Up || theKey == Keys.Down) {
							if (ShiftRow != null) ShiftRow(this, theKey == Keys.Down);
							return true;
						}
					}
					if (theKey == Keys.Up) {
						int selUpRow = CurrentCell.RowNumber;
						// Clamped at the ends: Down on the last row of five (row 4) stays on 4 and
						// reselects it.
						if (selUpRow > 0)
							selUpRow--;
						SelectSingleRow(selUpRow, CurrentCell.ColumnNumber);
						return true;
					} else if (theKey == Keys.Down) {
						int cnt = DataView.Count;
						int selDnRow = CurrentCell.RowNumber;
						if (selDnRow < cnt - 1)
							selDnRow++;
						SelectSingleRow(selDnRow, CurrentCell.ColumnNumber);
						return true;
					} else {
						if (MultiSelect && IsCommandSelected) {
							return base.ProcessCmdKey(ref msg, keyData);
						}
						return base.ProcessCmdKey(ref msg, keyData);
					}
				}
			}


		}
		// Mono's grid takes Delete here and removes the selected rows from the view itself; .NET's
		// leaves it to OnKeyDown, so the KeyDown handlers (Delete deletes the items) run. It takes Enter (open
		// the item) and Alt+Enter (edit it) too, and a key it leaves is sent on as a character, Alt+Enter's
		// opening the main menu. Enter in a cell's edit control (the grid itself not focused) stays the grid's.
		protected override bool ProcessDialogKey(Keys keyData) {
			// && binds tighter than ||, so Alt+Enter is always taken, but plain Enter only while
			// the grid itself has focus.
			if (keyData == (Keys.Alt | Keys.Return) || keyData == Keys.Return && Focused) { OnKeyDown(new KeyEventArgs(keyData)); return true; }
			// Delete with any modifiers returns false without the base, so the key stays
			// unprocessed here.
			return (keyData & Keys.KeyCode) != Keys.Delete && base.ProcessDialogKey(keyData);
		}

		protected override void OnKeyDown(KeyEventArgs e) {
			// base.OnKeyDown raises KeyDown first; only keys left unhandled there get the handling
			// below.
			base.OnKeyDown(e);
			if (e.Handled) return;
			Keys theKey = e.KeyData & ~(Keys.Modifiers);
			switch (theKey) {
				case Keys.Return:
				case Keys.Escape:
					// Enter or Escape, with any modifiers stripped, collapses the selection to the
					// current cell's row; this includes the Alt+Enter that ProcessDialogKey sends
					// here.
					SelectSingleRow(CurrentCell.RowNumber, CurrentCell.ColumnNumber);
					break;
			}
		}
		protected override void OnKeyUp(KeyEventArgs e) {
			base.OnKeyUp(e);
			if (e.Handled) return;
			Keys theKey = e.KeyData & ~(Keys.Modifiers);
			switch (theKey) {
				case Keys.PageDown:
				case Keys.PageUp:
					// After a page move the base grid has moved the current cell: with Shift the
					// extended selection is reported, otherwise it collapses to the current row.
					if (MultiSelect && IsShiftSelected) {
						RaiseRowSelection(-1);
					} else SelectSingleRow(CurrentCell.RowNumber, CurrentCell.ColumnNumber);
					break;
				case Keys.Up:
				case Keys.Down:
					// Shift+Up and Shift+Down were extended by the base in ProcessCmdKey, so the
					// resulting selection is reported on key-up.
					if (MultiSelect && IsShiftSelected) {
						RaiseRowSelection(-1);
					}
					break;
			}
		}

	}
}
