/*
 * A find and replace form that does no searching itself. Its buttons raise FindNext, Replace and
 * ReplaceAll, and the handler reads the search text, replacement, case, whole-word and direction
 * choices back through the properties. Type switches between the Find and Replace layouts. The
 * three action buttons stay disabled while the search text is empty, and the form raises
 * DialogTerminate once it has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Drabetro.Riverview
{
	/// <summary>
	/// Find and Replace dialog. The owner does the searching: the buttons raise FindNext, Replace
	/// and ReplaceAll with the options set here; closing raises DialogTerminate.
	/// </summary>
	public class FindReplaceDialog : Form
	{
		private readonly TextBox txtFindWhat = new TextBox();
		private readonly TextBox txtReplaceWith = new TextBox();
		private readonly Label lblReplaceWith = new Label();
		private readonly CheckBox chkMatchCase = new CheckBox();
		private readonly CheckBox chkMatchWholeWord = new CheckBox();
		private readonly RadioButton rbUp = new RadioButton();
		private readonly RadioButton rbDown = new RadioButton();
		private readonly Button btnFindNext = new Button();
		private readonly Button btnReplace = new Button();
		private readonly Button btnReplaceAll = new Button();
		private readonly Button btnClose = new Button();
		/// <summary>
		/// Holds Find until Type is assigned; the caption and the visibility of the replace
		/// controls change only through the Type setter.
		/// </summary>
		private FindReplaceDialogType m_type;

		public event EventHandler FindNext;
		public event EventHandler Replace;
		public event EventHandler ReplaceAll;
		public event EventHandler DialogTerminate;

		public FindReplaceDialog()
		{
			Label lblFindWhat = new Label();
			lblFindWhat.Text = "Fi&nd what:";
			lblFindWhat.SetBounds(8, 12, 80, 16);
			txtFindWhat.SetBounds(92, 9, 200, 20);
			txtFindWhat.TextChanged += delegate { EnableButtons(); };
			lblReplaceWith.Text = "Re&place with:";
			lblReplaceWith.SetBounds(8, 40, 80, 16);
			txtReplaceWith.SetBounds(92, 37, 200, 20);
			chkMatchCase.Text = "Match &case";
			chkMatchCase.SetBounds(8, 68, 140, 20);
			chkMatchWholeWord.Text = "Match &whole word only";
			chkMatchWholeWord.SetBounds(8, 90, 160, 20);
			GroupBox grpDirection = new GroupBox();
			grpDirection.Text = "Direction";
			grpDirection.SetBounds(176, 64, 116, 48);
			rbUp.Text = "&Up";
			rbUp.SetBounds(8, 20, 48, 20);
			rbDown.Text = "&Down";
			rbDown.SetBounds(56, 20, 56, 20);
			// Down is checked at start, so Direction reads Down until it is changed.
			rbDown.Checked = true;
			grpDirection.Controls.Add(rbUp);
			grpDirection.Controls.Add(rbDown);
			btnFindNext.Text = "&Find Next";
			btnFindNext.SetBounds(304, 8, 88, 23);
			btnFindNext.Click += delegate { Raise(FindNext); };
			btnReplace.Text = "&Replace";
			btnReplace.SetBounds(304, 36, 88, 23);
			btnReplace.Click += delegate { Raise(Replace); };
			btnReplaceAll.Text = "Replace &All";
			btnReplaceAll.SetBounds(304, 64, 88, 23);
			btnReplaceAll.Click += delegate { Raise(ReplaceAll); };
			btnClose.Text = "Close";
			btnClose.SetBounds(304, 92, 88, 23);
			btnClose.DialogResult = DialogResult.Cancel;
			Controls.AddRange(new Control[] { lblFindWhat, txtFindWhat, lblReplaceWith, txtReplaceWith,
				chkMatchCase, chkMatchWholeWord, grpDirection, btnFindNext, btnReplace, btnReplaceAll, btnClose });
			// Enter presses Find Next through AcceptButton, and Escape presses Close through
			// CancelButton.
			AcceptButton = btnFindNext;
			CancelButton = btnClose;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(400, 124);
			EnableButtons();
		}

		public string FindWhat
		{
			get { return txtFindWhat.Text; }
			set { txtFindWhat.Text = value; }
		}

		public string ReplaceWith
		{
			get { return txtReplaceWith.Text; }
			set { txtReplaceWith.Text = value; }
		}

		public bool MatchCase
		{
			get { return chkMatchCase.Checked; }
			set { chkMatchCase.Checked = value; }
		}

		public bool MatchWholeWord
		{
			get { return chkMatchWholeWord.Checked; }
			set { chkMatchWholeWord.Checked = value; }
		}

		public FindDirection Direction
		{
			get { return rbUp.Checked ? FindDirection.Up : FindDirection.Down; }
			// Both radio buttons are set explicitly. A value that is neither Up nor Down unchecks
			// both, and the getter then reads Down.
			set { rbUp.Checked = value == FindDirection.Up; rbDown.Checked = value == FindDirection.Down; }
		}

		/// <summary>The Find dialog hides the replace line and buttons.</summary>
		public FindReplaceDialogType Type
		{
			get { return m_type; }
			set
			{
				m_type = value;
				bool replace = value == FindReplaceDialogType.Replace;
				Text = replace ? "Replace" : "Find";
				// Only visibility changes: in the Find layout the replace row's space stays empty,
				// and the hidden buttons keep their enabled state.
				lblReplaceWith.Visible = txtReplaceWith.Visible = btnReplace.Visible = btnReplaceAll.Visible = replace;
			}
		}

		private void EnableButtons()
		{
			// The enabled state follows only the search text: typing one character enables all
			// three buttons and clearing it disables them, including Replace and Replace All while
			// they are hidden.
			btnFindNext.Enabled = btnReplace.Enabled = btnReplaceAll.Enabled = txtFindWhat.Text.Length > 0;
		}

		private void Raise(EventHandler handler)
		{
			// The delegate is passed in as a value, so if no handler is attached at that moment
			// nothing is raised.
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// On each showing the search text gets the focus fully selected, so typing replaces
			// the previous search.
			txtFindWhat.Focus();
			txtFindWhat.SelectAll();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			base.OnFormClosed(e);
			// Raised after the base handling, so FormClosed handlers run before DialogTerminate
			// handlers.
			Raise(DialogTerminate);
		}
	}
}
