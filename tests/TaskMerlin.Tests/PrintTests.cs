/*
 * Runs the item grid printer through a whole print job with no printer and checks that 120 items
 * run past one page while the job still ends. The test copies the blank template database, loads
 * it, logs in and adds the items. It then calls the printer's non-public init, page and end
 * handlers in that order.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Columns;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	public class PrintTests
	{
		/// <summary>
		/// Looks only among non-public instance methods. A misspelt name makes GetMethod return
		/// null, so the call fails with a NullReferenceException.
		/// </summary>
		static void Call(object printer, string method, params object[] args)
		{
			printer.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(printer, args);
		}

		[Fact]
		public void ItemGridPrinterContinuesTheRowsOnFurtherPages()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), file);
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = file;
			DBCptLayers layers = new DBCptLayers(new DefaultApplication(ApplicationID.TaskMerlin, typeof(DBCptLayers).Assembly.GetName().Version),
				port, new SimpleMsgHandler(), new TMImagesHandler(), new DefaultFeatures());
			try
			{
				layers.LoadData(true);
				layers.LoadGlobal();
				layers.LoadUserAndLogin(layers.Actor.FindCptByID(5));
				// 120 summary rows are more than one page holds, so a second page is needed.
				for (int i = 0; i < 120; i++)
					ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Item " + i);
				DataGridTableStyle style = new DataGridTableStyle();
				style.GridColumnStyles.Add(new ItemGridColumn_None(layers.Item.Field.FieldCpt(ItemColumn.Summary)));

				ItemGridPrinter printer = new ItemGridPrinter(layers.LoginCpt, "Items", new Bitmap(16, 16), new DataView(layers.Item.DBTable.DSTable), style);
				// Mono prints to no document without an installed printer, so the pages of the job are drawn
				// into a letter-size bitmap as the print document would ask for them.
				int pages = 0;
				Call(printer, "OnPrintInit", null, new PrintEventArgs());
				using (Bitmap page = new Bitmap(850, 1100))
				using (Graphics graphics = Graphics.FromImage(page))
				{
					PrintPageEventArgs args;
					// Each pass gives the printer new event args over the same bitmap, with the
					// margin box inset 100 on every side. The loop ends when HasMorePages is
					// cleared, or at 20 pages, which the upper bound of 19 then fails.
					do
					{
						args = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 650, 900), new Rectangle(0, 0, 850, 1100), new PageSettings());
						Call(printer, "OnPrintPage", null, args);
						pages++;
					} while (args.HasMorePages && pages < 20);
				}
				Call(printer, "OnEndPrint", null, new PrintEventArgs());

				// a page holds a few dozen rows: the rest follow on further pages, and the job ends
				Assert.InRange(pages, 2, 19);
			}
			finally
			{
				// Runs even when an assertion throws, disposing the layers before the copied file
				// is deleted.
				layers.Dispose();
				File.Delete(file);
			}
		}
	}
}
