// Stand-in for the printing PrintManager, which the UltraWinSchedule fragments name but do not hold, with the members their files call.
// It splits the print range into pages (logical pages of one or more physical pages), keeps the dates, owners,
// calendar details and memo items of the page in progress, hands out the schedule controls that fill the
// placeholders and lays the print control out on each page. Drawing is left to the (missing) renderer.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule.Printing
{
	internal class PrintManager : IDisposable
	{
		private UltraSchedulePrintDocument printDocument;
		private PrintPageInfo pageInfo;
		private TimelinePrintInfo timelineInfo;
		private UltraSchedulePrintControl printControl;
		private UltraDayView dayView;
		private UltraWeekView weekView;
		private UltraMonthViewSingle monthViewSingle;
		private UltraMonthViewMulti monthViewMulti;
		private UltraMonthViewMulti monthViewMultiDateHeader;
		private UltraTimelineView timelineView;
		private Dictionary<DateHeaderSection, DateHeaderInfo> dateHeaders = new Dictionary<DateHeaderSection, DateHeaderInfo>();
		private Font noteFont, dateCaptionFont, dayCaptionFont;
		private Bitmap measurementBitmap;
		private Graphics measurementGraphics;
		private CalendarDetailItem[] currentCalendarDetails;
		private MemoItem[] currentMemoItems;
		private Owner[] ownersInPage;
		private SelectedDateRanges userAlternateSelection;

		internal PrintManager(UltraSchedulePrintDocument printDocument)
		{
			this.printDocument = printDocument;
		}

		internal UltraSchedulePrintDocument PrintDocument { get { return this.printDocument; } }

		internal int PagesInLogicalPage { get { return this.pageInfo != null ? this.pageInfo.PagesPerLogicalPage : 1; } }

		internal int PageInProgress { get { return this.pageInfo != null ? this.pageInfo.PageInProgress : 1; } }

		internal DateTime PageStartDate { get { return this.pageInfo != null ? this.pageInfo.CurrentPageStartDate : DateTime.Today; } }

		internal DateTime PageEndDate { get { return this.pageInfo != null ? this.pageInfo.CurrentPageEndDate : DateTime.Today; } }

		internal CalendarDetailItem[] CurrentCalendarDetails { get { return this.currentCalendarDetails; } }

		internal MemoItem[] CurrentMemoItems { get { return this.currentMemoItems; } }

		internal Owner[] OwnersInPage { get { return this.ownersInPage ?? this.GetVisibleOwners(); } }

		// The section is capped by the page only; no other height limit applies.
		internal int MaximumCalendarSectionHeight { get { return int.MaxValue; } }

		internal Font NoteFont
		{
			get { return this.noteFont ?? (this.noteFont = this.CreateFont(this.printDocument.ResolveNotesAreaAppearance)); }
		}

		internal Font DateCaptionFont
		{
			get { return this.dateCaptionFont ?? (this.dateCaptionFont = this.CreateFont(this.printDocument.ResolveDateHeaderAreaAppearance)); }
		}

		internal Font DayCaptionFont
		{
			get { return this.dayCaptionFont ?? (this.dayCaptionFont = this.CreateFont(this.printDocument.ResolveDateHeaderDayAppearance)); }
		}

		private delegate void AppearanceResolver(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		private Font CreateFont(AppearanceResolver resolve)
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags props = AppearancePropFlags.FontData;
			resolve(ref appearance, ref props);
			return appearance.CreateFont(Control.DefaultFont) ?? Control.DefaultFont;
		}

		internal UltraDayView DayView { get { return this.CreateControl(ref this.dayView); } }

		internal UltraWeekView WeekView { get { return this.CreateControl(ref this.weekView); } }

		internal UltraMonthViewSingle MonthViewSingle { get { return this.CreateControl(ref this.monthViewSingle); } }

		internal UltraMonthViewMulti MonthViewMulti { get { return this.CreateControl(ref this.monthViewMulti); } }

		internal UltraMonthViewMulti MonthViewMultiDateHeader { get { return this.CreateControl(ref this.monthViewMultiDateHeader); } }

		internal UltraTimelineView TimelineView { get { return this.CreateControl(ref this.timelineView); } }

		// A print control is made on first use and handed to the document, which gives it its settings.
		private T CreateControl<T>(ref T control) where T : UltraScheduleControlBase, new()
		{
			if (control == null)
			{
				control = new T();
				this.printDocument.OnScheduleControlCreated(control);
				if (this.pageInfo != null)
					this.ShowPageDates(control);
			}
			return control;
		}

		internal bool IsDateHeaderMonthViewMulti(UltraMonthViewMulti control)
		{
			return control != null && control == this.monthViewMultiDateHeader;
		}

		internal DateHeaderInfo DateHeaderInfoDaily { get { return this.GetDateHeader(DateHeaderSection.Daily); } }

		internal DateHeaderInfo DateHeaderInfoWeekly { get { return this.GetDateHeader(DateHeaderSection.Weekly); } }

		internal DateHeaderInfo DateHeaderInfoMonthly { get { return this.GetDateHeader(DateHeaderSection.Monthly); } }

		internal DateHeaderInfo DateHeaderInfoYearly { get { return this.GetDateHeader(DateHeaderSection.Yearly); } }

		internal DateHeaderInfo DateHeaderInfoCalendarDetails { get { return this.GetDateHeader(DateHeaderSection.CalendarDetails); } }

		internal DateHeaderInfo DateHeaderInfoTimeline { get { return this.GetDateHeader(DateHeaderSection.Timeline); } }

		// The header of a section covers the dates of the page in progress.
		private DateHeaderInfo GetDateHeader(DateHeaderSection section)
		{
			DateHeaderInfo header;
			if (!this.dateHeaders.TryGetValue(section, out header))
			{
				header = new DateHeaderInfo(this, section);
				header.IncludeMonthViewMulti = section == DateHeaderSection.Daily || section == DateHeaderSection.Weekly || section == DateHeaderSection.Monthly;
				this.dateHeaders[section] = header;
			}
			header.StartDate = this.PageStartDate;
			header.EndDate = section == DateHeaderSection.Timeline ? this.PageEndDate : this.PageEndDate.Date;
			return header;
		}

		internal Graphics GetMeasurementGraphics()
		{
			if (this.measurementGraphics == null)
			{
				this.measurementBitmap = new Bitmap(1, 1);
				this.measurementGraphics = Graphics.FromImage(this.measurementBitmap);
			}
			return this.measurementGraphics;
		}

		// The index of the time slot holding the time, counted from the start of the logical day.
		internal static int GetTimeSlotIndex(TimeSlotInterval interval, TimeSpan time, TimeSpan logicalDayOffset)
		{
			double minutes = (time - logicalDayOffset).TotalMinutes % (24 * 60);
			if (minutes < 0)
				minutes += 24 * 60;
			return (int)(minutes / (int)interval);
		}

		// Works out the dates to print; false when there is nothing to print.
		internal bool BeginPrint()
		{
			UltraCalendarInfo calendarInfo = this.printDocument.CalendarInfo;
			DateTimeRange range = PrintMetrics.GetPrintRange(this.printDocument, this.printDocument.PrintRange, calendarInfo);
			if (range == null || range.EndDateTime < range.StartDateTime)
				return false;

			List<DateTime> dates = new List<DateTime>();
			for (DateTime date = range.StartDateTime.Date; date <= range.EndDateTime.Date; date = date.AddDays(1))
			{
				if (this.printDocument.IsDayOfWeekVisible(date.DayOfWeek))
					dates.Add(date);
				if (date == DateTime.MaxValue.Date)
					break;
			}
			if (dates.Count == 0)
				return false;

			this.pageInfo = new PrintPageInfo(this.GetPagesPerLogicalPage());
			this.pageInfo.DatesToPrint = dates.ToArray();

			SchedulePrintStyle style = this.printDocument.PrintStyle;
			if (style == SchedulePrintStyle.Timeline)
			{
				this.timelineInfo = new TimelinePrintInfo(range.StartDateTime, range.EndDateTime);
				this.timelineInfo.PrintRanges = PrintMetrics.GetDateTimeRanges(this.TimelineView, this.timelineInfo.FullRange);
				this.timelineInfo.OwnerPageCount = Math.Max(1, (this.GetVisibleOwners().Length + this.OwnersPerTimelinePage - 1) / this.OwnersPerTimelinePage);
				this.timelineInfo.PageInfoCalculated = true;
				if (this.timelineInfo.CurrentPrintRange == null)
					return false;
			}
			else if (style == SchedulePrintStyle.CalendarDetails || style == SchedulePrintStyle.Memo)
			{
				List<Appointment> appointments = new List<Appointment>();
				foreach (Appointment appointment in calendarInfo.GetAppointmentsInRange(dates[0], UltraCalendarInfo.ForceLatestTimeOfDay(dates[dates.Count - 1])))
					appointments.Add(appointment);
				appointments.Sort(delegate(Appointment a, Appointment b) { return a.StartDateTime.CompareTo(b.StartDateTime); });
				if (appointments.Count == 0)
					return false;
				this.pageInfo.Appointments = appointments.ToArray();
			}

			this.userAlternateSelection = calendarInfo.AlternateSelectedDateRanges.CreateSnapShot();
			this.pageInfo.HasMorePagesToPrint = true;
			return true;
		}

		private int GetPagesPerLogicalPage()
		{
			switch (this.printDocument.PrintStyle)
			{
				case SchedulePrintStyle.Daily:
					return this.printDocument.MaximumPagesPerDay;
				case SchedulePrintStyle.Weekly:
					return this.printDocument.MaximumPagesPerWeek;
				case SchedulePrintStyle.Monthly:
					return this.printDocument.MaximumPagesPerMonth;
				default:
					return 1;
			}
		}

		private int OwnersPerTimelinePage
		{
			get { return Math.Max(1, this.TimelineView.MaximumOwnersInView); }
		}

		private Owner[] GetVisibleOwners()
		{
			VisibleOwnersCollection owners = this.printDocument.CalendarInfo.VisibleOwners;
			Owner[] result = new Owner[owners.Count];
			for (int i = 0; i < result.Length; i++)
				result[i] = owners[i];
			return result;
		}

		// Sets up the page about to print: its dates, owners and items.
		internal void PrintPageStart(PagePrintingEventArgs e)
		{
			if (this.pageInfo == null)
				return;

			this.pageInfo.StorePageInProgress();
			DateTime date = this.pageInfo.DatesToPrint[Math.Min(this.pageInfo.DateIndex, this.pageInfo.DatesToPrint.Length - 1)];
			DateTime start = date, end = date;
			Rectangle body = this.printDocument.DefaultPageSettings.Bounds;
			System.Drawing.Printing.Margins margins = this.printDocument.DefaultPageSettings.Margins;
			int bodyHeight = body.Height - margins.Top - margins.Bottom;
			int bodyWidth = body.Width - margins.Left - margins.Right;

			switch (this.printDocument.PrintStyle)
			{
				case SchedulePrintStyle.Weekly:
					start = date.AddDays(-(((int)date.DayOfWeek - (int)this.printDocument.CalendarInfo.FirstDayOfWeekResolved + 7) % 7));
					end = start.AddDays(6);
					break;
				case SchedulePrintStyle.Monthly:
					start = new DateTime(date.Year, date.Month, 1);
					end = start.AddMonths(1).AddDays(-1);
					break;
				case SchedulePrintStyle.Yearly:
					start = new DateTime(date.Year, 1, 1);
					end = new DateTime(date.Year, 12, 31);
					break;
				case SchedulePrintStyle.Timeline:
					start = this.timelineInfo.CurrentPrintRange.StartDateTime;
					end = this.timelineInfo.CurrentPrintRange.EndDateTime;
					break;
				case SchedulePrintStyle.CalendarDetails:
					this.currentCalendarDetails = this.TakeCalendarDetails(bodyWidth, bodyHeight);
					start = this.currentCalendarDetails[0].Appointment.StartDateTime.Date;
					end = this.currentCalendarDetails[this.currentCalendarDetails.Length - 1].Appointment.StartDateTime.Date;
					break;
				case SchedulePrintStyle.Memo:
					this.currentMemoItems = this.TakeMemoItems(bodyWidth, bodyHeight);
					start = this.currentMemoItems[0].Appointment.StartDateTime.Date;
					end = this.currentMemoItems[this.currentMemoItems.Length - 1].Appointment.StartDateTime.Date;
					break;
			}
			this.pageInfo.CurrentPageStartDate = start;
			this.pageInfo.CurrentPageEndDate = end;

			Owner[] owners = this.GetVisibleOwners();
			if (this.timelineInfo.PageInfoCalculated)
			{
				int first = Math.Min(this.timelineInfo.GetTopOwnerIndex(this.OwnersPerTimelinePage), owners.Length);
				Owner[] pageOwners = new Owner[Math.Min(this.OwnersPerTimelinePage, owners.Length - first)];
				Array.Copy(owners, first, pageOwners, 0, pageOwners.Length);
				owners = pageOwners;
			}
			this.ownersInPage = owners;

			foreach (UltraScheduleControlBase control in this.Controls)
				this.ShowPageDates(control);
		}

		private IEnumerable<UltraScheduleControlBase> Controls
		{
			get
			{
				UltraScheduleControlBase[] controls = { this.dayView, this.weekView, this.monthViewSingle, this.monthViewMulti, this.monthViewMultiDateHeader, this.timelineView };
				return Array.FindAll(controls, delegate(UltraScheduleControlBase control) { return control != null; });
			}
		}

		// The day, week and month views show the calendar's (alternate) selection: the print controls show the
		// page's dates through the alternate selection, which EndPrint gives back to the user. A day view starts at
		// the document's start time; a multi-month view scrolls to the page's first month.
		private void ShowPageDates(UltraScheduleControlBase control)
		{
			if (control is UltraMonthViewMulti)
				((UltraMonthViewMulti)control).EnsureVisible(control.CalendarInfo.GetMonth(this.PageStartDate));
			else if (!(control is UltraTimelineView))
			{
				control.UseAlternateSelectedDateRanges = true;
				control.CalendarInfo.AlternateSelectedDateRanges.Add(this.PageStartDate, this.PageEndDate.Date, true);
				if (control is UltraDayView)
					((UltraDayView)control).EnsureTimeSlotVisible(this.printDocument.StartTimeResolved.Hours, this.printDocument.StartTimeResolved.Minutes, true);
			}
		}

		// Lays the print control out on the page body and the schedule controls on their placeholders.
		internal void PrintPage(PrintPageEventArgs e)
		{
			if (this.pageInfo == null)
				return;

			if (this.printControl == null)
				this.printControl = new UltraSchedulePrintControl(this.printDocument);
			this.printControl.Bounds = e.MarginBounds;
			ControlUIElementBase element = ((Infragistics.Win.IUltraControlElement)this.printControl).MainUIElement;
			element.DirtyChildElements(false);
			element.VerifyChildElements(true);

			PlaceScheduleControls(element);

			e.HasMorePages = !this.pageInfo.IsLastPageInLogicalPage || this.HasMoreLogicalPages();
		}

		// Each placeholder's schedule control takes the placeholder's rectangle.
		private static void PlaceScheduleControls(UIElement element)
		{
			foreach (UIElement child in element.ChildElements)
			{
				ScheduleControlPlaceHolderUIElement placeHolder = child as ScheduleControlPlaceHolderUIElement;
				if (placeHolder != null && placeHolder.ScheduleControl != null)
					placeHolder.ScheduleControl.Bounds = placeHolder.Rect;
				PlaceScheduleControls(child);
			}
		}

		private bool HasMoreLogicalPages()
		{
			switch (this.printDocument.PrintStyle)
			{
				case SchedulePrintStyle.Timeline:
					return this.timelineInfo.CurrentOwnerPage < this.timelineInfo.OwnerPageCount || this.timelineInfo.CurrentPageIndex < this.timelineInfo.PrintRanges.Count - 1;
				case SchedulePrintStyle.CalendarDetails:
				case SchedulePrintStyle.Memo:
					return this.pageInfo.AppointmentIndex < this.pageInfo.Appointments.Length;
				default:
					int index = this.pageInfo.DateIndex + 1;
					while (index < this.pageInfo.DatesToPrint.Length && this.pageInfo.DatesToPrint[index] <= this.PageEndDate.Date)
						index++;
					return index < this.pageInfo.DatesToPrint.Length;
			}
		}

		// Moves on to the next page once the current one has printed.
		internal void PrintPageEnd(PagePrintedEventArgs e)
		{
			if (this.pageInfo == null)
				return;

			bool moreLogicalPages = this.HasMoreLogicalPages();
			if (this.pageInfo.IsLastPageInLogicalPage)
			{
				if (this.timelineInfo.PageInfoCalculated && ++this.timelineInfo.CurrentOwnerPage > this.timelineInfo.OwnerPageCount)
				{
					this.timelineInfo.CurrentOwnerPage = 1;
					this.timelineInfo.CurrentPageIndex++;
				}
				else if (!this.timelineInfo.PageInfoCalculated && this.pageInfo.Appointments == null)
					this.pageInfo.MoveIndexTo(this.PageEndDate.Date.AddDays(1));
			}
			this.pageInfo.IncrementLogicalPage();
			this.pageInfo.HasMorePagesToPrint = this.pageInfo.CurrentPageInLogicalPage > 1 || moreLogicalPages;
		}

		private CalendarDetailItem[] TakeCalendarDetails(int width, int height)
		{
			List<CalendarDetailItem> items = new List<CalendarDetailItem>();
			Graphics g = this.GetMeasurementGraphics();
			Font font = this.NoteFont;
			int used = 0;
			DateTime lastDate = DateTime.MinValue;
			while (this.pageInfo.AppointmentIndex < this.pageInfo.Appointments.Length)
			{
				Appointment appointment = this.pageInfo.Appointments[this.pageInfo.AppointmentIndex];
				CalendarDetailItem item = new CalendarDetailItem(appointment, this);
				item.IsFirstInstance = appointment.StartDateTime.Date != lastDate;
				if (item.IsFirstInstance)
				{
					item.DateHeader = new DateHeaderInfo(this, DateHeaderSection.CalendarDetails);
					item.DateHeader.StartDate = item.DateHeader.EndDate = appointment.StartDateTime.Date;
					item.DateHeader.IncludeMonthViewMulti = false;
				}
				item.TimeRange = appointment.AllDayEvent ? string.Empty : string.Format("{0:t} - {1:t}", appointment.StartDateTime, appointment.EndDateTime);
				item.AppointmentInfo = string.IsNullOrEmpty(appointment.Location) ? appointment.Subject : string.Format("{0} ({1})", appointment.Subject, appointment.Location);
				item.Description = appointment.Description;
				item.AppointmentTimeRangeWidth = Size.Ceiling(g.MeasureString(item.TimeRange + " ", font)).Width;
				item.AppointmentHeaderHeight = Size.Ceiling(g.MeasureString(item.AppointmentInfo ?? string.Empty, font, Math.Max(1, width - item.AppointmentTimeRangeWidth - 2))).Height;
				item.AppointmentDetailsHeight = string.IsNullOrEmpty(item.Description) ? 0 : Size.Ceiling(g.MeasureString(item.Description, font, Math.Max(1, width))).Height;
				item.TotalAppointmentHeight = item.AppointmentHeaderHeight + 2 + item.AppointmentDetailsHeight;
				int itemHeight = item.TotalAppointmentHeight + UltraSchedulePrintDocument.InterCalendarDetailItemSpacing + (item.DateHeader != null ? item.DateHeader.AreaHeight + UltraSchedulePrintDocument.PostCalendarDetailDateHeaderSpacing : 0);
				if (items.Count > 0 && used + itemHeight > height)
					break;
				items.Add(item);
				used += itemHeight;
				lastDate = appointment.StartDateTime.Date;
				this.pageInfo.AppointmentIndex++;
			}
			return items.ToArray();
		}

		private MemoItem[] TakeMemoItems(int width, int height)
		{
			List<MemoItem> items = new List<MemoItem>();
			Graphics g = this.GetMeasurementGraphics();
			Font font = this.NoteFont;
			int labelWidth = width / 5;
			int valueWidth = Math.Max(1, width - labelWidth - UltraSchedulePrintDocument.IntraMemoLabelSpacingX);
			int used = 0;
			while (this.pageInfo.AppointmentIndex < this.pageInfo.Appointments.Length)
			{
				Appointment appointment = this.pageInfo.Appointments[this.pageInfo.AppointmentIndex];
				MemoItem item = new MemoItem(appointment, this);
				item.LabelColumnWidth = labelWidth;
				item.OwnerName = appointment.Owner != null ? appointment.Owner.Name : null;
				item.Subject = appointment.Subject;
				item.Location = appointment.Location;
				item.Start = appointment.StartDateTime.ToString("f");
				item.End = appointment.EndDateTime.ToString("f");
				item.Description = appointment.Description;
				item.TitleHeight = this.MeasureHeight(g, item.OwnerName, font, width);
				item.SubjectHeight = this.MeasureHeight(g, item.Subject, font, valueWidth);
				item.LocationHeight = this.MeasureHeight(g, item.Location, font, valueWidth);
				item.StartHeight = this.MeasureHeight(g, item.Start, font, valueWidth);
				item.EndHeight = this.MeasureHeight(g, item.End, font, valueWidth);
				item.DescriptionHeight = this.MeasureHeight(g, item.Description, font, width);
				item.TotalHeight = item.TitleHeight + item.SubjectHeight + item.LocationHeight + item.StartHeight + item.EndHeight + item.DescriptionHeight + 4 * UltraSchedulePrintDocument.MemoSectionSpacing;
				if (items.Count > 0 && used + item.TotalHeight > height)
					break;
				items.Add(item);
				used += item.TotalHeight + UltraSchedulePrintDocument.MemoInterItemSpacingY;
				this.pageInfo.AppointmentIndex++;
			}
			return items.ToArray();
		}

		private int MeasureHeight(Graphics g, string text, Font font, int width)
		{
			return string.IsNullOrEmpty(text) ? 0 : Size.Ceiling(g.MeasureString(text, font, width)).Height;
		}

		// Gives the user's alternate selection back to the calendar.
		internal void EndPrint()
		{
			if (this.userAlternateSelection != null)
			{
				SelectedDateRanges ranges = this.printDocument.CalendarInfo.AlternateSelectedDateRanges;
				ranges.Clear();
				foreach (DateRange range in this.userAlternateSelection)
					ranges.Add(range.StartDate, range.EndDate);
				this.userAlternateSelection = null;
			}
			this.pageInfo = null;
		}

		public void Dispose()
		{
			foreach (UltraScheduleControlBase control in this.Controls)
				control.Dispose();
			if (this.printControl != null)
				this.printControl.Dispose();
			if (this.measurementGraphics != null)
			{
				this.measurementGraphics.Dispose();
				this.measurementBitmap.Dispose();
			}
			foreach (Font font in new Font[] { this.noteFont, this.dateCaptionFont, this.dayCaptionFont })
				if (font != null && font != Control.DefaultFont)
					font.Dispose();
		}
	}
}
