using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Data;
using System.Text;
using Infragistics.Shared;
using System.Windows.Forms;

using System.Security.Permissions;


namespace Infragistics.Win.UltraWinEditors

{
    #region TimeSpanEditorOwner
    /// <summary>
    /// Editor owner
    /// </summary>
    public class TimeSpanEditorOwner : TextEditorControlOwnerBase
    {
        private UltraTimeSpanEditor control;
        
        /// <summary>
        /// Editor owner
        /// </summary>
        /// <param name="control"></param>
        internal TimeSpanEditorOwner(UltraTimeSpanEditor control)
            : base(control)
        {
            this.control = control;
        }


        #region Base Class Overrides

        #region GetValue
        /// <summary>
		/// Returns the value of the control.
		/// </summary>
        /// <param name="ownerContext"></param>
		public override object GetValue(object ownerContext)
		{
			object result = null; 

            // A null InternalValue is returned as null rather than as a default FormattedTimeSpan,
            // so an owner can tell an empty editor from a zero span.
            FormattedTimeSpan? v = this.control.InternalValue;
            if ( v.HasValue )
                result = v.Value;

			return result;
        }
        #endregion

        #region GetDataType
        /// <summary>
		/// Returns the data type of the value.
		/// </summary>
        /// <param name="ownerContext"></param>
		public override Type	GetDataType(object ownerContext)
		{
			// The data type is reported even when the value is null, so consumers can type-check
			// without a value being present.
			return typeof(FormattedTimeSpan);
        }
        #endregion

        #region GetExtendedInfo

        /// <summary>
        /// Gets extended information. Could be limits for numeric types, etc.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="info">A TimeSpanFormatInfo or a TimeSpanFormat</param>
        /// <returns>True, if the specified object has been filled out</returns>
        public override bool GetExtendedInfo(object ownerContext, ref object info)
        {

            // The caller's TimeSpanFormatInfo is filled in place, and only when the control has
            // its own format info; otherwise the request falls through to the base class.
            if (info is TimeSpanFormatInfo && this.control.HasFormatInfo)
            {
                TimeSpanFormatInfo format = info as TimeSpanFormatInfo;

                format.InitializeFrom(this.control.FormatInfo);

                return true;
            }

            // A TimeSpanFormat request is answered by replacing the boxed value through the ref
            // parameter, because a boxed struct cannot be updated in place.
            if (info is TimeSpanFormat && info is Nullable<TimeSpanFormat>)
            {
                info = this.control.Format;

                return true;
            }

            // Requests of any other type, or format info the control lacks, are left to the base
            // owner.
            return base.GetExtendedInfo(ownerContext, ref info);
        }

        #endregion

        #region GetMinValue

        /// <summary>
        /// Gets the minimum value.
        /// </summary>
        /// <param name="ownerContext"></param>
        public override object GetMinValue(object ownerContext)
        {
            return control.MinValue;
        }
        #endregion // GetMinValue

        #region GetMaxValue

        /// <summary>
        /// Gets the maximum value
        /// </summary>
        /// <param name="ownerContext"></param>
        public override object GetMaxValue(object ownerContext)
        {
            return control.MaxValue;
        }
        #endregion // GetMaxValue

        #region IsKeyMapped

        /// <summary>
        /// Returns whether the specified key should be mapped to the editor or not.
        /// </summary>
        /// <param name="keyData"></param>
        /// <param name="element"></param>
        /// <returns></returns>
        public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
        {
            // Key mapping defers to the control so the embedded editor and the control agree on
            // which keys are input keys.
            return this.control.InternalIsInputKey( keyData );
        }
        #endregion // IsKeyMapped

        #endregion // Base Class Overrides 
    }

    #endregion // TimeSpanEditorOwner

    #region TimeSpanEditorValidationErrorEventArgs

    /// <summary>
    /// Event arguments for the ValidationError event.
    /// </summary>
    public class TimeSpanEditorValidationErrorEventArgs : CancelEventArgs
    {
        /// <summary>
        /// Reason is fixed at construction and has no setter, while handlers may change every other
        /// field.
        /// </summary>
        private TimeSpanEditorInvalidValueReason reason;
        /// <summary>
        /// Prompting and keeping focus are on unless a handler turns them off, so an unhandled
        /// error still shows a message and holds the user in the editor.
        /// </summary>
        private bool promptUser = true;
        private bool retainFocus = true;
        private string messageBoxTitle = string.Empty;
        private MessageBoxIcon messageBoxIcon = MessageBoxIcon.Hand;
        private string message = string.Empty;
        private string invalidText = string.Empty;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="invalidText">The invalid sub-entry, which is used to create the default error text.</param>
        /// <param name="reason">Why the validation failed</param>
        /// <param name="message">The default error text.</param>
        public TimeSpanEditorValidationErrorEventArgs(string invalidText, TimeSpanEditorInvalidValueReason reason, string message)
        {
            // Arguments are stored as given, without null checks; a null message or invalid text
            // reaches handlers unchanged.
            this.invalidText = invalidText;
            this.reason = reason;
            this.message = message;
        }

        /// <summary>
        /// Indicates whether the user is prompted when the validation fails.  The default is true.
        /// </summary>
        public bool PromptUser
        {
            get { return this.promptUser; }
            set { this.promptUser = value; }
        }

        /// <summary>
        /// Indicates whether the editor retains the focus when the validation fails.  The default is true.
        /// </summary>
        public bool RetainFocus
        {
            get { return this.retainFocus; }
            set { this.retainFocus = value; }
        }

        /// <summary>
        /// The title to use for a prompt.
        /// </summary>
        public string MessageBoxTitle
        {
            // A null or empty title falls back to the localized default, so setting the title to
            // an empty string restores that default.
            get { return string.IsNullOrEmpty(this.messageBoxTitle) ? SR.GetString("TimeSpanEditorValidationErrorEventArgs_MessageBoxTitle") : this.messageBoxTitle; }
            set { this.messageBoxTitle = value; }
        }

        /// <summary>
        /// The MessageBoxIcon to use for a prompt.
        /// </summary>
        public MessageBoxIcon MessageBoxIcon
        {
            get { return this.messageBoxIcon; }
            set { this.messageBoxIcon = value; }
        }

        /// <summary>
        /// Override the message to use for the error when PromptUser is true.
        /// </summary>
        public string Message
        {
            get { return this.message; }
            set { this.message = value; }
        }

        /// <summary>
        /// The invalid text that failed the validation.
        /// </summary>
        public string InvalidText
        {
            get { return this.invalidText; }
            set { this.invalidText = value; }
        }

        /// <summary>
        /// Indicates why the validation failed.
        /// </summary>
        public TimeSpanEditorInvalidValueReason Reason
        {
            get { return this.reason; }
        }
    }
    #endregion	// TimeSpanEditorValidationErrorEventArgs
}
