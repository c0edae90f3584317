// UltraWinEditors' own missing StyleUtils (like UltraWinSpellChecker's): app-styling look-ups for the editor controls. The roles and cached
// properties come through the control's ComponentRole.
using System;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	internal sealed class StyleUtils
	{
		internal enum ComponentType
		{
			UltraTextEditor,
			UltraCalculatorDropDown,
			UltraCheckEditor,
			UltraColorPicker,
			UltraComboEditor,
			UltraNumericEditor,
			UltraOptionSet,
			UltraPictureBox,
			UltraTimeSpanEditor,
			UltraTimeZoneEditor,
			UltraTrackBar,
		}

		// Each component's main role bears the component's name.
		internal enum Role
		{
			UltraTextEditor,
			UltraCalculatorDropDown,
			UltraCheckEditor,
			UltraColorPicker,
			UltraComboEditor,
			UltraNumericEditor,
			UltraOptionSet,
			UltraPictureBox,
			UltraTimeSpanEditor,
			UltraTimeZoneEditor,
			UltraTrackBar,
		}

		internal enum CachedProperty
		{
			CheckBoxGlyphInfo,
			DisplayStyle,
			GlyphStyle,
			ImageTransparentColor,
			RadioButtonGlyphInfo,
			LastValue = RadioButtonGlyphInfo,
		}

		private StyleUtils() { }

		private static ComponentRole RoleOf(Control control)
		{
			ISupportAppStyling stylable = control as ISupportAppStyling;
			return stylable == null ? null : stylable.ComponentRole;
		}

		private static ComponentRole GetComponentRole(Control control)
		{
			ComponentRole role = RoleOf(control);
			if (role != null && role.PropertiesCacheCount == 0)
				role.PropertiesCacheCount = (int)CachedProperty.LastValue + 1;
			return role;
		}

		internal static ResolutionOrderInfo GetResolutionOrder(Control control)
		{
			ComponentRole role = RoleOf(control);
			return role == null ? new ResolutionOrderInfo(false, true, false) : role.GetResolutionOrderInfo();
		}

		internal static UIRole GetMainRole(Control control)
		{
			WinEditorsControlRole role = RoleOf(control) as WinEditorsControlRole;
			return role == null ? null : GetRole(role, GetMainRole(role.ComponentType));
		}

		internal static UIRole GetRole(Control control, Role role)
		{
			return GetRole(RoleOf(control), role);
		}

		internal static UIRole GetRole(ComponentRole componentRole, Role role)
		{
			return componentRole == null ? null : componentRole.GetRole(role.ToString());
		}

		internal static Role GetMainRole(ComponentType componentType)
		{
			return (Role)Enum.Parse(typeof(Role), componentType.ToString());
		}

		internal static bool GetCachedPropertyVal(Control control, CachedProperty prop, out object val)
		{
			ComponentRole role = GetComponentRole(control);
			val = null;
			return role != null && role.GetCachedProperty((int)prop, ref val);
		}

		internal static object CachePropertyValue(Control control, CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			return CachePropertyValue(control, prop, null, controlVal, defVal, resolveVal);
		}

		internal static object CachePropertyValue(Control control, CachedProperty prop, object styleVal, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole role = GetComponentRole(control);
			if (role == null)
				return object.Equals(controlVal, defVal) ? resolveVal : controlVal;
			return role.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
		}

		internal static void DirtyCachedPropertyVals(Control control)
		{
			ComponentRole role = RoleOf(control);
			if (role != null)
				role.ClearCachedPropertyValues();
		}

		// The hot-tracking role state applies while the mouse is over the control.
		internal static bool IsHottracking(Control control)
		{
			return control.ClientRectangle.Contains(control.PointToClient(Control.MousePosition));
		}

		internal static UIElementBorderStyle GetResolvedBorderStyle(Control control, UIRole role, UIElementBorderStyle borderStyle, UIElementBorderStyle defaultStyle)
		{
			return borderStyle != UIElementBorderStyle.Default ? borderStyle : defaultStyle;
		}

		internal static UIElementButtonStyle GetResolvedButtonStyle(Control control, UIRole role, UIElementButtonStyle buttonStyle, UIElementButtonStyle defaultStyle)
		{
			return buttonStyle != UIElementButtonStyle.Default ? buttonStyle : defaultStyle;
		}
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	// The component role of an editor control; its role names are the component type's.
	internal class WinEditorsControlRole : ComponentRole
	{
		private StyleUtils.ComponentType componentType;

		internal WinEditorsControlRole(object component, StyleUtils.ComponentType componentType) : base(component, componentType.ToString())
		{
			this.componentType = componentType;
		}

		internal StyleUtils.ComponentType ComponentType { get { return this.componentType; } }

		protected override string[] GetRoleNames()
		{
			return new string[] { this.componentType.ToString() };
		}
	}
}
