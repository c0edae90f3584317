using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;

using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.CalendarCombo
{
	#region CalendarComboEditorUIElement
    /// <summary>
    /// UI Element for a embeddable editor for ultra time editor.
    /// </summary>
    public class  CalendarComboEditorUIElement : Infragistics.Win.EmbeddableUIElementBase, Infragistics.Win.ISupportsActiveBorders
    {
        /// <summary>
        /// Created lazily on first layout and then reused, so the same child instances survive each
        /// re-layout.
        /// </summary>
        private CalendarDropDownButtonUIElement dropButtonElement = null;
        private SpinButtonUIElement spinUIElement = null;
		private EditorWithTextUIElement editElement = null;

		/// <summary>
		/// Set only while PositionChildElements runs, so OnBeforeDraw does not dirty the children
		/// in the middle of a layout pass.
		/// </summary>
		private bool inPositionChildElements = false;
        
        #region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parentElement">Parent UI Element</param>
		/// <param name="owner">Owner of the embeddable editor.</param>
		/// <param name="editor">Editor that generates this element.</param>
		/// <param name="ownerContext">The context object for the editor's owner</param>
		/// <param name="includeEditElements">True if the element should include descendant elements for the values displayed inthe element.</param>
		/// <param name="reserveSpaceForEditElements">True if the element should reserve space oin the UI Element for the descendant edit elements.</param>
		/// <param name="drawOuterBorders">True is the element should draw the outer borders.</param>
		/// <param name="isToolTip">True if the element is for a tooltip.</param>
		public CalendarComboEditorUIElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool	includeEditElements,
			bool	reserveSpaceForEditElements,
			bool	drawOuterBorders,
			bool	isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {

        }                       
        #endregion Constructor

        #region PositionChildElements

		/// <summary>
		/// Positions child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The try/finally makes sure the layout flag is reset even when positioning throws,
			// otherwise the children would never be re-dirtied before drawing again.
			try
			{
				this.inPositionChildElements = true;

				// Clear out the child elements.
				//
				this.ChildElements.Clear();

				// Layout works inside the resolved borders, so every child rectangle is carved
				// from this one rectangle from the right edge inward.
				Rectangle r = this.RectInsideBorders;

                EmbeddableElementDisplayStyle	resolvedDisplayStyle = 
					this.Owner.GetDisplayStyle( this.OwnerContext );

                // Position child elements.
                //
				if ( !this.IncludeEditElements )
				{
                    // With no edit elements, the text area is still narrowed by the button widths
                    // so that tooltip text lines up with the in-place editor.
                    if ( this.ReserveSpaceForEditElements )
					{
						// This element is for a tooltip. Just reserve space for the button elements
                        int scroll = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;

                        // The spin buttons take a second scroll-bar width. For example, with a
                        // 17-pixel width and spin buttons visible, 34 pixels are removed from the
                        // right.
                        if ( this.CalendarComboEditor.CalendarComboControl.SpinButtonsVisible )
                            scroll += System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                        
                            r = new Rectangle( r.Left, r.Top, r.Width - scroll, r.Height);
					}
				}
				else
				{
					// The drop-down button is always placed at the far right, and the spin button
					// is placed to its left.
					CalendarDropDownButtonUIElement	dropButtonElement = this.DropDownButtonElement;

					// The width depends on the display style, so the buttons size themselves to
					// match the look in use.
					int	 buttonWidth = EditorWithTextBaseDropDownButtonUIElement.GetButtonWidth( resolvedDisplayStyle, this );

					Point	buttonPoint = new Point( r.Right - buttonWidth, r.Top );

					dropButtonElement.Rect = new Rectangle( buttonPoint, new Size( buttonWidth, r.Height ) );

					// The text area gives up the button width, so the text never runs under the
					// button.
					r.Width -= buttonWidth;

					bool isReadOnly	 = this.Owner.IsReadOnly( this.OwnerContext );
					bool isDisabled  = !this.Owner.IsEnabled( this.OwnerContext );

					// Read-only still leaves the drop-down enabled; only a disabled owner turns it
					// off. The spin button below is off in both cases.
					dropButtonElement.Enabled = !isDisabled;

					this.ChildElements.Add( dropButtonElement );

                    if (CalendarComboEditor.CalendarComboControl.SpinButtonsVisible)
                    {
                        // Setup the spin button
                        SpinButtonUIElement spinElement = this.SpinElement;
                        // With touch metrics on, the spin button is twice the drop-down width. For
                        // example, with an 18-pixel button it is 36 pixels wide, placed at Right -
                        // 18 - 36.
                        int spinButtonWidth = this.AreTouchMetricsEnabled ? 2 * buttonWidth : buttonWidth;

                        // The offset moves the shared point left from the drop-down's left edge,
                        // so the spin button sits directly beside it.
                        buttonPoint.Offset(-spinButtonWidth, 0);

                        spinElement.Rect = new Rectangle(buttonPoint.X, buttonPoint.Y, spinButtonWidth, dropButtonElement.Rect.Size.Height);

                        r.Width -= spinButtonWidth;

                        spinElement.Enabled = !isReadOnly && !isDisabled;

                        this.ChildElements.Add(spinElement);
                    }

                    
				} 

				// The text element is initialized again on every layout, because the owner, editor
				// or context may have changed since it was created.
				EditorWithTextUIElement textElement = this.EditElement;

                this.editElement.Initialize( this.Owner, this.Editor, this.OwnerContext, true, false, false, false );

				// The text element gets whatever is left of r after the buttons, or the narrowed
				// rectangle in the tooltip case.
				textElement.Rect = r;

				this.ChildElements.Add( textElement );


			}
			finally
			{
				this.inPositionChildElements = false;
			}
		}

        #endregion PositionChildElements
        #region RectInsideBorders


        /// <summary>
		/// Returns the rectangle in which the text when in non-edit mode can be display.
		/// </summary>
		public override System.Drawing.Rectangle RectInsideBorders
		{
			get
			{
				EmbeddableElementDisplayStyle	resolvedDisplayStyle = 
					this.Owner.GetDisplayStyle( this.OwnerContext );

                // Without outer borders nothing is inset, and the whole element rectangle is
                // usable.
                if ( !this.DrawOuterBorders )
                    return this.Rect;

                // The inset follows the display style: 2 pixels on every side for Office2000, 1
                // pixel for the flat Office styles, and the base rule for any other style.
                switch( resolvedDisplayStyle )
                {
                    case EmbeddableElementDisplayStyle.Office2000:
                    {
                        Rectangle r = this.Rect;

                        r.Inflate( -2, -2 );

                        return r;
                    }
                    case EmbeddableElementDisplayStyle.OfficeXP:
                    case EmbeddableElementDisplayStyle.Office2003:
                    case EmbeddableElementDisplayStyle.Office2007:
                    {
                        Rectangle r = this.Rect;

                        r.Inflate( -1, -1 );

                        return r;
			        }
                }

				return base.RectInsideBorders;
			}
		}
        #endregion RectInsideBorders
        #region OnBeforeDraw

		/// <summary>
		/// Called when the element is about to draw. Return true to force the element and its children to re-position before drawing.
		/// </summary>
		protected override void OnBeforeDraw()
		{
			// Force the child elements to re-position. This is required when doing a print preview of properties (and
			// therefore the spin button embedded editors) and a print preview draw is done separately for entire print area
			// and each other the cells.
			//
			if ( !this.inPositionChildElements )
				this.DirtyChildElements( false );

			base.OnBeforeDraw ();
		}
        #endregion OnBeforeDraw
        #region InitAppearance

        /// <summary>
        /// Called to resolve the appearance composited for particular element.
        /// </summary>
        /// <param name="appearance">Appearance object being resolved.</param>
        /// <param name="requestedProps">The properties requested.</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The validation error appearance is merged first, so it takes precedence over the
			// owner and display-style values that fill the remaining properties.
			Infragistics.Win.ValidatorManager.MergeErrorAppearance( this, ref appearance, ref requestedProps );

			this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps, this.IsHotTracking );
			
            this.MergeDisplayStyleAppearance( ref appearance, ref requestedProps );
		}
        #endregion InitAppearance
        #region OnMouseDown

        /// <summary>
    	/// Called when a mouse-down action occurs.
    	/// </summary>
    	/// <param name="e">The event args.</param>
    	/// <param name="adjustableArea">True if the mouse down needs to adjust the mouse cursor appropriately.</param>
    	/// <param name="captureMouseForElement">An object that can be used to capture the mouse.</param>
    	/// <returns>True if processing should end now.</returns>
    	protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
    	{
            // The mouse-down event is raised before any enabled check, so listeners see clicks
            // even on a disabled control.
            this.RaiseMouseDownEvent(this, e, false);

            if ( !this.Owner.IsEnabled(this.OwnerContext))
			    return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        
            if ( e.Button == MouseButtons.Left )
            {
                // A left click enters edit mode only when the owner allows it.
                // EnterEditModeOnClick always returns true for this owner.
                if ( !this.Editor.IsInEditMode )
                {
                    if ( this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
                        this.Editor.EnterEditMode( this );
                }

                // If edit mode still did not start, returning false stops the base class from
                // handling a click that the editor is not ready for.
                if ( !this.Editor.IsInEditMode )
			        return false;
            }

    		return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);
        }
        #endregion OnMouseDown
        #region OnMouseEnter

        /// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
        protected override void OnMouseEnter()
        {
            base.OnMouseEnter();

            // Re-layout on mouse enter and leave lets the children pick up hot-tracking appearance
            // changes.
            this.DirtyChildElements();
        }
        #endregion OnMouseEnter
        #region OnMouseLeave

        /// <summary>
        /// Called when the mouse leaves the element.
        /// </summary>
        protected override void OnMouseLeave()
        {
            base.OnMouseLeave();

            this.DirtyChildElements();
        }
        #endregion OnMouseLeave

        #region Internal Properties

        internal CalendarComboEditor CalendarComboEditor
        {
            get { return this.Editor as CalendarComboEditor; }
        }
        
        internal CalendarDropDownButtonUIElement DropDownButtonElement
		{
			get
			{
				if ( this.dropButtonElement == null )
				{
					this.dropButtonElement = new CalendarDropDownButtonUIElement( this );
				}

				return this.dropButtonElement;
			}
		}

        internal SpinButtonUIElement SpinElement
        {
            get
            {
                if ( this.spinUIElement == null)
                    this.spinUIElement = new SpinButtonUIElement(this, 100, 750);

                return spinUIElement;
            }
        }
        internal EditorWithTextUIElement EditElement
        {
            get
            {
                if ( this.editElement == null)
                    this.editElement = new EditorWithTextUIElement(this, this.Owner, this.Editor, this.OwnerContext, true, false, false, false );

                return editElement;
            }
        }

        internal System.Windows.Forms.Control OwnerControl
        {
            get { return this.Owner.GetControl( this.OwnerContext ); }
        }
        #endregion

        #region IsInEditMode
         
        /// <summary>
        /// Returns true if the associated editor is in edit mode and the mask manipulator is initialized based on this element.
        /// </summary>
        public override bool IsInEditMode
        {
            get
            {
                // Both checks are needed: the editor can be in edit mode on behalf of a different
                // element.
                return this.Editor.IsInEditMode && this.Editor.ElementBeingEdited == this;
            }
        }
        #endregion IsInEditMode
        #region IsDataFullyVisible

        /// <summary>
        /// Returns true if the data that would normally be fully visible when drawn. This is used when returning the
        /// display text to the grid's CellDisplayTextRequested event.
        /// </summary>
        public override bool IsDataFullyVisible
		{
			get
			{
				EditorWithTextUIElement textElement = 
					this.GetDescendant( typeof( EditorWithTextUIElement ) ) as EditorWithTextUIElement;

				// If the text element has not been created yet, the data is reported as not fully
				// visible.
				return textElement == null ? false : textElement.IsDataFullyVisible;
			}
		}          
        #endregion IsDataFullyVisible
		#region DrawTheme
		/// <summary>
		/// Returns true if the border area of the element should be drawn using themes.
		/// </summary>
		/// <returns>Returns false if the element should be drawn without themes instead. This affects
		/// the visual style of the control.</returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			UltraControlBase uctl = drawParams.ControlElement.Control as UltraControlBase;

			// Themes are used only when the hosting control is an UltraControlBase that resolves
			// to OS themes, draws outer borders, and uses the Standard display style.
			if ( null == uctl || !uctl.UseOsThemesResolved )
				return false;

			// If outer borders are not to be drawn, then return nothing.
			//
			if ( !this.DrawOuterBorders )
				return false;

			// Since Office 2003 and Windows display styles don't respect themes, don't use themes
			// if the display style is Office 2003 or Windows.
			// 
			if ( EmbeddableElementDisplayStyle.Standard != this.Owner.GetDisplayStyle( this.OwnerContext ) )
				return false;

			ThemedEdit.EditState normalState = ThemedEdit.EditState.Normal;
            
			// Disabled is checked after read-only, so a control that is both is drawn as disabled.
			if ( this.Owner.IsReadOnly( this.OwnerContext ) )
				normalState = ThemedEdit.EditState.ReadOnly;

			if ( !this.Owner.IsEnabled( this.OwnerContext ) )
				normalState = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea( normalState, ref drawParams, this.Rect, drawParams.InvalidRect );
		}
		#endregion // DrawTheme

		/// <summary>
		/// Border style of the element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// The setter is empty: the border style is always calculated from the editor, and
				// any assigned value is ignored.
				return EditorWithText.CalculateBorderStyle( this );
			}

			set
			{
			}
		}

		#region ISupportsActiveBorders implementation
        //
        // The tooltip's border is drawn as 3D even if it's supposed to be Office2003 style.
        // We need to implement ISupportsActiveBorders for the tool tip item to actually
        // look the way it's supposed to. Otherwise the border looks as 3D regardless of
        // the contol's border style. In addition it also does not draw the etching around
        // the tooltip.
        //
        EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
        {
            get { return this.Owner.GetDisplayStyle(this.OwnerContext); }
        }

        bool ISupportsActiveBorders.IsMouseOver
        {
            get { return this.IsMouseOverElement; }
        }

        Color ISupportsActiveBorders.BackColor
        {
            get
            {
                // Only BackColor is requested, so the full appearance chain runs just for that one
                // property.
                AppearanceData appData = new AppearanceData();
                AppearancePropFlags flag = AppearancePropFlags.BackColor;
                this.InitAppearance(ref appData, ref flag);
                return appData.BackColor;
            }
        }

        void ISupportsActiveBorders.ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState)
        {
            EmbeddableEditorOwnerBase owner = this.Owner;
            object ownerContext = this.OwnerContext;
            // The resolution order decides whether the app-style role is applied before the
            // owner's appearance, after it, or at both points.
            ResolutionOrderInfo resolutionOrderInfo = ComponentRole.GetResolutionOrderInfo(owner.GetComponentRole(ownerContext));

            if (null != role && resolutionOrderInfo.UseStyleBefore)
                role.ResolveAppearance(ref appData, ref requestedProps, roleState);

            bool drewAppearance = owner.ResolveAppearance(ownerContext, ref appData, ref requestedProps,
                EmbeddableEditorArea.DateTime, this.IsHotTracking);

            if (null != role && resolutionOrderInfo.UseStyleAfter)
                role.ResolveAppearance(ref appData, ref requestedProps, roleState);

            // System defaults are used only when the owner resolved nothing for this area.
            if (!drewAppearance)
                this.ApplyDefaultButtonAppearance(ref appData, ref requestedProps);
        }

        internal void ApplyDefaultButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
        {
            // Each default fills a property only if it was requested and not already set, then
            // clears that flag so later resolvers leave it alone.
            if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
                false == appData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
            {
                appData.BackColor = System.Drawing.SystemColors.Control;

                // Remove BackColor flag from the requested properties.
                requestedProps &= ~AppearancePropFlags.BackColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.ForeColor) &&
                false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
            {
                appData.ForeColor = System.Drawing.SystemColors.WindowText;

                // Remove ForeColor flag from the requested properties.
                requestedProps &= ~AppearancePropFlags.ForeColor;
            }

            if (0 != (requestedProps & AppearancePropFlags.BackColorDisabled) &&
                false == appData.HasPropertyBeenSet(AppearancePropFlags.BackColorDisabled))
            {
                appData.BackColorDisabled = System.Drawing.SystemColors.Control;

                // Remove BackColorDisabled flag from the requested properties.
                requestedProps &= ~AppearancePropFlags.BackColorDisabled;
            }

            if (0 != (requestedProps & AppearancePropFlags.ForeColorDisabled) &&
                false == appData.HasPropertyBeenSet(AppearancePropFlags.ForeColorDisabled))
            {
                appData.ForeColorDisabled = System.Drawing.SystemColors.ControlDark;

                // Remove ForeColorDisabled flag from the requested properties.
                requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
            }
        }
        #endregion // ISupportsActiveBorders implementation
    }
	#endregion CalendarComboEditorUIElement
}
