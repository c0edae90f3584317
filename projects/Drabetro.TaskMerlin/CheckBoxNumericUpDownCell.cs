using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Grid cell for an optional number with units (the time fields). An empty value stays empty
	/// until a number is entered; a number stored where the units are empty gets units 4, as in
	/// ItemGridColumn_CheckBoxNumericUpDown.
	/// </summary>
	public class CheckBoxNumericUpDownCell : DGV_ItemCell
	{
		protected new NumericUpDownEditingControl EditingControl
		{
			get { return _EditingControl as NumericUpDownEditingControl; }
		}

		public CheckBoxNumericUpDownCell(ItemCptContext view, ItemFieldCpt fieldCpt)
			: base(view, fieldCpt)
		{
		}

		protected override void OnCptLoaded()
		{
			base.OnCptLoaded();
			Value = (CurrentCpt == null) ? DBNull.Value : CurrentCpt.DBRow.DSRow[FieldCpt.MappingName];
		}

		protected override void OnCptSave()
		{
			base.OnCptSave();
			CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = (double)EditingControl.Value;
			if (CurrentCpt.DBRow.DSRow[FieldCpt.UnitsFieldCpt.MappingName] == DBNull.Value)
			{
				CurrentCpt.DBRow.DSRow[FieldCpt.UnitsFieldCpt.MappingName] = 4;
			}
		}

		protected override bool IsDirty
		{
			get
			{
				object stored = CurrentCpt.DBRow.DSRow[FieldCpt.MappingName];
				if (stored == DBNull.Value) return EditingControl.Value != 0;
				return Convert.ToDecimal(stored) != EditingControl.Value;
			}
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
			if (CurrentCpt == null) return;

			// Times are not percentages: no upper bound, the decimals set for times (as the grid's time column).
			EditingControl.Maximum = decimal.MaxValue;
			EditingControl.DecimalPlaces = DBLayers.DBSettings.Fields.TimeDecimalPlaces;
			EditingControl.Value = (Value == null || Value == DBNull.Value) ? 0 : Convert.ToDecimal(Value);
		}

		public override Type EditType
		{
			get { return typeof(NumericUpDownEditingControl); }
		}

		public override Type ValueType
		{
			get { return typeof(double); }
		}
	}
}
