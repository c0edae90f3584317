/*
 * Lists the options an item field can carry, each held in its own bit.
 */
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Cpts.Item;
namespace Drabetro.TaskMerlin
{
	#region Enums
	/// <summary>
	/// Item field options
	/// </summary>
	internal enum ItemFieldOption : int
	{
		Visible = 1,
		Sortable = 2,
		Filterable = 4,
		Searchable = 8,
		/// <summary>
		/// The values are powers of two, so Visible|Sortable is 3 and each option tests with a
		/// bitwise AND.
		/// </summary>
		Printable = 16
	}
	#endregion

}
