using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.CptControls.Explorer
{
	/// <summary>
	/// The print and print preview jobs of the explorer, and the HTML report: a folder outline,
	/// folders and items, folders with the item grid's columns (printed or as HTML), the item
	/// grid, and a single item.
	/// </summary>
	internal class Print
	{
		/// <summary>
		/// The folder and its descendants, parents first; folders only when asked.
		/// </summary>
		private static CptList FolderItems(ItemCpt folderCpt, bool foldersOnly)
		{
			CptList list = new CptList();
			folderCpt.DepthList(folderCpt, list, foldersOnly ? new Cpt.IsDepthListMember(IsFolder) : null);
			return list;
		}

		private static bool IsFolder(Cpt topLevelCpt, Cpt cpt)
		{
			return ((ItemCpt)cpt).DBRow.Folder;
		}

		private static void Run(ItemPrinter printer, bool preview)
		{
			if (preview)
				printer.ShowPreview();
			else
				printer.Print();
			printer.Dispose();
		}

		/// <summary>Folder Outline: the names of the folder and its sub-folders.</summary>
		internal static void PrintFolderOutline(ExplorerController explorer, ActorCpt actorCpt, ItemCpt folderCpt, bool preview)
		{
			if (folderCpt == null) return;
			Run(new ItemPrinter(actorCpt, FolderItems(folderCpt, true), true), preview);
		}

		/// <summary>Folders and Items: the folder and all its items, with their details.</summary>
		internal static void PrintFoldersAndItems(ExplorerController explorer, ActorCpt actorCpt, ItemCpt folderCpt, bool preview)
		{
			if (folderCpt == null) return;
			Run(new ItemPrinter(actorCpt, FolderItems(folderCpt, false), false), preview);
		}

		/// <summary>Item: the item with its details.</summary>
		internal static void PrintItem(ExplorerController explorer, bool preview, ItemCpt cpt)
		{
			if (cpt == null)
			{
				explorer.StatusStrip.ShowNoTasksError();
				return;
			}
			CptList list = new CptList();
			list.Add(cpt);
			Run(new ItemPrinter(cpt.Layer.DBLayers.LoginCpt, list, false), preview);
		}

		/// <summary>Item Grid: the rows and columns the item grid shows, under a title.</summary>
		internal static void PrintItemGrid(ExplorerController explorer, ActorCpt actorCpt, string title, Image titleImage, bool preview)
		{
			ItemCptDataGridEx grid = explorer.ItemGridPane.ItemDataGrid;
			ItemGridPrinter printer = new ItemGridPrinter(actorCpt, title, titleImage, grid.DataView, grid.DataGrid.PrimaryTableStyle);
			if (preview)
				printer.ShowPrintPreview();
			else
				printer.Print();
			printer.Dispose();
		}

		/// <summary>
		/// The brushes of the project details printouts and the HTML report.
		/// </summary>
		internal static PrintBrushes Brushes()
		{
			PrintBrushes brushes;
			brushes.BorderBrush = System.Drawing.Brushes.Black;
			brushes.LineBrush = System.Drawing.Brushes.Gray;
			brushes.SummaryBackBrush = System.Drawing.Brushes.LightGray;
			brushes.SummaryTextBrush = System.Drawing.Brushes.Black;
			brushes.AlternateBrush = new SolidBrush(Color.FromArgb(242, 242, 242));
			brushes.HighlightBrush = System.Drawing.Brushes.LightYellow;
			brushes.Text = System.Drawing.Brushes.Black;
			brushes.GridColor = System.Drawing.Brushes.Silver;
			return brushes;
		}

		/// <summary>
		/// The item grid's columns other than the summary, with the widths: the summary's first.
		/// </summary>
		internal static CptList GridFields(DataGridTableStyle tableStyle, List<int> widths)
		{
			CptList fields = new CptList();
			int summaryWidth = 200;
			foreach (DataGridColumnStyle style in tableStyle.GridColumnStyles)
			{
				ItemGridColumn column = style as ItemGridColumn;
				if (column == null || style.Width <= 0) continue;
				if (column.FieldCpt.ID == Columns.ItemColumn.Summary)
				{
					summaryWidth = style.Width;
					continue;
				}
				fields.Add(column.FieldCpt);
				widths.Add(style.Width);
			}
			widths.Insert(0, summaryWidth);
			return fields;
		}

		/// <summary>
		/// Folders and Item Grid: the folder and its items in the item grid's columns, printed or
		/// as an HTML report opened in the browser.
		/// </summary>
		internal static void PrintFolderGrid(ExplorerController explorer, ActorCpt actorCpt, ItemCpt folderCpt, bool preview, bool html)
		{
			if (folderCpt == null) return;
			CptList items = FolderItems(folderCpt, false);
			List<int> widths = new List<int>();
			CptList fields = GridFields(explorer.ItemGridPane.ItemDataGrid.DataGrid.PrimaryTableStyle, widths);

			if (html)
			{
				string file = HtmlReportFile(actorCpt, folderCpt, items, fields, widths);
				System.Diagnostics.Process.Start(file);
			}
			else if (preview)
			{
				ProjectDetailsPreview printer = new ProjectDetailsPreview(actorCpt, folderCpt, items, fields, widths, Brushes());
				printer.ShowPrintPreview();
				printer.Dispose();
			}
			else
			{
				ProjectDetailsPrinter printer = new ProjectDetailsPrinter(actorCpt, folderCpt, items, fields, Brushes());
				printer.Print();
				printer.Dispose();
			}
		}

		/// <summary>
		/// Writes the HTML report of the folder into the temporary folder and returns its path.
		/// </summary>
		internal static string HtmlReportFile(ActorCpt actorCpt, ItemCpt folderCpt, CptList items, CptList fields, List<int> widths)
		{
			HtmlReport report = new HtmlReport(actorCpt, folderCpt, items, fields, widths, Brushes(), false, 0);
			report.Render();
			string file = Path.Combine(Path.GetTempPath(), "TaskMerlin Report.htm");
			File.WriteAllText(file, report.Html);
			return file;
		}
	}
}
