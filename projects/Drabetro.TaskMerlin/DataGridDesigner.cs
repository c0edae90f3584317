using System;
using System.Windows.Forms;
using System.Data;
using Drabetro.Riverview;
namespace Drabetro.TaskMerlin
{
	//************************************************
	public class DataGridDesigner
	{
		private string mo_MoveOrderColumn;
		private DataGrid Grid;
		private DataView View;
		//------------------------------------------------
		public DataGridDesigner(DataGrid grid, DataView view, string displayOrderColumnName)
		{
			Grid = grid;
			View = view;
			mo_MoveOrderColumn = displayOrderColumnName;
		}//constructor
		//------------------------------------------------
		public void ClearRows()
		{
			View.Table.Clear();	
		}//ClearRows
		//------------------------------------------------
		public void MoveRowUp()
		{
			// Get index
			int Row = Grid.CurrentRowIndex;
			// Row 0 is already at the top, and -1 means no current row.
			if(Row <= 0)
				return;	// Can't move higher
			DataRow Row1 = View[Row].Row;
			DataRow Row2 = View[Row-1].Row;
			// Swap display order orders
			int DisplayOrder1 = Convert.ToInt32(Row1[mo_MoveOrderColumn]);
			int DisplayOrder2 = Convert.ToInt32(Row2[mo_MoveOrderColumn]);
			// Only the order values are swapped; the rows stay in place and the view re-sorts on
			// them.
			Row1[mo_MoveOrderColumn] = DisplayOrder2;
			Row2[mo_MoveOrderColumn] = DisplayOrder1;
			Grid.CurrentRowIndex = Row - 1;
			// Accepting changes keeps the swap from being seen as pending edits.
			View.Table.AcceptChanges();
			Grid.Select(Grid.CurrentRowIndex);
		}//MoveRowUp
		//------------------------------------------------
		public void MoveRowDown()
		{
			// Get index
			int Row = Grid.CurrentRowIndex;
			// The last row cannot go lower; -1 means no current row.
			if(Row < 0 || Row >= View.Count - 1)
				return;	// Can't move lower
			DataRow Row1 = View[Row].Row;
			DataRow Row2 = View[Row+1].Row;
			// Swap display order orders
			int DisplayOrder1 = Convert.ToInt32(Row1[mo_MoveOrderColumn]);
			int DisplayOrder2 = Convert.ToInt32(Row2[mo_MoveOrderColumn]);
			Row1[mo_MoveOrderColumn] = DisplayOrder2;
			Row2[mo_MoveOrderColumn] = DisplayOrder1;
			Grid.CurrentRowIndex = Row + 1;
			View.Table.AcceptChanges();
			Grid.Select(Grid.CurrentRowIndex);
		}//MoveRowDown
		//------------------------------------------------
		public string GetQueryLine(ItemFieldCpt fieldCpt, bool firstLine, string relation, string leftParen, string condition, string argument, string rightParen)
		{
			string query = string.Empty;

			// Let's do the relation
			string conj = "";

			switch(relation)
			{
				case "":   conj = ""; break;
				case "And": conj = "AND"; break;
				case "Or":  conj = "OR"; break; 
				case "Not": 
					// On the first line there is nothing to join, so only NOT is emitted.
					if(firstLine)
						conj = "NOT"; 
					else
						conj = "AND NOT";
					break;
			}//switch

			if(conj != string.Empty)
				query = conj + " ";
			
			// Let's do left parenthesis and field name first
			query += leftParen;
			query += fieldCpt.MappingName;
			
			// Now let's do the test condition
			string test = "";
			switch(condition)
			{
				case "Is":  test = "="; break;
				case "Is not": test = "<>"; break;
				case "Is less than": test = "<"; break;
				case "Is less than or equal to":  test = "<="; break;
				case "Is greater than":  test = ">"; break;
				case "Is greater than or equal to":  test = ">="; break;
				case "Contains": test = "LIKE"; break;
				case "Does not contain":  test = "NOT LIKE"; break;
				case "Is one of":  test = "IN"; break;
				case "Is not one of":  test = "NOT IN"; break;
				case "Is null":  test = "IS NULL"; break;
				case "Is not null": test = "IS NOT NULL"; break;
			}			
			query = query + " " + test;

			// Quote marks in the argument must be doubled inside the filter literal
			if(argument != null)
				argument = argument.Replace("'", "''");

			// Let's do the argument if not an operator
			if(test == "LIKE" || test == "NOT LIKE") argument = "*"+argument+"*";

			// Preprocess arguments for "IN" operator (put it in quotes)
			if(test == "IN" || test == "NOT IN")
			{
				// replace ', ' with ',' first
				while(argument.IndexOf(", ") >= 0)
					argument = argument.Replace(", ", ",");

				argument = argument.Replace(",","', '");
				query = query + " ('" + argument + "')";
			}
			else if(test == "IS NULL" || test == "IS NOT NULL")
			{
				// Don't add the argument
			}
			else
			{
			query = query + " '" + argument + "'";
			}

			// Now the right paren
			query += rightParen;

			return query;
		}//GetQueryLine
		//------------------------------------------------
		public string GetSortLine(ItemFieldCpt fieldCpt, bool firstLine, string direction)
		{
			string query = string.Empty;
			query += fieldCpt.MappingName;

			string conj = string.Empty;
			switch(direction)
			{
				case "Ascending":  conj = string.Empty; break;
				// Ascending is the default order, so only descending adds a keyword.
				case "Descending": conj = "DESC"; break;
			}//switch
			if(conj != string.Empty)
				query += " " + conj;
			return query;
		}//GetSortLine
	}//class DataGridDesigner
}//namespace
