// Stand-in for the core (Infragistics.Win, Infragistics.Shared and sibling assemblies) enums and delegates part 004 names; the constants are the ones its files use.

using System;

namespace Infragistics.Shared
{
	public enum RelationalOperator
	{

	}

}

namespace Infragistics.Win
{
	[Flags]
	public enum AppearanceResolutionPhase
	{
		Active = 1,
		General = 2,
		Final = 4,
		HotTracking = 8,
		Control = 16,
		EditMode = 32,
		Selected = 64,
		Pressed = 128,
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

	public enum EmbeddableClickEventArgs
	{
		EmbeddableElementType,
	}

	[Flags]
	public enum LookObjects
	{
		None = 0,
		YearLooks = 1,
		WeekLooks = 2,
		MonthLooks = 4,
	}

	public enum ResizeDirection
	{
		Undefined,
		Right,
		Left,
	}

	[Flags]
	public enum ResizeMode
	{
		SizeToCalendar = 1,
		BaseOnControlSize = 2,
		UseMonthDimensions = 4,
	}

	public enum RowSelectorHeaderStyle
	{
		Default,
		ColumnChooserButton,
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

	[Flags]
	public enum TaskDependencyType
	{
		FinishToStart = 1,
		FinishToFinish = 2,
		StartToStart = 4,
		StartToFinish = 8,
		FinishStart = 16,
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

	[Flags]
	public enum ViewStyle
	{
		Default = 1,
		None = 0,
		Office2003 = 2,
		VisualStudio2005 = 4,
		Office2007 = 8,
		Standard = 16,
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
		None,
		Vertical,
		GlassTop50,
		Horizontal,
		GlassLeft50,
		VerticalMirror,
	}

	public enum NotifyId
	{
		StringOwnerKey,
		Reset,
		Owner,
		Key,
		Parentable_NewParentWithPendingChanges,
	}

	public enum Office2007ColorScheme
	{
		Black,
		Silver,
		Blue,
	}

	public delegate void PropChangeNotifyHandler(object sender, EventArgs e);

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
		Word,
		EllipsisCharacter,
		Character,
	}

	public enum ThemedEdit
	{
		EditState,
	}

	public enum UltraWinTabs
	{
		TabOrientation,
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

namespace Infragistics.Win.Misc
{
	public enum GroupBoxHeaderPosition
	{
		TopOnBorder,
	}

	public enum GroupBoxViewStyle
	{
		Office2003,
		Office2007,
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void BeforeToolDropdownEventHandler(object sender, EventArgs e);

	public enum DockedPosition
	{
		Left,
		Right,
		Top,
		Bottom,
	}

	public enum GrabHandleStyle
	{
		None,
	}

	public delegate void ToolClickEventHandler(object sender, EventArgs e);

	public enum ToolDisplayStyle
	{
		ImageAndText,
	}

	public enum ToolbarStyle
	{
		Office2003,
	}
}
