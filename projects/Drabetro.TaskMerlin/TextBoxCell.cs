using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Grid cell for a free-text item field, edited in the grid's own text box.
	/// </summary>
	public class TextBoxCell : DGV_ItemCell
	{
		protected new TextBox EditingControl
		{
			get { return _EditingControl as TextBox; }
		}

		public TextBoxCell(ItemCptContext view, ItemFieldCpt fieldCpt)
			: base(view, fieldCpt)
		{
		}

		protected override void OnCptLoaded()
		{
			base.OnCptLoaded();
			// DBNull shows as an empty string.
			Value = (CurrentCpt == null) ? string.Empty : Convert.ToString(CurrentCpt.DBRow.DSRow[FieldCpt.MappingName]);
		}

		protected override void OnCptSave()
		{
			base.OnCptSave();
			CurrentCpt.DBRow.DSRow[FieldCpt.MappingName] = EditingControl.Text;
		}

		protected override bool IsDirty
		{
			get { return Convert.ToString(CurrentCpt.DBRow.DSRow[FieldCpt.MappingName]) != EditingControl.Text; }
		}

		public override Type ValueType
		{
			get { return typeof(string); }
		}
	}
}
