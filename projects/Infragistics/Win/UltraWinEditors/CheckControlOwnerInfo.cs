using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Represents an owner info specific to the UltraCheckEditor control.
	/// </summary>
	public class CheckControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		#region Private Members

		private UltraCheckEditor ultraCheckEditor;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="checkEditor"></param>
		public CheckControlOwnerInfo(UltraCheckEditor checkEditor)
		{
			this.ultraCheckEditor = checkEditor;
		}

		#endregion // Constructor

		#region Base Class Overrides

		#region DesignMode

		/// <summary>
		/// Returns true if the owner is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.CheckControl.IsDesignMode;
			}
		}

		#endregion // DesignMode

		#region GetControl

		/// <summary>
		/// Returns the control associated with the editor. 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>The control associated with the editor.</returns>
		public override Control GetControl(object ownerContext)
		{
			return this.CheckControl;
		}

		#endregion // GetControl

		#region GetDataType

		/// <summary>
		/// Returns the underlying data type.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>The underlying data type.</returns>
		public override System.Type GetDataType(object ownerContext)
		{
			// The editor works with CheckState data here, matching what GetValue returns, so the
			// indeterminate state is preserved.
			return typeof(CheckState);
		}

		#endregion // GetDataType

		#region GetFormatInfo

		/// <summary>
		/// Returns the format to be used for parsing a string.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="format">The string format.</param>		
		/// <param name="provider">The IFormatProvider</param>
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			// Null format and provider leave parsing to the editor's own rules.
			format = null;
			provider = null;
		}

		#endregion // GetFormatInfo

		#region GetValue

		/// <summary>
		/// Gets the check state value for this owner context.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns>
		/// If {@link EmbeddableEditorBase#IsInEditMode} property of the CheckEditor returns true, 
		/// the value of the {@link EmbeddableEditorBase#Value} property of the CheckEditor is returned, 
		/// otherwise the value of the {@link CheckState} property 
		/// of the CheckControl is returned.
		/// </returns>
		public override object GetValue(object ownerContext)
		{
			// While the control is still entering edit mode the editor's value is not yet loaded,
			// so the control's CheckState is reported instead; once editing is under way the
			// editor's Value is the live state.
			if ( 
					!this.CheckControl.CheckEditor.IsInEditMode
					||
					this.CheckControl.IsEnteringEditMode
				)
				return this.CheckControl.CheckState;

			return this.CheckControl.CheckEditor.Value;
		}

		#endregion // GetValue

		#region IsEnabled

		/// <summary>
		/// Returns true if the control is enabled.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsEnabled(object ownerContext)
		{
			return this.CheckControl.Enabled;
		}
		#endregion // IsEnabled

		#region ResolveAppearance

		/// <summary>
		/// Returns the appearance to be used when drawing the editor.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <param name="appearance">The AppearanceData structure to resolve.</param>
		/// <param name="requestedProps">The flags specifying the requested AppearanceData properties.</param>
		/// <param name="area"></param>
		/// <param name="hotTracking"></param>
		/// <param name="customArea"></param>		
		/// <returns>Returns true if the appearance resolution is handled by the owner.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			if (hotTracking)
			{
				// Hot-tracking data is merged first so that it takes priority over the control's
				// normal appearance, which only fills properties that are still requested.
				if (this.CheckControl.HasHotTrackingAppearance)
					this.CheckControl.HotTrackingAppearance.MergeData(ref appearance, ref requestedProps);
			}

			if (area == EmbeddableEditorArea.CustomAppearance)
			{
				// The custom area name must be exactly one CheckState member name (Unchecked,
				// Checked or Indeterminate); Enum.Parse throws on null or any other string.
				CheckState state = (CheckState)Enum.Parse(typeof(CheckState), customArea);
				this.CheckControl.ResolveAppearance(ref appearance, ref requestedProps, state);
			}
			else
			{
                this.CheckControl.ResolveAppearance(ref appearance, ref requestedProps);
			}

			// Always true, so resolution is treated as handled by this owner for every area,
			// including after the hot-tracking merge.
			return true;
		}
		#endregion // ResolveAppearance

		#region ShouldDrawFocus

		/// <summary>
		/// Should the focus rectangle be drawn when editing.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			return true;
		}
		#endregion // ShouldDrawFocus

		#region IsNullable

		/// <summary>
		/// If false, the editor cannot be null.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsNullable(object ownerContext)
		{
			// Nullable so that the indeterminate state can be represented as a value.
			return true;
		}

		#endregion // IsNullable

		#region ShowHotkeyPrefix

		/// <summary>
		/// Indicates whether the editor needs to respect the hotkey prefix 
		/// for the purpose of underlining the hotkey character.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool ShowHotkeyPrefix(object ownerContext)
		{
			return this.CheckControl.UseMnemonics;
		}

		#endregion // ShowHotkeyPrefix

		#region GetGlyphInfo

		/// <summary>
		/// Returns the associated image's GlyphInfo.
		/// </summary>
		/// <param name="glyphType"></param>
		/// <param name="ownerContext"></param>
		/// <param name="glyphInfo"></param>
		/// <returns></returns>
		public override bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
		{
			// Only the image glyph comes from the control; any other glyph type, or an unresolved
			// image, falls through to the base behaviour.
			if ( glyphType == GlyphType.Image )
			{
				glyphInfo = this.CheckControl.GlyphInfoResolved;

				if ( null != glyphInfo ) 
					return true;
			}

			return base.GetGlyphInfo( glyphType, ownerContext, out glyphInfo );
		}

		#endregion //GetGlyphInfo

		#region ShowKeyboardCues

		/// <summary>
		/// Returns true if access key underlines should be displayed.
		/// </summary>
		/// <param name="ownerContext">an object you can use to obtain context information</param>
		/// <returns>true if access key underlines should be displayed.</returns>
		public override bool ShowKeyboardCues(object ownerContext)
		{
            // Guards against an owner built with a null control; the other members dereference it
            // without checking.
            if (null != this.CheckControl)
                return this.CheckControl.ShouldShowKeyboardCues;
            else
                return base.ShowKeyboardCues(ownerContext);
		}

		#endregion // ShowKeyboardCues

		#endregion // Base Class Overrides

		#region Properties

		#region CheckControl

		private UltraCheckEditor CheckControl
		{
			get
			{
				return this.ultraCheckEditor;
			}
		}

		#endregion // CheckControl

		#region GetEditor
		/// <summary>
		/// Returns the editor associated with the owner. Returns null if not applicable.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.CheckControl.Editor;
		}
		#endregion // GetEditor

		#region GetImageTransparentColor
		/// <summary>
		/// Returns the transparent color to use when drawing images.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override Color GetImageTransparentColor(object ownerContext)
		{
			return this.CheckControl.ImageTransparentColorResolved;
		}
		#endregion // GetImageTransparentColor

		#region GetEditorElement
		/// <summary>
		/// Returns the editor's UIElement. Not applicable to non-windowless editors.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			// The control's UI element can be null, for example before it has been created, in
			// which case there is no editor element to return.
			UIElement mainElement = this.CheckControl.UIElement;

			if (mainElement == null)
				return null;

			// The first embeddable element below the control's main element is taken as the editor
			// element.
			return mainElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
		}
		#endregion // GetEditorElement

		#endregion // Properties

        #region GetButtonStyle

        /// <summary>
        /// Method to obtain whether the control needs button style for display.
        /// </summary>
        ///
        public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
        {
			// Always return the button style as resolved for enabled state
			//
            buttonStyle = this.ultraCheckEditor.ButtonStyleResolved;
			
			// Returning true tells the editor the owner supplies the style; the resolved style is
			// used regardless of the enabled state.
			return true;
	    }

        #endregion GetButtonStyle

        #region AccessibilityNotifyClients

        /// <summary>
        /// Notifies clients that an accessible event has occurred.
        /// </summary>
        /// <param name="ownerContext"></param>
        /// <param name="eventId"></param>
        public override void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
        {
            // Accessible events raised by the editor are routed to the control so that
            // accessibility clients see them as coming from the control.
            this.ultraCheckEditor.OnEditorAccessibleEventOccurred(eventId);
        }
        #endregion AccessibilityNotifyClients
    }
}
