namespace Infragistics.Win.UltraWinSpellChecker
{
    using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Win.FormattedLinkLabel;
	using Infragistics.Win.Misc;
	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win.UltraWinListView;

	internal class SpellCheckForm : SpellCheckDialogBase
	{
		private Infragistics.Win.Misc.UltraLabel lbChangeTo;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor tbChangeTo;
		private Infragistics.Win.Misc.UltraLabel lbSuggestions;
		private Infragistics.Win.Misc.UltraButton btIgnoreOnce;
		private Infragistics.Win.Misc.UltraButton btIgnoreAll;
		private Infragistics.Win.Misc.UltraButton btAddToDictionary;
		private Infragistics.Win.Misc.UltraButton btChangeAll;
		private Infragistics.Win.Misc.UltraButton btChange;
		private Infragistics.Win.Misc.UltraButton btClose;
		private Infragistics.Win.Misc.UltraButton btUndo;
		private Infragistics.Win.UltraWinListView.UltraListView lvSuggestions;
		private Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel fllErrorContext;
		private Infragistics.Win.Misc.UltraGroupBox gbBackground;
		private Infragistics.Win.Misc.UltraLabel lbErrorsFound1;
		private Infragistics.Win.Misc.UltraLabel lbErrorsFound2;
		private System.Windows.Forms.Panel pnlLbSuggestionsHolder;
		private System.Windows.Forms.Panel pnlLbChangeToHolder;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="SpellCheckForm"/> class.
        /// </summary>
		public SpellCheckForm( UltraSpellChecker spellChecker, object spellCheckTarget ) : base( spellCheckTarget, spellChecker )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// hook into the undo context events so that we can update the
			// display when an undo takes place and we can enable/disable the undo
			// button based on whether there is an action to undo
			this.UndoContext.UndoActionCompleted += new EventHandler(undoContext_UndoActionCompleted);
			this.UndoContext.Undone += new System.EventHandler(this.undoContext_Undone);

			// initial the state of the UI.
			// the add to dictionary button is only available when a user dictionary is specified.
			// the undo button is only available when we are able to undo.
			// the errors found label's text is set for the respective language.
			this.btAddToDictionary.Visible = this.SpellChecker.UserDictionary != null && this.SpellChecker.UserDictionary != string.Empty;
			this.btUndo.Enabled = this.UndoContext.CanUndo;

			this.lbErrorsFound1.Text = Shared.SR.GetString("LS_SpellCheckForm_lbErrorsFound");
			this.lbErrorsFound2.Text = Shared.SR.GetString("LS_SpellCheckForm_lbErrorsFound");
			this.lbChangeTo.Text = Shared.SR.GetString("LS_SpellCheckForm_lbChangeTo");
			this.lbSuggestions.Text = Shared.SR.GetString("LS_SpellCheckForm_lbSuggestions");
			this.btIgnoreOnce.Text = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_1");
			this.btIgnoreAll.Text = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreAll");
			this.btAddToDictionary.Text = Shared.SR.GetString("LS_SpellCheckForm_btAddToDictionary");
			this.btChangeAll.Text = Shared.SR.GetString("LS_SpellCheckForm_btChangeAll");
			this.btChange.Text = Shared.SR.GetString("LS_SpellCheckForm_btChange");
			this.btClose.Text = Shared.SR.GetString("LS_SpellCheckForm_btClose_1");
			this.btUndo.Text = Shared.SR.GetString("LS_SpellCheckForm_btUndo");

			this.Text = Shared.SR.GetString( "LS_SpellCheckForm" );

			// AccessibleName/AccessibleDescription strings
			this.tbChangeTo.AccessibleName = lbChangeTo.Text;
			this.tbChangeTo.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_lbChangeTo_AccessibleDescription");

			this.lvSuggestions.AccessibleName = lbSuggestions.Text;
			this.lvSuggestions.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_lbSuggestions_AccessibleDescription");
			
			this.btIgnoreOnce.AccessibleName = btIgnoreOnce.Text;
			this.btIgnoreOnce.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_1_AccessibleDescription");
			
			this.btIgnoreAll.AccessibleName = btIgnoreAll.Text;
			this.btIgnoreAll.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreAll_AccessibleDescription");
			
			this.btAddToDictionary.AccessibleName = btAddToDictionary.Text;
			this.btAddToDictionary.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btAddToDictionary_AccessibleDescription");
			
