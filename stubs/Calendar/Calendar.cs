// Stand-in for the System.Windows.Forms.Calendar control (outside code, not served by any
// registry): a plain calendar that shows the days of its view range with the items it is given,
// selects days and items, moves items by dragging and edits their text in place.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

namespace System.Windows.Forms.Calendar
{
	public class Calendar : ScrollableControl
	{
		/// <summary>Which date of an item a calendar item stands for.</summary>
		[Flags]
		public enum DateFlag
		{
			None = 0,
			StartEnd = 1,
			Start = 2,
			End = 4,
			Due = 8,
			Notify = 16,
			Reminder = 32,
			DateStartEnd = StartEnd,
			DateStart = Start,
			DateEnd = End,
			DateDue = Due,
			DateNotify = Notify,
			DateReminder = Reminder
		}

		public delegate void CalendarItemEventHandler(object sender, CalendarItemEventArgs e);
		public delegate void CalendarItemCancelEventHandler(object sender, CalendarItemCancelEventArgs e);
		public delegate void CalendarLoadEventHandler(object sender, CalendarLoadEventArgs e);

		protected CalendarRenderer _renderer;
		private readonly List<CalendarItem> _items = new List<CalendarItem>();
		private DateTime _viewStart = DateTime.Today, _viewEnd = DateTime.Today;
		private CalendarItem _editItem, _hoverItem, _dragItem;
		private TextBox _editBox;
		private DateTime? _dragDay, _selectDay;
		private bool _creating;

		public Calendar()
		{
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.Selectable, true);
			_renderer = new CalendarProfessionalRenderer(this);
			EndOfDayTime = new TimeSpan(23, 59, 0);
		}

		public event CalendarLoadEventHandler LoadItems;
		public event CalendarItemCancelEventHandler ItemCreating;
		public event CalendarItemEventHandler ItemCreated;
		public event CalendarItemEventHandler ItemDoubleClick;
		public event CalendarItemEventHandler ItemSelected;
		public event CalendarItemEventHandler ItemDatesChanged;
		public event CalendarItemEventHandler ItemMouseHover;

		public CalendarRenderer Renderer { get { return _renderer; } }
		public List<CalendarItem> Items { get { return _items; } }
		public bool AllowNew { get; set; }
		public bool AllowItemEdit { get; set; }
		public TimeSpan EndOfDayTime { get; set; }
		public CalendarSelectableElement SelectedElementStart { get; private set; }
		public CalendarSelectableElement SelectedElementEnd { get; private set; }
		public CalendarItem EditModeItem { get { return _editItem; } }

		public DateTime ViewStart
		{
			get { return _viewStart; }
			set { SetViewRange(value, _viewEnd < value ? value : _viewEnd); }
		}

		public DateTime ViewEnd
		{
			get { return _viewEnd; }
			set { SetViewRange(_viewStart > value ? value : _viewStart, value); }
		}

		/// <summary>Shows the days from start to end (the view ends at the last second of its day) and has the items for them loaded anew.</summary>
		public void SetViewRange(DateTime start, DateTime end)
		{
			// Loading the days shown anew keeps the days selected on them.
			if (start.Date != _viewStart || end.Date != _viewEnd.Date)
				SelectedElementStart = SelectedElementEnd = null;
			_viewStart = start.Date;
			_viewEnd = end.Date.Add(new TimeSpan(23, 59, 59));
			_items.Clear();
			if (LoadItems != null)
				LoadItems(this, new CalendarLoadEventArgs(this, _viewStart, _viewEnd));
			_renderer.PerformLayout();
			Invalidate();
		}

		/// <summary>A date without a span is shown up to the end of its day.</summary>
		public DateTime GetEndDateForDateInstant(DateTime instant)
		{
			DateTime end = instant.Date + EndOfDayTime;
			return end > instant ? end : instant;
		}

		public bool ViewIntersects(DateTime start, DateTime end)
		{
			return start.Date <= _viewEnd && end.Date >= _viewStart;
		}

		public void SetSelectionRange(CalendarSelectableElement start, CalendarSelectableElement end)
		{
			SelectedElementStart = start;
			SelectedElementEnd = end;
			Invalidate();
		}

		public IEnumerable<CalendarItem> GetSelectedItems()
		{
			return _items.FindAll(delegate(CalendarItem i) { return i.Selected; });
		}

		public void ClearSelectedItems()
		{
			foreach (CalendarItem item in _items)
				item.SetSelected(false);
		}

		public CalendarItem ItemAt(System.Drawing.Point p)
		{
			foreach (CalendarItem item in _items)
				foreach (Rectangle box in item.Boxes)
					if (box.Contains(p))
						return item;
			return null;
		}

		public void ActivateEditMode(CalendarItem item, bool selectText)
		{
			if (_editItem != null || item.Bounds.IsEmpty)
				return;
			_editItem = item;
			_editBox = new TextBox();
			_editBox.Bounds = item.Bounds;
			_editBox.Text = item.Text;
			_editBox.KeyDown += EditBox_KeyDown;
			Controls.Add(_editBox);
			_editBox.Focus();
			if (selectText)
				_editBox.SelectAll();
			else
				_editBox.SelectionStart = _editBox.TextLength;
		}

