// Members of the core stand-ins (stubs/Infragistics/Win) that the month and week view files call and that their owners'
// declarations do not hold: keyboard navigation between sibling elements, the owner drop-down of a value list, an
// editor's AcceptsReturn flag.

using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class UIElement
	{
		// The accessible object of the nearest sibling element of one of the given types in the direction asked.
		public AccessibleObject Navigate(AccessibleNavigation navdir, Type[] types)
		{
			if (this.parentElement == null)
				return null;

			UIElement best = null;
			int bestDistance = int.MaxValue;
			UIElementsCollection siblings = this.parentElement.ChildElements;
			int index = 0;
			while (index < siblings.Count && siblings[index] != this)
				index++;
			Rectangle rect = this.Rect;

			for (int i = 0; i < siblings.Count; i++)
			{
				UIElement element = siblings[i];
				if (element == this || !Array.Exists(types, t => t.IsInstanceOfType(element)))
					continue;

				Rectangle other = element.Rect;
				bool rows = other.Left < rect.Right && other.Right > rect.Left;
				bool columns = other.Top < rect.Bottom && other.Bottom > rect.Top;
				int distance;

				switch (navdir)
				{
					case AccessibleNavigation.Up: distance = rows && other.Bottom <= rect.Top ? rect.Top - other.Bottom : -1; break;
					case AccessibleNavigation.Down: distance = rows && other.Top >= rect.Bottom ? other.Top - rect.Bottom : -1; break;
					case AccessibleNavigation.Left: distance = columns && other.Right <= rect.Left ? rect.Left - other.Right : -1; break;
					case AccessibleNavigation.Right: distance = columns && other.Left >= rect.Right ? other.Left - rect.Right : -1; break;
					case AccessibleNavigation.Next: distance = i > index ? i - index : -1; break;
					case AccessibleNavigation.Previous: distance = i < index ? index - i : -1; break;
					default: distance = -1; break;
				}

				if (distance >= 0 && distance < bestDistance)
				{
					best = element;
					bestDistance = distance;
				}
			}

			return best != null ? best.AccessibilityInstance : null;
		}
	}

	public partial interface IValueList
	{
		bool IsDroppedDown { get; }

		void Activate(IValueListOwner owner);

		void DeActivate(IValueListOwner owner);

		void DropDown(Rectangle rect, int selectedIndex, string text);
	}

	// The drop-down of a value list shown for an owner: a list box under the owner's rectangle; picking an item selects
	// it and tells the owner, closing it tells the owner it closed up.
	public partial class ValueList
	{
		private IValueListOwner activeOwner;
		private ToolStripDropDown dropDown;
		private int dropDownListMinWidth;

		public int DropDownListMinWidth { get { return this.dropDownListMinWidth; } set { this.dropDownListMinWidth = value; } }

		bool IValueList.IsDroppedDown
		{
			get { return this.dropDown != null && this.dropDown.Visible; }
		}

		void IValueList.Activate(IValueListOwner owner)
		{
			this.activeOwner = owner;
		}

		void IValueList.DeActivate(IValueListOwner owner)
		{
			if (this.activeOwner != owner)
				return;

			this.activeOwner = null;
			if (this.dropDown != null)
				this.dropDown.Close();
		}

		void IValueList.DropDown(Rectangle rect, int selectedIndex, string text)
		{
			IValueListOwner owner = this.activeOwner;
			if (owner == null || owner.Control == null)
				return;

			ListBox listBox = new ListBox();
			listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			for (int i = 0; i < this.ValueListItems.Count; i++)
				listBox.Items.Add(this.ValueListItems[i].DisplayText);

			listBox.SelectedIndex = selectedIndex >= 0 && selectedIndex < listBox.Items.Count ? selectedIndex : this.FindStringExact(text);
			listBox.Width = Math.Max(this.DropDownListWidth > 0 ? this.DropDownListWidth : rect.Width, this.dropDownListMinWidth);
			listBox.Height = listBox.ItemHeight * Math.Max(1, Math.Min(this.ValueListItems.Count, this.MaxDropDownItems)) + 2;
			listBox.Click += delegate
			{
				if (listBox.SelectedIndex < 0)
					return;

				this.SelectedIndex = listBox.SelectedIndex;
				owner.OnSelectedItemChanged();
				owner.OnSelectionChangeCommitted();
				this.dropDown.Close();
			};

			this.dropDown = new ToolStripDropDown();
			this.dropDown.Items.Add(new ToolStripControlHost(listBox) { AutoSize = false, Size = listBox.Size });
			this.dropDown.Closed += delegate { owner.OnCloseUp(); };
			this.dropDown.Show(new Point(rect.Left, rect.Bottom));
		}
	}

	public partial class EditorWithText
	{
		private bool acceptsReturn;

		public bool AcceptsReturn { get { return this.acceptsReturn; } set { this.acceptsReturn = value; } }
	}
}