			this.btChangeAll.AccessibleName = btChangeAll.Text;
			this.btChangeAll.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btChangeAll_AccessibleDescription");
			
			this.btChange.AccessibleName = btChange.Text;
			this.btChange.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btChange_AccessibleDescription");
			
			this.btClose.AccessibleName = btClose.Text;
			this.btClose.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btClose_1_AccessibleDescription");
			
			this.btUndo.AccessibleName = btUndo.Text;
			this.btUndo.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btUndo_AccessibleDescription");
			
			this.AccessibleName = this.Text;
			this.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_AccessibleDescription");
		}

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}

				this.UndoContext.UndoActionCompleted -= new EventHandler(undoContext_UndoActionCompleted);
				this.UndoContext.Undone -= new EventHandler(undoContext_Undone);
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Overridden to update the display when the form enters 
		/// its active state.
		/// </summary>
		protected override void EnterActiveState()
		{
			base.EnterActiveState();

			this.btIgnoreOnce.Text = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_1");
			this.btIgnoreOnce.AccessibleName = btIgnoreOnce.Text;
			this.btIgnoreOnce.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_1_AccessibleDescription");
			
			this.btIgnoreAll.Enabled = true;
			this.btAddToDictionary.Enabled = true;
			this.btChange.Enabled = true;
			this.btChangeAll.Enabled = true;

			this.btClose.Text = Shared.SR.GetString("LS_SpellCheckForm_btClose_1");
			this.btClose.AccessibleName = btClose.Text;
			this.btClose.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btClose_1_AccessibleDescription");

			this.btUndo.Enabled = false;
		}

		/// <summary>
		/// Overridden to update the display when the form enters 
		/// its deactive state.
		/// </summary>
		protected override void EnterDeactiveState()
		{
			base.EnterDeactiveState();
			
			this.btIgnoreOnce.Text = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_2");
			this.btIgnoreOnce.AccessibleName = btIgnoreOnce.Text;
			this.btIgnoreOnce.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btIgnoreOnce_2_AccessibleDescription");
			
			this.btIgnoreAll.Enabled = false;
			this.btAddToDictionary.Enabled = false;
			this.btChange.Enabled = false;
			this.btChangeAll.Enabled = false;
			this.btUndo.Enabled = false;
		}

		/// <summary>
		/// Returns all the controls that should not have there visual styles determined by the SpellChecker.
		/// </summary>
		internal override Control[] GetControlToNotSyncStyleSetName()
		{
			return new Control[]{ lbErrorsFound1, lbErrorsFound2, gbBackground }; 
		}

		/// <summary>
		/// Overridden to cancel the current replacement session when the 
		/// form is closed.
		/// </summary>
		protected override void OnClosed( EventArgs e )
		{
			if ( this.DialogResult == DialogResult.None )
				this.DialogResult = DialogResult.Cancel;

			base.OnClosed( e );
		}

		/// <summary>
		/// Called when the value of the CurrentErrorIndex property changes.
		/// </summary>
		protected override void OnCurrentErrorIndexChanged()
		{
			this.UpdateDisplayForCurrentError();
		}

		/// <summary>
		/// Overridden to update the display to show the suggestions based
		/// on the current failed word.
		/// </summary>            
		protected override void OnLoad( EventArgs e )
		{
			base.OnLoad( e );
			
			this.UpdateDisplayForCurrentError();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpellCheckForm));
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			this.lbErrorsFound1 = new Infragistics.Win.Misc.UltraLabel();
			this.lbChangeTo = new Infragistics.Win.Misc.UltraLabel();
			this.tbChangeTo = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lbSuggestions = new Infragistics.Win.Misc.UltraLabel();
			this.btIgnoreOnce = new Infragistics.Win.Misc.UltraButton();
			this.btIgnoreAll = new Infragistics.Win.Misc.UltraButton();
			this.btAddToDictionary = new Infragistics.Win.Misc.UltraButton();
			this.btChangeAll = new Infragistics.Win.Misc.UltraButton();
			this.btChange = new Infragistics.Win.Misc.UltraButton();
			this.btClose = new Infragistics.Win.Misc.UltraButton();
			this.btUndo = new Infragistics.Win.Misc.UltraButton();
			this.lvSuggestions = new Infragistics.Win.UltraWinListView.UltraListView();
			this.fllErrorContext = new Infragistics.Win.FormattedLinkLabel.UltraFormattedLinkLabel();
			this.gbBackground = new Infragistics.Win.Misc.UltraGroupBox();
			this.pnlLbSuggestionsHolder = new System.Windows.Forms.Panel();
			this.lbErrorsFound2 = new Infragistics.Win.Misc.UltraLabel();
			this.pnlLbChangeToHolder = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.tbChangeTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lvSuggestions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gbBackground)).BeginInit();
			this.gbBackground.SuspendLayout();
			this.pnlLbSuggestionsHolder.SuspendLayout();
			this.lbErrorsFound2.SuspendLayout();
			this.pnlLbChangeToHolder.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbErrorsFound1
			// 
			this.lbErrorsFound1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance1.BackColor = System.Drawing.Color.Transparent;
			appearance1.FontData.Name = "Trebuchet MS";
			appearance1.FontData.SizeInPoints = 14F;
			appearance1.ForeColor = System.Drawing.Color.White;
			this.lbErrorsFound1.Appearance = appearance1;
			this.lbErrorsFound1.Location = new System.Drawing.Point(0, 0);
			this.lbErrorsFound1.Name = "lbErrorsFound1";
			this.lbErrorsFound1.Size = new System.Drawing.Size(312, 32);
			this.lbErrorsFound1.StyleSetName = "SpellCheckDialog";
			this.lbErrorsFound1.TabIndex = 10;
			this.lbErrorsFound1.Text = "Spelling Errors Found";
			// 
			// lbChangeTo
			// 
			appearance2.BackColor = System.Drawing.Color.Transparent;
			appearance2.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.lbChangeTo.Appearance = appearance2;
			this.lbChangeTo.AutoSize = true;
			this.lbChangeTo.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbChangeTo.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lbChangeTo.Location = new System.Drawing.Point(0, 28);
			this.lbChangeTo.Name = "lbChangeTo";
			this.lbChangeTo.Size = new System.Drawing.Size(222, 0);
			this.lbChangeTo.TabIndex = 11;
			// 
			// tbChangeTo
			// 
			this.tbChangeTo.AcceptsReturn = true;
			this.tbChangeTo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance3.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.tbChangeTo.Appearance = appearance3;
			this.tbChangeTo.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.tbChangeTo.Location = new System.Drawing.Point(8, 173);
			this.tbChangeTo.Name = "tbChangeTo";
			this.tbChangeTo.Size = new System.Drawing.Size(222, 19);
			this.tbChangeTo.TabIndex = 1;
			this.tbChangeTo.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
			this.tbChangeTo.TextChanged += new System.EventHandler(this.tbChangeTo_TextChanged);
			// 
			// lbSuggestions
			// 
			appearance4.BackColor = System.Drawing.Color.Transparent;
			appearance4.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.lbSuggestions.Appearance = appearance4;
			this.lbSuggestions.AutoSize = true;
			this.lbSuggestions.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lbSuggestions.Font = new System.Drawing.Font("Verdana", 8F, System.Drawing.FontStyle.Bold);
			this.lbSuggestions.Location = new System.Drawing.Point(0, 44);
			this.lbSuggestions.Name = "lbSuggestions";
			this.lbSuggestions.Size = new System.Drawing.Size(224, 0);
			this.lbSuggestions.TabIndex = 12;
			// 
			// btIgnoreOnce
			// 
			this.btIgnoreOnce.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance5.BackColor = System.Drawing.Color.Transparent;
			appearance5.BorderColor = System.Drawing.Color.Transparent;
			this.btIgnoreOnce.Appearance = appearance5;
			this.btIgnoreOnce.Location = new System.Drawing.Point(239, 57);
			this.btIgnoreOnce.Name = "btIgnoreOnce";
			this.btIgnoreOnce.Size = new System.Drawing.Size(112, 23);
			this.btIgnoreOnce.TabIndex = 2;
			this.btIgnoreOnce.Click += new System.EventHandler(this.btIgnoreOnce_Click);
			// 
			// btIgnoreAll
			// 
			this.btIgnoreAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance6.BackColor = System.Drawing.Color.Transparent;
			appearance6.BorderColor = System.Drawing.Color.Transparent;
			this.btIgnoreAll.Appearance = appearance6;
			this.btIgnoreAll.Location = new System.Drawing.Point(239, 81);
			this.btIgnoreAll.Name = "btIgnoreAll";
			this.btIgnoreAll.Size = new System.Drawing.Size(112, 23);
			this.btIgnoreAll.TabIndex = 3;
			this.btIgnoreAll.Click += new System.EventHandler(this.btIgnoreAll_Click);
			// 
			// btAddToDictionary
			// 
			this.btAddToDictionary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance7.BackColor = System.Drawing.Color.Transparent;
			appearance7.BorderColor = System.Drawing.Color.Transparent;
			this.btAddToDictionary.Appearance = appearance7;
			this.btAddToDictionary.Location = new System.Drawing.Point(239, 105);
			this.btAddToDictionary.Name = "btAddToDictionary";
			this.btAddToDictionary.Size = new System.Drawing.Size(112, 23);
			this.btAddToDictionary.TabIndex = 4;
			this.btAddToDictionary.Click += new System.EventHandler(this.btAddToDictionary_Click);
			// 
			// btChangeAll
			// 
			this.btChangeAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance8.BackColor = System.Drawing.Color.Transparent;
			appearance8.BorderColor = System.Drawing.Color.Transparent;
			this.btChangeAll.Appearance = appearance8;
			this.btChangeAll.Enabled = false;
			this.btChangeAll.Location = new System.Drawing.Point(239, 195);
			this.btChangeAll.Name = "btChangeAll";
			this.btChangeAll.Size = new System.Drawing.Size(112, 23);
			this.btChangeAll.TabIndex = 6;
			this.btChangeAll.Click += new System.EventHandler(this.btChangeAll_Click);
			// 
			// btChange
			// 
			this.btChange.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
			appearance9.BackColor = System.Drawing.Color.Transparent;
			appearance9.BorderColor = System.Drawing.Color.Transparent;
			this.btChange.Appearance = appearance9;
			this.btChange.Enabled = false;
			this.btChange.Location = new System.Drawing.Point(239, 171);
			this.btChange.Name = "btChange";
			this.btChange.Size = new System.Drawing.Size(112, 23);
			this.btChange.TabIndex = 5;
			this.btChange.Click += new System.EventHandler(this.btChange_Click);
			// 
			// btClose
			// 
			this.btClose.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			appearance10.BackColor = System.Drawing.Color.Transparent;
			appearance10.BorderColor = System.Drawing.Color.Transparent;
			this.btClose.Appearance = appearance10;
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btClose.Location = new System.Drawing.Point(239, 341);
			this.btClose.Name = "btClose";
			this.btClose.Size = new System.Drawing.Size(112, 23);
			this.btClose.TabIndex = 8;
			this.btClose.Click += new System.EventHandler(this.btClose_Click);
			// 
			// btUndo
			// 
			this.btUndo.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			appearance11.BackColor = System.Drawing.Color.Transparent;
			appearance11.BorderColor = System.Drawing.Color.Transparent;
			this.btUndo.Appearance = appearance11;
			this.btUndo.Location = new System.Drawing.Point(123, 341);
			this.btUndo.Name = "btUndo";
			this.btUndo.Size = new System.Drawing.Size(112, 23);
			this.btUndo.TabIndex = 7;
			this.btUndo.Click += new System.EventHandler(this.btUndo_Click);
			// 
			// lvSuggestions
			// 
			this.lvSuggestions.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance12.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			appearance12.ThemedElementAlpha = Infragistics.Win.Alpha.UseAlphaLevel;
			this.lvSuggestions.Appearance = appearance12;
			this.lvSuggestions.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.lvSuggestions.ImageTransparentColor = System.Drawing.Color.Transparent;
			this.lvSuggestions.ItemSettings.HideSelection = false;
			this.lvSuggestions.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
			this.lvSuggestions.Location = new System.Drawing.Point(8, 239);
			this.lvSuggestions.Name = "lvSuggestions";
			appearance13.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			this.lvSuggestions.ScrollBarLook.Appearance = appearance13;
			this.lvSuggestions.Size = new System.Drawing.Size(342, 96);
			this.lvSuggestions.TabIndex = 0;
			this.lvSuggestions.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
			this.lvSuggestions.ViewSettingsList.ImageSize = new System.Drawing.Size(0, 0);
			this.lvSuggestions.ViewSettingsList.MultiColumn = false;
			this.lvSuggestions.ItemDoubleClick += new Infragistics.Win.UltraWinListView.ItemDoubleClickEventHandler(this.lvSuggestions_ItemDoubleClick);
			this.lvSuggestions.ItemSelectionChanged += new Infragistics.Win.UltraWinListView.ItemSelectionChangedEventHandler(this.lvSuggestions_ItemSelectionChanged);
			// 
			// fllErrorContext
			// 
			this.fllErrorContext.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			appearance14.BackColor = System.Drawing.SystemColors.Window;
			appearance14.BorderColor = System.Drawing.Color.FromArgb(204, 204, 204);
			this.fllErrorContext.Appearance = appearance14;
			this.fllErrorContext.BorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.fllErrorContext.Location = new System.Drawing.Point(8, 57);
			this.fllErrorContext.Name = "fllErrorContext";
			this.fllErrorContext.Size = new System.Drawing.Size(222, 88);
			this.fllErrorContext.TabIndex = 13;
			this.fllErrorContext.TabStop = true;
			this.fllErrorContext.Value = null;
			// 
			// gbBackground
			// 
			appearance15.ImageBackground = ((System.Drawing.Image)(resources.GetObject("appearance15.ImageBackground")));
			appearance15.ImageBackgroundStyle = Infragistics.Win.ImageBackgroundStyle.Stretched;
			this.gbBackground.Appearance = appearance15;
			this.gbBackground.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.None;
			this.gbBackground.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lbErrorsFound2,
				this.fllErrorContext,
				this.lvSuggestions,
				this.btClose,
				this.btIgnoreAll,
				this.btIgnoreOnce,
				this.pnlLbSuggestionsHolder,
				this.tbChangeTo,
				this.pnlLbChangeToHolder,
				this.btAddToDictionary,
				this.btChangeAll,
				this.btChange,
				this.btUndo});
			this.gbBackground.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gbBackground.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.None;
			this.gbBackground.Name = "gbBackground";
			this.gbBackground.Size = new System.Drawing.Size(358, 368);
			this.gbBackground.StyleSetName = "SpellCheckDialog";
			this.gbBackground.TabIndex = 14;
			// 
			// pnlLbSuggestionsHolder
			// 
			this.pnlLbSuggestionsHolder.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.pnlLbSuggestionsHolder.BackColor = System.Drawing.Color.Transparent;
			this.pnlLbSuggestionsHolder.Controls.Add(this.lbSuggestions);
			this.pnlLbSuggestionsHolder.Location = new System.Drawing.Point(6, 195);
			this.pnlLbSuggestionsHolder.Name = "pnlLbSuggestionsHolder";
			this.pnlLbSuggestionsHolder.Size = new System.Drawing.Size(224, 44);
			this.pnlLbSuggestionsHolder.TabIndex = 17;
			// 
			// lbErrorsFound2
			// 
			appearance16.BackColor = System.Drawing.Color.Transparent;
			appearance16.FontData.Name = "Trebuchet MS";
			appearance16.FontData.SizeInPoints = 14F;
			appearance16.ForeColor = System.Drawing.Color.FromArgb(62, 130, 177);
			this.lbErrorsFound2.Appearance = appearance16;
			this.lbErrorsFound2.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.lbErrorsFound1});
			this.lbErrorsFound2.Location = new System.Drawing.Point(8, 12);
			this.lbErrorsFound2.Name = "lbErrorsFound2";
			this.lbErrorsFound2.Padding = new System.Drawing.Size(1, 1);
			this.lbErrorsFound2.Size = new System.Drawing.Size(312, 32);
			this.lbErrorsFound2.StyleSetName = "SpellCheckDialog_DropShadow";
			this.lbErrorsFound2.TabIndex = 16;
			this.lbErrorsFound2.Text = "Spelling Errors Found";
			// 
			// pnlLbChangeToHolder
			// 
			this.pnlLbChangeToHolder.BackColor = System.Drawing.Color.Transparent;
			this.pnlLbChangeToHolder.Controls.Add(this.lbChangeTo);
			this.pnlLbChangeToHolder.Location = new System.Drawing.Point(8, 145);
			this.pnlLbChangeToHolder.Name = "pnlLbChangeToHolder";
			this.pnlLbChangeToHolder.Size = new System.Drawing.Size(222, 28);
			this.pnlLbChangeToHolder.TabIndex = 18;
			// 
			// SpellCheckForm
			// 
			this.AcceptButton = this.btIgnoreOnce;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.btClose;
			this.ClientSize = new System.Drawing.Size(358, 368);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.gbBackground});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpellCheckForm";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.tbChangeTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lvSuggestions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gbBackground)).EndInit();
			this.gbBackground.ResumeLayout(false);
			this.pnlLbSuggestionsHolder.ResumeLayout(false);
			this.pnlLbSuggestionsHolder.PerformLayout();
			this.lbErrorsFound2.ResumeLayout(false);
			this.pnlLbChangeToHolder.ResumeLayout(false);
			this.pnlLbChangeToHolder.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		#region Private Methods

		private void GetContextEndAndLength(
			System.Drawing.Graphics grfx, 
			System.Drawing.Font font,
			int errorLastCharIndex,
			int startContextIndex,
			out int endContextIndex,
			out int endContextLength,
			out bool printEllipsis)
		{
			printEllipsis = false;
			endContextLength = 1;

			int lastWordBoundary;
			endContextIndex = lastWordBoundary = errorLastCharIndex + 1;

			// Here we go forward from the end of the error (which is following 
			// the first character we included in the context length) and determine
			// how much of the text will fit. If the text will exceed the bounds
			// once an ellipsis is added, we use the last word boundary, otherwise
			// we use the very end.
			while (endContextIndex + endContextLength <= this.SpellCheckedText.Length)
			{
				char endContextChar = this.SpellCheckedText[endContextIndex + endContextLength - 1];
				if (char.IsWhiteSpace(endContextChar) || char.IsSymbol(endContextChar))
					lastWordBoundary = endContextIndex + endContextLength - 1;

				if (IsSentenceEndChar(endContextChar))
					break;

				string testString = this.SpellCheckedText.Substring(startContextIndex, endContextIndex + endContextLength - startContextIndex) + "...";
				if (grfx.MeasureString(testString, font, this.fllErrorContext.Width).Height > this.fllErrorContext.Height)
				{
					// If adding another character will make the overall text overflow the boundaries
					// add an ellipse and exit the loop.
					endContextLength = lastWordBoundary - endContextIndex;
					printEllipsis = true;
					break;
				}

				endContextLength += 1;
			}

			// If we've reached the very end of the spell checked text, just use it all.
			if (endContextIndex + endContextLength >= this.SpellCheckedText.Length)
				endContextLength = this.SpellCheckedText.Length - endContextIndex;
		}

		private void GetContextStartAndLength(
			Error errorInstance,
			System.Drawing.Graphics grfx,
			System.Drawing.Font font,
			System.Drawing.Font boldFont,
			int sentenceStart,
			int errorFirstCharIndex,
			out int startContextIndex,
			out int startContextLength)
		{
			startContextLength = 1;

			int lastWordBoundary;
			float errorLength, maxContextLength;
			char startContextChar;

			SizeF errorSize = grfx.MeasureString(errorInstance.CheckedWord, boldFont);
			errorLength = errorSize.Width;

			// The maxContextLength is the maximum width that we can display for our starting and ending
			// contexts. That is, the left-over space divided by two for each. We need to aproximate this
			// so that we can determine when we reach the boundaries
			maxContextLength = (this.fllErrorContext.Width - errorLength) / 2;

			// Here we go backward from the beginning of the error and determine
			// how much of the text will fit. If the text will exceed the bounds
			// once an ellipsis is added, we use the last word boundary, otherwise
			// we use the start of the sentence or the border of the formatted label.
			startContextIndex = lastWordBoundary = errorFirstCharIndex - 1;
			while (startContextIndex > sentenceStart)
			{
				startContextChar = this.SpellCheckedText[startContextIndex];
				if (char.IsWhiteSpace(startContextChar) || char.IsSymbol(startContextChar))
					lastWordBoundary = startContextIndex;

				if (IsSentenceEndChar(startContextChar) ||
					grfx.MeasureString(this.SpellCheckedText.Substring(startContextIndex, startContextLength), font).Width > maxContextLength)
				{
					startContextLength -= lastWordBoundary - startContextIndex + 1;
					startContextIndex = lastWordBoundary + 1;
					break;
				}

				startContextIndex--;
				startContextLength++;
			}

			// If we've started before the string began then this means that our error is within the 
			// first sentence. In that case we know where we'll start the string and can just adjust 
			// the lengths as appropriate.
			if (startContextIndex < 0)
			{
				startContextLength = startContextLength + startContextIndex;
				startContextIndex = 0;
			}
		}

		private int GetStartOfSentenceContainingChar(int errorFirstCharIndex)
		{
			// Start one character before the error's first character index
			// then we walk backward and check each character to see if it
			// is the beginning of the next sentence. The character right
			// after the sentence's end punctuation mark is the start of the
			// next sentence.
			for (int x = errorFirstCharIndex - 1; x > 0; x--)
			{
				if (IsSentenceEndChar(this.SpellCheckedText[x]))
				{
					// Now that we found the end of the previous sentence, we look forward
					// for the first non-white space character and use that as the start
					// of the new sentence.
					for (int i = x + 1; i < errorFirstCharIndex; i++)
					{
						if (!char.IsWhiteSpace(this.SpellCheckedText[i]))
							return i;
					}

					// The entire block between the end of the last sentence and the start
					// of this error is whitespace, so the sentence starts at the error itself.
					return errorFirstCharIndex;
				}
			}

			return 0;
		}

		private static bool IsSentenceEndChar(char c)
		{
			return
				c == '.' ||
				c == ';' ||
				c == '!' ||
				c == '?';
		}

		private static string ModifyStringForLinkLabel(string original)
		{
			return original.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
		}

		// This function is responsible for what is displayed in the dialog.
		private void UpdateDisplayForCurrentError()
		{
			// Clear out the appropriate dialog controls.
			this.tbChangeTo.Text = string.Empty;
			this.lvSuggestions.Items.Clear();

			Error error = this.Errors[this.CurrentErrorIndex];

			// Update the error context text
			this.UpdateErrorContextLabel();

			// this will ensure that the relevant portion of the document is visible.
			this.SpellCheckTargetImplementation.EnsureCharacterInView(error.StartIndex);

			// Add in the found suggestions.
			foreach (string suggestion in error.Suggestions)
				this.lvSuggestions.Items.Add("", suggestion);

			// Select the first suggestion if there are any.
			if (this.lvSuggestions.Items.Count > 0)
			{
				this.lvSuggestions.SelectedItems.Add(this.lvSuggestions.Items[0]);
				this.lvSuggestions.ActiveItem = this.lvSuggestions.Items[0];
				this.lvSuggestions.Focus();
			}
		}

		private void UpdateErrorContextLabel()
		{
			Error error = this.Errors[this.CurrentErrorIndex];

			// Find out the length that we will use for the starting
			// context of the error. We really just need to get an 
			// approximation of how many characters will fit.
			using (System.Drawing.Graphics grfx = this.fllErrorContext.CreateGraphics())
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.AllRender;
				this.fllErrorContext.ResolveAppearance(ref appData, ref flags);

				Font font = appData.CreateFont(this.fllErrorContext.Font);
				bool ownTheFont = true;
				if (font == null)
				{
					font = this.fllErrorContext.Font;
					ownTheFont = false;
				}

				using (Font boldFont = new Font(font, FontStyle.Bold))
				{
					int sentenceStart = this.GetStartOfSentenceContainingChar(error.StartIndex);

					int startContextIndex;
					int startContextLength;
					this.GetContextStartAndLength(error, grfx, font, boldFont, sentenceStart, error.StartIndex, out startContextIndex, out startContextLength);

					int endContextIndex;
					int endContextLength;
					bool printEllipsis;

					this.GetContextEndAndLength(grfx, font, error.EndIndex, startContextIndex, out endContextIndex, out endContextLength, out printEllipsis);

					// Here we check to make sure we don't throw away any text at the front. The situation
					// where we need to perform this check is when the end of the string is so small that 
					// it could all fit in the remaining space. When that happens, we need to re-adjust the 
					// start bounds so that we use the start of the sentence as the starting index. 
					SizeF testForOverflow = grfx.MeasureString(this.SpellCheckedText.Substring(sentenceStart, endContextIndex + endContextLength - sentenceStart), font, this.fllErrorContext.Width);
					if (testForOverflow.Height <= this.fllErrorContext.Height)
					{
						startContextLength = startContextLength - (sentenceStart - startContextIndex);
						startContextIndex = sentenceStart;
					}

					this.fllErrorContext.Value = string.Format(
						System.Globalization.CultureInfo.CurrentCulture,
						"{0}<B><FONT color=\"red\">{1}</FONT></B>{2}{3}",
						ModifyStringForLinkLabel(this.SpellCheckedText.Substring(startContextIndex, startContextLength)), 
						ModifyStringForLinkLabel(error.CheckedWord), 
						ModifyStringForLinkLabel(this.SpellCheckedText.Substring(endContextIndex, endContextLength)), 
						printEllipsis ? Shared.SR.GetString("LS_SpellCheckForm_Ellipsis") : string.Empty );
				}

				if (ownTheFont)
					font.Dispose();
			}
		}
		#endregion // Private Methods

		#region Control/Event Handlers
		private void btAddToDictionary_Click(object sender, EventArgs e)
		{
			this.AddCurrentErrorToUserDictionary();
		}

		private void btChange_Click(object sender, EventArgs e)
		{
			this.ChangeCurrentError(this.tbChangeTo.Text, this.lvSuggestions.SelectedItems.Count != 0);
		}

		private void btChangeAll_Click(object sender, EventArgs e)
		{
			this.ChangeAllMatchingCurrentError(this.tbChangeTo.Text, this.lvSuggestions.SelectedItems.Count != 0);
		}

		private void btClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void btIgnoreAll_Click(object sender, EventArgs e)
		{
			this.IgnoreAllMatchingCurrentError();
		}

		private void btIgnoreOnce_Click(object sender, EventArgs e)
		{
			if ( ! this.IsActive )
			{
				this.EnterActiveState();
				return;
			}

			this.IgnoreCurrentError();
		}

		private void btUndo_Click(object sender, EventArgs e)
		{
			this.UndoContext.Undo();
		}

		private void lvSuggestions_ItemDoubleClick(object sender, ItemDoubleClickEventArgs e)
		{
			this.btChange.PerformClick();
		}

		private void lvSuggestions_ItemSelectionChanged(object sender, ItemSelectionChangedEventArgs e)
		{
			// If the selection is completely empty, just ignore it.
			if ( e.SelectedItems.Count == 0 )
				return;

			this.tbChangeTo.Text = e.SelectedItems[0].Text;
		}

		private void tbChangeTo_TextChanged( object sender, EventArgs e )
		{
			if ( this.Errors.Count == 0 )
				return;

			this.btChange.Enabled = this.btChangeAll.Enabled = ( this.tbChangeTo.Text != this.Errors[this.CurrentErrorIndex].CheckedWord ) && ( this.tbChangeTo.Text.Trim().Length != 0 );

			// If our selected item no longer matches the textbox's text, we unselect
			// the item since they should always be the same when there is a selected item.
			// And, if we can locate the item among our items, select that item.
			if ( ( this.lvSuggestions.SelectedItems.Count == 0 ) || 
				 ( this.tbChangeTo.Text != this.lvSuggestions.SelectedItems[0].Text ) )
			{
				bool found = false;

				foreach ( UltraListViewItem itemInstance in this.lvSuggestions.Items )
				{
					if ( itemInstance.Text == this.tbChangeTo.Text )
					{
						found = true;

						bool updateNeeded = !this.lvSuggestions.IsUpdating;

						if ( updateNeeded )
							this.lvSuggestions.BeginUpdate();

						this.lvSuggestions.SelectedItems.Clear();
						this.lvSuggestions.SelectedItems.Add( itemInstance );
						itemInstance.BringIntoView();
						
						if ( updateNeeded )
							this.lvSuggestions.EndUpdate();

						break;
					}
				}
				
				if ( false == found )
					this.lvSuggestions.SelectedItems.Clear();
			}
		}

		private void undoContext_UndoActionCompleted(object sender, EventArgs e)
		{
			this.btUndo.Enabled = this.UndoContext.CanUndo;

			this.btClose.Text = Shared.SR.GetString("LS_SpellCheckForm_btClose_2");
			this.btClose.AccessibleName = btClose.Text;
			this.btClose.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btClose_2_AccessibleDescription");
		}

		private void undoContext_Undone(object sender, System.EventArgs e)
		{
			this.UpdateDisplayForCurrentError();
			this.btUndo.Enabled = this.UndoContext.CanUndo;

			if (!this.UndoContext.CanUndo)
			{
				this.btClose.Text = Shared.SR.GetString("LS_SpellCheckForm_btClose_1");
				this.btClose.AccessibleName = btClose.Text;
				this.btClose.AccessibleDescription = Shared.SR.GetString("LS_SpellCheckForm_btClose_1_AccessibleDescription");
			}
		}
		#endregion //Control/Event Handlers
	}
}
