/*
 * Each dialog is built over the layers of its own template copy and then shown. The check is that
 * every visible control lies inside its parent's client rectangle and overlaps no visible sibling,
 * looking inside panels and group boxes as well. Dialogs with non-public constructors are created
 * through Activator.CreateInstance with the NonPublic flag. AssertLaidOut disposes the form in
 * every case.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// Job 22: the dialogs open with each of their controls inside the client area of its parent
	/// and clear of the others, so every one of them can be seen and clicked.
	/// </summary>
	public class FormLayoutTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public FormLayoutTests()
		{
			layers = EngineTests.OpenTemplateCopy(file);
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		static void AssertLaidOut(Form form)
		{
			// The using block disposes the form even when an assertion fails.
			using (form)
			{
				form.Show();
				AssertInside(form);
				form.Close();
			}
		}

		static void AssertInside(Control parent)
		{
			// Only visible controls are checked. Controls that are hidden may overlap freely.
			Control[] shown = parent.Controls.Cast<Control>().Where(c => c.Visible).ToArray();
			foreach (Control c in shown)
			{
				string name = parent.Name + "." + c.Name + " '" + c.Text + "' " + c.Bounds;
				// The failure message names the parent and the control, with the control's text
				// and bounds, so the control at fault can be found.
				Assert.True(parent.ClientRectangle.Contains(c.Bounds), name + " outside " + parent.ClientRectangle);
				// IntersectsWith treats shared edges as no overlap. Bounds of (0,0,10,10) and
				// (10,0,10,10) pass.
				Assert.False(shown.Any(o => o != c && o.Bounds.IntersectsWith(c.Bounds)), name + " overlaps another control");
				// The check recurses only into Panel and GroupBox children. Other containers are
				// checked only against their siblings.
				if (c is Panel || c is GroupBox) AssertInside(c);
			}
		}

		[Fact]
		public void ManageUsersFormControlsInside()
		{
			// ManageUsersForm has no public constructor, so it is created by reflection with the
			// layers as its only argument.
			AssertLaidOut((Form)Activator.CreateInstance(typeof(ManageUsersForm), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { layers }, null));
		}

		[Fact]
		public void CustomizeColumnsFormControlsInside()
		{
			AssertLaidOut(new CustomizeColumnsForm(layers, new DataGridTableStyle(), new ItemColumns(layers)));
		}

		[Fact]
		public void EditAttributeFormControlsInside()
		{
			AssertLaidOut(new EditAttributeForm(layers, (AttributeCpt)layers.Attributes.Context.Root.ChildList[0]));
		}

		[Fact]
		public void RepeatDateFormControlsInside()
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Water the plants");
			item.DBRow.DateStart = DateTime.Today;
			AssertLaidOut(new RepeatDateForm(layers, item));
		}

		[Fact]
		public void ItemEditorControlsInside()
		{
			// The editor is built with only the layers, and both other arguments are null.
			AssertLaidOut(new ItemEditor(null, null, layers));
		}

		[Fact]
		public void EditFilterFormControlsInside()
		{
			AssertLaidOut(new EditFilterForm(layers, layers.Filter.CreateClip(), new WindowLayout()));
		}

		[Fact]
		public void EMailFormControlsInside()
		{
			AssertLaidOut(new EMailForm(new AppOptions(), layers, ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Call Bob")));
		}

		[Fact]
		public void ManageAttributeListFormControlsInside()
		{
			AssertLaidOut(new ManageAttributeListForm(layers, layers.Attributes.Context, null));
		}

		[Fact]
		public void ReplicationFormControlsInside()
		{
			AssertLaidOut(new ReplicationForm(layers, layers.LoginCpt));
		}

		[Fact]
		public void ReminderFormControlsInside()
		{
			AssertLaidOut(new ReminderForm(null, layers, new ItemColumns(layers)));
		}

		[Fact]
		public void MessageBoxImgControlsInside()
		{
			// The arguments are the message, title, buttons, icon and check-box text. A long
			// message tests whether its label stays clear of the buttons.
			AssertLaidOut((Form)Activator.CreateInstance(typeof(MessageBoxImg), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { "Are you sure you want to remove the folder 'Garage' and move all its contents to the Bin?", "Confirm Item Delete", MessageBoxButtons.YesNo, MessageBoxImgIcon.Question, "Don't show this message again" }, null));
		}
	}
}
