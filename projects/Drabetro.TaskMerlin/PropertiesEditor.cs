/*
 * User control that hosts a two-column tree grid of property names and values, built at run time
 * rather than in the designer. Initialize creates the grid, its columns and a small DataSet, and
 * Terminate tears them down in reverse and sets the grid to null, so the other members work only
 * between those two calls. Populate fills the grid through a shared tree-grid helper and ReadOnly
 * switches which cells can be edited. The expanded categories can be saved to and restored from a
 * comma-separated list of row indices.
 */
using System;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Summary description for PropertiesEditor.
	/// </summary>
	[DoNotObfuscate]			// Attention: need this to prevent mystery "KeyNotFoundException!"
	internal class PropertiesEditor : UserControl
	{
		#region UI
		#region Designer
		private System.ComponentModel.IContainer components;
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			//
			// PropertiesEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "PropertiesEditor";
			this.Size = new System.Drawing.Size(419, 206);
			this.ResumeLayout(false);

		}
		#endregion

		#region Internals
		private Drabetro.Riverview.TreeGridView tgvProperties;
		internal Drabetro.Riverview.TreeGridColumn colName;
		internal System.Windows.Forms.DataGridViewTextBoxColumn colValue;

		internal System.Windows.Forms.DataGridView TreeGridView {
			get { return tgvProperties; }		// The only reason this control exists...
		}
		#endregion
		#endregion

		public PropertiesEditor() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Must run before Populate, ReadOnly, ClearSelection or the category methods, since
		/// tgvProperties is null until here. The LostFocus handler hooked here is removed again in
		/// Terminate.
		/// </summary>
		internal void Initialize() {	// Create controls *here*, to prevent run-time SessionSwitch 'problem'
			#region CreateControl
			tgvProperties = new Drabetro.Riverview.TreeGridView();
			tgvProperties.AllowUserToAddRows = false;
			tgvProperties.AllowUserToDeleteRows = false;
			tgvProperties.AllowUserToResizeRows = false;
			tgvProperties.AllowUserToResizeColumns = true;
			tgvProperties.BackgroundColor = System.Drawing.SystemColors.Window;
			tgvProperties.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			tgvProperties.ColumnHeadersVisible = false;
			tgvProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			tgvProperties.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
			tgvProperties.ImageList = null;
			tgvProperties.Location = new System.Drawing.Point(0, 0);
			tgvProperties.Name = "tgvProperties";
			tgvProperties.RowHeadersVisible = false; 
			tgvProperties.ShowLines = false;
			tgvProperties.Size = new System.Drawing.Size(656, 270);
			tgvProperties.TabIndex = 28;
			tgvProperties.LostFocus += new EventHandler(tgvProperties_LostFocus);
			this.Controls.Add(tgvProperties);
			CreateColumns();
			CreateDataSet();
			#endregion
		}

		/// <summary>
		/// Releases what Initialize built. The value cell of every top-level node and of each of
		/// its direct children is disposed; then the rows, the DataSet and the columns are cleared,
		/// and the grid is removed, unhooked and disposed. The cell loops read colValue, so they
		/// must run before DestroyColumns nulls it.
		/// </summary>
		internal void Terminate() {		// Hack here, since Dispose is never called - we need to free up sub-objects, manually
			foreach (TreeGridNode rowGroup in tgvProperties.Nodes) {
				foreach (TreeGridNode row in rowGroup.Nodes) {
					((IDisposable)row.Cells[this.colValue.Index]).Dispose();
				}
				rowGroup.Cells[this.colValue.Index].Dispose();
			}
			tgvProperties.Reset();
			tgvProperties.Rows.Clear();
			DestroyDataSet();
			DestroyColumns();

			// Dispose controls *here*, to prevent run-time SessionSwitch 'problem'
			this.Controls.Remove(tgvProperties);

			tgvProperties.LostFocus -= new EventHandler(tgvProperties_LostFocus);
			tgvProperties.Dispose();
			tgvProperties = null;
		}

		#region Event Handlers
		private void tgvProperties_LostFocus(object sender, EventArgs e) {
			tgvProperties.ClearSelection();		// Attention: don't know how to clear highlight not as in dialog
		}
		#endregion

		private System.Data.DataSet DSProperties;
		private System.Data.DataColumn Column_FieldName;
		private System.Data.DataColumn Column_Value;
		private System.Data.DataTable TableProperties;

		#region Private Methods
		private void CreateColumns() {
			colName = new Drabetro.Riverview.TreeGridColumn(); 
			colName.DefaultNodeImage = null;
			colName.HeaderText = "Name";
			colName.Name = "colName";
			colName.ReadOnly = true;
			colName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			colName.MinimumWidth = 18;

			colValue = new System.Windows.Forms.DataGridViewTextBoxColumn(); 
			colValue.HeaderText = "Value";
			colValue.Name = "colValue";
			colValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			colValue.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;

			tgvProperties.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { this.colName, this.colValue});
		}

		private void DestroyColumns() {
			tgvProperties.Columns.Clear(); 
			colName.Dispose();
			colName = null;
			colValue.Dispose();
			colValue = null;
		}

		/// <summary>
		/// Builds a DataSet named DSProperties holding one Properties table with ColumnName and
		/// Value columns; DestroyDataSet undoes this in reverse order.
		/// </summary>
		private void CreateDataSet() {
			DSProperties = new System.Data.DataSet("DSProperties"); 
			TableProperties = new System.Data.DataTable("Properties");
			Column_FieldName = new System.Data.DataColumn("ColumnName");
			Column_Value = new System.Data.DataColumn("Value");
			TableProperties.Columns.Add(Column_FieldName);
			TableProperties.Columns.Add(Column_Value);
			DSProperties.Tables.Add(TableProperties);
		}

		private void DestroyDataSet() {
			DSProperties.Tables.Remove(TableProperties);
			TableProperties.Columns.Clear(); 
			Column_FieldName.Dispose();
			Column_FieldName = null;
			Column_Value.Dispose();
			Column_Value = null;
			TableProperties.Dispose();
			TableProperties = null;
			DSProperties.Dispose();
			DSProperties = null;
		}
		#endregion

		/// <summary>
		/// Delegates to the shared Cpts helper, starting at level 0 and passing the description and
		/// cell methods through.
		/// </summary>
		internal void Populate(CptLayer layer, string tree, CptStringMethod descriptionMethod, Drabetro.TaskMerlin.Cpts.CptDataGridViewCellMethod cellMethod) {
			Drabetro.TaskMerlin.Cpts.Control.PopulateTreeGridView(layer, tgvProperties, tree, 
				0, descriptionMethod, cellMethod);
		}

		internal void ClearSelection() {
			tgvProperties.ClearSelection();
		}

		/// <summary>
		/// The getter reads the grid's ReadOnly flag, while the setter works on per-cell flags.
		/// True locks every value cell; false locks every name cell and unlocks every value cell.
		/// Either way, the selection and the current cell are cleared.
		/// </summary>
		internal bool ReadOnly {
			get { return tgvProperties.ReadOnly; }
			set {
				this.ClearSelection();				// Attention: don't know how to clear highlight not as in dialog
				if (value) {						// Clear editability of all
					foreach (DataGridViewRow row in tgvProperties.Rows) {
						row.Cells[this.colValue.Index].ReadOnly = true;
					}
				} else {							// Set editability of value column only
					foreach (DataGridViewRow row in tgvProperties.Rows) {
						row.Cells[this.colName.Index].ReadOnly = true;
						row.Cells[this.colValue.Index].ReadOnly = false;
					}
				}
				tgvProperties.CurrentCell = null;
			}
		}

		/// <summary>
		/// Returns the indices of rows whose tree node is expanded, joined with commas in row
		/// order. For example, with rows 0 and 2 expanded the result is "0,2", and with none
		/// expanded it is empty.
		/// </summary>
		internal string SaveExpandedCategories() {
			int i = 0;
			string rows = string.Empty;
			foreach(DataGridViewRow row in tgvProperties.Rows) {
				if (((TreeGridCell)row.Cells[this.colName.Index]).OwningNode.IsExpanded) {
					if (rows != string.Empty)
						rows += ",";
					rows += i.ToString();
				}
				i++;
			}
			return rows;
		}

		/// <summary>
		/// Reads tokens from the saved list and expands the node of each row index found. A token
		/// that does not parse, or that lies outside the current row count, is skipped. After each
		/// token the string is cut past the token and one separator character, and the loop ends
		/// when GetToken returns an empty string.
		/// </summary>
		internal void RestoreExpandedCategories(string tree) {
			string token = Utils.TreeParser.GetToken(tree);
			while (token != string.Empty) {
				int rowIdx = -1;
				try { rowIdx = int.Parse(token); }
				catch  {  }
				if ((rowIdx >= 0)&&(rowIdx < tgvProperties.Rows.Count)) {
					DataGridViewRow row = tgvProperties.Rows[rowIdx];
					((TreeGridCell)row.Cells[this.colName.Index]).OwningNode.Expand();
				}
				if (tree.Length > (token.Length + 1))
					tree = tree.Substring(token.Length + 1);
				else
					tree = string.Empty;
				token = Utils.TreeParser.GetToken(tree);
			}
		}
	}
}
