/*
 * A modal dialog that takes a numeric item ID, looks the item up through the data layers and
 * leaves the found item in GotoCpt for the caller. The constructor stores the data layers and an
 * optional default ID, and Load puts that default into the text box. Go To runs the lookup with
 * error messages and keeps the dialog open when the lookup fails. Close, and Escape through it,
 * run the same lookup without messages, so the caller gets Cancel but GotoCpt may still hold an
 * item.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Goes to an item given by its ID.
	/// </summary>

  [DoNotObfuscate]
	internal class GotoItemForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Panel pnlFilter;
    private System.Windows.Forms.PictureBox pbIcon;
    private ComboBoxMenu cbmStatus;
    private ComboBoxMenu cbmType;
    private System.Windows.Forms.Label lblFind;
    private System.Windows.Forms.TextBox txtFindText;
    private System.Windows.Forms.Button btnClose;
    private System.Windows.Forms.Button btnFind;
    private System.Windows.Forms.Label lblGoto;
    private System.Windows.Forms.HelpProvider hlpGoto;

  // Data access through the TaskMerlinObject (typically)
    private DBCptLayers DBLayers;

  // The ID of the item to go to
    private int GotoItemID;

  // The item found for the ID entered
    internal ItemCpt GotoCpt;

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
		}
		base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GotoItemForm));
      this.pnlFilter = new System.Windows.Forms.Panel();
      this.txtFindText = new System.Windows.Forms.TextBox();
      this.lblFind = new System.Windows.Forms.Label();
      this.btnClose = new System.Windows.Forms.Button();
      this.btnFind = new System.Windows.Forms.Button();
      this.cbmStatus = new Drabetro.Riverview.ComboBoxMenu();
      this.cbmType = new Drabetro.Riverview.ComboBoxMenu();
      this.lblGoto = new System.Windows.Forms.Label();
      this.pbIcon = new System.Windows.Forms.PictureBox();
      this.hlpGoto = new System.Windows.Forms.HelpProvider();
      this.pnlFilter.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
      this.SuspendLayout();
      // 
      // pnlFilter
      // 
      this.pnlFilter.BackColor = System.Drawing.SystemColors.Control;
      this.pnlFilter.Controls.Add(this.txtFindText);
      this.pnlFilter.Controls.Add(this.lblFind);
      this.pnlFilter.Controls.Add(this.btnClose);
      this.pnlFilter.Controls.Add(this.btnFind);
      this.pnlFilter.Location = new System.Drawing.Point(0, 80);
      this.pnlFilter.Name = "pnlFilter";
      this.pnlFilter.Size = new System.Drawing.Size(336, 104);
      this.pnlFilter.TabIndex = 27;
      // 
      // txtFindText
      // 
      this.hlpGoto.SetHelpString(this.txtFindText, "The ID of the item that will be searched for.");
      this.txtFindText.Location = new System.Drawing.Point(152, 44);
      this.txtFindText.MaxLength = 8;
      this.txtFindText.Name = "txtFindText";
      this.hlpGoto.SetShowHelp(this.txtFindText, true);
      this.txtFindText.Size = new System.Drawing.Size(64, 20);
      this.txtFindText.TabIndex = 15;
      this.txtFindText.TextChanged += new System.EventHandler(this.txtFindText_TextChanged);
      this.txtFindText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFindText_KeyPress);
      // 
      // lblFind
      // 
      this.lblFind.Location = new System.Drawing.Point(59, 48);
      this.lblFind.Name = "lblFind";
      this.lblFind.Size = new System.Drawing.Size(101, 16);
      this.lblFind.TabIndex = 10;
      this.lblFind.Text = "Enter the Item ID:";
      // 
      // btnClose
      // 
      this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.hlpGoto.SetHelpString(this.btnClose, "Close the dialog box and save any changes you have made.");
      this.btnClose.Location = new System.Drawing.Point(240, 64);
      this.btnClose.Name = "btnClose";
      this.hlpGoto.SetShowHelp(this.btnClose, true);
      this.btnClose.Size = new System.Drawing.Size(75, 23);
      this.btnClose.TabIndex = 41;
      this.btnClose.Text = "Close";
      this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
      // 
      // btnFind
      // 
      this.btnFind.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.hlpGoto.SetHelpString(this.btnFind, "Close the dialog box and go to the specified item.");
      this.btnFind.Location = new System.Drawing.Point(240, 32);
      this.btnFind.Name = "btnFind";
      this.hlpGoto.SetShowHelp(this.btnFind, true);
      this.btnFind.Size = new System.Drawing.Size(75, 23);
      this.btnFind.TabIndex = 40;
      this.btnFind.Text = "Go To";
      this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
      // 
      // cbmStatus
      // 
      this.cbmStatus.CanCheck = false;
      this.cbmStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbmStatus.Location = new System.Drawing.Point(440, 196);
      this.cbmStatus.Name = "cbmStatus";
      this.cbmStatus.SelectedItem = null;
      this.cbmStatus.Size = new System.Drawing.Size(121, 21);
      this.cbmStatus.SpecialEnabled = false;
      this.cbmStatus.TabIndex = 15;
      // 
      // cbmType
      // 
      this.cbmType.CanCheck = false;
      this.cbmType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cbmType.Location = new System.Drawing.Point(440, 132);
      this.cbmType.Name = "cbmType";
      this.cbmType.SelectedItem = null;
      this.cbmType.Size = new System.Drawing.Size(120, 21);
      this.cbmType.SpecialEnabled = false;
      this.cbmType.TabIndex = 12;
      // 
      // lblGoto
      // 
      this.lblGoto.AccessibleDescription = "";
      this.lblGoto.AccessibleName = "";
      this.lblGoto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
      this.lblGoto.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.lblGoto.Location = new System.Drawing.Point(80, 32);
      this.lblGoto.Name = "lblGoto";
      this.lblGoto.Size = new System.Drawing.Size(200, 16);
      this.lblGoto.TabIndex = 1;
      this.lblGoto.Text = "Go to the specified item";
      // 
      // pbIcon
      // 
      this.pbIcon.AccessibleDescription = "";
      this.pbIcon.AccessibleName = "";
      this.pbIcon.Image = ((System.Drawing.Image)(resources.GetObject("pbIcon.Image")));
      this.pbIcon.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.pbIcon.Location = new System.Drawing.Point(16, 16);
      this.pbIcon.Name = "pbIcon";
      this.pbIcon.Size = new System.Drawing.Size(48, 48);
      this.pbIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
      this.pbIcon.TabIndex = 30;
      this.pbIcon.TabStop = false;
      // 
      // GotoItemForm
      // 
      this.AcceptButton = this.btnFind;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(330, 182);
      this.Controls.Add(this.lblGoto);
      this.Controls.Add(this.pbIcon);
      this.Controls.Add(this.pnlFilter);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.KeyPreview = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "GotoItemForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Go To Item";
      this.Load += new System.EventHandler(this.GotoItemForm_Load);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.GotoItemForm_KeyDown);
      this.pnlFilter.ResumeLayout(false);
      this.pnlFilter.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
      this.ResumeLayout(false);

    }
    #endregion

    #region Initialization (constructor only)
    /// <summary>
    /// Creates the dialog box.
    /// </summary>
    /// <param name="dbLayers">Data access to the items.</param>
    /// <param name="defaultID">The ID initially shown, if greater than 0.</param>
    internal GotoItemForm(DBCptLayers dbLayers, int defaultID)
    {
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      DBLayers=dbLayers;
      
      // Any value of 0 or less means no default, so the text box starts empty and Go To starts
      // disabled.
      GotoItemID=defaultID;
    }

    private void GotoItemForm_Load(object sender, System.EventArgs e)
    {
      try
      {
        // Use the application icon
        this.Icon=Product.AppIcon;

        // If a default item has been specified, place it in the control
        if (GotoItemID>0) txtFindText.Text=GotoItemID.ToString();

        // Go To is only enabled when an ID has been entered
        SetFindEnable();

        // show the form
        this.Show();
        // Focus is set after Show so the ID can be typed at once.
        txtFindText.Focus();
      }
      catch (Exception ex)
      {
        // Any failure while loading is reported and the dialog is closed rather than shown half
        // set up.
        MessageBox.Show("Could not load form: "+ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.Close();
      }
    }
    #endregion

    #region Saving ID entered
    /// <summary>
    /// Sets GotoItemID and GotoCpt and returns true only when the text parses and an item exists;
    /// quiet suppresses the message boxes.
    /// </summary>
    private bool SaveID(bool quiet)
    {
      try
      {
        // Leading zeros are accepted, e.g. "00042" gives 42; empty or non-numeric text throws and
        // ends in the catch, returning false.
        GotoItemID=Convert.ToInt32(txtFindText.Text);
        GotoCpt=DBLayers.Item.FindCptByID(GotoItemID);
        if (GotoCpt==null)
        {
          if (!quiet) MessageBox.Show("Item "+GotoItemID.ToString()+" does not exist");
          // A missing item sets the ID back to 0, while GotoCpt keeps the null returned by the
          // lookup.
          GotoItemID=0;
          return false;
        }
        return true;
      }
      catch
      {
        if (!quiet) MessageBox.Show("Unable to recognize Item ID");
      }
      return false;
    }

    private void btnFind_Click(object sender, System.EventArgs e)
    {
      // Both failure cases of SaveID return false, so the dialog stays open and the user can
      // correct the ID.
      if (SaveID(false))
      {
        this.Close();
      }
      else
      {
        // The button's DialogResult of OK would otherwise close the dialog; None cancels that
        // close.
        this.DialogResult=DialogResult.None;
      }
    }

    private void btnClose_Click(object sender, System.EventArgs e)
    {
      // The result is ignored because the button's Cancel result closes the dialog either way.
      SaveID(true);
    }

    private void GotoItemForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
    }
    #endregion

    private void SetFindEnable()
    {
      // An empty box disables Go To; one or more digits enables it.
      this.btnFind.Enabled=this.txtFindText.Text!=string.Empty;
    }

    private void txtFindText_TextChanged(object sender, System.EventArgs e)
    {
        SetFindEnable();
    }

    private void GotoItemForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // KeyPreview lets the form see Escape before the text box does, and it closes through the
      // same path as the Close button.
      if (e.KeyCode==Keys.Escape) this.btnClose.PerformClick();
    }
    // Only digits and backspace are accepted
    private void txtFindText_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
    {
      // Keys.Back has the same value as the backspace character, so that case lets deletion
      // through; every other key is marked handled and never reaches the text box.
      switch (e.KeyChar)
      {
        case (char)Keys.Back:
        case '0':
        case '1':
        case '2':
        case '3':
        case '4':
        case '5':
        case '6':
        case '7':
        case '8':
        case '9':
          break;
        default:
          e.Handled=true;
        break;
      }
    }
	}
}
