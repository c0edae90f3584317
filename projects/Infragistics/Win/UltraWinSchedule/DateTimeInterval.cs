using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule.Timeline;

namespace Infragistics.Win.UltraWinSchedule
{
	#region DateTimeInterval Class

	/// <summary>
	/// Base class for intervals used by <see cref="Infragistics.Win.UltraWinSchedule.UltraScheduleControlBase"/> controls.
	/// </summary>
	[Serializable]
	public abstract class DateTimeInterval : SubObjectBase, ISerializable, IComparable<DateTimeInterval>
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <b>DateTimeInterval</b>
		/// </summary>
		public DateTimeInterval() : this(0) { }

		/// <summary>
		/// Initializes a new <b>DateTimeInterval</b> with the specified interval.
		/// </summary>
		/// <param name="interval">The interval for this instance. With resolution-based intervals, the interval is a scale factor. Thus an interval of 2 using a daily resolution would represent 2 days.</param>
		public DateTimeInterval(int interval)
		{
			// A value of 0 means the interval is unset, so Interval then returns DefaultInterval.
			this.interval = interval;
		}

		#endregion  //Constructor

		#region Private Vars

		// Serialized fields
		private const int AppearancePropertyCount = 4;

		/// <summary>
		/// These indexes select slots in appearanceHolders and map one-to-one to property ids in
		/// PropIdFromAppearanceIndex. They must stay below AppearancePropertyCount.
		/// </summary>
		private const int HeaderAppearanceIndex = 0;
		private const int HeaderHotTrackingAppearanceIndex = 1;
		private const int LabelAppearanceIndex = 2;
		private const int DateNavigationButtonAppearanceIndex = 3;

		private AppearanceHolder[] appearanceHolders;
		private bool visible = true;
		private string headerTextFormat;
		private TimelineViewHeaderTextFormatStyle headerTextFormatStyle;
		private TextOrientationInfo headerTextOrientation;
		private int interval;
		private string labelText;
		private string labelToolTipText;
		private TimelineViewDateNavigationButtonVisibility dateNavigationButtonVisibility;
		private TimelineViewDateNavigationButtonAction dateNavigationButtonAction;

		// Non-serialized fields

		// Reference back to the control to which this interval belongs.
		private UltraScheduleControlBase control = null;

		/// <summary>
		/// Cleared by ResetDefaultHeaderTextFormat and whenever Interval changes.
		/// </summary>
		private string cachedDefaultHeaderText;

		#endregion // Private Vars

		#region Subindexed Properties

        #region HeaderAppearance

        /// <summary>
        /// Gets/sets the appearance of this interval's header.
        /// <para />
        /// The appearance object holds the data for the control's display properties such as color and images. Before the appearance object is initialized, the Control.Appearance property is null. When the first member of the appearance object is set, the appearance is initialized.
        /// <para />
        /// Once initialized, the appearance object is sealed. If you need to change the appearance, then you can clone the object by using the Control.Appearance.Clone() method. By calling Clone(), a copy can be created for the current appearance object, which can then be altered to your needs.
        ///  <para />Modifing the borders properties of the HeaderAppearance doesn't affect a day's header's border.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_HeaderAppearance")]
		[LocalizedCategory("LC_DateTimeInterval_Header")]
        public AppearanceBase HeaderAppearance
        {
			get { return this.GetAppearance(DateTimeInterval.HeaderAppearanceIndex); }
			set
			{
				if (this.SetAppearance(DateTimeInterval.HeaderAppearanceIndex, value))
				{
					this.NotifyPropChange(TimelineViewPropertyIds.HeaderAppearance);

				}
			}
        }

		/// <summary>
		/// Returns true if the HeaderAppearances property is set to a non-null value.
		/// </summary>
		/// <value>false if the appearance object has not been initialized yet.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance { get { return this.GetHasAppearance(DateTimeInterval.HeaderAppearanceIndex); } }

		/// <summary>
		/// Returns a boolean value indicating whether or not the appearance object should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeHeaderAppearance() { return this.GetShouldSerializeAppearance(DateTimeInterval.HeaderAppearanceIndex); }

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance() { this.ResetAppearance(DateTimeInterval.HeaderAppearanceIndex); }


        #endregion //HeaderAppearance

        #region HeaderHotTrackingAppearance

        /// <summary>
        /// Gets/sets the appearance of this interval's header when the hot tracking effect is applicable.
        /// <para />
        /// The appearance object holds the data for the control's display properties such as color and images. Before the appearance object is initialized, the Control.Appearance property is null. When the first member of the appearance object is set, the appearance is initialized.
        /// <para />
        /// Once initialized, the appearance object is sealed. If you need to change the appearance, then you can clone the object by using the Control.Appearance.Clone() method. By calling Clone(), a copy can be created for the current appearance object, which can then be altered to your needs.
        /// <para />Modifing the borders properties of the HeaderHotTrackingAppearance doesn't affect a day's header's border.
        /// </summary>
        [LocalizedCategory("LC_DateTimeInterval_Header")]
		[LocalizedDescription("LD_DateTimeInterval_HeaderHotTrackingAppearance")]
        public AppearanceBase HeaderHotTrackingAppearance
        {
			get { return this.GetAppearance(DateTimeInterval.HeaderHotTrackingAppearanceIndex); }
			set
			{
				if (this.SetAppearance(DateTimeInterval.HeaderHotTrackingAppearanceIndex, value))
				{
					this.NotifyPropChange(TimelineViewPropertyIds.HeaderHotTrackingAppearance);

				}
			}
        }

		/// <summary>
		/// Returns true if the HeaderHotTrackingAppearance property is set to a non-null value.
		/// </summary>
		/// <value>false if the appearance object has not been initialized yet.</value>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderHotTrackingAppearance { get { return this.GetHasAppearance(DateTimeInterval.HeaderHotTrackingAppearanceIndex); } }

		/// <summary>
		/// Returns a boolean value indicating whether or not the appearance object should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeHeaderHotTrackingAppearance() { return this.GetShouldSerializeAppearance(DateTimeInterval.HeaderHotTrackingAppearanceIndex); }

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderHotTrackingAppearance() { this.ResetAppearance(DateTimeInterval.HeaderHotTrackingAppearanceIndex); }


        #endregion //HeaderHotTrackingAppearance

        #region LabelAppearance

        /// <summary>
        /// Gets/sets the appearance that the interval label.
        /// <para />
        /// The appearance object holds the data for the control's display properties such as color and images. Before the appearance object is initialized, the Control.Appearance property is null. When the first member of the appearance object is set, the appearance is initialized.
        /// <para />
        /// Once initialized, the appearance object is sealed. If you need to change the appearance, then you can clone the object by using the Control.Appearance.Clone() method. By calling Clone(), a copy can be created for the current appearance object, which can then be altered to your needs.
        /// <para />Modifing the borders properties of the LabelAppearance doesn't affect the borders of the interval's label.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_LabelAppearance")]
		[LocalizedCategory("LC_DateTimeInterval_Label")]
        public AppearanceBase LabelAppearance
        {
			get { return this.GetAppearance(DateTimeInterval.LabelAppearanceIndex); }
			set
			{
				if (this.SetAppearance(DateTimeInterval.LabelAppearanceIndex, value))
				{
					this.NotifyPropChange(TimelineViewPropertyIds.LabelAppearance);

				}
			}
        }

