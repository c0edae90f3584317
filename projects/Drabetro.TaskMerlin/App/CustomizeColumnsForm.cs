/*
 * Implements a dialog for choosing which grid columns are shown, in what order, at what width, and
 * whether each header shows an image, text or both. The constructor builds a style for every
 * field. Load fills the displayed list from the table style's current columns and the available
 * list from the styles whose width is zero. Add, remove, move, width and checkbox edits change
 * only the ColumnItem wrappers. SaveChanges rebuilds TableStyle.GridColumnStyles from the
 * displayed list, either from OK or from the unsaved-changes prompt on closing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;



namespace Drabetro.TaskMerlin.App
{
	[DoNotObfuscate]
	internal class CustomizeColumnsForm : KryptonForm
	{
		#region Windows Form Designer generated code

		// NOTE: The following procedure is required by the Windows Form Designer
		// It can be modified using the Windows Form Designer.  
		// Do not modify it using the code editor.
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CustomizeColumnsForm));
			this.pnlMain = new System.Windows.Forms.Panel();
			this.btnHelp = new System.Windows.Forms.Button();
			this.chkText = new System.Windows.Forms.CheckBox();
			this.chkImage = new System.Windows.Forms.CheckBox();
			this.lblFieldDesc = new System.Windows.Forms.Label();
			this.lblFieldName = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.lblColumnWidth = new System.Windows.Forms.Label();
			this.txtColumnWidth = new System.Windows.Forms.TextBox();
			this.lblDisplayedFields = new System.Windows.Forms.Label();
			this.btnMoveDown = new System.Windows.Forms.Button();
			this.btnMoveUp = new System.Windows.Forms.Button();
			this.lbDisplayed = new System.Windows.Forms.ListBox();
			this.btnReset = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.lblAvailableFields = new System.Windows.Forms.Label();
			this.lbAvailable = new System.Windows.Forms.ListBox();
			this.lblFilters = new System.Windows.Forms.Label();
			this.pbIcon = new System.Windows.Forms.PictureBox();
			this.hlpColumns = new System.Windows.Forms.HelpProvider();
			this.pnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// pnlMain
			// 
			this.pnlMain.BackColor = System.Drawing.SystemColors.Control;
			this.pnlMain.Controls.Add(this.btnHelp);
			this.pnlMain.Controls.Add(this.chkText);
			this.pnlMain.Controls.Add(this.chkImage);
			this.pnlMain.Controls.Add(this.lblFieldDesc);
			this.pnlMain.Controls.Add(this.lblFieldName);
			this.pnlMain.Controls.Add(this.btnCancel);
			this.pnlMain.Controls.Add(this.btnOK);
			this.pnlMain.Controls.Add(this.lblColumnWidth);
			this.pnlMain.Controls.Add(this.txtColumnWidth);
			this.pnlMain.Controls.Add(this.lblDisplayedFields);
			this.pnlMain.Controls.Add(this.btnMoveDown);
			this.pnlMain.Controls.Add(this.btnMoveUp);
			this.pnlMain.Controls.Add(this.lbDisplayed);
			this.pnlMain.Controls.Add(this.btnReset);
			this.pnlMain.Controls.Add(this.btnRemove);
			this.pnlMain.Controls.Add(this.btnAdd);
			this.pnlMain.Controls.Add(this.lblAvailableFields);
			this.pnlMain.Controls.Add(this.lbAvailable);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			this.hlpColumns.SetShowHelp(this.pnlMain, ((bool)(resources.GetObject("pnlMain.ShowHelp"))));
			// 
			// btnHelp
			// 
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.hlpColumns.SetHelpString(this.btnHelp, resources.GetString("btnHelp.HelpString"));
			this.btnHelp.Name = "btnHelp";
			this.hlpColumns.SetShowHelp(this.btnHelp, ((bool)(resources.GetObject("btnHelp.ShowHelp"))));
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// chkText
			// 
			resources.ApplyResources(this.chkText, "chkText");
			this.hlpColumns.SetHelpString(this.chkText, resources.GetString("chkText.HelpString"));
			this.chkText.Name = "chkText";
			this.hlpColumns.SetShowHelp(this.chkText, ((bool)(resources.GetObject("chkText.ShowHelp"))));
			this.chkText.CheckedChanged += new System.EventHandler(this.chkText_CheckedChanged);
			// 
			// chkImage
			// 
			resources.ApplyResources(this.chkImage, "chkImage");
			this.hlpColumns.SetHelpString(this.chkImage, resources.GetString("chkImage.HelpString"));
			this.chkImage.Name = "chkImage";
			this.hlpColumns.SetShowHelp(this.chkImage, ((bool)(resources.GetObject("chkImage.ShowHelp"))));
			this.chkImage.CheckedChanged += new System.EventHandler(this.chkImage_CheckedChanged);
			// 
			// lblFieldDesc
			// 
			this.hlpColumns.SetHelpString(this.lblFieldDesc, resources.GetString("lblFieldDesc.HelpString"));
			resources.ApplyResources(this.lblFieldDesc, "lblFieldDesc");
			this.lblFieldDesc.Name = "lblFieldDesc";
			this.hlpColumns.SetShowHelp(this.lblFieldDesc, ((bool)(resources.GetObject("lblFieldDesc.ShowHelp"))));
			// 
			// lblFieldName
			// 
			resources.ApplyResources(this.lblFieldName, "lblFieldName");
			this.hlpColumns.SetHelpString(this.lblFieldName, resources.GetString("lblFieldName.HelpString"));
			this.lblFieldName.Name = "lblFieldName";
			this.hlpColumns.SetShowHelp(this.lblFieldName, ((bool)(resources.GetObject("lblFieldName.ShowHelp"))));
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.CausesValidation = false;
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.hlpColumns.SetHelpString(this.btnCancel, resources.GetString("btnCancel.HelpString"));
			this.btnCancel.Name = "btnCancel";
			this.hlpColumns.SetShowHelp(this.btnCancel, ((bool)(resources.GetObject("btnCancel.ShowHelp"))));
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnOK
			// 
			resources.ApplyResources(this.btnOK, "btnOK");
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.hlpColumns.SetHelpString(this.btnOK, resources.GetString("btnOK.HelpString"));
			this.btnOK.Name = "btnOK";
			this.hlpColumns.SetShowHelp(this.btnOK, ((bool)(resources.GetObject("btnOK.ShowHelp"))));
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// lblColumnWidth
			// 
			resources.ApplyResources(this.lblColumnWidth, "lblColumnWidth");
			this.lblColumnWidth.Name = "lblColumnWidth";
			this.hlpColumns.SetShowHelp(this.lblColumnWidth, ((bool)(resources.GetObject("lblColumnWidth.ShowHelp"))));
			// 
			// txtColumnWidth
			// 
			resources.ApplyResources(this.txtColumnWidth, "txtColumnWidth");
			this.hlpColumns.SetHelpString(this.txtColumnWidth, resources.GetString("txtColumnWidth.HelpString"));
			this.txtColumnWidth.Name = "txtColumnWidth";
			this.hlpColumns.SetShowHelp(this.txtColumnWidth, ((bool)(resources.GetObject("txtColumnWidth.ShowHelp"))));
			this.txtColumnWidth.Validating += new System.ComponentModel.CancelEventHandler(this.txtColumnWidth_Validating);
			// 
			// lblDisplayedFields
			// 
			resources.ApplyResources(this.lblDisplayedFields, "lblDisplayedFields");
			this.lblDisplayedFields.Name = "lblDisplayedFields";
			this.hlpColumns.SetShowHelp(this.lblDisplayedFields, ((bool)(resources.GetObject("lblDisplayedFields.ShowHelp"))));
			// 
			// btnMoveDown
			// 
			resources.ApplyResources(this.btnMoveDown, "btnMoveDown");
			this.hlpColumns.SetHelpString(this.btnMoveDown, resources.GetString("btnMoveDown.HelpString"));
			this.btnMoveDown.Name = "btnMoveDown";
			this.hlpColumns.SetShowHelp(this.btnMoveDown, ((bool)(resources.GetObject("btnMoveDown.ShowHelp"))));
			this.btnMoveDown.Click += new System.EventHandler(this.btnMoveDown_Click);
			// 
			// btnMoveUp
			// 
			resources.ApplyResources(this.btnMoveUp, "btnMoveUp");
			this.hlpColumns.SetHelpString(this.btnMoveUp, resources.GetString("btnMoveUp.HelpString"));
			this.btnMoveUp.Name = "btnMoveUp";
			this.hlpColumns.SetShowHelp(this.btnMoveUp, ((bool)(resources.GetObject("btnMoveUp.ShowHelp"))));
			this.btnMoveUp.Click += new System.EventHandler(this.btnMoveUp_Click);
			// 
			// lbDisplayed
			// 
			resources.ApplyResources(this.lbDisplayed, "lbDisplayed");
			this.hlpColumns.SetHelpString(this.lbDisplayed, resources.GetString("lbDisplayed.HelpString"));
			this.lbDisplayed.Name = "lbDisplayed";
			this.hlpColumns.SetShowHelp(this.lbDisplayed, ((bool)(resources.GetObject("lbDisplayed.ShowHelp"))));
			this.lbDisplayed.SelectedIndexChanged += new System.EventHandler(this.lbDisplayed_SelectedIndexChanged);
			this.lbDisplayed.DoubleClick += new System.EventHandler(this.lbDisplayed_DoubleClick);
			// 
			// btnReset
			// 
			resources.ApplyResources(this.btnReset, "btnReset");
			this.btnReset.CausesValidation = false;
			this.hlpColumns.SetHelpString(this.btnReset, resources.GetString("btnReset.HelpString"));
			this.btnReset.Name = "btnReset";
			this.hlpColumns.SetShowHelp(this.btnReset, ((bool)(resources.GetObject("btnReset.ShowHelp"))));
			this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
			// 
			// btnRemove
			// 
			resources.ApplyResources(this.btnRemove, "btnRemove");
			this.btnRemove.CausesValidation = false;
			this.hlpColumns.SetHelpString(this.btnRemove, resources.GetString("btnRemove.HelpString"));
			this.btnRemove.Name = "btnRemove";
			this.hlpColumns.SetShowHelp(this.btnRemove, ((bool)(resources.GetObject("btnRemove.ShowHelp"))));
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			resources.ApplyResources(this.btnAdd, "btnAdd");
			this.hlpColumns.SetHelpString(this.btnAdd, resources.GetString("btnAdd.HelpString"));
			this.btnAdd.Name = "btnAdd";
			this.hlpColumns.SetShowHelp(this.btnAdd, ((bool)(resources.GetObject("btnAdd.ShowHelp"))));
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// lblAvailableFields
			// 
			resources.ApplyResources(this.lblAvailableFields, "lblAvailableFields");
			this.lblAvailableFields.Name = "lblAvailableFields";
			this.hlpColumns.SetShowHelp(this.lblAvailableFields, ((bool)(resources.GetObject("lblAvailableFields.ShowHelp"))));
			// 
			// lbAvailable
			// 
			resources.ApplyResources(this.lbAvailable, "lbAvailable");
			this.hlpColumns.SetHelpString(this.lbAvailable, resources.GetString("lbAvailable.HelpString"));
			this.lbAvailable.Name = "lbAvailable";
			this.hlpColumns.SetShowHelp(this.lbAvailable, ((bool)(resources.GetObject("lbAvailable.ShowHelp"))));
			this.lbAvailable.Sorted = true;
			this.lbAvailable.SelectedIndexChanged += new System.EventHandler(this.lbAvailable_SelectedIndexChanged);
			this.lbAvailable.DoubleClick += new System.EventHandler(this.lbAvailable_DoubleClick);
			// 
			// lblFilters
			// 
			resources.ApplyResources(this.lblFilters, "lblFilters");
			this.lblFilters.Name = "lblFilters";
			this.hlpColumns.SetShowHelp(this.lblFilters, ((bool)(resources.GetObject("lblFilters.ShowHelp"))));
			// 
			// pbIcon
			// 
			resources.ApplyResources(this.pbIcon, "pbIcon");
			this.pbIcon.Name = "pbIcon";
			this.hlpColumns.SetShowHelp(this.pbIcon, ((bool)(resources.GetObject("pbIcon.ShowHelp"))));
			this.pbIcon.TabStop = false;
			// 
			// CustomizeColumnsForm
			// 
			this.AcceptButton = this.btnOK;
			resources.ApplyResources(this, "$this");
			this.BackColor = System.Drawing.Color.White;
			this.CausesValidation = false;
			this.Controls.Add(this.lblFilters);
			this.Controls.Add(this.pbIcon);
			this.Controls.Add(this.pnlMain);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.HelpButton = true;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CustomizeColumnsForm";
			this.hlpColumns.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.CustomizeColumnsForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CustomizeColumnsForm_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CustomizeColumnsForm_KeyDown);
			this.pnlMain.ResumeLayout(false);
			this.pnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion Windows Form Designer generated code

		#region Private Fields

		/// <summary>
		/// Set to false while one list's handler clears the other list's selection, so the nested
		/// SelectedIndexChanged it raises does nothing and the two handlers don't undo each other.
		/// </summary>
		private bool HandleSelection = true; // used when tracking changes in the selected items in the listboxes

		#endregion Private Fields

		#region Internal Constructors

		/// <summary>
		/// DGColumnStyles holds a style for every field, and ResetListBoxes treats those with width
		/// zero as hidden, so it must be built before Load runs.
		/// </summary>
		internal CustomizeColumnsForm(DBCptLayers dbLayers, DataGridTableStyle tableStyle, ItemColumns columns)
		{
			InitializeComponent();
            
			DBLayers = dbLayers;
			Database = dbLayers.Database;
			TableStyle = tableStyle;

			// Create our list of column styles from what we got back for the database...
			DGColumnStyles = columns.CreateColumnStylesArray(DBLayers.LoginCpt, TableStyle, DBLayers.LoginCpt.Settings.DateTimeFormat, true);

			// Initialize
			lblFieldName.Text = string.Empty;
			lblFieldDesc.Text = string.Empty;
		}

		#endregion Internal Constructors

		#region Protected Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}

				// Drops the reference to the column style list once the form is disposed.
				DGColumnStyles = null;
			}
			base.Dispose(disposing);
		}

		#endregion Protected Methods

		#region Windows Event Handling

		private const int WM_CLOSE = 0x10;
		private const int WM_QUERYENDSESSION = 0x11;
		private const int WM_ENDSESSION = 0x16;

		/// <summary>
		/// On a close or end-of-session message, validation is turned off first. Otherwise
		/// txtColumnWidth_Validating could warn about a bad width and cancel, which would keep the
		/// form open.
		/// </summary>
		protected override void WndProc(ref Message m)
		{
			if (m.Msg == WM_CLOSE | m.Msg == WM_QUERYENDSESSION | m.Msg == WM_ENDSESSION)
			{
				// we must force any current text editing to be canceled so it doesn't continue to process as we start to shut down

				// first we cancel editing the Column Width textbox
				txtColumnWidth.CausesValidation = false;
			}

			// pass message on to default windows handler
			base.WndProc(ref m);
		}

		#endregion Windows Event Handling

		#region Private Methods

		private void txtColumnWidth_KeyDown(System.Object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				txtColumnWidth.CausesValidation = false;
				btnCancel.PerformClick(); // act as if the cancel button was clicked
			}
		}

		/// <summary>
		/// Rebuilds both lists from scratch with new ColumnItem wrappers, so any unsaved edits held
		/// in the old wrappers are dropped. The displayed list keeps the grid's current column
		/// order. lbAvailable is Sorted, so hidden columns appear in order of their header names.
		/// </summary>
		private void ResetListBoxes()
		{
			lbAvailable.Items.Clear();
			lbDisplayed.Items.Clear();

			//Add all the currently visible columns to the displayed list with their current widths...
			foreach (System.Windows.Forms.DataGridColumnStyle DGColumnStyle in TableStyle.GridColumnStyles)
			{
				lbDisplayed.Items.Add(new ColumnItem(DGColumnStyle));
			}

			// Add all of the hidden columns to the available list (those with widths of zero)
			foreach (System.Windows.Forms.DataGridColumnStyle DGColumnStyle in DGColumnStyles)
			{
				if (DGColumnStyle.Width == 0)
				{
					lbAvailable.Items.Add(new ColumnItem(DGColumnStyle));
				}
			}
		}

		/// <summary>
		/// The caller must have a selection with a neighbour in the chosen direction;
		/// lbDisplayed_SelectedIndexChanged enables Up only above index 0 and Down only below the
		/// last index. Example: with A, B, C and B selected at 1, Down puts C at 1, B at 2 and
		/// reselects index 2.
		/// </summary>
		private void ShiftColumns(ShiftDirection direction)
		{
			//Save selected index and selected object in listbox...
			int currSelIndex = lbDisplayed.SelectedIndex;
			ColumnItem selObj = (ColumnItem)lbDisplayed.Items[currSelIndex];

			//Shift elements in collection...
			if (direction == ShiftDirection.Down)
			{
				lbDisplayed.Items[currSelIndex] = lbDisplayed.Items[currSelIndex + 1];
				lbDisplayed.Items[currSelIndex + 1] = selObj;
			}
			else
			{
				lbDisplayed.Items[currSelIndex] = lbDisplayed.Items[currSelIndex - 1];
				lbDisplayed.Items[currSelIndex - 1] = selObj;
			}

			//Set selection to next or previous element (same object though different index) - selects the moved item.
			if (direction == ShiftDirection.Down)
			{
				lbDisplayed.SelectedIndex = currSelIndex + 1;
			}
			else
			{
				lbDisplayed.SelectedIndex = currSelIndex - 1;
			}
		}

		/// <summary>
		/// Shows 0 because a hidden column has no width to edit, and a disabled textbox can't take
		/// focus to be validated.
		/// </summary>
		private void DisableColumnEditing()
		{
			//When clicking on the "Available Columns" list box, disable all textbox editing so that no changes are possible.  However,
			//do not set the focus to any controls because it will cause us to be moved off of the available columns list box.
			btnMoveDown.Enabled = false;
			btnMoveUp.Enabled = false;
			txtColumnWidth.Enabled = false;
			txtColumnWidth.Text = "0";
		}

		private void CustomizeColumnsForm_Load(object sender, System.EventArgs e)
		{
			ResetListBoxes();
			// Filling the lists isn't a user change, so the changes flag starts cleared.
			EnableUpdate(false);
		}

		private void EnableUpdate(bool enable)
		{
			MadeChanges = enable;
		}

		/// <summary>
		/// Shaped as an event handler, this overload marks that the user has made changes.
		/// </summary>
		private void EnableUpdate(object sender, System.EventArgs e)
		{
			EnableUpdate(true);
		}

		private void SetFieldLabels(ListBox listBox)
		{
			// Update field name, if something is selected
			if (listBox.SelectedIndex >= 0)
			{
				// ToString gives the column's header name.
				lblFieldName.Text = listBox.SelectedItem.ToString();
				lblFieldDesc.Text = ((ColumnItem)listBox.SelectedItem).Description;
			}
			else
			{
				// Clear them to be safe
				lblFieldName.Text = string.Empty;
				lblFieldDesc.Text = string.Empty;
			}
		}

		/// <summary>
		/// Setting Checked fires chkImage_CheckedChanged and chkText_CheckedChanged, which write
		/// back to the selected ColumnItem. For a column without image support, this stores
		/// ShowImage false and ShowText true on it. When nothing is selected, those handlers return
		/// early, so the item is not changed.
		/// </summary>
		private void SetShowImageAndText()
		{
			// Set whether we show icons and/or text for column headings
			if (lbDisplayed.SelectedIndex >= 0)
			{
				ColumnItem column = (ColumnItem)lbDisplayed.SelectedItem;

				if (column.SupportsImages)
				{
					chkImage.Enabled = true;
					chkImage.Checked = column.ShowImage;

					chkText.Enabled = true;
					chkText.Checked = column.ShowText;
				}
				else
				{
					// Force to text forever (until no images...)
					chkImage.Enabled = false;
					chkImage.Checked = false;

					chkText.Enabled = false;
					chkText.Checked = true;
				}
			}
			else
			{
				// Nothing selected in display box, so disable
				chkImage.Enabled = false;
				chkImage.Checked = false;

				chkText.Enabled = false;
				chkText.Checked = false;
			}
		}

		private void lbAvailable_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{
			// Clearing the displayed selection fires lbDisplayed_SelectedIndexChanged, which
			// returns at once while the flag is false.
			if (HandleSelection)
			{
				HandleSelection = false;
				lbDisplayed.SelectedIndex = -1;
				HandleSelection = true;

				//Disable column editing...
				DisableColumnEditing();
				SetFieldLabels(lbAvailable);
				SetShowImageAndText();
			}
		}

		private void lbDisplayed_SelectedIndexChanged(System.Object sender, System.EventArgs e)
		{

			if (HandleSelection)
			{
				// Clearing the available selection under the flag keeps only one list selected at
				// a time.
				HandleSelection = false;
				lbAvailable.SelectedIndex = -1;
				HandleSelection = true;
			}
			else
			{
				return;
			}

			//When a column is selected in the "Displayed Columns" listbox...
			if (lbDisplayed.SelectedIndex >= 0)
			{
				// Example: with 3 items and index 2 selected, Up is enabled and Down is disabled.
				btnMoveUp.Enabled = (lbDisplayed.SelectedIndex > 0);
				btnMoveDown.Enabled = (lbDisplayed.SelectedIndex < (lbDisplayed.Items.Count - 1));
				txtColumnWidth.Text = ((ColumnItem)lbDisplayed.SelectedItem).Width.ToString();
				txtColumnWidth.Enabled = true;
			}
			else
			{
				DisableColumnEditing();
			}

			SetFieldLabels(lbDisplayed);
			SetShowImageAndText();
		}

		/// <summary>
		/// Runs when focus leaves the width box. Empty text or non-numbers make int.Parse throw;
		/// zero or negative widths throw too. Any of these lands in the catch, which warns and
		/// cancels so focus stays in the box. The width is written only to the selected ColumnItem,
		/// and nothing is checked when no item is selected.
		/// </summary>
		private void txtColumnWidth_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				if (lbDisplayed.SelectedIndex >= 0)
				{
					int newWidth = int.Parse(txtColumnWidth.Text);
					if (newWidth <= 0)
					{
						throw new Exception("Invalid column width");
					}
					else
					{
						((ColumnItem)lbDisplayed.SelectedItem).Width = newWidth;
					}
				}
			}
			catch
			{
				MessageBox.Show("Invalid column width", "Manage Columns", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.Cancel = true;
			}
		}

		#endregion Private Methods

		#region Event Handling

		private void CustomizeColumnsForm_KeyDown(System.Object sender, KeyEventArgs e)
		{
			//See if we are closing the window and the user presses the Esc key
			if (e.KeyCode == Keys.Escape)
			{
				// KeyPreview is on, so the form sees Esc before the focused control; Esc only
				// cancels when the user's EscToCancel setting is on.
				if (DBLayers.LoginCpt.Settings.EscToCancel)
				{
					// act as if the cancel button was clicked as the cancel button is highlighted on the form by default
					btnCancel.PerformClick();
				}
			}
		}

		private void CustomizeColumnsForm_FormClosing(System.Object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Warn the user if we are closing with unsaved changes
			try
			{
				// The prompt appears only when closing without OK after a change. With
				// WarnOnCancel off, the choice is taken as No and edits are discarded without
				// asking.
				if ((DialogResult != DialogResult.OK) && MadeChanges)
				{
					DialogResult saveChanges = DialogResult.None;

					//Determine whether to show the message box or not...
					if (DBLayers.LoginCpt.Settings.WarnOnCancel)
					{
						saveChanges = MessageBox.Show("Do you want to save your changes?", this.Text, MessageBoxButtons.YesNoCancel , MessageBoxIcon.Warning);
					}
					else
					{
						saveChanges = DialogResult.No;
					}

					if (saveChanges == DialogResult.Yes)
					{
						if (SaveChanges())
						{
							this.DialogResult = DialogResult.OK;
						}
						else
						{
							// A failed save keeps the form open and clears the result, so the
							// close isn't reported as done.
							e.Cancel = true;
							this.DialogResult = DialogResult.None;
						}
					}
					else if (saveChanges == DialogResult.Cancel)
					{
						e.Cancel = true;
						this.DialogResult = DialogResult.None; //Don't allow the close when clicking "Cancel" at the message box...
					}
				}
			}
			catch(Exception ex)
			{
				DBLayers.MsgHandler.Warning("An error occurred while closing the Customize Columns window", "", ex);
			}
		}

		/// <summary>
		/// btnOK's DialogResult is OK, so a click closes the form; a failed save resets it to None
		/// to keep the form open. With OK set, FormClosing skips the unsaved-changes prompt.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			//Select OK option...
			if (!SaveChanges())
			{
				DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// Clears the grid's columns and re-adds only the displayed items in list order, so the
		/// list order becomes the grid order and columns left in the available list drop out. Width
		/// and the image/text flags are copied from each wrapper onto its column and field before
		/// it is added. It returns false after reporting any exception.
		/// </summary>
		private bool SaveChanges()
		{
			bool result;
			try
			{
				//Save changed column set...
				TableStyle.GridColumnStyles.Clear();
				foreach (ColumnItem column in lbDisplayed.Items)
				{
					ItemGridColumn col = (ItemGridColumn)column.Column;
					col.Width = column.Width;
					col.Field.ShowImage = column.ShowImage;
					col.Field.ShowText = column.ShowText;
					TableStyle.GridColumnStyles.Add(column.Column);
				}

				//If we get this far, we have been successful...
				result = true;
			}
			catch (Exception ex)
			{
				DBLayers.MsgHandler.Warning("Unable to save changes at this time", "", ex);
				result = false;
			}

			return result;
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// so we don't revalidate text we know we are going to lose
			txtColumnWidth.CausesValidation = false;

			this.Close();
		}

		private void btnHelp_Click(System.Object sender, System.EventArgs e)
		{
			// The help topic path is relative.
			App.Help.ShowTopic("WebHelp\\Using\\manage_columns.htm");
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
			// Runs first, so the width box is disabled and shows 0 before the selection moves.
			DisableColumnEditing();
			if (lbAvailable.SelectedIndex > -1)
			{
				EnableUpdate(true);

				// Save selected index and selected object in listbox...
				ColumnItem colObj = (ColumnItem)lbAvailable.SelectedItem;

				// Get current width
				if (colObj.Column.Width > 0)
				{
					// Use the current width for it
					colObj.Width = colObj.Column.Width;
				}
				else
				{
					// None, so use the default width for this field
					colObj.Width = colObj.DefaultWidth;
				}

				// The item is appended to the end of the displayed list. The available item is
				// removed afterwards using its still-current SelectedIndex. Selecting the new
				// index fires lbDisplayed_SelectedIndexChanged, which fills in the width and
				// enables editing.
				int newIndex = lbDisplayed.Items.Add(colObj);
				lbAvailable.Items.RemoveAt(lbAvailable.SelectedIndex);

				//Highlight the selection...
				lbDisplayed.SelectedIndex = newIndex;
				lbDisplayed.Focus();
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// Checked before anything changes, so the last displayed column can't be removed and
			// the changes flag stays as it was.
			if (lbDisplayed.Items.Count <= 1)
			{
				MessageBox.Show("You must display at least one column");
				return;
			}

			EnableUpdate(true);

			DisableColumnEditing();
			if (lbDisplayed.SelectedIndex > -1)
			{
				ColumnItem column = (ColumnItem)lbDisplayed.SelectedItem;
				// Width zero on the wrapper marks the column as hidden. The item goes back into
				// the sorted available list.
				column.Width = 0;
				lbAvailable.Items.Add(column);

				lbDisplayed.Items.RemoveAt(lbDisplayed.SelectedIndex);
			}
		}

		private void lbAvailable_DoubleClick(System.Object sender, System.EventArgs e)
		{
			btnAdd_Click(sender, e);
		}

		private void lbDisplayed_DoubleClick(System.Object sender, System.EventArgs e)
		{
			btnRemove_Click(sender, e);
		}

		private void btnReset_Click(System.Object sender, System.EventArgs e)
		{
			DisableColumnEditing();
			// Rereads the grid's current columns, so all list edits since the last save are lost
			// and the changes flag is cleared.
			ResetListBoxes();

			EnableUpdate(false);
		}

		private void btnMoveUp_Click(System.Object sender, System.EventArgs e)
		{
			if (lbDisplayed.SelectedIndex > -1)
			{
				EnableUpdate(true);
				ShiftColumns(ShiftDirection.Up);
			}
		}

		private void btnMoveDown_Click(System.Object sender, System.EventArgs e)
		{
			if (lbDisplayed.SelectedIndex > -1)
			{
				EnableUpdate(true);
				ShiftColumns(ShiftDirection.Down);
			}
		}

		private void chkImage_CheckedChanged(object sender, System.EventArgs e)
		{
			if (lbDisplayed.SelectedIndex < 0)
			{
				return;
			}

			ColumnItem column = (ColumnItem)lbDisplayed.SelectedItem;
			column.ShowImage = chkImage.Checked;

			// Don't allow neither
			if (!chkImage.Checked)
			{
				chkText.Checked = true;
			}
		}

		private void chkText_CheckedChanged(object sender, System.EventArgs e)
		{
			if (lbDisplayed.SelectedIndex < 0)
			{
				return;
			}

			ColumnItem column = (ColumnItem)lbDisplayed.SelectedItem;
			column.ShowText = chkText.Checked;

			// Don't allow neither
			if (!chkText.Checked)
			{
				chkImage.Checked = true;
			}
		}

		#endregion Event Handling

		private void txtColumnWidth_TextChanged(object sender, EventArgs e)
		{
		}


		#region Private Types

		/// <summary>
		/// Wraps a column style for the list boxes. It copies the width and image/text flags so
		/// edits stay on the wrapper until SaveChanges writes them back. Every style passed in must
		/// be an ItemGridColumn, or the casts in the constructor and ToString throw.
		/// </summary>
		private class ColumnItem
		{
			#region Private Fields

			private DataGridColumnStyle columnStyle;

			#endregion Private Fields

			#region Internal Fields

			/// <summary>
			/// Zero marks a hidden column: ResetListBoxes lists width-zero styles as available, and
			/// btnRemove_Click sets zero on removed items.
			/// </summary>
			internal int Width;
			internal int DefaultWidth;
			internal string Description;
			internal bool SupportsImages;
			internal bool ShowImage;
			internal bool ShowText;

			#endregion Internal Fields

			#region Internal Constructors

			internal ColumnItem(DataGridColumnStyle columnStyle)
			{
				this.columnStyle = columnStyle;

				// Get our current width
				Width = columnStyle.Width;

				// Get our field's description
				Description = ((ItemGridColumn)columnStyle).Field.Description;

				// Get our field's image information
				SupportsImages = ((ItemGridColumn)columnStyle).Field.SupportsImages;
				ShowImage = ((ItemGridColumn)columnStyle).Field.ShowImage;
				ShowText = ((ItemGridColumn)columnStyle).Field.ShowText;
				DefaultWidth = ((ItemGridColumn)columnStyle).Field.DefaultWidth;
			}

			#endregion Internal Constructors

			#region Internal Properties

			internal DataGridColumnStyle Column
			{
				get
				{
					return columnStyle;
				}
			}

			#endregion Internal Properties

			#region Public Methods

			public override string ToString()
			{
				// This header name is what both list boxes show, and what lbAvailable sorts by.
				return ((ItemGridColumn)columnStyle).FieldCpt.HeaderName;
			}

			#endregion Public Methods
		}

		private enum ShiftDirection
		{
			Up,
			Down
		}

		#endregion Private Types

		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.Label lblAvailableFields;
		private System.Windows.Forms.Label lblDisplayedFields;
		private System.Windows.Forms.Label lblColumnWidth;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.ListBox lbAvailable;
		private System.Windows.Forms.ListBox lbDisplayed;
		private System.Windows.Forms.Button btnMoveDown;
		private System.Windows.Forms.Button btnMoveUp;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.TextBox txtColumnWidth;
		private System.Windows.Forms.Label lblFilters;
		private System.Windows.Forms.PictureBox pbIcon;
		private System.Windows.Forms.Label lblFieldName;
		private System.Windows.Forms.Label lblFieldDesc;
		private System.Windows.Forms.CheckBox chkImage;
		private System.Windows.Forms.CheckBox chkText;
		private System.Windows.Forms.HelpProvider hlpColumns;
		private System.Windows.Forms.Button btnHelp;
		private DBCptLayers DBLayers;
		private DocDB Database;
		private System.Windows.Forms.DataGridTableStyle TableStyle;
		/// <summary>
		/// Holds a column style for every field; hidden ones have width zero, which is how
		/// ResetListBoxes tells them apart.
		/// </summary>
		private ItemGridColumnList DGColumnStyles;
		/// <summary>
		/// Set by any list edit and cleared by Load and Reset; FormClosing prompts about unsaved
		/// changes only when it is true.
		/// </summary>
		private bool MadeChanges;
		private System.ComponentModel.Container components = null;
	}
}
