using System.Collections.Generic;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TaskUI;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGanttView.UIElements
{
	/// <summary>
	/// Bar display settings for one task, resolved from the control's task settings. A field left
	/// null means it has not been resolved yet, and reading its property before Initialize throws.
	/// </summary>
	internal class ResolvedBarSettings
	{
		#region Private Variables

		private int? barHeight = null;
		private int? percentCompleteBarHeight = null;
		private bool? startIndicatorVisible = null;
		private bool? endIndicatorVisible = null;
		private bool? deadlineIndicatorVisible = null;
		private Size? indicatorSize = null;
		private PercentCompleteBarAlignment? percentCompleteBarAlignment = null;

		#endregion Private Variables

		#region Constructor internal

		internal ResolvedBarSettings()
		{
		}

		#endregion Constructor internal

		#region Constructor private

		internal ResolvedBarSettings(Task task,
			UltraGanttView control)
		{
			ResolvedTaskSettings tss = control.GetResolvedTaskSettings(task);

			// Initialize calls the control's task settings again, so the lookup on the line above
			// this call is not needed for the result.
			this.Initialize(task, control);
		}

		#endregion Constructor private

		#region Methods internal

		internal void Initialize(Task task, UltraGanttView control)
		{
			ResolvedTaskSettings tss = control.GetResolvedTaskSettings(task);

			// All cached values are reset to null first, so every field is taken fresh from the
			// task settings. Because of this, the HasValue checks below always pass.
			this.InitializeFrom(null);

			if (tss != null)
			{
				if (this.indicatorSize == null)
					this.indicatorSize = tss.IndicatorSize;

				// A hidden bar is stored with a height of 0, and BarVisible is derived from that
				// height.
				if (this.barHeight == null)
					this.barHeight = tss.BarVisible ? tss.BarHeight : 0;

				if (!this.startIndicatorVisible.HasValue)
					this.startIndicatorVisible = tss.StartIndicatorVisible;

				if (!this.endIndicatorVisible.HasValue)
					this.endIndicatorVisible = tss.EndIndicatorVisible;

				if (!this.deadlineIndicatorVisible.HasValue)
					this.deadlineIndicatorVisible = tss.DeadlineIndicatorVisible;

				// The percent complete bar gets a height only when the task has some progress and
				// the bar is turned on. Otherwise its height is 0.
				if (!this.percentCompleteBarHeight.HasValue)
					this.percentCompleteBarHeight = task.PercentComplete > 0f && tss.PercentCompleteBarVisible
						? tss.PercentCompleteBarHeight : 0;

				if (!this.percentCompleteBarAlignment.HasValue)
					this.percentCompleteBarAlignment = tss.PercentCompleteBarAlignment;
			}
		}

		#endregion Methods internal

		#region Properties public

		/// <summary>
		/// Gets the height of the task bar in pixels.
		/// </summary>
		public int BarHeight { get { return this.barHeight.Value; } }
		/// <summary>
		/// Gets the visibility of the task bar
		/// </summary>
		public bool BarVisible { get { return this.BarHeight > 0; } }
		/// <summary>
		/// Gets the height of the percent complete bar in pixels.
		/// </summary>
		public int PercentCompleteBarHeight { get { return this.percentCompleteBarHeight.Value; } }
		/// <summary>
		/// Gets the visibility of the percent complete bar.
		/// </summary>
		public bool PercentCompleteBarVisible
		{
			get
			{
				int? height = this.percentCompleteBarHeight;
				// A null height counts as not visible, because the default value is 0.
				return height.GetValueOrDefault() > 0 && height.HasValue;
			}
		}

		/// <summary>
		/// Gets the size for the indicators within the task bar.
		/// </summary>
		public Size IndicatorSize { get { return this.indicatorSize.Value; } }

		/// <summary>
		/// Gets the visibility of the start indicator in the task bar.
		/// </summary>
		public bool StartIndicatorVisible { get { return this.startIndicatorVisible.Value; } }

		/// <summary>
		/// Gets the visibility of the end indicator in the task bar.
		/// </summary>
		public bool EndIndicatorVisible { get { return this.endIndicatorVisible.Value; } }

		/// <summary>
		/// Gets the visibility of the deadline indicator in the task bar.
		/// </summary>
		public bool DeadlineIndicatorVisible { get { return (bool)this.deadlineIndicatorVisible; } }

		/// <summary>
		/// Gets the alignment of the percent complete bar.
		/// </summary>
		public PercentCompleteBarAlignment PercentCompleteBarAlignment { get { return this.percentCompleteBarAlignment.Value; } }

		#endregion Properties public

		#region CopyFrom

		/// <summary>
		/// Copies every cached value from source. Passing null clears all of them back to
		/// unresolved.
		/// </summary>
		internal void InitializeFrom(ResolvedBarSettings source)
		{
			this.barHeight = source == null ? null : source.barHeight;
			this.percentCompleteBarHeight = source == null ? null : source.percentCompleteBarHeight;
			this.startIndicatorVisible = source == null ? null : source.startIndicatorVisible;
			this.endIndicatorVisible = source == null ? null : source.endIndicatorVisible;
			this.deadlineIndicatorVisible = source == null ? null : source.deadlineIndicatorVisible;
			this.indicatorSize = source == null ? null : source.indicatorSize;
			this.percentCompleteBarAlignment = source == null ? null : source.percentCompleteBarAlignment;
		}

		#endregion CopyFrom
	}
}
