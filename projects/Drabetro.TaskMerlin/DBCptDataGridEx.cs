/*
 * Base class that binds a DataGridEx to a DBCptLayer's table through a DataView and turns grid
 * rows into Cpt objects read from the layer's Cpt column. AttachLayer must run before the row
 * getters or the selection members are used, and DetachLayer undoes it. Grid row selections are
 * forwarded as CptSelected events. A ListChanged handler on the view rebinds the grid after
 * resets, and OnGridReset then restores the selection, with _SelectedID carrying the selected
 * row's ID from one handler to the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
    using Riverview;

    // *****************************************************
    public abstract class
    DBCptDataGridEx
    // *****************************************************
    :   CptControl
    {
        /// <summary>
        /// The grid's Tag points back to this control until Dispose clears it.
        /// </summary>
        public        DataGridEx    DataGrid;
        /// <summary>
        /// Null before AttachLayer and again after DetachLayer.
        /// </summary>
        private       DataView      _DataView;
        /// <summary>
        /// The table column whose cells hold the Cpt objects that the getters and the selection
        /// members read.
        /// </summary>
        protected     DataColumn    CptColumn;

        protected   DBCptLayer          _Layer;

        /// <summary>
        /// The row-selection subscription made here is removed in Dispose.
        /// </summary>
        internal
                DBCptDataGridEx(DataGridEx dataGrid)
        {
            DataGrid = dataGrid;
            DataGrid.Tag = this;
            DataGrid.RowSelection += new RowSelectionEventHandler(OnRowSelection);
        }

        protected override void
        Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removing a newly created delegate works because delegates for the same method
                // and target compare equal.
                DataGrid.RowSelection -= new RowSelectionEventHandler(OnRowSelection);
                DataGrid.Tag = null;
                DataGrid = null;
            }
            base.Dispose(disposing);
        }

        // **************************************************
        internal DBCptLayer
        Layer { get { return _Layer; } }
        // **************************************************


        // **************************************************
        protected void
        AttachLayer(DBCptLayer layer)
        // **************************************************
        {
            // AttachLayer sets the Cpt column and the grid's ID column name before binding, so the
            // grid has both when it first reads the view.
            _Layer = layer;
            CptColumn = layer.DBTable.Columns.CptColumn;
            DataGrid.IdColumnName = layer.DBTable.Columns.IDColumn.ColumnName;

            _DataView = new DataView(layer.DBTable.DSTable);
            _DataView.Table = layer.DBTable.DSTable;
            // The reset handler is attached before the grid is bound, so it is subscribed ahead of
            // the grid's own handler on this view.
            _DataView.ListChanged += new ListChangedEventHandler(OnDataViewReset);
            DataGrid.DataSource = _DataView;
        }

        /// <summary>
        /// Mono's grid keeps its rows when the view resets (a new filter or sort), and moves its
        /// current cell onto the first row of an empty view before it has that row (the grid then
        /// never moves its current cell again), so it is bound again first; this handler runs
        /// before the grid's own. The grid's own handler clears its selection on a reset (as when
        /// the table accepts a saved item's changes), so a selected current row is selected again
        /// after it (the binding's ListChanged) while it holds the same item. IsSelected throws
        /// on a grid that has no rows yet.
        /// </summary>
        private void
        OnDataViewReset(object sender, ListChangedEventArgs e)
        {
            // The ItemAdded case with a count of 1 catches the first row added to an empty view.
            // The DataSource check skips events that arrive after the grid has been bound
            // elsewhere or unbound.
            if ((e.ListChangedType == ListChangedType.Reset || e.ListChangedType == ListChangedType.ItemAdded && _DataView.Count == 1) && DataGrid.DataSource == _DataView)
            {
                // -1 means there is no selection to restore; any exception on the next line also
                // leaves it at -1.
                _SelectedID = -1;
                try { if (DataGrid.IsSelected(DataGrid.CurrentRowIndex)) _SelectedID = DataGrid.SelectedRowId; } catch {}
                // Setting the source to null and back forces the grid to rebuild its rows from the
                // view.
                DataGrid.DataSource = null;
                DataGrid.DataSource = _DataView;
                // Removing the handler before adding it keeps exactly one subscription on the
                // binding, even across repeated resets.
                CurrencyManager manager = (CurrencyManager)DataGrid.BindingContext[_DataView];
                manager.ListChanged -= new ListChangedEventHandler(OnGridReset);
                manager.ListChanged += new ListChangedEventHandler(OnGridReset);
            }
        }

        /// <summary>
        /// Written by OnDataViewReset and read, then cleared, by OnGridReset.
        /// </summary>
        private int _SelectedID = -1;

        private void
        OnGridReset(object sender, ListChangedEventArgs e)
        {
            // The row is selected again only when the remembered ID still sits at the selected
            // position, that is, when the same item is there. The field is cleared on every event,
            // so a restore is tried once per reset.
            if (_SelectedID != -1 && DataGrid.FindRowIndex(_SelectedID) == DataGrid.GetSelectedPosition())
            {
                DataGrid.Select(DataGrid.GetSelectedPosition());
            }
            _SelectedID = -1;
        }

        // **************************************************
        protected void
        DetachLayer()
        // **************************************************
        {
            // The grid is unbound first, so it stops reading the view before the view is
            // unsubscribed and disposed.
            DataGrid.DataSource = null;
            _DataView.ListChanged -= new ListChangedEventHandler(OnDataViewReset);
            _DataView.Table     = null;
            _DataView.Dispose();
            _DataView = null;
            DataGrid.IdColumnName = string.Empty;
            CptColumn = null;

            _Layer = null;
        }

        // *****************************************************
        public DataView
        DataView { get { return _DataView; } }
        // *****************************************************


        // *****************************************************
        public event CptEventHandler
        CptSelected;
        // *****************************************************


        public Cpt
        GetSelectedCpt()
        {
            // Returns null when no row is selected; otherwise it returns the Cpt of the current
            // row.
            if (DataGrid.SelectedCount == 0)
            {
                return null;
            }

            return GetCurrentCpt();
        }

        public Cpt
        GetCurrentCpt()
        { 
            // Returns null when there is no current row, when the Cpt cell holds DBNull, or when
            // any exception is thrown, such as a failed cast.
            try
            {
                DataRow         currentRow;

                currentRow = DataGrid.CurrentDataRow;

                if (currentRow == null)
                {
                    return null;
                }

                object          obj;
                obj = currentRow[CptColumn];

                if (obj == DBNull.Value)
                {
                    return null;
                }

                return (Cpt)obj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public Cpt
        GetPreviousCpt()
        { 
            // Follows the same rules as GetCurrentCpt, applied to the grid's PreviousDataRow.
            try
            {
                DataRow         currentRow;

                currentRow = DataGrid.PreviousDataRow;

                if (currentRow == null)
                {
                    return null;
                }

                object          obj;
                obj = currentRow[CptColumn];

                if (obj == DBNull.Value)
                {
                    return null;
                }

                return (Cpt)obj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public Cpt
        GetNextCpt()
        { 
            // Follows the same rules as GetCurrentCpt, applied to the grid's NextDataRow.
            try
            {
                DataRow         currentRow;

                currentRow = DataGrid.NextDataRow;

                if (currentRow == null)
                {
                    return null;
                }

                object          obj;
                obj = currentRow[CptColumn];

                if (obj == DBNull.Value)
                {
                    return null;
                }

                return (Cpt)obj;
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        internal void
        OnRowSelection(DataGridEx sender, int index)
        {
            // The event is raised only when there are subscribers. A negative index or a failed
            // lookup sends a null Cpt.
            if (CptSelected != null)
            {
                Cpt                 selectedCpt;

                selectedCpt = null;
                try
                {
                    if (index >= 0)
                    {
                        // The index is a position in the DataView, so it follows the view's sort
                        // and filter, not the table's row order.
                        selectedCpt = (Cpt)(_DataView[index][CptColumn.ColumnName]);
                    }
                }
                catch {}

                CptSelected(this, new CptEventArgs(selectedCpt));
            }
        }

        // *****************************************************
        public virtual CptList
        SelectedCpts
        // *****************************************************
        {
            get
            {
                CptList            cptList = new CptList();
                Cpt                cpt;

                // Returns the selected Cpts in view order, checking every row of the view.
                for (int i = 0, j = DataView.Count; i < j; i++)
                {
                    if (DataGrid.IsSelected(i))
                    {
                        cpt = (Cpt)DataView[i][CptColumn.ColumnName];
                        cptList.Add(cpt);
                    }
                }

                return cptList;
            }

            set
            {
                // Setting null clears the grid's selection.
                if (value == null)
                {
                    DataGrid.SelectedIDs = null;
                    return;
                }

                // The selection is handed to the grid as Cpt IDs, not as row positions.
                List<int> newList = new List<int>();
                foreach (Cpt cpt in (List<Cpt>)value)
                {
                    newList.Add(cpt.ID);
                }

                DataGrid.SelectedIDs = newList;
            }
        } // End of Selected Cpts Prop

        // **************************************************
        public void
        SelectSingleCpt(Cpt cpt)
        // **************************************************
        {
            // A null Cpt clears the selection. A Cpt that is not in the view (index -1) leaves the
            // selection as it was. The grid is refreshed in every case.
            if (cpt == null)
            {
                SelectedCpts = null;
            }
            else
            {
                int         index;

                index = DataGrid.FindRowIndex(cpt.ID);

                if (index != -1)
                {
                    DataGrid.SelectSingleRow(index);
                }
            }

            DataGrid.Refresh();
        }
    } // End of Base Cpt Control
}
