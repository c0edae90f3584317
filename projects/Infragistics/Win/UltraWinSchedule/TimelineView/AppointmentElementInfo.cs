/*
 * Measures the optional parts of a timeline appointment so its element can be laid out. The
 * constructor spends the appointment's pixel width on each part in turn, using one running width
 * counter, so a part granted early can leave no room for the parts after it. Most widths are fixed
 * sizes from AppointmentDisplaySettings or the control's metrics; only the subject is measured, by
 * the appointment editor. After construction the fields hold the sizes, texts and indicator
 * alignments of the parts that fit.
 */
using Infragistics.Win.UltraWinSchedule.Timeline;
using System.Drawing;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;


namespace Infragistics.Win.UltraWinSchedule.TimelineView
{
	/// <summary>
	/// Works out which parts of an appointment fit its width. Each part is granted in a fixed order
	/// (arrows, recurrence, reminder, subject, times, image, location) and only if its width still
	/// fits; parts that don't fit stay Size.Empty.
	/// </summary>
	internal struct AppointmentElementInfo
	{
		/// <summary>
		/// A size stays Size.Empty when its part was not granted room or is not shown.
		/// </summary>
		public Size ReminderSize, RecurrenceSize, FromArrowSize, ToArrowSize, SubjectSize, LocationSize, ImageSize;
		public Size StartAndEndTimeSize, StartTimeSize, EndTimeSize;
		public string StartAndEndTimeText, StartTimeText, EndTimeText;
		public HAlign ReminderAlignment, RecurrenceAlignment;

