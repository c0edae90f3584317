using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.DayView;

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraDayView

	/// <summary>
	/// A Windows control for displaying <see cref="Appointment">appointments</see> organized by <see cref="TimeSlot">time slot</see>.
	/// </summary>
	/// <remarks>
	/// <para class="body">The <b>UltraDayView</b> provides a visual mechanism for your end users to quickly find and modify
	/// <see cref="Appointment">appointments</see> as well as add new appointments to the calendar. 
	/// With its customizable user interface and flexible <see cref="GroupingStyle">grouping mechanism</see>, it is useful for building professional scheduling applications.</para> 
	/// <para class="body"><b>UltraDayView</b> is bound to an instance of the <see cref="CalendarInfo"/> class that provides it with information
	/// about what appointments to display as well as customization options for things like display recurring appointments, defining working hours and non-working
	/// days etc. This class can also be used to bind other schedule elements such as the <see cref="UltraMonthViewSingle"/> and <see cref="UltraCalendarCombo"/>.
	/// </para>
	/// </remarks>
	/// <seealso cref="GroupingStyle"/>
	/// <seealso cref="ColumnScrolling"/>
	/// <seealso cref="PreferredColumnWidth"/>
	/// <seealso cref="PreferredInViewColumnCount"/>
	/// <seealso cref="PreferredInViewGroupCount"/>
	/// <seealso cref="TimeSlotsCollection"/>
	/// <seealso cref="VisibleDaysCollection"/>
	/// <seealso cref="CalendarInfo"/>
	public partial class UltraDayView : ControlWithActivityBase, Infragistics.Shared.IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
	{
		#region Properties

		#region PublicProperties

		#region BorderStyle

		/// <summary>
		/// Returns or sets the style of the border drawn around the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_BorderStyle")]
		public UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					// The check runs only for a changed value, so an undefined value throws before
					// any state is modified.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new ArgumentOutOfRangeException( SR.GetString( "LE_ArgumentOutOfRangeException_73" ), value, SR.GetString( "LE_V2_Exception_139" ) );

					this.borderStyle = value;
					this.UIElement.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Returns whether <see cref="BorderStyle"/> should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeBorderStyle( )
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets <see cref="BorderStyle"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBorderStyle( )
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyle

		#endregion // Public Properties

		#region Internal Properties

		#region BorderStyleResolved

		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// An unset border style resolves through the control's own rules, falling back to
				// None.
				return this.GetResolvedControlBorderStyle( this.BorderStyle, UIElementBorderStyle.None );
			}
		}

		#endregion // BorderStyleResolved

		#region ColumnScrolling

		/// <summary>
		/// Determines how the columns are scrolled when the days are grouped.
		/// </summary>
		/// <seealso cref="ColumnScrollingResolved"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_ColumnScrolling")]
		public DayViewColumnScrolling ColumnScrolling
		{
			get
			{
				return this.columnScrolling;
			}
			set
			{
				if( value != this.columnScrolling )
				{
					if( !Enum.IsDefined( typeof( DayViewColumnScrolling ), value ) )
						throw new ArgumentOutOfRangeException( "DayViewColumnScrolling" );

					this.columnScrolling = value;
					this.DirtyColumnGroupScrollbar();

					this.NotifyPropChange( PropertyIds.ColumnScrolling );
				}
			}
		}

		/// <summary>
		/// Returns whether <see cref="ColumnScrolling"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeColumnScrolling( )
		{
			return this.columnScrolling != DayViewColumnScrolling.Default;
		}

		/// <summary>
		/// Resets <see cref="ColumnScrolling"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetColumnScrolling( )
		{
			this.ColumnScrolling = DayViewColumnScrolling.Default;
		}

		#endregion // ColumnScrolling

		#region ColumnScrollingResolved

		/// <summary>
		/// Accessor method that resolves the <see cref="ColumnScrolling"/> property.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public DayViewColumnScrolling ColumnScrollingResolved
		{
			get
			{
				// An unset value resolves to ColumnsAcrossGroups, so the column layout code treats
				// Default exactly like that setting.
				return this.columnScrolling == DayViewColumnScrolling.Default 
					? DayViewColumnScrolling.ColumnsAcrossGroups
					: this.columnScrolling;
			}
		}

		#endregion // ColumnScrollingResolved
		
		#region CurrentState

		/// <summary>
		/// Returns the current state of the DayView calendar. This is a flags property meaning multiple states can be returned. 
		/// </summary>
		/// <remarks>
		/// <para class="body">The <see cref="UltraDayViewState"/> enumeration enumerates the values that can be returned for the <b>CurrentState</b> property.</para>
		/// <para class="body" >One example of when one would use the <b>CurrentState</b> property is to determine whether the previous and next days are valid new date selections within the DayView 
		/// calendar. The user shouldn't be able to select a date that the DayView control does not have appointment data for. The combination of the 
		/// <see cref="UltraDayViewState.PreviousDayIsInMinMaxRange">PreviousDayIsInMinMaxRange</see> and <see cref="UltraDayViewState.NextDayIsInMinMaxRange">NextDayIsInMinMaxRange</see>
		/// values can be used to programmatically inform the user this result.</para>
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraDayViewState CurrentState
		{
			get
			{
				// The flags are built fresh on every read, so the value only reflects the state at
				// the moment it is read.
				UltraDayViewState currentState = UltraDayViewState.None;

				// Check to see if an appointment is in edit
				if( this.InPlaceApptEditManager.EditInProgress || this.InPlaceApptEditManager.EditIsPending )
					currentState |= UltraDayViewState.AppointmentInEdit;
			
				// Check to see if the user is selecting timeslots
				if( this.selectingTimeSlots )
					currentState |= UltraDayViewState.SelectingTimeSlots;
			
				// Check to see if the user is dragging an appointment
				if( this.appointmentDragData != null )
					currentState |= UltraDayViewState.DraggingAppointments;
			
				// Check to see if the day view has selected time slots
				if( this.selectedTimeSlotRange != null && this.selectedTimeSlotRange.StartDateTime.Date > DateTime.MinValue 
					&& this.selectedTimeSlotRange.EndDateTime.Date > DateTime.MinValue )
					currentState |= UltraDayViewState.TimeSlotSelected;
			
				// Check to see if the day view has selected days
				if( this.SelectedVisibleDays.Count != 0 )
					currentState |= UltraDayViewState.VisibleDaySelected;
			
				// Check to see if the DayView is resizing an appointment
				if( this.AppointmentResizeData.Resizing )
					currentState |= UltraDayViewState.ResizingAppointment;

				// Check to see if the DayView has appointments selected
				if( this.CalendarInfo.SelectedAppointments.Count > 0 )
					currentState |= UltraDayViewState.AppointmentsSelected;

				// Check to see if there are more days within the min-max range in the 
				// user is moving to the next time slot. This allows the user to scroll
				// from say Friday to Monday in the DayView and not have to trap the DateChanged
				// event and process clearing the and setting the date. The control can handle
				// this for them.
				if( this.selectedTimeSlotRange != null )
				{
					// These locals are overwritten by the ref arguments below, and only the bool
					// results are used here.
					DateTime previousDay = this.selectedTimeSlotRange.StartDateTime.Date;
					DateTime nextDay = this.selectedTimeSlotRange.EndDateTime.Date;

					// Check to see if the previous day is within the min/max range
					if( this.CalendarInfo.GetClosestSelectableDate( previousDay, ClosestDayToReturn.Before, ref previousDay ) )
						currentState |= UltraDayViewState.PreviousDayIsInMinMaxRange;

					// Check to see if the next day is within the min/max range
					if( this.CalendarInfo.GetClosestSelectableDate( nextDay, ClosestDayToReturn.After, ref nextDay ) )
						currentState |= UltraDayViewState.NextDayIsInMinMaxRange;
				}
			
				// Check to see if there any grouping button
				if( this.groupingStyle != DayViewGroupingStyle.NoGrouping )
				{
					currentState |= UltraDayViewState.Grouping;

					// SSP 1/29/09 TFS12794
					// In a grouped day view, indicate whether the active view is locked or not.
					// 
					if ( this.ActiveOwnerLocked )
						currentState |= UltraDayViewState.ActiveOwnerLocked;
				}

				// check to see if we will create an appointment when the user selects
				// an appointment that does no exit
				if( this.autoAppointmentCreate ) // SSP 7/5/05 - NAS 5.3 Appointment Editing
					currentState |= UltraDayViewState.AutoAppointmentCreate;
			
				// check to see if the user can scroll the all day event area
				if( this.allDayEventAreaScrolling != AllDayEventAreaScrolling.None )
				{
					AllDayEventManager allDayEventManager = this.AllDayEventManager;

					// check to see if the user can scroll the area up
					if( allDayEventManager.ScrollManager.CanScrollUp() )
						currentState |= UltraDayViewState.CanScrollAllDayEventAreaUp;

					// check to see if the user can scroll the area down
					if( allDayEventManager.ScrollManager.CanScrollDown() )
						currentState |= UltraDayViewState.CanScrollAllDayEventAreaDown;
				}
			
				return currentState;
			}
		}

		#endregion // CurrentState

		#region Cursor

		/// <summary>
		/// Cursor displayed when the mouse is over the control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return base.Cursor; }
			set { base.Cursor = value; }
		}

		#endregion // Cursor

		#region EditAppearance

		/// <summary>
		/// Edit cell <see cref="AppearanceBase">object</see> used to determine the formatting properties for the <see cref="UltraDayView"/>.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_EditAppearance")]
		public AppearanceBase EditAppearance
		{
			get
			{
				// The holder is created on first use, and its SubObjectPropChanged event is hooked
				// once so changes inside the appearance reach SubObjectPropChangeHandler.
				if ( null == this.editAppearanceHolder )  				
				{
					this.editAppearanceHolder = new AppearanceHolder();
					// AS - 11/16/01 UWG94
					this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The Appearances collection is reassigned on every get, so the holder always
				// resolves against the control's current collection.
				this.editAppearanceHolder.Collection = this.Appearances;

				return this.editAppearanceHolder.Appearance;
			}
			set
			{
				// A value equal to the current appearance is still assigned when the holder has no
				// appearance yet, so the first assignment always takes effect.
				if ( null == this.editAppearanceHolder ||
					!this.editAppearanceHolder.HasAppearance ||
					value != this.editAppearanceHolder.Appearance )
				{
					if ( null == this.editAppearanceHolder )  				
					{
						this.editAppearanceHolder = new AppearanceHolder();
						// AS - 11/16/01 UWG94
						this.editAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					this.editAppearanceHolder.Collection = this.Appearances;

					this.editAppearanceHolder.Appearance = value;
					this.Invalidate();

					this.NotifyPropChange( PropertyIds.EditAppearance );

				}

			}
		}

		/// <summary>
		/// Resets the <i>EditAppearance</i> property to its default state.
		/// </summary>
		/// <seealso cref="EditAppearance"/>
		/// <seealso cref="HasEditAppearance"/>
		/// <seealso cref="ShouldSerializeEditAppearance()"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEditAppearance()
		{
			// Nothing is created when no appearance was set, so resetting an unused property
			// allocates nothing.
			if ( this.HasEditAppearance )
				this.editAppearanceHolder.Reset();
		}

		/// <summary>
		/// Used for designer support.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasEditAppearance
		{
			get 
			{
				return null != this.editAppearanceHolder &&
					   this.editAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether EditAppearance should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
		}

		#endregion // EditAppearance

		#region EventManager

		/// <summary>
		/// Returns the instance of the  <see cref="DayViewEventManager"/> class associated with the control. This object is responsible for determining the behavior of interaction-related events for the control.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Infragistics.Win.UltraWinSchedule.DayViewEventManager EventManager
		{
			get
			{
				if ( null == this.eventManager )
					this.eventManager = new DayViewEventManager( this );
				
				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region FirstVisibleTimeSlot

		/// <summary>
		/// Returns or sets the first time slot that is currently visible in the day view. This property can be set to cause the day view control to scroll to a particular time slot. If unset, the first available time slot is displayed in the first visible row of the day view control.  
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TimeSlot FirstVisibleTimeSlot
		{
			get
			{
				// The getter indexes TimeSlots directly, so it relies on FirstVisibleTimeSlotIndex
				// being inside the collection's range.
				return this.TimeSlots[this.FirstVisibleTimeSlotIndex];
			}
			set
			{
				// Reading value.Index means a null value throws NullReferenceException rather than
				// an argument exception.
				if( value.Index != this.FirstVisibleTimeSlotIndex )
				{
					// The scrollbar metrics are reset before the index is assigned, so the new
					// first slot is applied to fresh metrics.
					this.ResetTimeSlotScrollbarMetrics();
                
					this.FirstVisibleTimeSlotIndex = value.Index;

					NotifyPropChange( PropertyIds.FirstVisibleTimeSlot );
				}
			}
		}

		#endregion // FirstVisibleTimeSlot
		
		#region Font

		/// <summary>
		/// Font used to draw text in the control.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ Browsable( false ) ]
		public override System.Drawing.Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}

		#endregion // Font
		
		#region ForeColor

		/// <summary>
		/// Foreground color used to draw text.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		#endregion // ForeColor

		#region GroupingStyle

		/// <summary>
		/// Determines what style of VisibleDay grouping there should be when displaying DayView controls.
		/// </summary>
		/// <remarks>
		/// <para class="body">The grouping capabilities of the DayView control can be useful in such applications as airport appointment scheduling or multi doctor appointment scheduling. The DayView control currently provides three different styles of grouping that will affect how the control is displayed. The values of the <b>GroupingStyle</b> are defined b the <see cref="DayViewGroupingStyle"/> enumeration.</para>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_GroupingStyle")]
		public DayViewGroupingStyle GroupingStyle
		{
			get
			{
				return this.groupingStyle;
			}
			set
			{
				if( value != this.groupingStyle )
				{
					if( !Enum.IsDefined( typeof( DayViewGroupingStyle ), value ) )
						throw new ArgumentOutOfRangeException( "DayViewGroupingStyle" );

					// Changing grouping only stores the value and notifies. Any relayout is left
					// to the property change handling.
					this.groupingStyle = value;

					NotifyPropChange( PropertyIds.GroupingStyle );
				}
			}
		}

		/// <summary>
		/// Returns whether <see cref="GroupingStyle"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeGroupingStyle( )
		{
			// NoGrouping is the default, and ResetGroupingStyle restores it.
			return this.groupingStyle != DayViewGroupingStyle.NoGrouping;
		}
	
		/// <summary>
		/// Resets <see cref="GroupingStyle"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetGroupingStyle( )
		{
			this.GroupingStyle = DayViewGroupingStyle.NoGrouping;
		}

		#endregion // GroupingStyle

		#region ScrollbarVisible

		/// <summary>
		/// Indicates whether the scrollbar is visible in the control.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_ScrollbarVisible")]
		public bool ScrollbarVisible 
		{
			get
			{
				return this.scrollbarVisible;
			}
			set
			{
				if( this.scrollbarVisible != value )
				{ 
					this.scrollbarVisible = value;
					this.UIElement.DirtyChildElements();

					NotifyPropChange(PropertyIds.ScrollbarVisible);
				}					
			}
		}

		/// <summary>
		/// Returns whether <see cref="ScrollbarVisible"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeScrollbarVisible( )
		{
			return this.scrollbarVisible == false;
		}
	
		/// <summary>
		/// Resets <see cref="ScrollbarVisible"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetScrollbarVisible( )
		{
			// This goes through the property, so it raises the property change and marks the
			// elements dirty like the other Reset methods.
			this.ScrollbarVisible = true;
		}

		#endregion // ScrollbarVisible

		#region HideTimeSlotDescriptorArea

		/// <summary>
		/// Hides the time slot descriptor area which contains time slot text and the color bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_HideTimeSlotDescriptorArea")]
		public bool HideTimeSlotDescriptorArea
		{
			get
			{
				return this.hideTimeSlotDescriptorArea;
			}
			set
			{
				if( value != this.hideTimeSlotDescriptorArea )
				{
					this.hideTimeSlotDescriptorArea = value;

					// Mark the aspects of the day view control dirty to reflect the
					// changed state.
					//
					this.Metrics.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					this.VerifyCurrentTimeIndicatorVisibility( ); // MD 1/31/08 - 8.2 - Current Time Indicator Visibility Enhancements
					this.UIElement.DirtyChildElements();

					NotifyPropChange( PropertyIds.HideTimeSlotDescriptorArea );
				}
			}
		}

		/// <summary>
		/// Returns whether <see cref="HideTimeSlotDescriptorArea"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeHideTimeSlotDescriptorArea( )
		{
			return this.hideTimeSlotDescriptorArea == true;
		}
	
		/// <summary>
		/// Resets <see cref="HideTimeSlotDescriptorArea"/> to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetHideTimeSlotDescriptorArea( )
		{
			// This goes through the property, so the descriptor width, the time indicator and the
			// child elements are refreshed, and a change notification is raised.
			this.HideTimeSlotDescriptorArea = false;
		}

		#endregion // HideTimeSlotDescriptorArea

		#region IdleTimeBarColor

		/// <summary>
		/// The constant color to be used in time slot descriptors (small bars inside time slots that display appointments whether they have color on them or not).
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_IdleTimeBarColor")]
		public Color IdleTimeBarColor
		{
			get
			{
				return this.idleTimeBarColor;
			}
			set
			{
				if( value != this.idleTimeBarColor )
				{
					this.idleTimeBarColor = value;
					this.Invalidate();

					NotifyPropChange( PropertyIds.IdleTimeBarColor );
				}
			}
		}

		/// <summary>
		/// Returns whether IdleTimeBarColor should be serialized.
		/// </summary>
		protected bool ShouldSerializeIdleTimeBarColor( )
		{
			return this.idleTimeBarColor != System.Drawing.Color.White;
		}
	
		/// <summary>
		/// Resets IdleTimeBarColor to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIdleTimeBarColor( )
		{
			this.IdleTimeBarColor = Color.White;
		}

		#endregion // IdleTimeBarColor

		#region InViewColumns

		/// <summary>
		/// Returns an instance of the <see cref="InViewColumnsCollection"/> object.
		/// </summary>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="InViewColumnCount"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public InViewColumnsCollection InViewColumns
		{
			get
			{
				if( null == this.inViewColumns )
					this.inViewColumns = new InViewColumnsCollection( this );
				
				return this.inViewColumns;
			}
		}
	
		#endregion // InViewColumns

		#region InViewColumnCount

		/// <summary>
		/// The number of columns that are being displayed.
		/// </summary>
		/// <remarks>
		/// <para class="body">The value of this property is dependent upon a variety of other properties, most notably <see cref="PreferredColumnWidth"/>, <see cref="PreferredInViewColumnCount"/>, and the <see cref="Size"/> of the control.</para>
		/// <para class="body">If set, <see cref="PreferredColumnWidth"/> will get first priority in determining it. This means that the control will decide how many columns it should display using the width of the control's display region (<see cref="UltraDayViewUIElement.DayAreaRect"/>) and the preferred column width.</para>
		/// <para class="body">To do this, the control will take <b>DayAreaRect.Width / </b> <see cref="PreferredColumnWidth"/> which will give it its number of columns. The value returned by this property could still differ from the <see cref="PreferredInViewColumnCount"/> depending on the size of the control.</para>
		/// <para class="body">If <b>PreferredColumnWidth</b> is not set, it will check the value of <see cref="PreferredInViewColumnCount"/> and try to use that to determine the number of columns to display.</para>
		/// </remarks>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="PreferredColumnWidth"/>
		/// <seealso cref="PreferredInViewColumnCount"/>
		/// <seealso cref="PreferredInViewGroupCount"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int InViewColumnCount
		{
			get
			{
				return this.GetInViewColumnCount( this.preferredColumnWidth );
			}
		}

		internal int GetInViewColumnCount( int preferredColWidth )
		{
			// Start from every column of every visible day across all owners; the steps below can
			// only narrow this count, never raise it.
			int columnCount = this.LogicalColumnCount;

			int ret = columnCount;

			int displayWidth = 0;

			// The display width stays 0 while initializing or before the handle exists, so every
			// step that needs the width is skipped and only the preferred column count or the
			// total column count applies.
			if ( ! this.initializing && this.IsHandleCreated )
				displayWidth = this.Metrics.DayAreaWidth;

			// Besides applying the preferred settings, these ifs also limit the number of
			// columns in view so that a column never gets narrower than MinimumColumnWidth
			// when the control is made very small.
			if ( preferredColWidth > 0 && displayWidth > 0 ) 
			{
				// Integer division rounds down, so a 500 pixel area with a preferred width of 200
				// gives 2 columns. The Max keeps at least one column when the preferred width is
				// wider than the whole area.
				ret = Math.Max( 1, displayWidth  / preferredColWidth );
				ret = Math.Min( ret, columnCount );
			}
			else if ( this.preferredInViewColumnCount > 0 )
			{
				ret = Math.Min( this.preferredInViewColumnCount, columnCount );
			}
			else
				ret = columnCount;

			if ( displayWidth > 0 )
			{
				// Caps the count so no column is narrower than MinimumColumnWidth. For example,
				// 300 pixels with a minimum of 40 allows at most 7 columns, and at least one
				// column is kept even when the area is narrower than the minimum.
				int maxInViewCols = displayWidth / this.MinimumColumnWidth;
				maxInViewCols = Math.Max( 1, maxInViewCols );
				ret = Math.Min( maxInViewCols, ret );
			}

			// This check runs after the width caps, which can raise ret to 1 when there are no
			// columns, so it must come before the grouping step, where columnCount / groupCount
			// would otherwise produce a zero per-group size.
			if ( 0 == columnCount )
				return 0;
			
			// The count is rounded to whole groups only when columns scroll within groups and
			// there is grouping. Columns across groups can stop partway through a group.
			if ( this.ColumnScrollingResolved != DayViewColumnScrolling.ColumnsAcrossGroups &&
				this.groupingStyle != DayViewGroupingStyle.NoGrouping )
			{
				int groupCount = this.LogicalGroupCount;
				// Each group holds the same number of columns, one per visible day. For example,
				// 21 columns in 3 groups gives 7 per group.
				int numColsPerGroup = columnCount / groupCount;
				
				int inViewGroupCount;

				if ( this.preferredInViewGroupCount > 0 )
					inViewGroupCount = Math.Min( this.preferredInViewGroupCount, groupCount );
				else if ( 0 == preferredColWidth || 0 == displayWidth )
				{
					if ( this.preferredInViewColumnCount > 0 )
					{
						// Ceiling division gives the fewest groups that can hold ret columns. With
						// 7 columns per group, 8 columns gives 1 + 7 / 7 = 2 groups.
						inViewGroupCount = 1 + ( ret - 1 ) / numColsPerGroup;
						inViewGroupCount = Math.Min( inViewGroupCount, groupCount );
					}
					else
						inViewGroupCount = Math.Max( 1, ret / numColsPerGroup );
				}
				else
					inViewGroupCount = Math.Max( 1, ret / numColsPerGroup );

				// Each group in view must have at least one column, so the group count can never
				// exceed the column count.
				inViewGroupCount = Math.Min( inViewGroupCount, ret );

				if( inViewGroupCount > 0 )
				{
					// This trims the count to a whole multiple of the group count so every group
					// in view shows the same number of columns. For example, with 7 per group, 2
					// groups and ret = 11, the result is min(11, 14) = 11, then 11 / 2 * 2 = 10.
					ret = Math.Min( ret, numColsPerGroup * inViewGroupCount );
					ret /= inViewGroupCount;
					ret *= inViewGroupCount;
				}
			}
			
			return ret;
		}

		#endregion //InViewColumnCount

		#region InViewGroupCount

		/// <summary>
		/// Returns the number of groups current in view in the <see cref="UltraDayView"/>.
		/// </summary>
		/// <remarks>
		/// <para class="body">The value of this property is dependent upon the setting of the <see cref="GroupingStyle"/> property as well as the 
		/// <see cref="ColumnScrolling"> property</see> and <see cref="PreferredInViewGroupCount"/> properties.</para>
		/// <para class="body">This property will only return a valid count when the <see cref="GroupingStyle"/> is <b>not</b> set to <b>NoGrouping</b>.</para>
		/// <para class="body">In row grouping mode or when <see cref="ColumnScrolling"/> is set to <b>ColumnsAcrossGroups</b>, this property will return the
		/// number of groups that contain columns that are currently visible.</para>
		/// <para class="body">Otherwise, when in column grouping mode with <b>ColumnsWithinGroup</b> <see cref="ColumnScrollingResolved">column scrolling</see>, this
		/// property will return the number of groups that contain columns that are currently visible, or if the preferred group count called a specific group count to
		/// be in view, this property will return that amount.</para>
		/// </remarks>
		/// <example>
		/// <para class="body">If an airport application, the Day View may be grouped by airport. For the example below, let's say the DayView control contains 3 groups, each for a different airport. Each airports is provided a single column for each day visible. Assume there are 7 days visible, so there are 7 columns visible in each group that is created. Initially there are 4 columns visible. Since each group provides a column for each day, and there are 7 days to display, then the minimum amount of groups that are visible to provide 4 visible columns is &lceil; 4/7 &rceil; = 1.</para>
		/// <para class="body">Now say that you provide 5 columns created by the days visible to a single airport group. This would force the DayView to display part or all of the columns visible in two groups since each group only has 7 columns. This calculation always rounds up due to the ceiling notation (&rceil; &rceil;). Here the grouping camparison would be &lceil; 5/7 &rceil; = 1. Notice that the value is still 1.</para>
		/// <para class="body">In this final example, we will provide 8 columns created by the days visible for each group. Remember there are 7 days visible in the 3 groups, so the grouping compare would equal &lceil; 8/7 &rceil; = 2, meaning 2 groups would be visible in this case.</para>
		/// </example>
		/// <seealso cref="GroupingStyle"/>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="PreferredInViewGroupCount"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int InViewGroupCount
		{
			get
			{
				if( this.groupingStyle == DayViewGroupingStyle.NoGrouping )
					return 1;

				int groupCount = this.LogicalGroupCount; 
				// With fewer than two groups there is nothing to split, and this also avoids
				// dividing by a zero group count below.
				if( groupCount < 2 )
					return 1;

				int columnCount = this.LogicalColumnCount;
				int numColsPerGroup = columnCount / groupCount;

				int columnsInView = this.InViewColumnCount;

				// With columns across groups, the result counts every group that has at least one
				// column in view. This is ceiling division, so 8 columns at 7 per group gives (8 +
				// 6) / 7 = 2.
				if ( ColumnScrollingResolved == DayViewColumnScrolling.ColumnsAcrossGroups )
					// SSP 11/24/04 UWG3916
					// Return the in view column count divided by the number of columns
					// per group, rounded up.
					//
					return ( columnsInView + numColsPerGroup - 1 ) / numColsPerGroup;
				

				int inViewGroupCount;

				if ( this.preferredInViewGroupCount > 0 )
					inViewGroupCount = Math.Min( this.preferredInViewGroupCount, groupCount );
				else
					inViewGroupCount = groupCount;


				// With one column per group, each column in view is its own group, so the column
				// count is the group count.
				if ( numColsPerGroup < 2 )
					return columnsInView;

				// SSP 3/29/05 BR03076
				// If preferred number in view group count property is set, then we want to return the
				// preferred group count and not set the inviewgroupcount to be 1. For example, if the
				// data set contains 2 appointment groups and the preferred inview group count is 2, then
				// we should not set the inviewgroupcount to be 1 if the inviewcolumncount is equal to
				// the number of days in the day view.
				//
				if ( this.preferredInViewGroupCount > 0 )
					return Math.Min( inViewGroupCount, columnsInView );

				// Ceiling of columnsInView / numColsPerGroup. With 7 per group, 5 columns gives 1
				// group and 8 columns gives 2 groups.
				return 1 + ( columnsInView - 1 ) / numColsPerGroup;
			}
		}

		#endregion //InViewGroupCount

		#region KeyActionMappings

		/// <summary>
		/// Returns an instance of the <see cref="UltraDayViewKeyActionMappings">UltraDayViewKeyActionMappings</see> object.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraDayViewKeyActionMappings KeyActionMappings
		{
			get
			{
				if( null == this.keyActionMappings )
					this.keyActionMappings = new UltraDayViewKeyActionMappings();

				return this.keyActionMappings;
			}
		}

		#endregion // KeyActionMappings
		
		#region LogicalColumnCount

		/// <summary>
		/// The entire number of columns that will display depending on the number of grouping divisions.
		/// </summary>
		/// <remarks>
		/// <para class="body">Returns the number of columns that DayView control will have to display in total.</para> 
		/// </remarks>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int LogicalColumnCount
		{
			get
			{
				// SSP 2/12/09 - Support for Active Owner
				//
				return this.VisibleDays.Count * this.LogicalOwnerCount;
			}
		}
		
		#endregion // LogicalColumnCount

		#region MaximumVisibleDays

		/// <summary>
		/// The maximum number of days visible in the DayView. Can be set to 0 to display the days that fit.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_MaximumVisibleDays")]
		public int MaximumVisibleDays
		{
			get
			{
				return this.maximumVisibleDays;
			}
			set
			{
				if( value != this.maximumVisibleDays )
				{
					if( value < 0 )
						throw new ArgumentOutOfRangeException( );

					this.maximumVisibleDays = value;

					// JJD 1/24/02
					// Call the ReloadVisibleDays which sets a dirty flag that 
					// forces a recalc in InitializeMetrics
					this.ReloadVisibleDays( true, true );

					DirtyColumnGroupScrollbar();

					NotifyPropChange( PropertyIds.MaximumVisibleDays );
				}
			}
		}

		/// <summary>
		/// Returns whether MaximumVisibleDays should be serialized.
		/// </summary>
		protected bool ShouldSerializeMaximumVisibleDays( )
		{
			return this.maximumVisibleDays > 0;
		}
	
		/// <summary>
		/// Resets MaximumVisibleDays to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMaximumVisibleDays( )
		{
			this.MaximumVisibleDays = 0;
		}
		
		#endregion // MaximumVisibleDays

		#region MaximumVisibleDaysResolved
		
		/// <summary>
		/// Returns the resolved value of the <see cref="MaximumVisibleDays"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">Because it may be desired to not set a maximum number of columns (to allow space-available column spacing), there is always the possibility of having enough virtual real estate to display the control with way too many columns (such as 60 or 70), which would be undesireable. The <b>MaximumVisibleDaysResolved</b> property will return a value of 14 when <see cref="MaximumVisibleDays"/> is equal to 0 and the <see cref="GroupingStyle"/> property is not set.</para>
		/// <para class="body">Usage of this property is internal to the Day View control, as its only purposes are to determine how many columns to reload/display as well as in title calculations.</para>
		/// </remarks>
		/// <seealso cref="MaximumVisibleDays"/>
		/// <seealso cref="VisibleDays"/>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public int MaximumVisibleDaysResolved
		{
			get 
			{
				if( this.maximumVisibleDays > 0 )
					return this.maximumVisibleDays;

				// With no explicit maximum, a grouped view returns 0, meaning no limit here. An
				// ungrouped view is limited to 14 days.
				if( this.groupingStyle != DayViewGroupingStyle.NoGrouping )
					return 0;

				return 14;
			}
		}

		#endregion // MaximumVisibleDaysResolved

		#region MinimumColumnWidth

		/// <summary>
		/// The minimum width (in pixels) of a column in this view.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_MinimumColumnWidth")]
		public int MinimumColumnWidth
		{
			get 
			{ 
				// The effective minimum is never smaller than the time slot color bar plus 2
				// pixels, whatever value is stored. Serialization and reset use the stored value,
				// not this one.
				return Math.Max( this.minimumColumnWidth,
					Infragistics.Win.UltraWinSchedule.DayView.TimeSlotUIElement.COLOR_BAR_WIDTH + 2 ); 
			}
			set
			{
				if ( this.minimumColumnWidth != value )
				{
					// Values below 1 are rejected, so the divisions by MinimumColumnWidth in
					// GetInViewColumnCount never divide by zero.
					if ( value < 1 )
						throw new ArgumentOutOfRangeException( );


					this.minimumColumnWidth = value;
					this.DirtyColumnGroupScrollbar();

					this.NotifyPropChange( PropertyIds.MinimumColumnWidth );
				}
			}
		}

		/// <summary>
		/// Returns whether MinimumColumnWidth should be serialized.
		/// </summary>
		protected bool ShouldSerializeMinimumColumnWidth( )
		{
			return this.minimumColumnWidth != DefaultMinimumColumnWidth;
		}
	
		/// <summary>
		/// Resets MinimumColumnWidth to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetMinimumColumnWidth( )
		{
			this.MinimumColumnWidth = DefaultMinimumColumnWidth;
		} 
		#endregion // MinimumColumnWidth

		#region MinimumVisibleTimeSlots

		/// <summary>
		/// Indicates minimum number of time slots should be visible in the view.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <see cref="AllDayEventAreaScrolling"/> is set to <b>AutoVisibleAllDayEvents</b> or <b>AlwaysVisible</b> then the all-day event area could use up a lot of the space that's available for time slots. And other times we may want some minimum number of time slots to always be visible when the DayView is shown in a very small area. So this property allows you to specify the minimum number of time slots that should be visible in the view, regardless of the size of the view and the size of the event area.</p>
		/// </remarks>
		[DefaultValue(0)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_MinimumVisibleTimeSlots")]
		public int MinimumVisibleTimeSlots
		{
			get
			{
				return this.minimumVisibleTimeSlots;
			}
			set
			{
				if ( this.minimumVisibleTimeSlots == value )
					return;

				if ( value < 0 )
					throw new ArgumentOutOfRangeException( "value", value, "Value must be at least '0'" );

				// While the component is initializing, the metrics are not touched and only the
				// value is stored.
				if ( !this.isInitializingComponent )
				{
					// Metrics are dirtied only when the new minimum exceeds the visible slots, or
					// when it shrinks while the all-day area is taller than the day area. In the
					// second case the all-day area may need to be resized.
					if ( value > this.TotalVisibleTimeSlots
					     || value < this.minimumVisibleTimeSlots && this.AllDayEventManager.AllDayEventAreaHeight > this.Metrics.DayAreaHeight )
					{
						this.ResetTimeSlotScrollbarMetrics( );

						DayViewMetric dayViewMetric = DayViewMetric.AdjustedFirstVisibleRowIndex | DayViewMetric.ValidRowTotal;
						this.Metrics.Dirty( dayViewMetric );

						// We may need to shrink/enlarge the all day event area.
						// 
						this.UIElement.DirtyChildElements( );
					}
				}

				this.minimumVisibleTimeSlots = value;

				this.NotifyPropChange( PropertyIds.MinimumVisibleTimeSlots );
			}
		}

		internal int MinimumVisibleTimeSlotsResolved
		{
			get
			{
				// Limits the setting to the slots that exist, so a value above TotalTimeSlots acts
				// as all slots.
				return this.MinimumVisibleTimeSlots > this.TotalTimeSlots
					? this.TotalTimeSlots
					: this.MinimumVisibleTimeSlots;
			}
		}

		#endregion // MinimumVisibleTimeSlots

		#region NonWorkingHourTimeSlotAppearance

		/// <summary>
		/// Gets or sets the Appearance object used to draw the TimeSlots that are not during the working hours for the users that are responsible for that VisibleDay.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_NonWorkingHourTimeSlotAppearance")]
		public AppearanceBase NonWorkingHourTimeSlotAppearance
		{
			get
			{
				if ( null == this.nonWorkingHourTimeSlotAppearanceHolder )
				{
					this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
					this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.Appearances;
				return this.nonWorkingHourTimeSlotAppearanceHolder.Appearance;
			}
			set
			{
				// A value equal to the current appearance is still assigned when the holder has no
				// appearance yet, so the first assignment always takes effect.
				if ( null == this.nonWorkingHourTimeSlotAppearanceHolder ||
					!this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance ||
					value != this.nonWorkingHourTimeSlotAppearanceHolder.Appearance )
				{
					if ( null == this.nonWorkingHourTimeSlotAppearanceHolder )
					{
						this.nonWorkingHourTimeSlotAppearanceHolder = new AppearanceHolder();
						this.nonWorkingHourTimeSlotAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				
					this.nonWorkingHourTimeSlotAppearanceHolder.Collection = this.Appearances;

					this.nonWorkingHourTimeSlotAppearanceHolder.Appearance = value;
					this.Invalidate();

					this.NotifyPropChange( PropertyIds.NonWorkingHourTimeSlotAppearance );

				}

			}
		}

		/// <summary>
		/// Used for designer support.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasNonWorkingHourTimeSlotAppearance
		{
			get 
			{
				return null != this.nonWorkingHourTimeSlotAppearanceHolder &&
					this.nonWorkingHourTimeSlotAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether NonWorkingHourTimeSlotAppearance should get serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeNonWorkingHourTimeSlotAppearance()
		{
			return this.HasNonWorkingHourTimeSlotAppearance && this.nonWorkingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <i>NonWorkingHourTimeSlotAppearance</i> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetNonWorkingHourTimeSlotAppearance()
		{
			if ( this.HasNonWorkingHourTimeSlotAppearance )
				this.nonWorkingHourTimeSlotAppearanceHolder.Reset();
		}

		#endregion // NonWorkingHourTimeSlotAppearance

		#region PreferredColumnWidth

		/// <summary>
		/// Preferred width of a column in the day view.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to specify the preferred width of VisibleDay columns in the <b>UltraDayView</b>. The control divides the width of its display area by this value to determine how many columns to show.</para>
		/// <para class="body">Initial usage of this property is very general. What it does is it tries to achieve (as best as possible) the width of the columns. If there are a couple of columns and the preferred width is 200 pixels and the amount of pixels in the DayView is around 500, you will get about 2 columns displayed. If you were to enlarge the DayView size, you would be provided one or more additional columns, since the window is now wider.</para>
		/// <para class="body">By default, this property is set to <b>0</b>, meaning when no value is supplied, the DayView will determine the number of columns using its other settings.</para>
		/// <para class="body">You can view the current setting of the control's full calculated width in the <see cref="UltraDayViewUIElement.DayAreaRect"/> property.</para>
		/// </remarks>
		/// <seealso cref="MinimumColumnWidth"/>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="InViewColumnCount"/>
		/// <seealso cref="UltraDayViewUIElement.DayAreaRect"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_PreferredColumnWidth")]
		public int PreferredColumnWidth
		{
			get
			{
				return this.preferredColumnWidth;
			}
			set
			{
				if ( value != this.preferredColumnWidth )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					// A value of 0 means unset, and GetInViewColumnCount then falls back to
					// PreferredInViewColumnCount.
					this.preferredColumnWidth = value;
					this.DirtyColumnGroupScrollbar();

					NotifyPropChange( PropertyIds.PreferredColumnWidth );
				}
			}
		}

		/// <summary>
		/// Returns whether PreferredColumnWidth should be serialized.
		/// </summary>
		protected bool ShouldSerializePreferredColumnWidth( )
		{
			return this.preferredColumnWidth != 0;
		}
	
		/// <summary>
		/// Resets PreferredColumnWidth to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreferredColumnWidth( )
		{
			this.PreferredColumnWidth = 0;
		}
		#endregion //PreferredColumnWidth

		#region PreferredInViewColumnCount

		/// <summary>
		/// Returns or sets a preferred amount of columns that are to be set visible.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to specify the preferred amount of VisibleDay columns that are to be set visible in the <b>UltraDayView</b>. It is used when <see cref="PreferredColumnWidth"/> is not set or the display width is not yet known.</para>
		/// <para class="body">The number of columns actually displayed is limited by the total number of columns and by <see cref="MinimumColumnWidth"/>.</para>
		/// <para class="body">By default, this property is set to <b>0</b>, meaning when no value is supplied, all columns are requested.</para>
		/// </remarks>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="PreferredColumnWidth"/>
		/// <seealso cref="InViewColumnCount"/>
		/// <seealso cref="PreferredInViewGroupCount"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_PreferredInViewColumnCount")]
		public int PreferredInViewColumnCount
		{
			get
			{
				return this.preferredInViewColumnCount;
			}
			set
			{
				if ( value != this.preferredInViewColumnCount )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					// A value of 0 means unset, and all columns are then requested, up to the
					// limit set by MinimumColumnWidth.
					this.preferredInViewColumnCount = value;
					this.DirtyColumnGroupScrollbar();

					NotifyPropChange( PropertyIds.PreferredInViewColumnCount );
				}
			}
		}

		/// <summary>
		/// Returns whether PreferredInViewColumnCount should be serialized.
		/// </summary>
		protected bool ShouldSerializePreferredInViewColumnCount( )
		{
			return this.preferredInViewColumnCount != 0;
		}
	
		/// <summary>
		/// Resets PreferredInViewColumnCount to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreferredInViewColumnCount( )
		{
			this.PreferredInViewColumnCount = 0;
		}
		#endregion //PreferredInViewColumnCount

		#region PreferredInViewGroupCount

		/// <summary>
		/// Sets the preferred amount of column groups that are to be set visible in the region defined by the view's client window.
		/// </summary>
		/// <remarks>
		/// <para class="body">This property can be used to specify the preferred amount of column groups that are to be set visible in the <b>UltraDayView</b> control when the columns are scrolled within groups.</para>
		/// <para class="body">By default, this property is set to <b>0</b>, meaning when no value is supplied, the DayView will determine the number of groups in view from its other settings.</para>
		/// </remarks>
		/// <seealso cref="ColumnScrolling"/>
		/// <seealso cref="PreferredColumnWidth"/>		
		/// <seealso cref="PreferredInViewColumnCount"/>
		/// <seealso cref="InViewGroupCount"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_PreferredInViewGroupCount")]
		public int PreferredInViewGroupCount
		{
			get
			{
				return this.preferredInViewGroupCount;
			}
			set
			{
				if ( value != this.preferredInViewGroupCount )
				{
					if ( value < 0 )
						throw new ArgumentOutOfRangeException( );

					// A value of 0 means unset. A positive value only affects the layout when
					// columns scroll within groups.
					this.preferredInViewGroupCount = value;
					this.DirtyColumnGroupScrollbar();

					NotifyPropChange( PropertyIds.PreferredInViewGroupCount );
				}
			}
		}

		/// <summary>
		/// Returns whether PreferredInViewGroupCount should be serialized.
		/// </summary>
		protected bool ShouldSerializePreferredInViewGroupCount( )
		{
			return this.preferredInViewGroupCount != 0;
		}
	
		/// <summary>
		/// Resets PreferredInViewGroupCount to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetPreferredInViewGroupCount( )
		{
			this.PreferredInViewGroupCount = 0;
		}
		#endregion //PreferredInViewGroupCount
		
		#region SelectedVisibleDayAppearance

		/// <summary>
		/// Gets and sets the Appearance of selected VisibleDays
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_SelectedVisibleDayAppearance")]
		public AppearanceBase SelectedVisibleDayAppearance
		{
			get
			{
				if ( null == this.selectedVisibleDayAppearanceHolder )
				{
					this.selectedVisibleDayAppearanceHolder = new AppearanceHolder();
					this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				this.selectedVisibleDayAppearanceHolder.Collection = this.Appearances;
				return this.selectedVisibleDayAppearanceHolder.Appearance;
			}
			set
			{
				// A value equal to the current appearance is still assigned when the holder has no
				// appearance yet, so the first assignment always takes effect.
				if ( null == this.selectedVisibleDayAppearanceHolder ||
					!this.selectedVisibleDayAppearanceHolder.HasAppearance ||
					value != this.selectedVisibleDayAppearanceHolder.Appearance )
				{
					if ( null == this.selectedVisibleDayAppearanceHolder )
					{
						this.selectedVisibleDayAppearanceHolder = new AppearanceHolder();
						this.selectedVisibleDayAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				
					this.selectedVisibleDayAppearanceHolder.Collection = this.Appearances;

					this.selectedVisibleDayAppearanceHolder.Appearance = value;
					this.Invalidate();

					this.NotifyPropChange( PropertyIds.SelectedVisibleDayAppearance );

				}

			}
		}

		/// <summary>
		/// Used for designer support.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasSelectedVisibleDayAppearance
		{
			get 
			{
				return null != this.selectedVisibleDayAppearanceHolder &&
					this.selectedVisibleDayAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns whether SelectedVisibleDayAppearance should get serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedVisibleDayAppearance()
		{
			return this.HasSelectedVisibleDayAppearance && this.selectedVisibleDayAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <i>SelectedVisibleDayAppearance</i> property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedVisibleDayAppearance()
		{
			if ( this.HasSelectedVisibleDayAppearance )
				this.selectedVisibleDayAppearanceHolder.Reset();
		}
		#endregion // SelectedVisibleDayAppearance

		#endregion // Internal Properties

		#endregion // Properties
	}

	#endregion	
}
