// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) classes and interfaces part 004 names, with the members its files call.

using System;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Shared
{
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
	public class ContainerUIElementBase : UIElement
	{
		public ContainerUIElementBase(UIElement parent) : base(parent)
		{
		}
	}

	public class AccessibleObjectWrapper : System.Windows.Forms.AccessibleObject
	{
	}

	public class ActionStateMappingsCollection
	{
	}

	public class AdjustableUIElement : UIElement
	{
		public AdjustableUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class ButtonUIElement : UIElement
	{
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
		public DropDownButtonUIElement(UIElement parent) : base(parent)
		{
		}
	}

	public class EditorWithTextBaseDropDownButtonUIElement : UIElement
	{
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
		public HeaderUIElementBase(UIElement parent) : base(parent)
		{
		}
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
		public ImageUIElement(UIElement parent) : base(parent)
		{
		}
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
	}

	public class SelectionStrategyExtendedAutoDrag
	{
	}

	public class SelectionStrategyNone
	{
	}

	public class SpinButtonUIElement : UIElement
	{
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
