#region Using directives
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win.UltraWinSchedule.DayView;
using Infragistics.Win.AppStyling;
#endregion //Using directives
namespace Infragistics.Win.UltraWinSchedule
{
    #region UltraDayView

    /// <summary>
    ///     This control implements a component that closely resembles the Outlook(TM) DayView control. 
    ///     It displays a group of user-configurable timeslots and events that represent activities scheduled
    ///     at a specific date/time. 
    /// </summary>
    /// 
    /// <remarks>
    /// <para class="body"> 
    /// The UltraDayView control is capable of supporting Appointments, 
    /// Recurring Appointments, AllDay Events, Recurring AllDay Events and 
    /// Scheduling Events.  It's important to understand the relevance of each 
    /// of them before you start programming.
    /// </para>
    /// <para class="body"> 
    ///     For an extensive tutorial on how to setup and use the UltraDayView 
    ///     control please see the <a href="O2K_ControlArchitecture.htm">Control Architecture</a>
    ///     topic in this help file.</para>     
    /// </remarks>
    public partial class UltraDayView : ControlWithActivityBase,
        IUltraLicensedComponent, ISelectionManager, ISilentTextBoxOwner, IEmbeddableEditorOwner, IValidatorClient
    {

		#region Overrides

		#region AppearanceHelperProperties

		#region SelectedTimeSlotAppearance

		/// <summary>
		///		Gets or sets the appearance for a selected timeslot area.
		/// </summary>
		/// <remarks>
		/// <p>Gets or sets the appearance for a selected timeslot area. This example shows how to set a property and then reset it back to 
		/// its default value. Using the ResetSelectedTimeSlotAppearance method restores the default Appearance settings.</p>
		/// <p>
		/// e.g.
		/// </p>
		/// <p>
		///	this.ultraDayView1.SelectedTimeSlotAppearance.BackColor = Color.SteelBlue;
		/// </p>
		/// <p>
		///	this.ultraDayView1.ResetSelectedTimeSlotAppearance( );
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDayView_P_SelectedTimeSlotAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase SelectedTimeSlotAppearance
		{
			get
			{
				// The holder is created on first read, so reading the property alone creates an
				// appearance holder. The handler forwards the appearance's sub-property changes to
				// the control.
				if (this.selectedTimeSlotAppearanceHolder == null)
				{
					this.selectedTimeSlotAppearanceHolder = new AppearanceHolder( );
					this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				// The collection is assigned again on every read so the holder resolves against
				// the current Appearances collection, including one replaced after the holder was
				// created.
				this.selectedTimeSlotAppearanceHolder.Collection = this.Appearances;
                return this.selectedTimeSlotAppearanceHolder.Appearance;
			}

			set
			{
				// An assignment is skipped only when the holder already holds this same
				// appearance. When the holder is new or empty it always assigns, so the repaint
				// and change notice still happen.
				if ( this.selectedTimeSlotAppearanceHolder == null || 
						 !(this.selectedTimeSlotAppearanceHolder.HasAppearance) ||
						 value != this.selectedTimeSlotAppearanceHolder.Appearance )
				{
					if (this.selectedTimeSlotAppearanceHolder == null)
					{
						this.selectedTimeSlotAppearanceHolder = new AppearanceHolder( );
						this.selectedTimeSlotAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

					// The collection is set before the appearance so the holder resolves the value
					// against the control's Appearances collection.
					this.selectedTimeSlotAppearanceHolder.Collection = this.Appearances;
					this.selectedTimeSlotAppearanceHolder.Appearance = value;
					// Invalidate is enough here because appearance affects colours, not layout, so
					// no child elements are dirtied.
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.SelectedTimeSlotAppearance );
				}
			}
		}


		/// <summary>
		///		Indicates whether the SelectedTimeSlotAppearance has been set during runtime or at design time.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the Appearance property is set. This property is usually used in conjunction with the ResetSelectedTimeSlotAppearance method in cases where the associated appearance object is shared.</p>
		/// <p>Very often an Appearance object is shared across many elements such as tabitems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the SelectedTimeSlotAppearance property. If the specific settings need to be removed, the ResetSelectedTimeSlotAppearance method can be used restore the SelectedTimeSlotAppearance to the shared settings. This method is usually used along with the HasSelectedTimeSlotAppearance property.</p>
		/// <p class="note"><b>Note:</b> In the case where specific settings were applied to the ultraWinDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasSelectedTimeSlotAppearance
		{
			get 
			{
				// This is false until a holder exists and has an appearance. Only reading the
				// getter never makes it true.
				return this.selectedTimeSlotAppearanceHolder != null && this.selectedTimeSlotAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeSelectedTimeSlotAppearance()
		{
			// Both conditions must hold: an appearance is assigned, and the holder reports
			// something worth serializing.
			return this.HasSelectedTimeSlotAppearance && this.selectedTimeSlotAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets the SelectedTimeSlotAppearance property to its default state.
		/// </summary>
		/// <remarks>
		/// <p>Very often an Appearance object is shared across many elements such as tabitems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the Appearance property. If the specific settings need to be removed, the ResetSelectedTimeSlotAppearance method can be used restore the Appearance to the shared settings. This method is usually used along with the HasSelectedTimeSlotAppearance property.</p>
		/// <p>In the case where specific settings were applied to the ultraWinDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSelectedTimeSlotAppearance( )
		{
			// Nothing happens when no holder or appearance exists, so calling reset never creates
			// a holder.
			if (this.HasSelectedTimeSlotAppearance)
			{
				this.selectedTimeSlotAppearanceHolder.Reset();
			}
		}
		#endregion //SelectedTimeSlotAppearance
		#endregion //AppearanceHelperProperties

        #region SelectedTimeSlotRange
        /// <summary>
		///		Gets a reference to the SelectedTimeSlotRange object that contains information about the currently selected time slots.
		/// </summary>
		/// <remarks> 
		/// <p class="body">The SelectedTimeSlotRange property allows you to programmatically get the selected time slots on the UltraDayView. The SelectedTimeSlotRange object's TimeSlots property is a TimeSlotsCollection object that contains TimeSlot objects for each time slot that is selected.</p>
		/// <p class="body">Because timeslots can be selected by user action via mouse or keyboard or programmatically via the TimeSlotsCollection.SelectedTimeSlotRange property, it is very useful to know how to clear the current selection before altering it programmatically. This is important because explicitly setting the TimeSlotRange.BeginTimeSlot and TimeSlotRange.EndTimeSlot properties will not clear any time slots that are currently selected.</p>
		/// <p class="body">To clear the time slots that are currently selected and programmatically update the current date or VisibleDay collection to select them, the TimeSlotRange.BeginDate,  TimeSlotRange.EndDate and TimeSlot.TimeSlotRange.IsFullDay properties should be set instead of the BeginTimeSlot and EndTimeSlot properties.
		/// <br></br><br></br>
		/// Example:<br></br>
		/// SelectedTimeSlotRange.BeginDate = DateTime.Parse("1/15/2002 12:00:00")<br></br>
		/// SelectedTimeSlotRange.EndDate = DateTime.Parse("1/15/2002 12:45:00")<br></br></p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public SelectedTimeSlotRange SelectedTimeSlotRange
		{
			get
			{
				// The range is built on first access, so this getter never returns null.
				if ( this.selectedTimeSlotRange == null )
				{
					this.SetDefaultSelectedTimeSlotRange();
				}
				return this.selectedTimeSlotRange;
			}
		}
		#endregion //SelectedTimeSlotRange

        #region SelectedVisibleDays
        /// <summary>
        ///     A reference to the SelectedVisibleDays collection.
        /// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_UltraDayView_P_SelectedVisibleDays")]
		[LocalizedCategory("LC_Misc")]
		[Browsable( false )]
		public VisibleDaysCollection SelectedVisibleDays
        {
            get
            {
				// The collection is created on first access and starts empty. Unlike VisibleDays,
				// no change handler is attached, so edits to it do not raise the control's
				// sub-object notices.
				if ( this.selectedVisibleDays == null )
				{
					this.selectedVisibleDays = new VisibleDaysCollection( this );				
				}

				return this.selectedVisibleDays;
            }
        }
        #endregion //SelectedVisibleDays

        #region ShowOwnerHeader

        /// <summary>
        ///     Sets or gets a value that determines whether to show or hide the owner header at the top of the UltraDayView.
        /// </summary>
        /// <remarks>
        ///     <p class="body">Setting this value determines whether a shaded header is displayed at the top of the UltraDayView which will offset it from the other elements.</p>
        ///     <p class="body">If this property is set to Default, the UltraDayView will display the header. The header is never displayed if the grouping style is set to None. </p>
        /// </remarks>
        [LocalizedDescription("LD_P_ShowOwnerHeader")]
        [LocalizedCategory("LC_Appearance")]
        public DefaultableBoolean ShowOwnerHeader
        {
            get
            {
                return this.showOwnerHeader;
            }
            set
            {
                if (value != this.showOwnerHeader)
                {
                    // Only defined members pass, so a cast integer cannot be stored. The check
                    // comes after the change test, so the field is never left holding an invalid
                    // value.
                    if (!(Enum.IsDefined(typeof(DefaultableBoolean), value)))
                        throw new ArgumentOutOfRangeException(nameof(ShowOwnerHeader));

                    this.showOwnerHeader = value;

                    this.ControlUIElement.DirtyChildElements();
                    this.NotifyPropChange(PropertyIds.ShowOwnerHeader);
                }
            }
        }

        /// <summary>
        ///     Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
        ///     code-serialization occurs.
        /// </summary>
        protected bool ShouldSerializeShowOwnerHeader()
        {
            return (this.showOwnerHeader != DefaultableBoolean.Default);
        }

        /// <summary>
        ///     Resets the ShowOwnerHeader property to its default state.
        /// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowOwnerHeader()
        {
			this.ShowOwnerHeader = DefaultableBoolean.Default;
        }

        /// <summary>
        ///     Resolves the Default value of ShowOwnerHeader based on the value of the GroupingStyle.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool ShowOwnerHeaderResolved
        {
            get
            {
                // A None grouping style hides the owner header no matter what ShowOwnerHeader
                // says, even an explicit True.
                if (this.groupingStyle == DayViewGroupingStyle.None)
                    return false;

                switch (this.showOwnerHeader)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    // Default resolves the same as True, so the header shows unless it is set to
                    // False or grouping is None.
                    case DefaultableBoolean.Default:
                        return true;
                }
                // Reached only for values outside the enum, which the setter rejects; such values
                // fall back to showing the header.
                return true;
            }
        }
        #endregion //ShowOwnerHeader

        #region TimeSlotDescriptorAppearance

		/// <summary>
		///		Gets or sets the appearance object that control the display of the TimeSlotDescriptor.
		/// </summary>
		/// <remarks>
		/// <p>Gets or sets the appearance object that control the display of the TimeSlotDescriptor.This example shows how to set a property and then reset it back to its default value. Using the ResetTimeSlotDescriptorAppearance method restores the default Appearance settings.</p>
		/// <p>
		/// e.g.
		/// </p>
		/// <p>
		///	this.UltraDayView.TimeSlotDescriptorAppearance.ForeColor = color.Green;
		/// </p>
		/// <p>
		///	this.UltraDayView.ResetTimeSlotDescriptorAppearance( );
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDayView_P_TimeSlotDescriptorAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase TimeSlotDescriptorAppearance
		{
			get
			{
				// The holder is created lazily, the same as SelectedTimeSlotAppearance. The
				// handler passes nested appearance changes up to the control.
				if (this.timeSlotDescriptorAppearanceHolder == null)
				{
					this.timeSlotDescriptorAppearanceHolder = new AppearanceHolder( );
					this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				// The collection is assigned again on each read so the holder follows the current
				// Appearances collection.
				this.timeSlotDescriptorAppearanceHolder.Collection = this.Appearances;
				return this.timeSlotDescriptorAppearanceHolder.Appearance;
			}

			set
			{
				// The appearance is reassigned unless the holder already holds this exact object.
				// A new or empty holder always takes the value, which triggers the repaint and
				// notice.
				if ( this.timeSlotDescriptorAppearanceHolder == null || 
						 !(this.timeSlotDescriptorAppearanceHolder.HasAppearance) ||
						 value != this.timeSlotDescriptorAppearanceHolder.Appearance )
				{
					if (this.timeSlotDescriptorAppearanceHolder == null)
					{
						this.timeSlotDescriptorAppearanceHolder = new AppearanceHolder( );
						this.timeSlotDescriptorAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

					this.timeSlotDescriptorAppearanceHolder.Collection = this.Appearances;
					this.timeSlotDescriptorAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.TimeSlotDescriptorAppearance );
				}
			}
		}


		/// <summary>
		///		Indicates whether the TimeSlotDescriptorAppearance has been set during runtime or at design time.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the Appearance property is set. This property is usually used in conjunction with the ResetTimeSlotDescriptorAppearance method in cases where the associated appearance object is shared.</p>
		/// <p>Very often an Appearance object is shared across many elements such as tabitems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the TimeSlotDescriptorAppearance property. If the specific settings need to be removed, the ResetTimeSlotDescriptorAppearance method can be used restore the TimeSlotDescriptorAppearance to the shared settings. This method is usually used along with the HasTimeSlotDescriptorAppearance property.</p>
		/// <p class="note"><b>Note:</b> In the case where specific settings were applied to the ultraDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasTimeSlotDescriptorAppearance
		{
			get 
			{ 
				return this.timeSlotDescriptorAppearanceHolder != null && this.timeSlotDescriptorAppearanceHolder.HasAppearance; 
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeTimeSlotDescriptorAppearance()
		{
			return this.HasTimeSlotDescriptorAppearance && this.timeSlotDescriptorAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets the TimeSlotDescriptorAppearance property to its default state.
		/// </summary>
		/// <remarks>
		/// <p>Very often an Appearance object is shared across many elements such as tabitems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the Appearance property. If the specific settings need to be removed, the ResetTimeSlotDescriptorAppearance method can be used restore the Appearance to the shared settings. This method is usually used along with the HasTimeSlotDescriptorAppearance property.</p>
		/// <p>In the case where specific settings were applied to the ultraDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTimeSlotDescriptorAppearance( )
		{
			if (this.HasTimeSlotDescriptorAppearance)
			{
				this.timeSlotDescriptorAppearanceHolder.Reset();
			}
		}
		#endregion //TimeSlotDescriptorAppearance
		#region TimeSlotInterval
		/// <summary>
		///		Gets or sets the amount of time each time slot should represent.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_TimeSlotInterval")]
		public TimeSlotInterval TimeSlotInterval
		{
			get
			{
				return this.timeSlotInterval;
			}

			set
			{
				if ( value != this.timeSlotInterval )
				{
					// The check runs after the equality test, so setting an undefined value that
					// equals the current field never throws. An undefined cast such as
					// (TimeSlotInterval)999 is rejected before the field changes.
					if (!Enum.IsDefined(typeof(TimeSlotInterval), value))
						throw new ArgumentException();

					this.timeSlotInterval = value;

					// The slot data counts as changed only when a built collection exists and was
					// built with a different interval. With no collection yet, nothing is rebuilt
					// early and the TimeSlots getter later builds it with the new interval.
					bool dataChanged = this.timeSlots != null && this.timeSlots.TimeSlotInterval != value;
					this.DirtyTimeSlots(dataChanged);

					this.ControlUIElement.DirtyChildElements();
					this.NotifyPropChange( PropertyIds.TimeSlotInterval );
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeTimeSlotInterval()
		{
			// FifteenMinutes is the default, matching ResetTimeSlotInterval.
			return this.timeSlotInterval != UltraWinSchedule.TimeSlotInterval.FifteenMinutes;
		}


		/// <summary>
		/// Resets the TimeSlotInterval property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetTimeSlotInterval( )
		{
			this.TimeSlotInterval = UltraWinSchedule.TimeSlotInterval.FifteenMinutes;
		}
		#endregion //TimeSlotInterval

        #region TimeSlots
        /// <summary>
        ///     A reference to the TimeSlots property. The TimeSlots collection contains TimeSlot objects.
        /// </summary>
        /// <remarks>The TimeSlots collection is created on demand. If the collection has not been created, an 
        /// empty collection is returned and its IsInitialized property is false.</remarks>
		[LocalizedDescription("LD_UltraDayView_P_TimeSlots")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
        public TimeSlotsCollection TimeSlots
        {
            get
            {
                if (this.timeSlots == null)
                {
                    // The collection is built with the interval current at first access. A later
                    // interval change goes through DirtyTimeSlots rather than replacing this
                    // instance.
                    this.timeSlots = new TimeSlotsCollection(this, this.timeSlotInterval);

					// When the main element exists, its child elements are verified at once, so
					// the element tree is built from the new collection.
					if ( this.mainElement != null )
						this.mainElement.VerifyChildElements( true );

                    // The handler is attached after the elements are verified, so that
                    // verification raises no change notices through it.
                    this.timeSlots.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.timeSlots;
            }
        }

		#endregion // TimeSlots

        #region UIElement

        /// <summary>
        ///		Gets a reference to the root UltraDayViewElement.
        /// </summary>
		/// <remarks>
		/// <p>The UIElements hierarchy is relative to the UltraDayViewUIElement.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public UltraDayViewUIElement UIElement
		{
			get
			{
				UIElement mainElement = this.ControlUIElement;
				// An element with an empty rectangle, as before first layout, is given the
				// control's full client size so hit-testing and layout have bounds.
				if ( mainElement.Rect.IsEmpty )
					mainElement.Rect = new Rectangle( Point.Empty, this.Size );

				// The cast returns null when the control element is not an UltraDayViewUIElement.
				return mainElement as UltraDayViewUIElement;
			}
		}

		#endregion // UIElement

        #region VisibleDays
        /// <summary>
        ///     A reference to the VisibleDays collection. The VisibleDays collection contains the Date objects that are 
        ///     currently selected in the calendar. Date objects that are selected in the calendar will display their all
        ///     day activity in the AllDay area, and their non-allday activity in the time area.
        /// </summary>
        /// <remarks> The VisibleDays collection is NOT created on demand, it is always initialized to the current <see cref="UltraCalendarInfo.ActiveDay"/></remarks>
		[LocalizedCategory("LC_Misc")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public VisibleDaysCollection VisibleDays
        {
            get
            {
                if (this.visibleDays == null)
                {
                    // The handler is attached before the first day is added, so that addition goes
                    // through the control's sub-object change path.
                    this.visibleDays = new VisibleDaysCollection(this);
                    this.visibleDays.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);

					UltraCalendarInfo ci = this.CalendarInfo;

					// The first access always seeds the collection with the calendar's active day,
					// so VisibleDays never starts out empty. Emptying it later is not undone here.
					if (this.visibleDays.Count == 0)
						this.visibleDays.Add(ci.ActiveDay);
                }

                return this.visibleDays;
            }
        }

        #endregion VisibleDays

        #region WorkingHourTimeSlotAppearance

		/// <summary>
		///		Gets or sets the appearance for timeslots in the working hour.
		/// </summary>
		/// <remarks>
		/// <p>Gets or sets the appearance for timeslots in the working hour. This example shows how to set a property and then reset it back to 
		/// its default value. Using the ResetWorkingHourTimeSlotAppearance method restores the default Appearance settings.</p>
		/// <p>
		/// e.g.
		/// </p>
		/// <p>
		///	this.ultraDayView1.WorkingHourTimeSlotAppearance.BackColor = Color.SteelBlue;
		/// </p>
		/// <p>
		///	this.ultraDayView1.ResetWorkingHourTimeSlotAppearance( );
		/// </p>
		/// </remarks>
		[LocalizedDescription("LD_UltraDayView_P_WorkingHourTimeSlotAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public AppearanceBase WorkingHourTimeSlotAppearance
		{
			get
			{
				// The holder is created lazily, the same as the other appearance properties. The
				// handler forwards sub-property changes.
				if (this.workingHourTimeSlotAppearanceHolder == null)
				{
					this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
					this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
				}

				this.workingHourTimeSlotAppearanceHolder.Collection = this.Appearances;
                return this.workingHourTimeSlotAppearanceHolder.Appearance;
			}

			set
			{
				// The value is skipped only when it is the appearance the holder already holds.
				if ( this.workingHourTimeSlotAppearanceHolder == null || 
						 !(this.workingHourTimeSlotAppearanceHolder.HasAppearance) ||
						 value != this.workingHourTimeSlotAppearanceHolder.Appearance )
				{
					if (this.workingHourTimeSlotAppearanceHolder == null)
					{
						this.workingHourTimeSlotAppearanceHolder = new AppearanceHolder( );
						this.workingHourTimeSlotAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( SubObjectPropChangeHandler );
					}

					this.workingHourTimeSlotAppearanceHolder.Collection = this.Appearances;
					this.workingHourTimeSlotAppearanceHolder.Appearance = value;
					this.Invalidate();
					this.NotifyPropChange( PropertyIds.WorkingHourTimeSlotAppearance );
				}
			}
		}


		/// <summary>
		///		Indicates whether the WorkingHourTimeSlotAppearance has been explicitly set.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns true if the WorkingHourTimeSlotAppearance property is set. This property is usually used in conjunction with the ResetWorkingHourTimeSlotAppearance method in cases where the associated appearance object is shared.</p>
		/// <p>Very often an Appearance object is shared across many elements such as TabItems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the WorkingHourTimeSlotAppearance property. If the specific settings need to be removed, the ResetWorkingHourTimeSlotAppearance method can be used restore the WorkingHourTimeSlotAppearance to the shared settings. This method is usually used along with the HasWorkingHourTimeSlotAppearance property.</p>
		/// <p class="note"><b>Note:</b> In the case where specific settings were applied to the UltraDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasWorkingHourTimeSlotAppearance
		{
			get 
			{ 
				return this.workingHourTimeSlotAppearanceHolder != null && this.workingHourTimeSlotAppearanceHolder.HasAppearance; 
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeWorkingHourTimeSlotAppearance()
		{
			return this.HasWorkingHourTimeSlotAppearance && this.workingHourTimeSlotAppearanceHolder.ShouldSerialize();
		}


		/// <summary>
		/// Resets the WorkingHourTimeSlotAppearance property to its default state.
		/// </summary>
		/// <remarks>
		/// <p>Very often an Appearance object is shared across many elements such as TabItems or rows. If specific settings are required, a user can specify the Appearance to use for a given object via the WorkingHourTimeSlotAppearance property. If the specific settings need to be removed, the ResetWorkingHourTimeSlotAppearance method can be used restore the Appearance to the shared settings. This method is usually used along with the HasWorkingHourTimeSlotAppearance property.</p>
		/// <p>In the case where specific settings were applied to the ultraDayView's appearance, the ctrl+Del key combination can be used to call this method to remove the user specified settings.</p>
		/// </remarks>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetWorkingHourTimeSlotAppearance( )
		{
			if (this.HasWorkingHourTimeSlotAppearance)
			{
				this.workingHourTimeSlotAppearanceHolder.Reset();
			}
		}
		#endregion //WorkingHourTimeSlotAppearance

        #endregion Overrides
        #region IEmbeddableEditorOwner property implementations

		#region AppointmentEditorControl

		/// <summary>
		///		Returns or sets the EditorControl object used to edit an appointment. Therefore, the purpose of this propery is to allow a developer to customize the Appointment Editor control used with UltraDayView.
		/// </summary>
		/// <remarks>
		/// <p class="body">During the appointment activation process, UDV TryGet's the editor about to be activated. When this event is triggered, the user overrides the BaseEditorControl's Value with the value retrieved from the cell. In this case, it overrides them with their Appointment object.<br></br><br></br>When the Appointment has been updated, the IsDirty event is triggered. From this event, the user can call NotifyValueChanged, which triggers SaveAppearance, which triggers TrySaveValueFromEditor - which then TryPut's the value provided by BaseEditorControl.OverriddenValue back to the Appointment obj.</p>		
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_P_AppointmentEditorControl")]
		[Obsolete("This property has been deprecated; use the AppointmentEditorComponent property instead.")]
		[TypeConverter(typeof(Infragistics.Win.EmbeddableEditorBase.EmbeddableEditorControlConverter))]
		[Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),EditorBrowsable( EditorBrowsableState.Never )]
		public Control AppointmentEditorControl
		{
			// The deprecated property wraps AppointmentEditorComponent and reads as null when the
			// component is not a Control.
			get { return this.AppointmentEditorComponent as System.Windows.Forms.Control; }
			set { this.AppointmentEditorComponent = value; }
		}


		/// <summary>
		/// Resets the AppointmentEditorControl property.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppointmentEditorControl( )
		{
			this.AppointmentEditorControl = null;
		}


		/// <summary>
		/// Returns whether the AppointmentEditorControl property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		public bool ShouldSerializeAppointmentEditorControl( )
		{
			// This reads the backing field rather than the property that wraps
			// AppointmentEditorComponent.
			return this.appointmentEditorControl != null;
		}

		#endregion //AppointmentEditorControl

		#region IsInEditMode

		/// <summary>
		/// Gets a value indicating whether an associated editor object is in edit mode.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool IsInEditMode
		{
			get { return this.EditorInfoProvider.IsInEditMode;	}
		}

		#endregion // IsInEditMode

		#region ShowEditorButtons

		/// <summary>
		/// Gets or sets a value indicating how to display the button on the editor object. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets how to display the button on the editor object. The editor object appears in a drop down area next to a time slot. By default, when this drop down area appears, an editor button appears alongside the editor that the user can click to display the editor. To change the default behavior, use this property.</p>		
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_P_ShowEditorButtons")]
		public ShowEditorButtons ShowEditorButtons
		{
			get
			{
				return this.showEditorButtons;
			}

			set
			{
				if ( value != this.showEditorButtons )
				{
					if ( !Enum.IsDefined( typeof( ShowEditorButtons ), value ) )
						throw new ArgumentException( "Invalid ShowEditorButtons value." );

					this.showEditorButtons = value;
					this.NotifyPropChange(PropertyIds.ShowEditorButtons);

					// Passing true dirties the whole element tree, so the editor buttons are
					// rebuilt.
					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}

		/// <summary>
		/// Resets the ShowEditorButtons property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowEditorButtons( )
		{
			this.ShowEditorButtons = defaultShowEditorButtons;
		}


		/// <summary>
		/// Indicates whether the ShowEditorButtons property should be serialized.
		/// </summary>
		/// <returns>True if the property should be serialized.</returns>
		protected bool ShouldSerializeShowEditorButtons( )
		{
			return this.showEditorButtons != defaultShowEditorButtons;
		}


		#endregion //ShowEditorButtons

		#endregion //IEmbeddableEditorOwner property implementations

		#region Properties

		#region AdditionalTimeZoneLabel

		/// <summary>
		/// Returns or sets the additional time zone visual indicator.
		/// </summary>
		/// <remarks>
		/// <p>Returns or sets the additional time zone visual indicator.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_AdditionalTimeZoneLabel")]
		public string AdditionalTimeZoneLabel
		{
			get
			{
				// A null label is replaced by the empty string, so readers and ShouldSerialize can
				// use Length without a null check.
				if (this.additionalTimeZoneLabel == null)
					this.additionalTimeZoneLabel = string.Empty;

				return this.additionalTimeZoneLabel;
			}

			set
			{
				// The comparison is made against the raw field, so assigning null to an empty
				// label counts as a change. The getter later turns it back into empty.
				if (value != this.additionalTimeZoneLabel)
				{
					this.additionalTimeZoneLabel = value;
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneLabel);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeAdditionalTimeZoneLabel()
		{
			// The getter normalizes null, so this never throws. A label counts as set only when it
			// is non-empty.
			return this.AdditionalTimeZoneLabel.Length > 0;
		}


		/// <summary>
		/// Resets the AdditionalTimeZoneLabel property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAdditionalTimeZoneLabel()
		{
			this.AdditionalTimeZoneLabel = string.Empty;
		}

		#endregion //AdditionalTimeZoneLabel

		#region CurrentTimeZoneLabel

		/// <summary>
		/// Returns or sets the textual indicator for the current time zone.
		/// </summary>
		/// <remarks>
		/// <p>Returns or sets the textual indicator for the current time zone.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_CurrentTimeZoneLabel")]
		public string CurrentTimeZoneLabel
		{
			get
			{
				// A null label is replaced by the empty string so callers never see null.
				if (this.currentTimeZoneLabel == null)
					this.currentTimeZoneLabel = string.Empty;

				return this.currentTimeZoneLabel;
			}

			set
			{
				if (value != this.currentTimeZoneLabel)
				{
					this.currentTimeZoneLabel = value;
					this.NotifyPropChange(PropertyIds.CurrentTimeZoneLabel);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeCurrentTimeZoneLabel()
		{
			// This is safe against null because the getter has normalized the value. A label
			// counts as modified only when it is non-empty.
			return this.CurrentTimeZoneLabel.Length > 0;
		}


		/// <summary>
		/// Resets the CurrentTimeZoneLabel property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCurrentTimeZoneLabel()
		{
			this.CurrentTimeZoneLabel = string.Empty;
		}

		#endregion //CurrentTimeZoneLabel

		#region AdditionalTimeZoneUtcOffset

		/// <summary>
		/// Returns or sets the variance between the user's current time zone and the additional time zone to be displayed.
		/// </summary>
		/// <remarks>
		/// <p>Use this property to specify the offset, in minutes, between the Coordinated Universal Time (UTC) and the relevant additional time zone. For example, if you want to have your DayView display the current time in Copenhagen (Central European Summer Time), set this property to 2:00 (2 hours ahead of UTC).</p>
		/// <p>Positive offset values indicate the additional time zone is ahead of UTC and negative values indicate the additional time zone is behind UTC.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraDayView_P_AdditionalTimeZoneUtcOffset")]
		[Editor(typeof(TimeZoneUtcOffsetTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(TimeZoneUtcOffsetTypeConverter))]
		public TimeSpan AdditionalTimeZoneUtcOffset
		{
			get
			{
				return this.additionalTimeZoneUtcOffset;
			}

			set
			{
				if (value != this.additionalTimeZoneUtcOffset)
				{
					// Valid range is checked on the Hours component only: -13 to +12 passes, so
					// +12:45 is accepted while +13:00 or -14:00 throws. Minutes are not checked,
					// and the check runs only when the value differs from the current one.
					if (value.Hours > 12 || value.Hours < -13)
						throw new Exception(SR.GetString("LE_UltraDayView_AdditionalTimeZoneUtcOffset_InvalidTimeSpan"));

					this.additionalTimeZoneUtcOffset = value;
					// Passing true marks the time slot data as changed, because every slot's time
					// in the additional zone moves with the offset even though the slot count and
					// interval stay the same.
					this.DirtyTimeSlots(true);
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneUtcOffset);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeAdditionalTimeZoneUtcOffset()
		{
			return this.AdditionalTimeZoneUtcOffset != TimeSpan.Zero;
		}


		/// <summary>
		/// Resets the AdditionalTimeZoneUtcOffset property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAdditionalTimeZoneUtcOffset()
		{
			this.AdditionalTimeZoneUtcOffset = TimeSpan.Zero;
		}

		#endregion //AdditionalTimeZoneUtcOffset

		#region AdditionalTimeZoneVisible

		/// <summary>
		/// Returns or sets whether the UltraDayView displays time slots that are in an additional time zone.
		/// </summary>
		/// <remarks>
		/// <p>Returns or sets whether the UltraDayView displays time slots that are in an additional time zone.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_AdditionalTimeZoneVisible")]
		public bool AdditionalTimeZoneVisible
		{
			get
			{
				return this.additionalTimeZoneVisible;
			}

			set
			{
				if (value != this.additionalTimeZoneVisible)
				{
					this.additionalTimeZoneVisible = value;
					// A second time zone adds a column to the descriptor area, so its width must
					// be measured again before the layout is rebuilt.
					this.Metrics.TimeSlotDescriptorAreaMetrics.WidthDirty = true;
					this.NotifyPropChange(PropertyIds.AdditionalTimeZoneVisible);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeAdditionalTimeZoneVisible()
		{
			return this.AdditionalTimeZoneVisible;
		}


		/// <summary>
		/// Resets the AdditionalTimeZoneVisible property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAdditionalTimeZoneVisible()
		{
			this.AdditionalTimeZoneVisible = false;
		}

		#endregion //AdditionalTimeZoneVisible

		#region AppointmentShadowVisible

		/// <summary>
		/// Sets or gets a value that determines whether to show or hide the shading around the appointments in the UltraDayView.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this value determines whether a shaded borderis displayed around the appointments in the UltraDayView.</p>
		/// <p class="body">If this property is set to Default, the UltraDayView will display the shading unless the resolved view style is Standard. </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_AppointmentShadowVisible")]
		public DefaultableBoolean AppointmentShadowVisible
		{
			get
			{
				return this.appointmentShadowVisible;
			}

			set
			{
				if (value != this.appointmentShadowVisible)
				{
					this.appointmentShadowVisible = value;
					this.NotifyPropChange(PropertyIds.AppointmentShadowVisible);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeAppointmentShadowVisible()
		{
			return this.AppointmentShadowVisible != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the AppointmentShadowVisible property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppointmentShadowVisible()
		{
			this.AppointmentShadowVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resolves the default value for the state of <see cref="AppointmentShadowVisible"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool AppointmentShadowVisibleResolved
		{
			get
			{
				if (this.AppointmentShadowVisible == DefaultableBoolean.True)
					return true;
				else if (this.AppointmentShadowVisible == DefaultableBoolean.False)
					return false;
				else
				{
					// Default draws the shadow in every resolved view style except Standard.
					ViewStyle ss = this.ViewStyleResolved;
					return ss != ViewStyle.Standard;
				}
			}
		}

		#endregion //AppointmentShadowVisible

		#region CurrentTimeIndicatorVisible

		/// <summary>
		/// Sets or gets a value that determines whether to show or hide the current time indicator in the UltraDayView.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this value determines whether an indicator marking the current time is displayed in the UltraDayView.</p>
		/// <p class="body">If this property is set to Default, the UltraDayView will display the indicator unless the resolved view style is Standard. </p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_CurrentTimeIndicatorVisible")]
		public DefaultableBoolean CurrentTimeIndicatorVisible
		{
			get
			{
				return this.currentTimeIndicatorVisible;
			}

			set
			{
				if (value != this.currentTimeIndicatorVisible)
				{
					this.currentTimeIndicatorVisible = value;
					this.NotifyPropChange(PropertyIds.CurrentTimeIndicatorVisible);
					// The visibility check runs after the field is stored, so it sees the new
					// value.
					this.VerifyCurrentTimeIndicatorVisibility();

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeCurrentTimeIndicatorVisible()
		{
			return this.CurrentTimeIndicatorVisible != DefaultableBoolean.Default;
		}


		/// <summary>
		/// Resets the CurrentTimeIndicatorVisible property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetCurrentTimeIndicatorVisible()
		{
			this.CurrentTimeIndicatorVisible = DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resolves the value of <see cref="DayView.UltraDayView.CurrentTimeIndicatorVisibleResolved"/>, based on the value
		/// of <see cref="DayView.UltraDayView.CurrentTimeIndicatorVisible"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public bool CurrentTimeIndicatorVisibleResolved
		{
			get
			{
				if (this.CurrentTimeIndicatorVisible == DefaultableBoolean.True)
					return true;
				else if (this.CurrentTimeIndicatorVisible == DefaultableBoolean.False)
					return false;
				else
				{
					// Default shows the indicator in every resolved view style except Standard,
					// the same rule as AppointmentShadowVisibleResolved.
					ViewStyle ss = this.ViewStyleResolved;
					return ss != ViewStyle.Standard;
				}
			}
		}

		#endregion //CurrentTimeIndicatorVisible

		#region DayTextFormat

		/// <summary>
		/// Returns or sets the format to be applied to the DayValueElements by passing the format to DateTime.ToString.
		/// </summary>
		/// <remarks>
		/// <p>Returns or sets the format to be applied to the DayValueElements by passing the format to DateTime.ToString.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_DayTextFormat")]
		public string DayTextFormat
		{
			get
			{
				return this.dayTextFormat;
			}

			set
			{
				if (this.dayTextFormat != value)
				{
					this.dayTextFormat = value;
					this.NotifyPropChange(PropertyIds.DayTextFormat);

					if (this.ControlUIElement != null)
						this.ControlUIElement.DirtyChildElements(true);
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeDayTextFormat()
		{
			// Null and empty are both treated as unset. Reset stores empty, so either form means
			// no format is serialized.
			return this.dayTextFormat != null && this.dayTextFormat.Length > 0;
		}


		/// <summary>
		/// Resets the DayTextFormat property to its default state.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDayTextFormat()
		{
			this.DayTextFormat = string.Empty;
		}

		#endregion //DayTextFormat

		#region TimeSlotDescriptorLabelStyle

		/// <summary>
		/// Returns or sets a value determining the format of the timeslot descriptor label.
		/// </summary>
		/// <remarks>
		/// <p>Returns or sets a value determining the format of the timeslot descriptor label.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraDayView_P_TimeSlotDescriptorLabelStyle")]
		[DefaultValue(typeof(TimeSlotDescriptorLabelStyle), "Default")]
		public TimeSlotDescriptorLabelStyle TimeSlotDescriptorLabelStyle
		{
			get
			{
				return this.timeSlotDescriptorLabelStyle;
			}

			set
			{
				if (value != this.timeSlotDescriptorLabelStyle)
				{
					if (!Enum.IsDefined(typeof(TimeSlotDescriptorLabelStyle), value))
						throw new ArgumentException();

					this.timeSlotDescriptorLabelStyle = value;
					// The label style changes the descriptor text, so the descriptor width is
					// marked for another measurement before the elements are dirtied.
					this.Metrics.TimeSlotDescriptorAreaMetrics.WidthDirty = true;

					this.ControlUIElement.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.TimeSlotDescriptorLabelStyle);
				}
			}
		}


		/// <summary>
		/// Resolves the value of <see cref="DayView.UltraDayView.TimeSlotDescriptorLabelStyle"/>, based on the value
		/// of <see cref="DayView.UltraDayView.TimeSlotInterval"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable( false )]
		public TimeSlotDescriptorLabelStyle TimeSlotDescriptorLabelStyleResolved
		{
			get
			{
				TimeSlotDescriptorLabelStyle defaultLabelStyle = this.timeSlotDescriptorLabelStyle;

				// Default picks a label style from the interval: Hourly or longer gives HourOnly,
				// and shorter intervals such as FifteenMinutes give EveryTimeSlot. The comparison
				// relies on the enum's numeric order following slot length.
				if (defaultLabelStyle == TimeSlotDescriptorLabelStyle.Default)
					return this.timeSlotInterval >= TimeSlotInterval.SixtyMinutes ? TimeSlotDescriptorLabelStyle.HourOnly : TimeSlotDescriptorLabelStyle.EveryTimeSlot;

				return this.timeSlotDescriptorLabelStyle;
			}
		}

		#endregion //TimeSlotDescriptorLabelStyle

		#region DefaultWorkingHourTimeSlotBackColor

		/// <summary>
		/// Returns the default value of UltraDayView.WorkingHourTimeSlotAppearance.BackColor if it isnt set. Use this property to create a darker shader on private versions
		/// of Appearance instances that you clone from Default versions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public Color DefaultWorkingHourTimeSlotBackColor
		{
			get
			{
				Color backColor = Color.Empty;
				ViewStyle vs = this.ViewStyleResolved;
				backColor = GetDefaultTimeSlotBackColor(vs, true);

				return backColor;
			}
		}


		#endregion // DefaultWorkingHourTimeSlotBackColor

		#region DefaultNonWorkingHourTimeSlotBackColor

		/// <summary>
		/// Returns the default back color of time slots outside the working hours. Use this property to create a darker shader on private versions
		/// of Appearance instances that you clone from Default versions.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		public Color DefaultNonWorkingHourTimeSlotBackColor
		{
			get
			{
				Color backColor = Color.Empty;
				ViewStyle vs = this.ViewStyleResolved;
				backColor = GetDefaultTimeSlotBackColor(vs, false);

				return backColor;
			}
		}


		/// <summary>
		/// View styles with no case of their own, such as Standard, fall back to a fixed pair of
		/// colours: light yellow (255,255,191) for working hours and olive (181,181,0) for
		/// non-working hours.
		/// </summary>
		internal static Color GetDefaultTimeSlotBackColor(ViewStyle viewStyle, bool isWorkingHour)
		{
			Color backColor = Color.Empty;
			switch (viewStyle)
			{
				case ViewStyle.Office2003:
					// In the Office2003 style the Outlook2003 palette supplies both working-hour
					// and non-working-hour colours.
					backColor = isWorkingHour ? Outlook2003Colors.WorkingHourTimeSlotBackColor : Outlook2003Colors.NonWorkingHourTimeSlotBackColor;
					break;
				case ViewStyle.VisualStudio2005:
					// The VisualStudio2005 style reuses the dock manager tab gradient: its light
					// end for working hours and its dark end otherwise.
					backColor = isWorkingHour ? VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientLight : VisualStudio2005ColorTable.Colors.DockManagerTabAreaGradientDark;
					break;
				case ViewStyle.Standard:
				default:
					backColor = isWorkingHour ? Color.FromArgb(255, 255, 191) : Color.FromArgb(181, 181, 0);
					break;
			}
			return backColor;
		}

		#endregion // DefaultWorkingHourTimeSlotBackColor

		#region AllDayEventAreaScrolling

		/// <summary>
		/// Returns or sets a value indicating if and how to display the vertical scroll bar for the allday event area.
		/// </summary>
		[LocalizedDescription("LD_UltraDayView_P_AllDayEventAreaScrolling")]
		[LocalizedCategory("LC_Behavior")]
		public AllDayEventAreaScrolling AllDayEventAreaScrolling
		{
			get 
			{ return allDayEventAreaScrolling; }

			set
			{
				// The new value is stored without an enum check and without dirtying any elements,
				// so it shows only after the next layout pass.
				if (value != allDayEventAreaScrolling )
				{
					allDayEventAreaScrolling = value;
					this.NotifyPropChange( PropertyIds.AllDayEventAreaScrolling );
				}
			}
		}


		/// <summary>
		/// Called by the UI Designer for VS.Net to determine whether the properties of this object have been modified. If true,
		/// code-serialization occurs.
		/// </summary>
		/// <returns>True if properties have been modified.</returns>
		protected bool ShouldSerializeAllDayEventAreaScrolling()
		{
			// None is the default. This agrees with ResetAllDayEventAreaScrolling.
			return this.allDayEventAreaScrolling != AllDayEventAreaScrolling.None;
		}


		/// <summary>
		/// Resets the AllDayEventAreaScrolling property to its default state.
		/// </summary>
		public void ResetAllDayEventAreaScrolling()
		{
			this.AllDayEventAreaScrolling = AllDayEventAreaScrolling.None;
		}

		#endregion //AllDayEventAreaScrolling

		#endregion // Properties
    }

    #endregion // UltraDayView
}
