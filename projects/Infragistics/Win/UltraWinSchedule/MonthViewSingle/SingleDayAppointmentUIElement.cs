using System;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using System.Text;
using System.Drawing;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
    /// <summary>
	/// SingleDayAppointmentUIElement
	/// </summary>
	public class SingleDayAppointmentUIElement : 
		AppointmentUIElement
	{
		private System.Windows.Forms.AccessibleObject accessibleObject;

		/// <summary>
		/// SingleDayAppointmentUIElement
		/// </summary>
		/// <param name="parent"></param>
		public SingleDayAppointmentUIElement(UIElement parent)
			: base(parent, null)
		{
		}
	
		/// <summary>
		/// SingleDayAppointmentUIElement
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="appointment"></param>
		public SingleDayAppointmentUIElement(UIElement parent, Appointment appointment)
			: base(parent, appointment)
		{
			this.Initialize(appointment);
		}

		/// <summary>
		/// Initializes the <see cref="SingleDayAppointmentUIElement"/> with an <see cref="Appointment"/>.
		/// </summary>
		/// <param name="appointment"></param>
		public override void Initialize (Appointment appointment)
		{
			base.Initialize (appointment);
		}

		/// <summary>
		/// Indicates to the Infragistics.Win.UIElement base class that the value of the
		/// Infragistics.Win.UIElement.ChildElements property should be clipped to draw within the
		/// bounds of the element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Creates child elements.
		/// 
		/// <para class="body">
		/// Causes the infrastructure to re-assemble the screen. This does not regenerate the actual
		/// UIElment objects so even after this call, the forground and other information on the
		/// elements will refer to the older values. For example, even after you change an appearance
		/// appearance of a UIElement (say a RowCellUIElement), the RowCellUIElement will continue to have
		/// the old color.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits an object derived from UIElement to override the
		/// PositionChildElements() method of the
		/// base class. This method is typically called by the PopulateChildElements() method
		/// of the base UIElement class after it has called the PrepareToPopulateChildElements()
		/// method.
		/// </para>
		/// 
		/// <para class="body">
		/// Permits the overridden method to perform custom layout and positioning
		/// operations after the base class's PositionChildElements() method is
		/// invoked. The overridden method should call the base class's
		/// PositionChildElements() and then implement the necessary functionality.
		/// </para>
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so the subject element and its editor can be reused. A
			// fresh collection is then filled.
			UIElementsCollection oldElements = this.ChildElements;
			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			// If the appointment UI element is for office 2007 style then position the
			// child elements different way.
			// For performance reasons just check the style here and branch out if the
			// style is Office2007.
			//
			if ( ViewStyle.Office2007 == scheduleControl.ViewStyleResolved )
				this.PositionChildElementsOffice2007( oldElements );
			else
				this.AddChildUIElements( oldElements );
		}

		/// <summary>
		/// Returns true if the user is able to resize the object.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				if ( ! base.Adjustable )
					return false;

				// Only all-day appointments can be resized in this view.
				return this.Appointment.AllDayEvent;
			}
		}

		internal bool ShouldDisplayTooltip
		{
			get
			{
				// No tooltip is shown while any mouse button is down.
				if ( System.Windows.Forms.Control.MouseButtons != MouseButtons.None )
					return false;
            
                UltraMonthViewSingleBase scheduleControl = this.Control as UltraMonthViewSingleBase;
                if ( ! scheduleControl.ShouldDisplayAppointmentTooltips )
					return false;

                if (!Utilities.IsControlOnActiveForm(scheduleControl))
                    return false;

				if ( this.Appointment.AllDayEvent ) 
					return false;

				// If the control is in edit mode, don't show a tip.
				if ( scheduleControl.IsInEditMode )
					return false;

				// Don't show the tip while activities are being dragged.
				// 
                if ( scheduleControl.isDraggingActivity )
                    return false;

				// Show the tip when the edit element's data isn't fully visible.
				EmbeddableUIElementBase appointmentEditElement = this.GetDescendant( typeof(EmbeddableUIElementBase) ) as EmbeddableUIElementBase;
				// A tooltip is shown when the subject editor is missing or its text is clipped, or
				// when the time element is missing or reports it is truncated.
				if ( null == appointmentEditElement || ! appointmentEditElement.IsDataFullyVisible )
					return true;

				// We are not supposed to display the tool tip if the time will overlap the tip.
				SingleDayAppointmentTimeRangeUIElement timeElement = this.GetDescendant( typeof(SingleDayAppointmentTimeRangeUIElement) ) as SingleDayAppointmentTimeRangeUIElement;
				if ( null == timeElement || timeElement.NeedsTooltip )
					return true;

				return false;
			}
		}

		private void AddChildUIElements( UIElementsCollection oldElements )
		{
			Rectangle r = this.RectInsideBorders;

			// we always draw a subject
			if ( this.ShouldTimeRangeUIElementBeDrawn( ) )
			{
				// Draw the time range element inside
				SingleDayAppointmentTimeRangeUIElement timeElement = new SingleDayAppointmentTimeRangeUIElement( this );

				UltraMonthViewSingleBase control = this.Control as UltraMonthViewSingleBase;

				string startTime = string.Empty;
				string endTime = string.Empty;

				// The width check uses the full range string, which may include the end time. The
				// time element is narrowed to the start time's width when the appointment is no
				// wider than twice that string.
				string ttime = this.GetTimeRangeDisplayString( false, out startTime, out endTime );

				Size sz = control.MeasureString( ttime, this );

				int requiredSize = (int)Math.Ceiling( (double)sz.Width );

				if ( r.Width <= requiredSize * 2 ) 
				{
					// we can resize the time range element to be just big enough to display the start time
					int startTimeWidth = (int)Math.Ceiling( (double)control.MeasureString( startTime, this ).Width );

					Rectangle timeElementRect = timeElement.Rect;
					timeElementRect.Width = startTimeWidth;
					timeElement.Rect = timeElementRect;
				}

				// Add the time range element
				this.ChildElements.Add( timeElement );

				SingleDayAppointmentSubjectUIElement singleDayAppointmentSubjectElement = 
					this.GetSingleDayAppointmentSubjectUIElement( oldElements );
				
				// The subject takes whatever width the time element leaves to its right.
				singleDayAppointmentSubjectElement.Rect = new Rectangle( r.Left + timeElement.Rect.Width, r.Top, r.Width - timeElement.Rect.Width, r.Height);

				// Add the subject element
				this.ChildElements.Add( singleDayAppointmentSubjectElement );
			}
			else  // only show subject
				{
					SingleDayAppointmentSubjectUIElement singleDayAppointmentSubjectElement = 
						this.GetSingleDayAppointmentSubjectUIElement( oldElements );					
					

					singleDayAppointmentSubjectElement.Rect = r;					

					// Add the subject element
					this.ChildElements.Add( singleDayAppointmentSubjectElement );
				}
		}

		/// <summary>
		/// A time element is shown only when there is clearly room for it: for text, more than
		/// twice the start time's width; for clocks, more than two clock widths plus 1.
		/// </summary>
		private bool ShouldTimeRangeUIElementBeDrawn( )
		{
			if ( this.Appointment.AllDayEvent )
				return false;

			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			if ( scheduleControl.TimeDisplayStyle == TimeDisplayStyleEnum.None )
				return false;

			Rectangle r = this.RectInsideBorders;

			if ( scheduleControl.TimeDisplayStyle != TimeDisplayStyleEnum.Clock )
			{
				// The start time with its AM/PM designator is used as the measure.
				string timeText = scheduleControl.GetTimeWithAMPMDesignator( this.Appointment.StartDateTime, true );
				int textWidth = (int)Math.Ceiling( (double)scheduleControl.MeasureString( timeText, this ).Width );

				if ( r.Width > ( textWidth * 2 ) ) // we are big enough to have at least room for the string.
					return true;
			}
			else
				if ( r.Width > ( scheduleControl.GetClockImageSizeConst() * 2 + 1 ) /* image + 1 + room for text */)
				{				
					return true;
				}
			
			return false;
		}

		private SingleDayAppointmentSubjectUIElement GetSingleDayAppointmentSubjectUIElement( UIElementsCollection oldElements )
		{
			SingleDayAppointmentSubjectUIElement appointmentSubjectElement = UIElement.ExtractExistingElement( oldElements, 
				typeof(SingleDayAppointmentSubjectUIElement), true, null ) as SingleDayAppointmentSubjectUIElement;
					
			if ( appointmentSubjectElement != null )
				return appointmentSubjectElement;
					
			return new SingleDayAppointmentSubjectUIElement( this );			
		}

		internal string GetTimeRangeDisplayString(bool forceIncludeEndTime)
		{
			string startTime = string.Empty;
			string endTime = string.Empty;
			return GetTimeRangeDisplayString( forceIncludeEndTime, out startTime, out endTime );
		}

		// Version of GetTimeRangeDisplayString that returns start and end time strings as well
		// as out parameters.
		//
		internal string GetTimeRangeDisplayString( bool forceIncludeEndTime, 
			out string startTime, out string endTime )
		{
			// Clock and None styles return empty strings for the start, the end and the result.
			startTime = endTime = string.Empty;

			UltraMonthViewSingleBase scheduleControl = 
				this.Control as UltraMonthViewSingleBase;

			TimeDisplayStyleEnum timeDisplayStyle = scheduleControl.TimeDisplayStyle;
			Appointment appointment  = this.Appointment;

			DateTime sTime = appointment.StartDateTime;
			DateTime eTime = appointment.EndDateTime;
	
			string timeFormatString = string.Empty;

			string am = string.Empty;
			string pm = string.Empty;

			switch ( timeDisplayStyle )
			{
				case TimeDisplayStyleEnum.Clock:
				case TimeDisplayStyleEnum.None:
					return string.Empty;
				case TimeDisplayStyleEnum.Time12Hour:
					// In 12-hour style, the AM/PM designator is appended and the result is then
					// lowercased with spaces removed. For example, "9:30" plus "PM" becomes
					// "9:30pm", and a range reads "9:30pm-10:00pm".
					timeFormatString = "h:mm";
					am = System.Globalization.DateTimeFormatInfo.CurrentInfo.AMDesignator;
					pm = System.Globalization.DateTimeFormatInfo.CurrentInfo.PMDesignator;
					break;
				case TimeDisplayStyleEnum.Time24Hour:
					timeFormatString = "H:mm";
					break;
				case TimeDisplayStyleEnum.UseSystemSetting:
					timeFormatString = AppointmentDialog.TimeFormatString;
					break;
			}

			if ( timeFormatString.Length == 0 )
				return string.Empty;

			StringBuilder timeString = new StringBuilder( 32 );

			timeString.Append( sTime.ToString( timeFormatString, 
				System.Globalization.CultureInfo.CurrentCulture ) );
			// am and pm stay empty except in 12-hour style, so other formats get no suffix.
			timeString.Append( sTime.Hour < 12 ? am : pm );

			startTime = timeString.ToString( );
			startTime = startTime.ToLower( );
			startTime = startTime.Replace( " ", string.Empty );

			timeString.Remove( 0, timeString.Length );
			timeString.Append( eTime.ToString( timeFormatString, 
				System.Globalization.CultureInfo.CurrentCulture ) );
			timeString.Append( eTime.Hour < 12 ? am : pm );

			endTime = timeString.ToString( );
			endTime = endTime.ToLower( );
			endTime = endTime.Replace( " ", string.Empty );

			timeString.Remove( 0, timeString.Length );

			timeString.Append( startTime );

			// forceIncludeEndTime lets tooltips show the end time even when the control hides it.
			bool includeEndTime = forceIncludeEndTime || scheduleControl.AppointmentEndTimeVisible;
			if ( includeEndTime )
			{
				timeString.Append( "-" );
				timeString.Append( endTime );
			}

			return timeString.ToString( );
		}

		/// <summary>
		/// Gets the rectangle used for the edit element when the appointment is in edit mode.
		/// </summary>
		/// <returns></returns>
		internal Rectangle GetEditControlRect( )
		{
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			// The edit rect starts after the subject element when one exists, so the editor does
			// not cover the time range. Top and bottom are each inset by 2.
			int padding = scheduleControl.HorizontalActivityPadding;
			int left = this.Rect.Left + padding;

			// Make the edit element fit inside the subject element rather than the appointment element.
			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				if ( this.ChildElements[i] is SingleDayAppointmentSubjectUIElement )
				{
					SingleDayAppointmentSubjectUIElement childElement = (SingleDayAppointmentSubjectUIElement)this.ChildElements[i];

					left = childElement.Rect.Left + padding;

					break;
				}
			}
			
			int top = this.Rect.Top + 2;

			int height = this.Rect.Height - 4;
			int width = this.RectInsideBorders.Right - left;

			return new Rectangle( left, top, width, height );
		}

		#region IAccessibleActivity

		/// <summary>
		/// Gets a value indicating whether the <see cref="SingleDayAppointmentUIElement"/> is 
		/// accessible for the purpose of Accessibility.
		/// </summary>
		public override bool IsAccessibleElement
		{ 
			get 
			{
				return true;
			}
		}

		/// <summary>
		/// Gets an instance of the class that implements <see cref="IAccessibleActivity"/>.
		/// </summary>
		public override AccessibleObject AccessibilityInstance
		{
			get
			{
				if (this.accessibleObject == null)
				{
					// The accessible object is created once and cached. A month-view control may
					// supply its own; otherwise the default wrapper is used.
					UltraMonthViewSingle scheduleControl = this.Control as UltraMonthViewSingle;
					if (scheduleControl != null)
						this.accessibleObject = scheduleControl.CreateAccessibilityInstance( this );
					else
						this.accessibleObject = (new SingleDayAppointmentAccessibleObject(this)).AccessibleObject;
				}

				return this.accessibleObject;
			}
		}

		#region EditorAccessibilityObject

		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				UltraMonthViewSingle control = this.Control as UltraMonthViewSingle;
				if (control == null)
					return null;

				// An editor accessible child is exposed only while this appointment is being
				// edited in place.
				if (!control.EditorInfoProvider.IsActivityInEditMode(this.Appointment))
					return null;

				EmbeddableEditorBase editor = control.EditorInfoProvider.GetEditor(this.Appointment);

				if (editor == null)
					return null;
				
				return editor.CreateAccessibilityInstance(
					this.AccessibilityInstance,
					control.EmbeddableEditorOwner, 
					this.Appointment);

			}
		}
		#endregion //EditorAccessibilityObject
		#endregion //IAccessibleActivity

        #region UIRole

        /// <summary>
        /// Gets the UI Role of this UI element. The UI Role is used to determine the
        /// appearance and behavior of a control or UI Element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                UltraScheduleControlBase scheduleControl = this.Control as UltraScheduleControlBase;
                UltraScheduleControlRoleBase role = null != scheduleControl ? scheduleControl.ScheduleControlRole : null;

                ScheduleControlBaseApplicationStylingRole uiRole =
                    this.Appointment.AllDayEvent
                    ? ScheduleControlBaseApplicationStylingRole.AllDayAppointment
                    : ScheduleControlBaseApplicationStylingRole.Appointment;

                // Assumes the control is a schedule control; if it is not, role is null and this
                // line throws.
                return role.GetRole(uiRole);
            }
        }
        #endregion // UIRole

        /// <summary>
        /// Designates the class that is to be used as the accessible object for the <see cref="SingleDayAppointmentUIElement"/>.
        /// </summary>		
		public class SingleDayAppointmentAccessibleObject : AccessibleObjectWrapper
		{
			private SingleDayAppointmentUIElement singleDayAppointmentUIElement;

			/// <summary>
			/// Constructs an instance of a <see cref="SingleDayAppointmentAccessibleObject"/>.
			/// </summary>
			/// <param name="singleDayAppointmentUIElement"></param>
			public SingleDayAppointmentAccessibleObject(SingleDayAppointmentUIElement singleDayAppointmentUIElement)
			{
				if (singleDayAppointmentUIElement == null)
					throw new ArgumentNullException("singleDayAppointmentUIElement");

				this.singleDayAppointmentUIElement = singleDayAppointmentUIElement;
			}
	
			/// <summary>
			/// Gets the bounds.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Control control = singleDayAppointmentUIElement.Control;

					// An empty rect is reported when there is no control or handle yet, and State
					// then adds Offscreen.
					if (control == null || control.IsHandleCreated == false)
					{
						return Rectangle.Empty;
					}

					// ClipRect is used so only the visible part of the appointment is reported in
					// screen coordinates.
					return control.RectangleToScreen(singleDayAppointmentUIElement.ClipRect);
				}
			}

			/// <summary>
			/// Returns the child element at position <br/>index</br> if it
			/// resides in this <see cref="AccessibleObject"/>'s UIElement.
			/// </summary>
			/// <param name="index">The index of the desired object.</param>
			/// <returns></returns> 
			public override AccessibleObject GetChild(int index)
			{
				// The only child is the editor, at index 0, and only while in edit mode.
				if (index == 0 && singleDayAppointmentUIElement.EditorAccessibilityObject != null)
					return singleDayAppointmentUIElement.EditorAccessibilityObject;

				return null;
			}

			/// <summary>
			/// Gets the number of children of this element
			/// </summary>
			/// <returns></returns>
			public override int GetChildCount()
			{
				if (singleDayAppointmentUIElement.EditorAccessibilityObject != null)
					return 1;
				else
					return 0;
			}

			/// <summary>
			/// Gets the control used to marshal calls.
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return singleDayAppointmentUIElement.Control;
			}

			/// <summary>
			/// Gets the selected state of the activity element.
			/// </summary>
			/// <returns></returns>
			public override AccessibleObject GetSelected()
			{
				if ((this.State & AccessibleStates.Selected) != AccessibleStates.Selected)
					return null;
				
				return this.AccessibleObject;
			}

			/// <summary>
			/// Gets or sets the name of the activity element
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

					// An explicitly set name wins. Otherwise a name is built from the subject and
					// the short start and end times.
					if ( name != null && name.Length > 0 )
						return name;
					else
					{
						StringBuilder result = new StringBuilder();
						result.Append("Appointment: ");
						result.Append(singleDayAppointmentUIElement.Appointment.Subject);
						result.Append(Environment.NewLine);
						result.Append("From ");
						result.Append(singleDayAppointmentUIElement.Appointment.StartDateTime.ToShortTimeString());
						result.Append(" to ");
						result.Append(singleDayAppointmentUIElement.Appointment.EndDateTime.ToShortTimeString());

						return result.ToString();
					}
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Navigates to another accessible object.
			/// </summary>
			/// <param name="navdir"></param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				IAccessibleDayUIElement dayUIElement = singleDayAppointmentUIElement.GetAncestor(typeof(IAccessibleDayUIElement)) as IAccessibleDayUIElement;
                if (dayUIElement == null)
                    return null;

				AccessibleObject result = UltraMonthViewSingleBase.NavigateActivities(dayUIElement, singleDayAppointmentUIElement, navdir);

				if (result != null)
					return result;

				return base.Navigate (navdir);
			}

			/// <summary>
			/// Gets the <see cref="AccessibleRole"/> of the Appointment element.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Text;
				}
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object. 
			/// </summary>
			/// <param name="flags"></param>
			public override void Select(AccessibleSelection flags)
			{
				ISelectionManager selectionManager = singleDayAppointmentUIElement.Control as ISelectionManager;
			}

			/// <summary>
			/// Gets the state of the Appointment element.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					Appointment appointment = singleDayAppointmentUIElement.Appointment;

					AccessibleStates states = AccessibleStates.None;

					UltraMonthViewSingleBase scheduleControl = singleDayAppointmentUIElement.Control as UltraMonthViewSingleBase;
					if (scheduleControl == null)
						return states;

					// Disabled takes precedence over hidden, and hidden takes precedence over the
					// selectable and focusable flags.
					if (!scheduleControl.Enabled)
					{
						states |= AccessibleStates.Unavailable;
					}
					else
						if (!scheduleControl.Visible || !appointment.VisibleResolved)
					{
						states |= AccessibleStates.Invisible;
					}
					else
					{
						states |= AccessibleStates.Selectable;
						states |= AccessibleStates.Focusable;
                        
						if (appointment.Selected)
							states |= AccessibleStates.Selected;

						IEmbeddableEditorOwner owner = singleDayAppointmentUIElement.Control as IEmbeddableEditorOwner;
						// Focused here means the appointment is in edit mode.
						if (owner != null && owner.IsActivityInEditMode(singleDayAppointmentUIElement.Appointment))
							states |= AccessibleStates.Focused;
					}

					if (this.Bounds.IsEmpty)
					{
						states |= AccessibleStates.Offscreen;
					}

					return states;
				}
			}

			/// <summary>
			/// Gets or sets the value of the Appointment element.
			/// </summary>
			public override string Value
			{
				get
				{
					return singleDayAppointmentUIElement.Appointment.Subject;
				}
				set
				{
					// Setting Value writes straight to the appointment's subject.
					singleDayAppointmentUIElement.Appointment.Subject = value;
				}
			}
		}
	}
}
