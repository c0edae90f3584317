// Stand-in for the UI-element tree of the missing Infragistics.Win core: an element has a rectangle, a parent
// and child elements that it positions on demand; the fragments' elements override the positioning.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public partial class UIElementsCollection : ArrayList
	{
		public new UIElement this[int index] { get { return (UIElement)base[index]; } set { base[index] = value; } }

		public void Add(UIElement element)
		{
			base.Add(element);
		}

		public void Remove(UIElement element)
		{
			base.Remove(element);
		}

		public new UIElementEnumerator GetEnumerator()
		{
			return new UIElementEnumerator(this);
		}

		public class UIElementEnumerator : IEnumerator
		{
			private UIElementsCollection collection;
			private int index = -1;

			public UIElementEnumerator(UIElementsCollection collection)
			{
				this.collection = collection;
			}

			public UIElement Current { get { return this.collection[this.index]; } }

			object IEnumerator.Current { get { return this.Current; } }

			public bool MoveNext()
			{
				return ++this.index < this.collection.Count;
			}

			public void Reset()
			{
				this.index = -1;
			}
		}
	}

	public partial class UIElement : IDisposable
	{
		protected UIElement parentElement;
		protected UIElementsCollection childElementsCollection;
		private Rectangle rect;
		private IToolTipItem toolTipItem;
		private bool childElementsDirty = true;
		private bool disposed;
		private object primaryContext;
		private bool enabled = true;

		public UIElement(UIElement parent)
		{
			this.parentElement = parent;
		}

		public UIElement Parent { get { return this.parentElement; } }

		// The element's rectangle, set without dirtying its children.
		protected Rectangle rectValue { get { return this.rect; } set { this.rect = value; } }

		public virtual Control Control { get { return this.parentElement != null ? this.parentElement.Control : null; } }

		public virtual Rectangle Rect { get { return this.rect; } set { this.rect = value; this.childElementsDirty = true; } }

		public virtual Rectangle RectInsideBorders { get { return this.rect; } }

		public bool Disposed { get { return this.disposed; } }

		public UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection();
				return this.childElementsCollection;
			}
		}

		protected virtual void PositionChildElements()
		{
		}

		public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } set { } }

		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } set { } }

		public virtual Infragistics.Win.AppStyling.UIRole UIRole { get { return null; } }

		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void OnMouseEnter()
		{
		}

		protected virtual void OnMouseLeave()
		{
		}

		public void DirtyChildElements()
		{
			this.DirtyChildElements(true);
		}

		public virtual void DirtyChildElements(bool invalidate)
		{
			this.childElementsDirty = true;
			if (invalidate)
				this.Invalidate();
		}

		public void VerifyChildElements()
		{
			this.VerifyChildElements(false);
		}

		public virtual void VerifyChildElements(bool recursive)
		{
			if (this.childElementsDirty)
			{
				this.childElementsDirty = false;
				this.PositionChildElements();
			}
			if (recursive && this.childElementsCollection != null)
				foreach (UIElement child in this.childElementsCollection)
					child.VerifyChildElements(true);
		}

		// Finds the first element of the given type below this one, positioning children as it goes.
		public UIElement GetDescendant(Type type)
		{
			this.VerifyChildElements(false);
			if (this.childElementsCollection == null)
				return null;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (type.IsInstanceOfType(child))
					return child;
				UIElement found = child.GetDescendant(type);
				if (found != null)
					return found;
			}
			return null;
		}

		// Takes an element of the given type out of the old children so it can be reused.
		protected static UIElement ExtractExistingElement(ArrayList elements, Type type, bool remove)
		{
			return ExtractExistingElement(elements, type, remove, null);
		}

		// The same, of an element that stands for the given context when one is given.
		protected static UIElement ExtractExistingElement(ArrayList elements, Type type, bool remove, object context)
		{
			if (elements == null)
				return null;
			foreach (UIElement element in elements)
			{
				if (type.IsInstanceOfType(element) && (context == null || object.Equals(element.primaryContext, context) || object.Equals(element.GetContext(context.GetType(), false), context)))
				{
					if (remove)
						elements.Remove(element);
					return element;
				}
			}
			return null;
		}

		public void Invalidate()
		{
			this.Invalidate(false);
		}

		// Invalidates the element's area of the control; with update, the control repaints at once.
		public virtual void Invalidate(bool update)
		{
			Control control = this.Control;
			if (control == null || control.IsDisposed)
				return;
			control.Invalidate(this.rect);
			if (update)
				control.Update();
		}

		// The object the element stands for.
		public object PrimaryContext { get { return this.primaryContext; } set { this.primaryContext = value; } }

		public bool IsContextOfType(Type type)
		{
			return this.primaryContext != null && type.IsInstanceOfType(this.primaryContext);
		}

		public static bool IsContextOfType(UIElement element, Type type)
		{
			return element != null && element.IsContextOfType(type);
		}

		public object GetContext()
		{
			return this.primaryContext;
		}

		public UIElement GetDescendant(Type type, object context)
		{
			return this.GetDescendant(type, new object[] { context });
		}

		public object GetContext(Type type)
		{
			return this.GetContext(type, true);
		}

		// The context of the given type this element (or, when asked, an element above it) stands for.
		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			if (this.IsContextOfType(type))
				return this.primaryContext;
			return checkParentElementContexts && this.parentElement != null ? this.parentElement.GetContext(type, true) : null;
		}

		// An element is enabled when it and every element above it are.
		public virtual bool Enabled
		{
			get { return this.enabled && (this.parentElement == null || this.parentElement.Enabled); }
			set { this.enabled = value; }
		}

		// The nearest element above this one of the given type.
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = this.parentElement; element != null; element = element.parentElement)
				if (type.IsInstanceOfType(element))
					return element;
			return null;
		}

		// The element at the top of the tree, the control's own.
		public ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;
				while (element.parentElement != null)
					element = element.parentElement;
				return element as ControlUIElementBase;
			}
		}

		// The deepest element under the point, this one when no child holds it, or null when it is outside.
		public UIElement ElementFromPoint(Point point)
		{
			if (!this.Contains(point, false))
				return null;
			this.VerifyChildElements(false);
			if (this.childElementsCollection != null)
				for (int i = this.childElementsCollection.Count - 1; i >= 0; i--)
				{
					UIElement found = this.childElementsCollection[i].ElementFromPoint(point);
					if (found != null)
						return found;
				}
			return this;
		}

		public bool PointInElement(Point point)
		{
			return this.PointInElement(point, true);
		}

		public bool PointInElement(Point point, bool ignoreClipping)
		{
			return this.Contains(point, ignoreClipping);
		}

		// The part of the element not clipped away by the elements above it.
		public Rectangle ClipRect
		{
			get { return this.parentElement == null ? this.rect : Rectangle.Intersect(this.rect, this.parentElement.ClipRect); }
		}

		// Moves the element and its children.
		public void Offset(int deltaX, int deltaY)
		{
			this.rect.Offset(deltaX, deltaY);
			if (this.childElementsCollection != null)
				foreach (UIElement child in this.childElementsCollection)
					child.Offset(deltaX, deltaY);
		}

		// The first element of the type below this one whose contexts include all those given.
		public virtual UIElement GetDescendant(Type type, object[] contexts)
		{
			this.VerifyChildElements(false);
			if (this.childElementsCollection == null)
				return null;
			foreach (UIElement child in this.childElementsCollection)
			{
				if (type.IsInstanceOfType(child) && child.HasContexts(contexts))
					return child;
				if (!child.ContinueDescendantSearch(type, contexts))
					continue;
				UIElement found = child.GetDescendant(type, contexts);
				if (found != null)
					return found;
			}
			return null;
		}

		private bool HasContexts(object[] contexts)
		{
			if (contexts != null)
				foreach (object context in contexts)
					if (context != null && this.GetContext(context.GetType(), true) != context)
						return false;
			return true;
		}

		protected virtual bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			return true;
		}

		public virtual bool Contains(Point point, bool ignoreClipping)
		{
			return this.rect.Contains(point);
		}

		public virtual bool IsElementDrawn { get { return !this.disposed && this.rect.Width > 0 && this.rect.Height > 0; } }

		public virtual Region Region { get { return null; } }

		public virtual Cursor Cursor { get { return null; } }

		public virtual Infragistics.Shared.ISelectableItem SelectableItem { get { return null; } }

		public virtual AccessibleObject AccessibilityInstance { get { return null; } }

		public virtual bool IsAccessibleElement { get { return false; } }

		protected virtual int ChildElementArrayCapacity { get { return 4; } }

		protected virtual bool ClipChildren { get { return false; } }

		protected virtual bool ClipSelf { get { return false; } }

		protected virtual bool DrawsBackColor { get { return true; } }

		protected virtual bool DrawsImageBackground { get { return true; } }

		protected virtual bool DrawsFocusRect { get { return false; } }

		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
		}

		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		// True when the element drew itself with the system theme.
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		protected virtual bool WantsMouseHoverNotification { get { return false; } }

		protected virtual void OnMouseHover()
		{
		}

		protected virtual void OnClick()
		{
		}

		protected virtual void OnDoubleClick(bool adjustableArea)
		{
		}

		// True when the element handled the press.
		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			return false;
		}

		protected virtual bool SupportsVerticalMousePanning { get { return false; } }

		protected virtual void OnMousePanVertical(int delta)
		{
		}

		public virtual bool PointInAdjustableArea(Point point)
		{
			return false;
		}

		public virtual bool SupportsUpDownAdjustmentsFromPoint(Point point)
		{
			return false;
		}

		protected virtual bool SupportsUpDownAdjustmentsFromTopBorder { get { return false; } }

		protected virtual void OnNewDeltaY(int newDeltaY)
		{
		}

		// The element that shows a tool tip for this one.
		public virtual IToolTipItem ToolTipItem { get { return this.toolTipItem; } set { this.toolTipItem = value; } }

		// Inverts the rectangle on the screen; a second call with the same rectangle undoes it.
		protected void InvertRect(Rectangle rect)
		{
			Control control = this.Control;
			if (control != null && control.IsHandleCreated)
				ControlPaint.FillReversibleRectangle(control.RectangleToScreen(rect), Color.Black);
		}

		// The accessible object of the accessible element under the screen point, or null.
		public AccessibleObject HitTest(int x, int y)
		{
			Control control = this.Control;
			if (control == null)
				return null;
			for (UIElement element = this.ElementFromPoint(control.PointToClient(new Point(x, y))); element != null; element = element.parentElement)
				if (element.IsAccessibleElement)
					return element.AccessibilityInstance;
			return null;
		}

		public virtual void Dispose()
		{
			this.disposed = true;
		}
	}
}
