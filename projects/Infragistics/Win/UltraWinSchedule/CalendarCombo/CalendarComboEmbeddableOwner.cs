using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Printing;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region CalendarComboEmbeddableOwner

	/// <summary>
	/// Provides information about embeddable owner
	/// </summary>
	public class CalendarComboEmbeddableOwner : EmbeddableEditorOwnerBase
	{

		#region Pivate Vars

		// used to store info specified by designer
		protected	UltraCalendarCombo control = null;
        protected CalendarComboEditor	embeddableEditor = null;



		#endregion Pivate Vars

		#region Constructor
		/// <summary>
		/// Public Constructor
		/// </summary>
		/// <param name="control">Control using the embeddable owner</param>
		public CalendarComboEmbeddableOwner(UltraCalendarCombo control) 
		{
			// A null control is rejected here, because every member of this owner dereferences the
			// control without checking it.
			if (control == null) throw new System.ArgumentException(SR.GetString("LE_V2_Exception_133"));

			this.control			= control;
			// The editor is taken from the control when the owner is created; the cast leaves it
			// null if the control's editor is not a CalendarComboEditor.
			this.embeddableEditor	= this.control.Editor as CalendarComboEditor;
		}
		#endregion Constructor


		#region Abstract Methods Implemented

		#region GetDataType

		/// <summary>
		/// Returns the type of data this owner requires.
		/// </summary>
		public override Type GetDataType( object ownerContext )
		{
			// The data type is object, so values are not constrained to DateTime at this level.
			return typeof(object);

		}
		#endregion GetDataType

		#region GetControl

		/// <summary>
		/// Returns the control.
		/// </summary>
		/// <returns>The underlying control.</returns>
		public override System.Windows.Forms.Control GetControl( object ownerContext )
		{
			return this.control;
		}
		#endregion GetControl
		#region GetFormatInfo

		/// <summary>
		/// Returns the format and format provider for the value.
		/// </summary>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = this.control.Format;

			// The format and the provider come from the control, so the editor displays dates with
			// the control's resolved culture.
			provider = this.control.DateTimeFormatInfoResolved;
		}
		#endregion GetFormatInfo

		#region GetValue
		/// <summary>
		/// Gets the value associated the underlying control.
		/// </summary>
		/// <param name="ownerContext">Editor's owner context or null if there is no context</param>
		/// <returns>The value to be associated with the underlying control</returns>
		public override object GetValue(object ownerContext)
		{
			return this.control.Value;
		}
		#endregion GetValue

		#region IsEnabled

		/// <summary>
		/// Indicates whether the card is enabled.
		/// </summary>
		/// <param name="ownerContext">Editor's owner context or null if there is no context</param>
		/// <returns>True indicates the card is enabled</returns>
		/// <remarks>
		/// <p class="body">The implementation of this method is required. If the owner's value might
		/// not always be modifyable. For example, in case of an calendar editor this method
		/// would return true if the underlying control is enabled and false if it's disabled.
		/// </p>
		/// </remarks>
		public override bool IsEnabled(object ownerContext)
		{
			return this.control.Enabled;
		}
		#endregion IsEnabled

		#region IsNullable

		/// <summary>
		/// Indicates whether the associated value can be null.
		/// </summary>
		public override bool IsNullable(object ownerContext)
		{            
			return this.control.AllowNull;
		}
		#endregion IsNullable

		#region GetNullText

		/// <summary>
		/// Returns the null text to be displayed when the associated value is null.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="nullText">The text to be displayed when the associated value is null.</param>
		/// <returns>True if the null text was returned, false otherwise.</returns>
		public override bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = this.control.NullDateLabel;
			// This always returns true, so NullDateLabel is shown for null values even when it is
			// empty.
			return true;
		}
    
		#endregion GetNullText

		#region ResolveAppearance
		
		/// <summary>
		/// Resolves the appearance for the giving area of the editor.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="appearance">The appearance to be resolved.</param>
		/// <param name="requestedProps">The requested properties to be resolved.</param>
		/// <param name="area">The area for which the appearance needs to be resolved.</param>
		/// <param name="hotTracking">Indicates that the area is being tracked</param>
		/// <param name="customArea">The custom area for which the appearance needs to be resolved.</param>
		/// <returns>True if the underlying control returned the appearance.</returns>
		public override bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, bool hotTracking, string customArea )
		{
            bool returnValue = false;

			// The DateButton custom area is resolved through the control's separate date-button
			// appearance. Only Text and DateTime areas use the main appearance; any other area
			// returns false so the caller falls back to defaults.
			if ( area == EmbeddableEditorArea.CustomArea &&
				customArea != null && 
				"DateButton".Equals( customArea ) )
			{
                		this.control.ResolveDateButtonAppearace( ref appearance, ref requestedProps );
				returnValue = true;
			}
                    
			else if ( area == EmbeddableEditorArea.Text ||
				area == EmbeddableEditorArea.DateTime )
			{
                this.control.ResolveAppearance( ref appearance, ref requestedProps );

				returnValue = true;
			}

			return returnValue;
		}
		#endregion ResolveAppearance

		#region ShouldDrawFocus

		/// <summary>
		/// Returns true if the focus rect should be drawn and input mask text should be cleared.
		/// </summary>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			return false;
		}
    		#endregion ShouldDrawFocus
        
		#region GetEditorElement

		/// <summary>
		/// Returns the element for the underlysing editor.
		/// </summary>
		public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
		{
			// The editor element is searched for under the control's main element; the result is
			// null before that element exists.
			UIElement controlElement = ( (Infragistics.Win.IUltraControlElement)this.control ).MainUIElement;

			if ( controlElement == null )
				return null;

			return controlElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;			
		}

		#endregion GetEditorElement

		#region GetMaxValue
		
		/// <summary>
		/// Returns the maximum value for the date that can be entered
		/// </summary>
		public override object GetMaxValue(object ownerContext)
		{
			// The editor's limits are the calendar info's date range, so typed values obey the
			// same bounds as the drop-down calendar.
			return this.control.CalendarInfo.MaxDate;
		}


		/// <summary>
		/// Returns the minimum value for the date that can be entered
		/// </summary>
		public override object GetMinValue(object ownerContext)
		{
            return this.control.CalendarInfo.MinDate;
		}
		#endregion GetMinMaxValue

		#region IsReadOnly
		/// <summary>
		/// Indicates whether the card is read only.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns>True if card is ready only, false otherwise.</returns>
		public override bool IsReadOnly(object ownerContext)
		{           
			return this.control.ReadOnly;
		}
		#endregion IsReadOnly

		#region GetBorderStyle
		/// <summary>
		/// Returns the border style of the arbitrary collection of dates or Edit control 
		/// that the card belongs to.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <param name="borderStyle">The border style for this card.</param>
		/// <returns>True if card has border style, false otherwise.</returns>
		public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = this.control.BorderStyleResolved;
			return true;
		}
		#endregion GetBorderStyle
		
		#region GetDropDownListOffset

		/// <summary>
		/// Returns the offset for the drop down list.
		/// </summary>
		public override Size GetDropDownListOffset( object ownerContext )
		{
			Size size = Size.Empty;

			// The drop-down is offset by the right and bottom border widths, so it lines up with
			// the outer edge of the border.
			UIElementBorderWidths borders = DrawUtility.CalculateBorderWidths( this.control.BorderStyleResolved, Border3DSide.All );

			size.Width	= borders.Right;

			size.Height = borders.Bottom;

			return size;
		}

		#endregion GetDropDownListOffset
		#region DesignMode

		/// <summary>
		/// Indicates whether the editor is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.control.IsDesignMode;
			}
		}

		#endregion DesignMode
        #region GetDisplayStyle

        /// <summary>
		/// Returns how the element should draw.
		/// </summary>
		public override EmbeddableElementDisplayStyle GetDisplayStyle( object ownerContext )
		{
			// View styles with no matching display style fall back to Standard.
			ViewStyle viewStyle = this.control.ViewStyleResolved;

            if ( viewStyle == ViewStyle.Office2003 )
				return EmbeddableElementDisplayStyle.Office2003;
			
            if ( viewStyle == ViewStyle.VisualStudio2005 )
				return EmbeddableElementDisplayStyle.VisualStudio2005;

			if ( viewStyle == ViewStyle.Office2007 )
				return EmbeddableElementDisplayStyle.Office2007;

			return EmbeddableElementDisplayStyle.Standard;
		}

		#endregion GetDisplayStyle
		#region DrawAsActive
       
		/// <summary>
		/// Indicates whether the UI element should be drawn as active. If true, active appearance is used.
		/// </summary>
		public override DefaultableBoolean DrawAsActive( object ownerContext )
		{
			// The standard display style doesn't have a different active appearance
			//
			if ( this.GetDisplayStyle( ownerContext ) == EmbeddableElementDisplayStyle.Standard )
				return DefaultableBoolean.Default;

			// Design mode and focus both force the active look. Otherwise a control on an inactive
			// form is drawn as inactive.
			if ( this.DesignMode || this.control.IsFocused )
				return DefaultableBoolean.True;

			// If it's not part of an active form then return false to indicate that the editor is inactive.
			//
			if ( !Utilities.IsControlOnActiveForm( this.control ) )
				return DefaultableBoolean.False;

			return DefaultableBoolean.Default;
		}

		#endregion DrawAsActive
        #region EnterEditModeOnClick

        /// <summary>
		/// Indicates whether if user clicks on the underlying control, it should enter edit mode
		/// and select all.
		/// </summary>
		public override bool EnterEditModeOnClick( object ownerContext )
		{
			// Always return true.
			//
			return true;
		}
        #endregion EnterEditModeOnClick
		#region GetButtonStyle
        /// <summary>
		/// Indicates whether the owner provides specific button style.
		/// </summary>
		/// <param name="ownerContext">The context object for the editor's owner</param>
		/// <param name="buttonStyle">The UIElementButtonStyle which is returned if the owner provides a value.</param>
		/// <remarks>
		/// <p class="body">Returns false if the card doesn't have border style, otherwise returns true along with
		/// the border style.</p>
        /// </remarks>
        /// <returns>True if button style is provided, otherwise false</returns>
		public override bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{           
			buttonStyle = this.control.GetResolvedButtonStyle( UIElementButtonStyle.Default, null );

			// Default means the control specifies no button style, and false lets the editor use
			// its own style.
			if ( buttonStyle == UIElementButtonStyle.Default )
				return false;

			return true;
		}
		#endregion GetButtonStyle

		#region IsKeyMapped
        /// <summary>
		/// Indicates whether the key belongs to underlying control.
		/// </summary>
		public override bool IsKeyMapped( Keys keyData, EmbeddableUIElementBase element )
		{
			// Tab and Shift+Tab are always claimed, in addition to whatever keys the control
			// treats as input keys.
			if ( keyData == Keys.Tab || 
				keyData == ( Keys.Tab | Keys.Shift ) )
				return true;

			return this.control.InternalIsInputKey( keyData );
		}
        #endregion IsKeyMapped  
  
		#region GetEditor

		/// <summary>
		/// Returns editor for the card
		/// </summary>
		/// <param name="ownerContext">The context object for the editor's owner</param>
		/// <returns>An embeddable editor</returns>
		public override EmbeddableEditorBase GetEditor(  object ownerContext )
		{
			return this.control.Editor;
		}

		#endregion GetEditor
		#region GetExternalContext
		/// <summary>
		/// Returns the object that represents a text edit.
		/// </summary>
		/// <param name="ownerContext">The owner context</param>
		/// <returns>The object represending the edit field.</returns>
		public override object GetExternalContext( object ownerContext )
		{
			return this.control;
		}
		#endregion GetExternalContext
		#endregion Abstract Methods Implemented
    }
	#endregion CalendarComboEmbeddableOwner
}
