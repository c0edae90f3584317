// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) enums and delegates the UltraWinSchedule fragments name; the constants are the ones their files use.

using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// This stub enum declares no members, so only its default value of zero exists, unlike the
	/// library enum, which defines named operators.
	/// </summary>
	public enum RelationalOperator
	{

	}

}

namespace Infragistics.Win
{
	public enum AppearanceResolutionPhase
	{
		Active,
		General,
		Final,
		HotTracking,
		Control,
		EditMode,
		Selected,
		Pressed,
		ControlRoleBeforeAppRole,
		ControlRoleAfterAppRole,
		AppRoleBeforeControlRole,
		AppRoleAlways,
		AppRoleAfterControlRole,
		ControlRoleAlways,
	}

	public enum BreakStyleForPrinting
	{
		Default,
	}

	public enum ColorRenderMode
	{
		Default,
		GrayScale,
		Monochrome,
	}

	[Flags]
	public enum Corners
	{
		None = 0,
		All = 1,
		TopLeft = 2,
		TopRight = 4,
		BottomLeft = 8,
		BottomRight = 16,
		UpperLeft = 32,
		LowerLeft = 64,
		UpperRight = 128,
		LowerRight = 256,
	}

	[Flags]
	public enum LookObjects
	{
		None = 0,
		YearLooks = 1,
		WeekLooks = 2,
		MonthLooks = 4,
		DayLooks = 8,
	}

	public enum ResizeDirection
	{
		Undefined,
		Right,
		Left,
	}

	public enum ResizeMode
	{
		SizeToCalendar,
		BaseOnControlSize,
		UseMonthDimensions,
	}

	public enum RowSelectorHeaderStyle
	{
		Default,
		ColumnChooserButton,
		ColumnChooserButtonFixedSize,
		SeparateElement,
		None,
		ExtendFirstColumn,
	}

	public enum SaveSettingsFormat
	{
		Binary,
		Xml,
		Soap,
	}

	public enum ShowEditorButtons
	{
		EditModeOnly,
		OnActiveTimeSlotWhenNotInEditMode,
	}

	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Shift = 1,
		Ctrl = 2,
		Alt = 4,
		CtrlShift = Ctrl | Shift,
		AltShift = Alt | Shift,
		ShiftAlt = AltShift,
		AltCtrl = Alt | Ctrl,
		All = Shift | Ctrl | Alt,
	}

	/// <summary>
	/// This stub enum declares no members, so only its default value of zero exists, unlike the
	/// library enum, which defines named spin button types.
	/// </summary>
	public enum SpinButtonTypes
	{

	}

	[Flags]
	public enum SupportedRoleProperties
	{
		None = 0,
		Image = 1,
		ImageBackground = 2,
		Appearance = 4,
		FontData = 8,
	}

	public enum TaskDependencyType
	{
		FinishToStart,
		FinishToFinish,
		StartToStart,
		StartToFinish,
		// The default type TaskDependenciesCollection gives a dependency: the successor starts when its predecessor finishes.
		FinishStart = FinishToStart,
	}

	public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);

	public enum UIElementShadowPosition
	{
		BottomAndRightEdge,
		BottomEdge,
		RightEdge,
	}

	public enum UltraTimelineViewAction
	{
		EnterEditMode,
		FirstVisibleOwner,
		LastVisibleOwner,
		PreviousVisibleOwner,
		NextVisibleOwner,
		PageDown,
		PageUp,
		SelectDateTimeRangeFirst,
		SelectDateTimeRangeLast,
		SelectDateTimeRangePrevious,
		SelectDateTimeRangePreviousFromActivity,
		SelectDateTimeRangeNextFromActivity,
		SelectDateTimeRangeNext,
		ExtendSelectedDateTimeRangeBackward,
		ExtendSelectedDateTimeRangeForward,
		AutoCreateAppointment,
		LaunchAppointmentDialog,
		ExitEditModeSave,
		ExitEditModeCancel,
		DeleteSelectedAppointments,
		SelectNextActivity,
		SelectPreviousActivity,
		SelectFirstActivity,
		SelectLastActivity,
		ScrollHorizontalForward,
		ScrollHorizontalBackward,
		ScrollVerticalUp,
		ScrollVerticalDown,
		ClearSelectedDateTimeRange,
	}

}

