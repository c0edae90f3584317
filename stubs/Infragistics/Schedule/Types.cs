// Stand-in for the UltraWinSchedule classes and interfaces its fragments name but do not hold, with the members their files call.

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
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	public interface IAccessibleDayUIElement
	{
		AccessibleObject AccessibilityInstance { get; }
		DateTime Date { get; }
		Day Day { get; }
		UIElement DayGroupingUIElement { get; }
		UIElement DayUIElement { get; }
		System.Collections.ArrayList GetAccessibleActivityUIElements();
		UIElement MultiDayActivityContainingUIElement { get; }
		AccessibleObject NavigateActivities(UIElement activityUIElement, AccessibleNavigation navdir);
	}

	// The base of the calendar's activities (appointments, holidays, notes): their time span, owner, visibility
	// and selection, and the date arithmetic they share. Activity times are kept to whole minutes: Ceiling and
	// Floor round a time with a seconds part up or down to the minute.
	public abstract partial class ActivityBase : KeyedSubObjectBase
	{
		public static readonly TimeSpan OneSecond = TimeSpan.FromSeconds(1);
		public static readonly TimeSpan OneDay = TimeSpan.FromDays(1);

		internal abstract ActivityTypeEnum ActivityType { get; }
		public abstract DateTime Start { get; }
		public abstract DateTime End { get; }
		public abstract string Text { get; }
		public abstract bool IsSelected { get; }
		public abstract Owner Owner { get; set; }
		public abstract bool Visible { get; set; }
		internal abstract int SortWeight { get; }
		internal abstract SelectedActivitiesCollectionBase GetSelectionCollection(UltraCalendarInfo calendarInfo);

		public virtual bool VisibleResolved { get { return this.Visible; } }

		public TimeSpan Span { get { return this.End - this.Start; } }

		// Orders activities by start, then by their kind's sort weight.
		internal partial class SortComparer : System.Collections.IComparer
		{
			public int Compare(object x, object y)
			{
				ActivityBase a = (ActivityBase)x;
				ActivityBase b = (ActivityBase)y;
				int result = a.Start.CompareTo(b.Start);
				return result != 0 ? result : a.SortWeight.CompareTo(b.SortWeight);
			}
		}

		internal virtual DefaultableBoolean IsAllDayEvent { get { return DefaultableBoolean.Default; } }

		internal virtual bool IsSameAs(ActivityBase activity)
		{
			return activity == this;
		}

		public virtual object Tag { get { return this.tagValue; } set { this.tagValue = value; } }

		internal static DateTime Ceiling(DateTime value)
		{
			DateTime floor = Floor(value);
			return floor == value ? value : floor.AddMinutes(1);
		}

		internal static TimeSpan Ceiling(TimeSpan value)
		{
			TimeSpan floor = Floor(value);
			return floor == value ? value : floor + TimeSpan.FromMinutes(1);
		}

		internal static DateTime Floor(DateTime value)
		{
			return new DateTime(value.Ticks - value.Ticks % TimeSpan.TicksPerMinute, value.Kind);
		}

		internal static TimeSpan Floor(TimeSpan value)
		{
			return new TimeSpan(value.Ticks - value.Ticks % TimeSpan.TicksPerMinute);
		}

		internal static void SubtractOneSecond(ref TimeSpan value)
		{
			value -= OneSecond;
		}

		// Adds the span to the date; with clamp, a sum past the ends of the calendar stops at them.
		internal static void Add(ref DateTime date, TimeSpan span, bool clamp)
		{
			if (clamp && span > TimeSpan.Zero && DateTime.MaxValue - date < span)
				date = DateTime.MaxValue;
			else if (clamp && span < TimeSpan.Zero && date - DateTime.MinValue < span.Negate())
				date = DateTime.MinValue;
			else
				date = date.Add(span);
		}
	}

	public class ApptDisplayInfo
	{
	}

	public partial class DateTimeIntervalsCollection
	{
	}

	public interface IActivity
	{
		DateTime End { get; }
		bool HasAppearance { get; }
		bool IsMultiDay { get; }
		Owner Owner { get; }
		DateTime Start { get; }
	}

	public interface IDataBoundItem
	{
		object CloneItem();
		bool DirtyItem( UltraCalendarInfo calendarInfo, bool checkValidity );
		void DirtyPropertyCache();
		int ListIndex { get; set; }
		object ListObject { get; set; }
		void VerifyItem();
	}

	public interface IEditableActivity
	{
		ActivityTypeEnum ActivityType { get; }
		UltraScheduleControlBase EditModeControl { get; set; }
		object EditorContext { get; set; }
		bool IsInEditMode { get; }
		bool IsReadOnly { get; }
		void ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData resolvedAppearance, ref AppearancePropFlags requestedProps );
	}

	public interface IEmbeddableEditorOwner
	{
		IEditableActivity ActivityInEditMode { get; }
		void EnterEditModeOnActivity(IEditableActivity activity, EmbeddableUIElementBase embeddableElement);
		bool ExitEditMode(bool forceExit, bool applyChanges);
		string GetActivityText(IEditableActivity activity);
		EmbeddableEditorBase GetEditor(IEditableActivity activity);
		IUltraSpellChecker GetSpellChecker(IEditableActivity activity);
		bool IsActivityInEditMode(IEditableActivity activity);
		bool IsActivityMultiline(IEditableActivity activity);
		bool IsInEditMode { get; }
		bool IsKeyMapped(Keys keyData);
		void OnActivityDoubleClick(IEditableActivity activity);
		bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, IEditableActivity activity);
		void ResolveEditAppearance(IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
		bool WrapActivityText(IEditableActivity activity);
	}

	public interface IProvideCustomColumns
	{
		TaskColumnsCollection TaskColumnsCollection { get; }
	}

	public interface ISelectionManager
	{
		bool ActivateItem(ISelectableItem item);
		void ClearInitialSelection();
		void DoDragScrollHorizontal(int timerInterval);
		void DoDragScrollVertical(int timerInterval);
		bool DoesDragNeedScrollHorizontal( Point mouseLocation, ref int timerInterval );
		bool DoesDragNeedScrollVertical( Point mouseLocation, ref int timerInterval );
		void EnterSnakingMode(ISelectableItem item);
		Control GetControl();
		ISelectableItem GetPivotItem(ISelectableItem item);
		ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
		bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
		bool IsMaxSelectedItemsExceeded(ISelectableItem item);
		ISelectableItem ItemNearestPoint(Point point, ISelectableItem item);
		void OnDragEnd(bool canceled);
		void OnDragMove(ref MouseMessageInfo msginfo);
		bool OnDragStart(ISelectableItem item, Point mousePosition);
		void OnMouseUp(ref MouseMessageInfo msginfo);
		bool SelectItem(ISelectableItem item, bool clearExistingSelection);
		bool SelectRange(ISelectableItem item, bool clearExistingSelection);
		void SetInitialSelection(ISelectableItem item);
		void SetPivotItem(ISelectableItem item, bool isRangeSelect);
		void TranslateItem(ref ISelectableItem item);
		bool UnselectItem(ISelectableItem item, bool clearExisting);
		bool UnselectRange(ISelectableItem item, bool clearExisting);
	}

	public interface ISilentTextBoxOwner
	{
		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnKeyUp(KeyEventArgs e);
		bool ShouldProcessDialogKey(Keys keyData);
	}

	// Values a task shows in place of its own while it is being dragged (the GanttView's drag manager gives them).
	internal interface ITaskPropertyOverride
	{
		DateTime? Deadline { get; }
		TimeSpan? GetDuration(DateTime start, bool workingTimeOnly, Task.DisplayArea displayArea);
		float? GetPercentComplete(Task.DisplayArea displayArea);
		DateTime? GetStartDateTime(Task.DisplayArea displayArea);
		DateTime? GetEndDateTime(Task.DisplayArea displayArea);
		DateTime? GetCompleteThrough(Task.DisplayArea displayArea);
	}

	public interface IUltraSchedulePrintDocument
	{
		Graphics GetMeasurementGraphics();
		bool IsDayOfWeekVisible(DayOfWeek dayOfWeek, UltraScheduleControlBase control);
		ColorRenderMode PrintColorStyle { get; set; }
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

	public partial class Margins
	{
	}

	public class SubObjectsDictionaryBase
	{
		/// <summary>
		/// In this stub, GetValue gives null for every key. The library's dictionary instead
		/// returns the settings held for that key.
		/// </summary>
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
		/// <summary>
		/// In this stub, the indexer's getter always gives null and its setter drops the value. The
		/// library's dictionary instead stores settings under the key and returns them.
		/// </summary>
		public virtual TaskCellSettings this[string key] { get { return default(TaskCellSettings); } set { } }
	}

}

