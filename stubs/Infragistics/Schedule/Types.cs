// Stand-in for the UltraWinSchedule classes and interfaces part 004 names but does not hold, with the members its files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	public class ActivityBase : KeyedSubObjectBase
	{
		internal virtual ActivityTypeEnum ActivityType { get { return default(ActivityTypeEnum); } }
		public virtual DateTime End { get { return default(DateTime); } }
		internal virtual SelectedActivitiesCollectionBase GetSelectionCollection( UltraCalendarInfo calendarInfo )
		{
			return default(SelectedActivitiesCollectionBase);
		}
		internal virtual DefaultableBoolean IsAllDayEvent { get { return default(DefaultableBoolean); } }
		internal virtual bool IsSameAs( ActivityBase activity )
		{
			return default(bool);
		}
		public virtual bool IsSelected { get { return default(bool); } }
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}
		public virtual Infragistics.Win.UltraWinSchedule.Owner Owner { get { return default(Infragistics.Win.UltraWinSchedule.Owner); } set { } }
		internal virtual int SortWeight { get { return default(int); } }
		public virtual DateTime Start { get { return default(DateTime); } }
		public virtual object Tag { get { return default(object); } set { } }
		public virtual string Text { get { return default(string); } }
		public virtual bool Visible { get { return default(bool); } set { } }
		public virtual bool VisibleResolved { get { return default(bool); } }
	}

	public class ApptDisplayInfo
	{
	}

	public class DateTimeIntervalsCollection
	{
	}

	public class DaySizeAndPositionInfo
	{
	}

	public interface IActivity
	{
	}

	public interface IDataBoundItem
	{
	}

	public interface IEditableActivity
	{
	}

	public interface IEmbeddableEditorOwner
	{
	}

	public interface IProvideCustomColumns
	{
	}

	public interface ISelectionManager
	{
	}

	public interface ISilentTextBoxOwner
	{
	}

	public interface ITaskPropertyOverride
	{
	}

	public interface IUltraSchedulePrintDocument
	{
	}

	public class LogicalDayDurationTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class LogicalDayDurationTypeEditor
	{
	}

	public class LogicalDayOffsetTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class LogicalDayOffsetTypeEditor
	{
	}

	public class Margins
	{
	}

	public class MonthViewSingleAccessibleObjectBase
	{
		internal virtual AccessibleObject HitTestSpecial( int x, int y )
		{
			return default(AccessibleObject);
		}
	}

	public class MonthViewSingleBaseActivitiesAccessibleObjectBase
	{
	}

	public class Project : KeyedSubObjectBase
	{
	}

	public class SubObjectsDictionaryBase
	{
		public virtual TaskColumnSettings GetValue( string key )
		{
			return default(TaskColumnSettings);
		}
		protected virtual void OnDispose()
		{
		}
		protected virtual void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
		}
		protected virtual void ResetValue( TaskColumnSettings value )
		{
		}
		public virtual TaskCellSettings this[string key] { get { return default(TaskCellSettings); } set { } }
	}

	public class TimeSlot
	{
	}

	public class TimeSlotsCollection
	{
	}

	public class UltraCalendarCombo : UltraMonthViewMultiBase
	{
	}

	public class UltraMonthViewMultiBase : UltraScheduleControlBase
	{
		protected virtual void AdjustSizeIfPossible()
		{
		}
		protected virtual UIElementBorderStyle CalendarControlBorderStyleResolved()
		{
			return default(UIElementBorderStyle);
		}
		internal protected virtual ControlUIElementBase CalendarControlUIElement()
		{
			return default(ControlUIElementBase);
		}
		protected virtual void CalendarInfoChanged( CalendarInfoChangedEventArgs e )
		{
		}
		protected virtual void CalendarLookChanged( CalendarLookChangedEventArgs e )
		{
		}
		protected virtual void DirtyCalendarElements()
		{
		}
		protected internal virtual void InitializeFontOverride(ref AppearanceData appearance)
		{
		}
		protected virtual void InvalidateCalendarControlUIElement()
		{
		}
		protected virtual void MetricsChanged()
		{
		}
		protected virtual void OnAfterDisplayMonthPopup(AfterDisplayMonthPopupEventArgs e)
		{
		}
		protected virtual void OnAfterMonthScroll(System.EventArgs e)
		{
		}
		protected virtual void OnBeforeDisplayDayToolTip(DayToolTipEventArgs e)
		{
		}
		protected virtual void OnBeforeDisplayMonthPopup(BeforeDisplayMonthPopupEventArgs e)
		{
		}
		protected virtual void OnBeforeMonthScroll(BeforeMonthScrollEventArgs e)
		{
		}
		protected virtual void OnVisibleMonthsChanged(System.EventArgs e)
		{
		}
		protected internal virtual void ResolveCalendarAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
		protected virtual bool ShouldCalendarReceiveFocus()
		{
			return default(bool);
		}
		protected virtual void VerifyScrollButtonsEnabled()
		{
		}
	}

	public class UltraMonthViewSingleBase : ControlWithActivityBase
	{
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

	public class UnassignedProject
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	public class DayHeaderUIElement : UIElement
	{
	}

	public class GroupsMetricBox
	{
	}

	public class GroupsSubMetricBox
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.MonthViewSingle
{
	public class DayUIElement : UIElement
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	public class PrintManager
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	public interface ITimelineControl
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public class ActivityAreaUIElement : UIElement
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public interface IUIActionNotifier
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	using Infragistics.Win.UltraWinSchedule.Timeline;

	public class ContainerUIElementBase : UIElement
	{
		protected virtual bool ClipChildren { get { return default(bool); } }
		internal virtual void PositionChildElements(ITimelineControl timelineControl, TimelineMetricsBase metrics, UIElementsCollection oldElements, Rectangle rectInsideBorders)
		{
		}
		public ContainerUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}