namespace Infragistics.Win.UIActionNotification
{
	public enum UIAction
	{
		None,
		User,
		Code,
		AppointmentDrag,
		MouseClick,
		MouseActivation,
		CodeExecution,
		Unspecified,
		Unknown,
		ScrollCompleted,
		ScrollByMousePan,
		ScrollByDragging,
		ScrollByMouseWheel,
		WheelScroll,
		ScrollBox,
		Selection,
		DisallowCancel,
		ElementResizingStart,
		ElementResizing,
		ElementResizingEnd,
		Mouse,
		CalendarAppointment,
		ResizingBegin,
		ResizingCanceled,
		Resizing,
		ResizingEnd,
		KeyboardControlPressed,
		AccessibilityClick,
		Initialize,
		Cancel,
		MouseMove,
		MouseUp,
		DoubleClick,
		MouseDown,
		CaptureLost,
		Click,
		DefaultAction,
		OnMouseWheel,
		KeyDown,
		MouseDrag,
		TaskDragScroll,
		Automation,
	}
}

namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollBarViewStyle
	{
		Default,
		Standard,
		Office2007,
	}
}

namespace Infragistics.Win
{
	public enum GdiDrawStringFlags
	{
		UseGDITextRenderer,
		UseGDIPlusTextRenderer,
		MeasureTrailingSpaces,
		DisableFontFallback,
		IsPrinting,
		UseGdi,
		UseGdiPlus,
	}

	public enum GradientStyle
	{
		Default,
		None,
		Vertical,
		GlassTop50,
		Horizontal,
		GlassLeft50,
		VerticalMirror,
		DiagonalForward,
	}

	public enum Office2007ColorScheme
	{
		Black,
		Silver,
		Blue,
	}


	public enum TextPlacement
	{
		BelowImage,
	}

	public enum TextRenderingMode
	{
		GDI,
		GDIPlus,
	}

	public enum TextTrimming
	{
		Default,
		Word,
		EllipsisCharacter,
		Character,
	}

}

namespace Infragistics.Win.AppStyling
{
	public enum ResolutionOrder
	{
		StyleThenControl,
		ControlOnly,
		ControlThenStyle,
		ApplicationThenControl,
	}
}

namespace Infragistics.Win.AppStyling.Runtime
{
	public enum ApplyAppStyling
	{
		No,
		OnSpecifiedRoles,
		UseDefaultStyleSet,
		Disabled,
	}
}

namespace Infragistics.Win
{
	public enum AppearanceHolderType
	{
		Control,
		ColumnHeader,
		OwnerHeader,
		NonWorkingHour,
		SelectedDateTimeRange,
		WorkingHour,
		ActiveOwnerHeader,
	}

	// The pens of one paint, made once for each kind and colour.
	public class DrawCache : IDisposable
	{
		public enum PenType
		{
			Normal,
			Alpha,
			Border3DPen,
			ColorPen,
			DarkColor,
			ElementBorders,
			LightColor,
			LineColor,
			RegularColored,
			SystemColors_ControlDark,
			SystemColors_ControlDarkDark,
			SystemPen,
			Border,
		}

		private System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<PenType, System.Drawing.Color>, System.Drawing.Pen> pens = new System.Collections.Generic.Dictionary<System.Collections.Generic.KeyValuePair<PenType, System.Drawing.Color>, System.Drawing.Pen>();

		public System.Drawing.Pen GetPen(PenType penType, System.Drawing.Color color)
		{
			System.Collections.Generic.KeyValuePair<PenType, System.Drawing.Color> key = new System.Collections.Generic.KeyValuePair<PenType, System.Drawing.Color>(penType, color);
			System.Drawing.Pen pen;
			if (!this.pens.TryGetValue(key, out pen))
				this.pens[key] = pen = new System.Drawing.Pen(color);
			return pen;
		}

		public void Dispose()
		{
			foreach (System.Drawing.Pen pen in this.pens.Values)
				pen.Dispose();
			this.pens.Clear();
		}
	}

	public enum TextFlowDirection
	{
		Horizontal,
		Vertical,
	}

	public enum ToolTipBorderStyle
	{
		Solid,
	}

	public enum ToolTipDisplayStyle
	{
		Default,
		Office2007,
		Standard,
	}
}
