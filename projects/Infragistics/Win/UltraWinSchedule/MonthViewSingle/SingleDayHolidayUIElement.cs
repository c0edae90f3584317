using System;
using System.Drawing;
using Infragistics.Win;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{

	/// <summary>
	/// UI element representing a Holiday to be displayed in a SingleDay Month View.
	/// </summary>
	public class SingleDayHolidayUIElement : HolidayUIElement
	{
		private AccessibleObject accessibleObject;

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent Element.</param>
		/// <param name="holiday">Holiday instance being shown.</param>
		public SingleDayHolidayUIElement( UIElement parent, Holiday holiday ) : base( parent, holiday )
		{
		}
		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear the prior childElementsCollection if there is one
			if (this.childElementsCollection != null)
				this.childElementsCollection.Clear();

			// Add child elements
			this.AddChildUIElements();
		}

		/// <summary>
		/// Builds an optional image child and always a text child from the resolved holiday
		/// appearance; the text rect is narrowed so it does not overlap the image.
		/// </summary>
		private void AddChildUIElements()
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;

			AppearanceData appearance = new AppearanceData();


			AppearancePropFlags requestedProps = 0;
			requestedProps = AppearancePropFlags.AllRender;

			// All render properties are requested, so image, font and alignment all come back
			// resolved for this holiday.
			control.ResolveHolidayAppearance( this.Holiday, ref appearance, ref requestedProps );

			// Create child ImageUIElements and TextUIElement.
			//
			ImageUIElement imageElement = null;
			if ( appearance.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				Image image = (Image)appearance.Image;

				if ( null != image )
				{
					imageElement = new ImageUIElement( this, image );

					// imageElement stays null when the appearance has an Image flag but the image
					// object is null, and then no image child is added.
					this.ChildElements.Add( imageElement );

					// Set the ContentArea and Rect for the child ImageUIElement.
					//
					control.AlignImageUIElement( imageElement, control.ConvertHAlignVAlignToContentAlignment( appearance.ImageHAlign, appearance.ImageVAlign ) );
				}
			}

			Font font = control.Font;
			Font tempFont = null;

			if ( appearance.HasFontData )
			{
				// CreateFont may return a new Font; it is tracked in tempFont so it can be
				// disposed once layout is done.
				tempFont = appearance.CreateFont( font );

				if ( null != tempFont )
					font = tempFont;
			}

			// Only the first line of the name is displayed, but the full name is measured below.
			TextUIElement textElement = new TextUIElement( this, UltraScheduleControlBase.GetFirstLineOfString(this.Holiday.Name) );

			Size textSize = control.MeasureString( this.Holiday.Name, this.Holiday );
			// When the name does not fit between the padding on both sides, alignment is forced to
			// Left so the start of the name stays visible. For example, with a width of 100 and
			// HolidayPadding of 4, any text 92 or wider is left-aligned.
			if ( textSize.Width >= this.Rect.Width - control.HolidayPadding * 2 )
				appearance.TextHAlign = HAlign.Left;

			if ( null == imageElement )
				textElement.Rect = this.RectInsideBorders;
			else
			{
				// Adjust the Rect of the TextUIElement so that it doesn't overlap with the
				// imageUIElement.
				//
				int left = this.RectInsideBorders.Left;
				int top = this.RectInsideBorders.Top;
				int width = this.RectInsideBorders.Width;
				int height = this.RectInsideBorders.Height;

				// Text space is reduced only for a Left or Right aligned image; a centered image
				// keeps the full rect, so the text may draw over it.
				if ( HAlign.Left == appearance.ImageHAlign )
				{
					// A left image pushes the text start right by the image width and shortens it
					// by the same amount, so the right edge stays fixed.
					left += imageElement.Rect.Width;
					width -= imageElement.Rect.Width;
				}
				else if ( HAlign.Right == appearance.ImageHAlign )
					width -= imageElement.Rect.Width;

				textElement.Rect = new Rectangle( left, top, width, height );
			}

			this.ChildElements.Add( textElement );

			// Dispose off tempFont.
			if ( null != tempFont )
				tempFont.Dispose( );
		}
	
		#endregion // PositionChildElements

		#region Accessibility

		#region IsAccessibleElement

		/// <summary>
		/// Specifies whether the element has accessibility information.
		/// </summary>
		public override bool IsAccessibleElement
		{
			get { return true; }
		}

		#endregion // IsAccessibleElement

		#region AccessibilityInstance

		/// <summary>
		/// Returns the UI Element's AccessibilityObject.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get { 
				
                // Created once and cached, so screen readers see the same object on every request.
                if ( this.accessibleObject == null )
				{
					UltraMonthViewSingle monthViewSingle = this.Control as UltraMonthViewSingle;
					if ( null != monthViewSingle )
						this.accessibleObject = monthViewSingle.CreateAccessibilityInstance( this );
					else
						this.accessibleObject = new SingleDayHolidayAccessibleObject( this ).AccessibleObject;
				}
				return this.accessibleObject;
			}
		}
		#endregion // AccessibilityInstance

		#region SingleDayHolidayAccessibleObject Class

		/// <summary>
		/// Accessible object for SingleDayHoliday UIElement.
		/// </summary>
		public class SingleDayHolidayAccessibleObject : AccessibleObjectWrapper
		{
			SingleDayHolidayUIElement singleDayHolidayUIElement;

			// Constructor
			#region Constructor

			/// <summary>
			/// Initializes the class with the SingleDayHolidayUIElement
			/// </summary>
			/// <param name="singleDayHolidayUIElement">The SingleDayHolidayUIElement which this accesbile object represents</param>
			public SingleDayHolidayAccessibleObject( SingleDayHolidayUIElement singleDayHolidayUIElement)
			{
				if ( singleDayHolidayUIElement == null )
					throw new ArgumentNullException("singleDayHolidayUIElement");

				this.singleDayHolidayUIElement = singleDayHolidayUIElement;
			}
			#endregion Constructor

			// Overrides for AccessibilityObject Object
			#region Bounds

			/// <summary>
			/// Gets the bounds
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get 
				{					
					Control control = this.singleDayHolidayUIElement.Control;

					// Screen coordinates need a window handle; without one the bounds are empty,
					// and State then reports Offscreen.
					if ( control == null	|| !control.IsHandleCreated )
						return Rectangle.Empty;
					
					return control.RectangleToScreen( this.singleDayHolidayUIElement.ClipRect );
				}
			}


			#endregion

			#region GetChild

			/// <summary>
			/// Gets the child accessible object based on the specified index
			/// </summary>
			/// <param name="index">The index of the child object that is to be obtained</param>
			/// <returns>Returns a AccessibilityObject</returns>
			public override AccessibleObject GetChild(int index)
			{				
				return null;		
			}

			#endregion

			#region GetChildCount

			/// <summary>
			/// Returns the count of the child acc. objects
			/// </summary>
			/// <returns>Returns 0</returns>
			public override int GetChildCount()
			{
				// SingleDayHoliday is a just text element. So return 0.
				return 0;
			}

			#endregion

			#region GetMarshallingControl

			/// <summary>
			/// Overriden. Returns the control which is an ancestor of this element. This control is used in the
			/// invoke methods. This is required because invole methods cannot be invoked on elements directly since 
			/// they are not windows controls which implement the ISynchronizeInvoke interface.
			/// </summary>
			/// <returns>Returns the control which is an ancestor of this element</returns>
			protected override Control GetMarshallingControl()                       
			{
				// return the control associated with the singleDayHolidayUIElement
				return singleDayHolidayUIElement.Control;				
			}


			#endregion

			#region GetSelected

			/// <summary>
			/// Gets the accessibility objects which are currently selected within the single-day holiday.
			/// </summary>			
			public override AccessibleObject GetSelected()
			{
				// Reports itself as the selection only when its own state includes Selected;
				// otherwise there is no selection.
				if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}

			
			#endregion

			#region Name

			/// <summary>
			/// Overridden. Returns the name of the element.
			/// </summary>
			public override string Name
			{
				get
				{
					// A name assigned through the setter takes priority over the generated
					// "Holiday:" text.
					string name = base.Name;

					if ( name != null && name.Length > 0 )
						return name;

					System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
					stringBuilder.Append( "Holiday: " );
					stringBuilder.Append( this.singleDayHolidayUIElement.Holiday.Name );
					// Instead of reading date, put a new line.
					stringBuilder.Append( System.Environment.NewLine );
					// StartDate is formatted using the current culture's long date pattern.
					stringBuilder.Append( this.singleDayHolidayUIElement.Holiday.StartDate.ToLongDateString() );							
					
					return stringBuilder.ToString();
				}
				set
				{
					base.Name = value;
				}
			}
			

			#endregion

			#region Navigate

			/// <summary>
			/// Navigates to another object. This method is called by an Accessible Client to navigate between 
			/// objects in a container. Objects in a container can have a 'flow' property which specifies the direction
			/// in which the child objects are laid out. For example a toolbar control would have the flow of its children
			/// as 'left to right'.
			/// </summary>
			/// <param name="navdir">An AccessibleNavigation enumeration, which specifies the object to retrieve relative to
			/// the object.</param>
			/// <returns>The object that the navdir param specifies.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// Navigation is worked out against the nearest day ancestor that implements
				// IAccessibleDayUIElement; without one there is nowhere to navigate.
				IAccessibleDayUIElement walk = 
					singleDayHolidayUIElement.GetAncestor( typeof( IAccessibleDayUIElement ) ) as IAccessibleDayUIElement;

				if ( walk == null )
					return null;

				// Use the overload of NavigateActivities that takes in elements since this is being called
				// from an element.
				// 
				AccessibleObject activitiesNav = UltraMonthViewSingleBase.NavigateActivities( walk, this.singleDayHolidayUIElement, navdir );
				if ( null != activitiesNav )
					return activitiesNav;

				// Falls back to the default navigation only when activity navigation returns
				// nothing.
				return base.Navigate( navdir );
			}


			#endregion

			#region Parent

			/// <summary>
			/// Gets the parent accessibility object
			/// </summary>
			public override AccessibleObject Parent
			{
				get 
				{ 
					if ( this.singleDayHolidayUIElement.parentElement == null )
						return null;

					return this.singleDayHolidayUIElement.parentElement.AccessibilityInstance;
				}				
			}


			#endregion

			#region Role

			/// <summary>
			/// Overridden. Returns the role of the object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Text;
				}
			}


			#endregion

			#region Select

			/// <summary>
			/// Selects the object in the container which is specified by the flags parameter.
			/// This method is called by Accessible Clients to change the state of an 'Object' to
			/// SELECTED, INSELECTION, FOCUSED or any other combination of AccessibleSelection 
			/// enumeration values. 
			/// </summary>
			/// <param name="flags">One or more additive flags from the AccessibleSelection enumeration,
			/// which specify the selection to perform within an Object.
			/// </param>
			public override void Select(AccessibleSelection flags)
			{
				ISelectionManager s = ( singleDayHolidayUIElement.Control as ISelectionManager );
				
				if ( s == null )
				{
					return;
				}
			}


			#endregion

			#region State

			/// <summary>
			/// Overridden. Returns the state of the object
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					Holiday holiday = this.singleDayHolidayUIElement.Holiday;
					AccessibleStates states = AccessibleStates.None;
					
					UltraMonthViewSingleBase monthSingle = this.singleDayHolidayUIElement.Control as UltraMonthViewSingleBase;
					if ( null == monthSingle )					
						return states;
										
					// Disabled takes priority over invisible, and only a visible, enabled holiday
					// can be Selectable or Selected.
					if ( !monthSingle.Enabled )
						states |= AccessibleStates.Unavailable;
					else if ( !monthSingle.Visible || !holiday.Visible )
						states |= AccessibleStates.Invisible;
					else
					{
						states |= AccessibleStates.Selectable;

						if ( holiday.Selected )
							states |= AccessibleStates.Selected;
					}
					
					// Empty bounds (no control or no handle) add Offscreen to whatever state was
					// already computed.
					if ( this.Bounds.IsEmpty )
						states |= AccessibleStates.Offscreen;

					return states;
				}
			}

			
			#endregion
		}
		#endregion // SingleDayHolidayAccessibleObject Class

		#endregion // Accessibility

		#region UIRole
		/// <summary>
		/// Returns the associated UIRole instance
		/// </summary>
        public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase control = this.Control as UltraScheduleControlBase;
				
				UltraScheduleControlRoleBase role = control != null ? control.ScheduleControlRole : null;
                Infragistics.Win.UltraWinSchedule.ScheduleControlBaseApplicationStylingRole appStylingRole = Infragistics.Win.UltraWinSchedule.ScheduleControlBaseApplicationStylingRole.ScheduleHoliday;

				// role is null when the control is not an UltraScheduleControlBase.
				return role.GetRole(appStylingRole);
			}
		}
		#endregion //UIRole
	}
}