		/// <summary>
		/// Returns true if the appearance object has been initialized.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasLabelAppearance { get { return this.GetHasAppearance(DateTimeInterval.LabelAppearanceIndex); } }

		/// <summary>
		/// Returns a boolean value indicating whether or not the appearance object should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeLabelAppearance() { return this.GetShouldSerializeAppearance(DateTimeInterval.LabelAppearanceIndex); }

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelAppearance() { this.ResetAppearance(DateTimeInterval.LabelAppearanceIndex); }


        #endregion //LabelAppearance

		#region DateNavigationButtonAppearance

		/// <summary>
		/// Gets/sets the appearance used for the previous and next date navigation buttons.
		/// </summary>
		[LocalizedDescription("LD_DateTimeInterval_DateNavigationButtonAppearance")]
		[LocalizedCategory("LC_DateTimeInterval_Navigation")]
		public AppearanceBase DateNavigationButtonAppearance
		{
			get { return this.GetAppearance(DateTimeInterval.DateNavigationButtonAppearanceIndex); }
			set
			{
				if (this.SetAppearance(DateTimeInterval.DateNavigationButtonAppearanceIndex, value))
				{
					this.NotifyPropChange(TimelineViewPropertyIds.DateNavigationButtonAppearance);

				}
			}
		}

		/// <summary>
		/// Returns true if the appearance object has been initialized.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDateNavigationButtonAppearance { get { return this.GetHasAppearance(DateTimeInterval.DateNavigationButtonAppearanceIndex); } }

		/// <summary>
		/// Returns a boolean value indicating whether or not the appearance object should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected internal bool ShouldSerializeDateNavigationButtonAppearance() { return this.GetShouldSerializeAppearance(DateTimeInterval.DateNavigationButtonAppearanceIndex); }

		/// <summary>
		/// Resets the appearance object.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDateNavigationButtonAppearance() { this.ResetAppearance(DateTimeInterval.DateNavigationButtonAppearanceIndex); }


		#endregion //DateNavigationButtonAppearance


		#endregion // SubIndexed Properties

		#region Properties

		#region NormalSpan

		/// <summary>
		/// Returns the duration of a single interval.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public abstract TimeSpan NormalSpan { get; }

		#endregion // NormalSpan

		#region HasFixedDuration

		/// <summary>
		/// Returns whether every interval of this kind has the same duration.
		/// </summary>
		protected internal abstract bool HasFixedDuration { get; }

		#endregion // HasFixedDuration

		#region DefaultHeaderTextFormat

		/// <summary>
		/// Returns a string that can be used with DateTime.ToString to display this interval's header.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string DefaultHeaderTextFormat
		{
			get
			{
				// A null or empty cache is recomputed on each access. If
				// GetDefaultHeaderTextFormat returns an empty string, the format is never cached
				// and is rebuilt every time.
				if ( string.IsNullOrEmpty( this.cachedDefaultHeaderText ) )
					this.cachedDefaultHeaderText = this.GetDefaultHeaderTextFormat( );
				return this.cachedDefaultHeaderText;
			}
		}

		#endregion // DefaultHeaderTextFormat

		#region GetDefaultHeaderTextFormat

		/// <summary>
		/// When implemented in a derived class, returns a string that can be used with System.DateTime.ToString to format the interval header text.
		/// </summary>
		/// <returns>A datetime format that can be used with System.DateTime.ToString to format the interval header text.</returns>
		protected abstract string GetDefaultHeaderTextFormat();

		#endregion // GetDefaultHeaderTextFormat

        #region HeaderTextFormat

