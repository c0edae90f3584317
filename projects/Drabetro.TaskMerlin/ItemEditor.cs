using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The item editor: creates, opens and edits an item in a dialog (summary, type, status,
	/// priority, impact, dates, progress, folder flag and content). The grid, folders, preview and
	/// calendar panes all open it; one editor is open at a time.
	/// </summary>
	internal class ItemEditor : KryptonForm
	{
		private static ItemEditor OpenEditor;

		/// <summary>True while an editor dialog is shown.</summary>
		internal static bool IsOpen { get { return OpenEditor != null; } }

		/// <summary>Closes the open editor; it stays open if it refuses to close.</summary>
		internal static void Close()
		{
			if (OpenEditor != null)
			{
				((Form)OpenEditor).Close();
			}
		}

		private ExplorerController Explorer;
		private Form ParentWindow;
		private DBCptLayers DBLayers;
		private ItemCptLayer Layer { get { return DBLayers.Item; } }

		private TextBox txtSummary;
		private ComboBox cbType;
		private ComboBox cbStatus;
		private ComboBox cbPriority;
		private ComboBox cbImpact;
		private DateTimePicker dtpStart;
		private DateTimePicker dtpEnd;
		private DateTimePicker dtpDue;
		private DateTimePicker dtpNotify;
		private NumericUpDown udProgress;
		private CheckBox chkFolder;
		private RichTextBoxEx rtbContent;
		private bool contentChanged;
		private Button btnOK;
		private Button btnCancel;

		internal ItemEditor(ExplorerController explorer, Form parentForm, DBCptLayers dbLayers)
		{
			Explorer = explorer;
			ParentWindow = parentForm;
			DBLayers = dbLayers;
			InitializeComponent();
		}

		private class AttributeItem
		{
			internal AttributeCpt Cpt;
			internal AttributeItem(AttributeCpt cpt) { Cpt = cpt; }
			public override string ToString() { return Cpt.Name; }
		}

		private static DateTimePicker DatePicker()
		{
			DateTimePicker picker = new DateTimePicker();
			picker.Format = DateTimePickerFormat.Custom;
			picker.CustomFormat = "ddd dd MMM yyyy HH:mm";
			picker.ShowCheckBox = true;
			picker.Width = 200;
			return picker;
		}

		private static ComboBox Combo()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 200;
			return combo;
		}

		private void InitializeComponent()
		{
			txtSummary = new TextBox();
			txtSummary.Width = 480;
			cbType = Combo();
			cbStatus = Combo();
			cbPriority = Combo();
			cbImpact = Combo();
			dtpStart = DatePicker();
			dtpEnd = DatePicker();
			dtpDue = DatePicker();
			dtpNotify = DatePicker();
			udProgress = new NumericUpDownEx();
			udProgress.Maximum = 100;
			chkFolder = new CheckBox();
			chkFolder.Text = "&Folder";
			rtbContent = new RichTextBoxEx();
			rtbContent.Size = new Size(560, 200);
			rtbContent.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			rtbContent.TextChanged += delegate { contentChanged = true; };

			string[] labels = { "&Summary:", "&Type:", "S&tatus:", "&Priority:", "&Impact:", "St&art:", "&End:", "&Due:", "&Notify:", "P&rogress %:", "" };
			Control[] fields = { txtSummary, cbType, cbStatus, cbPriority, cbImpact, dtpStart, dtpEnd, dtpDue, dtpNotify, udProgress, chkFolder };
			int y = 12;
			for (int i = 0; i < fields.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.Location = new Point(12, y + 3);
				label.Size = new Size(80, 20);
				fields[i].Location = new Point(96, y);
				Controls.Add(label);
				Controls.Add(fields[i]);
				y += 28;
			}
			ClientSize = new Size(584, y + rtbContent.Height + 46);
			rtbContent.Location = new Point(12, y);
			Controls.Add(rtbContent);
			y += rtbContent.Height + 10;

			btnOK = new Button();
			btnOK.Text = "OK";
			btnOK.Location = new Point(416, y);
			btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnOK.DialogResult = DialogResult.OK;
			btnCancel = new Button();
			btnCancel.Text = "Cancel";
			btnCancel.Location = new Point(497, y);
			btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			btnCancel.DialogResult = DialogResult.Cancel;
			Controls.Add(btnOK);
			Controls.Add(btnCancel);
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "ItemEditor";
		}

		private static void FillCombo(ComboBox combo, AttributeCptLayer layer, int selectedID)
		{
			combo.Items.Clear();
			foreach (AttributeCpt cpt in layer.Root.ChildList)
			{
				int index = combo.Items.Add(new AttributeItem(cpt));
				if (cpt.ID == selectedID)
				{
					combo.SelectedIndex = index;
				}
			}
		}

		private static int SelectedID(ComboBox combo, int fallback)
		{
			AttributeItem item = (AttributeItem)combo.SelectedItem;
			return (item == null) ? fallback : item.Cpt.ID;
		}

		private static void SetDate(DateTimePicker picker, DateTime? date)
		{
			picker.Checked = (date != null);
			if (date != null)
			{
				picker.Value = (DateTime)date;
			}
		}

		private static DateTime? GetDate(DateTimePicker picker)
		{
			return picker.Checked ? (DateTime?)picker.Value : null;
		}

		private void Fill(ClipItem clip)
		{
			txtSummary.Text = clip.Summary;
			FillCombo(cbType, DBLayers.Attributes.ItemType, clip.ItemTypeID);
			FillCombo(cbStatus, DBLayers.Attributes.StatusType, clip.StatusID);
			FillCombo(cbPriority, DBLayers.Attributes.Priority, clip.PriorityID);
			FillCombo(cbImpact, DBLayers.Attributes.Impact, clip.ImpactID);
			SetDate(dtpStart, clip.DateStart);
			SetDate(dtpEnd, clip.DateEnd);
			SetDate(dtpDue, clip.DateDue);
			SetDate(dtpNotify, clip.DateNotify);
			udProgress.Value = (decimal)Math.Max(0, Math.Min(100, clip.Progress));
			chkFolder.Checked = clip.Folder;
			Utils.RTF.LoadRtf(rtbContent, clip.Content);
			// Loading is no change: the content is stored only when it was changed.
			contentChanged = false;
		}

		private void Read(ClipItem clip)
		{
			clip.Summary = txtSummary.Text;
			clip.ItemTypeID = SelectedID(cbType, clip.ItemTypeID);
			clip.StatusID = SelectedID(cbStatus, clip.StatusID);
			clip.PriorityID = SelectedID(cbPriority, clip.PriorityID);
			clip.ImpactID = SelectedID(cbImpact, clip.ImpactID);
			clip.DateStart = GetDate(dtpStart);
			clip.DateEnd = GetDate(dtpEnd);
			clip.DateDue = GetDate(dtpDue);
			clip.DateNotify = GetDate(dtpNotify);
			clip.Progress = (double)udProgress.Value;
			clip.Folder = chkFolder.Checked;
			if (contentChanged)
			{
				clip.Content = Utils.RTF.SaveRtf(rtbContent);
				clip.ContentText = rtbContent.Text;
			}
		}

		/// <summary>
		/// Shows the dialog for the clip; true when the user saved it.
		/// </summary>
		private bool ShowEditor(ClipItem clip, string caption)
		{
			Text = caption;
			Fill(clip);
			OpenEditor = this;
			try
			{
				if (ShowDialog(ParentWindow) != DialogResult.OK)
				{
					return false;
				}
				Read(clip);
				return true;
			}
			finally
			{
				OpenEditor = null;
			}
		}

		/// <summary>
		/// Creates an item under the parent (the inbox when none), of the given type (the default
		/// type when none), placed on the calendar's selected period when a calendar is given;
		/// null when cancelled.
		/// </summary>
		internal ItemCpt Create(ItemCpt parentCpt, AttributeCpt itemTypeCpt, ItemCptCalendar calendar = null)
		{
			if (parentCpt == null)
			{
				parentCpt = Layer.InvariantCpts.InboxCpt;
			}
			if (itemTypeCpt == null)
			{
				itemTypeCpt = DBLayers.Attributes.ItemType.DefaultCpt;
			}
			ClipItem clip = API.Item.CreateClip(Layer, itemTypeCpt, parentCpt);
			if (calendar != null)
			{
				CalendarItemFactory.SetClipDates(calendar, clip, calendar.CreateDateType);
			}
			if (!ShowEditor(clip, "New Item"))
			{
				return null;
			}
			return API.Item.Create(Layer, parentCpt, clip);
		}

		/// <summary>
		/// Edits the item, a given item type shown in its Type box (a system item keeps its own type
		/// and Folder flag, locked); returns it, or null when cancelled.
		/// </summary>
		internal ItemCpt Edit(ItemCpt cpt, AttributeCpt itemTypeCpt = null)
		{
			if (cpt == null)
			{
				return null;
			}
			ClipItem clip = API.Item.CreateClip(Layer, cpt);
			cbType.Enabled = chkFolder.Enabled = !cpt.IsSystem;
			if (itemTypeCpt != null && !cpt.IsSystem)
			{
				clip.ItemTypeID = itemTypeCpt.ID;
			}
			if (!ShowEditor(clip, "Edit Item - " + cpt.Name))
			{
				return null;
			}
			cpt.DBRow.BeginEdit();
			cpt.DBRow.Summary = clip.Summary;
			cpt.DBRow.ItemTypeID = clip.ItemTypeID;
			cpt.DBRow.StatusID = clip.StatusID;
			cpt.DBRow.PriorityID = clip.PriorityID;
			cpt.DBRow.ImpactID = clip.ImpactID;
			cpt.DBRow.DateStart = clip.DateStart;
			cpt.DBRow.DateEnd = clip.DateEnd;
			cpt.DBRow.DateDue = clip.DateDue;
			cpt.DBRow.DateNotify = clip.DateNotify;
			cpt.DBRow.Progress = clip.Progress;
			if (!cpt.IsSystem)
			{
				cpt.DBRow.Folder = clip.Folder;
			}
			cpt.DBRow.Content = clip.Content;
			cpt.DBRow.ContentText = clip.ContentText;
			cpt.DBRow.ModifiedByID = DBLayers.LoginCpt.ID;
			cpt.DBRow.DateModified = DateTime.Now;
			return API.Item.Modify(cpt);
		}

		/// <summary>
		/// Opens an item for editing with a given item type shown; only OK stores it.
		/// </summary>
		internal ItemCpt Open(ItemCpt cpt, AttributeCpt itemTypeCpt)
		{
			return Edit(cpt, itemTypeCpt);
		}

		private ItemCptCalendar Calendar { get { return Explorer.CalendarViewPane.CalendarCpt; } }

		internal ItemCpt CreateItemInline()
		{
			return CreateItemInline(string.Empty, false);
		}

		/// <summary>
		/// Creates a calendar item over the selected period in the calendar inbox, checked when
		/// asked.
		/// </summary>
		internal ItemCpt CreateItemInline(string name, bool markComplete)
		{
			ItemCpt cpt = API.Item.Create(Layer, Layer.InvariantCpts.CalendarInboxCpt, DBLayers.Attributes.ItemType.DefaultCalendarCpt, name);
			SetItemDateRange(cpt, null, string.Empty);
			if (markComplete)
			{
				API.Item.Check(cpt, DBLayers.Attributes.StatusType.CheckedCpt, DBLayers.LoginCpt.ID);
			}
			return cpt;
		}

		/// <summary>
		/// Puts the item on the selected calendar period, with the given item type if any.
		/// </summary>
		internal ItemCpt SetItemDateRange(ItemCpt cpt, AttributeCpt itemTypeCpt, string changeReason)
		{
			DateTime start, end;
			CalendarItemFactory.SelectedRange(Calendar, out start, out end);
			cpt.DBRow.BeginEdit();
			if (itemTypeCpt != null)
			{
				cpt.DBRow.ItemTypeID = itemTypeCpt.ID;
			}
			cpt.DBRow.DateStart = start;
			cpt.DBRow.DateEnd = end;
			cpt = API.Item.Modify(cpt);
			if (changeReason != string.Empty)
			{
				Explorer.StatusStrip.Show(changeReason);
			}
			return cpt;
		}

		internal ItemCpt SetItemDateRangeEditMode(ItemCpt cpt, string changeReason)
		{
			return SetItemDateRange(cpt, null, changeReason);
		}

		internal ItemCpt EditItemInline(ItemCpt cpt)
		{
			return Edit(cpt);
		}

		/// <summary>
		/// Ends the editing of a calendar item: the open editor is closed.
		/// </summary>
		internal void EndEditItemInline(bool closeEditor)
		{
			if (closeEditor)
			{
				Close();
			}
		}
	}
}
