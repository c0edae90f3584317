/*
 * Resolves the effective display and editing settings of one gantt task by checking layered
 * sources in a fixed order: the task's own timeline and task settings, Enabled and ReadOnly
 * inherited from its parent tasks, then the control-level timeline, task and grid settings, and
 * finally built-in defaults. Settings objects are mostly reached through their ShouldSerialize
 * tests, so a level left unset passes the question on to the next one. Bar appearance properties
 * pick summary, milestone or normal bar settings through GetBarSettings. Editing properties and
 * GetCellActivation combine explicit allow flags with the Enabled and ReadOnly values that
 * GetEnabledState collects up the parent chain. Those inherited flags and the default date format
 * are cached on the instance.
 */
using System;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGanttView.UIElements;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinSchedule.TaskUI;

namespace Infragistics.Win.UltraWinGanttView 
{
	/// <summary>
	/// NOTE: You generally do not have to use this class directly. 
	/// It is used resolve the values of the <see cref="GanttView"/>, <see cref="Task"/>, and <see cref="TaskUI.Taskbar"/> at runtime.
	/// </summary>
	public class ResolvedTaskSettings
	{
		/// <summary>
		/// The control whose timeline, task and grid settings act as the fallback level after the
		/// task's own settings.
		/// </summary>
		private UltraGanttView ganttView;
		/// <summary>
		/// The task being resolved; most getters read it directly without a null check, so it must
		/// be set for them to work.
		/// </summary>
		private Task task;
		/// <summary>
		/// Holds the culture-derived default bar text format once it has been computed, and is then
		/// reused for every later read.
		/// </summary>
		private string cachedDefaultBarTextDateTimeFormat;

		/// <summary>
		/// Only stores both references and does no validation or caching, so creating an instance
		/// is cheap and all resolution happens lazily in the getters.
		/// </summary>
		internal ResolvedTaskSettings( UltraGanttView ganttView, Task task )
		{
			this.ganttView	= ganttView;
			this.task		= task;
		}

		#region Resolved Properties

		/// <summary>
		/// Gets a value that indicates whether the deadline can be changed by users.
		/// </summary>
		public bool AllowDragDeadline
		{
			// Precedence: task timeline drag actions, then the task's own AllowEditDeadline, then
			// inherited Enabled/ReadOnly, then control timeline drag actions, then control
			// AllowEditDeadline, then control Enabled/ReadOnly, and finally true. Unlike the other
			// drag properties, summaries are not excluded here.
			get
			{
				// get resolved settings
				BarDragActions barDragActions;

				if ( null != this.Task_TimelineSettings )
				{
					// A non-Default flags value decides the answer outright, even when the
					// Deadline bit is clear, so setting any drag action at task level turns off
					// every action not listed.
					barDragActions = this.Task_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.Deadline ) != 0 );
				}

				DefaultableBoolean allowEdit; 

				if ( null != this.Task_TaskSettings )
				{
					allowEdit = this.Task_TaskSettings.AllowEditDeadline;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
				}

				DefaultableBoolean enabled = DefaultableBoolean.Default; 
				DefaultableBoolean readOnly = DefaultableBoolean.Default; 
				// Walks the task and its parents, giving the nearest explicit Enabled and ReadOnly
				// values. A disabled or read-only ancestor stops the drag before any control-level
				// setting is consulted.
				this.GetEnabledState( ref enabled, ref readOnly, false ); 
				if ( DefaultableBoolean.False == enabled ||
					DefaultableBoolean.True == readOnly )
					return false;

