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
	#region MultiDayHolidayUIElement Class
	/// <summary>
	/// Class for a Multi-Day holiday in the UltraMonthViewSingle.
	/// </summary>
	public class MultiDayHolidayUIElement : HolidayUIElement
	{
		#region Private Vars
		/// <summary>
		/// Each flag is true only when this piece holds the holiday's first or last day. A false
		/// flag removes that side's border and rounded corners.
		/// </summary>
		private bool hasStartDate;
		private bool hasEndDate;

		/// <summary>
		/// The first day this piece covers, set outside this class. The accessible object index is
		/// counted from it.
		/// </summary>
		internal DateTime startDate;
		/// <summary>
		/// The number of visible days, which sets the length of the accessible object array.
		/// </summary>
		internal int daysSpanned;

		private AccessibleObject[] partialMultiDayHolidayAccessibleObjects;
		#endregion Private Vars

		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public MultiDayHolidayUIElement(UIElement parent, Holiday holiday, bool hasStartDate, bool hasEndDate)
			: base(parent, holiday)
		{
			this.Initialize(holiday, hasStartDate, hasEndDate);
		}
		#endregion Constructor

		#region Initialize
		/// <summary>
		/// Initialize the Multi-day holiday.
		/// </summary>
		public void Initialize(Holiday holiday, bool hasStartDate, bool hasEndDate)
		{
			// Calls the one-argument base Initialize to set the holiday context before the flags
			// are stored.
			this.Initialize(holiday);

			this.hasStartDate = hasStartDate;
			this.hasEndDate = hasEndDate;
		}
		#endregion Initialize

		#region HasStartDate
		/// <summary>
		/// Indicates whether the first part of this multi day holiday contains the start date. 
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
		/// Indicates whether the last part of this multi day holiday contains the end date.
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
				// Open ends lose their side, the same rule as for multi-day appointments.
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

		#region PositionChildElements
		/// <summary>
		/// Called when the child elements of this element should be positioned. If not overridden,
		/// this element will have at most one child element, which will be positioned based upon the positioning properties of that element (ElementToWidthRatio, etc.).
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are taken but not reused. Every child is created again on each
			// layout.
			UIElementsCollection oldElements = this.childElementsCollection;

			if (null != childElementsCollection)
				childElementsCollection = null;

			this.AddChildUIElements();
		}
		#endregion PositionChildElements

		#region AddChildUIElements
		/// <summary>
		/// Add child UI Elements for this UI Element.
		/// </summary>
		private void AddChildUIElements()
		{
			UltraMonthViewSingleBase scheduleControl = (UltraMonthViewSingleBase)this.Control;

			// Need to pass all params to ResolveHolidayAppearance for it to work
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = (AppearancePropFlags)0x1FFFFFFFFFL;
			// All flags are requested so that the image, the alignment and the font data are all
			// resolved together.
			scheduleControl.ResolveHolidayAppearance(this.Holiday, ref appearance, ref flags);

			ImageUIElement imageElement = null;
			if ( appearance.HasPropertyBeenSet((AppearancePropFlags)0x100L) )
			{
				Image image = appearance.Image as Image;
				if (null != image)
				{
					imageElement = new ImageUIElement(this, image);

					this.ChildElements.Add(imageElement);
					// The image is aligned before the text Rect is worked out, because the text space
					// is taken from the image's Rect.
					scheduleControl.AlignImageUIElement(imageElement, scheduleControl.ConvertHAlignVAlignToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign));
				}
			}

			Font font = scheduleControl.Font;
			Font newFont = null;
			if (appearance.HasFontData)
			{
				// Any font made here is only used while laying out. It is disposed at the end of
				// this method.
				newFont = appearance.CreateFont(font);
				if (null != newFont)
					font = newFont;
			}

			// Only the first line of the name is shown. If the full name does not fit inside the
			// padding on both sides, the text is left-aligned.
			TextUIElement textElement = new TextUIElement(this, UltraScheduleControlBase.GetFirstLineOfString(this.Holiday.Name));
			if (scheduleControl.MeasureString(this.Holiday.Name, this.Holiday).Width >= (this.Rect.Width - (scheduleControl.HolidayPadding * 2)))
				appearance.TextHAlign = HAlign.Left;
			if (null == imageElement)
			{
				textElement.Rect = this.RectInsideBorders;
			}
			else
			{
				Rectangle rectToUse = this.RectInsideBorders;
				int left = rectToUse.Left;
				int top = rectToUse.Top;
				int width = rectToUse.Width;
				int height = rectToUse.Height;
				// Text space is taken from the image's side. For example, with a 16 px image on
				// the left in a 100 px area, the text starts 16 px in and is 84 px wide. With an
				// image on the right, only the width shrinks. With a centered image, the text
				// keeps the full area.
				if (appearance.ImageHAlign == Infragistics.Win.HAlign.Left)
				{
					left += imageElement.Rect.Width;
					width -= imageElement.Rect.Width;
				}
				else if (appearance.ImageHAlign == Infragistics.Win.HAlign.Right)
				{
					width -= imageElement.Rect.Width;
				}

				textElement.Rect = new Rectangle(
					left,
					top,
					width,
					height);
			}
			this.ChildElements.Add(textElement);

			if (null != newFont)
				newFont.Dispose();
		}
		#endregion AddChildUIElements

		#region ResetPartialMultiDayHolidayAccessibleObjects
		internal void ResetPartialMultiDayHolidayAccessibleObjects()
		{
			this.partialMultiDayHolidayAccessibleObjects = null;
		}
		#endregion //ResetPartialMultiDayHolidayAccessibleObjects

		#region GetPartialMultiDayHolidayAccessibleObject
		internal AccessibleObject GetPartialMultiDayHolidayAccessibleObject(IAccessibleDayUIElement dayUIElement)
		{
			if (this.partialMultiDayHolidayAccessibleObjects == null)
				this.partialMultiDayHolidayAccessibleObjects = new AccessibleObject[this.daysSpanned];

			// Whole days only, so the time of day does not shift the index.
			DateTime startDate = UltraCalendarInfo.RemoveTime(this.startDate);
			DateTime itemDate = UltraCalendarInfo.RemoveTime(dayUIElement.Date);
			UltraMonthViewSingleBase monthView = this.Control as UltraMonthViewSingleBase;

			Debug.Assert(monthView != null, "How would we be here without the month view single?");
			UltraCalendarInfo ci = monthView.CalendarInfo;

			int dayDiff = itemDate.Subtract(startDate).Days;

			int hidden = 0;
		    
			// Count the hidden weekdays before this day, so the index counts only visible days and
			// fits within daysSpanned.
			for (int i = 0; i < dayDiff; i++)
			{
				DateTime temp = this.startDate.AddDays(i);

				DayOfWeek dow = ci.DaysOfWeek[temp.DayOfWeek];

				if (false == dow.Visible)
					hidden++;
			}

			// dayUIElement must lie on or after startDate and within the visible span, or the
			// index falls out of range.
			int index = dayDiff - hidden;

			if (null != monthView)
				this.partialMultiDayHolidayAccessibleObjects[index] = monthView.CreateAccessibilityInstance(this, dayUIElement);
			else
				this.partialMultiDayHolidayAccessibleObjects[index] = (new PartialMultiDayHolidayAccessibleObject(this, dayUIElement)).AccessibleObject;

			return this.partialMultiDayHolidayAccessibleObjects[index];
		}
		#endregion //GetPartialMultiDayHolidayAccessibleObject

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

				ScheduleControlBaseApplicationStylingRole roleName = ScheduleControlBaseApplicationStylingRole.ScheduleHoliday;

				// A null control leaves role null, so this getter expects a schedule control.
				return role.GetRole(roleName);
			}
		}
		#endregion //UIRole

		#region PartialMultiDayHolidayAccessibleObject
		/// <summary>
		/// Accessible object for one part of a multi-day holiday.
		/// </summary>
		public class PartialMultiDayHolidayAccessibleObject : AccessibleObjectWrapper
		{			
			private MultiDayHolidayUIElement multiDayHolidayUIElement;
			private IAccessibleDayUIElement dayUIElement;

			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="multiDayHolidayUIElement"></param>
			/// <param name="dayUIElement"></param>
			public PartialMultiDayHolidayAccessibleObject(MultiDayHolidayUIElement multiDayHolidayUIElement, IAccessibleDayUIElement dayUIElement)
			{
				if (multiDayHolidayUIElement == null) 
					throw new ArgumentNullException("multiDayHolidayUIElement");

				if (dayUIElement == null)
					throw new ArgumentNullException("dayUIElement");

				this.multiDayHolidayUIElement = multiDayHolidayUIElement;
				this.dayUIElement = dayUIElement;
			}

			/// <summary>
			/// Returns the bounds of the accessible object
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Control control = this.multiDayHolidayUIElement.Control;

					if (control == null || !control.IsHandleCreated )
						return Rectangle.Empty;

					return control.RectangleToScreen(this.multiDayHolidayUIElement.ClipRect);
				}
			}

			/// <summary>
			/// Returns the specified child accessible object
			/// </summary>
			/// <param name="index">Index of the child</param>
			/// <returns>A AccessibleObject of the specified child</returns>
			public override AccessibleObject GetChild(int index)
			{
				// Holidays have no in-place editor, so this object never has children.
				return null;
			}

			/// <summary>
			/// Returns the child count
			/// </summary>
			/// <returns>Number of children</returns>
			public override int GetChildCount()
			{				
				return 0;
			}


			/// <summary>
			/// Override of the GetMarshallingControl
			/// </summary>
			/// <returns></returns>
			protected override Control GetMarshallingControl()
			{
				return this.multiDayHolidayUIElement.Control;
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

					if (baseName != null && baseName.Length > 0)
						return baseName;

					StringBuilder strBuilder = new StringBuilder();
					strBuilder.Append("Holiday: ");
					strBuilder.Append(this.multiDayHolidayUIElement.Holiday.Name);
					strBuilder.Append(Environment.NewLine);
					strBuilder.Append("From ");
					strBuilder.Append(this.multiDayHolidayUIElement.Holiday.StartDate.ToLongDateString());
					strBuilder.Append(" to ");
					strBuilder.Append(this.multiDayHolidayUIElement.Holiday.EndDate.ToLongDateString());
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
				// Navigating within the day comes first. The base navigation is used only when the
				// day returns nothing.
				AccessibleObject navigate = this.dayUIElement.NavigateActivities(this.multiDayHolidayUIElement, navdir);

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
			/// Gets the state of the accessible object
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					Holiday activity = this.multiDayHolidayUIElement.Holiday;

					AccessibleStates state = 0;

					UltraMonthViewSingleBase control = this.multiDayHolidayUIElement.Control as UltraMonthViewSingleBase;

					if (null == control)
						return state;

					// Disabled wins over invisible. Holidays are never marked focusable, only
					// selectable.
					if (!control.Enabled)
						state |= AccessibleStates.Unavailable;
					else if (!control.Visible || !activity.Visible)
						state |= AccessibleStates.Invisible;
					else
					{
						state |= AccessibleStates.Selectable;

						if (activity.Selected)
							state |= AccessibleStates.Selected;
					}

					if (this.Bounds.IsEmpty)
						state |= AccessibleStates.Offscreen;

					return state;
				}
			}
		}
		#endregion //PartialMultiDayHolidayAccessibleObject
	}
	#endregion // MultiDayHolidayUIElement Class
}
