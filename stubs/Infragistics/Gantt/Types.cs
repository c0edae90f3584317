// Stand-in: the UltraWinGanttView property ids and styling roles and the print document property ids its fragments name
// and do not declare, and the few pieces of other Infragistics assemblies only those fragments use (panel, header/footer
// page section, multi-line text editor, default editor owner, expansion indicator), with the members its code calls.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGanttView
{
	public enum GanttViewApplicationStylingRole
	{
		GanttViewControlArea,
		GanttViewVerticalSplitterBar,
		GanttViewTaskBarElement,
		GanttViewSummaryTaskBarElement,
		GanttViewTaskBarText,
		GanttViewSummaryTaskBarText,
		GanttViewMilestoneTaskBarText,
		GanttViewTaskDeadlineIndicator,
		GanttViewSummaryTaskDeadlineIndicator,
		GanttViewMilestoneTaskDeadlineIndicator,
		GanttViewTaskStartIndicator,
		GanttViewSummaryTaskStartIndicator,
		GanttViewTaskEndIndicator,
		GanttViewSummaryTaskEndIndicator,
		GanttViewTaskPercentCompleteBar,
		GanttViewSummaryTaskPercentCompleteBar,
		GanttViewTaskMilestoneIndicator,
		GanttViewTaskDependencyLinkLine,
		GanttViewTaskDependencyLinkArrow,
		GanttViewTaskDependencyLinkArrowLeft,
		GanttViewTaskDependencyLinkArrowRight,
	}

	public enum GanttViewPropertyIds
	{
		None,
		AdditionalIntervals,
		Appearance,
		AutoAddAdditionalInterval,
		AutoSizeGrid,
		AutoSizeTimelineColumns,
		ChartAreaWidth,
		ColumnAutoSizing,
		ColumnHeaderAppearance,
		ColumnSizing,
		ColumnWidth,
		CreationFilter,
		DateTimeFormat,
		DependencyLinkColor,
		DisplayCompleteThrough,
		DisplayDeadline,
		DisplayDependent,
		DisplayDuration,
		DisplayEndDateTime,
		DisplayName,
		DisplayPercentComplete,
		DisplayPredecessor,
		DisplayStartDateTime,
		DisplayTaskDependencyType,
		DisplayTitle,
		DisplayToolTip,
		DrawDependencyLines,
		DrawFilter,
		EndDateTime,
		ExpandAllTasks,
		GanttView,
		GridAreaWidth,
		GridSettings,
		MinimumColumnResizeWidth,
		MinimumTaskWidth,
		NonWorkingHourAppearance,
		PrimaryInterval,
		PrintXColumnsOnEveryPage,
		StartDateTime,
		TaskDragIncrement,
		TaskPositioning,
		Title,
		ToolTipSettings,
		ToolTipSettingsDeadline,
		ToolTipSettingsMilestone,
		ToolTipSettingsPercentComplete,
		ToolTipSettingsSummary,
		ToolTipSettingsTaskDependency,
		WorkingHourAppearance,
	}
}

namespace Infragistics.Win.UltraWinSchedule.TaskUI
{
	public enum TaskDialogPage
	{
		General,
		Predecessors,
		Resources,
		Advanced,
		Notes,
	}
}

namespace Infragistics.Win.Misc
{
	public class UltraPanel : Panel
	{
		private Panel clientArea = new Panel();
		private UIElementBorderStyle borderStyle;

		public UltraPanel()
		{
			this.clientArea.Dock = DockStyle.Fill;
			this.Controls.Add(this.clientArea);
		}

		public Panel ClientArea { get { return this.clientArea; } }

		/// <summary>
		/// The stub only stores this value and nothing draws it, while the library's panel paints
		/// that border around its client area.
		/// </summary>
		public new UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
	}
}

namespace Infragistics.Win.Printing
{
	public enum UltraPrintDocumentPropertyIds
	{
		CellReferenceCiteTexes,
		Footer,
		FooterAppearance,
		Header,
		HeaderAppearance,
		PageBodyAppearance,
	}

	public class HeaderFooterPageSection
	{
		private UltraPrintDocument printDocument;
		private bool isHeader;

		public HeaderFooterPageSection(UltraPrintDocument printDocument, bool isHeader)
		{
			this.printDocument = printDocument;
			this.isHeader = isHeader;
		}
	}
}

namespace Infragistics.Win.Design
{
	public class MultiLineTextEditor : System.Drawing.Design.UITypeEditor
	{
	}
}

namespace Infragistics.Win.UltraWinEditors
{
	public class DefaultEditorOwner : EmbeddableEditorOwnerBase
	{
	}
}

namespace Infragistics.Win
{
	public class ExpansionIndicatorUIElement : UIElement
	{
		public ExpansionIndicatorUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>
		/// This stub always reports closed and its Toggle does nothing, so a click only repaints,
		/// while the library's indicator opens and closes.
		/// </summary>
		public virtual bool IsOpen { get { return false; } }

		protected virtual void Toggle()
		{
		}

		protected override void OnClick()
		{
			this.Toggle();
			this.Invalidate(false);
		}
	}
}
