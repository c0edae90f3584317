// Stand-in for the UI-element tree of the missing Infragistics.Win core: an element has a rectangle, a parent
// and child elements that it positions on demand; the fragments' elements override the positioning.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public class UIElementsCollection : CollectionBase
	{
		public UIElement this[int index] { get { return (UIElement)this.InnerList[index]; } }

		public void Add(UIElement element)
		{
			this.InnerList.Add(element);
		}

		public void Remove(UIElement element)
		{
			this.InnerList.Remove(element);
		}
	}

	public class UIElement : IDisposable
	{
		protected UIElement parentElement;
		protected UIElementsCollection childElementsCollection;
		private Rectangle rect;
		private bool childElementsDirty = true;
		private bool disposed;

		public UIElement(UIElement parent)
		{
			this.parentElement = parent;
		}

		public UIElement Parent { get { return this.parentElement; } }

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

		public virtual Border3DSide BorderSides { get { return Border3DSide.All; } }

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
		protected static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, bool remove)
		{
			if (elements == null)
				return null;
			foreach (UIElement element in elements)
			{
				if (type.IsInstanceOfType(element))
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
			Control control = this.Control;
			if (control != null && !control.IsDisposed)
				control.Invalidate(this.rect);
		}

		public void Dispose()
		{
			this.disposed = true;
		}
	}
}