namespace Infragistics.Win.UltraWinSchedule.DayView
{
	// The header of a day column in the day view: shows the visible day's own text, else its date, and selects
	// the day when clicked; the day, its date and its owner are its contexts.
	public class DayHeaderUIElement : GroupColumnHeaderUIElementBase
	{
		internal static readonly string FONT_NAME = "Tahoma";
		internal static readonly int FONT_SIZE = 8;

		private DateTime date;
		private Owner owner;

		public DayHeaderUIElement(UIElement parent, DateTime date, bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader, Owner owner) : base(parent, isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader)
		{
			this.date = date;
			this.owner = owner;
		}

		internal void Initialize(DateTime date, bool isGroupHeader, bool isFirstVisibleHeader, bool isLastVisibleHeader, Owner owner)
		{
			this.Initialize(isGroupHeader, isFirstVisibleHeader, isLastVisibleHeader);
			this.date = date;
			this.owner = owner;
		}

		public DateTime Date { get { return this.date; } }

		public Owner Owner { get { return this.owner; } }

		private VisibleDay VisibleDay { get { return this.DayView != null ? this.DayView.VisibleDays[this.date] : null; } }

		public override ISelectableItem SelectableItem
		{
			get { return this.IsGroupHeader || this.VisibleDay == null ? base.SelectableItem : this.VisibleDay; }
		}