        /// <summary>
        /// Gets/sets the format of the text of the header of this interval. 
        /// <para />Refer to .NET Framework System.DateTime.ToString method's Remarks sectino of the help topics to see the list of valid format strings.
        /// <para />You can pass string.Empty to reset this property to its default value.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextFormat")]
		[LocalizedCategory("LC_DateTimeInterval_Header")]
        [Editor(typeof(Infragistics.Win.UltraWinSchedule.TimelineView.Design.DateTimeFormatTypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public string HeaderTextFormat
        {
            get
            {
                return ( this.headerTextFormat != null && this.headerTextFormat.Length > 0 )
                    ? this.headerTextFormat 
					: string.Empty;
            }
            set
            {
                // Null and an empty string compare unequal here, so switching between them still
                // stores the value and raises a change notification, even though both resolve to
                // the default format.
                if ( this.headerTextFormat != value )
                {
                    if ( null != value && value.Length > 0 )
                    {
						// Cache the current Thread
						System.Threading.Thread currentThread = System.Threading.Thread.CurrentThread;

                        try 
                        { 
							// The format is checked by formatting the current time with the
							// thread's culture. A format that throws here is rejected before it is
							// stored, so later header painting does not throw on it.
							DateTime.Now.ToString(value, currentThread.CurrentCulture);
                        } 
                        catch ( Exception dtException )
                        {
                            // The original formatting exception is kept as the inner exception so
                            // the specific cause stays available.
                            throw new Exception( SR.GetString("DateTimeInterval_HeaderTextFormat_Exception", value ), dtException );
                        }
                    }

                    this.headerTextFormat = value;

					this.NotifyPropChange(TimelineViewPropertyIds.HeaderTextFormat);

                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeHeaderTextFormat()
        {
            return this.headerTextFormat != null && this.headerTextFormat.Length > 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetHeaderTextFormat()
        {
            // Setting null goes through the setter so that listeners are notified. Null skips
            // format validation.
            this.HeaderTextFormat = null;
        }

        #endregion // HeaderTextFormat

        #region HeaderTextFormatResolved

        /// <summary>
        /// Gets the resolved value of the <see cref="HeaderTextFormat"/> property. If the HeaderTextFormat is not set then the HeaderTextFormatResolved returns DefaultHeaderTextFormat. Since HeaderTextFormat can be set to string.Empty to reset it back to default, the HeaderTextFormatResolved returns DefaultHeaderTextFormat if HeaderTextFormat is string.Empty.
        /// </summary>
        [Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string HeaderTextFormatResolved
        {
            get
            {
                return ( this.headerTextFormat != null && this.headerTextFormat.Length > 0 )
                    ? this.headerTextFormat
                    : this.DefaultHeaderTextFormat;
            }
        }

		/// <summary>
		/// Resets the <see cref="DefaultHeaderTextFormat"/> to its default value.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDefaultHeaderTextFormat()
		{
			this.cachedDefaultHeaderText = null;
		}

        #endregion // HeaderTextFormatResolved

        #region HeaderTextFormatStyle

        /// <summary>
        /// Gets/sets how calendar header text of the header of this interval is formatted. Setting this property to TimelineViewHeaderTextFormatStyle.Default will use the default style based on the resolution of this interval.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextFormatStyle")]
		[LocalizedCategory("LC_DateTimeInterval_Header")]
        public TimelineViewHeaderTextFormatStyle HeaderTextFormatStyle
        {
            get { return this.headerTextFormatStyle; }
            set
            {
                if ( this.headerTextFormatStyle != value )
                {
                    this.headerTextFormatStyle = value;

					this.NotifyPropChange(TimelineViewPropertyIds.HeaderTextFormatStyle);

                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeHeaderTextFormatStyle()
        {
            return this.headerTextFormatStyle != TimelineViewHeaderTextFormatStyle.Default;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetHeaderTextFormatStyle()
        {
            this.HeaderTextFormatStyle = TimelineViewHeaderTextFormatStyle.Default;
        }

        #endregion // HeaderTextFormatStyle

        #region HeaderTextFormatStyleResolved

        /// <summary>
        /// Gets the resolved value of the <see cref="HeaderTextFormatStyle"/> property. If the HeaderTextFormatStyle is not set and HeaderTextFormat is not set either, the default style of the timeline control is used if it provides one. Otherwise the HeaderTextFormatStyleResolved returns TimelineViewHeaderTextFormatStyle.RangeStart.
        /// </summary>
        [Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public virtual TimelineViewHeaderTextFormatStyle HeaderTextFormatStyleResolved
        {
            get
            {
                TimelineViewHeaderTextFormatStyle myStyle = this.HeaderTextFormatStyle;
                if ( TimelineViewHeaderTextFormatStyle.Default != myStyle )
                    return myStyle;

                // The control's default style is used only when neither the style nor an explicit
                // format has been set. If a custom format is set, the style falls back to
                // RangeStart.
                if ( !this.ShouldSerializeHeaderTextFormat( ) )
                {
                    // The cast to object makes this an ordinary runtime type test against the
                    // interface. When there is no control, or it is not a timeline, the style
                    // falls through to RangeStart.
                    ITimelineControl timeline = (object)this.Control as ITimelineControl;
                    if ( null != timeline )
                    {
                        TimelineViewHeaderTextFormatStyle? resolution = timeline.DefaultHeaderTextFormatStyle;
                        if ( resolution.HasValue )
                            return resolution.Value;
                    }
                }

                return TimelineViewHeaderTextFormatStyle.RangeStart;
            }
        }

        #endregion // HeaderTextFormatStyleResolved

        #region HeaderTextOrientation

        /// <summary>
        /// Gets/sets the orientation of the header text. In other words it determines if this interval's header text appears at an angle or be rendered vertically .
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextOrientation")]
		[LocalizedCategory("LC_DateTimeInterval_Header")]
        public TextOrientationInfo HeaderTextOrientation
        {
            get { return this.headerTextOrientation; }
            set
            {
                if ( value != this.headerTextOrientation )
                {
                    this.headerTextOrientation = value;

					this.NotifyPropChange(TimelineViewPropertyIds.HeaderTextOrientation);

                }
            }
        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeHeaderTextOrientation()
        {
            return null != this.headerTextOrientation;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetHeaderTextOrientation()
        {
            this.HeaderTextOrientation = null;
        }

        #endregion // HeaderTextOrientation

        #region Visible

        /// <summary>
        /// Gets/sets whether this interval is visible.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_Visible")]
		[LocalizedCategory("LC_DateTimeInterval_Header")]
        public bool Visible
        {
            get { return this.visible; }
			set
			{
				if (value != this.visible)
				{
					this.visible = value;

					this.NotifyPropChange(TimelineViewPropertyIds.Visible);
				}
			}

		}

		/// <summary>
		/// Returns/sets whether the property should be serialized.
		/// </summary>
        protected internal bool ShouldSerializeVisible()
        {
            // Only a hidden interval is persisted, since visible is the default.
            return this.visible == false;
        }

		/// <summary>
		/// Resets <see cref="Visible"/> to its default inital value. For this property it is 'true'.
		/// </summary>
        public void ResetVisible()
        {
			this.Visible = true;
        }

		/// <summary>
		/// Returns the resolved <see cref="Visible"/> value. If a date time interval is not visible, then the DateTimeIntervals_CollectionEx.VisibleIntervals does not contain it. This is a convenience property that returns whether or not this date time interval is in the DateTimeIntervals_CollectionEx.VisibleIntervals collection.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool VisibleResolved
		{
			get
			{
				if ( false == this.visible )
					return false;

				// An interval without a timeline control is never counted as visible, even when
				// Visible is true.
				ITimelineControl tc = this.Control as ITimelineControl;
				if ( null == tc )
					return false;

				return tc.VisibleIntervals.Contains( this );
			}
		}

        #endregion //Visible

        #region Interval

        /// <summary>
        /// Gets/sets how many units of the resolution map to a single kind of interval. So a resolution of 2 days would indicate an interval of 2 days.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_Interval")]
		[LocalizedCategory("LC_DateTimeInterval_Interval")]
        public int Interval
		{
			get 
			{
				// A stored interval of 0 means unset, and the getter then reports DefaultInterval.
				// Interval can therefore never read as 0.
				if ( this.interval != 0 )
					return this.interval;

				return this.DefaultInterval;
			}
			set
			{
				if (value != this.interval)
				{
					// Negative values are rejected only after the equality check. Zero is accepted
					// and means reset to the default.
					if (value < 0)
						throw new ArgumentOutOfRangeException();

					this.interval = value;
					
					// The default header format can depend on the interval count, so the cache is
					// cleared to make DefaultHeaderTextFormat recompute it from the new value.
					this.ResetDefaultHeaderTextFormat( );

                    this.NotifyPropChange(TimelineViewPropertyIds.Interval);
				}
			}

		}

		/// <summary>
		/// Returns a boolean value indicating whether or not the property should be serialized.
		/// </summary>
        protected internal bool ShouldSerializeInterval()
        {
            // Only an explicit positive interval is persisted. The unset value 0 is not written.
            return this.interval > 0;
        }

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
        public void ResetInterval()
        {
			// Setting 0 clears the explicit interval, so Interval then reads as DefaultInterval.
			this.Interval = 0;
        }

		/// <summary>
		/// Returns the default value for the Interval property.
		/// </summary>
		protected internal virtual int DefaultInterval { get { return 1; } }

        #endregion //Interval

        #region LabelText

        /// <summary>
        /// Gets/sets the text to be displayed in the interval's label.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_LabelText")]
		[LocalizedCategory("LC_DateTimeInterval_Label")]
        public string LabelText
        {
            get { return this.labelText != null ? this.labelText : string.Empty; }
            set
            {
                if ( value != this.labelText )
                {
                    this.labelText = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.LabelText);
                }
            }

        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeLabelText()
        {
            return this.labelText != null && this.labelText.Length > 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetLabelText()
        {
            this.LabelText = null;
        }

        #endregion //LabelText

        #region LabelToolTipText

        /// <summary>
        /// Gets/sets the text to be displayed in the label's tooltip.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_LabelToolTipText")]
		[LocalizedCategory("LC_DateTimeInterval_Label")]
        public string LabelToolTipText
        {
            get { return this.labelToolTipText != null ? this.labelToolTipText : string.Empty; }
            set
            {
                if ( value != this.labelToolTipText )
                {
                    this.labelToolTipText = value;

                    this.NotifyPropChange(TimelineViewPropertyIds.LabelToolTipText);
                }
            }

        }

        /// <summary>
        /// Returns a boolean value indicating whether or not the property should be serialized.
        /// </summary>
        protected internal bool ShouldSerializeLabelToolTipText()
        {
            return this.labelToolTipText != null && this.labelToolTipText.Length > 0;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        public void ResetLabelToolTipText()
        {
            this.LabelToolTipText = null;
        }

		#endregion //LabelToolTipText

		#region DateNavigationButtonVisibility

		/// <summary>
		/// Gets/sets the visibility of the next/previous date navigation buttons.
		/// </summary>
		[LocalizedDescription("LD_DateTimeInterval_DateNavigationButtonVisibility")]
		[LocalizedCategory("LC_DateTimeInterval_Navigation")]
		public TimelineViewDateNavigationButtonVisibility DateNavigationButtonVisibility
		{
			get { return this.dateNavigationButtonVisibility; }
			set
			{
				if (value != this.dateNavigationButtonVisibility)
				{
					this.dateNavigationButtonVisibility = value;

					this.NotifyPropChange(TimelineViewPropertyIds.DateNavigationButtonVisibility);

				}
			}

		}

		/// <summary>
		/// Returns a boolean value indicating whether or not the property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeDateNavigationButtonVisibility()
		{
			return this.dateNavigationButtonVisibility != TimelineViewDateNavigationButtonVisibility.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetDateNavigationButtonVisibility()
		{
			this.DateNavigationButtonVisibility = TimelineViewDateNavigationButtonVisibility.Default;
		}

		/// <summary>
		/// Gets the resolved value for the <see cref="DateNavigationButtonVisibility"/> property. If the <see cref="DateNavigationButtonVisibility"/> is set to <see cref="TimelineViewDateNavigationButtonVisibility.Default"/> then this property returns <see cref="TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TimelineViewDateNavigationButtonVisibility DateNavigationButtonVisibilityResolved
		{
			get
			{
				return TimelineViewDateNavigationButtonVisibility.Default == this.dateNavigationButtonVisibility
					? TimelineViewDateNavigationButtonVisibility.ShowOnFirstAndLastHeader
					: this.dateNavigationButtonVisibility;
			}
		}


		#endregion //DateNavigationButtonVisibility

		#region DateNavigationButtonAction

		/// <summary>
		/// Gets/sets the action that will be taken when one of the next/previous date navigation buttons is clicked.
		/// </summary>
		[LocalizedDescription("LD_DateTimeInterval_DateNavigationButtonAction")]
		[LocalizedCategory("LC_DateTimeInterval_Navigation")]
		public TimelineViewDateNavigationButtonAction DateNavigationButtonAction
		{
			get { return this.dateNavigationButtonAction; }
			set
			{
				if (value != this.dateNavigationButtonAction)
				{
					this.dateNavigationButtonAction = value;

					this.NotifyPropChange(TimelineViewPropertyIds.DateNavigationButtonAction);

				}
			}

		}

		/// <summary>
		/// Returns a boolean value indicating whether or not the property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeDateNavigationButtonAction()
		{
			return this.dateNavigationButtonAction != TimelineViewDateNavigationButtonAction.Default;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetDateNavigationButtonAction()
		{
			this.DateNavigationButtonAction = TimelineViewDateNavigationButtonAction.Default;
		}

		/// <summary>
		/// Gets the resolved value of the <see cref="DateNavigationButtonAction"/> property. If <see cref="DateNavigationButtonAction"/> is set to <see cref="TimelineViewDateNavigationButtonAction.Default"/> then this property will return <see cref="TimelineViewDateNavigationButtonAction.ScrollByInterval"/>.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public TimelineViewDateNavigationButtonAction DateNavigationButtonActionResolved
		{
			get
			{
				return TimelineViewDateNavigationButtonAction.Default == this.dateNavigationButtonAction
					? TimelineViewDateNavigationButtonAction.ScrollByInterval
					: this.dateNavigationButtonAction;
			}
		}
		#endregion //DateNavigationButtonAction	

		#region Control

		/// <summary>
		/// Returns the control associated with this interval.
		/// </summary>
		protected internal UltraScheduleControlBase Control { get { return this.control; } }

		#endregion // Control

		#region HorizontalScrollRange

		/// <summary>
		/// Returns the total amount of time that the TimelinePanel covers using the current chart interval.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal virtual System.TimeSpan HorizontalScrollRange
		{
			get
			{
				ITimelineControl timeline = this.Control as ITimelineControl;

				if (timeline == null)
					return TimeSpan.Zero;

				// Since we don't have an actual offset, make the minimum 10 times 
				// the distance between the main logical elements.
				TimelineScrollManagerBase manager = timeline.ScrollManager;
				// The value given here is replaced by the out parameter of
				// GetVisibleDateTimeRange, so it only serves to make the variable definitely
				// assigned.
				System.DateTime minDateTime = DateTime.Today;
				DateTimeRange dtr = manager.GetVisibleDateTimeRange(out minDateTime);
				// The cast to int drops any fractional minutes before the range is multiplied by
				// ten. A visible range of 120.5 minutes gives a scroll range of 1200 minutes.
				int totalMinutes = (int)dtr.Range.TotalMinutes;
				return System.TimeSpan.FromMinutes(totalMinutes * 10);
			}
		}

		#endregion // HorizontalScrollRange

		#region CalendarInfo

		/// <summary>
		/// Returns the UltraCalendarInfo of the control this interval belongs to.
		/// </summary>
		protected internal UltraCalendarInfo CalendarInfo
		{
			get
			{
				return null != this.Control ? this.Control.CalendarInfo : null;
			}
		}

		#endregion // CalendarInfo

		#region TimeScaleResolution

		/// <summary>
		/// Returns a value of TimeScaleResolution that corresponds to the interval that this objects represents.
		/// </summary>
		protected internal virtual TimeScaleResolution TimeScaleResolution { get { return TimeScaleResolution.Undefined; } }

		#endregion // TimeScaleResolution

		#region GetTimeSlotAppearanceResolutionContext

		/// <summary>
		/// Returns TimelineAppresolutionContext value for this interval type. This is used to resolve the interval header
		/// and timeslot appearance.
		/// </summary>
		internal virtual TimeSlotAppearanceResolutionContext GetTimeSlotAppearanceResolutionContext(Owner owner, DateTime startTime, DateTime endTime )
		{
			TimeScaleResolution resolution = this.TimeScaleResolution;
			switch (resolution)
			{
				case TimeScaleResolution.Day:

					bool isWorkDay, isWorkTime;
					isWorkDay = isWorkTime = false;

					// Without a control, isWorkDay stays false and every day resolves as
					// NonWorkDay.
					if (null != this.control)
						this.control.CalendarInfo.IsInWorkingHoursHelper(startTime.Date, null, null, owner, out isWorkDay, out isWorkTime);

					return isWorkDay
						? TimeSlotAppearanceResolutionContext.WorkDay
						: TimeSlotAppearanceResolutionContext.NonWorkDay;

				case TimeScaleResolution.Week:

					return TimeSlotAppearanceResolutionContext.Week;

				case TimeScaleResolution.Month:

					return TimeSlotAppearanceResolutionContext.Month;

				case TimeScaleResolution.Year:

					return TimeSlotAppearanceResolutionContext.Year;

				default:

					return TimeSlotAppearanceResolutionContext.None;
			}
		}

		#endregion GetTimeSlotAppearanceResolutionContext

		#region SupportsLogicalDay

		internal bool SupportsLogicalDay
		{
			get
			{
				// Only fixed-length intervals can be compared against the logical day. Variable
				// intervals such as months report false.
				if ( !this.HasFixedDuration )
					return false;

				// Without a control the logical day duration is zero, so no span is shorter and
				// the result is false.
				TimeSpan logicalDayDuration = null != Control ? this.Control.CalendarInfo.LogicalDayDuration : TimeSpan.Zero;
				return this.NormalSpan < logicalDayDuration;
			}
		}

		#endregion // SupportsLogicalDay

		#region IsPrimaryInterval

		/// <summary>
		/// Gets a value indicating whether this element is the TimelineView.PrimaryInterval.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsPrimaryInterval
		{
			get
			{
				ITimelineControl tlControl = this.Control as ITimelineControl;
				return null != tlControl && tlControl.PrimaryInterval == this;
			}
		}

		#endregion // IsPrimaryInterval

		#region ColumnHeaderAppStylingRole

		internal virtual TimelineViewApplicationStylingRole ColumnHeaderAppStylingRole
		{
			get { return TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase; }
		}

		#endregion // ColumnHeaderAppStylingRole

		#endregion

		#region Methods

		#region Floor

		internal DateTime Floor(DateTime dateTime)
		{
			TimeSpan duration = TimeSpan.Zero;
			return this.Floor(dateTime, out duration);
		}

		/// <summary>
		/// Floors the specified date time to the beginning of the logical interval. 
		/// </summary>
		/// <param name="dateTime"></param>
		/// <param name="duration">Duration of the interval relative to <paramref name="dateTime"/>. In other words
		/// date times in the interval range from [ paramref name="dateTime"/>, paramref name="dateTime"/> + <paramref name="duration"/> )</param>
		/// <returns></returns>
		protected virtual DateTime Floor(DateTime dateTime, out TimeSpan duration)
		{
			// The reported duration is one second short of NormalSpan, so the range is treated as
			// ending one second before the next interval starts.
			duration = this.NormalSpan.Subtract( TimeSpan.FromSeconds( 1d ) );
			DateTime date = dateTime.Date;
			// Floor aligns to multiples of NormalSpan counted from midnight of dateTime's date,
			// truncated to whole minutes. Example: a 90-minute span and 04:20 give 260 / 90 = 2,
			// so the result is 03:00.
			int thisSpanMinutes = (int)this.NormalSpan.TotalMinutes;
			int minuteDistance = (int)dateTime.Subtract( date ).TotalMinutes;
			// A span under one minute truncates to 0 minutes, so dayVector is 0 and the result is
			// midnight rather than a division by zero.
			int dayVector = thisSpanMinutes > 0 ? minuteDistance / thisSpanMinutes : 0;
			return date.Add( TimeSpan.FromMinutes( dayVector * thisSpanMinutes ) );
		}

		/// <summary>
		/// difference is how far dateTime lies past the floored start. In the 90-minute example it
		/// is 80 minutes.
		/// </summary>
		internal DateTime Floor(DateTime dateTime, out TimeSpan duration, out TimeSpan difference)
		{
			DateTime floorDT = this.Floor( dateTime, out duration );
			difference = dateTime.Subtract( floorDT );
			return floorDT;
		}

		#endregion // Floor

		#region GetNextDate

		/// <summary>
		/// This steps one interval at a time because derived GetNextDate overrides may use variable
		/// spans, such as months. The cost is linear in the absolute value of vector.
		/// </summary>
		internal System.DateTime GetNextDate(System.DateTime date, int vector)
		{
			// if vector is 0, we don't want to do anything.
			if (vector == 0) return date;

			// set our loop vars
			bool forward	= vector > 0;
			// The loop ends only when i equals vector exactly, so the step sign must match the
			// sign of vector. A vector of -3 runs three backward steps.
			int step		= forward ? 1 : -1;
			System.DateTime currentDate = date;

			// get the new date
			for (int i = 0; i != vector; i += step)
				currentDate = this.GetNextDate(currentDate, forward);

			// return the date
			return currentDate;
		}

		/// <summary>
		/// Returns the date one interval after or before the specified date.
		/// </summary>
		/// <param name="date">The date to start from.</param>
		/// <param name="forward">True to move forward, false to move backward.</param>
		/// <returns>The next or previous date.</returns>
		public virtual System.DateTime GetNextDate(System.DateTime date, bool forward)
		{
			// The base step is a fixed NormalSpan. Intervals without a fixed duration need to
			// override this method.
			return forward
				? date.Add(this.NormalSpan)
				: date.Subtract(this.NormalSpan);
		}

		#endregion // GetNextDate

		#region FormatDateRange

		/// <summary>
		/// Formats the specified date range as header text.
		/// </summary>
		/// <param name="start">The start of the range.</param>
		/// <param name="end">The end of the range.</param>
		/// <returns>The formatted header text.</returns>
		public virtual string FormatDateRange(DateTime start, DateTime end)
		{
			string format = this.HeaderTextFormatResolved;
			TimelineViewHeaderTextFormatStyle style = this.HeaderTextFormatStyleResolved;

			switch (style)
			{
				case TimelineViewHeaderTextFormatStyle.RangeStart:
					return start.ToString(format);

				case TimelineViewHeaderTextFormatStyle.FullRange:
				case TimelineViewHeaderTextFormatStyle.FullRangeAdjusted:
					bool adjustEnd = (style == TimelineViewHeaderTextFormatStyle.FullRangeAdjusted);
					// For FullRangeAdjusted the end is passed through ActivityBase.Ceiling and the
					// adjust flag is passed on to DateTimeRange.Format.
					DateTime resolvedEndTime = adjustEnd ? ActivityBase.Ceiling(end) : end;
					return DateTimeRange.Format(start, resolvedEndTime, format, " - ", adjustEnd);
				case TimelineViewHeaderTextFormatStyle.Short:
					return FormatHeaderTextShort(this, start);

				default:
					return start.ToString(format);
			}
		}

		/// <summary>
		/// Formats the header text style in the 'Short' format.
		/// </summary>
		/// <param name="interval"></param>
		/// <param name="start"></param>
		/// <returns></returns>
		private static string FormatHeaderTextShort(DateTimeInterval interval, DateTime start)
		{
			string result = null;

			TimeScaleResolution resolution = interval.TimeScaleResolution;

			switch(resolution)
			{
				case TimeScaleResolution.Day:
					{
						int dayIndex = (int)start.DayOfWeek;
						string[] names = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortestDayNames;

						// ShortestDayNames is indexed by DayOfWeek. If the array is missing or too
						// short, the abbreviated day name from "ddd" is used instead.
						result = (names != null && dayIndex < names.Length) ? names[dayIndex] : start.ToString("ddd");

						// Take just the first character only.
						result = result.Substring(0, 1);
					}
					break;
				case TimeScaleResolution.Week:
					{
						System.Globalization.DateTimeFormatInfo info = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat;
						string monthYearFormat = info.YearMonthPattern;
						string dayMonthFormat = info.MonthDayPattern;

						// The full month name format "MMMM" is too long for the 'Short' style format,
						// so the abbreviated month name "MMM" is used instead.
						dayMonthFormat = dayMonthFormat.Replace( "MMMM", "MMM" );

						// Cultures whose year-month pattern begins with the year use the full long
						// date pattern. Other cultures get the shortened month-day pattern plus a
						// two-digit year with an apostrophe, for example "Mar 5, '24".
						bool yearFirst = monthYearFormat.StartsWith( "y", StringComparison.InvariantCultureIgnoreCase );
						// The pattern "\\'" escapes the apostrophe so that DateTime formatting
						// prints it literally rather than treating it as a quote delimiter.
						string format = yearFirst ? info.LongDatePattern : string.Format( "{0}, \\'yy", dayMonthFormat );
						result = start.ToString( format );
					}
					break;
				case TimeScaleResolution.Month:
					{
						result = start.ToString("MMM");
					}
					break;
				case TimeScaleResolution.Year:
					{
						result = start.ToString("\\'yy");
					}
					break;
				default:
					result = start.ToString(interval.DefaultHeaderTextFormat);
					break;
			}
			return result;
		}

		#endregion

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether any settings on this DateTimeInterval should be serialized.
		/// </summary>
		public virtual bool ShouldSerialize()
		{
			// The label tooltip text is not part of this check, although GetObjectData writes it
			// when set.
			return     this.ShouldSerializeHeaderAppearance( )
					|| this.ShouldSerializeHeaderHotTrackingAppearance( )
					|| this.ShouldSerializeHeaderTextFormat( )
					|| this.ShouldSerializeHeaderTextFormatStyle( )
					|| this.ShouldSerializeHeaderTextOrientation( )
					|| this.ShouldSerializeVisible( )
					|| this.ShouldSerializeInterval( )
					|| this.ShouldSerializeLabelAppearance( )
					|| this.ShouldSerializeLabelText( )
					|| this.ShouldSerializeDateNavigationButtonAppearance( )
					|| this.ShouldSerializeDateNavigationButtonAction( )
					|| this.ShouldSerializeDateNavigationButtonVisibility( )
					|| this.ShouldSerializeTag( );
		}
        #endregion //ShouldSerialize

        #region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public virtual void Reset()
		{
			// Each reset goes through its public setter or reset method, so every property that
			// actually changes raises its own notification.
			this.ResetHeaderAppearance( );
			this.ResetHeaderHotTrackingAppearance( );
			this.ResetHeaderTextFormat( );
			this.ResetHeaderTextFormatStyle( );
			this.ResetHeaderTextOrientation( );
			this.ResetVisible( );
			this.ResetInterval( );
			this.ResetLabelAppearance( );
			this.ResetLabelText( );
			this.ResetDateNavigationButtonAppearance( );
			this.ResetDateNavigationButtonAction( );
			this.ResetDateNavigationButtonVisibility();
			this.ResetTag( );
		}

        #endregion //Reset

		#region OnSubObjectPropChanged

		/// <summary>
		/// This method is called when a property of a SubObject has changed.
		/// </summary>
		/// <param name="propChange">Provides data about the change and the object that originated it.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			TimelineViewPropertyIds propId = TimelineViewPropertyIds.None;

			// Make sure that this is one of the appearance subobjects.
			if ( null != this.appearanceHolders )
			{
				// Each slot is null-checked first because holders are created lazily. Only changes
				// whose source is a holder's root appearance are mapped to a property id.
				if ( null != this.appearanceHolders[ DateTimeInterval.HeaderAppearanceIndex ] && propChange.Source == this.appearanceHolders[ DateTimeInterval.HeaderAppearanceIndex ].RootAppearance )
					propId = TimelineViewPropertyIds.HeaderAppearance;
				else if ( null != this.appearanceHolders[ DateTimeInterval.HeaderHotTrackingAppearanceIndex ] && propChange.Source == this.appearanceHolders[ DateTimeInterval.HeaderHotTrackingAppearanceIndex ].RootAppearance )
					propId = TimelineViewPropertyIds.HeaderHotTrackingAppearance;
				else if ( null != this.appearanceHolders[ DateTimeInterval.LabelAppearanceIndex ] && propChange.Source == this.appearanceHolders[ DateTimeInterval.LabelAppearanceIndex ].RootAppearance )
					propId = TimelineViewPropertyIds.LabelAppearance;
				else if (null != this.appearanceHolders[DateTimeInterval.DateNavigationButtonAppearanceIndex] && propChange.Source == this.appearanceHolders[DateTimeInterval.DateNavigationButtonAppearanceIndex].RootAppearance)
					propId = TimelineViewPropertyIds.DateNavigationButtonAppearance;

			}
			// Only notify for changes that come from one of the appearances.
			if ( propId != TimelineViewPropertyIds.None )
				this.NotifyPropChange(propId, propChange);
		}

		#endregion //OnSubObjectPropChanged

		#region OnDispose

		/// <summary>
		/// Called when the object is about to be disposed because it's no longer referenced.
		/// </summary>
		protected override void OnDispose()
		{
			// The base disposal runs first, then the appearances are unhooked and disposed.
			base.OnDispose();

			this.DisposeAppearances();
		}


		#endregion

		#region SetControl
			
		/// <summary>
		/// Associates this object with the specified control.
		/// </summary>
		internal void SetControl( UltraScheduleControlBase control )
		{
			this.control = control;
		}

		#endregion //SetControl

		#region TranslateRangeForLogicalDay

		/// <summary>
		/// Allows a derived interval to translate the specified range for the logical day.
		/// </summary>
		protected internal virtual void TranslateRangeForLogicalDay( ref DateTime start, ref DateTime end, TimeSpan logicalDayOffset, TimeSpan logicalDayDuration )
		{
		}

		#endregion // TranslateRangeForLogicalDay

		#region TranslateRangeForTimeZone

		/// <summary>
		/// Allows a derived interval to translate the specified range into the display time zone.
		/// </summary>
		protected internal virtual void TranslateRangeForTimeZone( ref DateTime start, ref DateTime end )
		{
		}

		#endregion // TranslateRangeForTimeZone

		#region HasUtcOffset

		internal virtual bool HasUtcOffset
		{
			get
			{
				return false;
			}
		}

		#endregion // HasUtcOffset

		#region GetDateNavigationButtonToolTipFormat
		
		internal string GetDateNavigationButtonToolTipFormat( TimelineViewDateNavigationButtonAction buttonAction )
		{
			// Page scrolling can move by more than one interval, so its tooltip shows a full date
			// and time instead of the interval's header format.
			if ( TimelineViewDateNavigationButtonAction.ScrollByPage == buttonAction )
				return string.Format( "{0} {1}", DateInterval.ShortDatePattern, TimeInterval.ShortTimePattern );
			else
				return this.HeaderTextFormatResolved;
		}

		#endregion // GetDateNavigationButtonToolTipFormat

		#region GetSynchronizingDate

		/// <summary>
		/// Gets the date that should be used in calendar/timeline synchronozation for the specified interval.
		/// </summary>
		/// <returns></returns>
		internal virtual System.Nullable<DateTime> GetSynchronizingDate()
		{
			return null;
		}

		#endregion // GetSynchronizingDate	

		#region IsAlwaysInWorkingHours

		internal static bool IsAlwaysInWorkingHours( TimeSlotAppearanceResolutionContext context )
		{
			return context == TimeSlotAppearanceResolutionContext.Week
				|| context == TimeSlotAppearanceResolutionContext.Month
				|| context == TimeSlotAppearanceResolutionContext.Year;
		}

		internal static bool IsAlwaysInWorkingHours( TimeScaleResolution resolution )
		{
			return resolution == TimeScaleResolution.Week
				|| resolution == TimeScaleResolution.Month
				|| resolution == TimeScaleResolution.Year;
		}

		#endregion // IsAlwaysInWorkingHours

		#region Appearances

		#region GetAppearance

		internal AppearanceBase GetAppearance( int index )
		{
			int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
			if ( index < 0 || index >= numberOfAppearances )
				return null;

			// The array always holds AppearancePropertyCount slots and is created lazily on first
			// access.
			this.CreateAppearanceHolderArray(numberOfAppearances);

			// Reading an appearance creates its holder and subscribes this object to its changes.
			// Reading alone therefore allocates, while HasXxx never does.
			if ( this.appearanceHolders[index] == null )
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			// The holder is re-pointed at the control's appearance collection on every access,
			// because the control may be attached after the holder was made.
			this.SetCollection(this.appearanceHolders[index]);

			return this.appearanceHolders[index].Appearance;
		}

		#endregion //GetAppearance

		#region GetHasAppearance

		internal bool GetHasAppearance( int index )
		{
			int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
			if ( index < 0 || index >= numberOfAppearances )
				return false;

			return this.appearanceHolders != null &&
				this.appearanceHolders[index] != null &&
				this.appearanceHolders[index].HasAppearance;
		}

		#endregion //GetHasAppearance

		#region GetShouldSerializeAppearance

		internal bool GetShouldSerializeAppearance(int index)
		{
			int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
			if ( index < 0 || index >= numberOfAppearances )
				return false;

			// GetHasAppearance is checked first, so the array slot is known to be non-null before
			// ShouldSerialize is called on it.
			return this.GetHasAppearance(index) && this.appearanceHolders[index].ShouldSerialize();
		}

		#endregion //GetShouldSerializeAppearance

		#region ResetAppearance

		internal void ResetAppearance(int index)
		{
			int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
			if ( index < 0 || index >= numberOfAppearances )
				return;

			// Nothing happens when no appearance exists, so resetting an untouched appearance
			// raises no notification.
			if (this.GetHasAppearance(index) )
            {
				this.appearanceHolders[index].Reset();
                this.NotifyPropChange(DateTimeInterval.PropIdFromAppearanceIndex(index));
            }

		}

		#endregion //ResetAppearance

		// static methods
		#region PropIdFromAppearanceIndex

		private static TimelineViewPropertyIds PropIdFromAppearanceIndex(int index)
		{
			switch (index)
			{
				case DateTimeInterval.HeaderAppearanceIndex				: return TimelineViewPropertyIds.HeaderAppearance;
				case DateTimeInterval.HeaderHotTrackingAppearanceIndex	: return TimelineViewPropertyIds.HeaderHotTrackingAppearance;
				case DateTimeInterval.LabelAppearanceIndex				: return TimelineViewPropertyIds.LabelAppearance;
				case DateTimeInterval.DateNavigationButtonAppearanceIndex: return TimelineViewPropertyIds.DateNavigationButtonAppearance;

				default													: return TimelineViewPropertyIds.None;
			}
		}

		#endregion //PropIdFromAppearanceIndex

        #region SetAppearance

        internal bool SetAppearance(int index, AppearanceBase value)
        {
			int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
			if ( index < 0 || index >= numberOfAppearances)
				return false;	// NO CHANGE

			this.CreateAppearanceHolderArray(numberOfAppearances);

			// A new holder is subscribed. An existing holder is unsubscribed during the
			// assignment and subscribed again afterwards.
			if ( this.appearanceHolders[index] == null )
			{
				this.appearanceHolders[index] = new AppearanceHolder();
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
			else
				this.appearanceHolders[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.SetCollection(this.appearanceHolders[index]);

			// Returns true only when the reference changes, so callers raise a property
			// notification only for a real replacement.
			if (value != this.appearanceHolders[index].Appearance)
			{
				this.appearanceHolders[index].Appearance = value;
				this.appearanceHolders[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				return true;
			}

			this.appearanceHolders[index].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearanceHolders[index].SubObjectPropChanged += this.SubObjectPropChangeHandler;
            return false;	// NO CHANGE
        }

        #endregion //SetAppearance

		#region SetCollection

		private void SetCollection( AppearanceHolder appearanceHolder )
		{
			if (appearanceHolder != null && this.control != null)
				appearanceHolder.Collection = this.control.Appearances;
		}

		#endregion //SetCollection

		#region DisposeAppearances

		internal void DisposeAppearances()
		{
			if (this.appearanceHolders != null)
			{
				int numberOfAppearances = DateTimeInterval.AppearancePropertyCount;
				for (int i = 0; i < numberOfAppearances; i++ )
				{
					AppearanceHolder holder = this.appearanceHolders[i];
					if (holder != null)
					{
						// The handler is removed before disposal so that a disposed holder cannot
						// call back into this object.
						holder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

						// Only an appearance that was actually created is disposed.
						if (holder.HasAppearance)
						{
							holder.Appearance.Dispose();
						}

						this.appearanceHolders[i] = null;
					}
				}
			}
		}

		#endregion //DisposeAppearances

		#region CreateAppearanceHolderArray

		internal void CreateAppearanceHolderArray(int propertyCount)
		{
			if (null == this.appearanceHolders)
				this.appearanceHolders = new AppearanceHolder[propertyCount];
		}

		#endregion //CreateAppearanceHolderArray

		#endregion // Appearances

		#region Serialization

		#region Constructor

		/// <summary>
		/// Constructor used for Deserialization.
		/// </summary>
		/// <param name="info">The SerializationInfo that holds the information about the dock area's state.</param>
		/// <param name="context">The StreamingContext which determines the source of the stream from which this instance is being deserialized.</param>
		protected DateTimeInterval( SerializationInfo info, StreamingContext context )
		{
			#region Deserialize

			// Entries are matched by name, so field order in the stream does not matter and
			// unknown names are ignored. Any field without an entry keeps its initializer, for
			// example visible = true.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					// Each appearance entry creates the holder array on demand, because any subset
					// of appearances may be present in the stream. Restored holders are
					// subscribed to SubObjectPropChanged after the loop.
					case "HeaderAppearance":
						this.CreateAppearanceHolderArray(DateTimeInterval.AppearancePropertyCount);
						this.appearanceHolders[DateTimeInterval.HeaderAppearanceIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null );
						break;
					case "HeaderHotTrackingAppearance":
						this.CreateAppearanceHolderArray(DateTimeInterval.AppearancePropertyCount);
						this.appearanceHolders[DateTimeInterval.HeaderHotTrackingAppearanceIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null );
						break;
					case "HeaderTextFormat":
						this.headerTextFormat = (string)Utils.DeserializeProperty(entry, typeof(string), null );
						break;
					case "HeaderTextFormatStyle":
						this.headerTextFormatStyle = (TimelineViewHeaderTextFormatStyle)Utils.DeserializeProperty(entry, typeof(TimelineViewHeaderTextFormatStyle), this.headerTextFormatStyle );
						break;
					case "HeaderTextOrientation":
						this.headerTextOrientation = (TextOrientationInfo)Utils.DeserializeProperty(entry, typeof(TextOrientationInfo), null );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), true );
						break;
					case "Interval":
						// A saved interval is positive whenever it is written, so the fallback
						// default is used only if the entry cannot be read.
						this.interval = (int)Utils.DeserializeProperty(entry, typeof(int), this.DefaultInterval );
						break;
					case "LabelAppearance":
						this.CreateAppearanceHolderArray(DateTimeInterval.AppearancePropertyCount);
						this.appearanceHolders[DateTimeInterval.LabelAppearanceIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null );
						break;
					case "LabelText":
						this.labelText = (string)Utils.DeserializeProperty(entry, typeof(string), null );
						break;
					case "LabelToolTipText":
						this.labelToolTipText = (string)Utils.DeserializeProperty(entry, typeof(string), null );
						break;
					case "DateNavigationButtonAppearance":
						this.CreateAppearanceHolderArray(DateTimeInterval.AppearancePropertyCount);
						this.appearanceHolders[DateTimeInterval.DateNavigationButtonAppearanceIndex] = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null );
						break;
					case "DateNavigationButtonAction":
						this.dateNavigationButtonAction = (TimelineViewDateNavigationButtonAction)Utils.DeserializeProperty(entry, typeof(TimelineViewDateNavigationButtonAction), TimelineViewDateNavigationButtonAction.Default );
						break;
					case "DateNavigationButtonVisibility":
						this.dateNavigationButtonVisibility = (TimelineViewDateNavigationButtonVisibility)Utils.DeserializeProperty(entry, typeof(TimelineViewDateNavigationButtonVisibility), TimelineViewDateNavigationButtonVisibility.Default );
						break;
					case "Tag":
						this.DeserializeTag(entry);
						break;
				}
			}

			if ( null != this.appearanceHolders )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; i++ )
				{
					if ( null != this.appearanceHolders[i] )
						this.appearanceHolders[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			#endregion Deserialize
		}

		#endregion //Constructor

		#region ISerializable.GetObjectData

		/// <summary>
		/// Called when serializing the object.
		/// </summary>
		/// <param name="info">Cannot be null. The SerializationInfo that holds the objects state.</param>
		/// <param name="context">The StreamingContext that indicates the destination of the stream to which this object is being serialized.</param>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The explicit interface member forwards to an internal virtual method, so derived
			// intervals can add their own entries by overriding it.
			this.GetObjectData( info, context );
		}

		/// <summary>
		/// Called when serializing the object.
		/// </summary>
		/// <param name="info">Cannot be null. The SerializationInfo that holds the objects state.</param>
		/// <param name="context">The StreamingContext that indicates the destination of the stream to which this object is being serialized.</param>
		internal virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Every write is guarded by the same ShouldSerialize check used by designers, so
			// defaults are left out and the constructor's initializers restore them.
			if ( this.GetShouldSerializeAppearance( DateTimeInterval.HeaderAppearanceIndex ) )
				Utils.SerializeProperty( info, "HeaderAppearance", this.appearanceHolders[DateTimeInterval.HeaderAppearanceIndex] );
            
			if ( this.GetShouldSerializeAppearance( DateTimeInterval.HeaderHotTrackingAppearanceIndex ) )
				Utils.SerializeProperty( info, "HeaderHotTrackingAppearance", this.appearanceHolders[DateTimeInterval.HeaderHotTrackingAppearanceIndex] );
            
			if ( this.ShouldSerializeHeaderTextFormat() )
                Utils.SerializeProperty( info, "HeaderTextFormat", this.headerTextFormat );
            
			if ( this.ShouldSerializeHeaderTextFormatStyle() )
                Utils.SerializeProperty( info, "HeaderTextFormatStyle", this.headerTextFormatStyle );
            
			if ( this.ShouldSerializeHeaderTextOrientation() )
                Utils.SerializeProperty( info, "HeaderTextOrientation", this.headerTextOrientation );
            
			if ( this.ShouldSerializeVisible() )
                Utils.SerializeProperty( info, "Visible", this.visible );
            
			if ( this.ShouldSerializeInterval() )
                Utils.SerializeProperty( info, "Interval", this.interval );
            
			if ( this.GetShouldSerializeAppearance( DateTimeInterval.LabelAppearanceIndex ) )
				Utils.SerializeProperty( info, "LabelAppearance", this.appearanceHolders[DateTimeInterval.LabelAppearanceIndex] );
            
			if ( this.ShouldSerializeLabelText() )
				Utils.SerializeProperty(info, "LabelText", this.labelText );
            
			if ( this.ShouldSerializeLabelToolTipText() )
				Utils.SerializeProperty(info, "LabelToolTipText", this.labelToolTipText );
            
			if ( this.GetShouldSerializeAppearance( DateTimeInterval.DateNavigationButtonAppearanceIndex ) )
				Utils.SerializeProperty( info, "DateNavigationButtonAppearance", this.appearanceHolders[DateTimeInterval.DateNavigationButtonAppearanceIndex] );
            
			if ( this.ShouldSerializeDateNavigationButtonAction() )
                Utils.SerializeProperty( info, "DateNavigationButtonAction", this.dateNavigationButtonAction );
            
			if ( this.ShouldSerializeDateNavigationButtonVisibility() )
                Utils.SerializeProperty( info, "DateNavigationButtonVisibility", this.dateNavigationButtonVisibility );

			if ( this.ShouldSerializeTag() )
				this.SerializeTag( info, "Tag" );
		}

		#endregion //ISerializable.GetObjectData

		#region InitializeFrom

		/// <summary>
		/// Intializes the datetime interval from the specified source instance.
		/// </summary>
		/// <param name="source"></param>
		public void InitializeFrom(DateTimeInterval source)
		{
			this.InitializeFrom(source, true);
		}

		/// <summary>
		/// Intializes the datetime interval from the specified source instance.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="notify"></param>
		public void InitializeFrom(DateTimeInterval source, bool notify)
		{
			// Create the appearance array and copy the appearances.
			if ( source.appearanceHolders != null && source.appearanceHolders.Length > 0 )
			{
				// The array is created only if this instance has none yet. An existing array keeps
				// its length, and slots that are null in the source are left unchanged here.
				this.CreateAppearanceHolderArray(source.appearanceHolders.Length);
				for (int i = 0; i < source.appearanceHolders.Length; i++ )
				{
					AppearanceHolder holder = source.appearanceHolders[i];
					if ( holder != null )
						this.appearanceHolders[i] = holder.Clone();
				}
			}

			// The control reference is copied as well, so the copy resolves styles and visibility
			// against the same control.
			this.control							= source.control;
			this.dateNavigationButtonAction			= source.dateNavigationButtonAction;
			this.dateNavigationButtonVisibility		= source.dateNavigationButtonVisibility;
			this.headerTextFormat					= source.headerTextFormat;
			this.headerTextFormatStyle				= source.headerTextFormatStyle;
			// The orientation object is shared by reference, not cloned.
			this.headerTextOrientation				= source.headerTextOrientation;
			this.visible							= source.visible;
			this.interval							= source.interval;
            this.labelText							= source.labelText;
			this.labelToolTipText					= source.labelToolTipText;
			

			this.tagValue = source.tagValue;

			// Callers can suppress the single bulk notification, for example while building a copy
			// that nobody is observing yet.
			if (notify)
				this.NotifyPropChange(TimelineViewPropertyIds.DateTimeInterval_InitializeFrom);		
		}

		#endregion //InitializeFrom
		
		#region Clone

		/// <summary>
		/// Returns a copy of this DateTimeInterval.
		/// </summary>
		/// <returns>A copy of this DateTimeInterval and its settings.</returns>
		public virtual DateTimeInterval Clone()
		{
			throw new System.NotSupportedException();
		}
 
		#endregion // Clone

		#endregion // Serialization

		#region IComparable<DateTimeInterval> Members

		int IComparable<DateTimeInterval>.CompareTo(DateTimeInterval other)
		{
			// Intervals are ordered by NormalSpan. A null argument compares as equal rather than
			// lesser.
			return null != other ? this.NormalSpan.CompareTo(other.NormalSpan) : 0;
		}

		#endregion

		#endregion // Methods
	}

	#endregion //DateTimeInterval Class
}
