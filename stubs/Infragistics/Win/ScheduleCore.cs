// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) classes and interfaces part 004 names, with the members its files call.

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.Serialization;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UIActionNotification;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Shared
{
	public class DataErrorInfo
	{
	}

	public interface ISelectableItem
	{
		bool IsDraggable { get; }
		bool IsSelectable { get; }
		bool IsSelected { get; }
		bool IsTabStop { get; }
	}

	public interface IUltraComponent
	{
		bool DesignerChangeNotificationsEnabled { get; set; }
	}

	public class PrimitiveTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

}

namespace Infragistics.Win
{
	public class AccessibleObjectWrapper : System.Windows.Forms.AccessibleObject
	{
		protected virtual System.Windows.Forms.Control GetMarshallingControl()
		{
			return default(System.Windows.Forms.Control);
		}
	}

	public partial class AdjustableUIElement : UIElement
	{
		protected virtual bool DrawAdjustmentBarWhileSizing { get { return default(bool); } }
		public virtual bool Adjustable { get { return default(bool); } set { } }
		public virtual void ApplyAdjustment(Point delta)
		{
		}
		public virtual bool CancelCaptureOnEscape { get { return default(bool); } }
		public virtual Cursor GetAdjustableCursor( Point point )
		{
			return default(Cursor);
		}
		public virtual void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			range = default;
		}
		protected virtual void OnCaptureAborted()
		{
		}
		public virtual void OnElementAdjusted(Point delta)
		{
		}
		public virtual void OnElementAdjustmentAborted()
		{
		}
		protected virtual void OnElementAdjustmentStart( bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder )
		{
		}
		protected virtual void OnMouseMove( MouseEventArgs args )
		{
		}
		protected virtual bool OnMouseUp( MouseEventArgs args )
		{
			return default(bool);
		}
		protected virtual void OnNewDeltaX(int newDeltaX)
		{
		}
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return default(bool); } }
		protected virtual bool SupportsLeftRightAdjustmentsFromRightBorder { get { return default(bool); } }
		public AdjustableUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class ButtonUIElement : UIElement
	{
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } set { } }
		protected virtual void OnButtonStateChange()
		{
		}
		public ButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class ClientAreaUIElement : UIElement
	{
		public ClientAreaUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class DataTypeUITypeEditor
	{
	}

	public class DependentTextUIElement : UIElement
	{
		public DependentTextUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class DropDownButtonUIElement : UIElement
	{
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		protected virtual void InitializeDefaultAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
		}
		public virtual bool IsPressed { get { return default(bool); } }
		public DropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } set { } }
		public EditorWithTextBaseDropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class FlagsEnumUITypeEditor
	{
	}

	public class FormatProviderEditor
	{
	}

	public class FormatProviderTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class HeaderUIElementBase : UIElement
	{
		protected virtual bool ActiveThemeMouseTracking { get { return default(bool); } }
		public virtual bool Adjustable { get { return default(bool); } }
		public virtual void ApplyAdjustment(Point delta)
		{
		}
		protected virtual void DrawChildElements(ref UIElementDrawParams drawParams)
		{
		}
		public virtual Cursor GetAdjustableCursor(Point point)
		{
			return default(Cursor);
		}
		public virtual void GetAdjustmentRange(Point cursorPos, out UIElementAdjustmentRangeParams range)
		{
			range = default;
		}
		protected virtual void OnCaptureAborted()
		{
		}
		public virtual void OnElementAdjusted(Point delta)
		{
		}
		protected virtual void OnElementAdjustmentStart(bool isUpDownAdjustment, bool initialUpDownAdjustmentPointInBottomBorder, bool isLeftRightAdjustment, bool initialLeftRightAdjustmentPointInRightBorder)
		{
		}
		protected virtual void OnNewDeltaX(int newDeltaX)
		{
		}
		protected virtual bool SupportsLeftRightAdjustmentsFromLeftBorder { get { return default(bool); } }
		public HeaderUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	public interface ISelectionStrategy
	{
	}

	public interface ISupportsActiveBorders
	{
		Color BackColor { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		bool IsMouseOver { get; }
		void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps, UIRole role, RoleState roleState);
	}

	public interface IToolTipItem
	{
		ToolTipInfo GetToolTipInfo( Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfoDefault );
	}

	public interface IUIActionEventArgs
	{
		UIAction Action { get; }
	}

	public interface IUIElementCreationFilter
	{
	}

	public interface IUIElementDrawFilter
	{
	}

	public interface IUIElementProvider
	{
		System.Windows.Forms.Border3DSide GetBorderSides(UIElement element);
		UIElementBorderStyle GetBorderStyle(UIElement element);
		System.Windows.Forms.Cursor GetCursor(UIElement element);
		void InitElementAppearance( UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}

	public interface IUIElementTextProvider
	{
		void AdjustTextDisplayRect( DependentTextUIElement element, ref Rectangle displayRect );
		string GetText( DependentTextUIElement element);
		void GetTextPadding( DependentTextUIElement element, ref Size padding );
		System.Drawing.Text.HotkeyPrefix HotkeyPrefix( DependentTextUIElement element );
		bool IsMultiLine(DependentTextUIElement element);
		bool IsVertical( DependentTextUIElement element );
		bool WrapText( DependentTextUIElement element );
	}

	public interface IUltraControl
	{
	}

	public interface IValidatorClient
	{
		bool IsValidatorSupported { get; }
	}

	public interface IValueListOwner
	{
		Control Control { get; }
		EmbeddableElementDisplayStyle DisplayStyle { get; }
		Control EditControl { get; }
		System.Windows.Forms.ImageList ImageList { get; }
		bool IsDropDownList { get; }
		void OnCloseUp();
		void OnListGotFocus();
		void OnSelectedItemChanged();
		void OnSelectionChangeCommitted();
		void ResolveValueListAppearance(ref	AppearanceData appData, AppearancePropFlags requestedProps);
		Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook { get; }
		Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle ScrollBarViewStyle { get; }
		System.Drawing.Size SizeOfImages { get; }
		IUltraControl UltraControl { get; }
		Infragistics.Win.ValueListsCollection ValueLists { get; }
	}

	public interface IValueListTypeConverter
	{
	}

	public class ImageUIElement : UIElement
	{
		public ImageUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class MouseInteractions
	{
	}

	public class MouseOwners
	{
	}

	public class ObjectStreamer
	{
	}

	public class PrimitiveTypeUITypeEditor
	{
	}

	public class ScrollButtonUIElement : UIElement
	{
		protected virtual bool BaseArrowSizeOnSystemSize { get { return default(bool); } }
		public virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		public ScrollButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class SelectionStrategyBase
	{
	}

	public class SelectionStrategyContiguous
	{
	}

	public class SelectionStrategyExtended
	{
		protected virtual bool CallMouseUpAfterDragEnd { get { return default(bool); } }
		protected virtual bool SetPivotItemOnMouseUp { get { return default(bool); } }
	}

	public class SelectionStrategyExtendedAutoDrag
	{
		protected virtual bool CallMouseUpAfterDragEnd { get { return default(bool); } }
		protected virtual bool SetPivotItemOnMouseUp { get { return default(bool); } }
	}

	public class SelectionStrategyNone
	{
	}

	public class SpinButtonUIElement : UIElement
	{
		protected virtual UIElementButtonStyle ButtonStyle { get { return default(UIElementButtonStyle); } }
		protected virtual bool CanSpin( ScrollButton direction)
		{
			return default(bool);
		}
		protected virtual SpinScrollButtonUIElement CreateSpinScrollButton( ScrollButton direction, int autoRepeatDelay, int initialDelay, SpinButtonTypes buttonType)
		{
			return default(SpinScrollButtonUIElement);
		}
		protected virtual void SpinButtonClick(ScrollButton direction)
		{
		}
		public SpinButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class SpinIncrementUnit
	{
	}

	public class SpinScrollButtonUIElement : UIElement
	{
		public SpinScrollButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class SubObjectBaseWithAppearanceManager : SubObjectBase, ISerializable
	{
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		protected virtual Enum[] AppearanceManagerPropIds { get { return default(Enum[]); } }
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
		}
		public virtual void Reset()
		{
		}
		public virtual bool ShouldSerialize()
		{
			return default(bool);
		}
	}

	public class TextOrientationInfo
	{
	}

	public class TimeZoneInfoTypeEditor
	{
	}

	public class TimeZoneStandardNameTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class TimeZoneUtcOffsetTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class TimeZoneUtcOffsetTypeEditor
	{
	}

	public partial class ToolTipInfo
	{
	}

	public class UIElementAdjustmentRangeParams
	{
	}

	public class UIElementEventArgs : System.EventArgs
	{
	}

	// Settings of a component kept under its settings key (the framework's application settings).
	public class UltraApplicationSettingsBase : System.Configuration.ApplicationSettingsBase
	{
		public UltraApplicationSettingsBase(IComponent owner, string settingsKey) : base(owner, settingsKey)
		{
		}
	}

	public class ValueListEditor
	{
	}

	public partial class ValueListsCollection
	{
	}
}

namespace Infragistics.Win.AppStyling
{
	public abstract class UltraControlRole : ComponentRole
	{
		protected UltraControlRole(UltraControlBase control, string componentRoleName) : base(control, componentRoleName)
		{
		}
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
	public class InboxControlStyler
	{
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraDropDownButton : System.Windows.Forms.Button
	{
	}
}

namespace Infragistics.Win.Printing
{
	public partial class PagePrintedEventArgs : System.EventArgs
	{
	}

	public class PagePrintingEventArgs : System.EventArgs
	{
	}

	public partial class UltraPrintDocument : System.Drawing.Printing.PrintDocument
	{
		protected virtual void DeserializeProperty(SerializationEntry entry)
		{
		}
		protected virtual void GetObjectData(ObjectStreamer streamer)
		{
		}
		protected virtual void OnPagePrinted(PagePrintedEventArgs e)
		{
		}
		protected virtual void OnPagePrinting(PagePrintingEventArgs e)
		{
		}
		protected virtual void OnPrintEnded()
		{
		}
		protected virtual void OnPrintPageBody(PrintPageEventArgs e)
		{
		}
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
		}
		public virtual void Reset( bool deserializing )
		{
		}
	}
}

namespace Infragistics.Win.UIActionNotification
{
	public class UIActionCancelableEventArgs : System.EventArgs
	{
	}

	public class UIActionEventArgs : System.EventArgs
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class EditorButtonSpinScrollButtonUIElementBase : UIElement
	{
		protected virtual UIElementButtonStyle GetButtonStyle()
		{
			return default(UIElementButtonStyle);
		}
		public EditorButtonSpinScrollButtonUIElementBase(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public class ScrollBarInfo
	{
	}

	public class ScrollBarLook : SubObjectBase
	{
	}

	public class ScrollBarUIElement : UIElement
	{
		public ScrollBarUIElement(UIElement parent) : base(parent)
		{
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	public class UltraToolbarsDockArea : System.Windows.Forms.Control
	{
	}

	public class UltraToolbarsManager : System.ComponentModel.Component
	{
	}

	public class ToolClickEventArgs : System.EventArgs
	{
	}

	public class BeforeToolDropdownEventArgs : System.ComponentModel.CancelEventArgs
	{
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTabControl : System.Windows.Forms.Control
	{
	}

	public class UltraTabPageControl : System.Windows.Forms.Panel
	{
	}

	public class UltraTabSharedControlsPage : System.Windows.Forms.Panel
	{
	}
}

namespace Infragistics.Win.IGControls
{
	public class IGContextMenu : System.Windows.Forms.ContextMenu
	{
	}

	public class IGMenuItem : System.Windows.Forms.MenuItem
	{
	}
}

namespace Infragistics.Win.Serialization
{
	// Resolves a serialized type by its assembly-qualified name.
	public class Binder : SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			return Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));
		}
	}
}

namespace Infragistics.Win
{
	public class DrawStringParameters
	{
	}

	public interface IImageListProvider
	{
	}

	public class SelectionStrategySingle
	{
	}

	public class SelectionStrategySingleAutoDrag
	{
	}

	public class TextUIElementBase : UIElement
	{
		public TextUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	public class ValidatorManager
	{
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
	public class InboxControlStyleSettings
	{
	}
}

namespace Infragistics.Win.UltraWinTabControl
{
	public class UltraTab
	{
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	public class ButtonTool
	{
	}

	public class PopupMenuTool
	{
	}

	public class ToolBase
	{
	}

	public class UltraToolbar
	{
	}
}

namespace Infragistics.Win
{
	public class DropDownManager
	{
	}

	public class Office2003Colors
	{
	}

	public class Office2007ColorTable
	{
	}

	public class ToFromArrow
	{
	}

	public class VisualStudio2005ColorTable
	{
	}

	public class XPItemColor
	{
	}
}
