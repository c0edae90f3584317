using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;

namespace TaskMerlin.Tests
{
	public class ImportItemsTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public ImportItemsTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// Import Items opens with its blank row, pasting two tab-separated lines gives
		/// two rows, and Import creates them as two items in the folder the dialog was given.
		/// </summary>
		[Fact]
		public void PastedLinesBecomeItemsInTheFolder()
		{
			ItemCpt inbox = layers.Item.FindCptByID(2);

			using (ImportItemsForm form = new ImportItemsForm(layers, inbox))
			{
				form.Show();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				typeof(ImportItemsForm).GetMethod("PasteString", flags).Invoke(form, new object[] { new DataObject(DataFormats.Text, "Buy timber\tOak and pine\r\nCall the plumber\tAbout the leak\r\n") });
				((Button)typeof(ImportItemsForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
			}

			ItemCpt[] children = inbox.ChildList.Cast<ItemCpt>().ToArray();
			Assert.Equal(new[] { "Buy timber", "Call the plumber" }, children.Select(c => c.DBRow.Summary).ToArray());
			Assert.Equal("About the leak", children[1].DBRow.ContentText);
		}

		/// <summary>
		/// A row typed after Insert new row, with Tab after each cell, is imported once: the blank
		/// row below it, which the cursor then enters, is not.
		/// </summary>
		[Fact]
		public void ATypedRowIsImportedOnce()
		{
			ItemCpt inbox = layers.Item.FindCptByID(2);

			using (ImportItemsForm form = new ImportItemsForm(layers, inbox))
			{
				form.Show();
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				((Button)typeof(ImportItemsForm).GetField("btnInsert", flags).GetValue(form)).PerformClick();
				DataGrid grid = (DataGrid)typeof(ImportItemsForm).GetField("dgImport", flags).GetValue(form);
				foreach (char c in "Zeta\tZeta body\t")
				{
					// As the message loop does: a key down the focused box does not preprocess reaches it, then its character.
					Control box = grid.Controls.OfType<TextBox>().Single(t => t.Focused);
					Message down = Message.Create(box.Handle, 0x100, (IntPtr)char.ToUpper(c), IntPtr.Zero);
					if (box.PreProcessControlMessage(ref down) == PreProcessControlState.MessageProcessed)
						continue;
					typeof(Control).GetMethod("WndProc", flags).Invoke(box, new object[] { down });
					typeof(Control).GetMethod("WndProc", flags).Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });
				}
				((Button)typeof(ImportItemsForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
			}

			Assert.Equal(new[] { "Zeta" }, inbox.ChildList.Cast<ItemCpt>().Select(c => c.DBRow.Summary).ToArray());
		}
	}
}
