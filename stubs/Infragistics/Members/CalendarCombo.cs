// Members the calendar combo (stubs/Infragistics/Schedule/UltraCalendarCombo.cs and UltraWinSchedule's CalendarCombo/ files) needs on core types other stand-ins hold; each group names its type.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	// How an element tree blends colours with alpha when drawn.
	public enum AlphaBlendMode
	{
		Optimized,
	}

	public partial class UIElement
	{
		// The element is not clipped by the elements above it.
		public bool IsFullyVisible { get { return this.ClipRect == this.rect; } }

		public bool IsMouseOverElement
		{
			get
			{
				Control control = this.Control;
				return control != null && this.Rect.Contains(control.PointToClient(Control.MousePosition));
			}
		}

		// Draws the element and its children over the invalid area: each resolves its colours, then draws its theme or back colour and borders, then its foreground.
		public void Draw(Graphics graphics, Rectangle invalidRect, bool doubleBuffer, AlphaBlendMode alphaBlendMode, bool forceDrawAsFocused)
		{
			UIElementDrawParams drawParams = new UIElementDrawParams();
			drawParams.Graphics = graphics;
			drawParams.InvalidRect = invalidRect;
			drawParams.ControlElement = this.ControlElement;
			this.DrawElement(ref drawParams);
		}

		private void DrawElement(ref UIElementDrawParams drawParams)
		{
			if (!this.Rect.IntersectsWith(drawParams.InvalidRect))
				return;
			this.VerifyChildElements();
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor;
			this.InitAppearance(ref appearance, ref requestedProps);
			drawParams.AppearanceData = appearance;
			if (!this.DrawTheme(ref drawParams))
			{
				if (this.DrawsBackColor)
					this.DrawBackColor(ref drawParams);
				this.DrawBorders(ref drawParams);
			}
			this.DrawForeground(ref drawParams);
			foreach (UIElement child in this.ChildElements)
				child.DrawElement(ref drawParams);
		}
	}

	public partial class ControlUIElementBase
	{
		// The cursor the element under the mouse asks for, or null.
		public Cursor CurrentCursor
		{
			get
			{
				UIElement element = this.ElementFromPoint(this.Control.PointToClient(Control.MousePosition));
				for (; element != null; element = element.Parent)
					if (element.Cursor != null)
						return element.Cursor;
				return null;
			}
		}
	}

	public abstract partial class UltraControlBase
	{
		private AlphaBlendMode alphaBlendMode;

		public AlphaBlendMode AlphaBlendMode { get { return this.alphaBlendMode; } set { this.alphaBlendMode = value; this.Invalidate(); } }

	}

	public abstract partial class EmbeddableUIElementBase
	{
		private bool includeEditElements;
		private bool reserveSpaceForEditElements;
		private bool drawOuterBorders;
		private bool isToolTip;

		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : this(parent, owner, editor, ownerContext)
		{
			this.Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
		}

		public void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
		{
			this.Initialize(this.parentElement, owner, ownerContext);
			this.editor = editor;
			this.includeEditElements = includeEditElements;
			this.reserveSpaceForEditElements = reserveSpaceForEditElements;
			this.drawOuterBorders = drawOuterBorders;
			this.isToolTip = isToolTip;
			this.DirtyChildElements();
		}

		public bool IncludeEditElements { get { return this.includeEditElements; } }

		public bool ReserveSpaceForEditElements { get { return this.reserveSpaceForEditElements; } }

		public bool DrawOuterBorders { get { return this.drawOuterBorders; } }

		protected bool AreTouchMetricsEnabled
		{
			get { return this.Owner != null && Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(this.Owner.GetControl(this.OwnerContext)); }
		}

		// The display style brings no colours of its own in the stand-in.
		protected void MergeDisplayStyleAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}

		// Raises MouseDown for the element; true when a listener ate the message.
		public bool RaiseMouseDownEvent(EmbeddableUIElementBase element, MouseEventArgs e, bool isButtonElement)
		{
			EmbeddableMouseDownEventArgs args = new EmbeddableMouseDownEventArgs(e);
			element.RaiseMouseDown(args);
			return args.EatMessage;
		}
	}

	public partial class EditorWithTextUIElement
	{
		public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip) : base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}
	}

	public abstract partial class EmbeddableEditorBase
	{
		// The editor value as the owner's data type: the text for a string owner, otherwise the value converted where it can be.
		protected object ValueToDataValue(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Type dataType = owner.GetDataType(ownerContext);
			if (value == null || value is DBNull || dataType == null || dataType == typeof(object) || dataType.IsInstanceOfType(value))
				return value;
			try
			{
				return Convert.ChangeType(value, Utilities.GetUnderlyingType(dataType));
			}
			catch (Exception)
			{
				return value;
			}
		}

		protected void RaiseValueChangedEvent()
		{
			this.OnValueChanged();
		}

		// Takes the settings of another editor.
		protected void InitializeFrom(EmbeddableEditorBase source)
		{
			this.DataFilter = source.DataFilter;
		}
	}

	public partial class EditorWithText
	{
		// The edit text converted in the direction given.
		public object GetDataFilteredDestinationValue(ConversionDirection direction, out bool isValid, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return this.GetAutoConvertedDestinationValue(direction, this.CurrentEditText, null, out isValid, owner, ownerContext);
		}

		// The border the owner asks for, or none.
		public static UIElementBorderStyle CalculateBorderStyle(EmbeddableUIElementBase element)
		{
			UIElementBorderStyle borderStyle;
			if (element.Owner != null && element.Owner.GetBorderStyle(element.OwnerContext, out borderStyle))
				return borderStyle;
			return UIElementBorderStyle.Default;
		}
	}

	public abstract partial class EmbeddableEditorOwnerBase
	{
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
		{
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, hotTracking, null);
		}

		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking)
		{
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, null);
		}

		// Whether the value must come from the owner's list rather than free text.
		public virtual bool MustSelectFromList(object ownerContext)
		{
			return false;
		}

		public virtual ComponentRole GetComponentRole(object ownerContext)
		{
			ISupportAppStyling stylable = this.GetControl(ownerContext) as ISupportAppStyling;
			return stylable == null ? null : stylable.ComponentRole;
		}
	}

	public partial class EmbeddableTextBox
	{
		// Set while the owner is not to react to the text box losing focus.
		public bool DisableOwnerOnLeaveNotification { get; set; }
	}

	public partial class ButtonUIElement
	{
		protected bool leftButtonDown;
	}

	public partial class EditorWithTextBaseDropDownButtonUIElement
	{
		// A drop-down button is as wide as a vertical scroll bar.
		public static int GetButtonWidth(EmbeddableElementDisplayStyle displayStyle, UIElement element)
		{
			return SystemInformation.VerticalScrollBarWidth;
		}
	}

	public partial class SpinButtonUIElement
	{
		private Orientation orientation;
		private int autoRepeatDelay;
		private int initialDelay;

		public SpinButtonUIElement(Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay) : base(parent)
		{
			this.orientation = orientation;
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialDelay = initialDelay;
		}
	}

	public partial class SpinScrollButtonUIElement
	{
		private ScrollButton direction;

		public SpinScrollButtonUIElement(UIElement parent, ScrollButton direction) : base(parent)
		{
			this.direction = direction;
		}
	}

	public partial class ValidatorManager
	{
		// No validator is attached, so there is no error appearance to merge.
		public static void MergeErrorAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
	}

	// Shows a control as a pop-up below its owner and tells the owner when it closes on its own.
	public partial class DropDownManager
	{
		// The drop-down each owner control shows.
		internal static readonly Hashtable dropDowns = new Hashtable();
		private static readonly Hashtable popups = new Hashtable();

		public static void DropDown(Control owner, Control dropDownControl, Control focusControl, EventHandler closeUpHandler, Rectangle excludeRect, Size size, Point location, bool alignRight)
		{
			CloseDropDown(owner);

			ToolStripDropDown popup = (ToolStripDropDown)popups[dropDownControl];
			if (popup == null)
			{
				popup = new ToolStripDropDown();
				popup.Padding = Padding.Empty;
				popup.AutoSize = false;
				ToolStripControlHost host = new ToolStripControlHost(dropDownControl);
				host.Margin = Padding.Empty;
				host.Padding = Padding.Empty;
				host.AutoSize = false;
				popup.Items.Add(host);
				popups[dropDownControl] = popup;
				dropDownControl.Disposed += delegate { popups.Remove(dropDownControl); };
			}
			popup.Size = size;
			popup.Items[0].Size = size;

			ToolStripDropDownClosedEventHandler closed = null;
			closed = delegate(object sender, ToolStripDropDownClosedEventArgs e)
			{
				popup.Closed -= closed;
				if (dropDowns[owner] != popup)
					return;
				dropDowns.Remove(owner);
				if (closeUpHandler != null)
					closeUpHandler(owner, EventArgs.Empty);
			};
			popup.Closed += closed;
			dropDowns[owner] = popup;
			popup.Show(alignRight ? new Point(location.X - size.Width, location.Y) : location);
			if (focusControl != null)
				focusControl.Focus();
		}

		// Closes what the owner dropped down; the close-up handler is only for closes the pop-up makes itself.
		public static void CloseDropDown(Control owner)
		{
			ToolStripDropDown popup = (ToolStripDropDown)dropDowns[owner];
			if (popup == null)
				return;
			dropDowns.Remove(owner);
			popup.Close();
		}

		public static bool IsDroppedDown(Control owner)
		{
			return owner != null && dropDowns.ContainsKey(owner);
		}
	}

	public static partial class Utilities
	{
	}

	public static partial class DrawUtility
	{
		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides)
		{
			return CalculateBorderWidths(borderStyle, sides, null);
		}
	}

	public abstract partial class KeyActionMappingsBase
	{
		// The mappings of the key that fit the state and the pressed special keys.
		public KeyActionMappingBase[] GetActionMappings(Keys keyCode, long currentState, SpecialKeys specialKeys)
		{
			this.VerifyMappingsAreLoaded();
			Keys keyData = keyCode;
			if ((specialKeys & SpecialKeys.Shift) != 0) keyData |= Keys.Shift;
			if ((specialKeys & SpecialKeys.Ctrl) != 0) keyData |= Keys.Control;
			if ((specialKeys & SpecialKeys.Alt) != 0) keyData |= Keys.Alt;
			ArrayList mappings = new ArrayList();
			foreach (KeyActionMappingBase mapping in this.List)
				if (mapping.Matches(keyData, currentState))
					mappings.Add(mapping);
			return (KeyActionMappingBase[])mappings.ToArray(typeof(KeyActionMappingBase));
		}
	}

}

namespace Infragistics.Win.UltraWinEditors
{
	public partial class EditorButtonSpinScrollButtonUIElementBase
	{
		private SpinButtonTypes buttonType;

		public EditorButtonSpinScrollButtonUIElementBase(SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType) : this(parent, direction, autoRepeatDelay, initialDelay)
		{
			this.buttonType = buttonType;
		}

		public EditorButtonSpinScrollButtonUIElementBase(SpinButtonUIElement parent, ScrollButton direction, int autoRepeatDelay, int initialDelay) : base(parent, direction)
		{
		}
	}
}

namespace Infragistics.Win.UltraDataGridView
{
	public abstract partial class UltraTextEditorColumnBase
	{
		protected UltraTextEditorColumnBase() : this(null)
		{
		}
	}
}

namespace Infragistics.Shared
{
	public partial class KeyedSubObjectBase
	{
	}

	public abstract partial class DisposableObject
	{
	}

}