		public AppointmentElementInfo( UltraTimelineView control, Appointment appointment, Rectangle bounds, bool startTimeVisible, bool endTimeVisible, bool isInEditMode, ref AppearanceData resolvedAppearance)
		{
			// A struct constructor must assign every field before it returns, including on the
			// edit-mode early return, so all fields are cleared first.
			this.ReminderSize = this.RecurrenceSize = this.FromArrowSize = this.ToArrowSize = this.SubjectSize = this.LocationSize = this.ImageSize = Size.Empty;
			this.StartAndEndTimeSize = this.StartTimeSize = this.EndTimeSize = Size.Empty;
			this.StartAndEndTimeText = this.StartTimeText = this.EndTimeText = string.Empty;
			this.ReminderAlignment = this.RecurrenceAlignment = HAlign.Default;	// these get set when appropriate

			// Running pixel budget: each granted part subtracts its width. For example, 100 pixel
			// bounds with a 16 pixel recurrence and a 16 pixel reminder indicator leave 68 pixels
			// for the subject.
			int widthRemaining = bounds.Width;
			AppointmentDisplaySettings settings = control.AppointmentDisplaySettings;
			Size elementSize = Size.Empty;

			AppearancePropFlags measurementProps = TimelineMetricsBase.MeasurementProps;

			// In edit mode the editor takes the whole bounds and no other part is shown.
			if (isInEditMode)
			{
				this.SubjectSize = bounds.Size;
				return;
			}

			// Only appointments with a non-null recurring root can get the recurrence indicator.
			bool isRecurring = null != appointment.RecurringAppointmentRoot;
			// A reminder that exists but is disabled counts as no reminder.
			bool hasReminder = appointment.HasReminder && appointment.Reminder.Enabled;

			if (!startTimeVisible || !endTimeVisible)
			{
				TimelineViewDateTimeContinuationIndicatorVisibility visibility = settings.DateTimeContinuationIndicatorVisibility;
				// The visibility setting is tested bitwise, so a value holding both the From and
				// To bits can enable either arrow.
				bool displayFromArrow = !startTimeVisible && (visibility & TimelineViewDateTimeContinuationIndicatorVisibility.From) == TimelineViewDateTimeContinuationIndicatorVisibility.From;
				bool displayToArrow = !endTimeVisible && (visibility & TimelineViewDateTimeContinuationIndicatorVisibility.To) == TimelineViewDateTimeContinuationIndicatorVisibility.To;
				Size indicatorSize = AppointmentDisplaySettings.DateTimeContinuationIndicatorSize;

				// Both arrows are reserved together; if their combined width doesn't fit, neither
				// is shown.
				elementSize = displayFromArrow && displayToArrow ? new Size(indicatorSize.Width * 2, indicatorSize.Height)
					: displayFromArrow || displayToArrow ? indicatorSize : Size.Empty;

				if (!elementSize.IsEmpty && elementSize.Width <= widthRemaining)
				{
					widthRemaining -= elementSize.Width;
					// Each arrow gets one indicator width, while both widths were deducted
					// together. For example, a 10 pixel indicator with both arrows deducts 20
					// pixels and gives each arrow 10.
					this.FromArrowSize = displayFromArrow ? indicatorSize : Size.Empty;
					this.ToArrowSize = displayToArrow ? indicatorSize : Size.Empty;
				}
			}

			TimelineViewRecurrenceIndicatorVisibility recurrenceVisibility = settings.RecurrenceIndicatorVisibility;

			// Any recurrence visibility other than None shows the indicator; Left places it on the
			// left and every other value on the right.
			elementSize = recurrenceVisibility == TimelineViewRecurrenceIndicatorVisibility.None ? Size.Empty : AppointmentDisplaySettings.RecurrenceIndicatorSize;

			if (isRecurring && !elementSize.IsEmpty && elementSize.Width <= widthRemaining)
			{
				widthRemaining -= elementSize.Width;
				this.RecurrenceSize = elementSize;
				this.RecurrenceAlignment = recurrenceVisibility == TimelineViewRecurrenceIndicatorVisibility.Left ? HAlign.Left : HAlign.Right;
			}

			TimelineViewReminderIndicatorVisibility reminderVisibility = settings.ReminderIndicatorVisibility;
			// Same rule as the recurrence indicator: None hides it, Left aligns left and anything
			// else aligns right.
			elementSize = reminderVisibility == TimelineViewReminderIndicatorVisibility.None ? Size.Empty : AppointmentDisplaySettings.ReminderIndicatorSize;

			if (hasReminder && !elementSize.IsEmpty && elementSize.Width <= widthRemaining)
			{
				widthRemaining -= elementSize.Width;
				this.ReminderSize = elementSize;
				this.ReminderAlignment = reminderVisibility == TimelineViewReminderIndicatorVisibility.Left ? HAlign.Left : HAlign.Right;
			}

			if (settings.DisplaySubjectResolved)
			{
				EmbeddableEditorBase embeddableEditor = control.AppointmentEditorResolved;

				elementSize = embeddableEditor.GetSize(control.EmbeddableEditorOwner, appointment, false, true, false, 0 );
				this.SubjectSize = elementSize;

				// The subject is always taken at full size and can push the remaining width
				// negative, which shuts out everything after it.
				widthRemaining -= elementSize.Width;
			}

			TimelineViewAppointmentTimeVisibility timeVisibility = settings.TimeVisibility;

			// All-day events never show times, whatever the time visibility setting.
			if ( TimelineViewAppointmentTimeVisibility.None != timeVisibility && !appointment.AllDayEvent)
			{
				// EndDateTime hides the start and StartDateTime hides the end. Any other non-None
				// value shows both, and BothOnLeft or BothOnRight join them into one range text.
				bool displayStart = timeVisibility != TimelineViewAppointmentTimeVisibility.EndDateTime;
				bool displayEnd = timeVisibility != TimelineViewAppointmentTimeVisibility.StartDateTime;
				bool displayRange = timeVisibility == TimelineViewAppointmentTimeVisibility.BothOnLeft
					|| timeVisibility == TimelineViewAppointmentTimeVisibility.BothOnRight;

				// The flag passed to GetFormattedAppointmentTime is false for the start time and
				// true for the end time.
				string startTimeText = displayStart ? UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, false) : string.Empty;
				string endTimeText = displayEnd ? UltraScheduleControlBase.GetFormattedAppointmentTime(appointment, true) : string.Empty;

				if (displayRange)
				{
					string displayedText = string.Format("{0}{1}{2}", startTimeText, " - ", endTimeText);
					// The width comes from a precomputed range size, not from measuring this
					// appointment's text.
					elementSize = control.Metrics.ActivityTimeSizeRange;

					if (elementSize.Width <= widthRemaining)
					{
						widthRemaining -= elementSize.Width;
						this.StartAndEndTimeSize = elementSize;
						this.StartAndEndTimeText = displayedText;
					}
				}
				else
				{
					if (displayStart)
					{
						// Start and end each reserve one single-time width from the metrics. When
						// there is room for only one, the start wins because it is checked first.
						elementSize = control.Metrics.ActivityTimeSizeSingle;

						if (elementSize.Width <= widthRemaining)
						{
							widthRemaining -= elementSize.Width;
							this.StartTimeSize = elementSize;
							this.StartTimeText = startTimeText;
						}
					}

					if (displayEnd)
					{
						elementSize = control.Metrics.ActivityTimeSizeSingle;

						if (elementSize.Width <= widthRemaining)
						{
							widthRemaining -= elementSize.Width;
							this.EndTimeSize = elementSize;
							this.EndTimeText = endTimeText;
						}
					}
				}
			}

			elementSize = settings.DisplayAppearanceImageResolved ? AppointmentDisplaySettings.AppearanceImageSize : Size.Empty;
			Image image;

			// The image needs the display setting, room for the fixed image size and an Image in
			// the resolved appearance. The local variable serves only that type check.
			if (!elementSize.IsEmpty && elementSize.Width <= widthRemaining
				&& (image = resolvedAppearance.Image as Image) != null)
			{
				widthRemaining -= elementSize.Width;
				this.ImageSize = elementSize;
			}

			string location = null != appointment ? appointment.Location : string.Empty;
			bool hasLocation = !string.IsNullOrEmpty(location);

			// Location takes whatever width is left and the subject's height, falling back to the
			// bounds height when there is no subject.
			if (hasLocation && settings.DisplayLocationResolved && widthRemaining > 0)
			{
				int height = !this.SubjectSize.IsEmpty ? this.SubjectSize.Height : bounds.Height;
				elementSize = new Size( widthRemaining, height);

				this.LocationSize = elementSize;
				widthRemaining = 0;
			}
		}
	}
}
