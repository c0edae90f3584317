using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinSpellChecker;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraScheduleControlBaseEmbeddableEditorOwner

	/// <summary>
	/// Adapts the embeddable editor's queries to the schedule control. Owner contexts are expected
	/// to be IEditableActivity; any other context gets a neutral default answer.
	/// </summary>
	internal class UltraScheduleControlBaseEmbeddableEditorOwner : EmbeddableEditorOwnerBase
	{
		private IEmbeddableEditorOwner		owner;


		public UltraScheduleControlBaseEmbeddableEditorOwner( IEmbeddableEditorOwner owner )
		{
			// A null owner is rejected at once, because every method dereferences it.
			if ( owner == null )
				throw new ArgumentNullException(  );

			this.owner		= owner;
		}

        #region GetControl
        /// <summary>
        /// Returns the Control instance on which the editor will be embedded.
        /// </summary>
        public override Control GetControl( object ownerContext )
        {
			// Null when the owner is not a Control.
			return this.owner as Control;
        }
        #endregion //GetControl

        #region GetValue
        /// <summary>
        /// Returns the text currently assigned to the embeddable UI element.
        /// </summary>
        public override object GetValue( object ownerContext )
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			if ( item == null)
				return null;

			// The text comes from the owner rather than the activity, so the owner decides what is
			// shown and edited.
			object val = this.owner.GetActivityText( item );

            return val;
        }
        #endregion // GetValue

        #region WrapText
        /// <summary>
        /// Returns whether the assigned text is wrapped.
        /// </summary>
        public override bool WrapText( object ownerContext )
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			if ( item == null)
				return false;

			return this.owner.WrapActivityText( item );
        }
        #endregion //WrapText

        #region IsNullable
		/// <summary>
		/// Returns false. All day/timeslots will have text.
		/// </summary>
        public override bool IsNullable( object ownerContext )
        {
            return false;
        } 
        #endregion // IsNullable

        #region ResolveAppearance

        /// <summary>
        /// Called to get the appearance props for the EmbeddableEditorElement.
        /// </summary>
        /// <param name="ownerContext">Context object containing info about 
        /// current owner element.</param>
        /// <param name="appearance">appearance struct to resolve to.</param>
		/// <param name="requestedProps">The requested appearance properties.</param>
		/// <param name="area">Indicates the type of UI Element.</param>
		/// <param name="hotTracking">Indiates whether hot tracking is true.</param>
		/// <param name="customArea">Custom area.</param>
		/// <returns>Whether an appearance was successfully retrieved.</returns>
        public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
        {
			// The control gets the first chance to resolve the appearance; if it succeeds, nothing
			// further is applied.
			UltraScheduleControlBase scheduleControlBase = this.owner as UltraScheduleControlBase;
			if ( scheduleControlBase != null )
			{
				bool success = scheduleControlBase.ResolveEmbeddableEditorAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
				if ( success )
					return true;
			}

			// Only the default and text areas take the activity's appearance; every other area
			// falls through to the base class.
			if ( area == EmbeddableEditorArea.Default || area == EmbeddableEditorArea.Text )
			{
                IEditableActivity item = ownerContext as IEditableActivity;
				// In these areas a non-activity context returns false without calling the base
				// class.
				if (item == null)
					return false;

                item.ResolveAppearance( owner, ref appearance, ref requestedProps );
            
				// Do not propagate the image class to the editor element
				appearance.Image = null;
				requestedProps = requestedProps & ~AppearancePropFlags.Image;

				// Outside edit mode the editor background is transparent so the activity's own
				// drawing shows through. Clearing the flag marks BackColorAlpha as settled, so
				// later resolution does not replace it.
				if ( !this.owner.IsActivityInEditMode(item) )
				{
					appearance.BackColorAlpha = Alpha.Transparent;
					requestedProps = requestedProps & ~AppearancePropFlags.BackColorAlpha;
				}

                return true;
            }
            
            return base.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
        }
        #endregion // ResolveAppearance

        #region ShouldDrawFocus
        /// <summary>
        /// Indicates whether the embeddable editor element associated with the activity about to be drawn should 
        /// draw using the active appearance in order to indicate that it has focus.
        /// </summary>
        /// <param name="ownerContext">Context object containing info about 
        /// current owner element.</param>
        /// <returns>A bool indicating whether the edit element should draw using the active appearance.</returns>
        public override bool ShouldDrawFocus( object ownerContext )
        {
            // The focus (active) appearance is never used.
            return false;
       }
        #endregion ShouldDrawFocus	

        #region IsMultiLine
        /// <summary>
        /// Indicates whether assigned text wraps across multiple lines.
        /// </summary>
        /// <param name="ownerContext">Context object containing info about 
        /// current owner element.</param>
        /// <returns>True if the text spans multiple lines.</returns>
        public override bool IsMultiLine(object ownerContext)
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			if (item == null)
				return false;

			return this.owner.IsActivityMultiline( item );
		}
        #endregion //IsMultiline

        #region IsReadOnly
        /// <summary>
        /// Indicates whether the assigned text is read-only.
        /// </summary>
        /// <param name="ownerContext">Context object containing info about 
        /// current owner element.</param>
        /// <returns>True if the text is read-only.</returns>
        public override bool IsReadOnly(object ownerContext)
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			if (item == null)
				return false;
            
			return item.IsReadOnly;
		}
        #endregion //IsReadOnly

        #region GetBorderStyle
        /// <summary>
        /// Returns the borderstyle to use for this embeddable editor element
        /// </summary>
        /// <param name="ownerContext">Context object containing info about 
        /// current owner element.</param>
        /// <param name="borderStyle">Border style (out param).</param>
        /// <returns>True, since a border style is always provided.</returns>
        public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
        {
            // Always reports no border; the activity draws its own frame.
            borderStyle = UIElementBorderStyle.None;
            return true;
		}
        #endregion //GetBorderStyle

        #region UseDefaultEditorCursor

        /// <summary>
        /// Determines whether to use the default cursor set on the embeddable editor element
        /// </summary>
        public override bool UseDefaultEditorCursor( object ownerContext ) 
        {
            // The editor's default cursor is not used.
            return false;
        }

        #endregion // UseDefaultEditorCursor

        #region EnterEditModeOnClick

        /// <summary>
        /// Called to determine whether to enter edit mode when the user clicks on the embeddable editor element
        /// </summary>
        public override bool EnterEditModeOnClick( object ownerContext )
        {
            // A click never enters edit mode by itself; OnEditorMouseDown decides instead.
            return false;
        }

        #endregion // EnterEditModeOnClick

        #region OnLeaveEditor

        /// <summary>
        /// Called when the editor loses focus. Exits edit mode if the owner is in edit mode.
        /// </summary>
        /// <param name="editor">The editor being left.</param>
        public override void OnLeaveEditor( EmbeddableEditorBase editor )
        {
            // Does nothing unless the owner is currently in edit mode.
            if ( this.owner.IsInEditMode )
                this.owner.ExitEditMode( false, true );
        }

        #endregion // OnLeaveEditor

        #region OnEditorMouseDown

        /// <summary>
        /// Called when the mouse is pressed on the embeddable editor element.
        /// </summary>
        /// <param name="embeddableElem">The embeddable element that was clicked.</param>
        /// <param name="e">The mouse down event arguments.</param>
        public override void OnEditorMouseDown( EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e )
        {
            // By default the message passes through and the parent element is told about it.
            e.EatMessage = false;
            e.NotifyParentElement = true;

            if ( embeddableElem != null )
            {
                IEditableActivity item = embeddableElem.OwnerContext as IEditableActivity;

                // When IsButton is set and the activity is not already being edited, editing
                // begins on it. The parent is then not notified, so the same press is not handled
                // twice.
                if ( e.IsButton && item != null && !this.owner.IsActivityInEditMode( item ) )
                {
                    this.owner.EnterEditModeOnActivity( item, embeddableElem );
                    e.NotifyParentElement = false;
                }

                // Presses on the editor's own button element are consumed.
                if ( e.ElementType == EmbeddableClickEventArgs.EmbeddableElementType.Button )
                    e.EatMessage = true;
            }
        }

        #endregion // OnEditorMouseDown

        #region OnEditorDoubleClick

        /// <summary>
        /// Called when the embeddable editor element is double clicked.
        /// </summary>
        /// <param name="embeddableElem">The embeddable element that was double clicked.</param>
        /// <param name="e">The click event arguments.</param>
        public override void OnEditorDoubleClick( EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e )
        {
            // While the element is in edit mode the double click stays with the editor and is not
            // reported to the owner.
            if ( embeddableElem == null || embeddableElem.IsInEditMode )
                return;

            IEditableActivity item = embeddableElem.OwnerContext as IEditableActivity;
            if ( item == null )
                return;

            this.owner.OnActivityDoubleClick( item );
        }

        #endregion // OnEditorDoubleClick

        #region ShowHotkeyPrefix

        /// <summary>
        /// Called to determine whether we should call UltraIMEMethods.ProcessMnemonic on mouse down.
        /// </summary>
        public override bool ShowHotkeyPrefix( object ownerContext )
        {
            return false;
        }

        #endregion // ShowHotkeyPrefix

        #region IsKeyMapped

        /// <summary>
        /// Called to check if the specified key should be used as an hotkey for processing.
        /// For example, this method is called to check if the user wants to keep the the 
        /// control's focus so that they can navigate to the next control by using the TAB key.
        /// </summary>
        /// <param name="keyData">The key to check.</param>
        /// <param name="element">The embeddable element.</param>
        /// <returns>True if the key is mapped by the owner.</returns>
        public override bool IsKeyMapped( System.Windows.Forms.Keys keyData, EmbeddableUIElementBase element ) 
        {
				// Which keys are mapped is decided entirely by the owner; the element is not
				// consulted.
				return this.owner.IsKeyMapped( keyData );
        }

        #endregion //IsKeyMapped

        #region GetEditorContext
        
        /// <summary>
        /// This method is called to retrieve the user specified context value atributed to the element.
        /// This context is a context for the embeddable editor element and is not some arbitrary context
        /// for the object which owns the context object passed in.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The editor context of the activity.</returns>
        public override object GetEditorContext( object ownerContext ) 
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			// The editor context is stored on the activity, so it stays with that activity rather
			// than with the element.
			if ( null != item )
				return item.EditorContext;

            return null;
        }
        #endregion // GetEditorContext

        #region SetEditorContext

        /// <summary>
        /// Sets the context object for the associated embeddable editor element.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <param name="editorContext">The editor context to store.</param>
        public override void SetEditorContext( object ownerContext, object editorContext ) 
        {
			IEditableActivity item = ownerContext as IEditableActivity;
			if ( null != item )
				item.EditorContext = editorContext;
        }
        #endregion // SetEditorContext

        #region OnEditorBeforeEnterEditMode

		/// <summary>
		/// Called before the editor enters edit mode; returns false to cancel.
		/// </summary>
		/// <param name="editor">The editor about to enter edit mode.</param>
		/// <param name="element">The embeddable element being edited.</param>
		/// <returns>True to allow entering edit mode.</returns>
		protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, Infragistics.Win.EmbeddableUIElementBase element)
		{
			// Editors that cannot edit strings are refused, because the edited value is the
			// activity's text.
			if ( !editor.CanEditType( typeof (string) ) )
				return false;

			IEditableActivity item = element.OwnerContext as IEditableActivity;
			if ( item == null )
				return false;

			// The owner has the final say and can still cancel entering edit mode.
			return this.owner.OnEditorBeforeEnterEditMode( editor, item );
		}
		#endregion // OnEditorBeforeEnterEditMode

        #region GetCachedGraphics

		/// <summary>
		/// Optional, returns a graphics object measure text. We use this for elements that are in the main layout, 
		/// but should be measuring as if they are as drawn on the print layout.
		/// </summary>
		/// <param name="ownerContext">The owner context.</param>
		/// <returns>The graphics object to use for measuring.</returns>
		public override Graphics GetCachedGraphics( object ownerContext )
        {
			// While printing, text is measured with the print document's graphics so that the
			// layout matches printed output.
			UltraScheduleControlBase grid = this.owner as UltraScheduleControlBase;
			if ( grid != null && grid.IsPrint )
				return grid.PrintDocument.GetMeasurementGraphics( );

            return base.GetCachedGraphics( ownerContext );
        }

        #endregion // GetCachedGraphics

        #region ReleaseCachedGraphics

		/// <summary>
		/// Releases g passed in the GetCachedGraphics.
		/// </summary>
		/// <param name="g">The graphics object to release.</param>
		public override void ReleaseCachedGraphics( System.Drawing.Graphics g )
        {
			UltraScheduleControlBase grid = this.owner as UltraScheduleControlBase;
			// Must mirror GetCachedGraphics: while printing, the graphics came from the print
			// document, so it is not handed back to the base class.
			if ( grid != null && grid.IsPrint )
				return;
			
            base.ReleaseCachedGraphics( g );
        }

        #endregion // ReleaseCachedGraphics

		#region GetScrollBarLook

		/// <summary>
		/// Overridden. Returns the ScrollBarLook to use for any appearance settings on the scroll bars 
		/// in the editor element. This only applies to editor elements that have embedded scrollbars.
		/// </summary>
		/// <param name="ownerContext">The owner context object passed in to ResolveAppearance.</param>
		/// <returns>The ScrollBarLook of the control's calendar look.</returns>
		public override ScrollBarLook GetScrollBarLook(object ownerContext)
		{
			UltraScheduleControlBase grid = this.owner as UltraScheduleControlBase;
			if ( grid == null )
				return null;

			// Scroll bars in the editor take the calendar look's settings. Null when the owner is
			// not a schedule control.
			return grid.CalendarLook.ScrollBarLook;
		}
		#endregion // GetScrollBarLook

		#region GetSpellChecker

		/// <summary>
		/// Overridden. Returns the SpellChecker to use. Typically this is looked up off some object in the multi cell ui 
		/// element's chain of ancestors. If no spell checker is found then null should be returned.
		/// </summary>
		/// <param name="ownerContext">The owner context object passed in to ResolveAppearance.</param>
		/// <returns>The spell checker for the activity, or null.</returns>
		public override IUltraSpellChecker GetSpellChecker( object ownerContext )
		{
			IEditableActivity item = ownerContext as IEditableActivity;
			if ( item == null )
				return null;

			// The spell checker is chosen per activity by the owner; null means no spell checking.
			return this.owner.GetSpellChecker( item );
		}
		#endregion // GetSpellChecker

        #region GetDisplayStyle
        /// <summary>
        /// Retrieves the display style for the element.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The display style to use.</returns>
        public override EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
        {
            // A fixed display style, regardless of context.
            return EmbeddableElementDisplayStyle.VisualStudio2005;
        }
        #endregion // GetDisplayStyle


		#region DesignMode

		/// <summary>
		/// Gets/Sets the design mode in which the embeddable editor element is currently being used.
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				UltraScheduleControlBase base_ = this.owner as UltraScheduleControlBase;
				// Requires the owner to be an UltraScheduleControlBase; any other owner throws
				// NullReferenceException here.
				return base_.IsDesignMode;
			}
		}

		#endregion // DesignMode

        #region GetEditor

        /// <summary>
        /// Returns the editor to use for the specified owner context.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The editor for the activity, or null.</returns>
        public override EmbeddableEditorBase GetEditor( object ownerContext ) 
        {
            IEditableActivity item = ownerContext as IEditableActivity;
            if ( item == null )
                return null;

            return this.owner.GetEditor( item );
        }

        #endregion // GetEditor

        #region GetEditorElement

        /// <summary>
        /// Called to retrieve the embeddable editor element associated with the specified owner context.
        /// </summary>
        /// <param name="ownerContext">The owner context.</param>
        /// <returns>The embeddable editor element, or null if none is found.</returns>
        public override EmbeddableUIElementBase GetEditorElement( object ownerContext ) 
        {			
            // Requires the owner to implement IUltraControlElement; the result is dereferenced
            // without a check.
            IUltraControlElement ice = this.owner as IUltraControlElement;

            UIElement fragment = ice.MainUIElement;

            // No main element means there is nothing to search.
            if ( fragment == null )
                return null;   

            // Searches for the descendant whose context matches the activity; returns null when
            // none matches.
            EmbeddableUIElementBase embeddableElem = fragment.GetDescendant( typeof(EmbeddableUIElementBase), ownerContext ) as EmbeddableUIElementBase;

            return embeddableElem;
        }

        #endregion // GetEditorElement
    }
	#endregion // UltraScheduleControlBaseEmbeddableEditorOwner
}
