/*
 * Provides a DataGridView column whose default template is a TextBoxCell built from the given view
 * and field.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	internal class TextBoxCellColumn : DataGridViewColumn
	{
		internal TextBoxCellColumn ( ItemCptContext view, ItemFieldCpt fieldCpt ) :
			base ( new TextBoxCell ( view, fieldCpt ) )
		{
		}

		public override DataGridViewCell CellTemplate
		{
			get
			{
				return base.CellTemplate;
			}
			set
			{
				// A null template is accepted; a template whose type cannot take a TextBoxCell
				// throws InvalidCastException.
				if ( value != null && !value.GetType ().IsAssignableFrom ( typeof( TextBoxCell ) ) )
					throw new InvalidCastException ( "Must be a TextBox" );

				base.CellTemplate = value;
			}
		}
	}
}
