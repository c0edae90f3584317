// Stand-in for UltraMonthViewSingleBase, the base of UltraMonthViewSingle and UltraWeekView, which part 004 names but does not hold, with the members its files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinSpellChecker;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public abstract class UltraMonthViewSingleBase : ControlWithActivityBase
	{
		internal override IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation()
		{
			return this as IEmbeddableEditorOwner;
		}

		internal class MonthViewSingleBaseBorderStyleCache
		{
			public virtual void Reset()
			{
			}
		}

		public class MonthViewSingleAccessibleObjectBase : Control.ControlAccessibleObject
		{
			public MonthViewSingleAccessibleObjectBase(UltraMonthViewSingleBase control) : base(control)
			{
			}

			internal virtual AccessibleObject HitTestSpecial(int x, int y)
			{
				return null;
			}
		}

		public class MonthViewSingleBaseActivitiesAccessibleObjectBase : AccessibleObject
		{
			private UltraMonthViewSingleBase control;

			public MonthViewSingleBaseActivitiesAccessibleObjectBase(UltraMonthViewSingleBase control)
			{
				this.control = control;
			}

			public override AccessibleObject Parent { get { return this.control.AccessibilityObject; } }
		}

		public class OwnerAccessibleObjectBase : UIElementAccessibleObject
		{
			public OwnerAccessibleObjectBase(UIElement ownerElement) : base(ownerElement, AccessibleRole.Grouping)
			{
			}
		}

		public class DayAccessibleObjectBase : UIElementAccessibleObject
		{
			public DayAccessibleObjectBase(UIElement dayUIElement) : base(dayUIElement, AccessibleRole.Cell)
			{
			}
		}

		internal virtual Infragistics.Win.UltraWinSchedule.UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache BorderStyleCache { get { return default(Infragistics.Win.UltraWinSchedule.UltraMonthViewSingleBase.MonthViewSingleBaseBorderStyleCache); } }
		protected internal virtual AccessibleObject CreateAccessibilityInstance(object[] relatedObjects)
		{
			return default(AccessibleObject);
		}
		internal virtual Type DayGroupingUIElementType { get { return default(Type); } }
		protected internal virtual int DayNumberHeightPadding { get { return default(int); } }
		protected internal virtual System.Type DayUIElementType { get { return default(System.Type); } }
		protected virtual void DirtyControlChildElements( bool invalidate )
		{
		}
		protected internal virtual bool FireWeekHeaderClickedEvent(Week week)
		{
			return default(bool);
		}
		public virtual Day FirstVisibleDay { get { return default(Day); } }
		public virtual Appointment GetAppointmentFromPoint( int x, int y )
		{
			return default(Appointment);
		}
		protected virtual UIElement GetAppointmentTimeFromPoint( int x, int y )
		{
			return default(UIElement);
		}
		public virtual Day GetDayFromPoint( int x, int y )
		{
			return default(Day);
		}
		public virtual DayOfWeek GetDayOfWeekFromPoint( int x, int y )
		{
			return default(DayOfWeek);
		}
		protected internal virtual DateTime GetFirstVisibleDateInWeekFromDate( DateTime date )
		{
			return default(DateTime);
		}
		internal virtual DateTime GetFirstVisibleDayAsDateTime()
		{
			return default(DateTime);
		}
		protected internal virtual Rectangle GetGenericDayOfWeekHeaderRect()
		{
			return default(Rectangle);
		}
		public virtual Holiday GetHolidayFromPoint( int x, int y )
		{
			return default(Holiday);
		}
		internal virtual DateTime GetLastVisibleDayAsDateTime()
		{
			return default(DateTime);
		}
		public virtual Note GetNoteFromPoint( int x, int y )
		{
			return default(Note);
		}
		protected internal virtual int GetPreWeekAreaWidth()
		{
			return default(int);
		}
		protected internal virtual int GetRequiredDayOfWeekHeaderHeight()
		{
			return default(int);
		}
		protected virtual UIElement GetUIElementFromAppointment( Appointment appointment )
		{
			return default(UIElement);
		}
		protected virtual UIElement GetUIElementFromHoliday( Holiday holiday )
		{
			return default(UIElement);
		}
		protected virtual UIElement GetUIElementFromNote( Note note )
		{
			return default(UIElement);
		}
		public virtual Week GetWeekFromPoint( int x, int y )
		{
			return default(Week);
		}
		protected virtual void InitializeScrollbar()
		{
		}
		internal protected virtual bool IsKeyMapped(Keys keyData)
		{
			return default(bool);
		}
		protected virtual bool IsScrollDateWithinRange( DateTime date, bool backward )
		{
			return default(bool);
		}
		protected virtual void OnCalendarInfoChanged( CalendarInfoChangedEventArgs args )
		{
		}
		protected virtual void OnInternalScroll( ScrollEventArgs args )
		{
		}
		protected virtual void OnScrollValueChanged( )
		{
		}
		internal virtual void OnSelectedActivitiesChanged(SelectedActivitiesCollectionBase selectedActivities)
		{
		}
		protected internal virtual void ResolveDayAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
		}
		protected internal virtual void ResolveDayOfWeekHeaderAppearance(ref DayOfWeek dayOfWeek, ref AppearanceData appData, ref AppearancePropFlags requestedProps, Owner owner)
		{
		}
		internal protected virtual void ResolveSelectedDayHeaderAppearance(DateTime date, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
		}
		public virtual int ScrollChangeLarge { get { return default(int); } set { } }
		protected internal virtual bool ScrollControl( int numberOfWeeks, bool backward, ScrollEventType scrollEventType, bool fireEvents )
		{
			return default(bool);
		}
		internal virtual bool ShowSymbolCharacters { get { return default(bool); } }
	}
}