		public void FinalizeEditMode(bool cancel)
		{
			if (_editItem == null)
				return;
			CalendarItem item = _editItem;
			if (!cancel)
				_editItem.Text = _editBox.Text;
			_editBox.KeyDown -= EditBox_KeyDown;
			Controls.Remove(_editBox);
			_editBox.Dispose();
			_editBox = null;
			_editItem = null;
			// A new item typed in is reported once its text is ended; cancelled, it goes.
			if (_creating && cancel)
				_items.Remove(item);
			else if (_creating && ItemCreated != null)
				ItemCreated(this, new CalendarItemEventArgs(item));
			_creating = false;
			Invalidate();
		}

		private void EditBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
			{
				FinalizeEditMode(e.KeyCode == Keys.Escape);
				e.Handled = true;
			}
		}

		/// <summary>Draws the calendar on a printer page already scaled by the caller, at the renderer's print offset.</summary>
		public void Print(Graphics g, Rectangle bounds)
		{
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.SetClip(bounds);
			g.TranslateTransform(_renderer.PrintOffsetX, _renderer.PrintOffsetY);
			_renderer.Paint(g);
			g.Restore(state);
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (_renderer.DoPerformItemsLayout)
				_renderer.PerformLayout();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			_renderer.Paint(e.Graphics);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (_editItem != null)
				FinalizeEditMode(false);
			CalendarItem item = ItemAt(e.Location);
			if (item != null)
			{
				if ((ModifierKeys & Keys.Control) == 0)
					ClearSelectedItems();
				SetSelectionRange(null, null);
				item.SetSelected(true);
				if (ItemSelected != null)
					ItemSelected(this, new CalendarItemEventArgs(item));
				if (AllowItemEdit && e.Button == MouseButtons.Left)
				{
					_dragItem = item;
					_dragDay = _renderer.DayAt(e.Location);
				}
				return;
			}
			DateTime? day = _renderer.DayAt(e.Location);
			ClearSelectedItems();
			if (day.HasValue)
			{
				_selectDay = day;
				SetSelectionRange(new CalendarSelectableElement(day.Value), new CalendarSelectableElement(day.Value));
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			CalendarItem item = ItemAt(e.Location);
			if (item != _hoverItem)
			{
				_hoverItem = item;
				if (ItemMouseHover != null)
					ItemMouseHover(this, item != null ? new CalendarItemEventArgs(item) : null);
			}
			DateTime? day = _renderer.DayAt(e.Location);
			if (_selectDay.HasValue && day.HasValue && e.Button == MouseButtons.Left)
				SetSelectionRange(SelectedElementStart, new CalendarSelectableElement(day.Value));
		}

		/// <summary>An item dropped on another day moves by as many days, keeping its times.</summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			DateTime? day = _renderer.DayAt(e.Location);
			if (_dragItem != null && _dragDay.HasValue && day.HasValue && day != _dragDay)
			{
				TimeSpan delta = day.Value - _dragDay.Value;
				_dragItem.StartDate += delta;
				_dragItem.EndDate += delta;
				if (ItemDatesChanged != null)
					ItemDatesChanged(this, new CalendarItemEventArgs(_dragItem));
				_renderer.PerformLayout();
				Invalidate();
			}
			_dragItem = null;
			_dragDay = _selectDay = null;
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			base.OnDoubleClick(e);
			CalendarItem item = ItemAt(PointToClient(Cursor.Position));
			if (item != null && ItemDoubleClick != null)
				ItemDoubleClick(this, new CalendarItemEventArgs(item));
		}

		/// <summary>Characters typed without Alt are the calendar's while it takes new items, not mnemonics of the form.</summary>
		protected override bool IsInputChar(char charCode)
		{
			return AllowNew && (ModifierKeys & Keys.Alt) == 0 || base.IsInputChar(charCode);
		}

		/// <summary>Typing on a selected range of days starts a new item there.</summary>
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (!AllowNew || _editItem != null || SelectedElementStart == null || SelectedElementEnd == null || char.IsControl(e.KeyChar))
				return;
			DateTime a = SelectedElementStart.Date.Date, b = SelectedElementEnd.Date.Date;
			CalendarItem item = new CalendarItem(this, a < b ? a : b, (a < b ? b : a).AddDays(1), string.Empty, DateFlag.StartEnd);
			CalendarItemCancelEventArgs args = new CalendarItemCancelEventArgs(item);
			if (ItemCreating != null)
				ItemCreating(this, args);
			if (args.Cancel)
				return;
			_items.Add(item);
			_renderer.PerformLayout();
			ActivateEditMode(item, false);
			_creating = _editItem == item;
			if (_editBox != null)
			{
				_editBox.Text = e.KeyChar.ToString();
				_editBox.SelectionStart = 1;
			}
			e.Handled = true;
		}
	}
}
