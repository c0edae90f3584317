// Stand-in for the System.Windows.Forms.Calendar month view (outside code, not served by any
// registry): a plain control showing as many months as fit, on which days are selected by click
// or drag.
using System;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.Calendar
{
	public class MonthView : Control
	{
		public delegate bool IsActiveCalendarDayDelegate(DateTime date);

		private DateTime _viewStart = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
		private DateTime _selectionStart = DateTime.Today, _selectionEnd = DateTime.Today;
		private DayOfWeek _firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
		private DateTime? _dragStart, _dragEnd;

		public MonthView()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
		}

		public event EventHandler SelectionChanged;
		public IsActiveCalendarDayDelegate IsActiveCalendarDay;

		public Font ActiveFont { get; set; }
		public Color ArrowsColor { get; set; }
		public Color ArrowsSelectedColor { get; set; }
		public Color DayBackgroundColor { get; set; }
		public Color DayGrayedText { get; set; }
		public Color DaySelectedBackgroundColor { get; set; } = SystemColors.Highlight;
		public Color DaySelectedColor { get; set; }
		public Color DaySelectedTextColor { get; set; } = SystemColors.HighlightText;
		public Padding ItemPadding { get; set; }
		public Color MonthTitleColor { get; set; } = SystemColors.ActiveCaption;
		public Color MonthTitleColorInactive { get; set; }
		public Color MonthTitleTextColor { get; set; } = SystemColors.ActiveCaptionText;
		public Color MonthTitleTextColorInactive { get; set; }
		public Color TodayBorderColor { get; set; } = Color.Maroon;

		/// <summary>The day last pressed with the mouse, or null when the press was off the days.</summary>
		public DateTime? LastMouseDownDay { get; private set; }

		public DayOfWeek FirstDayOfWeek
		{
			get { return _firstDayOfWeek; }
			set { _firstDayOfWeek = value; Invalidate(); }
		}

		public DateTime SelectionStart { get { return _selectionStart; } }
		public DateTime SelectionEnd { get { return _selectionEnd; } }
		public DateTime ViewStart { get { return _viewStart; } }
		public DateTime ViewEnd { get { return _viewStart.AddMonths(MonthCount).AddDays(-1); } }

		private System.Drawing.Size CellSize { get { return new System.Drawing.Size(Font.Height * 2, Font.Height + 4); } }
		private System.Drawing.Size MonthSize { get { return new System.Drawing.Size(CellSize.Width * 7, CellSize.Height * 8); } }
		private int Columns { get { return Math.Max(1, Width / MonthSize.Width); } }
		private int MonthCount { get { return Columns * Math.Max(1, Height / MonthSize.Height); } }

		/// <summary>Selects the days from start to end (in either order; the end is the last second of its day) and brings start into view.</summary>
		public void SetSelectionRange(DateTime start, DateTime end)
		{
			if (end < start)
			{
				DateTime t = start; start = end; end = t;
			}
			_selectionStart = start.Date;
			_selectionEnd = end.Date.Add(new TimeSpan(23, 59, 59));
			if (_selectionStart < _viewStart || _selectionStart > ViewEnd)
				_viewStart = new DateTime(_selectionStart.Year, _selectionStart.Month, 1);
			Invalidate();
			if (SelectionChanged != null)
				SelectionChanged(this, EventArgs.Empty);
		}

		public void GoForward(int months)
		{
			_viewStart = _viewStart.AddMonths(months);
			Invalidate();
		}

		public void GoBackward(int months)
		{
			GoForward(-months);
		}

		private Rectangle MonthBounds(int index)
		{
			return new Rectangle((index % Columns) * MonthSize.Width, (index / Columns) * MonthSize.Height, MonthSize.Width, MonthSize.Height);
		}

		private DateTime FirstCell(DateTime month)
		{
			int offset = ((int)month.DayOfWeek - (int)_firstDayOfWeek + 7) % 7;
			return month.AddDays(-offset);
		}

		private DateTime? DayAt(System.Drawing.Point p)
		{
			for (int m = 0; m < MonthCount; m++)
			{
				Rectangle r = MonthBounds(m);
				if (!r.Contains(p) || p.Y < r.Top + 2 * CellSize.Height)
					continue;
				DateTime month = _viewStart.AddMonths(m);
				int row = (p.Y - r.Top) / CellSize.Height - 2, column = (p.X - r.Left) / CellSize.Width;
				DateTime day = FirstCell(month).AddDays(row * 7 + column);
				return day.Month == month.Month ? day : (DateTime?)null;
			}
			return null;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			if (!DayBackgroundColor.IsEmpty)
				using (Brush b = new SolidBrush(DayBackgroundColor))
					g.FillRectangle(b, ClientRectangle);
			DateTimeFormatInfo format = CultureInfo.CurrentCulture.DateTimeFormat;
			for (int m = 0; m < MonthCount; m++)
			{
				Rectangle r = MonthBounds(m);
				DateTime month = _viewStart.AddMonths(m);
				Rectangle title = new Rectangle(r.Left, r.Top, r.Width, CellSize.Height);
				using (Brush b = new SolidBrush(MonthTitleColor))
					g.FillRectangle(b, title);
				TextRenderer.DrawText(g, month.ToString("MMMM yyyy", format), Font, title, MonthTitleTextColor);
				for (int c = 0; c < 7; c++)
					TextRenderer.DrawText(g, format.AbbreviatedDayNames[((int)_firstDayOfWeek + c) % 7].Substring(0, 2), Font,
						new Rectangle(r.Left + c * CellSize.Width, r.Top + CellSize.Height, CellSize.Width, CellSize.Height), ForeColor);
				DateTime day = FirstCell(month);
				for (int i = 0; i < 42; i++, day = day.AddDays(1))
				{
					Rectangle cell = new Rectangle(r.Left + (i % 7) * CellSize.Width, r.Top + (i / 7 + 2) * CellSize.Height, CellSize.Width, CellSize.Height);
					bool selected = day >= _selectionStart && day <= _selectionEnd && day.Month == month.Month;
					if (selected)
						using (Brush b = new SolidBrush(DaySelectedBackgroundColor))
							g.FillRectangle(b, cell);
					bool active = IsActiveCalendarDay != null && IsActiveCalendarDay(day);
					Color text = day.Month != month.Month ? DayGrayedText : (selected ? DaySelectedTextColor : ForeColor);
					TextRenderer.DrawText(g, day.Day.ToString(CultureInfo.CurrentCulture), active && ActiveFont != null ? ActiveFont : Font, cell, text);
					if (day == DateTime.Today)
						using (Pen p = new Pen(TodayBorderColor))
							g.DrawRectangle(p, cell.Left, cell.Top, cell.Width - 1, cell.Height - 1);
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			LastMouseDownDay = DayAt(e.Location);
			if (LastMouseDownDay.HasValue && e.Button == MouseButtons.Left)
			{
				_dragStart = LastMouseDownDay;
				SetSelectionRange(LastMouseDownDay.Value, LastMouseDownDay.Value);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			DateTime? day = DayAt(e.Location);
			if (_dragStart.HasValue && day.HasValue && e.Button == MouseButtons.Left && day != _dragEnd)
			{
				_dragEnd = day;
				SetSelectionRange(_dragStart.Value, day.Value);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			_dragStart = _dragEnd = null;
		}
	}
}
