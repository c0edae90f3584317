/*
 * A designer grid column that edits cells through a DGComboBoxMenu, or through a DGColorPicker in
 * value columns whose row field is a colour picker. In value columns each grid row names a field
 * in its ColumnName column and holds that field's data in its Value column. Edit and Paint look
 * the field up through FindFieldForRow and pick the control or drawing from its edit type. Edit
 * overlays the chosen control on the grid's TextBox and sets IsColor, which Abort and Commit later
 * read to know which control to hide and which value to write. The _isEditing flag, raised by
 * value, text or colour changes, gates every write through OnCellEdited.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Drawing;

using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
	{
	public class DesignerGridColumn_ComboBoxMenu : DesignerGridColumn
		{
		public DGComboBoxMenu ColumnComboBoxMenu;
		public DGColorPicker ColumnColorPicker;

		/// <summary>
		/// Set from the constructor; only value columns create the colour picker and paint icons or
		/// swatches for each row.
		/// </summary>
		internal bool IsValueColumn = false;
		internal bool IsColor = false;
		/// <summary>
		/// Abort hides whichever control this returns. IsColor can only become true when the picker
		/// exists, so a null picker is never returned.
		/// </summary>
		private UserControl ColumnControl
			{
			get
				{
				if (!IsColor) return this.ColumnComboBoxMenu;
				return this.ColumnColorPicker;
				}
			}
		/// <summary>
		/// When true, an empty value segment is drawn with image 1 instead of the looked-up image.
		/// </summary>
		internal bool BlankImageDefault = true;

		public bool SuppressEdit = false;

		#region Constructor(s)
		public DesignerGridColumn_ComboBoxMenu(ItemFieldCpt fieldCpt, ComboValueChanged valueChanging, bool isValueColumn)
			: base(fieldCpt, valueChanging)
			{
			// fieldCpt.Layer must be a CptLayer; its SimpleImageList supplies the menu's images.
			this.ColumnComboBoxMenu = new DGComboBoxMenu(((CptLayer)fieldCpt.Layer).SimpleImageList);
			this.ColumnComboBoxMenu.SpecialKeySent += new PreProcessKeyHandler(this.ColumnControl_OnProcessDialogKey);
			// Losing focus writes the menu's pending text to the row remembered by the last Edit,
			// then hides the menu.
			this.ColumnComboBoxMenu.Leave += new EventHandler(delegate(object sender, EventArgs e)
				{
				if (this._isEditing)
					{
					this.OnCellEdited(this._source, this._rowNum, this.ColumnComboBoxMenu.Text);
					this._isEditing = false;
					this.Invalidate();
					}

				this.ColumnComboBoxMenu.Hide();
				});
			this.ColumnComboBoxMenu.SelectedValueChanged += new EventHandler(this.ColumnComboBoxMenu_SelectedValueChanged);
			this.ColumnComboBoxMenu.ComboTextChanged += new EventHandler(this.ColumnComboBoxMenu_ComboTextChanged);

			this.IsValueColumn = isValueColumn;
			if (isValueColumn)
				{
				// Only value columns get a picker; for other columns ColumnColorPicker stays null,
				// and Edit checks for that before looking up the row.
				this.ColumnColorPicker = new DGColorPicker();
				this.ColumnColorPicker.Visible = false;
				this.ColumnColorPicker.Panel.BorderStyle = BorderStyle.FixedSingle;
				this.ColumnColorPicker.Panel.ForeColor = Color.DarkGray;
				this.ColumnColorPicker.ColorChanged += new EventHandler(ColumnColorPicker_ColorChanged);
				this.ColumnColorPicker.Leave += new EventHandler(delegate(object sender, EventArgs e)
					{
					if (this._isEditing)
						{
						// The colour is written as its ARGB integer, the same form that Edit and
						// Paint_ValueColumn read back with Convert.ToInt32.
						this.OnCellEdited(this._source, this._rowNum, this.ColumnColorPicker.Panel.BackColor.ToArgb());
						this._isEditing = false;
						this.Invalidate();
						}

					this.ColumnColorPicker.Hide();
					});
				this.ColumnColorPicker.Click += new EventHandler(delegate(object sender, EventArgs e)
					{
					});
				}
			}
		#endregion

		#region Events
		void ColumnColorPicker_ColorChanged(object sender, EventArgs e)
			{
			this._isEditing = true;
			}
		void ColumnComboBoxMenu_SelectedValueChanged(object sender, EventArgs e)
			{
			// This also marks an edit as pending, so choosing a value alone is enough for Commit
			// or Leave to write it.
			if (this._valueChanging != null) this._valueChanging(this._rowNum, this.ColumnComboBoxMenu.Text);
			this._isEditing = true;
			}
		void ColumnComboBoxMenu_ComboTextChanged(object sender, EventArgs e)
			{
			// Typed text counts as a change only in the editable DropDown style; in other styles
			// text changes are ignored here.
			if (this.ColumnComboBoxMenu.DropDownStyle == ComboBoxStyle.DropDown)
				{
				if (this._valueChanging != null) this._valueChanging(this._rowNum, this.ColumnComboBoxMenu.Text);
				this._isEditing = true;
				}
			}
		#endregion

		#region Overrides
		protected override void Edit(CurrencyManager source, int rowNum, Rectangle bounds, bool readOnly, string instantText, bool cellIsVisible)
			{
			if (this.SuppressEdit) return;
			// IsColor is reset on every edit. It stays false for columns without a picker, for
			// rows with no data row and for fields that are not colour pickers.
			this.IsColor = false;
			if (this.ColumnColorPicker != null)
				{
				DataRow row = this.GetDataGridRow(rowNum);
				if (row != null)
					{
					ItemFieldCpt fieldCpt = this.FindFieldForRow(row);
					// If the row names no known field, editing is abandoned and no control is
					// shown.
					if (fieldCpt == null) return;

					this.IsColor = (fieldCpt.DBRow.Data.TMField.EditType == CellEditType.ColorPicker);
					}
				}
			if (this.IsColor)
				{
				base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
				base.ColumnStartedEditing(this.ColumnColorPicker);

				this._rowNum = rowNum;
				this._source = source;

				// White is the fallback when the cell value is missing or cannot be converted to
				// an integer.
				int backColor = Color.FromArgb(255, 255, 255).ToArgb();
				try { backColor = Convert.ToInt32(this.GetColumnValueAtRow(source, rowNum)); }
				catch {}

				this.ColumnColorPicker.Parent = this.TextBox.Parent;
				this.ColumnColorPicker.Location = new Point(this.TextBox.Location.X - 1, this.TextBox.Location.Y - 1);
				this.ColumnColorPicker.Size = new Size(this.TextBox.Size.Width + 2, this.TextBox.Size.Height);
				// The swatch panel is a fixed 11 by 11 pixels, inset 3 pixels, whatever the cell
				// size.
				this.ColumnColorPicker.Panel.Bounds = new Rectangle(3, 3, 11, 11);
				this.ColumnColorPicker.BackColor = this.DataGridTableStyle.BackColor;
				this.ColumnColorPicker.Panel.BackColor = Color.FromArgb(backColor);

				this.ColumnComboBoxMenu.Visible = false;
				this.TextBox.Visible = false;
				this.ColumnColorPicker.Visible = true;
				this.ColumnColorPicker.BringToFront();
				this.ColumnColorPicker.Focus();
				}
			else
				{
				base.Edit(source, rowNum, bounds, readOnly, instantText, cellIsVisible);
				base.ColumnStartedEditing(this.ColumnComboBoxMenu);

				this._rowNum = rowNum;
				this._source = source;
				this.ColumnComboBoxMenu.Parent = this.TextBox.Parent;
				this.ColumnComboBoxMenu.Location = new Point(this.TextBox.Location.X - 1, this.TextBox.Location.Y - 3);
				this.ColumnComboBoxMenu.Size = new Size(this.TextBox.Size.Width + 2, this.ColumnComboBoxMenu.Size.Height);

				// Both handlers are detached while the current text is matched to a menu item, so
				// this preselection neither fires the callback nor marks an edit as pending.
				this.ColumnComboBoxMenu.ComboTextChanged -= new EventHandler(this.ColumnComboBoxMenu_ComboTextChanged);
				this.ColumnComboBoxMenu.SelectedValueChanged -= new EventHandler(this.ColumnComboBoxMenu_SelectedValueChanged);

				this.ColumnComboBoxMenu.SelectedItem = this.ColumnComboBoxMenu.FindMenuItem(this.TextBox.Text, true);
				this.ColumnComboBoxMenu.SelectedValueChanged += new EventHandler(this.ColumnComboBoxMenu_SelectedValueChanged);
				this.ColumnComboBoxMenu.ComboTextChanged += new EventHandler(this.ColumnComboBoxMenu_ComboTextChanged);

				this.TextBox.Visible = false;
				this.ColumnComboBoxMenu.Visible = true;
				this.ColumnComboBoxMenu.BringToFront();
				this.ColumnComboBoxMenu.Focus();
				}
			}

		protected override void Abort(int rowNum)
			{
			this._isEditing = false;
			// IsColor here is the value left by the last Edit, which decides whether the picker or
			// the menu is hidden.
			this.ColumnControl.Hide();
			this.EscapeFlag = false;
			}

		protected override bool Commit(CurrencyManager dataSource, int rowNum)
			{
			if (this._isEditing)
				{
				this._isEditing = false;
				// The value written depends on IsColor: an ARGB integer for a colour, otherwise
				// the menu's text.
				if (this.IsColor) this.OnCellEdited(dataSource, rowNum, this.ColumnColorPicker.Panel.BackColor.ToArgb());
				else this.OnCellEdited(dataSource, rowNum, this.ColumnComboBoxMenu.Text);
				}

			return true;
			}

		protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{
			// Any exception while painting a cell is swallowed, leaving the cell only as far as it
			// was drawn.
			try
				{
				if (this.IsValueColumn) this.Paint_ValueColumn(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				else base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
				}
			catch
				{
				}
			}
		#endregion

		#region Internal
		/// <summary>
		/// Maps one displayed value to an index in DBLayers.ImageList. For numeric-ID fields the
		/// value is first turned into a name: through Display.GetName in Name style, or through the
		/// actor short name or attribute name in Abbreviate style. It is then looked up by
		/// attribute class or by actor, depending on the edit type. Edit types not listed leave
		/// index 0, and results out of range fall back to 118.
		/// </summary>
		private int GetImageIndexForEditValue(string editType, string value, ItemFieldCpt fieldCpt)
			{
			int result = 0;
			if (fieldCpt == null) return result;

			TMItemFieldSettings settings = fieldCpt.DBRow.Data.TMField;

			// lookup
			int imageID = 0;

			if (settings.IsNumericID)
				{
				if (settings.DisplayStyle == DisplayStyle.Name)
					{
					value = Display.GetName(value);
					}
				else if (settings.DisplayStyle == DisplayStyle.Abbreviate)
					{
					// Convert.ToInt32 throws on a non-numeric value; when called from Paint, that
					// exception ends in Paint's catch.
					if (settings.EditType == CellEditType.ActorComboBoxMenu) value = Database.Tables.Actor.FindShortName(Convert.ToInt32(value));
					else value = Database.Tables.Attribute.FindName(Convert.ToInt32(value));
					}
				}

			switch (settings.EditType)
				{
				case CellEditType.TypeComboBoxMenu:
					imageID = Database.Tables.Attribute.FindImageID(DBAttributeClass.Type, value);
					break;
				case CellEditType.StatusComboBoxMenu:
					imageID = Database.Tables.Attribute.FindImageID(DBAttributeClass.Status, value);
					break;
				case CellEditType.ResolutionComboBoxMenu:
					imageID = Database.Tables.Attribute.FindImageID(DBAttributeClass.Resolution, value);
					break;
				case CellEditType.PriorityComboBoxMenu:
					imageID = Database.Tables.Attribute.FindImageID(DBAttributeClass.Priority, value);
					break;
				case CellEditType.SeverityComboBoxMenu:
					imageID = Database.Tables.Attribute.FindImageID(DBAttributeClass.Severity, value);
					break;
				case CellEditType.ActorComboBoxMenu:
					imageID = Database.Tables.Actor.FindImageID(value);
					break;
				}
			
			// Any index outside the image list is replaced by the fixed index 118, so the later
			// Draw call always gets an index in range.
			if (imageID < 0 || imageID >= DBLayers.ImageList.Images.Count)
				{
				imageID = 118;
				}

			return imageID;
			}

		internal ItemFieldCpt FindFieldForRow(DataRow row)
			{
			// Rows in a value column identify their field by the text in ColumnName, matched
			// against field header names.
			ItemFieldCpt fieldCpt = DBLayers.Item.Field.FindCptByHeaderName(row["ColumnName"].ToString());

			return fieldCpt;
			}
		#endregion

		#region Private
		private void Paint_ValueColumn(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
			{
			DataRow row = this.GetDataGridRow(rowNum);
			// With no data row the cell is painted as plain text; with an unknown field nothing is
			// drawn at all, not even the background.
			if (row == null) { base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight); return; }

			ItemFieldCpt fieldCpt = this.FindFieldForRow(row);
			if (fieldCpt == null) return;

			switch (fieldCpt.DBRow.Data.TMField.EditType)
				{
				case CellEditType.TypeComboBoxMenu:
				case CellEditType.ActorComboBoxMenu:
				case CellEditType.StatusComboBoxMenu:
				case CellEditType.ResolutionComboBoxMenu:
				case CellEditType.PriorityComboBoxMenu:
				case CellEditType.SeverityComboBoxMenu:
					string columnName = row["ColumnName"].ToString();
					string value = row["Value"].ToString();
					this.Paint_ComboBoxMenu(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight, fieldCpt, columnName, value);
					break;
				case CellEditType.ColorPicker:
					// White is used when the stored value cannot be converted to an integer.
					int backColor = Color.White.ToArgb();
					try { backColor = Convert.ToInt32(row["Value"]); }
					catch {}
					this.Paint_ColorPicker(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight, backColor);
					break;
				default:
					base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
					break;
				}
			}

		private void Paint_ComboBoxMenu(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight, ItemFieldCpt fieldCpt, string columnName, string value)
			{
			TMItemFieldSettings settings = fieldCpt.DBRow.Data.TMField;

			g.FillRectangle(backBrush, bounds);

			int targetX = bounds.X;

			// Multi-valued cells are split on commas after ", " is collapsed to ","; for example,
			// "High, Low" gives the segments "High" and "Low", drawn left to right.
			value = value.Replace(", ", ",");
			string[] columns = value.Split(",".ToCharArray());
			foreach (string column in columns)
				{
				// draws icon based on Edit Type setting and value
				if (settings.SupportsImages && settings.ShowImage)
					{
					// icons
					targetX++;
					int imageIndex = this.GetImageIndexForEditValue(columnName, column, fieldCpt);

					// An empty segment, such as one from an empty Value, gets image 1 when
					// BlankImageDefault is set, overriding the looked-up index.
					if (BlankImageDefault && column == string.Empty)
						{
						imageIndex = 1;
						}

					DBLayers.ImageList.Draw(g, new Point(targetX, bounds.Y), imageIndex);
					targetX += 17;
					}

				if (settings.ShowText)
					{
					// text
					g.DrawString(column, this.DataGridTableStyle.DataGrid.Font, foreBrush, (float)targetX, bounds.Y + 2f);
					// Text advances by its measured width plus 3 pixels. Starting at X=0 with
					// icons on, the icon is drawn at 1, the text at 18, and the next segment
					// starts at 18 + width + 3.
					targetX += (int)g.MeasureString(column, this.DataGridTableStyle.DataGrid.Font).Width + 3;
					}
				}
			}

		private void Paint_ColorPicker(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight, int backColor)
			{
			g.FillRectangle(backBrush, bounds);

			// The swatch is a 10 by 10 square offset 3 pixels right and 4 pixels down within the
			// cell, outlined in light gray.
			Rectangle rect = new Rectangle(bounds.X + 3, bounds.Y + 4, 10, 10);
			g.FillRectangle(new SolidBrush(Color.FromArgb(backColor)), rect);
			g.DrawRectangle(Pens.LightGray, rect);
			}
		#endregion
		}
	}
