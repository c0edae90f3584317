// Members of the core stand-ins (stubs/Infragistics/Win) that the month and week view files call and that their owners'
// declarations do not hold: keyboard navigation between sibling elements.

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
}
