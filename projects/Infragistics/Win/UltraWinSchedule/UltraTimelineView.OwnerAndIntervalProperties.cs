using System;
using System.Diagnostics;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSchedule.TimelineView;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule.Timeline;
using Infragistics.Win.UltraWinSchedule.TimelineView.UIActionNotification;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// UltraTimelineView component provides a control that displays Activity objects within a calendar with horizontal time periods in columns and resource Owners in rows.</summary>
    public partial class UltraTimelineView : ControlWithActivityBase, ITimelineControl, IUltraLicensedComponent, ISelectionManager, ISupportInitialize, IUIActionNotifier, IEmbeddableEditorOwner
    {
        #region Base Class Overrides

		#region OwnerHeaderImageSize

		/// <summary>
		/// Gets the effective size of the images displayed in the owner headers.
		/// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public System.Drawing.Size OwnerHeaderImageSizeResolved
		{
			get
			{
				// With the image column hidden, the size resolves to Empty whatever
				// ownerHeaderImageSize holds.
				if ( false == this.ownerHeaderImageVisible )
					return System.Drawing.Size.Empty;

				System.Drawing.Size? imageSize = this.ownerHeaderImageSize;
				// A null size means the property was never set, so the whole default size is used.
				if (imageSize == null)
					return DefaultImageSize;

				// Empty is checked before the fallback, so an explicit 0x0 hides the images
				// instead of using DefaultImageSize.
				if (imageSize.HasValue && imageSize.Value.IsEmpty)
					return System.Drawing.Size.Empty;

				// A missing or non-positive dimension takes the other dimension, so the image
				// stays square. For example, a size of 0x16 resolves to 16x16, and 24x0 resolves
				// to 24x24. Only when both are non-positive (but not Empty) do the
				// DefaultImageSize values apply.
				int defaultWidth = imageSize.Value.Height <= 0 ? DefaultImageSize.Width : imageSize.Value.Height;
				int defaultHeight = imageSize.Value.Width <= 0 ? DefaultImageSize.Height : imageSize.Value.Width;

				return new System.Drawing.Size( imageSize.Value.Width > 0 ? imageSize.Value.Width : defaultWidth,
					imageSize.Value.Height > 0 ? imageSize.Value.Height : defaultHeight );
			}
		}

        /// <summary>
        /// Indicates whether a column that displays images in owner headers is visible
        /// </summary>
        /// <seealso cref="OwnerHeaderImageSize"/>
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderImageVisible")]
        [LocalizedCategory("LC_Owners")]
        public bool OwnerHeaderImageVisible
        {
            get
            {
				return this.ownerHeaderImageVisible;
            }

            set
            {
                if ( value != this.ownerHeaderImageVisible )
                {
                    this.ownerHeaderImageVisible = value;

                    this.NotifyPropChange( TimelineViewPropertyIds.OwnerHeaderImageVisible );
                }
            }
        }

		/// <summary>
		/// Returns true if the property value should be persisted in InitializeLayout code.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		protected bool ShouldSerializeOwnerHeaderImageVisible()
		{
			// The default is true, so only a hidden image column is persisted.
			return false == this.ownerHeaderImageVisible;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerHeaderImageVisible()
		{
			this.OwnerHeaderImageVisible = true;
		}

        #endregion //OwnerHeaderImageSize

        #region OwnerHeaderVisible
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeadersVisible")]
        public DefaultableBoolean OwnerHeadersVisible
        {
            get
            {
                return this.ownerHeadersVisible;
            }

            set
            {
                if (value != this.ownerHeadersVisible)
                {
                    this.ownerHeadersVisible = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeadersVisible);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeOwnerHeadersVisible()
        {
            return DefaultableBoolean.Default != this.ownerHeadersVisible;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeadersVisible()
        {
            this.OwnerHeadersVisible = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating if the Owner headers are visible.
        /// </summary>
        /// <seealso cref="OwnerHeadersVisible"/>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool OwnerHeadersVisibleResolved
        {
            get
            {
                switch (this.OwnerHeadersVisible)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.Default:
                        // When left at Default, headers show only with Separate grouping. Any
                        // other grouping style hides them.
                        if(this.OwnerGroupingStyleResolved != TimelineViewOwnerGroupingStyle.Separate)
                            return false;
                        return true;
                }          
      
                // False and any other value resolve to hidden.
                return false;
            }
        }
        #endregion // OwnerHeaderVisible

        #region OwnerHeaderTextOrientation
        /// <summary>
        /// Indicates the font orientation used on <see cref="OwnerHeaders"/>.
        /// </summary>
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerHeaderTextOrientation")]
        public TextOrientationInfo OwnerHeaderTextOrientation
        {
            get
            {
                return this.ownerHeaderTextOrientation;
            }

            set
            {
                if (value != this.ownerHeaderTextOrientation)
                {
                    this.ownerHeaderTextOrientation = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerHeaderTextOrientation);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeOwnerHeaderTextOrientation()
        {
            return null != this.ownerHeaderTextOrientation;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerHeaderTextOrientation()
        {
            this.OwnerHeaderTextOrientation = null;
        }

        /// <summary>
        /// Indicates the font orientation used on <see cref="OwnerHeaders"/>.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public TextOrientationInfo OwnerHeaderTextOrientationResolved
        {
            get
            {
                TextOrientationInfo orientation = this.OwnerHeaderTextOrientation;

                // One default orientation of 90 degrees is created lazily and reused. It is not
                // created while an explicit orientation is set.
                if (orientation == null && defaultOwnerHeaderTextOrientation == null)
                {
                    defaultOwnerHeaderTextOrientation = new TextOrientationInfo(90, TextFlowDirection.Horizontal);
                }

                return orientation == null ? this.defaultOwnerHeaderTextOrientation : orientation;
            }
        }
        #endregion // OwnerHeaderTextOrientation

        #region MaximumOwnersInView
        [LocalizedCategory("LC_Owners")]
        [LocalizedDescription("LD_UltraTimelineView_MaximumOwnersInView")]
        public int MaximumOwnersInView
        {
            get
            {
                return this.maximumOwnersInView;
            }

            set
            {
                if (value != this.maximumOwnersInView)
                {
                    // Negative values throw. Zero is allowed and means that no maximum is set.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value");

                    this.maximumOwnersInView = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.MaximumOwnersInView);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeMaximumOwnersInView()
        {
            return 0 != this.maximumOwnersInView;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximumOwnersInView()
        {
            this.MaximumOwnersInView = 0;
        }
        #endregion // MaximumOwnersInView    		
    
        #region MinimumActivityDuration
        /// <summary>
        /// Gets or sets the minimum time span that
        /// <see cref="Appointment"/>s and <see cref="OwnerActivity"/>s can span.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property indicates the minimum time span that <see cref="ActivityBase"/> instances can have. 
        /// If an <see cref="ActivityBase.EndDateTime"/> is set to a value where 
        /// <see cref="ActivityBase.EndDateTime"/> - <see cref="ActivityBase.StartDateTime"/> is less than 
        /// <see cref="MinimumActivityDuration"/>, then the activity's <see cref="ActivityBase.EndDateTime"/> 
        /// will be forced to be <see cref="MinimumActivityDuration"/> from <see cref="ActivityBase.StartDateTime" />.
        /// </p><p class="body">
        /// In the same manner, when <see cref="ActivityBase.StartDateTime"/> is increased to any new value, the 
        /// <see cref="ActivityBase.EndDateTime"/> will be increased so that the time span still matches some 
        /// multiple of <see cref="MinimumActivityDuration"/>. For example, if <see cref="ActivityBase.EndDateTime"/> 
        /// is increased to <see cref="ActivityBase.StartDateTime"/> 
        /// + (<see cref="MinimumActivityDuration"/> + 1, then 
        /// <see cref="ActivityBase.EndDateTime"/> will be increased to <see cref="ActivityBase.StartDateTime"/> 
        /// + (2 * duration).
        /// </p>
        /// </remarks>
		/// <seealso cref="MinimumActivityDurationResolved"/>
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedCategory("LC_Activity")]
        [TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
        [LocalizedDescription("LD_UltraTimelineView_MinimumActivityDuration")]
        public TimeSpan MinimumActivityDuration
        {
            get
            {
                return this.minimumActivityDuration;
            }

            set
            {
                if (value != this.minimumActivityDuration)
                {
                    if (value < TimeSpan.Zero)
                    {
                        throw new ArgumentOutOfRangeException(SR.GetString("UltraTimelineView_Exception_MinimumActivityDuration"));
                    }

                    // Floor runs only when there is a seconds or milliseconds part, so
                    // whole-minute values are stored as given. The negative check runs first, so
                    // Floor never sees a negative span.
                    if (value.Seconds > 0 || value.Milliseconds > 0)
                        value = ActivityBase.Floor(value);
                    this.minimumActivityDuration = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.MinimumActivityDuration);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ] 
        protected bool ShouldSerializeMinimumActivityDuration()
        {
            return this.minimumActivityDuration != TimeSpan.Zero;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumActivityDuration()
        {
            this.MinimumActivityDuration = TimeSpan.Zero;
        }

        /// <summary>
        /// Gets the resolved value of the MinimumActivityDuration.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note</b>: When a DateTimeRange is used as
        /// an interval, one second must be subtracted from the</p>
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public TimeSpan MinimumActivityDurationResolved
        {
            get
            {
                TimeSpan duration = this.MinimumActivityDuration;

                // Zero means no minimum, and it is returned as is so the one-second subtraction
                // cannot make it negative.
                if (duration == TimeSpan.Zero)
                    return TimeSpan.Zero;

                // DateTimeRanges are inclusive on both sides and so there essentially
                // is no DateTimeRange between 4:30PM and 5:30PM. Instead, it would be
                // from 4:30PM and 5:29:59PM (as an example). So we need to subtract
                // one second so when we apply our algorithm we are rounding up to
                // the maximum unit contained within the duration that is still a 
                // whole time slot.
                //
                ActivityBase.SubtractOneSecond(ref duration);

                return duration;
            }
        }
		#endregion // MinimumActivityDuration

		#region MinimumAppointmentResizeDuration

		/// <summary>
		/// Gets or sets the minimum duration that will be enforced on an <see cref="Appointment"/> that is being resized.
		/// </summary>
        /// <seealso cref="MinimumAppointmentResizeDurationResolved"/>
        /// <seealso cref="MinimumActivityDuration"/>
		[Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_UserInteraction")]
		[TypeConverter("Infragistics.Win.UltraWinSchedule.TimelineView.Design.TimeSpanTypeConverter, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
		[LocalizedDescription("LD_UltraTimelineView_MinimumActivityDuration")]
		public TimeSpan MinimumAppointmentResizeDuration
		{
			get
			{
				// Unset reads as Zero, but the Resolved property treats unset differently: it
				// falls back to the primary interval's span.
				if ( false == this.minimumAppointmentResizeDuration.HasValue )
					return TimeSpan.Zero;

				return this.minimumAppointmentResizeDuration.Value;
			}

			set
			{
				TimeSpan currentValue = value;
				TimeSpan? nullableCurrentValue = this.minimumAppointmentResizeDuration;

				// The HasValue test makes the first assignment store the value even when it equals
				// the Zero that the getter reports. After that, ShouldSerialize reports an
				// explicit value.
				if ( false == nullableCurrentValue.HasValue || currentValue != nullableCurrentValue.GetValueOrDefault() )
				{
					if ( value < TimeSpan.Zero )
					{
						throw new ArgumentOutOfRangeException( SR.GetString("UltraTimelineView_Exception_MinimumAppointmentResizeDuration") );
					}

					// Floor runs only when there is a seconds or milliseconds part. Whole-minute
					// values are stored exactly as given.
					if ( value.Seconds > 0 || value.Milliseconds > 0 )
						value = ActivityBase.Floor( value );
					this.minimumAppointmentResizeDuration = value;

					this.NotifyPropChange( TimelineViewPropertyIds.MinimumAppointmentResizeDuration );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be persisted in InitializeLayout code.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeMinimumAppointmentResizeDuration()
		{
			return this.minimumAppointmentResizeDuration.HasValue;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimumAppointmentResizeDuration()
		{
            // The field is set directly because the setter can only store a value, never clear it
            // back to null. The change notification is raised here by hand for that reason.
            this.minimumAppointmentResizeDuration = null;

            this.NotifyPropChange(TimelineViewPropertyIds.MinimumAppointmentResizeDuration );
		}

		/// <summary>
		/// Returns the effective minimum duration that will be enforced on an <see cref="Appointment"/> that is being resized.
		/// </summary>
        /// <seealso cref="MinimumActivityDurationResolved"/>
        /// <seealso cref="MinimumAppointmentResizeDuration"/>
        /// <seealso cref="MinimumActivityDuration"/>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public TimeSpan MinimumAppointmentResizeDurationResolved
		{
			get
			{
				// An explicit resize minimum, even Zero, replaces the primary interval's
				// NormalSpan as the starting value. Only an unset value falls back to the
				// interval.
				TimeSpan minValue = this.minimumAppointmentResizeDuration.HasValue ? this.minimumAppointmentResizeDuration.Value : this.PrimaryInterval.NormalSpan;

				// The activity minimum only counts when it is non-zero. The larger of the two
				// durations wins, so a resize can never go below either limit.
				if (this.ShouldSerializeMinimumActivityDuration())
                {
                    TimeSpan minActivitySpan = this.MinimumActivityDurationResolved;

                    if (minActivitySpan > minValue)
                        minValue = minActivitySpan;
				}
                
				// we should return a normalized value so it can be compared to the current interval
                minValue = ActivityBase.Ceiling(minValue);

                return minValue;
			}
		}

		#endregion //MinimumAppointmentResizeDuration

		#region MinimumColumnResizeWidth
		/// <summary>
        /// Gets or sets the minimum width in pixels that a time slot may have at any time. When the control is smaller than 
        /// is necessary to show the specified number of time slots at this width, the control will scroll
        /// the columns as the user scrolls.
        /// </summary>
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_MinimumColumnResizeWidth")]
        public int MinimumColumnResizeWidth
        {
            get
            {
                return this.minimumColumnResizeWidth;
            }

            set
            {
                if (value != this.minimumColumnResizeWidth)
                {
                    // Negative values throw. Zero is allowed and resolves to the 20-pixel minimum.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value");

                    this.minimumColumnResizeWidth = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.MinimumColumnResizeWidth);
                }
            }
		}

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeMinimumColumnResizeWidth()
        {
            return 0 != this.minimumColumnResizeWidth;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumColumnResizeWidth()
        {
            this.MinimumColumnResizeWidth = 0;
        }

        /// <summary>
        /// Gets the effective minimum width in pixels that a time slot may have at any time. When the control is smaller than 
        /// is necessary to show the specified number of time slots at this width, the control will scroll
        /// the columns as the user scrolls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public int MinimumColumnResizeWidthResolved
        {
            get
            {
                // A value of zero or less, including the unset default 0, resolves to 20 pixels.
                if (this.minimumColumnResizeWidth <= 0)
                    return 20;

                return this.minimumColumnResizeWidth;
            }
        }
        #endregion // MinimumColumnResizeWidth

        #region MinimumRowResizeWidth
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_MinimumRowResizeHeight")]
        public int MinimumRowResizeHeight
        {
            get
            {
                return this.minimumRowResizeHeight;
            }

            set
            {
                if (value != this.minimumRowResizeHeight)
                {
                    // Negative values throw. Zero is allowed and resolves to the 20-pixel minimum.
                    if (value < 0)
                        throw new ArgumentOutOfRangeException("value");

                    this.minimumRowResizeHeight = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.MinimumRowResizeHeight);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeMinimumRowResizeHeight()
        {
            return 0 != this.minimumRowResizeHeight;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimumRowResizeHeight()
        {
            this.MinimumRowResizeHeight = 0;
        }

        /// <summary>
        /// Gets the effective minimum height in pixels that a row may have.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public int MinimumRowResizeHeightResolved
        {
            get
            {
                // A value of zero or less, including the unset default 0, resolves to 20 pixels.
                if (this.minimumRowResizeHeight <= 0)
                    return 20;

                return this.minimumRowResizeHeight;
            }
        }
        #endregion // MinimumRowResizeHeight    

 		#region Non-Browsable

		#region OwnersInView

        /// <summary>
        /// Determines how many Owners should be visible in the <see cref="VisibleRegion"/> at once.
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public int OwnersInView
        {
            get 
            {
                // Merged grouping always shows one row, whatever MaximumOwnersInView or the owner
                // count is.
                TimelineViewOwnerGroupingStyle ownerGrouping = this.OwnerGroupingStyleResolved;

                if (ownerGrouping == TimelineViewOwnerGroupingStyle.Merged)
                    return 1;

                UltraCalendarInfo info = this.CalendarInfo;
                int ownerCount = info.VisibleOwners.Count;
                
                // A MaximumOwnersInView of zero means no explicit limit. In that case at most two
                // owners are shown.
                int ownersInView = this.MaximumOwnersInView;

                ownersInView = Math.Min(ownersInView, ownerCount);

                // This branch is also reached when there are no visible owners, which returns 0.
                // Examples: 5 owners with a maximum of 0 give 2, 5 owners with a maximum of 3 give
                // 3, and 1 owner with a maximum of 0 gives 1.
                if (ownersInView == 0)
                    return Math.Min(2, ownerCount);
    
                return Math.Min(ownersInView, ownerCount);
            }
        }
		#endregion // OwnersInView

		#region NonWorkingHourAppearance
        /// <summary>
        /// Controls the look of the non-working hours in a timeline view control
        /// </summary>
        /// <seealso cref="TimelineView.DateTimeInterval.WorkingHours"/>
        [LocalizedDescription("LD_UltraTimelineView_NonWorkingHourAppearance")]
        [LocalizedCategory("LC_DateTimeInterval")]
        public AppearanceBase NonWorkingHourAppearance
        {
            get
            {
                return this.GetAppearance(NonWorkingHourAppearanceIndex);
            }
            set
            {
                // Property-change notification is only raised when SetAppearance reports that
                // something changed.
                bool valueChanged = this.SetAppearance(NonWorkingHourAppearanceIndex, value);

                if (valueChanged)
                    this.NotifyPropChange(TimelineViewPropertyIds.NonWorkingHourAppearance);
            }
        }

        /// <summary>
        /// Indicates if this appearance has any properties that have been set
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasNonWorkingHourAppearance
        {
            get
            {
                return this.GetHasAppearance(NonWorkingHourAppearanceIndex);
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeNonWorkingHourAppearance()
        {
            return this.GetShouldSerializeAppearance(NonWorkingHourAppearanceIndex);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetNonWorkingHourAppearance()
        {
            this.ResetAppearance(NonWorkingHourAppearanceIndex);
        }

        #endregion NonWorkingHourAppearance

        #region OwnerScrollBarVisibility
        /// <summary>
        /// Returns a boolean expression indicating the visibility of the scrollbar along the y-axis.
        /// </summary>
        /// <seealso cref="TimelineViewOwnerScrollBarVisibility" />
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_OwnerScrollBarVisibility")]
        public TimelineViewOwnerScrollBarVisibility OwnerScrollBarVisibility
        {
            get
            {
                return this.ownerScrollBarVisibility;
            }

            set
            {
                if (value != this.ownerScrollBarVisibility)
                {
                    this.ownerScrollBarVisibility = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.OwnerScrollBarVisibility);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeOwnerScrollBarVisibility()
        {
            return TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded != this.ownerScrollBarVisibility;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwnerScrollBarVisibility()
        {
            this.OwnerScrollBarVisibility = TimelineViewOwnerScrollBarVisibility.ShowOnlyWhenNeeded;
        }
        #endregion // OwnerScrollBarVisibility

        #region OwnerSizing
		/// <summary>
		/// Gets or sets a value indicating whether the rows or headers can be resized
		/// </summary>
		/// <seealso cref="TimelineViewOwnerSizing" />
		[LocalizedCategory("LC_UserInteraction")]
		[LocalizedDescription("LD_UltraTimelineView_OwnerSizing")]
		public TimelineViewOwnerSizing OwnerSizing
		{
			get
			{
				return this.ownerSizing;
			}

			set
			{
				if (value != this.ownerSizing)
				{
					this.ownerSizing = value;

					this.NotifyPropChange(TimelineViewPropertyIds.OwnerSizing);
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be persisted in InitializeLayout code.
		/// </summary>
		[
        EditorBrowsable(EditorBrowsableState.Advanced)
		]
		protected bool ShouldSerializeOwnerSizing()
		{
			return TimelineViewOwnerSizing.HeaderOrRow != this.ownerSizing;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerSizing()
		{
			this.OwnerSizing = TimelineViewOwnerSizing.HeaderOrRow;
		}

		internal TimelineViewOwnerSizing OwnerSizingResolved
		{
			get
			{
				// Merged grouping turns off all owner sizing, whatever OwnerSizing is set to.
				if (this.OwnerGroupingStyleResolved == TimelineViewOwnerGroupingStyle.Merged )
					return TimelineViewOwnerSizing.None;

				return  this.OwnerSizing;
			}
		}
        #endregion // OwnerSizing

        #region PrimaryInterval
        /// <summary>
        /// Gets/sets the primary interval used by the view.
        /// </summary>
        /// <remarks>
        /// <p class="body">This interval is used to determine the amount of time that is in each time-slot on the timeline.</p>
        /// </remarks>
        [LocalizedDescription("LD_UltraTimelineView_PrimaryInterval")]
        [LocalizedCategory("LC_DateTimeInterval")]
        [Editor("Infragistics.Win.UltraWinSchedule.TimelineView.Design.PrimaryIntervalUITypeEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverter(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.Design.DateTimeIntervalTypeConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DateTimeInterval PrimaryInterval
        {
            get
            {
                // The getter never returns null. An unset interval falls back to the lazily
                // created default.
                if (this.primaryInterval == null)
                    return this.DefaultPrimaryInterval;

                return this.primaryInterval;
            }

            set
            {
                 if (value != this.primaryInterval)
                 {
                    // Throw if DateTimeInterval is already used by another control
                    //
                    if (null != value && null != value.Control && this != value.Control)
                        throw new Exception(SR.GetString("UltraTimelineView_E_DateTimeIntervalAssociatedWithOtherControl"));

                    // The old interval is unhooked and released before the new one is stored.
                    // Otherwise it would keep raising changes into this control, and it could not
                    // be assigned elsewhere without the exception above.
                    if (this.primaryInterval != null)
                    {
                        this.primaryInterval.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                        this.primaryInterval.SetControl(null);
                    }

                    this.primaryInterval = value;

                    if (this.primaryInterval != null)
                    {
                        this.primaryInterval.SetControl(this);

                        // Only hook the PrimaryInterval's property change notifications
                        // if not used as an additional interval.
                        //
                        if (null == this.additionalIntervals || !this.additionalIntervals.Contains(value))
                            this.primaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    // Listeners always receive a usable interval. A null assignment reports the
                    // default interval instead of null.
                    DateTimeInterval primaryIntervalToUse = this.primaryInterval != null ? this.primaryInterval : this.DefaultPrimaryInterval;

                    // We now want to fire an event to notify listeners that the 
                    // primary interval has changed
                    //
                    PrimaryIntervalChangedEventArgs args = new PrimaryIntervalChangedEventArgs(primaryIntervalToUse);
                    // The event fires before NotifyPropChange, so handlers see the new interval
                    // before the property-change notification.
                    this.EventManager.FireEvent(TimelineViewEventIds.PrimaryIntervalChanged, args);

                    this.NotifyPropChange(TimelineViewPropertyIds.PrimaryInterval);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        protected bool ShouldSerializePrimaryInterval()
        {
            // An assigned interval is always persisted. Otherwise the default is persisted only if
            // it was modified in place.
            if (this.primaryInterval != null)
                return true;

            return this.DefaultPrimaryInterval.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetPrimaryInterval()
        {
            // Reset either drops the assigned interval, which goes through the setter and its
            // event, or resets the shared default in place. It never does both.
            if (this.primaryInterval != null)
                this.PrimaryInterval = null;
            else
                this.DefaultPrimaryInterval.Reset();
        }

        internal TimeInterval DefaultPrimaryInterval
        {
            get
            {
                // The default interval is created once, bound to this control and hooked for
                // changes. Edits made to it in place are therefore seen and can be persisted.
                if (this.defaultPrimaryInterval == null)
                {
                    // The default interval is built as 0 minutes.
                    this.defaultPrimaryInterval = new TimeInterval(0, TimeIntervalUnits.Minutes);
                    this.defaultPrimaryInterval.SetControl(this);
                    this.defaultPrimaryInterval.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.defaultPrimaryInterval;
            }
        }
        #endregion // PrimaryInterval

        #region SelectedDateTimeRange
        /// <summary>
        /// Returns/Sets the currently-selected date range in the view.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DateTimeRange SelectedDateTimeRange
        {
            get
            {
                return this.selectedDateTimeRange;
            }
        }

        private bool CreateSelectedDateTimeRange() 
        {
            // The selection range is only created once. The return value tells the caller whether
            // it was newly created and hooked in this call.
            if (this.selectedDateTimeRange == null)
            {
                // Don't start with a null value for the selected DateTime range.
                //
                this.selectedDateTimeRange = new DateTimeRange(System.DateTime.Today, UltraCalendarInfo.ForceLatestTimeOfDay(System.DateTime.Today));
                this.selectedDateTimeRange.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                return true;
            }

            return false;
        }

        /// <summary>
        /// Controls the appearance used for the selected <see cref="SelectedDateTimeRange"/>
        /// </summary>
        [LocalizedCategory("LC_DateTimeInterval")]
        [LocalizedDescription("LD_UltraTimelineView_SelectedDateTimeRangeAppearance")]
        public AppearanceBase SelectedDateTimeRangeAppearance
        {
            get
            {
                return this.GetAppearance(SelectedDateTimeRangeAppearanceIndex);
            }
            set
            {
                bool valueChanged = this.SetAppearance(SelectedDateTimeRangeAppearanceIndex, value);

                if (valueChanged)
                    this.NotifyPropChange(TimelineViewPropertyIds.SelectedDateTimeRangeAppearance);
            }
        }

        /// <summary>
        /// Indicates if this appearance has any properties that have been set
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
        public bool HasSelectedDateTimeRangeAppearance
        {
            get
            {
                return this.GetHasAppearance(SelectedDateTimeRangeAppearanceIndex);
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeSelectedDateTimeRangeAppearance()
        {
            return this.GetShouldSerializeAppearance(SelectedDateTimeRangeAppearanceIndex);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedDateTimeRangeAppearance()
        {
            this.ResetAppearance(SelectedDateTimeRangeAppearanceIndex);
        }

        #endregion // SelectedDateTimeRange

        #region SynchronizeWithActiveDay
        /// <summary>
        /// Indicates whether the view is updated of the <see cref="UltraCalendarInfo.ActiveDay"/> changes.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property corresponds to the <see cref="SelectedDateTimeRange"/>.
        /// </p>
        /// </remarks>
        [LocalizedCategory("LC_UserInteraction")]
        [LocalizedDescription("LD_UltraTimelineView_SynchronizeWithActiveDay")]
        public DefaultableBoolean SynchronizeWithActiveDay
        {
            get
            {
                return this.synchronizeWithActiveDay;
            }
            set
            {
                if (value != this.synchronizeWithActiveDay)
                {
                    this.synchronizeWithActiveDay = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.SynchronizeWithActiveDay);
                }
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeSynchronizeWithActiveDay()
        {
            return DefaultableBoolean.Default != this.synchronizeWithActiveDay;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSynchronizeWithActiveDay()
        {
            this.SynchronizeWithActiveDay = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="UltraCalendarInfo.ActiveDay"/> updates the current <see cref="SelectedDateTimeRange"/> and causes the view to scroll to the active day.
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool SynchronizeWithActiveDayResolved
        {
            get
            {
                DefaultableBoolean value = this.SynchronizeWithActiveDay;

                // Default resolves to true, so synchronization is on unless it is explicitly
                // turned off.
                if (value != DefaultableBoolean.False)
                    return true;

                return false;
            }
        }
        #endregion // SynchronizeWithActiveDay

        #region UIElement
        /// <summary>
        /// Retrieves the <see cref="UIElements.UIElement"/> object used to represent the <see cref="UltraTimelineView"/>.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// This property can be used to retrieve the <see cref="UIElements.UIElement"/> element in the current control instance's element hierarchy. The UIElement classes encapsulates many of the modifiable user interface features of the View Control, and can be accessed or manipulated programmatically in order to customize the view. Using the UIElement classes, you may access many of the graphical user interface properties related to the layout of the view control, allow for interactive end-user manipulation of the level of detail displayed by the view control, all while maintaining the native events produced by the view control itself.
        /// </p>
        /// <p>
        /// <b>NOTE:</b> This property is usually used when developers want to add custom interaction with the view control, interacting with the view control independently of a data provider. 
        /// </p>
        /// </remarks> 
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UIElement UIElement
        {
            get
            {
                return this.ControlUIElement;
            }
        }
        #endregion // UIElement

        #region VisibleDateTimeRange
        /// <summary>
        /// Indicates the currently visible DateTimeRange
        /// </summary>
        [Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DateTimeRange VisibleDateTimeRange
        {
            get
            {
                // The range is computed by the scroll manager on every read, so it reflects the
                // current scroll position.
                return this.ScrollManager.GetVisibleDateTimeRange();
            }
        }
        #endregion // VisibleDateTimeRange

        #region WorkingHourAppearance
        /// <summary>
        /// Controls the look column/row headers representing working hours.
        /// </summary>
        /// <seealso cref="TimelineView.DateTimeInterval.WorkingHours"/>
        /// <seealso cref="NonWorkingHourAppearance"/>
        [LocalizedDescription("LD_UltraTimelineView_WorkingHourAppearance")]
        [LocalizedCategory("LC_DateTimeInterval")]
        public AppearanceBase WorkingHourAppearance
        {
            get
            {
                return this.GetAppearance(WorkingHourAppearanceIndex);
            }
            set
            {
                bool valueChanged = this.SetAppearance(WorkingHourAppearanceIndex, value);

                if (valueChanged)
                    this.NotifyPropChange(TimelineViewPropertyIds.WorkingHourAppearance);
            }
        }

        /// <summary>
        /// Indicates if this appearance has any properties that have been set
        /// </summary>
		[Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public bool HasWorkingHourAppearance
        {
            get
            {
                return this.GetHasAppearance(WorkingHourAppearanceIndex);
            }
        }

        /// <summary>
        /// Returns true if the property value should be persisted in InitializeLayout code.
        /// </summary>
        [
        EditorBrowsable(EditorBrowsableState.Advanced)
        ]
        protected bool ShouldSerializeWorkingHourAppearance()
        {
            return this.GetShouldSerializeAppearance(WorkingHourAppearanceIndex);
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetWorkingHourAppearance()
        {
            this.ResetAppearance(WorkingHourAppearanceIndex);
        }
        #endregion WorkingHourAppearance
		#region ActivityScrollButtonVisibility
		/// <summary>
		/// Indicates when scroll buttons are shown in the activity area.
		/// </summary>
    	[LocalizedDescription("LD_UltraTimelineView_ActivityScrollButtonVisibility")]
		[LocalizedCategory("LC_UserInteraction")]
		public TimelineViewActivityScrollButtonVisibility ActivityScrollButtonVisibility
		{
			get
			{
				return this.activityScrollButtonVisibility;
			}

			set
			{
				if ( value != this.activityScrollButtonVisibility)
				{
					this.activityScrollButtonVisibility = value;

					// When the buttons are hidden, stored activity scroll offsets are cleared, so
					// rows do not stay scrolled with no button to scroll them back. The manager
					// may not exist yet, and in that case there is nothing to clear.
					if (value == TimelineViewActivityScrollButtonVisibility.Hide && this.scrollManager != null)
						this.scrollManager.ClearAllActivityScrollPositions();

					this.NotifyPropChange( TimelineViewPropertyIds.ActivityScrollButtonVisibility );
				}
			}
		}

		/// <summary>
		/// Returns true if the property value should be persisted in InitializeLayout code.
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		protected bool ShouldSerializeActivityScrollButtonVisibility()
		{
			return this.activityScrollButtonVisibility != TimelineViewActivityScrollButtonVisibility.Show;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetActivityScrollButtonVisibility()
		{
			this.ActivityScrollButtonVisibility = TimelineViewActivityScrollButtonVisibility.Show;
		}
		#endregion // ActivityScrollButtonVisibility 


        #endregion // Properties

        #region Methods

		internal override UIElement DateElementFromPoint(System.Drawing.Point point)
        {
			// This returns null when there is no UI element yet, or when the point lies outside
			// the activity area. Otherwise the nearest time slot is returned, even if the point is
			// not exactly on one.
			UIElement element = this.UIElement != null ? this.UIElement.ElementFromPoint(point) : null;

			Infragistics.Win.UltraWinSchedule.TimelineView.ActivityAreaUIElement activityAreaElement = element != null ? element.GetAncestor(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.ActivityAreaUIElement)) as Infragistics.Win.UltraWinSchedule.TimelineView.ActivityAreaUIElement : null;

			if (activityAreaElement == null)
				return null;

			return activityAreaElement.GetNearestTimeSlotElement(point, true);
        }

        #endregion //Methods        

        #region Hidden Properties

        [ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }		
        #endregion //Hidden Properties

        #endregion //Base Class Overrides
       
		#region Infrastructure

        /// <summary>
        /// Defines the default size for the control (200x200).
        /// </summary>
        protected override System.Drawing.Size DefaultSize
        {
            get { return DefaultControlSize; }
        }

        #endregion // Infrastructure	
    }
}
