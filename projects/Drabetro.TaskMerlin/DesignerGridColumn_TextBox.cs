/*
 * A designer grid column that edits cells through its own DGTextBox laid exactly over the grid's
 * TextBox. Edit copies position, size, read-only state and text from the grid's TextBox, hides it
 * and focuses the overlay. Entering the overlay or changing its text marks an edit as pending;
 * Leave or Commit then writes the text through OnCellEdited once and clears the flag. Abort
 * discards the pending flag and hides the overlay.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Drabetro.TaskMerlin
	{
	public class DesignerGridColumn_TextBox : DesignerGridColumn
		{
		public DGTextBox ColumnTextBox;
		internal bool SuppressEdit = false;

		#region Constructor(s)

		public DesignerGridColumn_TextBox(ItemFieldCpt fieldCpt, ComboValueChanged valueChanging)
			: base(fieldCpt, valueChanging)
			{
			this._valueChanging = valueChanging;
			this.ColumnTextBox = new DGTextBox();
			this.ColumnTextBox.BorderStyle = BorderStyle.None;

			this.ColumnTextBox.SpecialKeySent += new PreProcessKeyHandler(this.ColumnControl_OnProcessDialogKey);
			this.ColumnTextBox.Leave += new EventHandler(this.ColumnTextBox_Leave);
			this.ColumnTextBox.Enter += new EventHandler(this.ColumnTextBox_Enter);

			this.ColumnTextBox.TextChanged += new EventHandler(this.ColumnTextBox_TextChanged);
			}
		#endregion
		#region Events
		void ColumnTextBox_TextChanged(object sender, EventArgs e)
			{
			this._isEditing = true;
			}
		void ColumnTextBox_Enter(object sender, EventArgs e)
			{
			// Entering alone marks an edit as pending, so leaving the box writes its text back
			// even when it was not changed.
			this._isEditing = true;
			}
		private void ColumnTextBox_Leave(object sender, EventArgs e)
			{
			// The value goes to the row and source remembered by the last Edit, not to whichever
			// row is current when focus leaves.
			if (this._isEditing)
				{
				this.OnCellEdited(this._source, this._rowNum, this.ColumnTextBox.Text);
				this._isEditing = false;
				this.Invalidate();
				}

			this.ColumnTextBox.Hide();
			}
		#endregion

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
			if (this.SuppressEdit) return;

			this.TextBox.ForeColor = Color.White;
			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			this._rowNum = rowNum;
			this._source = source;
			this.ColumnTextBox.Parent = this.TextBox.Parent;
			this.ColumnTextBox.Location = this.TextBox.Location;
			this.ColumnTextBox.Size = this.TextBox.Size;
			// Copied after base.Edit has run, so the overlay takes the read-only state of the cell
			// being edited.
			this.ColumnTextBox.ReadOnly = this.TextBox.ReadOnly;

			// The handler is detached while seeding, so copying the cell text does not by itself
			// mark an edit; the Focus call below still does, through Enter.
			this.ColumnTextBox.TextChanged -= new EventHandler(this.ColumnTextBox_TextChanged);
			this.ColumnTextBox.Text = this.TextBox.Text;
			this.ColumnTextBox.TextChanged += new EventHandler(this.ColumnTextBox_TextChanged);

			this.TextBox.Visible = false;
			this.ColumnTextBox.Visible = true;
			this.ColumnTextBox.BringToFront();
			this.ColumnTextBox.Focus();
			}

		protected override void Abort(int rowNum)
			{
			this._isEditing = false;
			this.ColumnTextBox.Hide();
			// Nothing is written; the overlay is hidden and the pending edit is dropped.
			this.EscapeFlag = false;
			}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
			{
			if (this._isEditing)
				{
				this._isEditing = false;
				// The flag is cleared before writing, so a Leave that follows does not write the
				// same text again.
				this.OnCellEdited(dataSource, rowNum, this.ColumnTextBox.Text);
				}

			return true;
			}
		}
	}
