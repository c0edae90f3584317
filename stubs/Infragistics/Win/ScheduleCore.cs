// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) classes and interfaces part 004 names, with the members its files call.

using System;

namespace Infragistics.Shared
{
	public class ContainerUIElementBase : UIElement
	{
	}

	public class DataErrorInfo
	{
	}

	public class DisposableObjectEnumeratorBase : DisposableObject
	{
	}

	public interface IKeyedSubObject
	{
	}

	public interface ISelectableItem
	{
	}

	public interface IUltraComponent
	{
	}

	public class KeyedSubObjectBase : SubObjectBase
	{
	}

	public class KeyedSubObjectsCollectionBase : SubObjectsCollectionBase
	{
	}

	public class PrimitiveTypeConverter : System.ComponentModel.ExpandableObjectConverter
	{
	}

	public class SubObjectsCollectionBase : SubObjectBase
	{
	}
}

namespace Infragistics.Shared.Serialization
{
	public class Utils
	{
	}
}

namespace Infragistics.Win
{
	public class AccessibleObjectWrapper : System.Windows.Forms.AccessibleObject
	{
	}

	public class ActionStateMappingsCollection
	{
	}

	public class AdjustableUIElement : UIElement
	{
	}

	public class ButtonUIElement : UIElement
	{
	}

	public class ClientAreaUIElement : UIElement
	{
	}

	public class DataTypeUITypeEditor
	{
	}

	public class DependentTextUIElement : UIElement
	{
	}

	public class DropDownButtonUIElement : UIElement
	{
	}

	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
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
	}

	public interface IAccessibleDayUIElement
	{
	}

	public interface ISelectionStrategy
	{
	}

	public interface ISupportsActiveBorders
	{
	}

	public interface IToolTipItem
	{
	}

	public interface IUIActionEventArgs
	{
	}

	public interface IUIElementCreationFilter
	{
	}

	public interface IUIElementDrawFilter
	{
	}

	public interface IUIElementProvider
	{
	}

	public interface IUIElementTextProvider
	{
	}

	public interface IUltraControl
	{
	}

	public interface IValidatorClient
	{
	}

	public interface IValueList
	{
	}

	public interface IValueListOwner
	{
	}

	public interface IValueListTypeConverter
	{
	}

	public class ImageUIElement : UIElement
	{
	}

	public class KeyActionMappingBase : object
	{
	}

	public class KeyActionMappingsBase : SubObjectsCollectionBase
	{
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
	}

	public class SelectionStrategyBase
	{
	}

	public class SelectionStrategyContiguous
	{
	}

	public class SelectionStrategyExtended
	{
	}

	public class SelectionStrategyExtendedAutoDrag
	{
	}

	public class SelectionStrategyNone
	{
	}

	public class SpinButtonUIElement : UIElement
	{
	}

	public class SpinIncrementUnit
	{
	}

	public class SpinScrollButtonUIElement : UIElement
	{
	}

	public class SubObjectBaseWithAppearanceManager : SubObjectBase
	{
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

	public class ToolTipInfo
	{
	}

	public class UIElementAccessibleObject : System.Windows.Forms.AccessibleObject
	{
	}

	public class UIElementAdjustmentRangeParams
	{
	}

	public class UIElementEventArgs : System.EventArgs
	{
	}

	public class UltraApplicationSettingsBase
	{
	}

	public class UltraColumnBase
	{
	}

	public class UltraControlAccessibleObject : System.Windows.Forms.Control.ControlAccessibleObject
	{
	}

	public class UltraTextEditorColumnBase : System.Windows.Forms.DataGridViewColumn
	{
	}

	public class Validation
	{
	}

	public class ValueList : KeyedSubObjectBase
	{
	}

	public class ValueListEditor
	{
	}

	public class ValueListsCollection
	{
	}
}

namespace Infragistics.Win.AppStyling
{
	public class UltraControlRole : ComponentRole
	{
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
	public class UltraDropDownButton : UltraControlBase
	{
	}
}

namespace Infragistics.Win.Printing
{
	public class PagePrintedEventArgs : System.EventArgs
	{
	}

	public class PagePrintingEventArgs : System.EventArgs
	{
	}

	public class UltraPrintDocument : System.Drawing.Printing.PrintDocument
	{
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
	}
}
