/*
 * Holds the release and feature names as internal string constants. Each Version_ constant is a
 * major.minor release string, and the FeatureName_ and SubFeatureName_ constants after it, inside
 * that version's region, name what was added in that release. The class has no other members and
 * no data links a feature to its version, so that grouping comes only from declaration order and
 * the regions.
 */
namespace Infragistics
{
    /// <summary>
    /// Being static, the class cannot be instantiated. Because every member is const, each value is
    /// compiled into the code that reads it, so a changed value only reaches code that is
    /// recompiled.
    /// </summary>
    internal static class FeatureInfo
    {
        #region versions
        // NOTE: The FeatureName_* constants should not be changed once you enter the Version_### versions.		
        internal const string Version_9_2 = "9.2";

        #region version 9.2 features
        /// <summary>
        /// In this block each value repeats the constant name after its prefix. Later blocks do not
        /// always do this, so the value text, not the identifier, is what any comparison sees.
        /// </summary>
        internal const string FeatureName_ColumnMovingIndicators = "ColumnMovingIndicators";
        internal const string FeatureName_ControlContainerEditor = "ControlContainerEditor";
        internal const string FeatureName_RowSelectorStateSpecificImages = "RowSelectorStateSpecificImages";
        internal const string FeatureName_UltraTilePanel = "UltraTilePanel";
        internal const string FeatureName_UltraTimeLineView = "UltraTimeLineView";
        internal const string FeatureName_CellActiveAppearance = "CellActiveAppearance";
        #endregion // version 9.2 features

        /// <summary>
        /// Version values are plain major-dot-minor strings, so ordering them as text puts "10.1"
        /// before "9.2", because the character '1' sorts before '9'.
        /// </summary>
        internal const string Version_10_1 = "10.1";

        #region version 10.1 features
        internal const string FeatureName_AutoSuggestFilterMode = "AutoSuggestFilterMode";
        internal const string FeatureName_UltraGanttView = "UltraGanttView";
        internal const string FeatureName_UltraSplitter = "UltraSplitter";
        internal const string FeatureName_ActivityIndicator = "ActivityIndicator";
        internal const string FeatureName_UltraMessageBox = "UltraMessageBox";
        #endregion // version 10.1 features

        #region Version_10_1 - subfeatures
        /// <summary>
        /// The value carries only the sub-feature's own word, without the parent feature name, so
        /// the parent is known only from the constant name's prefix.
        /// </summary>
        internal const string SubFeatureName_UltraGanttView_TaskSettings = "TaskSettings";
        #endregion // Version_10_1 - subfeatures

        internal const string Version_10_2 = "10.2";

        #region version 10.2 features
        /// <summary>
        /// Here the parent name and the part are joined by an underscore inside the value itself,
        /// unlike the sub-feature constants, which leave the parent name out.
        /// </summary>
        internal const string FeatureName_UltraGanttView_TaskWorkingHourMode = "UltraGanttView_TaskWorkingHourMode";
        internal const string FeatureName_UltraFormManager = "UltraGridWordWriter";
        internal const string FeatureName_RuntimeDialogRestyling = "RuntimeDialogRestyling";
        internal const string FeatureName_TimeSpanEditor = "TimeSpanEditor";
        #endregion // version 10.2 features

        internal const string Version_10_3 = "10.3";

        #region version 10.3 features
        internal const string FeatureName_Office2010BackStage = "Office2010BackStage";
        internal const string FeatureName_Editors_WindowsMessages = "Editors_WindowsMessages";
        internal const string FeatureName_Office2010Ribbon = "Office2010Ribbon";
        #endregion // version 10.3 features

        internal const string Version_11_1 = "11.1";

        #region version 11.1 features
        internal const string FeatureName_IGWord = "IGWord";
        internal const string FeatureName_WinGridWordWriter = "WinGridWordWriter";
        internal const string FeatureName_RibbonCustomizaton = "RibbonCustomization";
        internal const string FeatureName_FormattedTextWordWriter = "FormattedTextWordWriter";
        internal const string FeatureName_IGWordDOM = "IGWordDOM";
        #endregion // version 11.1 features

