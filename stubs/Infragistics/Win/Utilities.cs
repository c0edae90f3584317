// Stand-in for the static helpers of the missing Infragistics.Win core (Utilities, DrawUtility), with the
// members the fragments call.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		Border3DPressed = 0x1,
		ButtonPressed = 0x2,
		ButtonPressedSelected = 0x4,
		MouseDown = 0x8,
		MouseOver = 0x10,
		Hot = MouseOver,
		MouseDownAndOver = MouseDown | MouseOver,
		Active = 0x20,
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
		// Stable merge sort of the list by the comparer: items that compare equal keep their order.
		public static void SortMerge(System.Collections.IList list, System.Collections.IComparer comparer)
		{
			object[] items = new object[list.Count];
			list.CopyTo(items, 0);
			System.Collections.Generic.List<object> sorted = new System.Collections.Generic.List<object>(items);
			SortMergeGeneric(sorted, System.Collections.Generic.Comparer<object>.Create(comparer.Compare));
			for (int i = 0; i < sorted.Count; i++)
				list[i] = sorted[i];
		}

		public static void SortMergeGeneric<T>(System.Collections.Generic.List<T> list, System.Collections.Generic.IComparer<T> comparer)
		{
			T[] sorted = System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(list, item => item, comparer));
			list.Clear();
			list.AddRange(sorted);
		}

		// Orders two values: null and DBNull first, strings by text (ignoring case when asked, or compared as text
		// when both are to be), others by their own order.
		public static int DefaultCompare(object x, object y, bool ignoreCase, bool compareAsText)
		{
			bool xNull = x == null || x is DBNull, yNull = y == null || y is DBNull;
			if (xNull || yNull)
				return xNull == yNull ? 0 : xNull ? -1 : 1;
			if (compareAsText || x is string || x.GetType() != y.GetType() || !(x is IComparable))
				return string.Compare(x.ToString(), y.ToString(), ignoreCase, System.Globalization.CultureInfo.CurrentCulture);
			return ((IComparable)x).CompareTo(y);
		}

		public static bool IsHighContrast { get { return SystemInformation.HighContrast; } }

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

	public static partial class DrawUtility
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
