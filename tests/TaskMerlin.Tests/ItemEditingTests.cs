extern alias Program;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Cpts.Filter;
using Program::System.Data.OleDb;
using Xunit;
using Control = System.Windows.Forms.Control;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// Saving an item edited in the preview's details, the item editor and Recurrence, on a new
	/// database (a copy of the template) logged in as its Administrator; and in the item grid of
	/// the example database's main window.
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

		/// <summary>
		/// The example database's main window with grid editing on and the given grid columns,
		/// showing "Garden shed": "Buy timber" (item 8), then "Lay the base".
		/// </summary>
		static MainForm OpenGardenShedGrid(string dir, string columns, out MainData data)
		{
			Directory.CreateDirectory(dir);
			MainForm form = StartupTests.OpenMainWindow(dir, "NewExample_tmdb.dat", out data);
			DBCptLayers layers = data.DBLayers;
			ActorCpt admin = layers.LoginCpt;
			admin.Settings.InlineEditing = true;
			admin.WriteSettings();
			layers.UnBind(BindLevel.User);
			admin.Columns = columns;
			layers.Bind();
			layers.ViewManager.AttachItemCpt(layers.Item.FindCptByID(7));
			return form;
		}

		static void Close(MainForm form, MainData data, string dir)
		{
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Manage Context Types chosen in a grid Context cell opens its view once, also when the
		/// cell's item is selected in code while the choice is handled, as the Context edit resumed
		/// after the view does (ItemGridColumn_ComboBoxMenu.Edit).
		/// </summary>
		[Fact]
		public void ManageContextTypesChosenInAGridContextCellOpensItsViewOnce()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "84:90,3:365", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(1, 0);
			DGComboBoxMenu combo = ((ItemGridColumn_ComboBoxMenu)grid.TableStyles[0].GridColumnStyles[0]).ColumnComboBoxMenu;
			List<Form> opened = new List<Form>();
			EventHandler ok = delegate
			{
				foreach (Form view in Application.OpenForms.OfType<ManageAttributeViewForm>().Where(f => f.Visible && !opened.Contains(f)).ToList())
				{
					opened.Add(view);
					if (opened.Count == 1)
						combo.SelectedItem = combo.SelectedItem;
					((Button)typeof(ManageAttributeViewForm).GetField("btnOK", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view)).PerformClick();
				}
			};
			Application.Idle += ok;
			combo.FindMenuItem("Manage Context Types...", true).PerformClick();
			Application.Idle -= ok;
			Close(form, data, dir);
			Assert.Single(opened);
		}

		/// <summary>
		/// A number typed into a grid Progress cell is stored when the row is left; the keys stay
		/// with the cell's up-down box.
		/// </summary>
		[Fact]
		public void NumberTypedInAGridProgressCellIsStoredWhenTheRowIsLeft()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365,13:60", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(0, 1);
			TextBox box = grid.Controls.OfType<Drabetro.Riverview.DGNumericUpDown>().Single(c => c.Visible).Controls.OfType<TextBox>().Single();
			int errorBoxes = 0;
			EventHandler closeErrorBoxes = delegate
			{
				foreach (Form error in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.GetType().Name == "MessageBoxForm").ToList())
				{
					errorBoxes++;
					error.Close();
				}
			};
			Application.Idle += closeErrorBoxes;
			foreach (string typed in new[] { "4", "45" })
			{
				object[] keyDown = { Message.Create(box.Handle, 0x100, (IntPtr)typed[typed.Length - 1], IntPtr.Zero) };
				typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, keyDown);
				box.Text = typed;
			}
			grid.CurrentCell = new DataGridCell(1, 1);
			OleDbCommand command = new OleDbCommand("SELECT Progress FROM Item WHERE ItemID = 8", data.DBLayers.Database.Port.Connection);
			double progress = (double)command.ExecuteScalar();
			Close(form, data, dir);
			Application.Idle -= closeErrorBoxes;
			Assert.Equal(45.0, progress);
			Assert.Equal(0, errorBoxes);
		}

		/// <summary>
		/// Return in the grid Progress cell of "Lay the base" stores the number for that item only
		/// and keeps its row current.
		/// </summary>
		[Fact]
		public void ReturnInAGridProgressCellKeepsTheRow()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365,13:60", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(1, 1);
			Drabetro.Riverview.DGNumericUpDown upDown = grid.Controls.OfType<Drabetro.Riverview.DGNumericUpDown>().Single(c => c.Visible);
			upDown.Controls.OfType<TextBox>().Single().Text = "80";
			typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(upDown, new object[] { Keys.Return });
			int row = grid.CurrentRowIndex;
			OleDbConnection connection = data.DBLayers.Database.Port.Connection;
			object timber = new OleDbCommand("SELECT Progress FROM Item WHERE ItemID = 8", connection).ExecuteScalar();
			object laid = new OleDbCommand("SELECT Progress FROM Item WHERE ItemID = 9", connection).ExecuteScalar();
			Close(form, data, dir);
			Assert.Equal(new object[] { 1, 100.0, 80.0 }, new object[] { row, timber, laid });
		}

		/// <summary>
		/// F2 pressed in the grid's Summary cell editor ends in-place editing, so rows can be
		/// selected again.
		/// </summary>
		[Fact]
		public void F2InAGridCellEditorEndsInPlaceEditing()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(1, 0);
			DGTextBox box = grid.Controls.OfType<DGTextBox>().Single(c => c.Visible);
			box.Focus();
			Message f2 = Message.Create(box.Handle, 0x100, (IntPtr)Keys.F2, IntPtr.Zero);
			box.PreProcessMessage(ref f2);
			bool noSelect = grid.NoSelect;
			Close(form, data, dir);
			Assert.False(noSelect);
		}

		/// <summary>
		/// 30 typed into the ticked grid Time Estimated cell of "Lay the base", then Return, is
		/// stored for that item only and keeps its row current.
		/// </summary>
		[Fact]
		public void NumberTypedInATickedGridTimeEstimatedCellIsStoredOnReturn()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365,27:60", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(1, 1);
			DGCheckBoxNumericUpDown editor = grid.Controls.OfType<DGCheckBoxNumericUpDown>().Single(c => c.Visible);
			TextBox box = editor.udNumericUpDown.Controls.OfType<TextBox>().Single();
			MethodInfo key = typeof(Control).GetMethod("ProcessKeyMessage", BindingFlags.NonPublic | BindingFlags.Instance);
			editor.chkCheckBox.Checked = true;
			key.Invoke(box, new object[] { Message.Create(box.Handle, 0x100, (IntPtr)'0', IntPtr.Zero) });
			box.Text = "30";
			key.Invoke(box, new object[] { Message.Create(box.Handle, 0x101, (IntPtr)Keys.Return, IntPtr.Zero) });
			int row = grid.CurrentRowIndex;
			OleDbConnection connection = data.DBLayers.Database.Port.Connection;
			object timber = new OleDbCommand("SELECT TimeEstimated FROM Item WHERE ItemID = 8", connection).ExecuteScalar();
			object laid = new OleDbCommand("SELECT TimeEstimated FROM Item WHERE ItemID = 9", connection).ExecuteScalar();
			Close(form, data, dir);
			Assert.Equal(new object[] { 1, DBNull.Value, 30.0 }, new object[] { row, timber, laid });
		}

		/// <summary>
		/// 5 typed into the ticked grid Time Estimated cell of "Buy timber" holding 0, the key sent
		/// as a keyboard does to the focused box, replaces the 0: leaving the row stores 5 for that
		/// item only and the row moved to stays current.
		/// </summary>
		[Fact]
		public void DigitTypedInAGridTimeEstimatedCellHoldingZeroReplacesIt()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365,27:60", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			grid.CurrentCell = new DataGridCell(0, 1);
			DGCheckBoxNumericUpDown editor = grid.Controls.OfType<DGCheckBoxNumericUpDown>().Single(c => c.Visible);
			editor.chkCheckBox.Checked = true;
			grid.CurrentCell = new DataGridCell(1, 1);
			grid.CurrentCell = new DataGridCell(0, 1);
			TextBox box = editor.udNumericUpDown.Controls.OfType<TextBox>().Single(c => c.Focused);
			typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)'5', IntPtr.Zero) });
			grid.CurrentCell = new DataGridCell(1, 1);
			int row = grid.CurrentRowIndex;
			OleDbConnection connection = data.DBLayers.Database.Port.Connection;
			object timber = new OleDbCommand("SELECT TimeEstimated FROM Item WHERE ItemID = 8", connection).ExecuteScalar();
			object laid = new OleDbCommand("SELECT TimeEstimated FROM Item WHERE ItemID = 9", connection).ExecuteScalar();
			Close(form, data, dir);
			Assert.Equal(new object[] { 1, 5.0, DBNull.Value }, new object[] { row, timber, laid });
		}

		/// <summary>
		/// A click on the empty grid Due Date cell of "Buy timber" opens the date picker, and its
		/// check box ticked stores the field's default date when the row is left.
		/// </summary>
		[Fact]
		public void TickedEmptyGridDueDateCellIsStoredWhenTheRowIsLeft()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			MainData data;
			MainForm form = OpenGardenShedGrid(dir, "3:365,55:120", out data);
			DataGridEx grid = form.ItemGridControl.dgItems;
			object dateDue;
			try
			{
				System.Drawing.Rectangle cell = grid.GetCellBounds(0, 1);
				MethodInfo mouseDown = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
				mouseDown.Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0) });
				DateTimePicker picker = grid.Controls.OfType<DGDateTimePicker>().Single(c => c.Visible);
				mouseDown.Invoke(picker, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, picker.Height / 2, 0) });
				grid.CurrentCell = new DataGridCell(1, 1);
				dateDue = new OleDbCommand("SELECT DateDue FROM Item WHERE ItemID = 8", data.DBLayers.Database.Port.Connection).ExecuteScalar();
			}
			finally
			{
				Close(form, data, dir);
			}
			Assert.Equal(DateTime.Today, ((DateTime)dateDue).Date);
		}

		/// <summary>
		/// Days in advance typed into Item > Recurrence are stored with the recurrence.
		/// </summary>
		[Fact]
		public void DaysInAdvanceTypedInRecurrenceAreStored()
		{
			BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
			using (RecurrenceForm form = new RecurrenceForm(item))
			{
				form.Show();
				((RadioButton)typeof(RecurrenceForm).GetField("rbRecurPeriod", flags).GetValue(form)).Checked = true;
				Control days = (Control)typeof(RecurrenceForm).GetField("udDueDateDays", flags).GetValue(form);
				days.Controls.OfType<TextBox>().Single().Text = "3";
				((Button)typeof(RecurrenceForm).GetField("btnOK", flags).GetValue(form)).PerformClick();
			}

			OleDbCommand command = new OleDbCommand("SELECT Data FROM Item WHERE ItemID = ?", layers.Database.Port.Connection);
			command.Parameters.Add(new OleDbParameter("ItemID", item.ID));
			Assert.Contains("<RecurDaysBeforeDue>3</RecurDaysBeforeDue>", (string)command.ExecuteScalar());
		}
	}
}