        #region Version_11_2

        // 11.2 New Features
        internal const string Version_11_2 = "11.2";
        /// <summary>
        /// Several values from here on contain spaces, like this one, while others in the same
        /// block are run-together words, so the exact text, spaces included, must be matched.
        /// </summary>
        internal const string FeatureName_WinGridAsynchronousExporting = "WinGrid Asynchronous Exporting";
        internal const string FeatureName_ExcelAdditions = "ExcelAdditions";
        internal const string FeatureName_GanttViewCustomColumns = "GanttView Custom Columns";
        internal const string FeatureName_ExcelShapesSupport = "ExcelShapesSupport";

        // 11.2 New Sub-Features        
        internal const string SubFeatureName_GanttViewCustomColumns_Sorting = "GanttView Custom Columns Sorting";

        /// <summary>
        /// Although declared after the sub-feature constant, this feature still lies inside the
        /// 11.2 region, so it belongs with version 11.2.
        /// </summary>
        internal const string FeatureName_IGGrammar = "IGGrammar";
        #endregion // Version_11_2

        #region Version_12_1

        // 12.1 New Features
        internal const string Version_12_1 = "12.1";
        /// <summary>
        /// The value spells out UltraGanttView while the identifier says GanttView, so the two do
        /// not share the same text.
        /// </summary>
        internal const string FeatureName_GanttViewPrinting = "UltraGanttView Printing";
        internal const string FeatureName_WinGridExternalSummaryCalculations = "WinGrid External Summary Calculations";
        internal const string FeatureName_ExcelTables = "ExcelTables";
        internal const string FeatureName_ExcelCellFormats = "ExcelCellFormats";
        internal const string FeatureName_ExcelGetCellByName = "ExcelGetCellByName";
        internal const string FeatureName_WinGridEmptyMessage = "WinGrid Empty Message";
        internal const string FeatureName_WinGridExternalFiltering = "WinGrid External Filtering";
        #endregion // Version_12_1

        #region Version_12_2

        // 12.2 New Features
        internal const string Version_12_2 = "12.2";
        internal const string FeatureName_SetScrollBarHeightAndWidthImplementation = "Set ScrollBar Height and Width Implementation";
        #endregion // Version_12_2                    

        #region Version_13_1

        // 13.1 New Features
        internal const string Version_13_1 = "13.1";
        internal const string FeatureName_TouchSupport = "Touch Support";
        internal const string FeatureName_WinGridGroupByRowHotTracking = "WinGrid GroupByRow HotTracking";
        internal const string FeatureName_WinGridEmptyRowAlternateAppearance = "WinGrid EmptyRow Alternate Appearance";
		internal const string FeatureName_GanttView_TimelineTaskPositioning = "GanttView_TimelineTaskPositioning";
		
		// 13.1 New Features
		internal const string FeatureName_DayView_ScrollableAllDayEventArea = "DayView_ScrollableAllDayEventArea";
		/// <summary>
		/// The repeated 13.1 heading above does not start a new group. The constants through the
		/// end of this region still belong to Version_13_1.
		/// </summary>
		internal const string FeatureName_DesktopAlertOpenWindows = "DesktopAlert Open Windows";
        internal const string FeatureName_WinGrid_DataErrorInfo = "WinGrid_DataErrorInfo";
        internal const string FeatureName_ValueList_AutoSuggestHighlightAppearance = "ValueList_AutoSuggestHighlightAppearance";
        internal const string FeatureName_Label_AutoEllipsis = "Label AutoEllipsis";
		#endregion // Version_13_1

		#region Version_13_1 - subfeatures
		/// <summary>
		/// The value drops the Windows word from the constant name and, like Panning below, has no
		/// Touch Support prefix, so only the identifier ties these sub-features to their parent.
		/// </summary>
		internal const string SubFeatureName_TouchSupport_WindowsTouchFriendlyMetrics = "Touch Friendly Metrics";
		internal const string SubFeatureName_TouchSupport_Panning = "Panning";
		#endregion // Version_13_1 - subfeatures
		#endregion // versions
	}
}
