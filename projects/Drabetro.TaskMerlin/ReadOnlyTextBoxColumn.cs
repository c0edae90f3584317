/*
 * A DataGridView column whose cell template is a ReadOnlyTextBoxCell built from the given view and
 * field. Setting an incompatible template throws.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
	{
	internal class ReadOnlyTextBoxColumn : DataGridViewColumn
		{
		internal ReadOnlyTextBoxColumn(ItemCptContext view, ItemFieldCpt fieldCpt)
			: base(new ReadOnlyTextBoxCell(view, fieldCpt)) {}

		public override DataGridViewCell CellTemplate
			{
			get
				{
				return base.CellTemplate;
				}
			set
				{
				// A null template is allowed; otherwise the template's type must be
				// ReadOnlyTextBoxCell or one of its base types.
				if (value != null && !value.GetType().IsAssignableFrom(typeof(ReadOnlyTextBoxCell)))
					{
					throw new InvalidCastException("Must be a ReadOnlyTextBox");
					}
				base.CellTemplate = value;
				}
			}
		}
	}
