using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.Data;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;
using DataItemCpt = Drabetro.TaskMerlin.Data.Cpt.ItemCpt;

namespace TaskMerlin.Tests
{
	/// <summary>
	/// The item field settings the seeder writes, as the data API and the e-mail texts
	/// read them.
	/// </summary>
	public class ItemFieldSettingsTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");

		public void Dispose()
		{
			File.Delete(file);
		}

		/// <summary>
		/// An ID field is written with its name field's permission: the data API sets an item's
		/// status, and the status reads back after a reconnect.
		/// </summary>
		[Fact]
		public void DataApiSetsAnItemsStatus()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), file);
			int itemID, statusID;
			using (Database database = Database.Connect(file))
			using (LoginSession session = database.Login(database.LoginUsers.Cpts[0], ""))
			{
				DataItemCpt item = session.Items.CreateCpt(session.Items.DesktopCpt);
				item.Summary = "Buy timber";
				item.StatusTypeCpt = session.ItemAttributes.StatusTypes.Cpts.Last();
				item.Save();
				itemID = item.ItemID;
				statusID = item.StatusTypeCpt.StatusTypeID;
			}

			using (Database database = Database.Connect(file))
			using (LoginSession session = database.Login(database.LoginUsers.Cpts[0], ""))
			{
				DataItemCpt item = session.Items.DesktopCpt.Cpts.Find(cpt => cpt.ItemID == itemID);
				Assert.Equal(statusID, item.StatusTypeCpt.StatusTypeID);
			}
		}

		/// <summary>
		/// With 3 time decimal places, the preview details' Time Estimated editor of "Lay the base"
		/// shows its 1.125 as 1.125, as the grid's time column does.
		/// </summary>
		[Fact]
		public void DetailsTimeCellTakesTheTimeDecimalPlaces()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			Directory.CreateDirectory(dir);
			MainData data;
			MainForm form = StartupTests.OpenMainWindow(dir, "NewExample_tmdb.dat", out data);
			data.DBLayers.DBSettings.Fields.TimeDecimalPlaces = 3;
			data.DBLayers.Item.FindCptByID(9).DBRow.DSRow["TimeEstimated"] = 1.125;
			data.DBLayers.ViewManager.AttachItemCpt(data.DBLayers.Item.FindCptByID(9));
			TreeGridView sheet = (TreeGridView)form.ItemPreviewControl.PropertiesEditorPane.TreeGridView;
			foreach (TreeGridNode group in sheet.Nodes)
				group.Expand();
			sheet.CurrentCell = sheet.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).OfType<CheckBoxNumericUpDownCell>().Single(c => 1.125.Equals(c.Value));
			string shown = sheet.EditingControl.Text;
			form.Close();
			form.Dispose();
			data.UnloadData();
			Directory.Delete(dir, true);
			Assert.Equal("1.125", shown);
		}

		/// <summary>
		/// The e-mail subject's [#Item] is the item's number: the field keeps the name Clear gave it
		/// although its header text is "#".
		/// </summary>
		[Fact]
		public void EMailSubjectGetsTheItemNumber()
		{
			using (DBCptLayers layers = EngineTests.OpenTemplateCopy(file))
			{
				ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Buy timber");
				Assert.Equal("TaskMerlin [#" + item.ID + ": Buy timber]", Drabetro.TaskMerlin.Cpts.Item.EMail.Parse(item, layers.DBSettings.EMail.DefaultSubject));
			}
		}

		/// <summary>
		/// An item named with a backslash and braces keeps its name in the RTF attachment.
		/// </summary>
		[Fact]
		public void EMailRtfAttachmentKeepsTheItemName()
		{
			using (DBCptLayers layers = EngineTests.OpenTemplateCopy(file))
			{
				ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, @"Sort C:\Plans {old}");
				System.Net.Mail.Attachment attachment = Drabetro.TaskMerlin.Cpts.Item.EMail.CreateAttachment(item, true, false);
				RichTextBox box = new RichTextBox();
				box.Rtf = new StreamReader(attachment.ContentStream, System.Text.Encoding.Default).ReadToEnd();
				Assert.StartsWith(@"Sort C:\Plans {old}", box.Text.TrimStart());
			}
		}
	}
}
