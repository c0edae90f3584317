using System;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSchedule.MonthViewMulti;
using Infragistics.Win.UltraWinSchedule.MonthViewSingle;

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	#region MultiDayAppointmentUIElement Class
	/// <summary>
	/// Class for a Multi-Day appointment in the UltraMonthViewSingle.
	/// </summary>
	public class MultiDayAppointmentUIElement : AppointmentUIElement
	{
		#region Private Vars
		/// <summary>
		/// Each flag is true only when this piece of the appointment holds that end of the
		/// appointment; a piece that is cut by a week row or by the visible range has the flag
		/// false.
		/// </summary>
		private bool hasStartDate;
		private bool hasEndDate;

		/// <summary>
		/// The first day this element covers, set outside this class. The per-day accessible object
		/// index is counted from it.
		/// </summary>
		internal DateTime startDate;
		/// <summary>
		/// Sets the length of the per-day accessible object array, so it must count only visible
		/// days. GetPartialMultiDayAppointmentAccessibleObject indexes that array by visible day.
		/// </summary>
		internal int daysSpanned;

		/// <summary>
		/// Built lazily, one slot per visible day. Reset it to null whenever startDate or
		/// daysSpanned changes, or the index can run past the old length.
		/// </summary>
		private AccessibleObject[] partialMultiDayAppointmentAccessibleObjects;
		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public MultiDayAppointmentUIElement(UIElement parent, Appointment appointment, bool hasStartDate, bool hasEndDate)
			: base(parent, appointment)
		{
			this.Initialize(appointment, hasStartDate, hasEndDate);
		}
		#endregion Constructor

		#region Initialize
		/// <summary>
		/// Initialize the Multi-Day Appointment.
		/// </summary>
		public void Initialize(Appointment appointment, bool hasStartDate, bool hasEndDate)
		{
			// The base call comes first so that the appointment context is set before the flags
			// are stored.
			base.Initialize(appointment);

			this.hasStartDate = hasStartDate;
			this.hasEndDate = hasEndDate;
		}
		#endregion Initialize

		#region HasStartDate
		/// <summary>
		/// Indicates whether the first part of this multi day appointment contains the start date. 
		/// </summary>
		public bool HasStartDate
		{
			get
			{
				return this.hasStartDate;
			}
			set
			{
				this.hasStartDate = value;
			}
		}
		#endregion HasStartDate

		#region HasEndDate
		/// <summary>
		/// Indicates whether the last part of this multi day appointment contains the end date.
		/// </summary>
		public bool HasEndDate
		{
			get
			{
				return this.hasEndDate;
			}
			set
			{
				this.hasEndDate = value;
			}
		}
		#endregion HasEndDate

		#region BorderSides
		/// <summary>
		/// Returns the Border3DSides to display for this appointment element. 
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				// Open edges lose their side. For example, a piece holding only the start keeps
				// Top, Bottom and Left, and RoundedCornersFromBorderSides then rounds only the
				// left corners.
				Border3DSide bs = (Border3DSide)0;

				bs = Border3DSide.All;

				if (!this.HasStartDate)
					bs &= ~Border3DSide.Left;

				if (!this.HasEndDate)
					bs &= ~Border3DSide.Right;
				
				return bs;
			}
		}
		#endregion BorderSides
        
		#region ClipChildren
		/// <summary>
		/// Indicates whether to clip any child UI Elements of this UI Element. In this case, always 
		/// returns true since we don't need the border effect of the UI Element.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}
		#endregion ClipChildren

		#region PositionChildElements
		/// <summary>
		/// Called when the child elements of this element should be positioned. If not overridden,
		/// this element will have at most one child element, which will be positioned based upon the positioning properties of that element (ElementToWidthRatio, etc.).
		/// </summary>
		protected override void PositionChildElements()
		{
			// Take the old children before clearing the collection, so that a child such as the
			// subject element can be taken from it and reused rather than created again.
			UIElementsCollection oldElements = this.childElementsCollection;

			if (null != childElementsCollection)
				childElementsCollection = null;

			UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

			if (scheduleControl.ViewStyleResolved == ViewStyle.Office2007)
			{
				bool needRightCurve = false;
				bool needLeftCurve = false;

				UltraMonthViewSingle uvms = scheduleControl as UltraMonthViewSingle;
				if (null != uvms)
				{
					Appointment appointment = this.Appointment;
					// A curve is drawn only when the appointment really runs past the visible
					// range, not merely past this row. An appointment that wraps to the next week
					// row gets no curve.
					needLeftCurve = !this.HasStartDate && (appointment.StartDateTime < uvms.FirstVisibleDate);
                    needRightCurve = !this.HasEndDate && (appointment.EndDateTime > uvms.LastVisibleDate);
				}

				this.PositionChildElementsOffice2007(oldElements, needLeftCurve, needRightCurve);
			}
			else
			{
				this.AddChildUIElements(oldElements);
			}
        }
		#endregion PositionChildElements

		#region Adjustable
		/// <summary>
		/// Returns whether this element is currently adjustable. In this case, only
		/// if we have both start date and end date.
		/// </summary>
		public override bool Adjustable
		{
			get
			{
				UltraMonthViewSingleBase scheduleControl = this.ScheduleControl;

				// The base check runs first. The cursor test below only narrows it further.
				if (!base.Adjustable)
					return false;

				Point p = Cursor.Position;
				p = scheduleControl.PointToClient(p);

				// The edge of a piece that does not hold the real start or end is a cut. Dragging
				// it would move the wrong time, so resizing is refused there.
				if (this.PointInLeftAdjustableArea(p) && !this.HasStartDate)
					return false;

				if (this.PointInRightAdjustableArea(p) && !this.HasEndDate)
					return false;

				return true;
			}
		}
		#endregion Adjustable

		#region AddChildUIElements
		/// <summary>
		/// Add child UI Elements for this UI Element.
		/// </summary>
		/// <param name="oldElements">Old collection of child UI Elements, some of which can be reused.</param>
		private void AddChildUIElements(UIElementsCollection oldElements)
		{
			UltraMonthViewSingleBase u = (UltraMonthViewSingleBase)this.Control;

			// Only the subject element is reused. Time elements are created new on every layout.
			MultiDayAppointmentSubjectUIElement subjectElement = ExtractExistingElement(oldElements, typeof(MultiDayAppointmentSubjectUIElement), true) as MultiDayAppointmentSubjectUIElement;
			if (null == subjectElement)
				subjectElement = new MultiDayAppointmentSubjectUIElement(this);
            
			MultiDayAppointmentTimeUIElement startTimeElement = null;
			MultiDayAppointmentTimeUIElement endTimeElement = null;

			// The start time shows only on the piece that holds the real start, and never for
			// all-day events. The end time must also have AppointmentEndTimeVisible turned on.
			if (!this.Appointment.AllDayEvent &&
				this.HasStartDate &&
				u.TimeDisplayStyle != TimeDisplayStyleEnum.None)
			{
				startTimeElement = new MultiDayAppointmentTimeUIElement(this, true);
			}

			if (u.TimeDisplayStyle != TimeDisplayStyleEnum.None &&
				u.AppointmentEndTimeVisible &&
				!(this.Appointment.AllDayEvent) &&
				this.HasEndDate)
			{
				endTimeElement = new MultiDayAppointmentTimeUIElement(this, false);
			}

			
			Rectangle rectToUse = this.RectInsideBorders;
			int left = rectToUse.Left;
			int right = rectToUse.Right;

			// The time elements take their own Rect from their constructors. Their edges shrink
			// the space left for the subject, so they must be added before the subject's Rect is
			// worked out.
			if (null != startTimeElement)
			{
				this.ChildElements.Add(startTimeElement);
                left = startTimeElement.Rect.Right;
			}
				
			if (null != endTimeElement)
			{
				this.ChildElements.Add(endTimeElement);
				right = endTimeElement.Rect.Left;
			}

			subjectElement.Rect = new Rectangle(
				left,
				rectToUse.Top,
				right - left,
				rectToUse.Height);

			this.ChildElements.Add(subjectElement);
		}
		#endregion AddChildUIElements

		#region GetEditControlRect
		/// <summary>
		/// The vertical inset is taken from the full Rect, 2 px on each side (height minus 4),
		/// while the horizontal bounds come from RectInsideBorders.
		/// </summary>
		internal Rectangle GetEditControlRect()
		{
			UltraMonthViewSingleBase control = (UltraMonthViewSingleBase)this.Control;

			int top = this.Rect.Top + 2;
			int height = this.Rect.Height - 4;

			Rectangle rect = this.RectInsideBorders;

			return new Rectangle(rect.Left, top, rect.Width, height);
		}
		#endregion //GetEditControlRect

		#region ResetPartialMultiDayAppointmentAccessibleObjects
		internal void ResetPartialMultiDayAppointmentAccessibleObjects()
		{
			this.partialMultiDayAppointmentAccessibleObjects = null;
		}
		#endregion //ResetPartialMultiDayAppointmentAccessibleObjects

		#region GetPartialMultiDayAppointmentAccessibleObject
		internal AccessibleObject GetPartialMultiDayAppointmentAccessibleObject(IAccessibleDayUIElement dayUIElement)
		{
			if (this.partialMultiDayAppointmentAccessibleObjects == null)
				this.partialMultiDayAppointmentAccessibleObjects = new AccessibleObject[this.daysSpanned];

			// Times are removed so the day difference counts whole calendar days. For example, a
			// 23:00 start against a 01:00 next-day cell still gives 1.
			DateTime startDate = UltraCalendarInfo.RemoveTime(this.startDate);
			DateTime itemDate = UltraCalendarInfo.RemoveTime(dayUIElement.Date);
			UltraMonthViewSingleBase monthView = this.Control as UltraMonthViewSingleBase;

			Debug.Assert(monthView != null, "How would we be here without the month view single?");
			UltraCalendarInfo ci = monthView.CalendarInfo;

			int dayDiff = itemDate.Subtract(startDate).Days;

			int hidden = 0;
		    
			// Skip hidden weekdays so the index counts only visible days. For example, a start on
			// Friday with Saturday and Sunday hidden puts Monday at index 1 (3 minus 2).
			for (int i = 0; i < dayDiff; i++)
			{
				DateTime temp = this.startDate.AddDays(i);

				DayOfWeek dow = ci.DaysOfWeek[temp.DayOfWeek];

				if (false == dow.Visible)
					hidden++;
			}

			// The index must stay below daysSpanned. dayUIElement must fall on or after startDate,
			// or the index goes negative.
			int index = dayDiff - hidden;

			if (null != monthView)
				this.partialMultiDayAppointmentAccessibleObjects[index] = monthView.CreateAccessibilityInstance(this, dayUIElement);
			else
				this.partialMultiDayAppointmentAccessibleObjects[index] = (new PartialMultiDayAppointmentAccessibleObject(this, dayUIElement)).AccessibleObject;

			return this.partialMultiDayAppointmentAccessibleObjects[index];
		}
		#endregion //GetPartialMultiDayAppointmentAccessibleObject

		#region EditorAccessibilityObject
		internal AccessibleObject EditorAccessibilityObject
		{
			get
			{
				UltraMonthViewSingle monthView = this.Control as UltraMonthViewSingle;

				if (null == monthView)
					return null;

				// An editor child is shown only while this appointment is in edit mode. Otherwise
				// there is no child.
				if (!monthView.EditorInfoProvider.IsActivityInEditMode(this.Appointment))
					return null;

				EmbeddableEditorBase editor = monthView.EditorInfoProvider.GetEditor(this.Appointment);

				if (null == editor)
					return null;

				return editor.CreateAccessibilityInstance(this.AccessibilityInstance, monthView.EmbeddableEditorOwner, this.Appointment);
			}
		}
		#endregion //EditorAccessibilityObject

		#region UIRole
		/// <summary>
		/// Returns the <see cref="UIRole"/>
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraScheduleControlBase ctrl = this.Control as UltraScheduleControlBase;
				UltraScheduleControlRoleBase role = ctrl != null ? ctrl.ScheduleControlRole : null;

				// The all-day flag picks the styling role. A null control leaves role null, so
				// this getter expects a schedule control.
				ScheduleControlBaseApplicationStylingRole roleName = this.Appointment.AllDayEvent ?
					ScheduleControlBaseApplicationStylingRole.ScheduleAllDayAppointment :
					ScheduleControlBaseApplicationStylingRole.ScheduleRegularAppointment;

				return role.GetRole(roleName);
			}
		}
		#endregion //UIRole

		#region PartialMultiDayAppointmentAccessibleObject
		/// <summary>
		/// Accessible object for one part of a multi-day appointment.
		/// </summary>
		public class PartialMultiDayAppointmentAccessibleObject : AccessibleObjectWrapper
		{			
			private MultiDayAppointmentUIElement multiDayAppointmentUIElement;
			private IAccessibleDayUIElement dayUIElement;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="multiDayAppointmentUIElement"></param>
			/// <param name="dayUIElement"></param>
			public PartialMultiDayAppointmentAccessibleObject(MultiDayAppointmentUIElement multiDayAppointmentUIElement, IAccessibleDayUIElement dayUIElement)
			{
				if (multiDayAppointmentUIElement == null) 
					throw new ArgumentNullException("multiDayAppointmentUIElement");

				if (dayUIElement == null)
					throw new ArgumentNullException("dayUIElement");

				this.multiDayAppointmentUIElement = multiDayAppointmentUIElement;
				this.dayUIElement = dayUIElement;
			}

			/// <summary>
			/// Returns the bounds of the accessible object
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Control control = this.multiDayAppointmentUIElement.Control;

					if (control == null || !control.IsHandleCreated )
						return Rectangle.Empty;

					return control.RectangleToScreen(this.multiDayAppointmentUIElement.ClipRect);
				}
			}

			/// <summary>
			/// Returns the specified child accessible object
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>A AccessibleObject of the specified child</returns>
			public override AccessibleObject GetChild(int index)
			{				
				// Index 0 is the editor object only when editing is active. It is null otherwise,
				// which matches GetChildCount returning 0.
				if (0 == index)
				{
					return this.multiDayAppointmentUIElement.EditorAccessibilityObject;
				}

				return null;
			}

			/// <summary>
			/// Returns the child count
			/// </summary>
			/// <returns>Number of children</returns>
			public override int GetChildCount()
			{				
				if (null != this.multiDayAppointmentUIElement.EditorAccessibilityObject)
					return 1;

				return 0;
			}


			/// <summary>
			/// Override of the GetMarshallingControl
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.multiDayAppointmentUIElement.Control;
			}


			/// <summary>
			/// Returns the selected accessible object
			/// </summary>
			/// <returns>If this accessible object is selected, this will return itself. Otherwise null</returns>
			public override AccessibleObject GetSelected()
			{
				if (0 == (this.State & AccessibleStates.Selected))
					return null;
				else
					return base.AccessibleObject;
			}
          			
			/// <summary>
			/// Returns the name of the object
			/// </summary>
			public override string Name
			{
				get
				{
					string baseName = base.Name;

					// A Name set by the user wins over the built text below.
					if (baseName != null && baseName.Length > 0)
						return baseName;

					StringBuilder strBuilder = new StringBuilder();
					strBuilder.Append("Appointment: ");
					strBuilder.Append(this.multiDayAppointmentUIElement.Appointment.Subject);
					strBuilder.Append(Environment.NewLine);
					strBuilder.Append("From ");
					strBuilder.Append(this.multiDayAppointmentUIElement.Appointment.StartDateTime.ToLongDateString());
					strBuilder.Append(" ");
					strBuilder.Append(this.multiDayAppointmentUIElement.Appointment.StartDateTime.ToLongTimeString());
					strBuilder.Append(" to ");
					strBuilder.Append(this.multiDayAppointmentUIElement.Appointment.EndDateTime.ToLongDateString());
					strBuilder.Append(" ");
					strBuilder.Append(this.multiDayAppointmentUIElement.Appointment.EndDateTime.ToLongTimeString());
					return strBuilder.ToString();
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Override of the Navigate function
			/// </summary>
			/// <param name="navdir">Direction to navigate</param>
			/// <returns>An Accessible object of this element. Null if no object exist</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
                // The day element handles moving between activities within its day first. The base
                // navigation is used only when it gives nothing.
                AccessibleObject navigate = this.dayUIElement.NavigateActivities(this.multiDayAppointmentUIElement, navdir);

				if ( null != navigate )
					return navigate;

				return base.Navigate(navdir);
			}

			/// <summary>
			/// Returns the Parent if accessible object
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// The parent is the day cell, not the whole appointment element. This ties
					// each part to the day it is shown in.
					return this.dayUIElement.AccessibilityInstance;
				}
			}

			/// <summary>
			/// Returns the role of the accessible object
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Text;
				}
			}

			/// <summary>
			/// Function to call when this object is selected
			/// </summary>
			/// <param name="flags">An AccessibleSelection object</param>
			public override void Select(AccessibleSelection flags)
			{
				ISelectionManager selectionManager = this.multiDayAppointmentUIElement.Control as ISelectionManager;
			}

			/// <summary>
			/// Gets the state of the accessible object
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					Appointment activity = this.multiDayAppointmentUIElement.Appointment;

					AccessibleStates state = 0;

					UltraMonthViewSingleBase control = this.multiDayAppointmentUIElement.Control as UltraMonthViewSingleBase;

					if (null == control)
						return state;

					// Disabled takes priority over invisible, and an invisible item gets no
					// selectable or focus flags. Offscreen is added apart from these, whenever
					// Bounds is empty.
					if (!control.Enabled)
						state |= AccessibleStates.Unavailable;
					else if (!control.Visible || !activity.VisibleResolved)
						state |= AccessibleStates.Invisible;
					else
					{
						state |= AccessibleStates.Selectable;
						state |= AccessibleStates.Focusable;

						if (activity.Selected)
							state |= AccessibleStates.Selected;

						// Focused here means this appointment is being edited in place.
						if (this.multiDayAppointmentUIElement.Control is IEmbeddableEditorOwner &&
							((IEmbeddableEditorOwner)this.multiDayAppointmentUIElement.Control).IsActivityInEditMode(this.multiDayAppointmentUIElement.Appointment) )
							state |= AccessibleStates.Focused;
					}

					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}


			/// <summary>
			/// get/set the value of the accessible object
			/// </summary>
			public override string Value
			{
				get
				{
					return this.multiDayAppointmentUIElement.Appointment.Subject;
				}			
				set
				{
					this.multiDayAppointmentUIElement.Appointment.Subject = value;
				}
			}
			
		}
		#endregion //PartialMultiDayAppointmentAccessibleObject
	}
	#endregion // MultiDayAppointmentUIElement Class
}