				if ( null != this.GanttView_TimelineSettings )
				{
					barDragActions = this.GanttView_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.Deadline ) != 0 );
				}

				if ( null != this.GanttView_TaskSettings )
				{
					allowEdit = this.GanttView_TaskSettings.AllowEditDeadline;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
					// enabled and readOnly still hold the inherited values here, so an explicit
					// Enabled True or ReadOnly False on the task chain wins over the control's own
					// Enabled and ReadOnly below.
					if ( DefaultableBoolean.True == enabled || DefaultableBoolean.False == readOnly )
						return true;  

					enabled = this.GanttView_TaskSettings.Enabled;
					readOnly = this.GanttView_TaskSettings.ReadOnly;
					if ( DefaultableBoolean.False == enabled ||
						DefaultableBoolean.True == readOnly )
						return false;
				}  

				// Nothing at any level said otherwise, so dragging is allowed by default.
				return true;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the start date can be changed by users.
		/// </summary>
		public bool AllowDragStartDateTime
		{
			// Same precedence as AllowDragDeadline but tests the StartTime flag and
			// AllowEditStartDateTime. Summary tasks never allow it, as their dates are not edited
			// directly.
			get
			{
				// get resolved settings
				if ( this.task.IsSummary )
					return false; 

				BarDragActions barDragActions;

				if ( null != this.Task_TimelineSettings )
				{
					barDragActions = this.Task_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.StartTime ) != 0 );
				}

				DefaultableBoolean allowEdit;

				if ( null != this.Task_TaskSettings )
				{
					allowEdit = this.Task_TaskSettings.AllowEditStartDateTime;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
				}

				DefaultableBoolean enabled = DefaultableBoolean.Default; 
				DefaultableBoolean readOnly = DefaultableBoolean.Default; 
				this.GetEnabledState( ref enabled, ref readOnly, false ); 
				if ( DefaultableBoolean.False == enabled ||
					DefaultableBoolean.True == readOnly )
					return false;

				if ( null != this.GanttView_TimelineSettings )
				{
					barDragActions = this.GanttView_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.StartTime ) != 0 );
				}

				if ( null != this.GanttView_TaskSettings )
				{
					allowEdit = this.GanttView_TaskSettings.AllowEditStartDateTime;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
					if ( DefaultableBoolean.True == enabled || DefaultableBoolean.False == readOnly )
						return true;  

					enabled = this.GanttView_TaskSettings.Enabled;
					readOnly = this.GanttView_TaskSettings.ReadOnly;
					if ( DefaultableBoolean.False == enabled ||
						DefaultableBoolean.True == readOnly )
						return false;
				}  

				return true;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the duration can be changed by users.
		/// </summary>
		public bool AllowDragEndDateTime
		{
			// Same precedence as AllowDragStartDateTime, but tests the Duration flag and
			// AllowEditDuration. Summary tasks are excluded.
			get
			{
				// get resolved settings
				if ( this.task.IsSummary )
					return false; 

				BarDragActions barDragActions;

				if ( null != this.Task_TimelineSettings )
				{
					barDragActions = this.Task_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.Duration ) != 0 );
				}

				DefaultableBoolean allowEdit;

				if ( null != this.Task_TaskSettings )
				{
					allowEdit = this.Task_TaskSettings.AllowEditDuration;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
				}

				DefaultableBoolean enabled = DefaultableBoolean.Default; 
				DefaultableBoolean readOnly = DefaultableBoolean.Default; 
				this.GetEnabledState( ref enabled, ref readOnly, false ); 
				if ( DefaultableBoolean.False == enabled ||
					DefaultableBoolean.True == readOnly )
					return false;

				if ( null != this.GanttView_TimelineSettings )
				{
					barDragActions = this.GanttView_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.Duration ) != 0 );
				}

				if ( null != this.GanttView_TaskSettings )
				{
					allowEdit = this.GanttView_TaskSettings.AllowEditDuration;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
					if ( DefaultableBoolean.True == enabled || DefaultableBoolean.False == readOnly )
						return true;  

					enabled = this.GanttView_TaskSettings.Enabled;
					readOnly = this.GanttView_TaskSettings.ReadOnly;
					if ( DefaultableBoolean.False == enabled ||
						DefaultableBoolean.True == readOnly )
						return false;
				}  

				return true;
			}
		}

		/// <summary>
		/// Gets a value that indicates whether the percent complete can be changed by users.
		/// </summary>
		public bool AllowDragPercentComplete
		{
			// Same precedence as the other drag properties, using the PercentComplete flag and
			// AllowEditPercentComplete; summaries are excluded.
			get
			{
				// get resolved settings
				if ( this.task.IsSummary )
					return false; 

				BarDragActions barDragActions;

				if ( null != this.Task_TimelineSettings )
				{
					barDragActions = this.Task_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.PercentComplete ) != 0 );
				}

				DefaultableBoolean allowEdit;

				if ( null != this.Task_TaskSettings )
				{
					allowEdit = this.Task_TaskSettings.AllowEditPercentComplete;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
				}

				DefaultableBoolean enabled = DefaultableBoolean.Default; 
				DefaultableBoolean readOnly = DefaultableBoolean.Default; 
				this.GetEnabledState( ref enabled, ref readOnly, false ); 
				if ( DefaultableBoolean.False == enabled ||
					DefaultableBoolean.True == readOnly )
					return false;

				if ( null != this.GanttView_TimelineSettings )
				{
					barDragActions = this.GanttView_TimelineSettings.AllowedDragActions;
					if ( BarDragActions.Default != barDragActions )
						return ( ( barDragActions & BarDragActions.PercentComplete ) != 0 );
				}

				if ( null != this.GanttView_TaskSettings )
				{
					allowEdit = this.GanttView_TaskSettings.AllowEditPercentComplete;
					if ( DefaultableBoolean.Default != allowEdit )
						return this.GetBool( allowEdit );
					if ( DefaultableBoolean.True == enabled || DefaultableBoolean.False == readOnly )
						return true;  

					enabled = this.GanttView_TaskSettings.Enabled;
					readOnly = this.GanttView_TaskSettings.ReadOnly;
					if ( DefaultableBoolean.False == enabled ||
						DefaultableBoolean.True == readOnly )
						return false;
				}  

				return true;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the TaskSettings.AllowDelete property.
		/// </summary>
		public bool AllowDelete
		{
			// Only the task's own settings and the control's settings are read here; the parent
			// chain used by the drag properties is not consulted.
			get
			{
                DefaultableBoolean allowDelete;
                
                if ( this.Task_TaskSettings != null )
                {
                    allowDelete = this.Task_TaskSettings.AllowDelete;
                
                    if ( allowDelete != DefaultableBoolean.Default )
                    {
                        return this.GetBool( allowDelete );
                    }

                    // Reuses the variable for Enabled: a task disabled at its own level cannot be
                    // deleted, while Enabled True or Default falls through to the control-level
                    // AllowDelete.
                    allowDelete = this.Task_TaskSettings.Enabled;

                    if ( allowDelete == DefaultableBoolean.False )
                        return false;
                }

                if ( this.GanttView_TaskSettings != null)
                { 
                    allowDelete = this.GanttView_TaskSettings.AllowDelete;

                    if ( allowDelete != DefaultableBoolean.Default )
                        return this.GetBool( allowDelete );
                }

				return true;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarHeight property.
		/// </summary>
		public int BarHeight
		{
			// Task bar settings first, then control bar settings, then a built-in height of 9 for
			// normal bars and 6 for summaries. For a milestone, the 'as BarSettings' cast yields
			// null when the object is not a BarSettings, and that level is skipped.
			get
			{
                // get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
                BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
                // ShouldSerializeBarHeight serves as the "was set here" test, so a level holding
                // only the default height does not override the next level.
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarHeight() )
                    return taskbarSettings.BarHeight;
                
                BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarHeight() )
					return ganttViewTaskbarSettings.BarHeight;
                
                if ( !isSummary )
					return 9;
                return 6;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarTextInside property.
		/// </summary>
		public BarTextField BarTextInside
		{
			// Resolves like BarHeight; with nothing set at either level no text is drawn inside
			// the bar.
			get
			{
				// get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarTextInside() )
					return taskbarSettings.BarTextInside;
                
				BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarTextInside() )
					return ganttViewTaskbarSettings.BarTextInside;
                
				return BarTextField.None;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarTextLeft property.
		/// </summary>
		public BarTextField BarTextLeft
		{
			// Works with BarSettingsMilestone directly, so milestone settings take part without a
			// cast; with nothing set the left side stays empty.
			get
			{
				// get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarTextLeft() )
					return taskbarSettings.BarTextLeft;
                
				BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarTextLeft() )
					return ganttViewTaskbarSettings.BarTextLeft;
                
				return BarTextField.None;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarTextRight property.
		/// </summary>
		public BarTextField BarTextRight
		{
			// Falls back by task kind when neither level sets it: milestones show their end date,
			// other tasks show resources only when the task has some, else nothing.
			get
			{
				// get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarTextRight() )
					return taskbarSettings.BarTextRight;
                
				BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarTextRight() )
					return ganttViewTaskbarSettings.BarTextRight;
                
				// milestones show their end date
				if ( this.task.MilestoneResolved )
					return BarTextField.EndDateTime;

				// if the task has resources show the resources otherwise
				// show nothing
				//
				return this.task.ShouldSerializeResources() ? BarTextField.Resources : BarTextField.None;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarTextDateTimeFormat property.
		/// </summary>
		public string BarTextDateTimeFormat
		{
			// Task bar settings, then control bar settings, then a culture-derived default.
			// Example: ShortDatePattern "M/d/yyyy" with YearMonthPattern "MMMM yyyy" gives "M/d",
			// while a YearMonthPattern starting with "y" keeps the full pattern.
			get
			{
                // get resolved settings
                bool isSummary = this.task.IsSummary;
                bool isMilestone = this.task.MilestoneResolved;
                BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarTextDateTimeFormat() )
                    return taskbarSettings.BarTextDateTimeFormat;

                BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarTextDateTimeFormat() )
                    return ganttViewTaskbarSettings.BarTextDateTimeFormat;

			// Default bar text format is the short date format, without the year
			// unless the year leads the YearMonthPattern of the current culture.
			if ( this.cachedDefaultBarTextDateTimeFormat == null )
			{
				string strShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

				// The comparison is case-insensitive, so a YearMonthPattern beginning with "Y"
				// also keeps the year.
				if ( !System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.YearMonthPattern.StartsWith( "y", StringComparison.InvariantCultureIgnoreCase ) )
				{
					// "/yyyy" is removed before "/yy"; in the other order "M/d/yyyy" would become
					// "M/dyy". Only slash-separated years are removed, so a pattern such as
					// "d.M.yyyy" stays unchanged.
					strShortDatePattern = strShortDatePattern.Replace( "/yyyy", string.Empty );
					strShortDatePattern = strShortDatePattern.Replace( "/yy", string.Empty );
				}

				// Cached for the life of this instance; the culture is read only on the first call
				// that reaches this point.
				this.cachedDefaultBarTextDateTimeFormat = strShortDatePattern;
			}

			return this.cachedDefaultBarTextDateTimeFormat;
			}
		}

		/// <summary>
		/// Maps a text position to the resolved field for that side and asks the task to format it;
		/// the date format is resolved up front and passed along whichever field is chosen.
		/// </summary>
		internal string GetBarTextFieldText( TaskBarTextUIElement.BarTextFieldAlignment alignment)
		{
			BarTextField field = BarTextField.None;
			string format = this.BarTextDateTimeFormat;

			switch( alignment )
			{
				case TaskBarTextUIElement.BarTextFieldAlignment.Right:
					field = this.BarTextRight;
			
					// lookup the field
					if (field != Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.None)
						return this.task.GetBarTextFieldText(field, format);

					break;
				case TaskBarTextUIElement.BarTextFieldAlignment.Left:
					field = this.BarTextLeft;
			
					// lookup the field
					if (field != Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.None)
						return this.task.GetBarTextFieldText(field, format);
					break;
				case TaskBarTextUIElement.BarTextFieldAlignment.Inside:
					field = this.BarTextInside;
			
					// lookup the field
					if (field != Infragistics.Win.UltraWinSchedule.TaskUI.BarTextField.None)
						return this.task.GetBarTextFieldText(field, format);
					break;
			}

			// Reached when the resolved field is None or the alignment is not one of the three
			// cases, giving an empty string rather than null.
			return string.Empty;
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.BarVisible property.
		/// </summary>
		public bool BarVisible
		{
			// Non-summary milestones never draw a bar, whatever the settings; summaries, even ones
			// flagged as milestones, fall through to the usual task-then-control lookup and
			// otherwise show a bar.
			get
			{
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;

				if ( !isSummary && isMilestone )
					return false;

				BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;

				// get resolved settings
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeBarVisible() )
					return taskbarSettings.BarVisible == DefaultableBoolean.True;
                
				BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeBarVisible() )
					return ganttViewTaskbarSettings.BarVisible == DefaultableBoolean.True;

				return true;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.DeadlineIndicatorVisible property.
		/// </summary>
		public bool DeadlineIndicatorVisible
		{
			// If the task doesn't have a deadline, then return false.
			//
			get
			{
				// A task with no deadline set never shows the indicator, even if a setting asks
				// for it.
				if (!task.ShouldSerializeDeadline())
					return false;

				// get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeDeadlineIndicatorVisible() )
					return taskbarSettings.DeadlineIndicatorVisible == DefaultableBoolean.True;
                
				BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeDeadlineIndicatorVisible() )
					return ganttViewTaskbarSettings.DeadlineIndicatorVisible == DefaultableBoolean.True;
                
				// With a deadline and no explicit setting at either level, the indicator is shown.
				return true; 
			}
		}

		/// <summary>
		/// Resolves and returns the value of the TaskSettings.Enabled property.
		/// </summary>
		public bool Enabled
		{
			// Order: the task's own Enabled, then the nearest explicit Enabled among the task
			// chain, then the control's Enabled. Any non-Default value decides; if all are Default
			// the task is enabled.
			get
			{
				// first evaluate our enabled and read only properties... if any are not the default they we are done
				DefaultableBoolean enabled = this.Task_TaskSettings != null ? 
					this.Task_TaskSettings.Enabled : 
					DefaultableBoolean.Default;

				if ( DefaultableBoolean.Default != enabled )
					return (DefaultableBoolean.True == enabled);

				// The task's own value was Default, so the chain result comes from an ancestor, or
				// stays Default if none sets it.
				this.GetEnabledState( ref enabled );

				if ( DefaultableBoolean.Default != enabled )
					return ( DefaultableBoolean.True == enabled );

				if ( this.GanttView_TaskSettings != null)
					enabled = this.GanttView_TaskSettings.Enabled;

				// Both branches reduce to one rule: only a control-level False disables the task;
				// Default and True both give true.
				if ( DefaultableBoolean.Default == enabled )
					return DefaultableBoolean.False != enabled;
				else
					return DefaultableBoolean.True == enabled;
			}
		}
	
		/// <summary>
		/// Convenience overload for callers that need only Enabled; the ReadOnly result is received
		/// into a local and ignored.
		/// </summary>
		void GetEnabledState( ref DefaultableBoolean enabled )
		{
			DefaultableBoolean dummy = DefaultableBoolean.Default;
			this.GetEnabledState( ref enabled, ref dummy, true );
		}

		/// <summary>
		/// Returns the nearest explicit Enabled and ReadOnly found walking from the task up through
		/// its parents, each searched independently. Example: task Default/Default, parent
		/// False/Default, grandparent True/True gives enabled False, readOnly True. When task or
		/// control is null the ref arguments are left untouched.
		/// </summary>
		void GetEnabledState( ref DefaultableBoolean enabled, ref DefaultableBoolean readOnly, bool enabledOnly )
		{
			if ( this.task == null || this.ganttView == null )
				return;

			GanttViewMetrics metrics = this.ganttView.Metrics;
			
			// The chain walk is repeated only when the control's metrics report the stored version
			// as dirty; otherwise the values cached by an earlier walk are returned.
			if ( metrics.IsPropertyChangeVersionDirty( ref this.propertyChangeVersion ) )
			{
				// Reset before walking so a value removed since the last walk is not kept from the
				// previous result.
				this.cachedEnabled = DefaultableBoolean.Default;
				this.cachedReadOnly = DefaultableBoolean.Default;

				for ( Task t = this.task; t != null; t = t.Parent )
				{
					enabled = t.ShouldSerializeTaskSettings() ? t.TaskSettings.Enabled : DefaultableBoolean.Default;
					// Only the first non-Default value is kept, so nearer tasks override their
					// ancestors.
					if ( DefaultableBoolean.Default != enabled && DefaultableBoolean.Default == this.cachedEnabled )
						this.cachedEnabled = enabled;

					readOnly = t.ShouldSerializeTaskSettings() ? t.TaskSettings.ReadOnly : DefaultableBoolean.Default;
					if ( DefaultableBoolean.Default != readOnly && DefaultableBoolean.Default == this.cachedReadOnly )
						this.cachedReadOnly = readOnly;

					// Stops climbing once both values are known; otherwise the walk continues to
					// the root task.
					if ( DefaultableBoolean.Default != this.cachedEnabled && DefaultableBoolean.Default != this.cachedReadOnly )
						break;
				}
			}

			// The ref values are overwritten during the walk, so they are reassigned from the
			// cache to give the resolved results.
			enabled		= this.cachedEnabled;
			readOnly	= this.cachedReadOnly;
		}

		/// <summary>
		/// Cached chain results shared by every getter that calls GetEnabledState; Default means no
		/// task in the chain set the value.
		/// </summary>
		private DefaultableBoolean cachedEnabled;
		private DefaultableBoolean cachedReadOnly;
		/// <summary>
		/// Version last handed to IsPropertyChangeVersionDirty; it governs when the cached Enabled
		/// and ReadOnly are rebuilt.
		/// </summary>
		private int propertyChangeVersion;

		/// <summary>
		/// Resolves and returns the BarSettings.EndIndicatorVisible property that will be used to display the related indicator.
		/// </summary>
		public bool EndIndicatorVisible
		{
			// Falls back to showing the end indicator on milestones and summaries but not on
			// normal task bars.
			get
			{
				// get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializeEndIndicatorVisible() )
					return taskbarSettings.EndIndicatorVisible == DefaultableBoolean.True;
                
				BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeEndIndicatorVisible() )
					return ganttViewTaskbarSettings.EndIndicatorVisible == DefaultableBoolean.True;
                
				if ( !isSummary )
					return isMilestone;
				else 
					return true;
			}
		}

		/// <summary>
		/// Resolves and returns the BarSettings.IndicatorSize property for indicators.
		/// </summary>
		public System.Drawing.Size IndicatorSize
		{
			// Task bar settings, then control bar settings, then the shared default size from
			// TaskMetrics.
			get
			{
                // get resolved settings
                bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
                BarSettingsMilestone taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone );
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializeIndicatorSize() )
                    return taskbarSettings.IndicatorSize;
                
                BarSettingsMilestone ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone );
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeIndicatorSize() )
                    return ganttViewTaskbarSettings.IndicatorSize;
                
				return TaskMetrics.DefaultIndicatorSize;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.PercentCompleteBarHeight property.
		/// </summary>
		public int PercentCompleteBarHeight
		{
			// A task with zero percent complete always gets height 0, so settings cannot make an
			// empty progress bar appear. Otherwise task settings, control settings, then 5.
			get
			{
				// get resolved settings
				float percentComplete = this.task.PercentComplete;

				// for 0% completion we never show the element. the rest is just to ensure that 
				// if we do show the element that it has a valid rect
				if ( percentComplete == 0 )
					return 0;

				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
				BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
				if ( taskbarSettings != null && taskbarSettings.ShouldSerializePercentCompleteBarHeight() )
					return taskbarSettings.PercentCompleteBarHeight;
                
				BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
				if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializePercentCompleteBarHeight() )
					return ganttViewTaskbarSettings.PercentCompleteBarHeight;
                
				return 5;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the BarSettings.PercentCompleteBarAlignment property.
		/// </summary>
		public PercentCompleteBarAlignment PercentCompleteBarAlignment
		{
			// With nothing set, normal tasks snap the progress bar and summaries fill it from the
			// left.
			get
			{
                // get resolved settings
                bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
                BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializePercentCompleteBarAlignment() )
                    return taskbarSettings.PercentCompleteBarAlignment;
                
                BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializePercentCompleteBarAlignment() )
                    return ganttViewTaskbarSettings.PercentCompleteBarAlignment;
                
				if ( null != task && !this.task.IsSummary )
					return PercentCompleteBarAlignment.Snap;
				else 
					return PercentCompleteBarAlignment.FromLeft;
			}
		}

		/// <summary>
		/// Resolves and returns the BarSettings.PercentCompleteBarVisible property for percent complete portion of the taskbar.
		/// </summary>
		public bool PercentCompleteBarVisible
		{
			// Milestones never show a progress bar. An explicit setting at task or control level
			// decides next, even when the bar itself is hidden; otherwise it follows BarVisible
			// and is shown only for non-summary tasks.
			get
			{
                // get resolved settings
				bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
		
				// not with milestones
				if (isMilestone)
					return false;

                BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializePercentCompleteBarVisible() )
					return taskbarSettings != null && taskbarSettings.PercentCompleteBarVisible == DefaultableBoolean.True;
                
                BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializePercentCompleteBarVisible() )
					return ganttViewTaskbarSettings.PercentCompleteBarVisible == DefaultableBoolean.True;
                
				// if the bar isn't visible then no %bar
				if (!this.BarVisible)
					return false;

                // not for summaries
				return !isSummary;
			}
		}

		/// <summary>
		/// Resolves and returns the BarSettings.StartIndicatorVisible property that will be used to display the related indicator.
		/// </summary>
		public bool StartIndicatorVisible
		{
			// Uses the BarSettings cast like BarHeight, so a milestone whose settings object is
			// not a BarSettings skips to the next level. With nothing set, only summaries show the
			// start indicator.
			get
			{
                // get resolved settings
                bool isSummary = this.task.IsSummary;
				bool isMilestone = this.task.MilestoneResolved;
                BarSettings taskbarSettings = GetBarSettings( this.task, null, isSummary, isMilestone ) as BarSettings;
                if ( taskbarSettings != null && taskbarSettings.ShouldSerializeStartIndicatorVisible() )
                    return taskbarSettings.StartIndicatorVisible == DefaultableBoolean.True;
                
                BarSettings ganttViewTaskbarSettings = GetBarSettings( null, this.ganttView, isSummary, isMilestone ) as BarSettings;
                if ( ganttViewTaskbarSettings != null && ganttViewTaskbarSettings.ShouldSerializeStartIndicatorVisible() )
                    return ganttViewTaskbarSettings.StartIndicatorVisible == DefaultableBoolean.True;
                
                return isSummary;
			}
		}

		/// <summary>
		/// Resolves and returns the value of the TaskSettings.ReadOnly property.
		/// </summary>
		public bool ReadOnly 
		{
			// Only the task's own ReadOnly and the control's ReadOnly are consulted, without the
			// parent walk; unlike GetEnabledState, ancestors do not make this property true.
			get
			{
				DefaultableBoolean tmp;

                if (this.Task_TaskSettings != null)
                {
                    tmp = this.Task_TaskSettings.ReadOnly;
                    if ( tmp != DefaultableBoolean.Default )
                        return this.GetBool( tmp );
                }

                if ( this.GanttView_TaskSettings != null)
                { 
                    tmp = this.GanttView_TaskSettings.ReadOnly;
                    if ( tmp != DefaultableBoolean.Default )
                        return this.GetBool( tmp );
                }

				// The default read only is false.
				//
				return false;
			}
		}

		#endregion // Resolved Properties

		#region Private Properties
      
		/// <summary>
		/// Returns null when the task has no task settings to report, so a null check in callers
		/// also means "not set at this level".
		/// </summary>
		private TaskSettings Task_TaskSettings
		{
			get
			{
                if ( ! this.task.ShouldSerializeTaskSettings() )
					return null; 
                
                return this.task.TaskSettings; 
			}
		}

		private TimelineSettings Task_TimelineSettings
		{
			get
			{
				if ( ! this.task.ShouldSerializeTimelineSettings() )
					return null; 

				return this.task.TimelineSettings;
			}
		}

		private TaskGridSettings Task_GridSettings
		{
			get
			{
				if ( ! this.task.ShouldSerializeGridSettings() )
					return null; 

				return this.task.GridSettings;
			}
		}

		/// <summary>
		/// Control-level timeline settings, or null when the control reports none; used only for
		/// the AllowedDragActions fallback.
		/// </summary>
		private Timeline GanttView_TimelineSettings
		{
			get
			{
				if ( ! this.ganttView.ShouldSerializeTimelineSettings() )
					return null; 

				return this.ganttView.TimelineSettings;
			}
		}

		private TaskSettings GanttView_TaskSettings
		{
			get
			{
				if ( ! this.ganttView.ShouldSerializeTaskSettings() )
					return null; 
                
                return this.ganttView.TaskSettings; 
			}
		}

		private GridSettings GanttView_GridSettings
		{
			get
			{
				if ( ! this.ganttView.ShouldSerializeGridSettings() )
					return null; 

				return this.ganttView.GridSettings;
			}
		}
      
		#endregion // Private Properties


		#region GetCellActivation

		/// <summary>
		/// Determines the cell activation based on the specified cell (task field)
		/// </summary>
		/// <param name="taskField">The <see cref="TaskField"/> for which to try to find the activation.</param>
		/// <returns>An <see cref="Activation"/> value representing the cell definition for the specified task field</returns>
		public Activation GetCellActivation(TaskField taskField)
		{
			// Uses the enum member name as the column key, so this goes through the same string
			// path; for example TaskField.Duration becomes "Duration".
			return this.GetCellActivation(taskField.ToString());
		}

		/// <summary>
		/// Determines the cell activation based on the specified column key.
		/// </summary>
		/// <param name="key">The name of the grid column; this can be a key from the Columns collection, or the column name delimited by dots for nested columns.</param>
		/// <returns>An <see cref="Activation"/> value representing the cell definition for the specified column key</returns>
		public Activation GetCellActivation( string key )
		{
			// if the task is a summary then make use of those
			// fields read only for all summaries
			if (this.task.IsSummary && 
				(key == TaskField.StartDateTime.ToString() ||
				 key == TaskField.Duration.ToString() ||
				 key == TaskField.EndDateTime.ToString()))
				return Activation.NoEdit;

			// if the task is zero length then make use of those
			// fields read only for all tasks
			if ((!this.task.IsSummary) &&
				key == TaskField.Milestone.ToString() &&
				this.task.GetDurationHelper(this.task.StartDateTime, false) == TimeSpan.Zero)
				return Activation.NoEdit;

			// ret records that some level explicitly allowed editing; the next checkpoint returns
			// it, skipping all later, lower-priority levels.
			DefaultableBoolean allowEdit = DefaultableBoolean.Default;
			Activation? ret = null;

			// get resolved settings
			if (null != this.Task_GridSettings)
			{
				TaskCellSettings cellSettings;
				// Per-cell settings on the task itself are looked up by column key and checked
				// first; Enabled False gives NoEdit before ReadOnly is even read.
				bool exists = this.Task_GridSettings.CellSettings.TryGetValue( key, out cellSettings );
				if ( exists )
				{
					allowEdit = cellSettings.Enabled; 
					if ( DefaultableBoolean.Default != allowEdit )
					{
						if ( ! this.GetBool( allowEdit ) ) 
							return Activation.NoEdit;

						ret = Activation.AllowEdit;
					}

					allowEdit = cellSettings.ReadOnly; 
					if ( DefaultableBoolean.Default != allowEdit )
					{
						if ( this.GetBool( allowEdit ) )
							return Activation.ActivateOnly;

						ret = Activation.AllowEdit;
					}
				}
			}

			if ( ret != null )
				return (Activation)ret; 

			if ( null != this.Task_TaskSettings )
			{
				// Maps column keys to the task's edit flags; EndDateTime shares AllowEditDuration
				// with Duration, and any other key gives Default so the lookup continues.
				switch ( key )
				{
					case "Deadline":
						allowEdit = this.Task_TaskSettings.AllowEditDeadline;
						break;

					case "Duration":
					case "EndDateTime":
						allowEdit = this.Task_TaskSettings.AllowEditDuration;
						break;

					case "PercentComplete":
						allowEdit = this.Task_TaskSettings.AllowEditPercentComplete;
						break;

					case "StartDateTime":
						allowEdit = this.Task_TaskSettings.AllowEditStartDateTime;
						break;

					default:
						allowEdit = DefaultableBoolean.Default;
						break;
				}
			}

			// Example: key "Duration" on a normal task with no task cell settings and
			// AllowEditDuration False returns NoEdit here.
			if ( DefaultableBoolean.Default != allowEdit )
			{
				if ( GetBool( allowEdit ) ) 
					return Activation.AllowEdit;
				else 
					return Activation.NoEdit;
			}
			else
			{
				DefaultableBoolean enabled = DefaultableBoolean.Default; 
				DefaultableBoolean readOnly = DefaultableBoolean.Default; 
				// Inherited Enabled from the task chain: False returns NoEdit at once, True only
				// records an allow so later read-only checks still apply.
				this.GetEnabledState( ref enabled, ref readOnly, true ); 
				if ( DefaultableBoolean.Default != enabled )
				{
					if ( DefaultableBoolean.False == enabled )
						return Activation.NoEdit;
					ret = Activation.AllowEdit; 
				}
			}
		      
			// Control-level column Enabled is checked before the task's ReadOnly, and column
			// ReadOnly after it.
			if (null != this.GanttView_GridSettings)
			{
				TaskColumnSettings cellSettings;
				bool exists = this.GanttView_GridSettings.ColumnSettings.TryGetValue( key, out cellSettings );
				if ( exists )
				{
					allowEdit = cellSettings.Enabled; 
					if ( DefaultableBoolean.Default != allowEdit )
					{
						if ( ! this.GetBool( allowEdit ) ) 
							return Activation.NoEdit;

						ret = Activation.AllowEdit;
					}
				}
			}

			// Task settings override everything else... 
			allowEdit = task.TaskSettings.ReadOnly; 
			// An explicit task ReadOnly True returns ActivateOnly, so the cell can be entered but
			// not changed.
			if ( DefaultableBoolean.Default != allowEdit )
			{
				if ( this.GetBool( allowEdit ) )
					return Activation.ActivateOnly;

				ret = Activation.AllowEdit;
			}

			if (null != this.GanttView_GridSettings)
			{
				TaskColumnSettings cellSettings;
				bool exists = this.GanttView_GridSettings.ColumnSettings.TryGetValue( key, out cellSettings );
				if ( exists )
				{
					allowEdit = cellSettings.ReadOnly; 
					if ( DefaultableBoolean.Default != allowEdit )
					{
						if ( this.GetBool( allowEdit ) )
							return Activation.ActivateOnly;

						ret = Activation.AllowEdit;
					}
				}
			}

			if ( ret != null )
				return (Activation)ret; 

			// Same key mapping as the task-level switch, applied to the control's task settings.
			if ( null != this.GanttView_TaskSettings )
			{
				switch ( key )
				{
					case "Deadline":
						allowEdit = this.GanttView_TaskSettings.AllowEditDeadline;
						break;
					case "Duration":
					case "EndDateTime":
						allowEdit = this.GanttView_TaskSettings.AllowEditDuration;
						break;

					case "PercentComplete":
						allowEdit = this.GanttView_TaskSettings.AllowEditPercentComplete;
						break;

					case "StartDateTime":
						allowEdit = this.GanttView_TaskSettings.AllowEditStartDateTime;
						break;

					default:
						allowEdit = DefaultableBoolean.Default;
						break;
				}
			}

			if ( DefaultableBoolean.Default != allowEdit )
			{
				if ( GetBool( allowEdit ) ) 
					return Activation.AllowEdit;
				else 
					return Activation.NoEdit;
			}

			// The grid-wide ReadOnly applies to every column and is checked only after
			// column-level and key-specific settings gave no answer.
			if (null != this.GanttView_GridSettings)
			{
				allowEdit = this.GanttView_GridSettings.ReadOnly; 
				if ( DefaultableBoolean.Default != allowEdit )
				{
					if ( this.GetBool( allowEdit ) )
						return Activation.ActivateOnly;

					ret = Activation.AllowEdit;
				}
			}

			if ( ret != null )
				return (Activation)ret; 

			// Control Enabled and ReadOnly come last. Enabled False gives NoEdit and ReadOnly True
			// gives ActivateOnly; every other combination ends in AllowEdit.
			if ( null != this.GanttView_TaskSettings )
			{
				allowEdit = this.GanttView_TaskSettings.Enabled; 
				if ( DefaultableBoolean.Default != allowEdit )
				{
					if ( ! this.GetBool( allowEdit ) ) 
						return Activation.NoEdit;

					ret = Activation.AllowEdit;
				}
			}

			if ( null != this.GanttView_TaskSettings )
			{
				allowEdit = this.GanttView_TaskSettings.ReadOnly; 
				if ( DefaultableBoolean.Default != allowEdit )
				{
					if ( this.GetBool( allowEdit ) )
						return Activation.ActivateOnly;

					ret = Activation.AllowEdit;
				}
			}

			return Activation.AllowEdit;
		}

		/// <summary>
		/// Converts an explicit DefaultableBoolean; callers always test for Default first because
		/// Default throws ArgumentException here.
		/// </summary>
		private bool GetBool( DefaultableBoolean defaultableBoolean )
		{
			switch ( defaultableBoolean )
			{
				case DefaultableBoolean.False:
					return false;
				case DefaultableBoolean.True:
					return true;
				default:
					throw new ArgumentException( "defaultableBoolean" );
			}
		}

		#endregion // GetCellActivation

		#region Private Methods


		// Given a task or a gantt view, returns the corresponding bar settings depending on whether
		// the task or the ganttview is a summary or a normal one.
		//
		private static BarSettingsMilestone GetBarSettings( Task task, UltraGanttView control, 
							bool isSummary, bool isMilestone )
		{
			// Exactly one of task or control must be given; both or neither yields null, which
			// callers treat as "no settings at this level".
			if ( task != null && control != null || task == null && control == null )
				return null;

			TimelineSettings timeline = null;
			BarSettingsMilestone barSettings = null;

			// The one with the timeline settings.
			//
			if ( task != null )
				timeline = task.ShouldSerializeTimelineSettings( ) ? task.TimelineSettings : null;
			else
				timeline = control.ShouldSerializeTimelineSettings( ) ? control.TimelineSettings : null;

			if ( timeline != null )
			{
				// Summary is tested before milestone, so a summary task flagged as a milestone
				// still gets the summary bar settings.
				if ( isSummary )
				{
					barSettings = timeline.ShouldSerializeBarSettingsSummary( )
									? timeline.BarSettingsSummary : null;
				}
				else if ( isMilestone )
				{
					barSettings = timeline.ShouldSerializeBarSettingsMilestone( )
									? timeline.BarSettingsMilestone : null;
				}
				else
				{
					barSettings = timeline.ShouldSerializeBarSettings( )
									? timeline.BarSettings : null;
				}
			}

			// Null when the owner has no timeline settings or the chosen bar settings were not
			// set, letting callers fall through to the next level.
			return barSettings;
		}

		#endregion Private Methods
	}
}
