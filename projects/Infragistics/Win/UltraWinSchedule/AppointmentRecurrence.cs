#region Using Directives

using System;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using Infragistics.Shared;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters;
using Infragistics.Win.UltraWinSchedule.Serialization;

#endregion //Using Directives

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// The AppointmentRecurrence class provides for serialization and deserialization of exception patterns, which are serialized as part of an <see cref="Appointment"/>'s <see cref="Appointment.Pattern"/>.
	/// </summary>
	[Serializable()]
	public class AppointmentRecurrence : DateRecurrence, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Creates an instance of an <see cref="AppointmentRecurrence"/>.
		/// </summary>
        public AppointmentRecurrence()
			: base(DateTime.MinValue, false)
		{
		}

		#endregion // Constructors

		#region Base Class Overrides

			#region PatternDayOfMonth

		/// <summary>
		/// Returns or sets the day of the month for <see cref="RecurrencePatternFrequency.Monthly"/> and <see cref="RecurrencePatternFrequency.Yearly"/> patterns <see cref="RecurrencePatternType.Explicit"/> patterns (e.g., 21st of month).
		/// </summary>
		/// <value>
		/// <para class="body">
		/// Setting the day of month will automatically set the day of week.
		/// </para>
		/// </value>
		/// <seealso cref="PatternDaysOfWeek"/>
		/// <seealso cref="PatternFrequency"/>
		/// <seealso cref="PatternMonthOfYear"/>
		/// <seealso cref="PatternOccurrenceOfDayInMonth"/>
		/// <seealso cref="PatternType"/>
		/// <seealso cref="PatternInterval"/>
		/// <seealso cref="DateRecurrence"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternDayOfMonth")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public override int PatternDayOfMonth
		{
			get { return base.PatternDayOfMonth; }

			set { base.PatternDayOfMonth = value; }
	    }

			#endregion //PatternDayOfMonth

			#region PatternDaysOfWeek

		/// <summary>
		/// Gets or sets which days of the week a recurring appointment is active. Occurs on <see cref="RecurrencePatternFrequency.Weekly"/> and <see cref="RecurrencePatternFrequency.Monthly"/> <see cref="RecurrencePatternType.Calculated"/> <see cref="Appointment.Pattern"/>s.
		/// </summary>
		/// <seealso cref="GetRecurrencePatternDaysOfWeekFromDayOfWeek"/>
		/// <seealso cref="PatternDayOfMonth"/>
		/// <seealso cref="PatternFrequency"/>
		/// <seealso cref="PatternInterval"/>
		/// <seealso cref="PatternMonthOfYear"/>
		/// <seealso cref="PatternOccurrenceOfDayInMonth"/>
		/// <seealso cref="PatternType"/>
		/// <seealso cref="DateRecurrence"/>
		/// <seealso cref="RecurrencePatternDaysOfWeek"/>
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternDaysOfWeek")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Behavior")]
	    public override RecurrencePatternDaysOfWeek PatternDaysOfWeek
		{
			get { return base.PatternDaysOfWeek; }
			set { base.PatternDaysOfWeek = value; }
	    }

			#endregion //PatternDaysOfWeek

			#region PatternFrequency

		/// <summary>
		/// Gets or sets the frequency of a recurring pattern
		/// </summary>
		/// <seealso cref="PatternType"/>
		/// <seealso cref="DateRecurrence"/>
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternFrequency")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public override RecurrencePatternFrequency PatternFrequency
		{
			get { return base.PatternFrequency; }
			set { base.PatternFrequency = value; }
	    }

			#endregion //PatternFrequency

			#region PatternInterval

		/// <summary>
		/// Gets/sets the spacing between the recurring appointment occurrences
		/// </summary>
		/// <value>
		/// <para class="body">
		/// The interval of the recurrence pattern between occurrences based on the <see cref="PatternFrequency"/> (minute, hour, day, month or year).
		/// </para>
		/// </value>
		/// <seealso cref="PatternType"/>
		/// <seealso cref="PatternFrequency"/>
		/// <seealso cref="DateRecurrence"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternInterval")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int PatternInterval
		{
			get { return base.PatternInterval; }
			set { base.PatternInterval = value;}
		}

			#endregion //PatternInterval

			#region PatternMonthOfYear

		/// <summary>
		/// Gets or sets the month of the year on which the recurring appointment occurs. Only valid when the <see cref="PatternFrequency"/> property is set to <see cref="RecurrencePatternFrequency.Yearly"/>.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternMonthOfYear")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override int PatternMonthOfYear
		{
			get { return base.PatternMonthOfYear; }
			set { base.PatternMonthOfYear = value;}
	    }

			#endregion //PatternMonthOfYear

			#region PatternOccurrenceOfDayInMonth

		/// <summary>
		/// Gets or sets the occurrence of the pattern day in the month. Only valid when the <see cref="PatternFrequency"/> is set to <see cref="RecurrencePatternFrequency.Yearly"/> or <see cref="RecurrencePatternFrequency.Monthly"/> and the <see cref="PatternType"/> is <see cref="RecurrencePatternType.Calculated"/>.
		/// </summary>
		/// <seealso cref="PatternDayOfMonth"/>
		/// <seealso cref="PatternDaysOfWeek"/>
		/// <seealso cref="PatternFrequency"/>
		/// <seealso cref="PatternInterval"/>
		/// <seealso cref="PatternMonthOfYear"/>
		/// <seealso cref="PatternType"/>
		/// <seealso cref="DateRecurrence"/>
		/// <seealso cref="RecurrencePatternOccurrenceOfDayInMonth"/>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternOccurrenceOfDayInMonth")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override RecurrencePatternOccurrenceOfDayInMonth PatternOccurrenceOfDayInMonth
		{
			get { return base.PatternOccurrenceOfDayInMonth; }
			set { base.PatternOccurrenceOfDayInMonth = value; }
	    }

			#endregion //PatternOccurrenceOfDayInMonth

			#region PatternType

		/// <summary>
		/// Gets or sets the type of the recurrence pattern. This can be <see cref="RecurrencePatternType.Calculated"/> or <see cref="RecurrencePatternType.Explicit"/>.
		/// </summary>
		/// <seealso cref="PatternDayOfMonth"/>
		/// <seealso cref="PatternDaysOfWeek"/>
		/// <seealso cref="PatternFrequency"/>
		/// <seealso cref="PatternInterval"/>
		/// <seealso cref="PatternMonthOfYear"/>
		/// <seealso cref="PatternOccurrenceOfDayInMonth"/>
		/// <seealso cref="DateRecurrence"/>
		[LocalizedDescription("LD_P_AppointmentRecurrence_PatternType")]
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override RecurrencePatternType PatternType
		{
			get { return base.PatternType; }
			set { base.PatternType = value; }
	    }

			#endregion //PatternType

			#region RangeEndDate

		/// <summary>
		///  Gets or sets the end date of the recurring appointment
		/// </summary>
		/// <value>
		/// <para class="body">
		/// This property is only valid when <see cref="RangeLimit"/> is set to <see cref="RecurrenceRangeLimit.LimitByDate"/>. Use the <see cref="RangeMaxOccurrences"/> property to specify an end date when the <see cref="RangeLimit"/> is set to <see cref="RecurrenceRangeLimit.LimitByMaxOccurrences"/>.
        /// </para>
		/// </value>
		/// <seealso cref="RangeLimit"/>
		/// <seealso cref="RangeMaxOccurrences"/>
		/// <seealso cref="RecurrenceRangeLimit"/>
		/// <seealso cref="DateRecurrence.RangeEndDate"/>
		[LocalizedDescription("LD_P_AppointmentRecurrence_RangeEndDate")]
		[LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override DateTime RangeEndDate
		{
		    get
		    {
                // For any limit other than LimitByDate the stored end date is not authoritative.
                // Reading it first runs the recurrence engine to work out the last occurrence,
                // which can be costly.
                if (this.RangeLimit != Infragistics.Win.UltraWinSchedule.RecurrenceRangeLimit.LimitByDate)
                    this.VerifyRangeEndDate();

		        return base.RangeEndDate;
		    }
            set
            {
                // Assignments are ignored unless the limit is LimitByDate. For the other limits
                // the end date is calculated, not set.
                if (this.RangeLimit != RecurrenceRangeLimit.LimitByDate)
                    return;

                base.RangeEndDate = value;
            }
		}


	    internal override DateTime RangeEndDateResolved
	    {
	        // NoLimit resolves to DateTime.MaxValue so callers never trigger the end-date
	        // calculation for an endless pattern.
	        get { return this.RangeLimit == RecurrenceRangeLimit.NoLimit ? DateTime.MaxValue : this.RangeEndDate; }
	    }

	    internal override RecurrenceRangeLimit _RangeLimit
	    {
	        get { return this.RangeLimit; }
	    }

			#endregion //RangeEndDate

			#region RangeLimit

		/// <summary>
		/// Gets or sets a RecurrenceRangeLimit value that describes how the recurrence should be limited.
		/// </summary>
		/// <seealso cref="RangeEndDate"/>
		/// <seealso cref="RangeMaxOccurrences"/>
		/// <seealso cref="RecurrenceRangeLimit"/>
		[LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_P_AppointmentRecurrence_RangeLimit")]
        public RecurrenceRangeLimit RangeLimit
		{
            get { return this.rangeLimit; }
            set
            {
				// Setting an equal value skips validation and raises no change notification.
				if ( value != rangeLimit )
				{
					this.VerifyPropertySetting(PropertyIds.RangeLimit, value);

					this.rangeLimit = value;
                    this.NotifyPropChange(PropertyIds.RangeLimit);
				}
            }
		}

		#region ShouldSerializeRangeLimit

        /// <summary>
		/// Indicates if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeRangeLimit()
		{
			return defaultRangeLimit != rangeLimit;
		}

		#endregion ShouldSerializeRangeLimit

		#region ResetRangeLimit

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeLimit()
		{
            this.RangeLimit = defaultRangeLimit;
		}

		#endregion //ResetRangeLimit	
    
			#endregion //RangeLimit

			#region RangeMaxOccurrences

	    internal override int _RangeMaxOccurrences
	    {
	        get { return this.RangeMaxOccurrences; }
	    }

		/// <summary>
		/// Gets or sets the maximum number of occurrences in recurring serial value.
		/// </summary>
		/// <seealso cref="RangeEndDate"/>
		/// <seealso cref="RangeLimit"/>
		/// <seealso cref="RecurrenceRangeLimit"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_P_AppointmentRecurrence_RangeMaxOccurrences")]
		[LocalizedCategory("LC_Behavior")]
		public int RangeMaxOccurrences
		{
			get { return this.rangeMaxOccurrences; }
			set
			{
				if ( value != this.rangeMaxOccurrences )
				{
					this.VerifyPropertySetting( PropertyIds.RangeMaxOccurrences, value );

					this.rangeMaxOccurrences = value;
                    this.NotifyPropChange(PropertyIds.RangeMaxOccurrences);
				}
			}
		}

		#region ShouldSerializeRangeMaxOccurrences

		/// <summary>
		/// Indicates if the property should be serialized.
		/// </summary>
		protected bool ShouldSerializeRangeMaxOccurrences()
		{
			return defaultRangeMaxOccurrences != rangeMaxOccurrences;
		}

		#endregion ShouldSerializeRangeMaxOccurrences

		#region ResetRangeMaxOccurrences

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetRangeMaxOccurrences()
		{
            this.RangeMaxOccurrences = defaultRangeMaxOccurrences;
		}

		#endregion //ResetRangeMaxOccurrences

			#endregion //RangeMaxOccurrences

			#region RangeStartDate

		/// <summary>
		/// Gets or sets the starting date of a recurring appointment.
		/// </summary>
		/// <value>
		/// <para class="body">
        /// If an invalid date is assigned to this object, an exception might be thrown that reports an error in converting the object.
        /// </para>
		/// </value>
		/// <seealso cref="DateRecurrence.RangeStartDate"/>
		[LocalizedDescription("LD_P_AppointmentRecurrence_RangeStartDate")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [LocalizedCategory("LC_Behavior")]
		public override DateTime RangeStartDate
		{
			get { return base.RangeStartDate; }
			set { base.RangeStartDate = value;}
		}

			#endregion //RangeStartDate

		#endregion // Base Class Overrides

		#region Internals

		internal static readonly Guid defaultId = Guid.Empty;
		internal static readonly TimeSpan defaultOccurrenceDuration = TimeSpan.Zero;
		internal static readonly DateTime defaultOccurrenceStartTime = DateTime.MinValue;
		internal static readonly RecurrenceRangeLimit defaultRangeLimit = RecurrenceRangeLimit.NoLimit;
		/// <summary>
		/// A pattern limited by count stops after 10 occurrences unless told otherwise.
		/// </summary>
		internal static readonly int defaultRangeMaxOccurrences = 10;

		#endregion //Internals	
        
		#region Private Vars

        private Appointment rootAppointment = null;
		private Guid id = defaultId;
		private TimeSpan occurrenceDuration = defaultOccurrenceDuration;
		private DateTime occurrenceStartTime = defaultOccurrenceStartTime;
		private RecurrenceRangeLimit rangeLimit = defaultRangeLimit;
		private int rangeMaxOccurrences = defaultRangeMaxOccurrences;
        private VariancesCollection variances = null;

        private int variancesVersion = 0;
        private bool deserializeDatesAsUniversalTime = false;
        private bool isInVerifyPropertySetting;

		#endregion //Private Vars

		#region Properties

			#region Public Properties

		#region Id

        /// <summary>
        /// Gets the identifier for this recurrence.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_P_AppointmentRecurrence_Id")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Guid Id
        {
            get
            {
                // The Id is created on first read and does not change after that.
                if (this.id == Guid.Empty)
                    this.id = Guid.NewGuid();

                return this.id;
            }
        }

		#endregion // Id
               
        #region OccurrenceDuration

        internal override TimeSpan _OccurrenceDuration
        {
            get { return this.OccurrenceDuration; }
        }

		/// <summary>
		/// Gets/sets how long a recurring appointment will last.
		/// </summary>
		[LocalizedDescription("LD_P_AppointmentRecurrence_OccurrenceDuration")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
        public TimeSpan OccurrenceDuration
		{
			get { return this.occurrenceDuration;}
			set
            {
                if (value != this.occurrenceDuration)
                {
                    this.VerifyPropertySetting(PropertyIds.OccurrenceDuration, value);

                    // set this before we modify the root appointment so we don't go into any infinite loops
                    this.occurrenceDuration = value;

					if (this.rootAppointment != null)
					{
						// The root keeps its start and has its end moved so that its length equals
						// the new duration.
						DateTime end = this.RootAppointment.StartDateTime.Add(this.occurrenceDuration);
						this.RootAppointment.SetDateProperties(this.RootAppointment.StartDateTime, end, false);
					}

                    this.NotifyPropChange(PropertyIds.OccurrenceDuration); 
                }
            }
		}

		#region ShouldSerializeOccurrenceDuration

        /// <summary>
        /// Indicates if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeOccurrenceDuration()
        {
            return this.occurrenceDuration != defaultOccurrenceDuration;
        }

        #endregion ShouldSerializeOccurrenceDuration

        #region ResetOccurrenceDuration

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOccurrenceDuration()
        {
            this.OccurrenceDuration = defaultOccurrenceDuration;
        }

        #endregion //ResetOccurrenceDuration	
        
        #endregion//OccurrenceDuration

        #region OccurrenceStartTime

        internal override DateTime _OccurrenceStartTime
        {
            get { return this.OccurrenceStartTime; }
        }

		/// <summary>
		/// Gets or sets the time at which a recurring appointment starts.
		/// </summary>
        [LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedDescription("LD_P_AppointmentRecurrence_OccurrenceStartTime")]
        public DateTime OccurrenceStartTime
        {
            get { return this.occurrenceStartTime; }
            set
            {
                if ( value != this.occurrenceStartTime )
                {
                    this.VerifyPropertySetting( PropertyIds.OccurrenceStartTime, value);

                    this.occurrenceStartTime = value;

                    this.NotifyPropChange( PropertyIds.OccurrenceStartTime );
                }
            }
        }

        #region ShouldSerializeOccurrenceStartTime

        /// <summary>
        /// Indicates if the property should be serialized.
        /// </summary>
        protected bool ShouldSerializeOccurrenceStartTime()
        {
            return this.occurrenceStartTime != defaultOccurrenceStartTime;
        }

        #endregion ShouldSerializeOccurrenceStartTime

        #region ResetOccurrenceStartTime

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOccurrenceStartTime()
        {
            this.OccurrenceStartTime = defaultOccurrenceStartTime;
        }

        #endregion //ResetOccurrenceStartTime	
        
        #endregion//OccurrenceStartTime

			#region RootAppointment

	    internal override Appointment _RootAppointment
	    {
	        get { return this.RootAppointment; }
	    }

		/// <summary>
		/// Returns the appointment that defines the pattern.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_RootAppointment")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public Appointment RootAppointment
		{
			get { return this.rootAppointment; }
	    }

			#endregion //RootAppointment

            #region Variances

        /// <summary>
        /// Returns a VariancesCollection that contains appointments that are different from the pattern determined by the appointment.
        /// </summary>
        /// <seealso cref="VariancesCollection"/>
        /// <seealso cref="Appointment.Variances"/>
        /// <seealso cref="AppointmentsCollection"/>
        /// <seealso cref="Appointment"/>
        /// <seealso cref="UltraCalendarInfo.Appointments"/>
        public VariancesCollection Variances
        {
            get
            { 
                // Lazy instantiate
                if (this.variances == null)
                    this.variances = new VariancesCollection(this);

                return this.variances;
            }
        }

		#endregion //Variances

			#region UI

		#region Description

		/// <summary>
        /// Returns a string that describes the RecurrencePattern.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_P_AppointmentRecurrence_Description")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Description
        {
            get
            {
				// The description is based on the root's original start when there is a root, and
				// otherwise on the range start.
				DateTime startDateTime = this.rootAppointment != null ? this.rootAppointment.OriginalStartDateTime : this.RangeStartDate;

                return string.Format(SR.GetString("Recurrence_Description"), this.GenerateRecurrencePatternDescription(startDateTime));
            }
        }

		#endregion //Description	
    
			#endregion //UI	
    
		#endregion //Public Properties	
	
		#endregion //Properties

		#region Methods

			#region Private/Internal Methods


        #region OnDispose

        /// <summary>
        /// Called when an object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            // Reading Variances creates an empty collection when there is none, so the count check
            // never sees null.
            if (this.Variances.Count > 0)
            {
                // Clear the caches
                this.Variances.Clear();
            }

            base.OnDispose();
        }

        #endregion //OnDispose	
    
            #region Reset
        
        /// <summary>
        /// Resets all the properties that are currently set.
        /// </summary>
        public override void Reset()
        {
            // This class's own values are reset through their setters before the base values.
            this.ResetOccurrenceDuration();
            this.ResetOccurrenceStartTime();
            this.ResetRangeLimit();
            this.ResetRangeMaxOccurrences();

            base.Reset();
        }

        #endregion //Reset	
  
            #region ShouldSerialize
        
        /// <summary>
        /// Indicates if any of the properties require serialization.
        /// </summary>
        public override bool ShouldSerialize()
        {
            return base.ShouldSerialize() ||
                        this.ShouldSerializeOccurrenceDuration()  ||
                        this.ShouldSerializeOccurrenceStartTime()  ||
                        this.ShouldSerializeRangeLimit()  ||
                        this.ShouldSerializeRangeMaxOccurrences();
        }
        
        #endregion //ShouldSerialize	
    
            #region InitializeFrom

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public override void InitializeFrom(DateRecurrence source)
        {
			// This overload always throws. Use InitializeFrom(AppointmentRecurrence, bool)
			// instead.
			throw new NotSupportedException();
        }

            #endregion //InitializeFrom	
   
            #region VariancesVersion

        internal int VariancesVersion
        {
            [DebuggerStepThrough]
            get { return this.variancesVersion; }
        }

            #endregion //VariancesVersion	
   
            #region CalendarInfo

        internal UltraCalendarInfo CalendarInfo
        {
            get
            {
                if (this.rootAppointment == null)
                    return null;

                return this.rootAppointment.CalendarInfo;
            }
        }

            #endregion //CalendarInfo	
        
            #region EndOfRecurrence

        internal override DateTime EndOfRecurrence
        {
            get
            {
                // An unlimited recurrence has no end, so it reports DateTime.MaxValue rather than
                // reading RangeEndDate.
                if (this.rangeLimit == RecurrenceRangeLimit.NoLimit)
                    return DateTime.MaxValue;

				// Guards the addition below against overflow. If RangeEndDate is within
				// occurrenceDuration of DateTime.MaxValue, adding the duration would throw, so the
				// end is capped at MaxValue instead.
				if (DateTime.MaxValue.Subtract(this.occurrenceDuration) < this.RangeEndDate)
					return DateTime.MaxValue;

				// The last occurrence ends on the range end's calendar day, at the occurrence
				// start hour and minute plus the duration. Seconds are dropped. For example, a
				// range end of 10 May with a 09:30 start and 2 hours gives 10 May 11:30.
				DateTime end = this.RangeEndDate;
                DateTime adjusted = new DateTime(end.Year, end.Month, end.Day, this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);
				return adjusted.Add(this.occurrenceDuration);
            }
        }

            #endregion //EndOfRecurrence	
            
            #region IncludeTimeSpanInDescription

		internal override bool IncludeTimeSpanInDescription
		{
            [DebuggerStepThrough]
			get { return true; }
		}

			#endregion //IncludeTimeSpanInDescription	

		#region InitializeFromAppointment

        /// <summary>
        /// Initializes that object from the specified appointment
        /// </summary>
        /// <param name="appointment">Appointment from which to initialize the recurrence</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public void InitializeFromAppointment(Appointment appointment)
		{
			// Assigning the same appointment again does nothing. A recurrence belongs to one root
			// only, so a second, different root throws.
			if ( this.rootAppointment == appointment )
				return;

			if ( rootAppointment != null )
				throw new Exception( SR.GetString("LE_AppointmentRecurrence_CannotAssignToMultipleAppointments") );

			this.rootAppointment = appointment;

            // The root's times are aligned before the defaults are derived from it. Both steps do
            // nothing when the root is null.
            this.VerifyRootAppointmentTimes();

			this.InitializePropertyValuesFromRootAppointment();
		}

		#endregion // InitializeFromAppointment
        
            #region VerifyPropertySetting

        
        /// <summary>
        /// Verifies a new property value
        /// </summary>
        internal override void VerifyPropertySetting(PropertyIds propId, object propVal)
        {
            // verify that we are not within the propertysetter code for this instance
            if (this.isInVerifyPropertySetting)
                return;

            try
            {
                this.isInVerifyPropertySetting = true;

                PropertyIds id = propId;

                switch (id)
                {
                    case PropertyIds.OccurrenceDuration:
                        {
                            TimeSpan longestValidDuration = TimeSpan.Zero;
                            // Whether a duration fits depends on the current frequency and
                            // interval. See IsOccurrenceDurationValid.
                            bool result = this.IsOccurrenceDurationValid((TimeSpan)propVal, out longestValidDuration);
                            if (!result)
                                throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_OccurrenceDuration_OutOfRange" ));
                            break;
                        }
                    case PropertyIds.RangeEndDate:
                        {
                            DateTime v = (DateTime)propVal;
                            if (IsDateInMinMaxRange(v) == false)
                                throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidRangeDate", "RangeEndDate"));
                            break;
                        }
                    case PropertyIds.RangeLimit:
                        {
                            if (Enum.IsDefined(typeof(RecurrenceRangeLimit), propVal) == false)
                                throw new ArgumentOutOfRangeException();
                            break;
                        }
                    case PropertyIds.RangeMaxOccurrences:
                        {
                            int i = (int)propVal;
                            // Valid counts run from 1 to maxMaxOccurrences inclusive. Zero and
                            // negative counts are rejected.
                            if (i < 1 || i > maxMaxOccurrences)
                                throw new ArgumentOutOfRangeException(SR.GetString("LE_AppointmentRecurrence_RangeMaxOccurrences_OutOfRange", maxMaxOccurrences));
                            break;
                        }
                    case PropertyIds.RangeStartDate:
                        {
                            DateTime v = (DateTime)propVal;
                            if (IsDateInMinMaxRange(v) == false)
                                throw new Exception(SR.GetString("LE_AppointmentRecurrence_InvalidRangeDate", "RangeStartDate"));
                            break;
                        }
                    // These are overridden so we don't call the base version.
                    //
                    case PropertyIds.Id:
                    case PropertyIds.OccurrenceStartTime:
                        {
                            break;
                        }
                    // everything else is verified by the base class
                    default:
                        {
                            base.VerifyPropertySetting(propId, propVal);
                            break;
                        }
                }
            }
            finally
            {
                this.isInVerifyPropertySetting = false;
            }
        }
    
            #endregion //VerifyPropertySetting	

            #region InitializePropertyValuesFromRootAppointment

		/// <summary>
		/// Initializes the appointment start, end and occurance duration from the root appointment.
		/// </summary>
		private void InitializePropertyValuesFromRootAppointment()
		{
            this.InitializePropertyValuesFromRootAppointment(PropertyIds.RangeStartDate, true, false);
		}

        #endregion //InitializePropertyValuesFromRootAppointment	
        
		#region InitializePropertyValuesFromRootAppointment

		internal void InitializePropertyValuesFromRootAppointment(PropertyIds propertyId, bool all, bool overwriteExistingValue)
		{
			if (this.RootAppointment == null)
				return;

            // The range start, or the root's start when no range start is set yet, is the date all
            // the pattern defaults below are derived from.
            DateTime dt = this.RangeStartDate == DateTime.MinValue ? this.RootAppointment.StartDateTime : this.RangeStartDate;

			// Each value is filled in only while it still holds its default, unless
			// overwriteExistingValue is set. propertyId limits the work to one property unless all
			// is true.
			if (this.RangeStartDate == defaultRangeStartDate || overwriteExistingValue)
			{
			    if (propertyId == PropertyIds.RangeStartDate || all)
                {
				    this.SetRangeStartDate( dt );
                }
			}

			//Occurrence Start Time
            if (this.OccurrenceStartTime == defaultOccurrenceStartTime || overwriteExistingValue)
            {
			    if (propertyId == PropertyIds.OccurrenceStartTime || all)
			    {
				    // An all-day event starts at midnight of RangeStartDate, which may have just
				    // been set above.
				    if (this.RootAppointment.AllDayEvent)
					    this.occurrenceStartTime = new DateTime(this.RangeStartDate.Year, this.RangeStartDate.Month, this.RangeStartDate.Day, 0, 0, 0);
				    else
					    this.occurrenceStartTime = this.RootAppointment.StartDateTime;
			        
			    }
            }

			//
			// Occurrence Duration
            if (this.OccurrenceDuration == defaultOccurrenceDuration || overwriteExistingValue)
			{
			    if (propertyId == PropertyIds.OccurrenceDuration || all)
			    {
				    if (this.RootAppointment.AllDayEvent)
				    {
					    // Counts the calendar days the root touches and ends one second before
					    // midnight of the last day. For example, a start and end on the same day
					    // give 23:59:59, and a span of three days gives 2.23:59:59.
					    int numberOfDays = (int)(this.RootAppointment.EndDateTime.Date - this.RootAppointment.StartDateTime.Date).TotalDays + 1;
					    this.occurrenceDuration = new TimeSpan(numberOfDays, 0, 0, 0);
					    this.occurrenceDuration = this.occurrenceDuration.Subtract(new TimeSpan(0, 0, 1));
				    }
				    else
					    this.occurrenceDuration = this.RootAppointment.EndDateTime.Subtract(this.RootAppointment.StartDateTime);
			    }
			}

			// PatternDayOfMonth
            if (this.PatternDayOfMonth == defaultPatternDayOfMonth || overwriteExistingValue)
            {
			    if (propertyId == PropertyIds.PatternDayOfMonth || all)
                {
				    this.SetPatternDayOfMonth( dt.Day );
                }
            }

			// PatternDaysOfWeek
            if (this.PatternDaysOfWeek == defaultPatternDaysOfWeek || overwriteExistingValue)
            {
	            if (propertyId == PropertyIds.PatternDaysOfWeek || all)
                {
				    this.SetPatternDaysOfWeek( GetRecurrencePatternDaysOfWeekFromDayOfWeek(dt.DayOfWeek) );
                }
            }

			// PatternMonthOfYear
            if (this.PatternMonthOfYear == defaultPatternMonthOfYear || overwriteExistingValue)
            {
			    if (propertyId == PropertyIds.PatternMonthOfYear || all)
                {
				    this.SetPatternMonthOfYear( dt.Month );
                }
            }

			// PatternOccurrenceOfDayInMonth
            if (this.PatternOccurrenceOfDayInMonth == defaultPatternOccurrenceOfDayInMonth || overwriteExistingValue )
			{
			    if (propertyId == PropertyIds.PatternOccurrenceOfDayInMonth || all)
			    {
				    this.SetPatternOccurrenceOfDayInMonth( GetOccurrenceOfDayInMonth(dt) );
			    }
			}

			// If the derived duration does not fit the pattern, it is cut to the longest allowed
			// and the root appointment's end is moved to match, so the two stay consistent.
			TimeSpan minimum = TimeSpan.MinValue;
			if ( !this.IsOccurrenceDurationValid(this.occurrenceDuration, out minimum) )
			{
				this.occurrenceDuration = minimum;
				this.RootAppointment.EndDateTime = this.RootAppointment.StartDateTime.Add(this.occurrenceDuration);
			}

			// verify the range end date when it has not been initialized,
			// regardless of the range limit
			if (this.RangeEndDateRaw == DateRecurrence.defaultRangeEndDate)
			{
				this.VerifyRangeEndDate( true );
			}
		}

		#endregion //InitializePropertyValuesFromRootAppointment

        #region IsOccurrenceDurationValid

        /// <summary>
        /// An occurrence may not last longer than the gap the frequency guarantees. Daily allows up
        /// to PatternInterval days, so an interval of 2 allows 2 days. Weekly allows the shortest
        /// gap between the chosen days. Monthly counts a month as 30 days, so an interval of 3
        /// allows 90 days. Yearly allows 365 days whatever the interval. On failure
        /// longestValidDuration holds the limit. Any other frequency is always invalid and leaves
        /// it at TimeSpan.MinValue.
        /// </summary>
        internal override bool IsOccurrenceDurationValid(TimeSpan value, out TimeSpan longestValidDuration)
        {
			longestValidDuration = TimeSpan.MinValue;

            switch (this.PatternFrequency)
            {
                case RecurrencePatternFrequency.Daily:
                    {
                        if (value.TotalDays <= this.PatternInterval)
                            return true;

                        longestValidDuration = new TimeSpan(this.PatternInterval, 0, 0, 0);
                        return false;
                    }
                case RecurrencePatternFrequency.Weekly:
                    {
                        TimeSpan result = DateRecurrence.GetShortestDurationFromDaysOfWeek(this.PatternDaysOfWeek);

                        if (value > result)
                        {
                            longestValidDuration = result;
                            return false;
                        }

                        return true;
                    }
                case RecurrencePatternFrequency.Monthly:
                    {
                        // a month is taken as 30 days
                        if (value.TotalDays <= (this.PatternInterval * 30))
                            return true;

						longestValidDuration = new TimeSpan(this.PatternInterval * 30, 0, 0, 0);
						return false;
                    }
                case RecurrencePatternFrequency.Yearly:
                    {
                        if (value.TotalDays <= 365)
                            return true;

						longestValidDuration = new TimeSpan(365, 0, 0, 0);
						return false;
                    }
                default:
                    {
                        return false;
                    }
            }
        }

        #endregion //IsOccurrenceDurationValid

            #region DoesDateRangeHaveActivity

        /// <summary>
        /// The end date is calculated first so that the engine does not pass over occurrences of a
        /// pattern whose last date is still unknown.
        /// </summary>
        internal override bool DoesDateRangeHaveActivity(DateTime rangeStartDate, DateTime rangeEndDate, bool includeHidden)
        {
            // If we don't know the date of the last occurrence, then we need to figure it 
            // out now or we will incorrectly ignore this recurrence when we shouldn't.
            //
            this.VerifyRangeEndDate();

            bool hasActivity = false;

            // we may not care if this recurrence is hidden or not
            if (!includeHidden && !this.RootAppointment.Visible)
            {
                // the appointment is not visible
                hasActivity = false;
            }
            else
            {
                hasActivity = AddAppointmentsForDateRange(null, rangeStartDate, rangeEndDate, RecurrenceEngineTaskType.QueryHasActivity);
            }

            if (hasActivity)
                return true;

            // When the pattern itself has no activity, only variances can supply it.
            if (this.Variances.Count == 0)
                return false;

            // Here we need to check the Variances to see if
            // they fall within the specified range
            for (int i = 0; i < this.Variances.Count; i++)
            {
                Appointment appt = this.Variances[i];

                DateTime apptStart = appt.StartDateTime;
                DateTime apptEnd = appt.EndDateTime;

                // see if there is any overlap between this
                // variance and the specified ranges
                //
                if (UltraCalendarInfo.DoDateRangesIntersect(apptStart, apptEnd, rangeStartDate, rangeEndDate))
                {
					// return true immediately if this recurrence includes 
					// hidden appointments. otherwise, if the variance is
					// visible return true.
					if (appt.Visible || includeHidden)
						return true;
                }
            }

            return false;
        }

            #endregion //DoesDateRangeHaveActivity	

			#region GenerateOccurrencesInRange

		/// <summary>
		/// This overload calculates the end date before populating the list. The four-argument
		/// overload does not.
		/// </summary>
		internal bool AddAppointmentsForDateRange(ArrayList list, DateTime rangeStartDate, DateTime rangeEndDate)
		{
			this.VerifyRangeEndDate();

			return this.AddAppointmentsForDateRange(list, rangeStartDate, rangeEndDate, RecurrenceEngineTaskType.PopulateList);
		}

		#endregion //GenerateOccurrencesInRange	

			#region HasVariance

		/// <summary>
		/// Returns true if there is a variance for a given date
		/// </summary>
		/// <param name="date">DateTime of the variance</param>
		/// <returns>True if there is a variance at the given DateTime</returns>
		private bool HasVariance(DateTime date)
		{
			return (this.Variances[date] != null);
		}

			#endregion //HasVariance	
    
			#region IsDateInMinMaxRange
	        internal override bool IsDateInMinMaxRange(DateTime date)
			{
				// Without a root or a calendar there are no bounds, so every date passes.
				if (this.RootAppointment == null)
					return true;

				if (this.CalendarInfo != null)
				{
					if (date < this.CalendarInfo.MinDate ||
						date > this.CalendarInfo.MaxDate)
						return false;
				}

				return true;
			}
	        

			#endregion //IsDateInMinMaxRange	
    
		#region GetAppointmentForOccurrence	

        internal override Appointment GetAppointmentForOccurrence(DateTime date)
        {
            if(this.RootAppointment == null)
                return null;

            // first check and see whether there is a variance for the target date
            Appointment appt = null;
            // A variance stored for the date replaces the generated occurrence and is returned as
            // it is.
            if (this.Variances.Count > 0)
                appt = this.Variances[date];
            
            // if so return that appointment	
            if (appt == null)	
            {	
                // if not, make a deep clone of the recurring root appointment
                appt = this.RootAppointment.Clone(false, false);

                // An occurrence starts on the requested day at the pattern's hour and minute.
                // Seconds and milliseconds are always zero.
                DateTime aStartTime = new DateTime(date.Year, date.Month, date.Day,
                    this.OccurrenceStartTime.Hour, this.OccurrenceStartTime.Minute, 0, 0);
                TimeSpan occurrenceDuration = this.OccurrenceDuration;

				// For an all-day root starting at midnight, one minute is taken off the
				// occurrence. For example, a duration of 23:59:59 becomes 23:58:59, so the
				// occurrence does not reach into the next day.
				if (this.rootAppointment.AllDayEvent &&
					this.occurrenceStartTime.Hour == 0 && this.occurrenceStartTime.Minute == 0)
				{
					occurrenceDuration = occurrenceDuration.Subtract(new TimeSpan(0, 1, 0));
				}

                // set the times
                DateTime eTime = aStartTime.Add(occurrenceDuration);
                appt.SetDateProperties(aStartTime, eTime, true);

                // Initialize the variances version number
                appt.VariancesVersion = this.VariancesVersion;

				// Links the generated copy back to the root it came from.
				appt.SetRecurringAppointmentRoot(this.RootAppointment);
            }
            return appt;
        }
        #endregion GetAppointmentForOccurrence

            #region BumpVariancesVersion
        
        /// <summary>
        /// Increments the variances version number
        /// </summary>
        internal void BumpVariancesVersion()
        {
            this.variancesVersion++;
        }
        #endregion //BumpVariancesVersion	
        
            #region Clone

		/// <summary>
		/// Returns a clone of this recurrence including the <see cref="RootAppointment"/>.
		/// </summary>
		/// <returns>A copy of the current recurrence</returns>
        internal AppointmentRecurrence Clone()
        {
            AppointmentRecurrence retVal = new AppointmentRecurrence();

            // The clone shares the Id and the root appointment object with this instance.
            retVal.InitializeFrom(this, true);

            return retVal;
        }
        #endregion //Clone	

			#region InitializeFrom

		/// <summary>
		/// Initializes the recurrence from the a source patter without the root appointment.
		/// </summary>
		/// <param name="source">Source recurrence pattern</param>
		/// <param name="includeRootAppointment">Flag indicating whether the root appointment should be included in the intiialization.</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
        public void InitializeFrom(AppointmentRecurrence source, bool includeRootAppointment)
        {
            this.InitializeFromHelper(source, includeRootAppointment, true);
        }

		/// <summary>
		/// Copies the fields directly, with no validation and no change notifications, then lets
		/// the base class copy its part. Reading source.Id gives the source an Id if it had none,
		/// so both end up sharing it. When includeRootAppointment is set, the same root object is
		/// referenced, not a copy. The root is aligned without updating its data source, then
		/// notified once if notify is set.
		/// </summary>
		internal void InitializeFromHelper(AppointmentRecurrence source, bool includeRootAppointment, bool notify)
		{
            this.occurrenceStartTime = source.OccurrenceStartTime;
			this.occurrenceDuration = source.OccurrenceDuration;
			this.rangeLimit = source.RangeLimit;
			this.rangeMaxOccurrences = source.RangeMaxOccurrences;

            this.InitializeFromHelper(source, false);		

            this.id = source.Id;

			if (includeRootAppointment)
			{
				this.rootAppointment = source.RootAppointment;
			}

            // bring the root appointment onto our normalized time boundaries
            // when we are initialized from another source
            this.VerifyRootAppointmentTimes(false);

			if (notify && this.rootAppointment != null)
				this.rootAppointment.NotifyRecurrenceChange();
		}

			#endregion //InitializeFrom	
    
			#region IsSameAs

		internal bool IsSameAs(AppointmentRecurrence recurrence)
		{
			if (recurrence == null)
				return false;

			// Id and Variances are not compared. Reading RangeEndDate may trigger the end-date
			// calculation on both sides when their limit is not LimitByDate.
			return 
				this.OccurrenceStartTime == recurrence.OccurrenceStartTime &&
				this.OccurrenceDuration == recurrence.OccurrenceDuration &&
				this.PatternDayOfMonth == recurrence.PatternDayOfMonth &&
				this.PatternDaysOfWeek == recurrence.PatternDaysOfWeek &&
				this.PatternFrequency == recurrence.PatternFrequency &&
				this.PatternInterval == recurrence.PatternInterval &&
				this.PatternMonthOfYear == recurrence.PatternMonthOfYear &&
				this.PatternOccurrenceOfDayInMonth == recurrence.PatternOccurrenceOfDayInMonth &&
				this.PatternType == recurrence.PatternType &&
				this.RangeEndDate == recurrence.RangeEndDate &&
				this.RangeLimit == recurrence.RangeLimit &&
				this.RangeMaxOccurrences == recurrence.RangeMaxOccurrences &&
				this.RangeStartDate == recurrence.RangeStartDate;
		}

		#endregion //IsSameAs	

            #region IsOccurrenceInRange

        /// <summary>
        /// Returns true if the recurrence would be initially active at the specified date.
        /// </summary>
        /// <param name="occurrenceDate">Date of the occurrence</param>
        /// <param name="rangeStart">Start of the range</param>
        /// <param name="rangeEnd">End of the range</param>
        /// <returns>True if the pattern would contains an occurrence in the specified range at the specified time.</returns>
        internal override bool IsOccurrenceInRange(DateTime occurrenceDate, DateTime rangeStart, DateTime rangeEnd)
        {
			// occurrences can never precede the RangeStartDate
			if (occurrenceDate.Date < this.RangeStartDate.Date)
				return false;

            DateTime start = this.GetExactOccurrenceStartDateTime(occurrenceDate);
            DateTime end = start.Add(this.occurrenceDuration);

			// If the appointment is an AllDayEvent appointment, meaning it ends at midnight, we have to adjust
			// the end date down by a minute, so we can establish if it intersects a range or not.
			if (this.rootAppointment != null			&&
				this.rootAppointment.AllDayEvent		&&
				start.Hour == 0 && start.Minute == 0 &&
				this.occurrenceDuration.TotalDays >= 1)
			{
				end = end.Subtract(new TimeSpan(0, 1, 0));
			}

            return UltraCalendarInfo.DoDateRangesIntersect(start, end, rangeStart, rangeEnd);
        }

            #endregion //IsOccurrenceInRange	
            
            #region GetExactOccurrenceStartDateTime

        /// <summary>
        /// Returns the exact occurrence start date based on the DateTime object representing a calendar day.
        /// Does not consider whether the recurrence contains the occurrence. To verify that, use <see cref="CheckContainsOccurrence"/> 
        /// </summary>
        /// <param name="occurrenceDate">DateTime object identifying a calendar day</param>
        /// <returns>DateTime object representing an occurrence of the appointment</returns>
        internal override DateTime GetExactOccurrenceStartDateTime(DateTime occurrenceDate)
        {
            return new DateTime(occurrenceDate.Year, occurrenceDate.Month, occurrenceDate.Day,
			    this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);
        }

            #endregion //GetExactOccurrenceStartDateTime	
    
            #region GetExactOccurrenceEndDateTime

        /// <summary>
        /// Returns the exact occurrence end date based on the DateTime object representing a calendar day.
        /// Does not consider whether the recurrence contains the occurrence. To verify that, use <see cref="CheckContainsOccurrence"/> 
        /// </summary>
        /// <param name="occurrenceDate">DateTime object identifying a calendar day</param>
        /// <returns>DateTime object representing an occurrence of the appointment</returns>
        internal override DateTime GetExactOccurrenceEndDateTime(DateTime occurrenceDate)
        {
            return GetExactOccurrenceStartDateTime(occurrenceDate).Add(this.occurrenceDuration);
        }

            #endregion //GetExactOccurrenceEndDateTime	
    
            #region VerifyRangeEndDate

        /// <summary>
        /// Verifies the Pattern's end date (if the Pattern has no end date). If no end date exists, the calculation to find the
        /// last date in the pattern is a computationally intensive operation. This method will verify whether the End Date property
        /// has been verified and if it has, no action will be performed. Use this method internally to verify that the EndDate is 
        /// correct only if an algorithm relies on the ability to generate a specific occurrence.
        /// </summary>
        internal override void VerifyRangeEndDate()
        {
            this.VerifyRangeEndDate(false);
        }

		private void VerifyRangeEndDate (bool ignoreRangeLimit)
		{
            // Runs the engine from RangeStartDate to DateTime.MaxValue only to find the last
            // occurrence. Under LimitByDate the end date is already given, so this is skipped
            // unless ignoreRangeLimit is set.
            if (this.rangeLimit != RecurrenceRangeLimit.LimitByDate || ignoreRangeLimit)
			    this.AddAppointmentsForDateRange(null, this.RangeStartDate, DateTime.MaxValue, RecurrenceEngineTaskType.CalculateRangeEndDate);
        }

            #endregion //VerifyRangeEndDate

			#region VerifyRootAppointmentTimes

		internal override void VerifyRootAppointmentTimes()
		{
            this.VerifyRootAppointmentTimes(true);
        }

        private void VerifyRootAppointmentTimes(bool updateDataSource)
        {
            if (this.rootAppointment == null)
				return;

			// verify that the root appointment starts on our start date
			if (this.RangeStartDate != DateTime.MinValue)
			{
				DateTime rangeStart = this.RangeStartDate;

				// The root is moved to the range start day at the occurrence start hour and
				// minute, with seconds dropped, and its end is set by the duration.
				DateTime start = new DateTime(rangeStart.Year, rangeStart.Month, rangeStart.Day, this.occurrenceStartTime.Hour, this.occurrenceStartTime.Minute, 0);
                DateTime end = start.Add(this.occurrenceDuration);

				this.rootAppointment.SetDateProperties(start, end, false, updateDataSource);
			}
        }
			#endregion //VerifyRootAppointmentTimes	

            #region GetNextNonVarianceOccurrence

        /// <summary>
        /// Used for serialization to return the first appointment for the pattern on or after the specified date
        /// </summary>
        /// <param name="rangeStart">Start date to begin searching from</param>
        /// <returns>The first appointment on or after the specified date.</returns>
        internal Appointment GetNextNonVarianceOccurrence(DateTime rangeStart)
        {
            // Dates before the range start or after the end of the recurrence yield null without
            // running the engine.
            if (rangeStart < this.RangeStartDate || rangeStart > this.EndOfRecurrence)
                return null;

            ArrayList list = new ArrayList(1);
            DateTime rangeEnd = DateTime.MaxValue;

            this.AddAppointmentsForDateRange(list, rangeStart, rangeEnd, RecurrenceEngineTaskType.GetNextOccurrence);

            if (list.Count == 0)
                return null;

            Appointment retVal = list[0] as Appointment;

            return retVal;
        }
        #endregion //GetNextNonVarianceOccurrence

            #region GetConflictStatus
        internal Infragistics.Win.UltraWinSchedule.AppointmentDialog.WarningType GetConflictStatus(out int total)
        {
            return this.GetConflictStatus(null, out total);
        }

        internal Infragistics.Win.UltraWinSchedule.AppointmentDialog.WarningType GetConflictStatus(Appointment appointmentToTest, out int total)
        {
            total = 0;
            Infragistics.Win.UltraWinSchedule.AppointmentDialog.WarningType conflictStatus = AppointmentDialog.WarningType.None;
            // Without a root or a calendar there is nothing to compare against, so the result is
            // None with a total of 0.
            if (this.rootAppointment == null || this.rootAppointment.CalendarInfo == null)
                return conflictStatus;

            // Get 1 year of occurrences
            DateTime rangeStart = this.RangeStartDate;
            // Conflicts are only looked for in the first year of the pattern, from RangeStartDate.
            DateTime rangeEnd = rangeStart.AddYears(1);
            UltraCalendarInfo ci = this.rootAppointment.CalendarInfo;
			Owner owner = this.rootAppointment.Owner;

            // For an endless pattern the scan stops at the first occurrence that conflicts with or
            // touches another appointment, and total is reported as 0.
            bool checkingForInfinitePattern = this.RangeLimit == RecurrenceRangeLimit.NoLimit;

            // Get the appointments for the range as defined by the selected item or the root appointment
            AppointmentsSubsetCollection source = ci.GetAppointmentsInRange(rangeStart, rangeEnd, owner);

            ArrayList occurrences = new ArrayList();
            this.AddAppointmentsForDateRange(occurrences, rangeStart, rangeEnd);

            // Local member variables for inner loop looping speed enhancement.			
            int numOccurences = occurrences.Count;
            int numApps = source.Count;
            Guid rootId = this.Id;

            int numConflicts = 0;
            int numAdjacent = 0;
            for (int i = 0; i < numOccurences; i++)
            {
                Appointment checkOccurrence = occurrences[i] as Appointment;
                DateTime checkStart = checkOccurrence.StartDateTime;
                DateTime checkEnd = checkOccurrence.EndDateTime;

                bool isAdjacent = false;
                bool isConflict = false;
                for (int j = 0; j < numApps; j++)
                {
                    Appointment appt = source[j];

                    // The appointment being tested, such as the one being edited, is never counted
                    // against itself.
                    if (appointmentToTest == null || appointmentToTest != appt)
                    {
                        Appointment rootApt = appt.RecurringAppointmentRoot;
                        if (rootApt == null)
                            rootApt = appt;

                        AppointmentRecurrence recurrence = rootApt.Recurrence;

                        // The Id getter creates an Id when there is none, so Guid.Empty here only
                        // means the other appointment has no recurrence. Occurrences of this same
                        // recurrence are skipped.
                        Guid rApptId = recurrence == null ? Guid.Empty : recurrence.Id;
                        if (rApptId != Guid.Empty && rootId.Equals(rApptId))
                            continue;

                        DateTime start = appt.StartDateTime;
                        DateTime end = appt.EndDateTime;
                        // Adjacency is tested first. Touching does not end the inner loop, because
                        // a later overlap still has to be found and outranks it.
                        if (UltraCalendarInfo.AreDateRangesAdjacent(checkStart, checkEnd, start, end))
                        {
                            isAdjacent = true;
                            // Keep checking the remaining appointments, since an overlap takes precedence.
                            continue;
                        }
                        else if (UltraCalendarInfo.DoDateRangesIntersect(checkStart, checkEnd, start, end))
                        {
                            isConflict = true;

                            // Exiting out of the loop as soon as we find a conflict. Rest does not matter anyway.
                            // 
                            break;
                        }
                    }
                }

                if (isAdjacent) numAdjacent++;
                if (isConflict) numConflicts++;

                if ( checkingForInfinitePattern && ( numConflicts > 0 || numAdjacent > 0 ) )
                    break;
            }

            // Conflicts win over adjacency. For example, 3 conflicting and 5 adjacent occurrences
            // give a total of 3. An occurrence can be counted in both.
            total = checkingForInfinitePattern ? 0 : numConflicts > 0 ? numConflicts : numAdjacent;

            if (numConflicts > 0)
                return AppointmentDialog.WarningType.RecurrenceConflict;
            else if (numAdjacent > 0)
                return AppointmentDialog.WarningType.AdjacentRecurrence;
            return AppointmentDialog.WarningType.None;
        }
        #endregion //GetConflictStatus

            #region AddAppointmentsForDateRange
        internal bool AddAppointmentsForDateRange(ArrayList list, DateTime rangeStartDate, DateTime rangeEndDate, RecurrenceEngineTaskType task)
		{
			//Generate Occurrences
			return this.GenerateOccurrences( list, rangeStartDate, rangeEndDate, task );
		}
        #endregion //AddAppointmentsForDateRange

            #region GenerateRecurrencePatternDescription

        /// <summary>
        /// Returns a string that describes the recurrence pattern.
        /// </summary>
        /// <param name="date">Date to use to build the description.</param>
        private string GenerateRecurrencePatternDescription(DateTime date)
        {
            #region Initialize Variables

            TimeSpan actual = this.OccurrenceStartTime.TimeOfDay;
            TimeSpan duration = this.OccurrenceDuration;
            int totalOccurrenceMinutes = (int)duration.TotalMinutes;
            int interval = this.PatternInterval;
            int dayOfMonth = this.PatternDayOfMonth;
            int monthOfYear = this.PatternMonthOfYear;
            UltraCalendarInfo ci = this.CalendarInfo;
            RecurrencePatternOccurrenceOfDayInMonth daysOfMonth = this.PatternOccurrenceOfDayInMonth;
            RecurrencePatternDaysOfWeek daysOfWeek = this.PatternDaysOfWeek;

            DateTime actualStart = date.Date + actual;
            DateTime actualEnd = actualStart + duration;

            // Only when the occurrence starts at midnight and lasts 0 or 1440 minutes is the
            // shorter wording without a time used.
            bool includeTimeInformation = actual == TimeSpan.Zero; 

            #endregion // Initialize Variables

			// Generate a string to represent the RecurringPattern is plan text
			switch ( this.PatternFrequency )
			{
				// Daily interval
				#region RecurrencePatternFrequency.Daily

				case RecurrencePatternFrequency.Daily:
				{
                    #region All Days

					if (this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.All)
					{
                        if (includeTimeInformation)
                        {
                            // Valid string: Daily:  Every Day 
							if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
							{
								if (interval == 1)
									return SR.GetString("Recurrence_Daily", SR.GetString("Recurrence_Every_Day"));
								else
									return SR.GetString("Recurrence_Daily", SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Days", interval)));
							}
						}

						// Valid string: Daily:  Every Day  (and no sense to use time value since appointment is > 1 day)
                        string actualTimeText = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
						string repeatsEveryText = interval == 1 ? SR.GetString("Recurrence_Every_Day") : SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Days", interval));
						return SR.GetString("Recurrence_Daily_WithTime", repeatsEveryText, actualTimeText);
					}

                    #endregion // All Days

                    #region Weekdays

					else if (this.PatternDaysOfWeek == RecurrencePatternDaysOfWeek.AllWeekdays)
                    {
                        // Valid string: Daily:  Every Weekday
						if (includeTimeInformation)
						{
							if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
								return SR.GetString("Recurrence_Daily", SR.GetString("Recurrence_Every_Weekday"));
						}

                        string actualTimeText = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
					    return SR.GetString("Recurrence_Daily_WithTime", SR.GetString("Recurrence_Every_Weekday"), actualTimeText);
                    }

                    #endregion // Weekdays

                    // Daily patterns with any other set of days have no description.
                    return string.Empty;
                }
				#endregion // RecurrencePatternFrequency.Daily

				// Weekly interval
				#region RecurrencePatternFrequency.Weekly

				case RecurrencePatternFrequency.Weekly:
				{
					string daysOfWeekText = GenerateRecurrenceDayOfWeekList( daysOfWeek );

                    if (includeTimeInformation)
                    {
                        if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
                        {
                            // Singular interval string
                            // Valid string: Weekly:  Every Mon, Wed, Fri
                            if (interval == 1)
                                return SR.GetString("Recurrence_Weekly_One_Week_DayList", 
									SR.GetString("Recurrence_Every_Quantifier", daysOfWeekText), date.ToShortDateString());
                            // Plural Interval string - Occurrences every n weeks
                            // Valid string: Weekly:  Every 2 weeks on Mon, Wed, Fri
                            else
                                return SR.GetString("Recurrence_Weekly_n_Weeks", SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Weeks", interval)), daysOfWeekText);
                        }
                    }

                    // Occurrences every n weeks
					string actualTimeText = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);

                    // Singular interval string
                    // Valid string: Weekly:  Every Mon, Wed, Fri
                    if (interval == 1)
                        return SR.GetString("Recurrence_Weekly_One_Week_WithTime", daysOfWeekText, actualTimeText);
                    // Plural Interval string - Occurrences every n weeks
                    // Valid string: Weekly:  Every 2 weeks on Mon, Wed, Fri
                    else
                        return SR.GetString("Recurrence_Weekly_n_Weeks_WithTime", SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Weeks", interval)), daysOfWeekText, actualTimeText);
				}
				#endregion // RecurrencePatternFrequency.Weekly

				// Monthly Interval
				#region RecurrencePatternFrequency.Monthly

				case RecurrencePatternFrequency.Monthly:
				{
					// Explicit dates
                    if (this.PatternType == RecurrencePatternType.Explicit)
                    {
						// A single month uses the singular resource with a count of 1. Otherwise
						// the plural takes the interval.
						string repeatsEveryText;
						if (interval == 1)
							repeatsEveryText = SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Month", 1));
						else
							repeatsEveryText = SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Months", interval));

                        if (includeTimeInformation)
                        {
                            if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
                                return SR.GetString("Recurrence_Monthly_Explicit", SR.GetString("Recurrence_DayNumber", dayOfMonth), repeatsEveryText);
                        }

                        string actualTimeText = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
                        return SR.GetString("Recurrence_Monthly_Explicit_WithTime", SR.GetString("Recurrence_DayNumber", dayOfMonth), repeatsEveryText, actualTimeText);
                    }
                    
					// Calculated dates
                    // Valid string: The 3rd Friday of every 2 months
                    string actualDayOfMonthText = GenerateRecurrenceOccurrenceInMonth(daysOfMonth);
                    string actualDaysOfWeekText = GenerateRecurrencePatternDayOfWeek(daysOfWeek);
					string monthText;
					if (interval == 1)
						monthText = SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Month", 1));
					else
						monthText = SR.GetString("Recurrence_Every_Quantifier", SR.GetString("LOC_Months", interval));

                    if (includeTimeInformation)
                    {
                        if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
                            return SR.GetString("Recurrence_Monthly_Calculated", actualDayOfMonthText, actualDaysOfWeekText, monthText);
                    }

                    string actualTimeText2 = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
                    return SR.GetString("Recurrence_Monthly_Calculated_WithTime", actualDayOfMonthText, actualDaysOfWeekText, monthText, actualTimeText2);
				}
				#endregion //RecurrencePatternFrequency.Monthly

				// Yearly intervals
				#region RecurrencePatternFrequency.Annual

				case RecurrencePatternFrequency.Yearly:
				{
					// Yearly patterns of the calculated type always include the time. Only the
					// explicit type has a short form.
					string actualMonthOfYearText = UltraCalendarInfo.GetMonthName(ci, monthOfYear, PropertyIds.LongDescription);
				    	
					// Explicit Dates
					if (this.PatternType == RecurrencePatternType.Explicit)
					{
                        if (includeTimeInformation)
                        {
			                if (totalOccurrenceMinutes == 0 || totalOccurrenceMinutes == 1440)
                                return SR.GetString("Recurrence_Yearly_Explicit", actualMonthOfYearText, dayOfMonth);
                        }

						string actualTimeText = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
                        return SR.GetString("Recurrence_Yearly_Explicit_WithTime", actualMonthOfYearText, dayOfMonth, actualTimeText);
					}

					// Otherwise Calculated dates
                    // Valid string: Yearly:  On the 3rd Friday in May
					string actualDayOfMonthText = GenerateRecurrenceOccurrenceInMonth(daysOfMonth);
					string actualDaysOfWeekText = GenerateRecurrencePatternDayOfWeek(daysOfWeek);
					string actualTimeText2 = GenerateRecurrenceInterval(actualStart, actualEnd, totalOccurrenceMinutes);
                    return SR.GetString("Recurrence_Yearly_Calculated_WithTime", actualDayOfMonthText, actualDaysOfWeekText, actualMonthOfYearText, actualTimeText2);
				}
				#endregion //RecurrencePatternFrequency.Annual
                default:
                    return string.Empty;
            }
        }

        #endregion //GetRecurrencePatternDescription

		#region GenerateRecurrenceInterval
        /// <summary>
        /// Picks the wording of the time span from the total minutes, trying weeks, then days, then
        /// hours, then minutes. Because weeks are tried first, 10080 minutes reads as one week
        /// rather than seven days, and 5040 reads as 0.5 weeks rather than 3.5 days. 2160 reads as
        /// 1.5 days. 720 (twelve hours) reads as 0.5 days, because the half-day test comes before
        /// the under-a-day branch.
        /// </summary>
        private string GenerateRecurrenceInterval(DateTime actualStart, DateTime actualEnd, int totalMinutes)
        {
            // Occurring all day
            if (totalMinutes == 0)
            {
                return SR.GetString("Recurrence_Time_At", actualStart);
            }

            // Weeks
            // Occurring over full or half week
            if (totalMinutes % 10080 == 0 || totalMinutes % 10080 == 5040)
            {
                float totalWeeks = totalMinutes / 10080f;

                // One week
                if (totalWeeks == 1)
                    return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Week", 1));
                // Plural weeks
                else
                    return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Weeks", totalWeeks));
            }

            // Days
            // Occurring over full or half day
            if (totalMinutes % 1440 == 0 || totalMinutes % 1440 == 720)
            {
                float totalDays = totalMinutes / 1440f;

                // One day
                if (totalDays == 1)
                    return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Day", 1));
                // Plural days
                else
                    return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Days", totalDays));
            }

            // Hours and Minutes for durations of more than a day
            if (totalMinutes > 1440)
            {
                // Occuring over full or half hour
                if (totalMinutes % 60 == 0 || totalMinutes % 60 == 30)
                {
                    // Only reached above 1440 minutes. For example, 1530 minutes gives 25.5 hours
                    // and 1505 minutes falls through to a plain count of minutes.
                    float totalHours = totalMinutes / 60f;
                    return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Hours", totalHours));
                }

                // Minutes
                return SR.GetString("Recurrence_Time_From_For", actualStart, SR.GetString("LOC_Minutes", totalMinutes));
            }
            else
            {
                // Audience is human beings so generate a human readable time interval
                return SR.GetString("Recurrence_Time_From_To", actualStart, actualEnd);
            }
        }
		#endregion //GenerateRecurrenceInterval

		#region GenerateRecurrenceDayOfWeekList
        private string GenerateRecurrenceDayOfWeekList(RecurrencePatternDaysOfWeek daysOfWeek)
        {
            UltraCalendarInfo ci = this.CalendarInfo;

			string[] daysOfWeekString;
            int numDaysInWeek = 0;
            int i = 0;

			// Calculate the number of days of the week. This is used to pick the appropriate format string.
            for (i = 0; i < 7; i++)
            {
                // Bit i of the flags is taken as System.DayOfWeek i, so bit 0 is Sunday. Both
                // loops must walk the bits in the same order.
                RecurrencePatternDaysOfWeek day = (RecurrencePatternDaysOfWeek)((int)Math.Pow(2, i));
                if ((daysOfWeek & day) != 0)
                    numDaysInWeek++;
            }

			string planText;
			// One day is shown on its own. Otherwise the format comes from a resource named by the
			// count, so three days read "Recurrence_DayOfWeek3".
			if ( numDaysInWeek == 1 )
				planText = "{0}";
			else
				planText = SR.GetString(string.Format( "Recurrence_DayOfWeek{0}", numDaysInWeek ));

			// Build a text list of days of week.
			daysOfWeekString = new string[numDaysInWeek];
            int j = 0;
            for (i = 0; i < 7; i++)
            {
                RecurrencePatternDaysOfWeek day = (RecurrencePatternDaysOfWeek)((int)Math.Pow(2, i));
                if ((daysOfWeek & day) != 0)
                {
					daysOfWeekString[j] = UltraCalendarInfo.GetDayOfWeekName( ci, (System.DayOfWeek)i, PropertyIds.LongDescription );
                    j++;
                }
            }

            // The string array is passed as the format arguments, one per placeholder.
            return string.Format(planText, daysOfWeekString);
        }
        #endregion //GenerateRecurrenceDayOfWeekList

        #region GenerateRecurrenceOccurrenceInMonth
		private string GenerateRecurrenceOccurrenceInMonth(RecurrencePatternOccurrenceOfDayInMonth patternDayInMonth)
		{
			switch ( patternDayInMonth )
			{
				case RecurrencePatternOccurrenceOfDayInMonth.First:
					return SR.GetString("LOC_First");

				case RecurrencePatternOccurrenceOfDayInMonth.Second:
					return SR.GetString("LOC_Second");

				case RecurrencePatternOccurrenceOfDayInMonth.Third:
					return SR.GetString("LOC_Third");

				case RecurrencePatternOccurrenceOfDayInMonth.Fourth:
					return SR.GetString("LOC_Fourth");

				case RecurrencePatternOccurrenceOfDayInMonth.Last:
					return SR.GetString("LOC_Last");
				default:
					return string.Empty;
			}
		}
		#endregion //GenerateRecurrenceOccurrenceInMonth

		#region GenerateRecurrencePatternDayOfWeek
        private string GenerateRecurrencePatternDayOfWeek(RecurrencePatternDaysOfWeek patternDaysOfWeek)
        {
            switch (patternDaysOfWeek)
            {
                case RecurrencePatternDaysOfWeek.AllWeekdays:
                    return SR.GetString("Recurrence_WeekDay");
                case RecurrencePatternDaysOfWeek.AllWeekendDays:
                    return SR.GetString("Recurrence_Weekend_Day");
                default:
                    break;
            }

            // All is checked after the weekday and weekend cases. Any other combination is listed
            // day by day.
            if ( patternDaysOfWeek == RecurrencePatternDaysOfWeek.All)
                return SR.GetString("Recurrence_Day");

            return GenerateRecurrenceDayOfWeekList(patternDaysOfWeek);
        }

        #endregion //GenerateRecurrencePatternDayOfWeek

        #region IsFormattable

        /// <summary>
        /// Values below 1 are rejected. Whole numbers use f0, halves use f1, and quarters use f2.
        /// For example, 2.5 gives f1 and 1.25 gives f2.
        /// </summary>
        private static bool IsFormattable(double value, out string formatSpecifier)
        {
            formatSpecifier = "f0";
            bool retVal = false;

            // Text was illegible when values were less than 1.
            if (value < 1)
                return false;

            if (value % 1 == 0)
            {
                retVal = true;
                formatSpecifier = "f0";
            }
            else if (value % .5 == 0)
            {
                retVal = true;
                formatSpecifier = "f1";
            }
            else if (value % .25 == 0 || value % .75 == 0)
            {
                retVal = true;
                formatSpecifier = "f2";
            }

            return retVal;
        }

        #endregion //IsFormattable

		#endregion //Private/Internal Methods

		#region Public/Protected Methods

            #region Constructor (ISerializable)
        /// <summary>
        /// Constructors the object from serialized data.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected AppointmentRecurrence(SerializationInfo info, StreamingContext context) : base (info, context)
        {
			// Entries are read in any order and unknown names are ignored. Anything not present
			// keeps its field default.
			SerializationEntry entry;

			// enumerate through the saved entries
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			// Process optional properties
			while (enumerator.MoveNext())
			{
				entry = enumerator.Current;
				switch (entry.Name)
				{
                    case "Id":
                        {
                            // The fallback comes from the Id getter, so a stream without an Id
                            // still yields a new one.
                            this.id = (Guid)Utils.DeserializeProperty(entry, typeof(Guid), this.Id);
                            break;
                        }
                    case "DatesAsUniversalTime":
                        {
                            // Marks the stored start time as UTC. ConvertDeserializedDates turns
                            // it back into local time later.
                            this.deserializeDatesAsUniversalTime = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.deserializeDatesAsUniversalTime);
                            break;
                        }
                    case "OccurrenceDuration":
                        {
                            this.occurrenceDuration = (TimeSpan)Utils.DeserializeProperty(entry, typeof(TimeSpan), this.OccurrenceDuration);
                            break;
                        }
                    case "OccurrenceStartTime":
                        {
                            this.occurrenceStartTime = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.OccurrenceStartTime);
                            break;
                        }
                    case "RangeLimit":
                        {
                            this.rangeLimit = (RecurrenceRangeLimit)Utils.DeserializeProperty(entry, typeof(RecurrenceRangeLimit), this.RangeLimit);
                            break;
                        }
                    case "RangeMaxOccurrences":
                        {
                            this.rangeMaxOccurrences = (int)Utils.DeserializeProperty(entry, typeof(int), this.RangeMaxOccurrences);
                            break;
                        }
					case "Variances":
						{
							// The deserialized collection does not know its owner, so it is linked
							// back to this recurrence here.
							this.variances = (VariancesCollection)Utils.DeserializeProperty(entry, typeof(VariancesCollection), this.variances);
                            
                            // populate the parent recurrence of the variance collection (we use it to go up the chain)
                            if (this.variances != null)
                                this.variances.InitRecurrence(this);

							break;
						}
				}
			}
        }
        
            #endregion //Constructor (ISerializable)

            #region GetObjectData(ISerializable)
        
        /// <summary>
        /// Serializes the object
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectDataHelper(info, context);
        }


        /// <summary>
        /// A bool in the streaming context asks for every date to be written as UTC. Save places it
        /// there.
        /// </summary>
        internal override void GetObjectDataHelper(SerializationInfo info, StreamingContext context)
        {
            // If context is true then serialize all properties
            bool serializeAllProperties = false;

            // if context is bool then cast and use it to serialize datetimes
            if (context.Context is bool)
                serializeAllProperties = (bool)context.Context;

            if (serializeAllProperties)
                Utils.SerializeProperty(info, "DatesAsUniversalTime", true);

            // the id should always be serialized so that it is kept
            // across serialization operations
            Utils.SerializeProperty(info, "Id", this.Id);

            // This occurs quite often, so do not serialize if  default value
            if (this.ShouldSerializeOccurrenceDuration())
                Utils.SerializeProperty(info, "OccurrenceDuration", this.OccurrenceDuration);

            // This occurs quite often, so do not serialize if  default value
            if (this.ShouldSerializeOccurrenceStartTime())
            {
                DateTime date = this.OccurrenceStartTime;
                if (serializeAllProperties)
                {
                    // If we're serializing the time for a date before 1900, set the date portion to 
                    // today's date.
                    if (date.Year < 1900)
                    {
                        DateTime today = DateTime.Today;
                        date = new DateTime(today.Year, today.Month, today.Day, date.Hour, date.Minute, date.Second);
                    }
                    date = date.ToUniversalTime();
                }
                Utils.SerializeProperty(info, "OccurrenceStartTime", date);
            }

            // This occurs quite often, so do not serialize if  default value
            if (this.ShouldSerializeRangeLimit())
                Utils.SerializeProperty(info, "RangeLimit", this.RangeLimit);

            if (this.ShouldSerializeRangeMaxOccurrences())
                Utils.SerializeProperty(info, "RangeMaxOccurrences", this.RangeMaxOccurrences);

            // This occurs quite often, so do not serialize if  default value
            if (this.Variances.Count > 0)
                Utils.SerializeProperty(info, "Variances", this.Variances);

            // The base class data is written after this class's entries.
            base.GetObjectDataHelper(info, context);
        }

            #endregion //GetObjectData(ISerializable)

            #region InitAppointment
        
        /// <summary>
        /// Initializes the owner appointment
        /// </summary>
        /// <param name="appointment"></param>
        internal void InitAppointment(Appointment appointment)
        {
            // Unlike InitializeFromAppointment, this sets the root with no check for an existing
            // root and no alignment of times.
            this.rootAppointment = appointment;
        }

            #endregion //InitAppointment	

            #region ConvertDeserializedDates

        /// <summary>
        /// Converts the deserizlied dates
        /// </summary>
        internal override void ConvertDeserializedDates()
        {
            // Only a start time that was actually set is converted. The flag is cleared so that a
            // second call does not shift the time again.
            if (this.deserializeDatesAsUniversalTime)
            {
                if (this.ShouldSerializeOccurrenceStartTime())
                    this.occurrenceStartTime = this.occurrenceStartTime.ToLocalTime();
                
                this.deserializeDatesAsUniversalTime = false;
            }
        }
            #endregion //ConvertDeserializedDates	

			#region Save

		/// <summary>
		/// Saves the recurrence to the specified stream
		/// </summary>
		/// <param name="stream">The destination stream.</param>
		/// <param name="serializeDatesAsUniversalTime">A flag indicating whether the DateTime values should be serialized as UniversalTime</param>
        internal void Save(Stream stream, bool serializeDatesAsUniversalTime)
        {
            // Save to a stream using BinaryFormatter.
            BinaryFormatter formatter = new BinaryFormatter(null,
                new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));

            // specify simple formater since we do not require type info or
            // any sorrogates for type info
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            formatter.Serialize(stream, this);
        }
		#endregion // Save

		#region Save (byte[])
		/// <summary>
		/// Serializes this object into a series of bytes.
		/// </summary>
		/// <returns>The serialized instance as an array of bytes</returns>
		/// <seealso cref="AppointmentRecurrence.FromBytes"/>
		public byte[] Save()
		{
			return this.Save(false);
		}

		/// <summary>
		/// Serializes this object into a series of bytes.
		/// </summary>
        /// <param name="serializeDatesAsUniversalTime">A flag indicating whether the DateTime information should be serialized as UniversalTime data.</param>
		/// <returns>The serialized instance as an array of bytes</returns>
		/// <seealso cref="AppointmentRecurrence.FromBytes"/>
		public byte[] Save(bool serializeDatesAsUniversalTime)
        {
            byte[] retVal = null;

            using (MemoryStream stream = new MemoryStream())
            {
                this.Save(stream, serializeDatesAsUniversalTime);
                retVal = stream.ToArray();
            }

            return retVal;
        }

		#endregion //Save (byte[])

            #region FromBytes
        
        /// <summary>
        /// Deserializes the serialized data.
        /// </summary>
        /// <param name="bytes">The serialized instance</param>
        /// <returns>An AppointmentRecurrence - may be not a pattern.</returns>
		public static AppointmentRecurrence FromBytes( byte[] bytes )
        {
            return FromBytes(bytes, null);
        }



        internal static AppointmentRecurrence FromBytes(byte[] bytes, Binder binder)
        {
            // A null or empty array throws instead of reaching the formatter.
            if (bytes == null || bytes.Length == 0)
                throw new Exception(SR.GetString("AppointmentRecurrence_Exception_CannotDeserializeEmptyByteArray"));

            AppointmentRecurrence result = null;

            using (MemoryStream stream = new MemoryStream(bytes))
            {
                result = FromBinary(stream, binder);
            }

            return result;
        }


        internal static AppointmentRecurrence FromBinary(Stream stream, Binder binder)
        {
            BinaryFormatter formatter = new BinaryFormatter();

            // specify simple formater since we do not require type info or
            // any sorrogates for type info
            formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
            // When no binder is given, a new Binder is used.
            formatter.Binder = binder != null ? binder : new Binder();
            // Data holding some other type gives null rather than throwing.
            return formatter.Deserialize(stream) as AppointmentRecurrence;
        }

            #endregion //FromBytes	

		#endregion //Public/Protected Methods	
    
		#endregion // Methods

		#region Overrides


		internal override UltraCalendarInfo CalendarInfoForAppointments
		{
			get { return this.CalendarInfo; }
		}
		/// <summary>
		/// Returns null when no variance is stored for the date.
		/// </summary>
		internal override Appointment GetVariance(DateTime occurrenceDate)
		{
			if (!this.HasVariance(occurrenceDate))
				return null;

			return this.Variances[occurrenceDate];
		}




		internal override bool SupportsAppointments
		{
			get { return true; }
		}


        #region GetNextOccurrence
        /// <summary>
        /// Returns the start DateTime of the next occurrence of the event (recurring or one-time).
        /// </summary>
        /// <param name="startDateTime">Start DateTime to begin searching.</param>
        /// <returns>DateTime representing the start of the next occurrence of the event. 
        /// Returns null if there are no occurrences after the specified date.</returns>
        public override DateTime? GetDateOfNextOccurrence(DateTime startDateTime)
        {
            DateTime? retValue = null;

            // Get the next Appointment, if any after the specified date
            ArrayList list = new ArrayList(1);
            // The search stops at the resolved end, which is DateTime.MaxValue for an endless
            // pattern.
            DateTime rangeEnd = this.RangeEndDateResolved;
            this.GenerateOccurrences(list, startDateTime, rangeEnd, RecurrenceEngineTaskType.GetNextOccurrence);

            // The engine may return an Appointment or a bare DateTime. Any other result, or no
            // result, gives null.
            if (list.Count == 1)
            {
                if (list[0] is Appointment)
                    retValue = ((Appointment)list[0]).StartDateTime;
                else if ( list[0] is DateTime )
                    retValue = ((DateTime)list[0]);
            }

            // A result earlier than the requested start is discarded.
            if (retValue.HasValue && retValue.Value < startDateTime)
                retValue = null;

            return retValue;
        }
        #endregion //GetNextOccurrence

        #region GetAppointmentsInRange
        /// <summary>
        /// Returns appointments in the specified date range.
        /// </summary>
        /// <param name="rangeStart">Start DateTime.</param>
        /// <param name="rangeEnd">End DateTime</param>
        /// <returns>ReadOnlyAppointmentsCollection with AppointmentRecurrences in the specified time range</returns>
        public ReadOnlyAppointmentsCollection GetAppointmentsInRange(DateTime rangeStart, DateTime rangeEnd)
        {
            ArrayList list = new ArrayList();
            // Uses the overload that does not calculate the end date first. Entries that are not
            // appointments are skipped.
            this.AddAppointmentsForDateRange(list, rangeStart, rangeEnd, RecurrenceEngineTaskType.PopulateList);
            ReadOnlyAppointmentsCollection apps = new ReadOnlyAppointmentsCollection();
            for (int i = 0, count = list.Count; i < count; i++)
            {
                Appointment a = list[i] as Appointment;
                if (a != null)
                    apps.InternalList.Add(a);
            }
            return apps;
        }
        #endregion //GetAppointmentsInRange

        #region GetVariances
        /// <summary>
        /// Returns null, not an empty list, when nothing matches. The loop relies on the variances
        /// being in ascending start-date order.
        /// </summary>
        internal override List<Appointment> GetVariances(DateTime occurrenceDate)
        {
            if(null == this.variances || 0 == this.variances.Count)
                return null;
            List<Appointment> retVal = null;

            DateTime dsRecurrenceDate = occurrenceDate.Date;    //Discard time and time zone info.

            for (int i = 0, count = this.variances.Count; i < count; i++)
            {
                Appointment variance = this.variances[i];

                DateTime varianceStartDate = variance.StartDateTime.Date;   //Discard time and time zone info.

                // We know that the collection is sorted in ascending order by varianceStartDate. 
                // So if we find that varianceStartDate is greater than dsRecurrenceDate, we don't need 
                // to go any further.
                if (varianceStartDate < dsRecurrenceDate)
                    continue;

                if (varianceStartDate > dsRecurrenceDate)
                    break;

                // Once we are here we know that varianceStartDate and dsRecurrenceDate are the same.
                Debug.Assert(variance.StartDateTime.Date.Equals(dsRecurrenceDate), "The dates don't match! Expected (" + dsRecurrenceDate + "). Actual (" + variance.StartDateTime.Date + ").");

                if (null == retVal)
                    retVal = new List<Appointment>();

                retVal.Add(variance);
            }

            return retVal;
        }
        #endregion GetVariances

		#endregion // Overrides
    }
}
