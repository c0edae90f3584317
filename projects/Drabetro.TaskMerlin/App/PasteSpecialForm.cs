/*
 * A dialog that lists the clipboard formats the target rich text box says it can paste, then
 * pastes in the one chosen. ShowForm is the entry point: it returns early when the clipboard is
 * empty, shows the dialog and, after OK, pastes using the static Format. The OK button, or a
 * double-click on the list, copies the selected entry's format name into Format. An empty Format
 * means an ordinary Paste.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

using Drabetro.Riverview;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Lets the user choose the clipboard format to paste.
	/// </summary>
	internal class PasteSpecialForm : ComponentFactory.Krypton.Toolkit.KryptonForm
	{
		private System.ComponentModel.Container components;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Label lblAs;
		private System.Windows.Forms.ListBox lbPaste;
		/// <summary>
		/// This static field is shared between the instance click handler and the static ShowForm,
		/// which clears it before each showing.
		/// </summary>
		internal static string Format=String.Empty;
		private System.Windows.Forms.HelpProvider hlpPaste;

    protected override void Dispose(bool disposing)
		{
			if (disposing && ( components != null ))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
      this.lbPaste = new System.Windows.Forms.ListBox();
      this.btnOK = new System.Windows.Forms.Button();
      this.btnCancel = new System.Windows.Forms.Button();
      this.lblAs = new System.Windows.Forms.Label();
      this.hlpPaste = new System.Windows.Forms.HelpProvider();
      this.SuspendLayout();
      // 
      // lbPaste
      // 
      this.hlpPaste.SetHelpString(this.lbPaste, "Clipboard format.");
      this.lbPaste.Location = new System.Drawing.Point(8, 32);
      this.lbPaste.Name = "lbPaste";
      this.hlpPaste.SetShowHelp(this.lbPaste, true);
      this.lbPaste.Size = new System.Drawing.Size(208, 134);
      this.lbPaste.TabIndex = 0;
      this.lbPaste.DoubleClick += new System.EventHandler(delegate(object a, EventArgs args) { btnOK.PerformClick(); });
      // 
      // btnOK
      // 
      this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.hlpPaste.SetHelpString(this.btnOK, "Pastes clipboard data using the selected format.");
      this.btnOK.Location = new System.Drawing.Point(232, 8);
      this.btnOK.Name = "btnOK";
      this.hlpPaste.SetShowHelp(this.btnOK, true);
      this.btnOK.TabIndex = 1;
      this.btnOK.Text = "OK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // btnCancel
      // 
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.hlpPaste.SetHelpString(this.btnCancel, "Cancels clipboard paste.");
      this.btnCancel.Location = new System.Drawing.Point(232, 40);
      this.btnCancel.Name = "btnCancel";
      this.hlpPaste.SetShowHelp(this.btnCancel, true);
      this.btnCancel.TabIndex = 2;
      this.btnCancel.Text = "Cancel";
      // 
      // lblAs
      // 
      this.lblAs.Location = new System.Drawing.Point(8, 16);
      this.lblAs.Name = "lblAs";
      this.lblAs.Size = new System.Drawing.Size(112, 16);
      this.lblAs.TabIndex = 3;
      this.lblAs.Text = "As";
      // 
      // PasteSpecialForm
      // 
      this.AcceptButton = this.btnOK;
      this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      this.ClientSize = new System.Drawing.Size(316, 176);
      this.Controls.Add(this.lblAs);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.lbPaste);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.HelpButton = true;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "PasteSpecialForm";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Paste Special";
      this.ResumeLayout(false);

		}
		#endregion

		internal PasteSpecialForm(Drabetro.Riverview.RichTextBoxEx rtb)
		{
			InitializeComponent();
			FillList(rtb);
		}
		
		private void FillList(Drabetro.Riverview.RichTextBoxEx rtb)
		{
			System.Windows.Forms.IDataObject data=System.Windows.Forms.Clipboard.GetDataObject();
			// With no clipboard data the list stays empty and nothing is selected.
			if (data==null) return;

			// This order fixes the list order and so the preselected entry; e.g. with both a
			// bitmap and RTF on the clipboard, "Bitmap" is selected first.
			AddFormat(rtb, DataFormats.Bitmap, "Bitmap");
			AddFormat(rtb, DataFormats.Dib, "Device Independent Bitmap");
			AddFormat(rtb, DataFormats.EnhancedMetafile, "Picture (Enhanced Metafile)");
			AddFormat(rtb, DataFormats.MetafilePict, "Picture (Metafile)");
			AddFormat(rtb, DataFormats.Html, "HTML Format");
			AddFormat(rtb, DataFormats.Rtf, "Formatted Text (RTF)");
			AddFormat(rtb, DataFormats.Text, "Unformatted Text");
			AddFormat(rtb, DataFormats.UnicodeText, "Unformatted Unicode Text");
			AddFormat(rtb, DataFormats.OemText, "OEM Text");
			AddFormat(rtb, DataFormats.Dif, "Data Interchange Format (DIF)");
			AddFormat(rtb, DataFormats.CommaSeparatedValue, "Comma Separated Value (CSV)");
			AddFormat(rtb, DataFormats.Tiff, "Tagged Image File Format (TIFF)");

			// If no format could be tested, offer the default paste
			if (lbPaste.Items.Count==0)
			{
			  // The empty format name makes ShowForm fall back to the ordinary Paste.
			  lbPaste.Items.Add(new FormatItem(string.Empty, "Default Format"));
			}
			// If we have any items, select the first one
			if (lbPaste.Items.Count>0) lbPaste.SelectedIndex=0;
	}

	  private void AddFormat(Drabetro.Riverview.RichTextBoxEx rtb, string dataFormatsFormat, string friendlyName)
	  {
	    System.Windows.Forms.DataFormats.Format testFormat=System.Windows.Forms.DataFormats.GetFormat(dataFormatsFormat);
	    // Only formats the control reports it can paste are offered.
	    if (rtb.CanPaste(testFormat)) lbPaste.Items.Add(new FormatItem(dataFormatsFormat, friendlyName));
	  }

	  /// <summary>Shows the dialog and pastes the clipboard data in the chosen format.</summary>
    /// <param name="rtb">Control to paste into</param>
    /// <param name="topMost">Whether the dialog is shown top most</param>
    static internal void ShowForm(Drabetro.Riverview.RichTextBoxEx rtb, bool topMost)
    {
      try
      {
        System.Windows.Forms.IDataObject data=System.Windows.Forms.Clipboard.GetDataObject();
        if (data==null) return;
        // With no formats on the clipboard the dialog is not shown at all.
        if (data.GetFormats().Length==0) return;

        Format=string.Empty;
		    using (PasteSpecialForm form=new PasteSpecialForm(rtb))
		    {
          form.TopMost=topMost;
		      DialogResult result=form.ShowDialog();
          if (result==System.Windows.Forms.DialogResult.OK)
          {
            // Format is empty when the default entry was chosen or nothing was selected.
            if (Format==string.Empty) rtb.Paste();
            else
            {
              DataFormats.Format testFormat=DataFormats.GetFormat(Format);
              // The format is checked again at paste time; if the control cannot take it, the
              // ordinary Paste is used.
              if (rtb.CanPaste(testFormat)) rtb.Paste(testFormat);
              else rtb.Paste();
            }
          }
		    }
      }
      catch (Exception ex)
      {
        // Clipboard and paste failures are reported here instead of reaching the caller.
        MessageBox.Show(ex.Message, "Paste Special failed", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }
    
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (lbPaste.SelectedItem!=null) 
				Format=((FormatItem)lbPaste.SelectedItem).Format;
		}

		private class FormatItem
		{
			internal string Format;
			internal string Description;

			internal FormatItem(string format, string description)
			{
				Format=format;
				Description=description;
			}

			/// <summary>
			/// The ListBox shows each entry's ToString, so the friendly description appears and not
			/// the format name.
			/// </summary>
			public override string ToString()
			{
				return Description;
			}
		}
	}
}
