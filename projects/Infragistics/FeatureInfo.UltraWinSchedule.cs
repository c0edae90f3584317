/*
 * Declares internal string constants that name product versions and feature identifiers, with no
 * methods and no state. The constants run in groups: each group opens with a Version_ constant
 * holding a dotted major.minor string, such as "9.2", followed by the FeatureName_ and
 * SubFeatureName_ constants listed under it. That grouping exists only through declaration order,
 * since no constant refers to another. Code that needs the version of a feature has to pick the
 * matching Version_ constant itself.
 */
namespace Infragistics
{
	internal static class FeatureInfo
	{
		/// <summary>
		/// Versions appear in ascending order from 9.2 to 13.1. Each value is a string, so ordering
		/// them as text would not put "10.1" after "9.2", because the character '1' sorts before
		/// '9'.
		/// </summary>
		internal const string Version_9_2 = "9.2";
		internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
		internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
		internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
		internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
		internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
		internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";

		internal const string Version_10_1 = "10.1";
		internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
		internal const string FeatureName_UltraGanttView = "UltraGanttView";
		internal const string FeatureName_UltraSplitter = "UltraSplitter";
		internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
		internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
		/// <summary>
		/// A sub-feature value is a short name such as "TaskSettings" that does not repeat its
		/// parent feature. Only the identifier prefix SubFeatureName_UltraGanttView_ ties it to
		/// UltraGanttView, and the value alone doesn't name the parent.
		/// </summary>
		internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";

		internal const string Version_10_2 = "10.2";
		/// <summary>
		/// Unlike the earlier values, this value carries its owning control as a prefix joined by
		/// an underscore, so the style of the values varies from one group to the next.
		/// </summary>
		internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
		internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";
		internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
		internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";

		internal const string Version_10_3 = "10.3";
		internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
		internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
		internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";

		internal const string Version_11_1 = "11.1";
		internal const string FeatureName_IGWord = "IGWord";
		internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
		internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
		internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
		internal const string FeatureName_IGWordDOM = "IGWordDOM";

		internal const string Version_11_2 = "11.2";
		/// <summary>
		/// From this group on, several values contain spaces, for example "WinGrid Asynchronous
		/// Exporting". A value therefore can't be rebuilt from its identifier, and callers that
		/// match on these strings need the exact text, spaces included.
		/// </summary>
		internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
		internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
		internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
		internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";
		internal const string FeatureName_IGGrammar = "IGGrammar";
		internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

		internal const string Version_12_1 = "12.1";
		internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
		internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
		internal const string FeatureName_ExcelTables = "ExcelTables";
		internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
		internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
		internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
		internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";

		internal const string Version_12_2 = "12.2";
		internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";

		internal const string Version_13_1 = "13.1";
		/// <summary>
		/// Touch Support is followed by two sub-features whose identifiers carry the TouchSupport
		/// prefix. The word Windows in the first identifier does not appear in its value, "Touch
		/// Friendly Metrics".
		/// </summary>
		internal const string FeatureName_TouchSupport = "Touch Support";
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";
		internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
		internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
		internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
		internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
		internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
	}
}
