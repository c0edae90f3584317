/*
 * Tests editor controls on their own and two editing paths in the running main window. The editor
 * tests create controls directly or reach a private static method by reflection. The window tests
 * open a template copy in a temporary folder through StartupTests.OpenMainWindow and drive it
 * through non-public methods. They save each result first, then close the form, unload the data
 * and delete the folder, and only then assert. The Program alias takes OleDbCommand from the
 * assembly referenced under that alias.
 */
extern alias Program;
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin;
using Program::System.Data.OleDb;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Xunit;

namespace TaskMerlin.Tests
{
	public class EditorsTests
	{
		[Fact]
		public void EditorControlsNeedALicence()
		{
			// Creating UltraNumericEditor throws LicenseException, while UltraTextEditor is
			// created without one in the tests below.
			Assert.Throws<LicenseException>(() => new UltraNumericEditor());
		}

		[Fact]
		public void TextTakesTheCharacterCasingAndRaisesValueChangedOnlyWhenItChanges()
		{
			using (UltraTextEditor editor = new UltraTextEditor())
			{
				int changes = 0;
				editor.ValueChanged += delegate { changes++; };
				// The casing is set before the text, so the stored text is upper case; the second
				// assignment of the same text raises no ValueChanged, so the count stays 1.
				editor.CharacterCasing = CharacterCasing.Upper;
				editor.Text = "Due Friday";
				editor.Text = "Due Friday";
				Assert.Equal("DUE FRIDAY", editor.Text);
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void SelectionOutsideEditModeIgnoresNegativeValuesAndSelectedTextReplacesIt()
		{
			using (UltraTextEditor editor = new UltraTextEditor())
			{
				editor.Text = "Call Anna today";
				// Start 5 and length 4 cover "Anna"; the start of -1 is ignored and the selection
				// stays; assigning SelectedText replaces just that range.
				editor.SelectionStart = 5;
				editor.SelectionLength = 4;
				editor.SelectionStart = -1;
				Assert.Equal("Anna", editor.SelectedText);
				editor.SelectedText = "Bob";
				Assert.Equal("Call Bob today", editor.Text);
			}
		}

		[Fact]
		public void ATimeSpanKeepsTheCurrentFormatAndBecomingEmptyCountsAsAChange()
		{
			// The private static GetValue is found by its exact signature; Invoke writes its
			// by-ref results back into the args array at positions 2 and 3.
			MethodInfo getValue = typeof(UltraTimeSpanEditor).GetMethod("GetValue", BindingFlags.NonPublic | BindingFlags.Static, null,
				new[] { typeof(object), typeof(object), typeof(TimeSpan).MakeByRefType(), typeof(TimeSpanFormat).MakeByRefType() }, null);
			object old = new FormattedTimeSpan(TimeSpan.FromHours(2), TimeSpanFormat.Hours);

			// 3 hours against an old 2 hours in Hours reports a change, gives 3 hours and keeps
			// the old Hours format.
			object[] args = { TimeSpan.FromHours(3), old, null, null };
			Assert.True((bool)getValue.Invoke(null, args));
			Assert.Equal(TimeSpan.FromHours(3), args[2]);
			Assert.Equal(TimeSpanFormat.Hours, args[3]);

			// DBNull against an old zero still reports a change and gives TimeSpan.Zero.
			args = new object[] { DBNull.Value, new FormattedTimeSpan(TimeSpan.Zero, TimeSpanFormat.Hours), null, null };
			Assert.True((bool)getValue.Invoke(null, args));
			Assert.Equal(TimeSpan.Zero, args[2]);
		}

		/// <summary>
		/// 5 typed into the preview details' Progress cell of "Lay the base", which holds 0, is
		/// stored when the edit ends.
		/// </summary>
		[Fact]
		public void NumberTypedInTheDetailsProgressCellIsStored()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "NewExample_tmdb.dat", out data);
			data.DBLayers.ViewManager.AttachItemCpt(data.DBLayers.Item.FindCptByID(9));
			TreeGridView sheet = (TreeGridView)form.ItemPreviewControl.PropertiesEditorPane.TreeGridView;
			// The property rows become grid rows only under expanded groups; Single then requires
			// exactly one NumericUpDownCell among all cells.
			foreach (TreeGridNode group in sheet.Nodes)
				group.Expand();
			sheet.CurrentCell = sheet.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).OfType<NumericUpDownCell>().Single();
			// Making the cell current starts its edit; the editing control must host exactly one
			// TextBox.
			TextBox box = sheet.EditingControl.Controls.OfType<TextBox>().Single();
			box.Text = "5";
			// ProcessDialogKey with Return ends the edit as pressing Enter would.
			typeof(Control).GetMethod("ProcessDialogKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { Keys.Return });
			// Reads the stored value through SQL on the database's own connection rather than
			// through the item rows.
			object progress = new OleDbCommand("SELECT Progress FROM Item WHERE ItemID = 9", data.DBLayers.Database.Port.Connection).ExecuteScalar();
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal(5.0, progress);
		}

		/// <summary>
		/// A file dragged over the item preview's text is taken as a copy, so its drop reaches the
		/// preview.
		/// </summary>
		[Fact]
		public void FileDraggedOverThePreviewTextIsTakenAsACopy()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "New_tmdb.dat", out data);
			DragEventArgs drag = new DragEventArgs(new DataObject(DataFormats.FileDrop, new[] { Path.Combine(dir, "tasks.tmdb") }), 0, 0, 0, DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link, DragDropEffects.None);
			// OnDragEnter is invoked on the preview's ContentBox; of the offered Copy, Move and
			// Link, its handler has to choose Copy.
			typeof(Control).GetMethod("OnDragEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form.ItemPreviewControl.ContentBox, new object[] { drag });
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal(DragDropEffects.Copy, drag.Effect);
		}

		[Fact]
		public void DefaultAlignmentIsLeft()
		{
			// Default maps to Left, and Right to Right.
			Assert.Equal(HorizontalAlignment.Left, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Default));
			Assert.Equal(HorizontalAlignment.Right, TextEditorControlBase.GetHorizontalAlignmentFromHAlign(HAlign.Right));
		}

		[Fact]
		public void ChangingTheFontRaisesFontChanged()
		{
			using (UltraTextEditor editor = new UltraTextEditor())
			{
				int changes = 0;
				editor.FontChanged += delegate { changes++; };
				// A font two points larger is a different font, so FontChanged fires once.
				editor.Font = new System.Drawing.Font(editor.Font.FontFamily, editor.Font.Size + 2);
				Assert.Equal(1, changes);
			}
		}
	}
}
