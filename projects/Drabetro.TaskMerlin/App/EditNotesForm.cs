/*
 * Loads the user's notes from the actor settings table into a RichTextBoxEx and writes them back
 * through SaveNotes, which both the Save button and the close prompt use. Print and preview each
 * build a NotesPrinter for the user and dispose of it after one use. The hyperlink button and
 * clicked links go to the shared HyperlinkController.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The quick notes of the logged-in user: rich text kept in the user's settings. Save writes
	/// them (and raises Saved); closing with unsaved changes asks to save them. Links in the notes
	/// open through the hyperlink controller.
	/// </summary>
	internal class EditNotesForm : KryptonForm
	{
		private HyperlinkController Hyperlink;
		private DBCptLayers DBLayers;
		private RichTextBoxEx rtbNotes;
		private ToolStripButton tbSave;
		private ToolStripButton tbPrint;
		private ToolStripButton tbPrintPreview;
		private ToolStripButton tbLink;

		internal event ActorCptEventHandler Saved;

		private ActorCpt ActorCpt { get { return DBLayers.LoginCpt; } }

		internal EditNotesForm(HyperlinkController hyperlink, DBCptLayers dbLayers, SettingsFacade generalOptions)
		{
			Hyperlink = hyperlink;
			DBLayers = dbLayers;
			InitializeComponent();
			Utils.RTF.LoadRtf(rtbNotes, DBLayers.Database.Tables.ActorSetting.GetActorQuickNotes(ActorCpt.ID));
			// Cleared after loading so that only the user's own edits count as changes when the
			// form closes.
			rtbNotes.Modified = false;
		}

		private static ToolStripButton Button(string text)
		{
			ToolStripButton button = new ToolStripButton(text);
			button.DisplayStyle = ToolStripItemDisplayStyle.Text;
			return button;
		}

		private void InitializeComponent()
		{
			tbSave = Button("&Save");
			tbSave.Click += new EventHandler(tbSave_Click);
			tbPrint = Button("&Print");
			tbPrint.Click += new EventHandler(tbPrint_Click);
			tbPrintPreview = Button("Print Pre&view");
			tbPrintPreview.Click += new EventHandler(tbPrintPreview_Click);
			tbLink = Button("&Hyperlink");
			tbLink.Click += new EventHandler(tbLink_Click);
			ToolStrip toolStrip = new ToolStrip();
			toolStrip.GripStyle = ToolStripGripStyle.Hidden;
			toolStrip.Items.AddRange(new ToolStripItem[] { tbSave, new ToolStripSeparator(), tbPrint, tbPrintPreview, new ToolStripSeparator(), tbLink });
			rtbNotes = new RichTextBoxEx();
			rtbNotes.Dock = DockStyle.Fill;
			rtbNotes.LinkClicked += new LinkClickedEventHandler(rtbNotes_LinkClicked);
			Controls.Add(rtbNotes);
			Controls.Add(toolStrip);
			ClientSize = new Size(480, 360);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "Quick Notes";
			Name = "EditNotesForm";
			FormClosing += new FormClosingEventHandler(EditNotesForm_FormClosing);
		}

		private void SaveNotes()
		{
			DBLayers.Database.Tables.ActorSetting.SetActorQuickNotes(ActorCpt.ID, Utils.RTF.SaveRtf(rtbNotes), ActorCpt.ID, DBLayers.HostCpt.ID);
			// Cleared so that closing right after a save does not ask again.
			rtbNotes.Modified = false;
			if (Saved != null)
			{
				Saved(this, ActorCpt);
			}
		}

		private void tbSave_Click(object sender, EventArgs e)
		{
			SaveNotes();
		}

		/// <summary>
		/// The printout is of the saved notes, so they are saved first.
		/// </summary>
		private void tbPrint_Click(object sender, EventArgs e)
		{
			SaveNotes();
			NotesPrinter printer = new NotesPrinter(ActorCpt);
			printer.Print();
			printer.Dispose();
		}

		private void tbPrintPreview_Click(object sender, EventArgs e)
		{
			SaveNotes();
			NotesPrinter printer = new NotesPrinter(ActorCpt);
			printer.ShowPrintPreview();
			printer.Dispose();
		}

		private void tbLink_Click(object sender, EventArgs e)
		{
			Hyperlink.RequestLinkEdit(this, rtbNotes);
		}

		private void rtbNotes_LinkClicked(object sender, LinkClickedEventArgs e)
		{
			Hyperlink.OpenLink(this, rtbNotes, e.LinkText, TextStyle.ItemPreview);
		}

		private void EditNotesForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (!rtbNotes.Modified)
			{
				return;
			}
			// Yes saves and closes, No closes and drops the changes, and Cancel keeps the form
			// open.
			DialogResult result = MessageBox.Show(this, "Save the changes to your quick notes?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
			if (result == DialogResult.Yes)
			{
				SaveNotes();
			}
			else if (result == DialogResult.Cancel)
			{
				e.Cancel = true;
			}
		}
	}
}
