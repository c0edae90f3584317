// Stand-in for the static helpers of the missing Infragistics.Win core (Utilities, DrawUtility), with the
// members the fragments call.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public enum UIElementButtonState
	{
		Normal,
		Border3DPressed,
	}

	public struct UIElementBorderWidths
	{
		public int Left;
		public int Top;
		public int Right;
		public int Bottom;
	}

	public static class Utilities
	{
		// Full trust is assumed, so a permission may be asserted.
		public static bool CanAssert { get { return true; } }

		public static Control GetParent(Control control)
		{
			return control == null ? null : control.Parent;
		}

		public static bool IsActiveControl(Control control)
		{
			Form form = control.FindForm();
			for (Control active = form != null ? form.ActiveControl : null; active != null; active = (active as ContainerControl) != null ? ((ContainerControl)active).ActiveControl : null)
				if (active == control)
					return true;
			return false;
		}

		// Clamps the selection to the string.
		public static void VerifySelStartAndSelLength(string text, ref int selStart, ref int selLength)
		{
			int length = text == null ? 0 : text.Length;
			selStart = Math.Max(0, Math.Min(selStart, length));
			selLength = Math.Max(0, Math.Min(selLength, length - selStart));
		}

		public static string ReplaceSubString(string text, int start, int length, string replacement)
		{
			VerifySelStartAndSelLength(text, ref start, ref length);
			return (text ?? string.Empty).Remove(start, length).Insert(start, replacement ?? string.Empty);
		}

		// The back colour from the role and the appearance in their resolution order, else the given colour.
		public static Color ResolveControlBackColor(UIRole role, ResolutionOrderInfo order, AppearanceBase appearance, Color backColor)
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.BackColor;
			if (role != null && order.UseStyleBefore)
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			if (appearance != null && order.UseControlInfo)
				appearance.MergeData(ref appData, ref flags);
			if (role != null && order.UseStyleAfter)
				role.ResolveAppearance(ref appData, ref flags, RoleState.Normal);
			return appData.BackColor.IsEmpty ? backColor : appData.BackColor;
		}
	}

	public static class DrawUtility
	{
		public static SizeF MeasureString(Graphics graphics, string text, Font font, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return graphics.MeasureString(text, font);
		}

		public static UIElementBorderWidths CalculateButtonBorderWidths(UIElementButtonStyle buttonStyle, UIElementButtonState state)
		{
			return CalculateBorderWidths(buttonStyle == UIElementButtonStyle.Flat ? UIElementBorderStyle.Solid : UIElementBorderStyle.Inset, Border3DSide.All, null);
		}

		public static UIElementBorderWidths CalculateBorderWidths(UIElementBorderStyle borderStyle, Border3DSide sides, UIElement element)
		{
			int width = borderStyle == UIElementBorderStyle.None ? 0 : borderStyle == UIElementBorderStyle.Inset ? 2 : 1;
			UIElementBorderWidths widths = new UIElementBorderWidths();
			widths.Left = (sides & Border3DSide.Left) != 0 ? width : 0;
			widths.Top = (sides & Border3DSide.Top) != 0 ? width : 0;
			widths.Right = (sides & Border3DSide.Right) != 0 ? width : 0;
			widths.Bottom = (sides & Border3DSide.Bottom) != 0 ? width : 0;
			return widths;
		}
	}
}