		public override object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type == typeof(DateTime))
				return this.date;
			if (type == typeof(Owner) && this.owner != null)
				return this.owner;
			VisibleDay visibleDay = this.VisibleDay;
			if (visibleDay != null && type.IsInstanceOfType(visibleDay))
				return visibleDay;
			return base.GetContext(type, checkParentElementContexts);
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.DayView.ResolveDayHeaderAppearance(this.date, ref appearance, ref requestedProps, this.owner, false);
			base.InitAppearance(ref appearance, ref requestedProps);
		}

		protected override void PositionChildElements()
		{
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;
			VisibleDay visibleDay = this.VisibleDay;
			string text = visibleDay != null && !string.IsNullOrEmpty(visibleDay.Text) ? visibleDay.Text : string.Empty;
			if (this.DayView.ViewStyleResolved == ViewStyle.Office2007)
			{
				ScheduleDrawUtility.PositionChildElementsOffice2007DayHeader(this, oldElements, this.date, this.owner, text);
				return;
			}
			TextUIElement textElement = ExtractElement(oldElements, typeof(TextUIElement)) as TextUIElement;
			if (textElement == null)
				textElement = new TextUIElement(this, null);
			textElement.Text = text.Length > 0 ? text : this.date.ToLongDateString();
			textElement.Rect = this.RectInsideBorders;
			this.ChildElements.Add(textElement);
		}

		// Takes an element of the type out of the old children for reuse.
		internal static UIElement ExtractElement(UIElementsCollection oldElements, Type type)
		{
			return ExtractExistingElement(oldElements, type, true);
		}
	}

	public class GroupsMetricBox
	{
	}

	public class GroupsSubMetricBox
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	internal interface ITimelineControl
	{
		DateTimeIntervalsCollection AdditionalIntervals { get; }
		TimelineControlAppearanceManagerBase AppearanceManager { get; }
		UIElementBorderStyle BorderStyle { get; }
		UltraCalendarInfo CalendarInfo { get; }
		UltraCalendarLook CalendarLook { get; }
		TimelineViewColumnAutoSizing ColumnAutoSizingResolved { get; }
		Size ColumnHeaderImageSizeResolved { get; }
		Size ColumnHeaderTextPadding { get; }
		TimelineViewColumnSizing ColumnSizing { get; }
		int ColumnWidth { get; set; }
		int ColumnWidthResolved { get; }
		UltraScheduleControlRoleBase ComponentRole { get; }
		void ConfigureToolTipInfo(ref ToolTipInfo toolTipInfo, string toolTipText);
		UltraScheduleControlBase Control { get; }
		UIRole ControlRole { get; }
		TimelineViewHeaderTextFormatStyle? DefaultHeaderTextFormatStyle { get; }
		void DirtyControlElement(bool invalidate);
		bool GetHorizontalScrollSettings(out Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings scrollSettings);
		bool GetLogicalDayProperties(out TimeSpan logicalDayOffset, out TimeSpan logicalDayDuration);
		UIRole GetRole(int roleId);
		UIRole GetRole(TimelineViewApplicationStylingRole roleId);
		Size HeaderImagePadding { get; }
		void MergeAppearance(TimelineAppearance appearanceId, ref AppearanceData appearance, ref AppearancePropFlags props);
		TimelineMetricsBase Metrics { get; }
		int MinimumColumnResizeWidthResolved { get; }
		bool OwnerHeadersVisibleResolved { get; }
		DateTimeInterval PrimaryInterval { get; }
		void RaiseColumnHeaderInitializing(ColumnHeaderInitializingEventArgs eventArgs);
		void RaiseDateNavigationButtonClicked(DateNavigationButtonClickedEventArgs eventArgs);
		TimelineScrollManagerBase ScrollManager { get; }
		bool SupportsDateTimeIntervalLabels { get; }
		Infragistics.Win.UltraWinSchedule.Timeline.UIActionNotification.TimelineUIActionNotifierBase UIActionNotifier { get; }
		ViewStyle ViewStyleResolved { get; }
		DateTimeIntervalsCollectionBase VisibleIntervals { get; }
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public partial class ActivityAreaUIElement : UIElement
	{
		public ActivityAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public interface IUIActionNotifier
	{
		event ColumnAutoSizedHandler ColumnAutoSized;
		event ColumnAutoSizingHandler ColumnAutoSizing;
		event ColumnResizedHandler ColumnResized;
		event ColumnResizingHandler ColumnResizing;
		event KeyActionPerformedHandler KeyActionPerformed;
		event KeyActionPerformingHandler KeyActionPerforming;
		event RowResizedHandler RowResized;
		event RowResizingHandler RowResizing;
		event ScrollHandler Scroll;
		int VerticalScrollPosition { get; }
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

namespace Infragistics.Win.UltraWinSchedule
{
	public class AppointmentTextSizeEstimationInfo
	{
	}

	public class CalendarInfo
	{
	}

	public class CalendarLook
	{
	}

	public class Editor
	{
	}

	public class ScheduleCalendarInfo
	{
	}

	public class UltraMonthViewSingleCalendarLook
	{
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public partial class OwnerUIElement : UIElement
	{
		public OwnerUIElement(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule
{
	// The arrow that tells of activities out of view above or below.
	public static class MoreActivityIndicator
	{
		public static readonly Size imageSize = new Size(11, 11);

		public static Image GetMoreActivityIndicator(UltraScheduleControlRoleBase role, bool down)
		{
			int w = imageSize.Width - 1, h = imageSize.Height - 1;
			return DrawUtility.CreatePolygonImage(imageSize, down
				? new Point[] { new Point(0, h / 4), new Point(w, h / 4), new Point(w / 2, h * 3 / 4) }
				: new Point[] { new Point(0, h * 3 / 4), new Point(w, h * 3 / 4), new Point(w / 2, h / 4) });
		}
	}

	public partial class SchedulePrintUtilities
	{
	}
}

namespace Infragistics.Win
{
	// Selects items for a selection manager as the keyboard moves to them: the plain strategy selects the item
	// alone and makes it the pivot; one that allows ranges selects from the pivot with shift, and with control
	// only activates the item.
	public abstract class SelectionStrategyBase : ISelectionStrategy
	{
		private ISelectionManager manager;

		protected SelectionStrategyBase(ISelectionManager manager)
		{
			this.manager = manager;
		}

		protected ISelectionManager SelectionManager { get { return this.manager; } }

		protected virtual bool AllowsRange { get { return false; } }

		protected virtual bool CallMouseUpAfterDragEnd { get { return true; } }

		protected virtual bool SetPivotItemOnMouseUp { get { return true; } }

		// With toggle, control alone selects or unselects the item and keeps the rest of the selection.
		public virtual bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool toggle)
		{
			if (!toggle || !this.AllowsRange || !control || shift || item == null || !item.IsSelectable)
				return this.ProcessKeyBoardItem(item, shift, control);
			bool changed = item.IsSelected ? this.manager.UnselectItem(item, false) : this.manager.SelectItem(item, false);
			this.manager.SetPivotItem(item, false);
			this.manager.ActivateItem(item);
			return changed;
		}

		public virtual bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			if (item == null || !item.IsSelectable)
				return false;
			if (this.AllowsRange && control && !shift)
				return this.manager.ActivateItem(item);
			bool changed;
			if (this.AllowsRange && shift && this.manager.GetPivotItem(item) != null)
				changed = this.manager.SelectRange(item, !control);
			else
			{
				changed = this.manager.SelectItem(item, true);
				this.manager.SetPivotItem(item, false);
			}
			this.manager.ActivateItem(item);
			return changed;
		}
	}

	public class SelectionStrategyNone : SelectionStrategyBase
	{
		public SelectionStrategyNone(ISelectionManager manager) : base(manager)
		{
		}

		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control)
		{
			return false;
		}

		public override bool ProcessKeyBoardItem(ISelectableItem item, bool shift, bool control, bool toggle)
		{
			return false;
		}
	}

	public class SelectionStrategySingle : SelectionStrategyBase
	{
		public SelectionStrategySingle(ISelectionManager manager) : base(manager)
		{
		}
	}

	public class SelectionStrategySingleAutoDrag : SelectionStrategySingle
	{
		public SelectionStrategySingleAutoDrag(ISelectionManager manager) : base(manager)
		{
		}
	}

	public class SelectionStrategyContiguous : SelectionStrategyBase
	{
		public SelectionStrategyContiguous(ISelectionManager manager) : base(manager)
		{
		}

		protected override bool AllowsRange { get { return true; } }
	}

	public class SelectionStrategyExtended : SelectionStrategyBase
	{
		public SelectionStrategyExtended(ISelectionManager manager) : base(manager)
		{
		}

		protected override bool AllowsRange { get { return true; } }
	}

	public class SelectionStrategyExtendedAutoDrag : SelectionStrategyExtended
	{
		public SelectionStrategyExtendedAutoDrag(ISelectionManager manager) : base(manager)
		{
		}
	}
}
