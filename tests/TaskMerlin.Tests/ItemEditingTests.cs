extern alias Program;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Cpts.Filter;
using Program::System.Data.OleDb;
using Xunit;
using Control = System.Windows.Forms.Control;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// Saving an item edited in the preview's details and in the item editor, on a new database
	/// (a copy of the template) logged in as its Administrator.
	/// </summary>
	public class ItemEditingTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;
		readonly ItemCpt item;

		public ItemEditingTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
			item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Lay the base");
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// A date edited in the details cell is saved when the cell's editing control is left.
		/// </summary>
		[Fact]
		public void DetailsDateCellSavesTheEditedDate()
		{
			DateTime start = new DateTime(2026, 12, 21, 9, 0, 0);
			ItemCptContext view = new ItemCptContext(layers.Item);
			using (Form form = new Form())
			{
				DataGridView grid = new DataGridView();
				grid.Columns.Add(new DataGridViewTextBoxColumn());
				grid.Rows.Add();
				DateTimePickerCell cell = new DateTimePickerCell(view, layers.Item.Field.FieldCpt(ItemColumn.DateStart));
				grid.Rows[0].Cells[0] = cell;
				form.Controls.Add(grid);
				form.Show();
				view.Contextualize(item);

				grid.CurrentCell = cell;
				grid.BeginEdit(false);
				DateTimePicker picker = (DateTimePicker)grid.EditingControl;
				picker.Checked = true;
				picker.Value = start;
				typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picker, new object[] { EventArgs.Empty });
			}

			OleDbCommand command = new OleDbCommand("SELECT DateStart FROM Item WHERE ItemID = ?", layers.Database.Port.Connection);
			command.Parameters.Add(new OleDbParameter("ItemID", item.ID));
			Assert.Equal(start, (DateTime)command.ExecuteScalar());
		}

		/// <summary>
		/// Content changed in the item editor is saved with its text, which Find searches.
		/// </summary>
		[Fact]
		public void ItemEditorSavesTheContentTextThatFindSearches()
		{
			EventHandler typeAndOK = delegate
			{
				foreach (Form editor in Application.OpenForms.Cast<Form>().Where(f => f is ItemEditor && f.Visible).ToList())
				{
					Control box = editor.Controls.Cast<Control>().First(c => c is RichTextBox);
					box.Text = "Pour concrete slab";
					editor.AcceptButton.PerformClick();
				}
			};
			Application.Idle += typeAndOK;
			try
			{
				Assert.NotNull(new ItemEditor(null, null, layers).Edit(item));
			}
			finally
			{
				Application.Idle -= typeAndOK;
			}

			FilterCpt search = layers.Filter.InvariantCpts.SearchCpt;
			DataView view = new DataView(layers.Item.DBTable.DSTable);
			view.RowFilter = Query.GetQuery(layers.Item.Field, "concrete", false, true, false, search);
			Assert.Equal(1, view.Count);
		}
	}
}
