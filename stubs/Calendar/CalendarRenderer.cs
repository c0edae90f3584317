// Stand-in for the System.Windows.Forms.Calendar control (outside code, not served by any
// registry): the renderer lays the items out by day and draws the calendar in its colour table.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace System.Windows.Forms.Calendar
{
	public class CalendarColorTable
	{
		public Color Background = SystemColors.Control;
		public Color DayBackgroundEven = SystemColors.Window;
		public Color DayBackgroundOdd = SystemColors.Window;
		public Color DayBackgroundSelected = SystemColors.Highlight;
		public Color DayBorder = SystemColors.ControlDark;
		public Color DayHeaderBackground = SystemColors.Control;
		public Color DayHeaderText = SystemColors.ControlText;
		public Color DayHeaderSecondaryText = SystemColors.ControlText;
		public Color DayTopBorder = SystemColors.ControlDark;
		public Color DayTopSelectedBorder = SystemColors.ControlDark;
		public Color DayTopBackground = SystemColors.Window;
		public Color DayTopSelectedBackground = SystemColors.Highlight;
		public Color DayUnavailableBackground = SystemColors.Control;
		public Color ItemBorder = SystemColors.ControlDark;
		public Color ItemBorderHighlight = Color.DarkOrange;
		public Color ItemBorderAltHighlight = Color.LightGreen;
		public Color ItemBorderBrightHighlight = Color.Red;
		public Color ItemBackground = SystemColors.Info;
		public Color ItemText = SystemColors.InfoText;
		public Color ItemSecondaryText = SystemColors.GrayText;
		public Color ItemSelectedBorder = SystemColors.ControlText;
		public Color ItemSelectedBackground = SystemColors.Info;
		public Color ItemSelectedText = SystemColors.InfoText;
		public Color WeekHeaderBackground = SystemColors.Control;
		public Color WeekHeaderBorder = SystemColors.ControlDark;
		public Color WeekHeaderText = SystemColors.ControlText;
		public Color TodayBorder = Color.Orange;
		public Color TodayTopBackground = Color.Orange;
		public Color TimeScaleLine = SystemColors.ControlDark;
		public Color TimeScaleHours = SystemColors.ControlDark;
		public Color TimeScaleMinutes = SystemColors.ControlDark;
		public Color TimeUnitBackground = SystemColors.Window;
		public Color TimeUnitHighlightedBackground = SystemColors.Window;
		public Color TimeUnitSelectedBackground = SystemColors.Highlight;
		public Color TimeUnitBorderLight = SystemColors.ControlLight;
		public Color TimeUnitBorderDark = SystemColors.ControlDark;
		public Color WeekDayName = SystemColors.ControlText;
	}

	public class CalendarRenderer
	{
		private readonly Calendar _calendar;
		internal readonly List<KeyValuePair<DateTime, Rectangle>> Days = new List<KeyValuePair<DateTime, Rectangle>>();

		public CalendarRenderer(Calendar calendar)
		{
			_calendar = calendar;
			DoPerformItemsLayout = true;
		}

		public Calendar Calendar { get { return _calendar; } }
		public bool DoPerformItemsLayout { get; set; }
		public int PrintOffsetX { get; set; }
		public int PrintOffsetY { get; set; }
		public float PrintScaleX { get; set; }
		public float PrintScaleY { get; set; }

		private int LineHeight { get { return _calendar.Font.Height + 4; } }

		/// <summary>
		/// Up to a week the days stand side by side; a longer view is laid out in rows of seven.
		/// Each day lists the items that cover it, one under the other, in the order of Items.
		/// </summary>
		public void PerformLayout()
		{
			Days.Clear();
			DateTime start = _calendar.ViewStart.Date, end = _calendar.ViewEnd.Date;
			int count = Math.Max(1, (int)(end - start).TotalDays + 1);
			int columns = Math.Min(7, count);
			int rows = (count + columns - 1) / columns;
			Rectangle area = _calendar.ClientRectangle;
			int w = Math.Max(1, area.Width / columns), h = Math.Max(1, area.Height / rows);
			for (int i = 0; i < count; i++)
				Days.Add(new KeyValuePair<DateTime, Rectangle>(start.AddDays(i),
					new Rectangle(area.Left + (i % columns) * w, area.Top + (i / columns) * h, w, h)));
			foreach (CalendarItem item in _calendar.Items)
			{
				item.Boxes.Clear();
				item.Bounds = Rectangle.Empty;
			}
			foreach (KeyValuePair<DateTime, Rectangle> day in Days)
			{
				int y = day.Value.Top + LineHeight;
				foreach (CalendarItem item in _calendar.Items)
				{
					if (!item.OnDay(day.Key))
						continue;
					Rectangle box = new Rectangle(day.Value.Left + 2, y, day.Value.Width - 4, LineHeight - 2);
					if (item.Boxes.Count == 0)
						item.Bounds = box;
					item.Boxes.Add(box);
					y += LineHeight;
				}
			}
		}

		internal DateTime? DayAt(System.Drawing.Point p)
		{
			foreach (KeyValuePair<DateTime, Rectangle> day in Days)
				if (day.Value.Contains(p))
					return day.Key;
			return null;
		}

		public virtual void Paint(Graphics g)
		{
			using (Brush b = new SolidBrush(ColorTable.Background))
				g.FillRectangle(b, _calendar.ClientRectangle);
			DateTime? selStart = _calendar.SelectedElementStart != null ? _calendar.SelectedElementStart.Date.Date : (DateTime?)null;
			DateTime? selEnd = _calendar.SelectedElementEnd != null ? _calendar.SelectedElementEnd.Date.Date : (DateTime?)null;
			foreach (KeyValuePair<DateTime, Rectangle> day in Days)
			{
				Rectangle r = day.Value;
				bool selected = selStart.HasValue && selEnd.HasValue &&
					day.Key >= (selStart < selEnd ? selStart : selEnd) && day.Key <= (selStart < selEnd ? selEnd : selStart);
				Color back = selected ? ColorTable.DayBackgroundSelected : (day.Key.Day % 2 == 0 ? ColorTable.DayBackgroundEven : ColorTable.DayBackgroundOdd);
				using (Brush b = new SolidBrush(back))
					g.FillRectangle(b, r);
				Rectangle header = new Rectangle(r.Left, r.Top, r.Width, LineHeight);
				using (Brush b = new SolidBrush(day.Key == DateTime.Today ? ColorTable.TodayTopBackground : ColorTable.DayHeaderBackground))
					g.FillRectangle(b, header);
				TextRenderer.DrawText(g, day.Key.ToString("ddd d", CultureInfo.CurrentCulture), _calendar.Font, header, ColorTable.DayHeaderText,
					TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
				using (Pen p = new Pen(day.Key == DateTime.Today ? ColorTable.TodayBorder : ColorTable.DayBorder))
					g.DrawRectangle(p, r.Left, r.Top, r.Width - 1, r.Height - 1);
			}
			foreach (CalendarItem item in _calendar.Items)
				foreach (Rectangle box in item.Boxes)
					PaintItem(g, item, box);
		}

		protected virtual void PaintItem(Graphics g, CalendarItem item, Rectangle box)
		{
			Color back = item.BackgroundColor.IsEmpty ? (item.Selected ? ColorTable.ItemSelectedBackground : ColorTable.ItemBackground) : item.BackgroundColor;
			Color text = item.ForeColor.IsEmpty ? (item.Selected ? ColorTable.ItemSelectedText : ColorTable.ItemText) : item.ForeColor;
			using (Brush b = new SolidBrush(back))
				g.FillRectangle(b, box);
			using (Pen p = new Pen(item.Selected ? ColorTable.ItemSelectedBorder : ColorTable.ItemBorder, item.Selected ? SelectedItemBorder : 1f))
				g.DrawRectangle(p, box);
			Rectangle textBox = box;
			if (item.Image != null)
			{
				g.DrawImage(item.Image, box.Left + 2, box.Top + (box.Height - 16) / 2, 16, 16);
				textBox = new Rectangle(box.Left + 20, box.Top, Math.Max(0, box.Width - 20), box.Height);
			}
			TextRenderer.DrawText(g, item.Text, _calendar.Font, textBox, text,
				TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}

		public CalendarColorTable ColorTable { get; } = new CalendarColorTable();
		public float SelectedItemBorder { get; set; } = 1f;
		public int ItemRoundness { get; set; }
	}

	public class CalendarProfessionalRenderer : CalendarRenderer
	{
		public CalendarProfessionalRenderer(Calendar calendar) : base(calendar) { }

		public Color HeaderA { get; set; }
		public Color HeaderB { get; set; }
		public Color HeaderC { get; set; }
		public Color HeaderD { get; set; }

		/// <summary>Reads "#RRGGBB".</summary>
		public static Color FromHex(string hex)
		{
			return Color.FromArgb(int.Parse(hex.TrimStart('#'), NumberStyles.HexNumber) | unchecked((int)0xFF000000));
		}
	}
}
