// Stand-in for the UltraWinSchedule timeline pieces its fragments name but do not hold, with the members their timeline
// files call: the collection of additional date/time intervals, the activity area's and owner row's lookups, and the
// ids of the timeline's user-action notifications.

using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule
{
	public abstract partial class ActivityBase
	{
		internal partial class SortComparer : IComparer<ActivityBase>
		{
			public int Compare(ActivityBase x, ActivityBase y)
			{
				return this.Compare((object)x, (object)y);
			}
		}
	}

	// The intervals added to a timeline beside its primary one. Each interval is bound to the timeline's control
	// and its changes are passed on; the list is kept sorted as the base sorts it.
	public partial class DateTimeIntervalsCollection : DateTimeIntervalsCollectionBase
	{
		internal DateTimeIntervalsCollection(ITimelineControl timelineControl) : base(timelineControl)
		{
		}

		public override bool IsReadOnly { get { return false; } }

		public void Add(DateTimeInterval dateTimeInterval)
		{
			if (dateTimeInterval == null)
				throw new ArgumentNullException("dateTimeInterval");
			if (this.Contains(dateTimeInterval))
				return;
			dateTimeInterval.SetControl(this.Control);
			this.InternalAdd(dateTimeInterval);
			dateTimeInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.DirtySort();
			this.NotifyPropChange(TimelineViewPropertyIds.AdditionalIntervals);
		}

		public bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		public void Reset()
		{
			if (this.Count == 0)
				return;
			foreach (DateTimeInterval dateTimeInterval in this.InternalList)
				dateTimeInterval.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.ClearCollection();
			this.NotifyPropChange(TimelineViewPropertyIds.AdditionalIntervals);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.DirtySort();
			this.NotifyPropChange(TimelineViewPropertyIds.AdditionalIntervals, propChange);
		}
	}
}

namespace Infragistics.Win.UltraWinSchedule.Timeline
{
	internal partial class TimelineViewMetrics
	{
		private List<Rectangle> startEndDateTimeSingleSpanRects = new List<Rectangle>();

		// The places where an appointment's start and end times show as one span; none is laid out here.
		internal List<Rectangle> StartEndDateTimeSingleSpanRects { get { return this.startEndDateTimeSingleSpanRects; } }
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	public partial class ActivityAreaUIElement
	{
		// The time slot of this area under the point's horizontal position; with nearest, the closest slot when
		// none is under it.
		internal TimeSlotUIElement GetNearestTimeSlotElement(Point point)
		{
			return this.GetNearestTimeSlotElement(point, false);
		}

		internal TimeSlotUIElement GetNearestTimeSlotElement(Point point, bool nearest)
		{
			TimeSlotUIElement nearestElement = null;
			int nearestDistance = int.MaxValue;
			this.FindNearestTimeSlot(this, point.X, ref nearestElement, ref nearestDistance);
			return nearestDistance == 0 || nearest ? nearestElement : null;
		}

		private void FindNearestTimeSlot(UIElement parent, int x, ref TimeSlotUIElement nearestElement, ref int nearestDistance)
		{
			foreach (UIElement element in parent.ChildElements)
			{
				TimeSlotUIElement timeSlot = element as TimeSlotUIElement;
				if (timeSlot == null)
				{
					this.FindNearestTimeSlot(element, x, ref nearestElement, ref nearestDistance);
					continue;
				}
				Rectangle rect = timeSlot.Rect;
				int distance = x < rect.Left ? rect.Left - x : x >= rect.Right ? x - rect.Right + 1 : 0;
				if (distance < nearestDistance)
				{
					nearestElement = timeSlot;
					nearestDistance = distance;
				}
			}
		}
	}

	public partial class OwnerUIElement
	{
		public Owner Owner { get { return this.GetContext(typeof(Owner), false) as Owner; } }
	}
}

namespace Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification
{
	public enum TimelineViewUINotification
	{
		RowResizing,
		RowResized,
		ColumnResizing,
		ColumnResized,
		ColumnAutoSizing,
		ColumnAutoSized,
		Scroll,
		KeyActionPerforming,
		KeyActionPerformed,
	}
}
