// Stand-in for the accessible object of a UI element in the missing Infragistics.Win core, written from what
// UltraWinSchedule's element accessible objects pass it: the element, its role, name and description; its bounds are
// the element's rectangle on the screen.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public class UIElementAccessibleObject : AccessibleObject
	{
		private UIElement uiElement;
		private AccessibleRole role;
		private string name;
		private string description;

		public UIElementAccessibleObject(UIElement element, AccessibleRole role) : this(element, role, null, null)
		{
		}

		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string name) : this(element, role, name, null)
		{
		}

		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string name, string description)
		{
			this.uiElement = element;
			this.role = role;
			this.name = name;
			this.description = description;
		}

		public UIElement UIElement { get { return this.uiElement; } }

		public AccessibleObject AccessibleObject { get { return this; } }

		public override AccessibleRole Role { get { return this.role; } }

		public override string Name { get { return this.name; } set { this.name = value; } }

		public override string Description { get { return this.description; } }

		public override Rectangle Bounds
		{
			get
			{
				Control control = this.uiElement.Control;
				return control == null ? Rectangle.Empty : control.RectangleToScreen(this.uiElement.Rect);
			}
		}
	}
}
