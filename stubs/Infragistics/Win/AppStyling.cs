// Stand-in for the missing Infragistics.Win.AppStyling core, with the members the fragments call.
// No application style library is loaded, so a role resolves every property from the control's own settings.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.AppStyling
{
	public interface ISupportAppStyling
	{
		ComponentRole ComponentRole { get; }
	}

	public enum ViewStyle
	{
		Default,
		Standard,
		Office2003,
		VisualStudio2005,
		Office2007,
	}

	public class ResolutionOrderInfo
	{
		private bool useStyleBefore;
		private bool useControlInfo;
		private bool useStyleAfter;

		public ResolutionOrderInfo(bool useStyleBefore, bool useControlInfo, bool useStyleAfter)
		{
			this.useStyleBefore = useStyleBefore;
			this.useControlInfo = useControlInfo;
			this.useStyleAfter = useStyleAfter;
		}

		public ResolutionOrderInfo(ResolutionOrder order) : this(order == ResolutionOrder.StyleThenControl || order == ResolutionOrder.ApplicationThenControl, true, order == ResolutionOrder.ControlThenStyle)
		{
		}

		public bool UseStyleBefore { get { return this.useStyleBefore; } }
		public bool UseControlInfo { get { return this.useControlInfo; } }
		public bool UseStyleAfter { get { return this.useStyleAfter; } }
	}

	public abstract partial class ComponentRole
	{
		private object component;
		private string roleName;
		private bool enabled = true;
		private string styleSetName;
		private string styleLibraryName;
		private object[] cachedValues = new object[0];
		private bool[] isCached = new bool[0];

		protected ComponentRole(object component, string roleName)
		{
			this.component = component;
			this.roleName = roleName;
		}

		public object Component { get { return this.component; } }
		public bool Enabled { get { return this.enabled; } set { this.enabled = value; } }

		// No style is loaded, so the style sets no view style.
		public ViewStyle ViewStyle { get { return ViewStyle.Default; } }
		public string StyleSetName { get { return this.styleSetName; } set { this.styleSetName = value; } }
		public string StyleLibraryName { get { return this.styleLibraryName; } set { this.styleLibraryName = value; } }

		public int PropertiesCacheCount
		{
			get { return this.cachedValues.Length; }
			set
			{
				this.cachedValues = new object[value];
				this.isCached = new bool[value];
			}
		}

		protected abstract string[] GetRoleNames();

		protected virtual void OnStyleChanged()
		{
		}

		protected virtual ISynchronizeInvoke SynchronizingObject { get { return null; } }

		public ResolutionOrderInfo GetResolutionOrderInfo()
		{
			return new ResolutionOrderInfo(false, true, false);
		}

		public static ResolutionOrderInfo GetResolutionOrderInfo(ComponentRole role)
		{
			return role == null ? new ResolutionOrderInfo(false, true, false) : role.GetResolutionOrderInfo();
		}

		// No style is loaded, so the component has no role of that name.
		public UIRole GetRole(string roleName)
		{
			return null;
		}

		public UIRole GetRole(int roleIndex)
		{
			return null;
		}

		// No style is loaded, so no role property is defined.
		public bool HasProperty(string name)
		{
			return false;
		}

		public object GetProperty(string name)
		{
			return null;
		}

		public bool GetCachedProperty(int prop, ref object val)
		{
			if (!this.isCached[prop])
				return false;
			val = this.cachedValues[prop];
			return true;
		}

		// Caches the style value when it is set, else the control value unless it is the not-set value, else the fallback.
		public object CachePropertyValue(object styleVal, object controlVal, object notSetVal, object fallbackVal, int prop)
		{
			object val = styleVal;
			if (val == null)
				val = object.Equals(controlVal, notSetVal) ? fallbackVal : controlVal;
			this.cachedValues[prop] = val;
			this.isCached[prop] = true;
			return val;
		}

		public void ClearCachedPropertyValues()
		{
			Array.Clear(this.isCached, 0, this.isCached.Length);
			Array.Clear(this.cachedValues, 0, this.cachedValues.Length);
		}
	}

	[Flags]
	public enum RoleState
	{
		Normal = 0,
		HotTracked = 0x1,
		ReadOnly = 0x2,
		Active = 0x4,
		Selected = 0x8,
		Disabled = 0x10,
		Pressed = 0x20,
		HotTracking = 0x40,
		Hot = HotTracking,
		MouseOver = 0x80,
		EditMode = 0x100,
		Edited = 0x200,
		Locked = 0x400,
		Sibling = 0x800,
		Default = 0x1000,
		Today = 0x2000,
		CurrentDay = 0x4000,
		HasActivity = 0x8000,
		DayWithActivity = HasActivity,
		AlternateMonth = 0x10000,
		DayInDisplayedButNotViewedMonth = 0x20000,
	}

	// A role of an application style. No style library is loaded, so a role sets no appearance or border.
	public class UIRole
	{
		public UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Default; } }

		public bool HasAppearance(RoleState state)
		{
			return false;
		}

		public void ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags, RoleState state)
		{
		}
	}

	public class UIRoleDefinition
	{
		private string name;
		private string baseName;
		private RoleState states;
		private SupportedRoleProperties supportedProperties;

		public UIRoleDefinition(string name, string baseName, RoleState states, SupportedRoleProperties supportedProperties)
		{
			this.name = name;
			this.baseName = baseName;
			this.states = states;
			this.supportedProperties = supportedProperties;
		}
	}

	public class AppStylePropertyConverter : TypeConverter
	{
	}

	public class AppStyleProperty
	{
		private string name;
		private Type type;
		private AppStylePropertyConverter converter;
		private object defaultValue;
		private ValueConstraint constraint;
		private string description;

		public AppStyleProperty(string name, Type type, AppStylePropertyConverter converter)
		{
			this.name = name;
			this.type = type;
			this.converter = converter;
		}

		public object DefaultValue { get { return this.defaultValue; } set { this.defaultValue = value; } }
		public ValueConstraint Constraint { get { return this.constraint; } set { this.constraint = value; } }
		public string Description { get { return this.description; } set { this.description = value; } }
	}

	public class ComponentRoleDefinition
	{
		private string name;
		private Type componentType;
		private string[] relatedRoles;
		private AppStyleProperty[] customProperties;
		private Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties supportedProperties;

		public ComponentRoleDefinition(string name, Type componentType)
		{
			this.name = name;
			this.componentType = componentType;
		}

		public const string AllEditors = "*";

		public string EditorType;
		public bool UsesScrollbars;
		public bool UsesToolTips;
		public string[] RelatedRoles { get { return this.relatedRoles; } set { this.relatedRoles = value; } }
		public AppStyleProperty[] CustomProperties { get { return this.customProperties; } set { this.customProperties = value; } }
		public Infragistics.Win.AppStyling.Definitions.SupportedComponentProperties SupportedProperties { get { return this.supportedProperties; } set { this.supportedProperties = value; } }
	}

	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();

		public abstract ComponentRoleDefinition[] GetComponents();
	}

	public static partial class StyleUtilities
	{
		// The display style the role's view style gives; with no style loaded, the default.
		public static EmbeddableElementDisplayStyle ViewStyleToEditorDisplayStyle(ComponentRole role)
		{
			return EmbeddableElementDisplayStyle.Default;
		}

		// Passes the app-styling settings on to every stylable child control except those named in dontSync.
		public static void SynchronizeComponentRoleSettingsOnChildren(Control parent, bool useAppStyling, string styleSetName, bool recursive, string styleLibraryName, Control[] dontSync)
		{
			foreach (Control child in parent.Controls)
			{
				if (dontSync != null && Array.IndexOf(dontSync, child) >= 0)
					continue;
				ISupportAppStyling stylable = child as ISupportAppStyling;
				if (stylable != null)
				{
					stylable.ComponentRole.Enabled = useAppStyling;
					stylable.ComponentRole.StyleSetName = styleSetName;
					stylable.ComponentRole.StyleLibraryName = styleLibraryName;
				}
				if (recursive)
					SynchronizeComponentRoleSettingsOnChildren(child, useAppStyling, styleSetName, recursive, styleLibraryName, dontSync);
			}
		}
	}
}

namespace Infragistics.Win.AppStyling.Definitions
{
	[Flags]
	public enum SupportedComponentProperties
	{
		None = 0,
		CustomProperties = 0x1,
		Appearance = 0x2,
		BorderStyle = 0x4,
		UseOsThemes = 0x8,
		ViewStyle = 0x10,
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
}
