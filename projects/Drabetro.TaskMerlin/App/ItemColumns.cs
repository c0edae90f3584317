using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The columns of the item grid. A user's column set is stored as a string of field IDs with
	/// their widths, "4:200,1:80", in display order; an ID without a width takes the field's
	/// default width. Each column is of the kind the field's settings give.
	/// </summary>
	public class ItemColumns : IDisposable
	{
		private DBCptLayers DBLayers;

		public ItemColumns(DBCptLayers dbLayers)
		{
			DBLayers = dbLayers;
		}

		public void Dispose()
		{
			DBLayers = null;
		}

		private ItemFieldCptLayer Fields { get { return DBLayers.Item.Field; } }

		internal static ItemGridColumn CreateColumn(ItemFieldCpt fieldCpt)
		{
			switch (fieldCpt.DBRow.Data.TMField.ColumnType)
			{
				case ItemGridColumnType.DGTextBox: return new ItemGridColumn_DGTextBox(fieldCpt);
				case ItemGridColumnType.DGReadOnlyTextBox: return new ItemGridColumn_DGReadOnlyTextBox(fieldCpt);
				case ItemGridColumnType.ComboBoxMenu: return new ItemGridColumn_ComboBoxMenu(fieldCpt);
				case ItemGridColumnType.DateTimePicker: return new ItemGridColumn_DateTimePicker(fieldCpt);
				case ItemGridColumnType.NumericUpDown: return new ItemGridColumn_NumericUpDown(fieldCpt);
				case ItemGridColumnType.CheckBox: return new ItemGridColumn_CheckBox(fieldCpt);
				case ItemGridColumnType.CheckBoxNumericUpDown: return new ItemGridColumn_CheckBoxNumericUpDown(fieldCpt);
				case ItemGridColumnType.ColorPicker: return new ItemGridColumn_ColorPicker(fieldCpt);
			}
			return new ItemGridColumn_None(fieldCpt);
		}

		/// <summary>
		/// A table style of the columns the string names; unknown IDs are left out.
		/// </summary>
		private DataGridTableStyle CreateTableStyle(string details)
		{
			DataGridTableStyle style = new DataGridTableStyle();
			style.MappingName = DBLayers.Item.DBTable.DSTable.TableName;
			foreach (string token in details.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				string[] parts = token.Split(':');
				int id;
				if (!int.TryParse(parts[0], out id)) continue;
				ItemFieldCpt fieldCpt = Fields.FindCptByID(id);
				if (fieldCpt == null) continue;
				ItemGridColumn column = CreateColumn(fieldCpt);
				int width;
				if (parts.Length > 1 && int.TryParse(parts[1], out width))
				{
					column.Width = width;
				}
				style.GridColumnStyles.Add(column);
			}
			return style;
		}

		public void SetGridTableStyle(ActorCpt actorCpt, string details, string dateTimeFormat, DataGridEx grid)
		{
			grid.TableStyles.Clear();
			grid.TableStyles.Add(CreateTableStyle(details));
		}

		public void ClearGridTableStyle(DataGridEx grid)
		{
			grid.TableStyles.Clear();
		}

		public int FindColumnStyleIndex(DataGridTableStyle tableStyle, ItemColumn id)
		{
			for (int i = 0; i < tableStyle.GridColumnStyles.Count; i++)
			{
				ItemGridColumn column = tableStyle.GridColumnStyles[i] as ItemGridColumn;
				if (column != null && column.FieldCpt.ID == id)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>
		/// The column of the field in the table style; null when it shows none.
		/// </summary>
		public ItemGridColumn FindColumnStyle(DataGridTableStyle tableStyle, ItemColumn id)
		{
			int index = FindColumnStyleIndex(tableStyle, id);
			return (index < 0) ? null : (ItemGridColumn)tableStyle.GridColumnStyles[index];
		}

		public string TableStyleToString(DataGridTableStyle tableStyle)
		{
			List<string> tokens = new List<string>();
			foreach (DataGridColumnStyle style in tableStyle.GridColumnStyles)
			{
				ItemGridColumn column = style as ItemGridColumn;
				if (column != null)
				{
					tokens.Add(((int)column.FieldCpt.ID) + ":" + column.Width);
				}
			}
			return string.Join(",", tokens.ToArray());
		}

		/// <summary>
		/// A copy with new columns, so changes to it leave the grid's own style alone.
		/// </summary>
		public DataGridTableStyle CloneTableStyle(ActorCpt actorCpt, DataGridTableStyle tableStyle, string dateTimeFormat)
		{
			return CreateTableStyle(TableStyleToString(tableStyle));
		}

		/// <summary>
		/// A column for every field the user may view: the ones the table style shows keep their
		/// width, the others have a width of 0.
		/// </summary>
		public ItemGridColumnList CreateColumnStylesArray(ActorCpt actorCpt, DataGridTableStyle tableStyle, string dateTimeFormat, bool includeHidden)
		{
			ItemGridColumnList list = new ItemGridColumnList();
			foreach (ItemFieldCpt fieldCpt in Fields.Root.ChildList)
			{
				if (!fieldCpt.DBRow.Data.TMField.CanView) continue;
				int index = FindColumnStyleIndex(tableStyle, fieldCpt.ID);
				if (index < 0 && !includeHidden) continue;
				ItemGridColumn column = CreateColumn(fieldCpt);
				column.Width = (index < 0) ? 0 : tableStyle.GridColumnStyles[index].Width;
				list.Add(column);
			}
			return list;
		}
	}

	public class ItemGridColumnList : List<ItemGridColumn>
	{
	}
}
