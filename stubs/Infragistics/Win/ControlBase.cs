// Stand-in for the control base classes of the missing Infragistics.Win core (UltraControlBase and its main
// UI element), with the members the fragments call. The control keeps its settings and raises PropertyChanged;
// its element tree holds the elements the fragments position.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum UltraControlPropIds
	{
		Font,
		BorderStyle,
		UseOsThemes,
		UseAppStyling,
		StyleSetName,
		StyleLibraryName,
		ViewStyle,
		FlatMode,
		UseFlatMode,
	}

	public interface IUltraControlElement
	{
		ControlUIElementBase MainUIElement { get; }
	}

	public abstract partial class UltraControlBase : Control, ISupportAppStyling, IUltraControlElement, IUltraControl
	{
		private ComponentRole componentRole;
		private DefaultableBoolean useOsThemes;
		private DefaultableBoolean useFlatMode;
		private int updateCount;

		public event PropertyChangedEventHandler PropertyChanged;

		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected virtual ComponentRole CreateComponentRole()
		{
			return null;
		}

		public DefaultableBoolean UseFlatMode
		{
			get { return this.useFlatMode; }
			set
			{
				if (this.useFlatMode == value)
					return;
				this.useFlatMode = value;
				this.NotifyPropChange(UltraControlPropIds.UseFlatMode);
			}
		}

		// The control's accessible object; the framework's serves the control's name, role and bounds.
		public class UltraControlAccessibleObject : ControlAccessibleObject
		{
			public UltraControlAccessibleObject(UltraControlBase owner) : base(owner)
			{
			}

			// The accessible object of the child control that has the focus, or null.
			protected AccessibleObject GetFocusedChildControl()
			{
				foreach (Control child in this.Owner.Controls)
					if (child.ContainsFocus)
						return child.AccessibilityObject;
				return null;
			}

			// The accessible object of the visible child control under the screen point, or null.
			protected AccessibleObject GetChildControlAccessibleObject(int x, int y)
			{
				Point point = this.Owner.PointToClient(new Point(x, y));
				foreach (Control child in this.Owner.Controls)
					if (child.Visible && child.Bounds.Contains(point))
						return child.AccessibilityObject;
				return null;
			}
		}

		protected abstract ControlUIElementBase ControlUIElement { get; }

		ControlUIElementBase IUltraControlElement.MainUIElement { get { return this.ControlUIElement; } }

		// No UI Automation client listens, so no event is raised.
		protected void RaiseUIAutomationPropertyChangedEvent(object propertyId, object oldValue, object newValue, System.Windows.Automation.Provider.IRawElementProviderFragment provider)
		{
		}

		protected void RaiseUIAutomationEvent(object eventId, System.Windows.Automation.Provider.IRawElementProviderFragment provider)
		{
		}

		// No UI Automation provider is served.
		protected virtual System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider(object context)
		{
			return null;
		}

		public virtual DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; } }

		public bool IsUpdating { get { return this.updateCount > 0; } }

		public void BeginUpdate()
		{
			this.updateCount++;
		}

		public void EndUpdate()
		{
			if (--this.updateCount == 0)
				this.Invalidate();
		}

		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		public bool UseOsThemesResolved { get { return this.UseOsThemes != DefaultableBoolean.False; } }

		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnPropertyChanged(new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}

		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, e);
		}

		protected virtual void OnTouchProviderRegistrationChanged(Infragistics.Win.Touch.ITouchProvider touchProvider, int touchProviderListVersion)
		{
		}

		protected virtual void OnTouchProviderStateChange(bool invalidate)
		{
		}
	}

	public partial class ControlUIElementBase : UIElement
	{
		private Control control;
		private IUltraControl ultraControl;

		public ControlUIElementBase(Control control, object ultraControl) : base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl as IUltraControl;
		}

		public IUltraControl UltraControl { get { return this.ultraControl; } }

		public override Control Control { get { return this.control; } }

		public override Rectangle Rect { get { return this.control.ClientRectangle; } set { } }

		public ComponentRole GetComponentRole()
		{
			ISupportAppStyling stylable = this.control as ISupportAppStyling;
			return stylable == null ? null : stylable.ComponentRole;
		}

		// Fills the area inside the borders with the editor's element, reusing the one there.
		protected EmbeddableUIElementBase PositionEditorElement(EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner)
		{
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;
			EmbeddableUIElementBase previous = (EmbeddableUIElementBase)ExtractExistingElement(oldElements, typeof(EmbeddableUIElementBase), true);
			EmbeddableUIElementBase element = editor.GetEmbeddableElement(this, owner, this.control, false, false, false, previous);
			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add(element);
			return element;
		}

		// What made a tooltip show.
		public enum ToolTipTrigger
		{
		}

		// Lets the element fill in or cancel (true) a tooltip about to show over one of its elements.
		protected virtual bool OnBeforeDisplayToolTip(IUltraControl ultraControl, UIElement element, ref ToolTipInfo toolTipInfo, ToolTipTrigger trigger)
		{
			return false;
		}

		// The control's state bits that key action mappings test; the base control has none.
		protected virtual long CurrentState { get { return 0; } }

		protected virtual KeyActionMappingsBase KeyActionMappings { get { return null; } }

		// Performs the action the key mapped to; true when it was performed.
		protected virtual bool PerformKeyAction(Enum actionCode, bool shift, bool control)
		{
			return false;
		}

		// The element draws for a printout.
		public virtual bool IsPrint { get { return false; } }

		private UIElement captureElement;

		public void CaptureMouseForElement(UIElement element)
		{
			this.captureElement = element;
			this.control.Capture = element != null;
		}

		public void TerminateCapture()
		{
			if (this.captureElement == null)
				return;
			this.captureElement = null;
			this.control.Capture = false;
		}

		// Performs the first action mapped to the key that the control's current state allows.
		public virtual void ProcessKeyDown(KeyEventArgs e)
		{
			KeyActionMappingsBase mappings = this.KeyActionMappings;
			if (mappings == null)
				return;
			foreach (KeyActionMappingBase mapping in mappings)
			{
				if (mapping.Matches(e.KeyData, this.CurrentState) && this.PerformKeyAction(mapping.ActionCode, e.Shift, e.Control))
				{
					e.Handled = true;
					return;
				}
			}
		}

		public virtual ColorRenderMode PrintColorMode { get { return ColorRenderMode.Default; } }

		// Called before the control handles a mouse press; true when the element took it.
		protected virtual bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			return false;
		}
	}

	public struct MouseMessageInfo
	{
		public MouseButtons Button;
		public int X;
		public int Y;
	}
}
