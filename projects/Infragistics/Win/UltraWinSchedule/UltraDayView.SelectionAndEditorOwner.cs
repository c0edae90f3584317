using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// An ultra day view control.
	/// </summary>
	public partial class UltraDayView : ControlWithActivityBase, ISelectionManager,
		IEmbeddableEditorOwner, IValidatorClient, 
		Infragistics.Shared.IUltraLicensedComponent, ISilentTextBoxOwner
	{
		private void OnDragOperationEnded( bool hadStarted, bool canceled )
		{
			// Positions are put back only when a drag had started and was cancelled. The drag data
			// is cleared whenever it exists.
			if ( appointmentDragData != null )
			{
				if ( hadStarted )
				{
					if ( canceled )
                        RestoreAppointmentsToPreDragPositions();
				}

				appointmentDragData = null;
			}

			// restore default mouse cursor
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		}

		#region ISelectionManager Members

		bool ISelectionManager.SelectItem( ISelectableItem item, bool clearExistingSelection )
		{
			ISelectionManager selectionManager = this;

			// Returning true means the item was not selected under the current selection.
			if ( !selectionManager.IsItemSelectableWithCurrentSelection(item) )
				return true;

			if ( item is SelectableTimeSlot )
			{
				// Time slot selection events are held back while an appointment resize is running.
				bool throwEvent = ( this.apptResizeData != null && this.apptResizeData.Resizing ? false : true );
				ClearSelections( true, false, true, throwEvent, true );
				SelectableTimeSlot sts = item as SelectableTimeSlot;
				if ( sts.Type == SelectableTimeSlotType.Normal )
				{
					this.selectingTimeSlots = true;

					SelectedTimeSlotRange newSelection = new SelectedTimeSlotRange( this, sts.StartDateTime, sts.EndDateTime );
					newSelection.SetSelectionDate( sts.VisibleDay.Date );

					// Selection should change only when the dates change and not just when the time slots change.
					//
					if ( !( newSelection.StartDateTime == this.SelectedTimeSlotRange.StartDateTime 
						&& newSelection.EndDateTime == this.SelectedTimeSlotRange.EndDateTime ) )
					{
						// When grouping, a time slot of an owner other than the active owner
						// doesn't change the selection.
						//
						if ( this.groupingStyle != DayViewGroupingStyle.None && sts.Owner != ActiveOwner )
							return true;
			
						BeforeTimeSlotSelectionChangedEventArgs e = new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, newSelection );
						this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, e );
						if ( !e.Cancel )
						{
							this.selectedTimeSlotRange = newSelection;
							this.InvalidateDayArea( true );
							this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new System.EventArgs() );
						}
					}
				}
					// Select the appointments currently resizing.
					//
				else if ( sts.Type == SelectableTimeSlotType.AppointmentResizing )
				{
					ResizeAppointment( sts );
				}

				return false;
			}			
			else if ( item is VisibleDay )
			{
				ClearSelections( true, true, false, true, true, false );
				VisibleDay vd = item as VisibleDay;
				if ( vd != null )
				{
					this.SelectedVisibleDays.Clear( );
					this.SelectedVisibleDays.Add( vd );
					this.firstVisibleDaySelected = vd;
					this.lastVisibleDaySelected = vd;
					this.InvalidateAllDayEventArea( true );

				}
				return false;
			}
			else if ( item is Appointment )
			{				
				ClearSelections( false, true, true, false, true );
				
				// Clicking the pivot appointment again while it is already selected leaves the
				// selection unchanged, but still records that a select was received.
				if ( item == appointmentPivot && item.IsSelected )
				{
					this.selectAppointmentReceived = true;

					return false;
				}

				Appointment iApp = item as Appointment;

				if ( iApp != null )
				{  
					// An appointment that is already selected is not added again.
					if ( !(CalendarInfo.SelectedAppointments.Exists( iApp ) ) )
					{
						CalendarInfo.SelectedAppointments.AddHelper(new SubObjectBase[] { iApp }, clearExistingSelection);

						this.InvalidateDayArea( true );
					}
					this.selectAppointmentReceived = true;
				}
				return false;
			}
			else if ( item is Holiday )
			{
				if( item == holidayPivot && item.IsSelected )
					return false;

				ClearSelections( false, true, true, true, clearExistingSelection );

				Holiday iApp = item as Holiday;
				if ( iApp != null && !(CalendarInfo.SelectedHolidays.Exists ( iApp ) ) )
				{   
					CalendarInfo.SelectedHolidays.Add( iApp );
					InvalidateDayArea( true );
				}
				return false;
			}
			return true;
		}

		bool ISelectionManager.UnselectItem( ISelectableItem item, bool clearExistingSelection )
		{
			// Selection events for time slots.
			//
			if ( item is SelectableTimeSlot )
			{
				this.selectingTimeSlots = true;
				BeforeTimeSlotSelectionChangedEventArgs e = new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, null );
				this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, e );
				if ( !e.Cancel )
				{
					this.selectedTimeSlotRange = null;
					this.InvalidateDayArea( true );
					this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new System.EventArgs() );
				}

				return false;
			}
			else if ( item is VisibleDay )
			{
				this.SelectedVisibleDays.Clear();

				this.InvalidateAllDayEventArea( true );
				
				return false;
			}
			else if ( item is Appointment )
			{
				ClearSelections( true, true, true, clearExistingSelection, true);

				Appointment iApp = item as Appointment;

				if (iApp != null && CalendarInfo.SelectedAppointments.Exists(iApp))
				{
					CalendarInfo.SelectedAppointments.Remove( iApp );

					this.InvalidateDayArea( true );
				}

				return false;
			}
			else if ( item is Holiday )
			{
				ClearSelections( true, true, true, true, clearExistingSelection );

				Holiday iApp = item as Holiday;

				if (iApp != null && CalendarInfo.SelectedHolidays.Exists(iApp))
				{
					CalendarInfo.SelectedHolidays.Remove( iApp );
					this.InvalidateDayArea( true );
				}

				return false;
			}
			return true;
		}

		
		void ISelectionManager.SetPivotItem(ISelectableItem item, bool IsRangeSelect )
		{
			if ( item is SelectableTimeSlot )
			{
				SelectableTimeSlot sts = item as SelectableTimeSlot;
				if ( sts.Type == SelectableTimeSlotType.Normal )
				{
					this.selectingTimeSlots = true;
				}
				// During a range select an existing pivot is kept, so the range stays anchored at
				// its first item. Each pivot kind below does the same.
				if ( true == IsRangeSelect && null != this.timeSlotPivot )
					return;

				this.timeSlotPivot = sts; 
			}
			else if ( item is VisibleDay )
			{
				if ( true == IsRangeSelect && this.visibleDayPivot != null )
					return;

				this.visibleDayPivot = item as VisibleDay;
			}
			else if ( item is Appointment )
			{
				if ( true == IsRangeSelect && this.appointmentPivot != null )
					return;

				this.appointmentPivot = item as Appointment;
			}
			else if ( item is Holiday )
			{
				if ( true == IsRangeSelect && this.holidayPivot != null )
					return;

				this.holidayPivot = item as Holiday;
			}
			return;
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool clearExistingSelection)
		{
			if ( item is SelectableTimeSlot )
			{
				SelectableTimeSlot sts = item as SelectableTimeSlot;

				if ( sts.Type == SelectableTimeSlotType.Normal && this.timeSlotPivot != null )
				{
					this.selectingTimeSlots = true;
					SelectedTimeSlotRange range = null;
					// When the pivot lies after the clicked slot, the range runs backward from the
					// pivot's start to the clicked slot's start. Otherwise it runs from the
					// pivot's start to the clicked slot's end.
					if ( this.timeSlotPivot.StartDateTime > sts.EndDateTime )
						range = new SelectedTimeSlotRange( this, this.timeSlotPivot.StartDateTime, sts.StartDateTime );
					else
						range = new SelectedTimeSlotRange( this, this.timeSlotPivot.StartDateTime, sts.EndDateTime );

					range.SetSelectionDate( sts.VisibleDay.Date );

					// Selection should change only when the dates change and not just when the time slots change.
					//
					if ( !( range.StartDateTime == this.SelectedTimeSlotRange.StartDateTime 
						&& range.EndDateTime == this.SelectedTimeSlotRange.EndDateTime ) )
					{
						BeforeTimeSlotSelectionChangedEventArgs e = new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, range );
						this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, e );
						if ( !e.Cancel )
						{
							// Earlier selections are cleared only after the Before event has not
							// been cancelled, so a cancel leaves the whole selection as it was.
							this.ClearSelections( true, false, true, true, true, false );
							this.selectedTimeSlotRange = range;
							this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new System.EventArgs() );
							this.InvalidateDayArea( true );
						}
					}
				}
					// Select the appointments currently resizing.
					//
				else if ( sts.Type == SelectableTimeSlotType.AppointmentResizing )
				{
					ResizeAppointment( sts );
				}

				return false;
			}			
			else if ( item is VisibleDay )
			{
				ClearSelections( true, true, clearExistingSelection, true, true, false );

				VisibleDay iVD = item as VisibleDay;

				if ( iVD != null )
				{
					int startDay = this.VisibleDays.GetIndexOf(this.visibleDayPivot),
						endDay = this.VisibleDays.GetIndexOf(iVD);

					// Indexes are swapped so the loop runs forward no matter which way the user
					// dragged. The first and last fields still keep the drag direction.
					if ( startDay > endDay )
					{
						int temp = startDay;
						startDay = endDay;
						endDay = temp;
					}

					this.firstVisibleDaySelected = this.visibleDayPivot;
					this.lastVisibleDaySelected = iVD;

					for ( int i = startDay; i <= endDay; i++ )
					{
						this.SelectedVisibleDays.Add(this.VisibleDays[i]);
					}

					this.InvalidateAllDayEventArea( true );
				}
				return false;
			}
			else if ( item is Appointment )
			{
				ClearSelections( true, true, true, false, true );

				// Cancel any edit operations.
				// 
				this.InPlaceApptEditManager.EndCurrentEdit( true, true );

				Appointment iApp = item as Appointment;

				if ( iApp != null )
				{   
					// In a range select an appointment that is already selected is toggled off.
					if ( !(CalendarInfo.SelectedAppointments.Exists ( iApp ) ) )
						CalendarInfo.SelectedAppointments.Add( iApp );
					else
						CalendarInfo.SelectedAppointments.Remove( iApp );

					this.InvalidateDayArea( true );
				}
				return false;
			}
			else if ( item is Holiday )
			{
				ClearSelections( true, true, true, true, false );

				Holiday iApp = item as Holiday;

				if ( iApp != null )
				{   
					// Holidays toggle the same way as appointments.
					if ( !(CalendarInfo.SelectedHolidays.Exists ( iApp ) ) )
						CalendarInfo.SelectedHolidays.Add( iApp );
					else
						CalendarInfo.SelectedHolidays.Remove( iApp );

					this.InvalidateDayArea( true );
				}
				return false;
			}

			return true;
		}

		
		bool ISelectionManager.UnselectRange( ISelectableItem item, bool clearExistingSelection )
		{
			if ( item is SelectableTimeSlot )
			{
				SelectableTimeSlot sts = item as SelectableTimeSlot;

				if ( sts.Type == SelectableTimeSlotType.Normal )
				{
					this.selectingTimeSlots = true;
					ISelectionManager selectionManager = this;
					// Unselecting a slot range clears the whole time slot selection.
					selectionManager.UnselectItem( item, clearExistingSelection );
				}

				return false;
			}			
			else if ( item is Appointment )
			{
				ClearSelections( true, true, true, false, true );
				Appointment iApp = item as Appointment;

				if (iApp != null && CalendarInfo.SelectedAppointments.Exists(iApp))
				{
					CalendarInfo.SelectedAppointments.Remove( iApp );
					InvalidateDayArea( true );
				}
				return false;
			}
			else if ( item is Holiday )
			{
				ClearSelections( true, true, true, true, false );

				Holiday iApp = item as Holiday;

				if (iApp != null && CalendarInfo.SelectedHolidays.Exists(iApp))
				{
					CalendarInfo.SelectedHolidays.Remove( iApp );
					InvalidateDayArea( true );
				}
				return false;
			}
			return true;
		}

		#endregion // ISelectionManager Members		

		#region OnBeginInit

		/// <summary>
		/// Called after BeginInit occurs
		/// </summary>
		protected override void OnBeginInit() 
		{
			this.isInitializingComponent = true;
			base.OnBeginInit();
		}
		#endregion //OnBeginInit

		#region OnEndInit
		/// <summary>
		/// Called after EndInit occurs
		/// </summary>
		protected override void OnEndInit()
		{
			// Marks the control as initializing while metrics and child elements are rebuilt
			// below. It is reset before base.OnEndInit runs.
			this.initializing = true;
			
			// Need to dirty metrics because the scrollbars are visible/invisible
			// depending upon whether ClientSizeOrLocationChanged was hooked into
			// by serialization. SIZE/LOCATION properties are serialized into the 
			// constructor before the event is hooked into.
			//
			this.Metrics.Dirty( DayViewMetric.All );

			// Size of the whole UI element should be invalidated in OnEndInit as well
			// because property in ControlBase class may have been deserialized already
			// and since we were setting the rect to (0, 0, 0, 0) boundsChanged wouldn't
			// have been called for us to dirty all the metrics.
			//
			// ------------------------------------------------------------------------
			if ( this.ControlUIElement.Rect.Size != this.ClientSize )
			{
				this.ControlUIElement.Rect = this.ClientRectangle;
				this.ControlUIElement.DirtyChildElements( );
			}
			// ------------------------------------------------------------------------

			if ( !DesignMode )
			{
				// Outside the designer, the view scrolls so the active day's work start time is
				// visible.
				DayOfWeek DOW = this.CalendarInfo.DaysOfWeek[this.CalendarInfo.ActiveDay.Date.DayOfWeek];
				this.EnsureTimeSlotVisible( DOW.WorkDayStartTime.Hour, DOW.WorkDayStartTime.Minute, true );
			}

			this.ControlUIElement.DirtyChildElements( );		
			
			this.initializing = false;

			this.isInitializingComponent = false;

			base.OnEndInit();
		}
		#endregion //OnEndInit

		#region IEmbeddableEditorOwner Implementation

		#region GetActivityText

		string IEmbeddableEditorOwner.GetActivityText( IEditableActivity activity )
		{
			Appointment app = activity as Appointment;
			string str = string.Empty;

			if ( app != null )
			{            
				bool displayInAllDay = this.DisplayAppointmentInAllDayEventArea( app );
				bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;
				bool isInEditMode = this.EditorInfoProvider.IsActivityInEditMode( activity ) || activity == this.activityEnteringEditMode;
				
				// For Office2007 view style and while in edit mode, the text starts
				// with the subject only.
				// 
				if ( isOffice2007 || isInEditMode )
				{
					str = app.Subject;

					if ( isOffice2007 && !isInEditMode )
					{
						// A seperator is appended when there is a location and the appointment
						// is in the all-day event area or doesn't span multiple time slots.
						//
						string location = app.Location;
						bool spansMultipleSlots = UltraDayView.SpansMultipleTimeSlots( app, TimeSlotInterval );
						// A semicolon follows the subject only when both the subject and the
						// location are non-empty.
						bool needSeperator = ( displayInAllDay || ! spansMultipleSlots )
							&& null != location && location.Length > 0 && null != str && str.Length > 0;
						
						// If a custom AppointmentEditor is set, no seperator is appended.
						//
						if ( null != this.AppointmentEditor || null != this.AppointmentEditorComponent )
							needSeperator = false;

						if ( needSeperator )
							str = string.Format( "{0};", str );
					}
				}
				else
				{
					bool sameAsTimeSlot = this.DoesAppointmentFillTimeSlotsCompletely( app );

					System.Text.StringBuilder builder;

					if ( app.Subject != null )
						builder = new System.Text.StringBuilder( app.Subject.Length + 25 );
					else
						builder = new System.Text.StringBuilder( 25 );

					// When printing an appointment that is cut off by the visible time slots,
					// show its times.
					// 
					bool printingTruncatedAppt = false;
					// A printed timed appointment whose start or end slot lies outside the visible
					// slots has its times printed. An end index below zero also counts as cut off.
					if ( IsPrint && !displayInAllDay )
					{
						int startIdx = this.GetTimeSlotIndexFromTime( app.StartDateTime );
						int endIdx = this.GetTimeSlotIndexFromTime( app.EndDateTime );

						// An end index below zero counts as cut off.
						if ( startIdx < this.FirstVisibleTimeSlotIndex || endIdx > this.LastVisibleTimeSlotIndex || endIdx < 0 )
							printingTruncatedAppt = true;
					}
						
					// Times are left out when the appointment lines up exactly with slot
					// boundaries, unless it is cut off in print. All-day events never show times.
					if ( !sameAsTimeSlot || printingTruncatedAppt )
					{
						if ( !app.AllDayEvent )
						{
							builder.Append( UltraScheduleControlBase.GetFormattedAppointmentTime( app, false ) );
							builder.Append( "-" );
							builder.Append( UltraScheduleControlBase.GetFormattedAppointmentTime( app, true ) );
							builder.Append( " " );
						}
					}
                        
					builder.Append( app.Subject );

					if ( app.Location != null && app.Location.Length > 0 )
					{
						builder.Append( " (" );
						builder.Append( app.Location );
						builder.Append( ")" );
					}

					// Show the description only if the appointment spans multiple time slots.
					//
					if( ! displayInAllDay 
						&& null != app.Description && app.Description.Length > 0
						&& this.GetTimeSlotIndexFromTime( app.StartDateTime ) !=
						this.GetTimeSlotIndexFromTime( app.EndDateTime ) )
					{
						builder.Append( "\r\n" );
						// At most the first 256 characters of the description are added to the
						// label.
						if ( app.Description.Length > 256 )
							builder.Append( app.Description.Substring( 0, 256 ) );
						else
							builder.Append( app.Description );
					}

					str = builder.ToString( );
				}
			}

			return str;
		}

		#endregion // GetActivityText

		#region ResolveEditAppearance

		void IEmbeddableEditorOwner.ResolveEditAppearance( IEditableActivity activity, bool isInEditMode, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Appointment app = activity as Appointment;

			if ( app != null )
			{
				bool isAllDayApp = app.AllDayEvent;

				if ( isAllDayApp )
				{
					this.ResolveAllDayEventAppearance( app, ref appearance, ref requestedProps );

					// Appointment editors in all day event area don't have buttons so make sure
					// the appointment editor can fit the whole area inside its client area.
					//
					AppearanceData appData = new AppearanceData();
					AppearancePropFlags requestedPropsTmp = AppearancePropFlags.FontSizeInPoints;
					this.ResolveAllDayEventAppearance( app, ref appData, ref requestedPropsTmp, false );
					// The smaller of the two font sizes is kept, so the edit text is never larger
					// than what the all-day area lays out.
					appearance.FontData.SizeInPoints = Math.Min( appearance.FontData.SizeInPoints, appData.FontData.SizeInPoints );
				}
				else
					this.ResolveAppointmentAppearance(app, ref appearance, ref requestedProps);
			}
		}

		#endregion // ResolveEditAppearance

		#region ExitEditMode

		bool IEmbeddableEditorOwner.ExitEditMode( bool forceExit, bool applyChanges )
		{
			bool retVal = false;

			Appointment app = this.EditorInfoProvider.ActivityInEditMode as Appointment;


			if ( this.EditorInfoProvider.IsInEditMode )
				retVal = this.EditorInfoProvider.GetEditor( this.editModeActivity ).ExitEditMode( forceExit, applyChanges );

			// Update the all-day event layout manager.
			// 
			if ( applyChanges && ( null != app ) && this.DisplayAppointmentInAllDayEventArea( app ) )
				this.AllDayEventManager.OnAfterAppointmentEdited( app );


			return retVal;
		}

		#endregion // ExitEditMode

		#region EnterEditModeOnActivity

		void IEmbeddableEditorOwner.EnterEditModeOnActivity( IEditableActivity activity, EmbeddableUIElementBase embeddableElement )
		{
			// The activity is already in edit mode on this control.
			// 
			if ( activity.EditModeControl == this )
				return;

			// If the activity is marked read only, then don't allow edit mode.
			//
			if ( activity.IsReadOnly )
				return;

			if ( null != activity.EditModeControl )
			{
				// Another control still owns the activity, so it is asked to exit and apply its
				// changes before this control takes the activity over.
				activity.EditModeControl.EditorInfoProvider.ExitEditMode( false, true );

				// Bail out if the other control still holds the activity and
				// is still in edit mode.
				if ( null != activity.EditModeControl && activity.EditModeControl.EditorInfoProvider.IsInEditMode )
					return;
			}

			// Exit the edit mode on the existing activity first if there is one.
			// 
			if (this.editModeActivity != null)
            {
                // Only one activity is edited at a time. If the current edit will not end, the new
                // one is not started.
                this.EditorInfoProvider.ExitEditMode(false, true);

				// In case exiting edit mode fails, don't enter edit mode on this activity.
				if ( this.EditorInfoProvider.IsInEditMode )
					return;
			}

			this.EditorInfoProvider.GetEditor( activity ).EnterEditMode( embeddableElement );
		}

		#endregion // EnterEditModeOnActivity

		#region IsActivityMultiline

		bool IEmbeddableEditorOwner.IsActivityMultiline( IEditableActivity activity )
		{
			Appointment app = activity as Appointment;

			// Called before the null check on app. The result matters only when app is non-null,
			// because of the final return.
			bool displayInAllDay = this.DisplayAppointmentInAllDayEventArea( app );

			// If in office2007 view style, the text of an appointment within one time slot
			// fits in one line.
			// 
			bool isOffice2007 = this.ViewStyleResolved == ViewStyle.Office2007;
			if ( isOffice2007 && !UltraDayView.SpansMultipleTimeSlots( app, this.TimeSlotInterval ) )
				return false;

			return app != null && ! displayInAllDay;
		}

		#endregion // IsActivityMultiline

		#region GetEditor

		EmbeddableEditorBase IEmbeddableEditorOwner.GetEditor( IEditableActivity activity )
		{
			return this.AppointmentEditorResolved;
		}

		#endregion // GetEditor

		#region IsInEditMode

		bool IEmbeddableEditorOwner.IsInEditMode
		{
			get
			{
				return null != this.editModeActivity;
			}
		}

		#endregion // IsInEditMode

		#region IsKeyMapped

		bool IEmbeddableEditorOwner.IsKeyMapped( Keys keyData )
		{
			return this.KeyActionMappings.IsKeyMapped( keyData, (long)this.CurrentState );
		}

		#endregion // IsKeyMapped

		#region IsActivityInEditMode

		bool IEmbeddableEditorOwner.IsActivityInEditMode( IEditableActivity activity )
		{
			return null != activity && activity.IsInEditMode 
				&& null != activity.EditModeControl && activity.EditModeControl == this;
		}
 
		#endregion // IsActivityInEditMode

		#region OnEditorBeforeEnterEditMode

		bool IEmbeddableEditorOwner.OnEditorBeforeEnterEditMode( EmbeddableEditorBase editor, IEditableActivity activity )
		{
			bool retVal = false;
			
			if ( null != editor && null != activity )
			{
				// Set the activityEnteringEditMode member variable so we know which
				// activity the editor we hook into is entering edit mode on.
				// 
				this.activityEnteringEditMode = activity;
				// Events are hooked before the editor enters edit mode, so
				// Editor_OnBeforeEnterEditMode sees this activity. They are unhooked again in
				// Editor_OnAfterExitEditMode.
				this.HookEditorEvents( editor, false );

				retVal = true;
			}

			return retVal;
		}

		#endregion // OnEditorBeforeEnterEditMode

		#region OnActivityDoubleClick

		void IEmbeddableEditorOwner.OnActivityDoubleClick( IEditableActivity activity )
		{
			this.DoubleClickReceived = true;

			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
				this.DoAppointmentDoubleClick( activity as Appointment );
		}

		#endregion // OnActivityDoubleClick

		#region WrapActivityText

		bool IEmbeddableEditorOwner.WrapActivityText( IEditableActivity activity )
		{
			return true;
		}

		#endregion // WrapActivityText

		#region GetSpellChecker

		Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker IEmbeddableEditorOwner.GetSpellChecker( IEditableActivity activity )
		{
			if ( activity.ActivityType == ActivityTypeEnum.Appointment )
				return this.CalendarInfo.SpellCheckerForAppointmentSubject;

			return null;
		}
 
		#endregion // GetSpellChecker

		#region ActivityInEditMode

		IEditableActivity IEmbeddableEditorOwner.ActivityInEditMode
		{
			get
			{
				return this.editModeActivity;
			}
		}
 
		#endregion // ActivityInEditMode

		#region HookEditorEvents

		internal override void HookEditorEvents( EmbeddableEditorBase editor, bool unhook )
		{
			if ( null == editor || editor.Disposed )
				return;

			if ( ! unhook )
			{
				editor.ValueChanged									+= this.Editor_OnValueChanged;
				editor.BeforeEnterEditMode							+= this.Editor_OnBeforeEnterEditMode;
				editor.AfterEnterEditMode							+= this.Editor_OnAfterEnterEditMode;
				editor.BeforeExitEditMode							+= this.Editor_OnBeforeExitEditMode;
				editor.AfterExitEditMode							+= this.Editor_OnAfterExitEditMode;
				editor.KeyDown										+= this.Editor_OnKeyDown;
			}
			else
			{
				editor.ValueChanged									-= this.Editor_OnValueChanged;
				editor.BeforeEnterEditMode							-= this.Editor_OnBeforeEnterEditMode;
				editor.AfterEnterEditMode							-= this.Editor_OnAfterEnterEditMode;
				editor.BeforeExitEditMode							-= this.Editor_OnBeforeExitEditMode;
				editor.AfterExitEditMode							-= this.Editor_OnAfterExitEditMode;
				editor.KeyDown										-= this.Editor_OnKeyDown;
			}
		}

		#endregion // HookEditorEvents

		#region ShouldIncludeEditElements
		internal bool ShouldIncludeEditElements( IEditableActivity activity )
		{
			// Editor elements are left out only in the mode that shows them on the active slot
			// outside edit mode, and then only for activities that are not entering or in edit
			// mode.
			return ShowEditorButtons.OnActiveTimeSlotWhenNotInEditMode != this.ShowEditorButtons
				|| ( ( null != activity ) && ( ( activity == this.activityEnteringEditMode ) || ( activity == this.editModeActivity ) ) );
		}

		#endregion //ShouldIncludeEditElements

		#region Editor Event Handlers

		private void Editor_OnValueChanged(object sender, EventArgs e)
		{
			// Set the clickToAddAppointmentModified to true if editor's value has changed while 
			// editing the click-to-add appointment.
			//
			if ( null != this.clickToAddAppointment && this.clickToAddAppointment == this.editModeActivity )
				this.clickToAddAppointmentModified = true;
		}

		private void Editor_OnBeforeEnterEditMode(object sender, CancelEventArgs e)
		{
			if ( this.activityEnteringEditMode == null )
				return;

			if ( !e.Cancel )
			{
				EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.activityEnteringEditMode );
				IEditableActivity activity = editor.ElementBeingEdited.OwnerContext as IEditableActivity;

				if ( activity == null )
					return;

				// Cleared only once the edited element resolves to an activity. If the owner
				// context is not an activity, the pending marker stays set.
				this.activityEnteringEditMode = null;

				// Set the EditModeControl property on the activity to us. This will cause the activity
				// to be dirtied as well.
				//
				activity.EditModeControl = this;

				// Remember the activity in edit mode so that OnAfterExitEditMode can release it.
				// 
				this.editModeActivity = activity;

				// For an all-day event, position the embeddable element over the whole area
				// inside the borders of its parent element.
				// 
				Appointment app = this.editModeActivity as Appointment;
				// app is used with no null check, so this path expects only Appointment activities
				// to reach edit mode.
				if ( app.AllDayEvent && null != editor.ElementBeingEdited )
				{
					// Calculate the rect from the rect of the parent element.
					//
					Rectangle rect = editor.ElementBeingEdited.Parent.RectInsideBorders;
					editor.ElementBeingEdited.Rect = rect;
				}
				
				// Let the element being edited reposition its child elements in its new bounds.
				//
				if ( null != editor.ElementBeingEdited )
				{
					editor.ElementBeingEdited.DirtyChildElements( true );
					editor.ElementBeingEdited.VerifyChildElements( true );
				}
			}
		}

		private void Editor_OnAfterEnterEditMode(object sender, EventArgs e)
		{
			if ( null == this.editModeActivity )
				return;

            if (this.toolTip != null)
                this.toolTip.Hide();

			// Start editing with no text selected.
			//
			EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.editModeActivity );
			if ( editor.SupportsSelectableText )
			{
				editor.SelectionStart = 0;
				editor.SelectionLength = 0;
			}

			// Invalidate the children so the button can become visible which should happen
			// if the editing happens on the active time slot.
			// 
            if (null != this.ControlUIElement)
                this.ControlUIElement.DirtyChildElements(true);
        }

		private void Editor_OnBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
		{
			// This guard stops re-entry while the handler is running, for example when adding or
			// removing an appointment sets off another exit.
			if ( this.isInBeforeExitEditMode )
				return;

			try
			{
				this.isInBeforeExitEditMode = true;

				EmbeddableEditorBase editor = this.EditorInfoProvider.GetEditor( this.editModeActivity );

				if ( !e.Cancel )
				{
					// Check if we are editing a click-to-add appointment and the user has not made any modifications.
					//
					bool cancelingEditOnClickToAddAppointment = null != this.clickToAddAppointment 
						&& this.clickToAddAppointment == this.editModeActivity 
						&& ( !e.ApplyChanges || ! this.clickToAddAppointmentModified );

					if ( e.ApplyChanges )
					{
						switch ( this.editModeActivity.ActivityType )
						{
							case ActivityTypeEnum.Appointment:
								Appointment app = (Appointment)this.editModeActivity;

								// Set the subject from the editor's value.
								//
								app.Subject = editor.IsValid ? editor.DataValueToText( editor.Value, editor.ElementBeingEdited.Owner, editor.ElementBeingEdited.OwnerContext ) : app.Subject;

								// If the appointment was created by clicking on an empty time slot,
								// add it to the appointments now.
								//
								if ( null != this.autoCreatedAppointment && this.autoCreatedAppointment == app )
								{
									// If the allow adding of appts is false, then do not allow the appointment
									// to be added.
									//
									if ( null == this.CalendarInfo.Appointments.Add( this.autoCreatedAppointment ) )
										return;

									this.autoCreatedAppointment = null;
								}

								AppointmentEventArgs args = new AppointmentEventArgs( app );
								this.FireEvent( DayViewEventIds.AfterAppointmentEdited, args );
								break;
						}
					}

					// If editing click to add appointment and the user has not modified any props
					// while editing, then simply remove the appointment.
					//
					if ( cancelingEditOnClickToAddAppointment )
					{
						// This is our click-to-add appointment, remove it gracefully.
						//
						this.CalendarInfo.Appointments.Remove( this.clickToAddAppointment );
					}
				}
			}
			finally
			{
				// An auto created appointment that has not been added is disposed of.
				//
				if ( null != this.autoCreatedAppointment )
				{
					// Remember the start/end time of the auto created appointment so its
					// time slot range can be selected again.
					//
					DateTime start = this.autoCreatedAppointment.StartDateTime;
					DateTime end = this.autoCreatedAppointment.EndDateTime;

					bool alreadyDirtiedAppointmentLayout = false;

					// If the appointment was displayed in the all-day event area, reposition
					// the all-day event layout.
					// 
					if ( this.DisplayAppointmentInAllDayEventArea( this.autoCreatedAppointment ) )
					{
						alreadyDirtiedAppointmentLayout = true;
						this.AllDayEventManager.Dirty( );
						this.ControlUIElement.DirtyChildElements( true );
					}

					// Dispose the auto created appointment.
					//
					this.autoCreatedAppointment.Dispose( );
					this.autoCreatedAppointment = null;

					// A range is selected again only for appointments shown in the timed area. The
					// all-day path above has already dirtied its own layout.
					if ( !alreadyDirtiedAppointmentLayout )
					{
						// Select the the time slot range of the appointment we had deleted.
						//
						SelectedTimeSlotRange range = new SelectedTimeSlotRange( this, start, end.AddSeconds( -1 ) );

						BeforeTimeSlotSelectionChangedEventArgs args = new BeforeTimeSlotSelectionChangedEventArgs( this.selectedTimeSlotRange, range );
						this.FireEvent( DayViewEventIds.BeforeTimeSlotSelectionChanged, args );
						if ( !args.Cancel )
						{
							this.selectedTimeSlotRange = range;

							this.ControlUIElement.DirtyChildElements( true );
							this.FireEvent( DayViewEventIds.AfterTimeSlotSelectionChanged, new System.EventArgs( ) );
						}
					}
				}

				this.isInBeforeExitEditMode = false;
				this.clickToAddAppointment = null;
				this.clickToAddAppointmentModified = false;
			}
		}

		private void Editor_OnAfterExitEditMode(object sender, EventArgs e)
		{
			// editModeActivity is read here with no null check. This handler relies on the enter
			// handler having set it first.
			switch ( this.editModeActivity.ActivityType )
			{
				case ActivityTypeEnum.Appointment:
					this.HookEditorEvents( this.AppointmentEditorResolved, true );
					break;
			}

			this.editModeActivity.EditModeControl = null;
			this.editModeActivity = null;

			// Also dirty the client element so the client gets the notification that
			// the edit mode element has finished.
			//
            if ( null != this.ControlUIElement )
                this.ControlUIElement.DirtyChildElements( true );
		}

		private void Editor_OnKeyDown(object sender, KeyEventArgs e)
		{
			if ( this.editModeActivity == null )
				return;

            if (ControlUIElement != null)
                ControlUIElement.ProcessKeyDown(e);
        }

		#endregion // Editor Event Handlers
        
		#region ISilentTextBoxOwner Members

		void ISilentTextBoxOwner.OnKeyDown(KeyEventArgs e)
		{
			this.OnKeyDown(e);
		}

		void ISilentTextBoxOwner.OnKeyPress(KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		void ISilentTextBoxOwner.OnKeyUp(KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		bool ISilentTextBoxOwner.ShouldProcessDialogKey(Keys keyData)
		{
			return !this.IsInputKey(keyData);
		}
		#endregion

		#endregion // IEmbeddableEditorOwner Implementation

		#region CalendarLook Related

		internal virtual System.Drawing.Color DefaultWorkingHourTimeSlotBorderColor
		{
			get
			{
				// The local is never used. Reading CalendarLook is what makes it initialise before
				// the view style is resolved.
				UltraCalendarLook l = this.CalendarLook; // Init CalendarLook
				
				ViewStyle viewStyle = this.ViewStyleResolved;

				return GetDefaultTimeSlotBorderColor( viewStyle, true );
			}
		}

		internal virtual System.Drawing.Color DefaultNonWorkingHourTimeSlotBorderColor
		{
			get
			{
				// The same initialising read as for the working hour colour.
				UltraCalendarLook l = this.CalendarLook; // Init CalendarLook
				
				ViewStyle viewStyle = this.ViewStyleResolved;

				return GetDefaultTimeSlotBorderColor( viewStyle, false );
			}
		}

		internal static System.Drawing.Color GetDefaultTimeSlotBorderColor( ViewStyle viewStyle, bool isWorkingHour )
		{
			switch ( viewStyle )
			{
				case ViewStyle.VisualStudio2005:
					// Since in VS2005, we are simulating Outlook 2003 day view, the border colors should
					// be simillar as well.
					//
					if ( XPThemes.CurrentThemeName == null )
						return System.Drawing.SystemColors.ControlDark;
					else if ( XPThemes.CurrentThemeName.Equals( "Metallic" ) )
						return System.Drawing.SystemColors.ControlDark;
					else
						return VisualStudio2005ColorTable.Colors.ToolboxGroupHeaderBackColor;
				
				case ViewStyle.Office2003:
					if ( !isWorkingHour ) 
						return Outlook2003Colors.NonWorkingHourTimeSlotBorderColor;
					return Outlook2003Colors.WorkingHourTimeSlotBorderColor;
				
				default:
					return System.Drawing.SystemColors.ControlDark;
			}
		}

		#endregion // CalendarLook Related

		#region TimeSlots Related

		/// <summary>
		/// Converts the date from the additional time zone to the current time zone.
		/// </summary>
		internal void ApplyAdditionalTimeZoneOffset( ref DateTime date )
		{
			// The additional zone's UTC offset is taken off to reach UTC, then the current zone's
			// offset is added. With an additional zone at +5:00 and a local zone at -3:00, 10:00
			// becomes 05:00 UTC and then 02:00 local.
			date = date.Subtract( this.AdditionalTimeZoneUtcOffset );
			TimeZoneInfo timeZone = TimeZoneInfo.CurrentTimeZone;
			if ( null != timeZone )
				date = date.Add( timeZone.UtcOffset );
		}

		internal TimeSlotsCollection TimeSlotsAdditionalTimeZone
		{
			get 
			{
				// Created on first use. The main element then re-lays its children so the extra
				// time zone column appears.
				if ( this.timeSlotsAdditionalTimeZone == null )
				{
					this.timeSlotsAdditionalTimeZone = new TimeSlotsCollection( this, this.timeSlotInterval, true );

					if ( null != this.mainElement )
						this.mainElement.VerifyChildElements( true );
				}

				return this.timeSlotsAdditionalTimeZone;
			}
		}

		/// <summary>
		/// Returns the number of time slots contained within the first hour of the logical day.
		/// Without a logical day offset this is the number of time slots per hour.
		/// </summary>
		internal int TimeSlotsInFirstHour
		{
			get
			{
				return this.GetTimeSlotsInFirstHour( false );
			}
		}

		// Takes in a boolean indicating whether to account for the additional time zone offset.
		//
		internal int GetTimeSlotsInFirstHour( bool additionalTimeZone )
		{
			UltraCalendarInfo ci = this.CalendarInfo;

			// With no logical day offset the first hour is a full hour.
			if ( ci.LogicalDayOffset == TimeSpan.Zero )
				return this.TimeSlotsPerDescriptor;

			DateTime dt = DateTime.Today;
			dt = dt.Add( ci.LogicalDayOffset );

			// If we need it for additional timezone, then we need to apply the offset.
			//
			if ( additionalTimeZone )
				this.ApplyAdditionalTimeZoneOffset( ref dt );

			// Minutes left in the hour in which the logical day begins. With a 2:20 offset and a
			// 15 minute interval, 60 - 20 = 40 minutes, and Ceiling(40 / 15) gives 3 slots. With a
			// 2:00 offset, 60 - 0 = 60 minutes gives 4 slots, the same as a plain hour.
			int mins     = 60 - dt.Minute;
			int interval = (int)this.TimeSlotInterval;

			// It's important to round it up so that the time slot in which logical day 
			// offset falls is included as a full schedule time slot interval.
			//
			int numSlots = (int)System.Math.Ceiling( (double)mins / interval );
			return numSlots;
		}

		// Returns true if the appointment starts on a time slot boundary and its duration
		// is a whole number of time slots.
		//
		internal bool DoesAppointmentFillTimeSlotsCompletely( Appointment appointment )
		{
			if ( null == appointment )
				return false;

			int interval = (int)this.TimeSlotInterval;

			// An appointment that starts off a slot boundary never fills its slots exactly. With
			// 30 minute slots, a 9:15 start fails here even if it lasts a whole hour.
			if ( appointment.StartDateTime.Minute % interval != 0 )
				return false;

			TimeSpan duration = appointment.EndDateTime.Subtract( appointment.StartDateTime );
			// Duration is cut down to whole minutes before the modulo, so leftover seconds are
			// dropped. A 60 minute 30 second appointment still counts as a multiple of 30.
			int minutes = (int)duration.TotalMinutes;

			return minutes % interval == 0;
		}

		#endregion // TimeSlots Related

		#region CreateComponentRole

		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole()
		{
			return new UltraDayViewRole(this);
		}

		#endregion // CreateComponentRole

		#region OnApplicationStyleChanged

		/// <summary>
		/// Called when a ApplicationStyle related properties are modified
		/// that requires the control to be repositioned and repainted.
		/// </summary>
		protected internal override void OnApplicationStyleChanged()
		{
			this.DirtyCachedHeights();
			this.DirtyColumnGroupScrollbar();
			this.DirtyTimeSlots( false );
			// Marks the more-items images for rebuilding, along with the cached heights, scrollbar
			// and time slots above, so they pick up the new style.
			this.moreItemsImagesDirty = true;

			base.OnApplicationStyleChanged();		
		}

		#endregion //OnApplicationStyleChanged
	}
}
