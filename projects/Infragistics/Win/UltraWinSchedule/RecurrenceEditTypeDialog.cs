#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Resources;
using System.Drawing.Design;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region RecurrenceEditTypeDialog

	/// <summary>
	/// A dialog used to get the user's choice in the situation where they are about
	/// to &quot;Open&quot; a recurring appointment or if they are about to delete a 
	/// recurring appointment: act on the single occurrence or on the entire series.
	/// </summary>
	/// <remarks>
	/// <seealso cref="RecurrenceEditTypeDialogResult"/>
	/// <seealso cref="RecurrenceEditTypeDialogType"/>
	/// </remarks>
	public class RecurrenceEditTypeDialog : System.Windows.Forms.Form
	{
		#region Private Vars

		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictWarning;
		private Infragistics.Win.Misc.UltraLabel lblDescription;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraButton cmdOk;
		private Infragistics.Win.Misc.UltraButton cmdCancel;
		private System.Windows.Forms.RadioButton optSeries;
		private System.Windows.Forms.RadioButton optOccurrence;
		private Appointment appointment;
		private RecurrenceEditTypeDialogResult result;
		private bool applyChanges = false;
		private Infragistics.Win.Misc.UltraGroupBox grpMain;
		private RecurrenceEditTypeDialogType dialogType;
		private string styleSetName = string.Empty;
		private bool useAppStyling = true;
		private string styleLibraryName = string.Empty;

		#endregion //Private Vars

		#region Constants

		/// <summary>
		/// Must match the designer width of lblDescription, since text is measured at this width.
		/// </summary>
		private static readonly int DESCRIPTION_LABEL_WIDTH = 200;
		/// <summary>
		/// Must match the designer height of lblDescription; the form grows only by the height
		/// added beyond this value.
		/// </summary>
		private static readonly int DESCRIPTION_LABEL_MIN_HEIGHT = 48;

		#endregion // Constants

		#region Constructor/Dispose

		/// <summary>
		/// Creates an instance of the <see cref="RecurrenceEditTypeDialog"/>
		/// </summary>
		/// <param name="appointment">The appointment related to the dialog.</param>
		/// <param name="dialogType">The kind of dialog to display.</param>
		public RecurrenceEditTypeDialog(Appointment appointment, RecurrenceEditTypeDialogType dialogType)
		{
			// A non-recurring appointment has no RecurringAppointmentRoot, so the dialog rejects
			// it: there is no series to choose between.
			if (null == appointment || null == appointment.RecurringAppointmentRoot)
				throw new Exception( SR.GetString("RecurrenceEditTypeDialog_Exception_InvalidAppointment") );

			this.appointment = appointment;
			this.dialogType = dialogType;

			InitializeComponent();

			// Index 0 must exist in imageList1's resource stream, or this throws during
			// construction.
			this.pictWarning.Image = this.imageList1.Images[0];

			// isUpdate is true only for the Delete dialog type; every other type gets the Open
			// title, description and option texts.
			bool isUpdate = RecurrenceEditTypeDialogType.Delete == this.dialogType;

			// No need to use the last index of because the Subject field has a max length applied to it
			string subject = this.appointment.Subject.Length > 80
				? this.appointment.Subject.Substring( 0, 80 ) + "..." : this.appointment.Subject;

			this.Text = isUpdate ?SR.GetString("RecurrenceEditTypeDialog_DeleteTitle"): SR.GetString("RecurrenceEditTypeDialog_OpenTitle");

			this.lblDescription.Text = (isUpdate ?
				SR.GetString("RecurrenceEditTypeDialog_DeleteDescription", subject)   :
				SR.GetString("RecurrenceEditTypeDialog_OpenDescription", subject) );

			this.optOccurrence.Text = isUpdate ?
				SR.GetString("RecurrenceEditTypeDialog_optOccurrence_DeleteText") :
				SR.GetString("RecurrenceEditTypeDialog_optOccurrence_OpenText");

			this.optSeries.Text = isUpdate ?
				SR.GetString("RecurrenceEditTypeDialog_optSeries_DeleteText") :
				SR.GetString("RecurrenceEditTypeDialog_optSeries_OpenText");
				// The button captions are the same for both dialog types.
				this.cmdOk.Text = SR.GetString("RecurrenceEditTypeDialog_cmdOk_Text");
				this.cmdCancel.Text = SR.GetString("RecurrenceEditTypeDialog_cmdCancel_Text");

			// Accessibility
			this.AccessibleName = this.Text;
			// Accessible names mirror the localized texts set above, so they must be assigned
			// after those texts.
			this.lblDescription.AccessibleName = this.lblDescription.Text;
			this.optOccurrence.AccessibleName = this.optOccurrence.Text;
			this.optSeries.AccessibleName = this.optSeries.Text;
			this.cmdOk.AccessibleName = this.cmdOk.Text;
			this.cmdCancel.AccessibleName = this.cmdCancel.Text;

			// Adjust the height of the description label based on the required size of its text
			int descHeight = DESCRIPTION_LABEL_MIN_HEIGHT;
			
			{
				// The Graphics is disposed only inside the null check and is used only for
				// measuring text.
				Graphics g = this.CreateGraphics(); 
                if ( g != null )
				{ 
					System.Drawing.StringFormat format = new StringFormat( );
					format.Trimming = StringTrimming.Word;

					// Uses the label's own text renderer when it names GDI or GDI+; otherwise
					// falls back to the library-wide DrawUtility setting, so the measured size
					// matches how the text is drawn.
					GdiDrawStringFlags gdiDisplayStringFlags = lblDescription.TextRenderingMode == TextRenderingMode.GDI
						? GdiDrawStringFlags.UseGDITextRenderer
						: lblDescription.TextRenderingMode == TextRenderingMode.GDIPlus
						? GdiDrawStringFlags.UseGDIPlusTextRenderer : Infragistics.Win.DrawUtility.UseGDIPlusTextRendering
						? GdiDrawStringFlags.UseGDIPlusTextRenderer : GdiDrawStringFlags.UseGDITextRenderer;

					// Measured at the fixed label width of 200 so word wrapping matches the label;
					// only the height is taken from the result.
					Size size = Infragistics.Win.DrawUtility.MeasureString( g, lblDescription.Text, this.Font, DESCRIPTION_LABEL_WIDTH, format, gdiDisplayStringFlags ).ToSize( ); 
        
					// The label never shrinks below the designer height of 48; a measured height
					// of 70 gives 70, a measured 30 stays 48.
					if ( size.Height > descHeight ) 
						descHeight = size.Height; 
					
					g.Dispose(); 
				} 
			} 

			this.lblDescription.Height = descHeight;

			// The radio buttons are moved relative to the label's new bottom so a taller
			// description pushes them down rather than overlapping.
			this.optOccurrence.Top = this.lblDescription.Bottom + 10;
			this.optSeries.Top = this.optOccurrence.Bottom + 2;
				
			// Buttons are placed below optSeries, so this must run after the label height and both
			// radio button positions are set.
			this.cmdOk.Top = this.cmdCancel.Top = this.optSeries.Bottom + 10;

			// Adjust the height of the form if the description label height was adjusted (above)
			if ( descHeight > DESCRIPTION_LABEL_MIN_HEIGHT )
				this.Height += descHeight - DESCRIPTION_LABEL_MIN_HEIGHT;

			// Center the Dialog on the Parent
			StartPosition = FormStartPosition.CenterParent;

			// Turn off the Minimize and Maximize stuff so the dialog looks and behaves like a dialog.
			MaximizeBox = true;
			// FormBorderStyle is set between the two sets of box flags; the final values are no
			// minimize or maximize box with the control box shown.
			MinimizeBox = true;
			ControlBox = false;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ControlBox = true;
		}

		#endregion // Constructor/Dispose

		#region Properties

		/// <summary>
		/// Returns an enumerated value indicating what the user has asked to happen
		/// to the associated appointment.
		/// </summary>
		public RecurrenceEditTypeDialogResult Result 
		{
			get 
			{
				return this.result; 
			}
		}

		#endregion // Properties

		#region StyleSetName

		/// <summary>
		/// An optional app-styling style set name to be used 
		/// by components to resolve roles to component role settings.
		/// </summary>
		/// <remarks>
		/// <para class="body">A <see cref="Infragistics.Win.AppStyling.StyleSet"/> has a list 
		/// of <see cref="Infragistics.Win.AppStyling.ComponentRole"/>s. Each <b>ComponentRole</b> 
		/// has a list of <see cref="Infragistics.Win.AppStyling.ComponentRoleSetting"/>s. Each
		/// <b>ComponentRoleSetting</b> specifies what specific UI elements it affects (like 
		/// colors for text, images, border, padding, etc.). When a component is being assigned 
		/// a role, it resolves the component role setting given the style set name under the
		/// assigned component role.</para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleSet"/>
		/// <seealso cref="Infragistics.Win.AppStyling.ComponentRole"/>
		/// <seealso cref="Infragistics.Win.AppStyling.ComponentRoleSetting"/>
		[LocalizedDescription("LD_P_StyleSetName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleSetName
		{
			get { return this.styleSetName; }
			set
			{
				if (value != this.styleSetName)
				{
					this.styleSetName = value;

					// Before the handle exists, styling is applied later in OnLoad, so setting the
					// property early only stores the value.
					if (this.IsHandleCreated)
						Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName);
				}
			}
		}

		#endregion // StyleSetName    

		#region UseAppStyling

		/// <summary>
		/// Tells the assigned component to use the app-styling to resolve its UI elements' 
		/// component role settings.
		/// </summary>
		/// <remarks>
		/// <para class="body">If set to true, components will use the app-styling to find applicable 
		/// component role settings to resolve the settings for the component role they are 
		/// assigned (and thus resolving their appearances). This property also controls 
		/// whether the <b>StyleSetName</b> will be used to look up the component role
		/// settings in the style set resolved from the <see cref="StyleLibraryName"/>
		/// property.
		/// </para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleSet"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleLibraryManager"/>
		/// <seealso cref="UseAppStyling"/>
		/// <seealso cref="StyleLibraryName"/>
		/// <seealso cref="StyleSetName"/>
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue(true)]
		[LocalizedDescription("LD_P_UseAppStyling")]
		public bool UseAppStyling
		{
			get { return this.useAppStyling; }
			set
			{
				if (value != this.useAppStyling)
				{
					this.useAppStyling = value;

					// Before the handle exists, the new value is applied later in OnLoad through
					// UpdateAppStylingSettings.
					if (this.IsHandleCreated)
						Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren(this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName);
				}
			}
		}

		#endregion // UseAppStyling

		#region StyleLibraryName

		/// <summary>
		/// An optional app-styling style library name from which to get the 
		/// style set to use to resolve component role settings with.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The component will ask the app-styling StyleLibraryManager for the 
		/// specified style library by the specified style library name. If 
		/// specified the style library name takes the highest precedence
		/// as far as determining what style set to use to resolve component
		/// role settings.
		/// </para>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleSet"/>
		/// <seealso cref="Infragistics.Win.AppStyling.StyleLibraryManager"/>
		/// <seealso cref="UseAppStyling"/>
		/// <seealso cref="StyleLibraryName"/>
		/// <seealso cref="StyleSetName"/>
		[LocalizedDescription("LD_P_StyleLibraryName")]
		[LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string StyleLibraryName
		{
			get { return this.styleLibraryName; }
			set
			{
				// Null is stored as an empty string, so a null and an empty name are the same and
				// assigning null over empty does not resync styling.
				if (null == value)
					value = string.Empty;

				if (value != this.styleLibraryName)
				{
					this.styleLibraryName = value;

					if (this.IsHandleCreated)
						this.UpdateAppStylingSettings();
				}
			}
		}

		#endregion // StyleLibraryName

		#region Base Class

		/// <summary>
		/// Overridden. Releases the resources used by the dialog.
		/// </summary>
        /// <param name="disposing">If true, releases managed resources in addition to unmanaged</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the components container, which owns imageList1.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#endregion //Base Class

		/// <summary>
		/// Called when the form has loaded.
		/// </summary>
		/// <param name="e">Standard EventArgs</param>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad( e );

			// Applies style settings assigned before the handle was created, since the property
			// setters skip syncing until then.
			this.UpdateAppStylingSettings( );
		}

		/// <summary>
		/// Creates and lays out the controls of the dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RecurrenceEditTypeDialog));
			this.pictWarning = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.lblDescription = new Infragistics.Win.Misc.UltraLabel();
			this.optSeries = new System.Windows.Forms.RadioButton();
			this.cmdOk = new Infragistics.Win.Misc.UltraButton();
			this.cmdCancel = new Infragistics.Win.Misc.UltraButton();
			this.optOccurrence = new System.Windows.Forms.RadioButton();
			this.grpMain = new Infragistics.Win.Misc.UltraGroupBox();
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).BeginInit();
			this.SuspendLayout();
			// 
			// pictWarning
			// 
			this.pictWarning.Location = new System.Drawing.Point(9, 10);
			this.pictWarning.Name = "pictWarning";
			this.pictWarning.Size = new System.Drawing.Size(32, 32);
			this.pictWarning.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictWarning.TabIndex = 0;
			this.pictWarning.TabStop = false;
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(32, 32);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			// 
			// lblDescription
			// 
			this.lblDescription.BackColor = System.Drawing.Color.Transparent;
			this.lblDescription.Location = new System.Drawing.Point(56, 8);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(200, 48);
			this.lblDescription.TabIndex = 1;
			this.lblDescription.Text = "lblDescription";
			// 
			// optSeries
			// 
			this.optSeries.Location = new System.Drawing.Point(56, 88);
			this.optSeries.Name = "optSeries";
			this.optSeries.Size = new System.Drawing.Size(192, 16);
			this.optSeries.TabIndex = 3;
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(52, 112);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Click += new System.EventHandler(this.cmd_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(140, 112);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Click += new System.EventHandler(this.cmd_Click);
			// 
			// optOccurrence
			// 
			this.optOccurrence.Checked = true;
			this.optOccurrence.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.optOccurrence.Location = new System.Drawing.Point(56, 64);
			this.optOccurrence.Name = "optOccurrence";
			this.optOccurrence.Size = new System.Drawing.Size(192, 16);
			this.optOccurrence.TabIndex = 2;
			this.optOccurrence.TabStop = true;
			// 
			// grpMain
			// 
			this.grpMain.BorderStyle = Infragistics.Win.Misc.GroupBoxBorderStyle.MainText;
			this.grpMain.HeaderBorderStyle = Infragistics.Win.UIElementBorderStyle.Solid;
			this.grpMain.Location = new System.Drawing.Point(0, 0);
			this.grpMain.Name = "grpMain";
			this.grpMain.Size = new System.Drawing.Size(64, 104);
			this.grpMain.StyleSetName = "";
			this.grpMain.TabIndex = 6;
			this.grpMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.grpMain.ViewStyle = Infragistics.Win.Misc.GroupBoxViewStyle.Office2003;
			this.grpMain.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.cmdCancel,
			this.cmdOk,
			this.optSeries,
			this.optOccurrence,
			this.lblDescription,
			this.pictWarning});
			// 
			// RecurrenceEditTypeDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
			this.BackColor = System.Drawing.Color.White;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(262, 143);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
			this.grpMain});
			this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "RecurrenceEditTypeDialog";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.RecurrenceEditTypeDialog_Closing);
			((System.ComponentModel.ISupportInitialize)(this.grpMain)).EndInit();
			this.ResumeLayout(false);

		}

        private void cmd_Click(object sender, System.EventArgs e)
        {
			Misc.UltraButton b = sender as Misc.UltraButton;
			// Only the OK button sets applyChanges; Cancel, Escape through CancelButton, or any
			// other close leaves it false.
			if ( b == this.cmdOk )
                this.applyChanges = true;

            this.Close();
		}

		private void RecurrenceEditTypeDialog_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Result is decided when the form closes, not when a button is clicked, so closing by
			// any route yields a defined value: Cancel unless OK was pressed.
			if (this.applyChanges)
				this.result = this.optOccurrence.Checked ? RecurrenceEditTypeDialogResult.Occurrence : RecurrenceEditTypeDialogResult.Series;
			else
				this.result = RecurrenceEditTypeDialogResult.Cancel;
		}

		#region UpdateAppStylingSettings

		/// <summary>
		/// Passes all three styling values together, so any one change resyncs the whole child
		/// control tree.
		/// </summary>
		private void UpdateAppStylingSettings( )
		{
			Infragistics.Win.AppStyling.StyleUtilities.SynchronizeComponentRoleSettingsOnChildren( this, this.useAppStyling, this.styleSetName, true, this.styleLibraryName );
		}

		#endregion // UpdateAppStylingSettings
	}

	#endregion //RecurrenceEditTypeDialog
}
