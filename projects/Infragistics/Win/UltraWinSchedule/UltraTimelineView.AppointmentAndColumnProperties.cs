using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.TimelineView;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraTimelineView class

	public partial class UltraTimelineView
	{
		#region Properties

		#region AppointmentToolTipVisibility

		/// <summary>
		/// Determines when tooltips are displayed for appointments.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_AppointmentToolTipVisibility")]
		[LocalizedCategory("LC_Activity")]
		public TimelineViewActivityToolTipVisibility AppointmentToolTipVisibility
		{
			get
			{
				return this.appointmentToolTipVisibility;
			}
			set
			{
				// The equality guard keeps NotifyPropChange from firing when the same value is
				// assigned again.
				if ( value != this.appointmentToolTipVisibility )
				{
					this.appointmentToolTipVisibility = value;
					base.NotifyPropChange( TimelineViewPropertyIds.AppointmentToolTipVisibility );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="AppointmentToolTipVisibility"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentToolTipVisibility()
		{
			return this.appointmentToolTipVisibility != TimelineViewActivityToolTipVisibility.Default;
		}

		/// <summary>
		/// Resets the <see cref="AppointmentToolTipVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentToolTipVisibility()
		{
			this.AppointmentToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
		}

		#endregion AppointmentToolTipVisibility

		#region AppointmentToolTipVisibilityResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="AppointmentToolTipVisibility"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewActivityToolTipVisibility AppointmentToolTipVisibilityResolved
		{
			get
			{
				TimelineViewActivityToolTipVisibility visibility = this.AppointmentToolTipVisibility;

				if ( visibility != TimelineViewActivityToolTipVisibility.Default )
					return visibility;

				// Default resolves by view style: Always under Office2007, and OnlyWhenNeeded for
				// every other style.
				if ( this.ViewStyleResolved != ViewStyle.Office2007 )
					return TimelineViewActivityToolTipVisibility.OnlyWhenNeeded;

				return TimelineViewActivityToolTipVisibility.Always;
			}
		}

		#endregion AppointmentToolTipVisibilityResolved

		#region AppointmentVisibility

		/// <summary>
		/// Determines which appointments are displayed by the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_AppointmentVisibility")]
		[LocalizedCategory("LC_Activity")]
		public TimelineViewAppointmentVisibility AppointmentVisibility
		{
			get
			{
				return this.appointmentVisibility;
			}
			set
			{
				if ( value != this.appointmentVisibility )
				{
					this.appointmentVisibility = value;
					base.NotifyPropChange( TimelineViewPropertyIds.AppointmentVisibility );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="AppointmentVisibility"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppointmentVisibility()
		{
			return this.appointmentVisibility != TimelineViewAppointmentVisibility.Default;
		}

		/// <summary>
		/// Resets the <see cref="AppointmentVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppointmentVisibility()
		{
			this.AppointmentVisibility = TimelineViewAppointmentVisibility.Default;
		}

		#endregion AppointmentVisibility

		#region AppointmentVisibilityResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="AppointmentVisibility"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TimelineViewAppointmentVisibility AppointmentVisibilityResolved
		{
			get
			{
				TimelineViewAppointmentVisibility visibility = this.AppointmentVisibility;

				if ( visibility != TimelineViewAppointmentVisibility.Default )
					return visibility;

				UltraCalendarInfo calendarInfo = this.CalendarInfo;

				// When all-day events are turned off in CalendarInfo, Default resolves to hiding
				// them.
				if ( calendarInfo.AllowAllDayEvents == false )
					return TimelineViewAppointmentVisibility.HideAllDayEvents;

				return TimelineViewAppointmentVisibility.Show;
			}
		}

		#endregion AppointmentVisibilityResolved

		#region AutoAppointmentCreate

		/// <summary>
		/// Determines whether an appointment is created automatically when the user types while a time range is selected.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_AutoAppointmentCreate")]
		[LocalizedCategory("LC_UserInteraction")]
		public bool AutoAppointmentCreate
		{
			get
			{
				return this.autoAppointmentCreate;
			}
			set
			{
				if ( value != this.autoAppointmentCreate )
				{
					this.autoAppointmentCreate = value;
					base.NotifyPropChange( TimelineViewPropertyIds.AutoAppointmentCreate );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="AutoAppointmentCreate"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoAppointmentCreate()
		{
			// The default is true, so only false is serialized. This test must stay in step with
			// the value used by ResetAutoAppointmentCreate.
			return this.AutoAppointmentCreate == false;
		}

		/// <summary>
		/// Resets the <see cref="AutoAppointmentCreate"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentCreate()
		{
			this.AutoAppointmentCreate = true;
		}

		#endregion AutoAppointmentCreate

		#region AutoAppointmentCreateResolved

		internal bool AutoAppointmentCreateResolved
		{
			get
			{
				bool separateOwners = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
				Owner owner = this.ActiveOwner;

				// In Separate grouping, creation needs an active owner that is not locked. In
				// Merged grouping the active owner is never consulted.
				if ( separateOwners && ( owner == null || owner.Locked ) )
					return false;

				return this.AutoAppointmentCreate;
			}
		}

		#endregion AutoAppointmentCreateResolved

		#region AutoAppointmentDialog

		/// <summary>
		/// Determines whether the appointment dialog is displayed automatically when the user double-clicks a time range.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_AutoAppointmentDialog")]
		public bool AutoAppointmentDialog
		{
			get
			{
				return this.autoAppointmentDialog;
			}
			set
			{
				if ( value != this.autoAppointmentDialog )
				{
					this.autoAppointmentDialog = value;
					base.NotifyPropChange( TimelineViewPropertyIds.AutoAppointmentDialog );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="AutoAppointmentDialog"/> property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAutoAppointmentDialog()
		{
			// The default is true, so only false is serialized. Keep this in step with
			// ResetAutoAppointmentDialog.
			return this.AutoAppointmentDialog == false;
		}

		/// <summary>
		/// Resets the <see cref="AutoAppointmentDialog"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoAppointmentDialog()
		{
			this.AutoAppointmentDialog = true;
		}

		#endregion AutoAppointmentDialog

		#region AutoAppointmentDialogResolved

		internal bool AutoAppointmentDialogResolved
		{
			get
			{
				bool separateOwners = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;
				Owner owner = this.ActiveOwner;

				// Same owner rule as AutoAppointmentCreateResolved: in Separate grouping a missing
				// or locked active owner disables the dialog.
				if ( separateOwners && ( owner == null || owner.Locked ) )
					return false;

				return this.AutoAppointmentDialog;
			}
		}

		#endregion AutoAppointmentDialogResolved

		#region ColumnAutoSizing

		/// <summary>
		/// Determines which columns are affected when the user auto-sizes a column header.
		/// </summary>
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_ColumnAutoSizing")]
		public TimelineViewColumnAutoSizing ColumnAutoSizing
		{
			get
			{
				return this.columnAutoSizing;
			}
			set
			{
				if ( value != this.columnAutoSizing )
				{
					this.columnAutoSizing = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnAutoSizing );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnAutoSizing"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnAutoSizing()
		{
			// PrimaryIntervalOnly is the default. This test and ResetColumnAutoSizing must use the
			// same value.
			return this.columnAutoSizing != TimelineViewColumnAutoSizing.PrimaryIntervalOnly;
		}

		/// <summary>
		/// Resets the <see cref="ColumnAutoSizing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnAutoSizing()
		{
			this.ColumnAutoSizing = TimelineViewColumnAutoSizing.PrimaryIntervalOnly;
		}

		#endregion ColumnAutoSizing

		#region ColumnAutoSizingResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="ColumnAutoSizing"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TimelineViewColumnAutoSizing ColumnAutoSizingResolved
		{
			get
			{
				TimelineViewColumnSizing sizing = this.ColumnSizing;

				// ColumnSizing is tested as a flag set. Without the Header flag, auto-sizing
				// resolves to None whatever ColumnAutoSizing holds.
				if ( ( sizing & TimelineViewColumnSizing.Header ) == 0 )
					return TimelineViewColumnAutoSizing.None;

				return this.ColumnAutoSizing;
			}
		}

		#endregion ColumnAutoSizingResolved

		#region ColumnHeaderAppearance

		/// <summary>
		/// Determines the appearance of the column headers.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnHeaderAppearance")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public AppearanceBase ColumnHeaderAppearance
		{
			get
			{
				// The appearance slot index must match in the getter, setter,
				// HasColumnHeaderAppearance, serialization and reset, and must differ from
				// OwnerHeaderAppearance's slot.
				return this.GetAppearance( 1 );
			}
			set
			{
				// A notification is raised only when SetAppearance reports a change.
				if ( this.SetAppearance( 1, value ) )
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnHeaderAppearance );
			}
		}

		/// <summary>
		/// Returns whether the <see cref="ColumnHeaderAppearance"/> has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasColumnHeaderAppearance
		{
			get
			{
				return this.GetHasAppearance( 1 );
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnHeaderAppearance"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderAppearance()
		{
			return this.GetShouldSerializeAppearance( 1 );
		}

		/// <summary>
		/// Resets the <see cref="ColumnHeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderAppearance()
		{
			this.ResetAppearance( 1 );
		}

		#endregion ColumnHeaderAppearance

		#region ColumnHeaderImageSize

		/// <summary>
		/// Determines the size of the images displayed in the column headers.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnHeaderImageSize")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public Size ColumnHeaderImageSize
		{
			get
			{
				if ( this.columnHeaderImageSize.HasValue == false )
					return Size.Empty;

				return this.columnHeaderImageSize.Value;
			}
			set
			{
				// The backing field is nullable, so the first assignment always stores a value and
				// notifies, even when that value is Size.Empty. From then on the property
				// serializes, and an assigned Size.Empty hides images instead of using the default
				// size.
				if ( this.columnHeaderImageSize.HasValue == false || value != this.columnHeaderImageSize.Value )
				{
					this.columnHeaderImageSize = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnHeaderImageSize );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnHeaderImageSize"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageSize()
		{
			return this.columnHeaderImageSize.HasValue;
		}

		/// <summary>
		/// Resets the <see cref="ColumnHeaderImageSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageSize()
		{
			// Only a stored value is cleared and notified, so resetting an unset size raises no
			// change notification.
			if ( this.columnHeaderImageSize.HasValue )
			{
				this.columnHeaderImageSize = null;
				base.NotifyPropChange( TimelineViewPropertyIds.ColumnHeaderImageSize );
			}
		}

		#endregion ColumnHeaderImageSize

		#region ColumnHeaderImageSizeResolved

		/// <summary>
		/// Returns the size of the images displayed in the column headers.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Size ColumnHeaderImageSizeResolved
		{
			get
			{
				// Hidden images always resolve to Size.Empty, whatever ColumnHeaderImageSize
				// holds.
				if ( this.columnHeaderImageVisible == false )
					return Size.Empty;

				Size? imageSize = this.columnHeaderImageSize;

				if ( imageSize.HasValue == false )
					return UltraTimelineView.DefaultImageSize;

				Size size = imageSize.Value;

				// An explicit Size.Empty hides the images. This is different from an unset value,
				// which falls back to DefaultImageSize above.
				if ( size.IsEmpty )
					return Size.Empty;

				// a missing dimension is taken from the other one, or from the default size
				int fallbackWidth = size.Height > 0 ? size.Height : UltraTimelineView.DefaultImageSize.Width;
				int fallbackHeight = size.Width > 0 ? size.Width : UltraTimelineView.DefaultImageSize.Height;

				// A zero or negative dimension is filled from the other dimension when that one is
				// positive, otherwise from DefaultImageSize. For example, (0, 20) resolves to
				// 20x20, (16, 0) to 16x16, and (-1, -1) to DefaultImageSize.
				return new Size(
					size.Width > 0 ? size.Width : fallbackWidth,
					size.Height > 0 ? size.Height : fallbackHeight );
			}
		}

		#endregion ColumnHeaderImageSizeResolved

		#region ColumnHeaderImageVisible

		/// <summary>
		/// Determines whether images are displayed in the column headers.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnHeaderImageVisible")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public bool ColumnHeaderImageVisible
		{
			get
			{
				return this.columnHeaderImageVisible;
			}
			set
			{
				if ( value != this.columnHeaderImageVisible )
				{
					this.columnHeaderImageVisible = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnHeaderImageVisible );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnHeaderImageVisible"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageVisible()
		{
			// The default is true, so only false is serialized. Keep this in step with
			// ResetColumnHeaderImageVisible.
			return this.columnHeaderImageVisible == false;
		}

		/// <summary>
		/// Resets the <see cref="ColumnHeaderImageVisible"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageVisible()
		{
			this.ColumnHeaderImageVisible = true;
		}

		#endregion ColumnHeaderImageVisible

		#region ColumnScrollBarVisibility

		/// <summary>
		/// Determines whether the column scrollbar is displayed.
		/// </summary>
		[LocalizedCategory("LC_DateTimeInterval")]
		[LocalizedDescription("LD_UltraTimelineView_ColumnScrollBarVisibility")]
		public TimelineViewColumnScrollBarVisibility ColumnScrollBarVisibility
		{
			get
			{
				return this.columnScrollBarVisibility;
			}
			set
			{
				if ( value != this.columnScrollBarVisibility )
				{
					this.columnScrollBarVisibility = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnScrollBarVisibility );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnScrollBarVisibility"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnScrollBarVisibility()
		{
			// Show is the default. Keep it in step with ResetColumnScrollBarVisibility.
			return this.columnScrollBarVisibility != TimelineViewColumnScrollBarVisibility.Show;
		}

		/// <summary>
		/// Resets the <see cref="ColumnScrollBarVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnScrollBarVisibility()
		{
			this.ColumnScrollBarVisibility = TimelineViewColumnScrollBarVisibility.Show;
		}

		#endregion ColumnScrollBarVisibility

		#region ColumnSizing

		/// <summary>
		/// Determines how the user can resize columns.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnSizing")]
		[LocalizedCategory("LC_UserInteraction")]
		public TimelineViewColumnSizing ColumnSizing
		{
			get
			{
				return this.columnSizing;
			}
			set
			{
				if ( value != this.columnSizing )
				{
					this.columnSizing = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnSizing );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnSizing"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnSizing()
		{
			// Header is the default. This value also enables header auto-sizing in
			// ColumnAutoSizingResolved.
			return this.columnSizing != TimelineViewColumnSizing.Header;
		}

		/// <summary>
		/// Resets the <see cref="ColumnSizing"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnSizing()
		{
			this.ColumnSizing = TimelineViewColumnSizing.Header;
		}

		#endregion ColumnSizing

		#region ColumnWidth

		/// <summary>
		/// Determines the width of the columns. A value of zero uses the ideal width of the primary interval's headers.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_ColumnWidth")]
		[LocalizedCategory("LC_DateTimeInterval")]
		public int ColumnWidth
		{
			get
			{
				return this.columnWidth;
			}
			set
			{
				if ( value != this.columnWidth )
				{
					this.columnWidth = value;
					base.NotifyPropChange( TimelineViewPropertyIds.ColumnWidth );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="ColumnWidth"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumWidth()
		{
			// Zero is the default. A negative width still serializes, yet ColumnWidthResolved
			// treats it like zero.
			return this.columnWidth != 0;
		}

		/// <summary>
		/// Resets the <see cref="ColumnWidth"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumWidth()
		{
			this.ColumnWidth = 0;
		}

		#endregion ColumnWidth

		#region ColumnWidthResolved

		/// <summary>
		/// Returns the width of the columns.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int ColumnWidthResolved
		{
			get
			{
				// Zero or a negative width falls back to the ideal header width of the primary
				// interval's column metrics.
				if ( this.columnWidth <= 0 )
					return this.Metrics.ColumnMetrics[this.PrimaryInterval].IdealHeaderWidth;

				return this.columnWidth;
			}
		}

		#endregion ColumnWidthResolved

		#region CurrentState

		/// <summary>
		/// Returns the current state of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTimelineViewState CurrentState
		{
			get
			{
				UltraCalendarInfo calendarInfo = this.CalendarInfo;
				UltraTimelineViewState state = UltraTimelineViewState.None;
				bool separateOwners = this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Separate;

				if ( separateOwners )
					state |= UltraTimelineViewState.MultipleOwners;

				// NonVisibleOwners is reported only together with MultipleOwners, that is, only in
				// Separate grouping.
				if ( ( state & UltraTimelineViewState.MultipleOwners ) == UltraTimelineViewState.MultipleOwners && this.Metrics.HasNonVisibleOwners )
					state |= UltraTimelineViewState.NonVisibleOwners;

				// ActiveOwner and ActiveOwnerLocked are reported only in Separate grouping. In
				// Merged grouping a set activeOwner is not reflected in the state.
				if ( separateOwners && this.activeOwner != null )
				{
					state |= UltraTimelineViewState.ActiveOwner;

					if ( this.activeOwner.Locked )
						state |= UltraTimelineViewState.ActiveOwnerLocked;
				}

				if ( this.selectedDateTimeRange != null )
					state |= UltraTimelineViewState.DateTimeRangeSelected;

				// Holidays count as selected activity here, but notes do not.
				if ( calendarInfo.SelectedAppointments.Count > 0 || calendarInfo.SelectedHolidays.Count > 0 )
					state |= UltraTimelineViewState.ActivitySelected;

				if ( calendarInfo.SelectedAppointments.Count == 1 )
					state |= UltraTimelineViewState.SingleAppointmentSelected;

				// This flag is set only when at least one appointment is selected and no notes or
				// holidays are selected.
				if ( calendarInfo.SelectedAppointments.Count > 0 && calendarInfo.SelectedNotes.Count == 0 && calendarInfo.SelectedHolidays.Count == 0 )
					state |= UltraTimelineViewState.OnlyAppointmentsSelected;

				if ( this.embeddableEditorManager != null && this.embeddableEditorManager.IsInEditMode() )
					state |= UltraTimelineViewState.AppointmentEditing;

				// This flag depends on AutoAppointmentCreateResolved, so the owner rule for
				// Separate grouping applies here too.
				if ( this.AutoAppointmentCreateResolved )
				{
					TimeSpan minimumDuration = this.MinimumActivityDurationResolved;
					DateTimeRange selectedRange = this.SelectedDateTimeRange;

					// A zero minimum duration lets any selected range qualify. For example, with a
					// 30-minute minimum a 15-minute selection does not set AutoAppointmentCreate,
					// while a 30-minute one does.
					if ( selectedRange != null && ( minimumDuration == TimeSpan.Zero || selectedRange.Range >= minimumDuration ) )
						state |= UltraTimelineViewState.AutoAppointmentCreate;
				}

				if ( this.AutoAppointmentDialogResolved )
					state |= UltraTimelineViewState.AutoAppointmentDialog;

				// Resizing is reported only while resizing is allowed and a resizing manager
				// exists and reports it is resizing.
				if ( this.allowAppointmentResize && this.appointmentResizingManager != null && this.appointmentResizingManager.IsResizing )
					state |= UltraTimelineViewState.AppointmentResizing;

				TabNavigation tabNavigation = this.TabNavigationResolved;

				// With NextControl the Tab key leaves the control, so neither Tab navigation flag
				// is set.
				if ( tabNavigation != Infragistics.Win.UltraWinSchedule.TabNavigation.NextControl )
				{
					_TabNavigationCache cache = this.TabNavigationCache;
					bool hasVisibleActivity = cache.HasVisibleActivity;
					SelectedAppointmentsCollection selectedAppointments = this.CalendarInfo.SelectedAppointments;

					switch ( tabNavigation )
					{
						case Infragistics.Win.UltraWinSchedule.TabNavigation.NextActivity:
							// With NextActivity, Tab can move both ways whenever any visible
							// activity exists, regardless of the selection.
							if ( hasVisibleActivity && cache.Activities.Count > 0 )
							{
								state |= UltraTimelineViewState.TabKeyNavigatesPrevious;
								state |= UltraTimelineViewState.TabKeyNavigatesNext;
							}
							break;

						case Infragistics.Win.UltraWinSchedule.TabNavigation.NextControlOnLastActivity:
							int activityCount = cache.Activities.Count;

							if ( hasVisibleActivity && activityCount > 0 )
							{
								// With no selected appointment, first and last stay null and both
								// directions are reported.
								Appointment first = selectedAppointments.Count > 0 ? selectedAppointments[0] : null;
								Appointment last = selectedAppointments.Count > 0 ? selectedAppointments[selectedAppointments.Count - 1] : null;

								// Previous is reported unless the first selected appointment is
								// already the first cached activity. For example, with 5
								// activities, a first selection at index 0 clears Previous.
								if ( first == null || cache.Activities.IndexOfActivity( first ) > 0 )
									state |= UltraTimelineViewState.TabKeyNavigatesPrevious;

								// Next is reported unless the last selected appointment is the
								// final cached activity. For example, with 5 activities, a last
								// selection at index 4 clears Next.
								if ( last == null || cache.Activities.IndexOfActivity( last ) < activityCount - 1 )
									state |= UltraTimelineViewState.TabKeyNavigatesNext;
							}
							break;
					}
				}

				return state;
			}
		}

		#endregion CurrentState

		#region DisplayRectangle

		/// <summary>
		/// Returns the rectangle that represents the client area of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Rectangle DisplayRectangle
		{
			get
			{
				// The display rectangle comes from the computed metrics, not from the base
				// control's client area.
				return this.Metrics.ClientArea;
			}
		}

		#endregion DisplayRectangle

		#region EventManager

		/// <summary>
		/// Returns the object used to suspend and resume the events of the control.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewEventManager EventManager
		{
			get
			{
				// Created on first access, so the same manager instance is returned afterwards.
				if ( this.eventManager == null )
					this.eventManager = new TimelineViewEventManager( this );

				return this.eventManager;
			}
		}

		#endregion EventManager

		#region HolidayToolTipVisibility

		/// <summary>
		/// Determines when tooltips are displayed for holidays.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_HolidayToolTipVisibility")]
		[LocalizedCategory("LC_Activity")]
		public TimelineViewActivityToolTipVisibility HolidayToolTipVisibility
		{
			get
			{
				return this.holidayToolTipVisibility;
			}
			set
			{
				if ( value != this.holidayToolTipVisibility )
				{
					this.holidayToolTipVisibility = value;
					base.NotifyPropChange( TimelineViewPropertyIds.HolidayToolTipVisibility );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HolidayToolTipVisibility"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHolidayToolTipVisibility()
		{
			return this.holidayToolTipVisibility != TimelineViewActivityToolTipVisibility.Default;
		}

		/// <summary>
		/// Resets the <see cref="HolidayToolTipVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHolidayToolTipVisibility()
		{
			this.HolidayToolTipVisibility = TimelineViewActivityToolTipVisibility.Default;
		}

		#endregion HolidayToolTipVisibility

		#region HolidayToolTipVisibilityResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="HolidayToolTipVisibility"/> property.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TimelineViewActivityToolTipVisibility HolidayToolTipVisibilityResolved
		{
			get
			{
				TimelineViewActivityToolTipVisibility visibility = this.HolidayToolTipVisibility;

				if ( visibility != TimelineViewActivityToolTipVisibility.Default )
					return visibility;

				// Same resolution as for appointment tooltips: Always under Office2007, otherwise
				// OnlyWhenNeeded.
				if ( this.ViewStyleResolved != ViewStyle.Office2007 )
					return TimelineViewActivityToolTipVisibility.OnlyWhenNeeded;

				return TimelineViewActivityToolTipVisibility.Always;
			}
		}

		#endregion HolidayToolTipVisibilityResolved

		#region HolidayVisibility

		/// <summary>
		/// Determines for which owners holidays are displayed.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_HolidayVisibility")]
		[LocalizedCategory("LC_Activity")]
		public TimelineViewHolidayVisibility HolidayVisibility
		{
			get
			{
				return this.holidayVisibility;
			}
			set
			{
				if ( value != this.holidayVisibility )
				{
					this.holidayVisibility = value;
					base.NotifyPropChange( TimelineViewPropertyIds.HolidayVisibility );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HolidayVisibility"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHolidayVisibility()
		{
			// ShowForUnassignedOwner is the default. Keep it in step with ResetHolidayVisibility.
			return this.holidayVisibility != TimelineViewHolidayVisibility.ShowForUnassignedOwner;
		}

		/// <summary>
		/// Resets the <see cref="HolidayVisibility"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHolidayVisibility()
		{
			this.HolidayVisibility = TimelineViewHolidayVisibility.ShowForUnassignedOwner;
		}

		#endregion HolidayVisibility

		#region HorizontalScrollSettings

		/// <summary>
		/// Returns the object that determines the horizontal scrolling behavior of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraTimelineView_HorizontalScrollSettings")]
		[LocalizedCategory("LC_UserInteraction")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings HorizontalScrollSettings
		{
			get
			{
				if ( this.hScrollSettings == null )
				{
					this.hScrollSettings = new Infragistics.Win.UltraWinSchedule.TimelineView.HorizontalScrollSettings();
					// The handler relays changes made inside the settings object to the control's
					// own property change notification.
					this.hScrollSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.hScrollSettings;
			}
		}

		internal bool HasHorizontalScrollSettings
		{
			get
			{
				// False until the settings object has been created and holds non-default values,
				// so reading the property alone does not make it count.
				return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize();
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="HorizontalScrollSettings"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHorizontalScrollSettings()
		{
			return this.hScrollSettings != null && this.hScrollSettings.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HorizontalScrollSettings"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHorizontalScrollSettings()
		{
			// An uncreated settings object is already at its defaults, so nothing is created just
			// to reset it.
			if ( this.hScrollSettings != null )
				this.hScrollSettings.Reset();
		}

		#endregion HorizontalScrollSettings

		#region KeyActionMappings

		/// <summary>
		/// Returns the collection of key/action mappings of the control.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraTimelineViewKeyActionMappings KeyActionMappings
		{
			get
			{
				// Created on first access, and the same collection is returned afterwards.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraTimelineViewKeyActionMappings();

				return this.keyActionMappings;
			}
		}

		#endregion KeyActionMappings

		#region OwnerGroupingStyle

		/// <summary>
		/// Determines whether the activities of the visible owners are displayed separately or merged.
		/// </summary>
		[LocalizedCategory("LC_Owners")]
		[LocalizedDescription("LD_UltraTimelineView_OwnerGroupingStyle")]
		public TimelineViewOwnerGroupingStyle OwnerGroupingStyle
		{
			get
			{
				return this.ownerGroupingStyle;
			}
			set
			{
				if ( value != this.ownerGroupingStyle )
				{
					this.ownerGroupingStyle = value;
					base.NotifyPropChange( TimelineViewPropertyIds.OwnerGroupingStyle );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="OwnerGroupingStyle"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOwnerGroupingStyle()
		{
			return this.ownerGroupingStyle != TimelineViewOwnerGroupingStyle.Default;
		}

		/// <summary>
		/// Resets the <see cref="OwnerGroupingStyle"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerGroupingStyle()
		{
			this.OwnerGroupingStyle = TimelineViewOwnerGroupingStyle.Default;
		}

		#endregion OwnerGroupingStyle

		#region OwnerGroupingStyleResolved

		/// <summary>
		/// Returns the resolved value of the <see cref="OwnerGroupingStyle"/> property.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public TimelineViewOwnerGroupingStyle OwnerGroupingStyleResolved
		{
			get
			{
				VisibleOwnersCollection owners = this.CalendarInfo.VisibleOwners;
				TimelineViewOwnerGroupingStyle style = this.OwnerGroupingStyle;
				int ownerCount = owners.Count;
				// A single visible owner counts as assigned only when it is not the unassigned
				// owner. A lone unassigned owner therefore always resolves to Merged, even when
				// Separate is requested.
				bool hasAssignedOwners = ownerCount > 1 || ( ownerCount == 1 && this.VisibleOwners[0].IsUnassigned == false );

				// Both Default and Separate resolve to Separate once assigned owners are visible.
				// Only an explicit Merged keeps them merged.
				if ( hasAssignedOwners && style != TimelineViewOwnerGroupingStyle.Merged )
					return TimelineViewOwnerGroupingStyle.Separate;

				return TimelineViewOwnerGroupingStyle.Merged;
			}
		}

		#endregion OwnerGroupingStyleResolved

		#region OwnerHeaderAppearance

		/// <summary>
		/// Determines the appearance of the owner headers.
		/// </summary>
		[LocalizedCategory("LC_Owners")]
		[LocalizedDescription("LD_UltraTimelineView_OwnerHeaderAppearance")]
		public AppearanceBase OwnerHeaderAppearance
		{
			get
			{
				// This slot index is shared by all OwnerHeaderAppearance members and must not
				// collide with ColumnHeaderAppearance's.
				return this.GetAppearance( 2 );
			}
			set
			{
				if ( this.SetAppearance( 2, value ) )
					base.NotifyPropChange( TimelineViewPropertyIds.OwnerHeaderAppearance );
			}
		}

		/// <summary>
		/// Returns whether the <see cref="OwnerHeaderAppearance"/> has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasOwnerHeaderAppearance
		{
			get
			{
				return this.GetHasAppearance( 2 );
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="OwnerHeaderAppearance"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOwnerHeaderAppearance()
		{
			return this.GetShouldSerializeAppearance( 2 );
		}

		/// <summary>
		/// Resets the <see cref="OwnerHeaderAppearance"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerHeaderAppearance()
		{
			this.ResetAppearance( 2 );
		}

		#endregion OwnerHeaderAppearance

		#region OwnerHeaderImageSize

		/// <summary>
		/// Determines the size of the images displayed in the owner headers.
		/// </summary>
		[LocalizedCategory("LC_Owners")]
		[LocalizedDescription("LD_UltraTimelineView_OwnerHeaderImageSize")]
		public Size OwnerHeaderImageSize
		{
			get
			{
				if ( this.ownerHeaderImageSize.HasValue == false )
					return Size.Empty;

				return this.ownerHeaderImageSize.Value;
			}
			set
			{
				// Same rule as ColumnHeaderImageSize: the first assignment always stores and
				// notifies, even for Size.Empty, because null and an assigned empty size are kept
				// apart.
				if ( this.ownerHeaderImageSize.HasValue == false || value != this.ownerHeaderImageSize.Value )
				{
					this.ownerHeaderImageSize = value;
					base.NotifyPropChange( TimelineViewPropertyIds.OwnerHeaderImageSize );
				}
			}
		}

		/// <summary>
		/// Returns a value indicating whether the <see cref="OwnerHeaderImageSize"/> property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeOwnerHeaderImageSize()
		{
			return this.ownerHeaderImageSize.HasValue;
		}

		/// <summary>
		/// Resets the <see cref="OwnerHeaderImageSize"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerHeaderImageSize()
		{
			// Only a stored value is cleared and notified.
			if ( this.ownerHeaderImageSize.HasValue )
			{
				this.ownerHeaderImageSize = null;
				base.NotifyPropChange( TimelineViewPropertyIds.OwnerHeaderImageSize );
			}
		}

		#endregion OwnerHeaderImageSize

		#endregion Properties
	}

	#endregion UltraTimelineView class
}
