/*
 * A designer grid column whose cells are edited through a DGComboBox laid over the grid's own
 * TextBox. Edit positions the combo over the TextBox, copies its text, hides the TextBox and gives
 * the combo focus. The _isEditing flag is set when the combo is entered or a selection is
 * committed; it decides whether Leave or Commit writes the combo's text back through OnCellEdited.
 * Abort clears the flag and hides the combo without writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
	{
	public class DesignerGridColumn_ComboBox : DesignerGridColumn
		{
		public DGComboBox ColumnComboBox;
		public bool SuppressEdit = false;

		#region Constructor(s)

		public DesignerGridColumn_ComboBox(ItemFieldCpt fieldCpt, ComboValueChanged valueChanging)
			: base(fieldCpt, valueChanging)
			{
			this._valueChanging = valueChanging;
			
			this.ColumnComboBox = new DGComboBox();
			this.ColumnComboBox.SpecialKeySent += new PreProcessKeyHandler(this.ColumnControl_OnProcessDialogKey);
			// Losing focus writes any pending text to the row and source remembered by the last
			// Edit, then hides the combo whether or not anything changed.
			this.ColumnComboBox.Leave += new EventHandler(delegate(object sender, EventArgs e)
				{
				if (this._isEditing)
					{
					this.OnCellEdited(this._source, this._rowNum, this.ColumnComboBox.Text);
					this._isEditing = false;
					this.Invalidate();
					}

				this.ColumnComboBox.Hide();
				});
			this.ColumnComboBox.Enter += new EventHandler(this.ColumnComboBox_Entered);
			this.ColumnComboBox.SelectedIndexChanged += new EventHandler(this.ColumnComboBox_IndexChanged);
			this.ColumnComboBox.SelectionChangeCommitted += new EventHandler(this.ColumnComboBox_SelectionChangeCommitted);
			}
		#endregion
		#region Events
		void ColumnComboBox_SelectionChangeCommitted(object sender, EventArgs e)
			{
			this._isEditing = true;
			base.ColumnStartedEditing((Control)sender);
			}
		void ColumnComboBox_IndexChanged(object sender, EventArgs e)
			{
			// Reports the remembered row and the current text to the optional callback; this alone
			// does not mark an edit as pending.
			if (this._valueChanging != null) this._valueChanging(this._rowNum, this.ColumnComboBox.Text);
			}
		void ColumnComboBox_Entered(object sender, EventArgs e)
			{
			this._isEditing = true;
			}
		#endregion

		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
			// With SuppressEdit set, the grid's edit request is ignored and neither the TextBox
			// nor the combo is shown.
			if (this.SuppressEdit) return;

			base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);

			this._rowNum = rowNum;
			this._source = source;
			this.ColumnComboBox.Parent = this.TextBox.Parent;
			// The combo sits 3 pixels higher than the TextBox and takes its width, but keeps its
			// own height.
			this.ColumnComboBox.Location = new Point(this.TextBox.Location.X, this.TextBox.Location.Y - 3);
			this.ColumnComboBox.Size = new Size(this.TextBox.Size.Width, this.ColumnComboBox.Size.Height);

			// The handler is detached while the text is seeded, so loading the cell value does not
			// fire the value-changing callback.
			this.ColumnComboBox.SelectedIndexChanged -= new EventHandler(this.ColumnComboBox_IndexChanged);
			this.ColumnComboBox.Text = this.TextBox.Text;
			this.ColumnComboBox.SelectedIndexChanged += new EventHandler(this.ColumnComboBox_IndexChanged);

			this.TextBox.Visible = false;
			this.ColumnComboBox.Visible = true;
			this.ColumnComboBox.BringToFront();
			this.ColumnComboBox.Focus();
			}

		protected override void Abort(int rowNum)
			{
			this._isEditing = false;
			this.ColumnComboBox.Hide();
			this.EscapeFlag = false;
			}
		/// <summary>
		/// Always reports success. The value is written only if an edit is pending, and the flag is
		/// cleared first so a later Leave does not write it again.
		/// </summary>
		protected override bool Commit(CurrencyManager dataSource, int rowNum)
			{
			if (this._isEditing)
				{
				this._isEditing = false;
				this.OnCellEdited(dataSource, rowNum, this.ColumnComboBox.Text);
				}
			
			return true;
			}
		}
	}
