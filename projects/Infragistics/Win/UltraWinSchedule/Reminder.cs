using System;
using System.Globalization;
using System.Security.Permissions;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
	/// Appointment Reminder
	/// </summary>
	[Serializable][TypeConverter(typeof(Reminder.ReminderTypeConverter))]
	public class Reminder : Shared.SubObjectBase, ISerializable
	{
		#region Private Members

		internal const string dialogTextDefault = "";
		private Appointment owningAppointment;

		internal const int displayIntervalDefault = 15;
		private DisplayIntervalUnits displayIntervalUnits;
		internal const DisplayIntervalUnits displayIntervalUnitsDefault = DisplayIntervalUnits.Minutes;

		internal const bool enabledDefault = false;
		private bool enabled;

        private const SnoozeIntervalUnits snoozeIntervalUnitsDefault = SnoozeIntervalUnits.Minutes;
		private SnoozeIntervalUnits snoozeIntervalUnits;
		private const int snoozeIntervalDefault = 5;
		private const bool snoozedDefault = false;
		private bool snoozed;

		private const int intervalMinValue = 0;

		private string dialogText = "";
		private int displayInterval = Reminder.displayIntervalDefault;
		private int snoozeInterval = Reminder.snoozeIntervalDefault;
		private DateTime snoozeTime = DateTime.MaxValue;

		#endregion Private Members

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public Reminder()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owningAppointment"></param>
		internal Reminder( Appointment owningAppointment )
		{
			this.owningAppointment = owningAppointment;
			this.Reset( false );
		}

		#endregion Constructor

		#region Public Methods

		/// <summary>
		/// Resets a Reminder to its default state.
		/// </summary>
		public void Reset( bool resetDataBoundFields )
		{
			// Variance creation is suspended so that resetting a recurring occurrence does not
			// produce a variance. The finally block resumes it even if a reset throws.
			try
			{
				if ( this.owningAppointment != null )
				{
					this.owningAppointment.SuspendVarianceCreation( );
				}

				this.ResetDialogText( );

				bool resetDisplayInterval = true;
				bool resetDisplayIntervalUnits = true;
				bool resetEnabled = true;
				// When bound fields are kept, the values that come from the data source survive
				// the reset. Only unbound interval, units and enabled values return to their
				// defaults.
				if ( !resetDataBoundFields )
				{
					Appointment owningAppointment = this.owningAppointment;
					if ( owningAppointment != null && ! owningAppointment.Disposed && owningAppointment.CalendarInfo != null && owningAppointment.BindingListObject != null )
					{
						PropertyDescriptor[ ] propDescs = owningAppointment.CalendarInfo.DataBindingsForAppointments.PropertyDescriptors;
						if ( propDescs[ (int) AppointmentsDataBindingPropertyId.ReminderIntervalMember ] != null )
							resetDisplayInterval = false;
						if ( propDescs[ (int) AppointmentsDataBindingPropertyId.ReminderUnitsMember ] != null )
							resetDisplayIntervalUnits = false;
						if ( propDescs[ (int) AppointmentsDataBindingPropertyId.ReminderEnabledMember ] != null )
							resetEnabled = false;
					}
				}

				if ( resetDisplayInterval )
					this.ResetDisplayInterval( );
				if ( resetDisplayIntervalUnits )
					this.ResetDisplayIntervalUnits( );
				if ( resetEnabled )
					this.ResetEnabled( );

				// Snooze state is never data bound, so it is always reset.
				this.ResetSnoozed( );
				this.ResetSnoozeInterval( );
				this.ResetSnoozeIntervalUnits( );
				this.ResetSnoozeTime( );
			}
			finally
			{
				if ( this.owningAppointment != null )
				{
					this.owningAppointment.ResumeVarianceCreation( );
				}
			}
		}

		/// <summary>
		/// Determines if this reminder is equal to or different from its default value and should be serialized.
		/// </summary>
		/// <returns>Whether the object should be serialized</returns>
		public bool ShouldSerialize( )
		{
			// Snooze state is not part of this check.
			return this.ShouldSerializeDialogText( ) ||
				this.ShouldSerializeDisplayInterval( ) ||
				this.ShouldSerializeDisplayIntervalUnits( ) ||
				this.ShouldSerializeEnabled( ) ||
				this.ShouldSerializeTag( );
		}

		#region Serialization Members

		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		protected Reminder( SerializationInfo info, StreamingContext context )
		{
			// No owner is attached yet, so this puts every field at its default. Entries missing
			// from the stream then keep those defaults, which matches GetObjectData writing only
			// non-default values.
			this.Reset( true );

			foreach ( SerializationEntry entry in info )
			{
				// Unknown entry names are ignored.
				switch ( entry.Name )
				{
					case "DialogText":
					{
						this.dialogText = (string) Utils.DeserializeProperty( entry, typeof( string ), this.dialogText );
						break;
					}
					case "DisplayInterval":
					{
						this.displayInterval = (int) Utils.DeserializeProperty( entry, typeof( int ), this.displayInterval );
						break;
					}
					case "DisplayIntervalUnits":
					{
						this.displayIntervalUnits = (DisplayIntervalUnits) Utils.DeserializeProperty( entry, typeof( DisplayIntervalUnits ), this.displayIntervalUnits );
						break;
					}
					case "Enabled":
					{
						this.enabled = (bool) Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					}
					case "SnoozeInterval":
					{
						this.snoozeInterval = (int) Utils.DeserializeProperty( entry, typeof( int ), this.snoozeInterval );
						break;
					}
					case "SnoozeIntervalUnits":
					{
						this.snoozeIntervalUnits = (SnoozeIntervalUnits) Utils.DeserializeProperty( entry, typeof( SnoozeIntervalUnits ), this.snoozeIntervalUnits );
						break;
					}
					case "SnoozeTime":
					{
                        this.snoozeTime = (DateTime)Utils.DeserializeProperty(entry, typeof(DateTime), this.snoozeTime);
						// Seconds are stripped to match the minute granularity used by Snooze.
						this.snoozeTime = UltraCalendarInfo.RemoveSeconds( this.snoozeTime );
						break;
					}
					case "Snoozed":
					{
                        this.snoozed = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.snoozed);
						break;
					}
					case "Tag":
					{
						this.DeserializeTag( entry );
						break;
					}
				}
			}
		}

		/// <summary>
		/// Serialization
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter )]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Only non-default values are written. Reading them back relies on the constructor's
			// Reset for everything else.
			if ( this.ShouldSerializeDialogText( ) )
				Utils.SerializeProperty( info, "DialogText", this.dialogText );
			if ( this.ShouldSerializeDisplayInterval( ) )
				Utils.SerializeProperty( info, "DisplayInterval", this.displayInterval );
			if ( this.ShouldSerializeDisplayIntervalUnits( ) )
				Utils.SerializeProperty( info, "DisplayIntervalUnits", this.displayIntervalUnits );
			if ( this.ShouldSerializeEnabled( ) )
				Utils.SerializeProperty( info, "Enabled", this.enabled );
			if ( this.ShouldSerializeSnoozeInterval( ) )
				Utils.SerializeProperty( info, "SnoozeInterval", this.snoozeInterval );
			if ( this.ShouldSerializeSnoozeIntervalUnits( ) )
				Utils.SerializeProperty( info, "SnoozeIntervalUnits", this.snoozeIntervalUnits );
			if ( this.ShouldSerializeSnoozeTime( ) )
				Utils.SerializeProperty( info, "SnoozeTime", this.snoozeTime );
			if ( this.ShouldSerializeSnoozed( ) )
				Utils.SerializeProperty( info, "Snoozed", this.snoozed );
			this.SerializeTag( info );
		}

		#endregion Serialization Members

		internal void InitAppointment( Appointment appointment )
		{
			this.owningAppointment = appointment;
		}

		#endregion Public Methods

		#region Public Properties


		#region Owner

		/// <summary>
		/// Appointment that owns this Reminder.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Appointment Owner
		{
			get
			{
				return this.owningAppointment;
			}
		}

		#endregion Owner

		#region DialogText

		/// <summary>
		/// Gets or sets the string displayed in the bottom half of the top line of the Popup Reminder dialog.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string DialogText
		{
			get
			{
				return this.dialogText;
			}
			set
			{
				if ( value != this.dialogText )
				{
					this.dialogText = value;
					this.NotifyPropChange( PropertyIds.DialogText );
				}
			}
		}

		/// <summary>
		/// Determines if DialogText is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the DialogText property should be serialized</returns>
		protected bool ShouldSerializeDialogText( )
		{
			return "" != this.dialogText;
		}

		/// <summary>
		/// Resets the DialogText to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDialogText( )
		{
			this.DialogText = Reminder.dialogTextDefault;
		}

		#endregion DialogText
		
		#region DisplayInterval

		/// <summary>
		/// Gets or sets the number of DisplayIntervalUnits before ReminderDateTime that the reminder will appear.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int DisplayInterval
		{
			get
			{
				if ( null == this.owningAppointment )
					return this.displayInterval;

				// See if this property is data bound.
				object bindingValue;
				// A dirty flag means the data source holds a newer value than the cached field. It
				// is read once and the flag is cleared, so later reads use the cache until the
				// source changes again.
				if ( null != this.owningAppointment && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_DisplayInterval ) && this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, typeof( int ), out bindingValue, true ) )
				{
					this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_DisplayInterval );
					this.displayInterval = (int) bindingValue;
				}

				// First case handles new style recurring appointment (when variance is in hany).
				Appointment owningAppointment = this.owningAppointment;
				// For an appointment that is not part of a recurring series, or once the
				// appointment is disposed, the local field is the answer.
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.displayInterval;
				
				Appointment variance = owningAppointment.Variance;
				// An occurrence takes its own value only after a variance has marked this property
				// dirty. Otherwise it inherits from the root. If the root has 30 and no variance
				// overrides it, the occurrence reports 30.
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Reminder_DisplayInterval ) )
					return variance != owningAppointment ? variance.Reminder.DisplayInterval : this.displayInterval;
				
				return owningAppointment.RecurringAppointmentRoot.Reminder.DisplayInterval;
			}
			set
			{
				// The comparison is against the effective value, which may be inherited from the
				// root. Setting an occurrence to the root's value therefore creates no variance.
				if ( value != this.DisplayInterval )
				{
					// Zero is allowed; only negative intervals are rejected.
					if ( value < Reminder.intervalMinValue )
						throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LER_Exception_367", Reminder.intervalMinValue ) );
					if ( null == this.owningAppointment )
					{
						this.displayInterval = value;
						this.NotifyPropChange( PropertyIds.DisplayInterval );
						return;
					}
					
					bool notifyPropChange = true;

					Appointment owningAppointment = this.owningAppointment;
					// The root and non-recurring appointments store the value themselves and push
					// it to the bound field, if there is one.
					if ( owningAppointment.IsRecurringAppointmentRoot // for new-style recurring appointments that is first occurrence of recurring pattern, let the reminder be as it was defined
						|| null == owningAppointment.RecurringAppointmentRoot )
					{
						this.displayInterval = value;
						owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, value, AppointmentPropIds.Reminder_DisplayInterval );
					}
					else
					{
						// An occurrence needs a variance to hold its own value. The dirty flag is
						// what makes the getter prefer that variance over the root.
						owningAppointment.MakeVarianceHelper( );
						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Reminder_DisplayInterval );

						Appointment variance = owningAppointment.Variance;
						if ( null != variance && variance != owningAppointment )
						{
							// The variance's own reminder raises the change notification, so it is
							// suppressed here to avoid raising it twice.
							variance.Reminder.DisplayInterval = value;
							notifyPropChange = false;
						}
						else
						{
							this.displayInterval = value;
							owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, value, AppointmentPropIds.Reminder_DisplayInterval );
						}
					}
					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.DisplayInterval );
				}
			}
		}

		/// <summary>
		/// Determines if DisplayInterval is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the DisplayInterval property should be serialized</returns>
		protected bool ShouldSerializeDisplayInterval( )
		{
			return Reminder.displayIntervalDefault != this.displayInterval;
		}

		/// <summary>
		/// Resets the DisplayInterval to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayInterval( )
		{
			this.DisplayInterval = Reminder.displayIntervalDefault;
		}

		#endregion DisplayInterval
		
		#region DisplayIntervalUnits

		/// <summary>
		/// Gets or sets the unit of time measurement that the reminder uses to determine when the reminder should be displayed.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public DisplayIntervalUnits DisplayIntervalUnits
		{
			get
			{
				if ( null == this.owningAppointment )
					return this.displayIntervalUnits;

				// See if this property is data bound.
				object bindingValue;
				// Units arrive from the data source as an int and are cast to the enum.
				if ( null != this.owningAppointment && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_DisplayIntervalUnits ) && this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, typeof( int ), out bindingValue, true ) )
				{
					this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_DisplayIntervalUnits );
					this.displayIntervalUnits = (DisplayIntervalUnits) (int) bindingValue;
				}

				// First case handles new style recurring appointment (when variance is in hany).
				Appointment owningAppointment = this.owningAppointment;
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.displayIntervalUnits;
				
				Appointment variance = owningAppointment.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Reminder_DisplayIntervalUnits ) )
					return variance != owningAppointment ? variance.Reminder.DisplayIntervalUnits : this.displayIntervalUnits;
				
				return owningAppointment.RecurringAppointmentRoot.Reminder.DisplayIntervalUnits;
			}
			set
			{
				if ( value != this.DisplayIntervalUnits )
				{
					if ( null == this.owningAppointment )
					{
						this.displayIntervalUnits = value;
						this.NotifyPropChange( PropertyIds.DisplayIntervalUnits );
						return;
					}

					bool notifyPropChange = true;

					Appointment owningAppointment = this.owningAppointment;
					// The same root, variance and data-binding rules apply as for DisplayInterval.
					if ( owningAppointment.IsRecurringAppointmentRoot // for new-style recurring appointments that is first occurrence of recurring pattern, let the reminder be as it was defined
						|| null == owningAppointment.RecurringAppointmentRoot )
					{
						this.displayIntervalUnits = value;
						// The data source stores units as an int, not as the enum.
						owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int) value, AppointmentPropIds.Reminder_DisplayIntervalUnits );
					}
					else
					{
						owningAppointment.MakeVarianceHelper( );
						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Reminder_DisplayIntervalUnits );

						Appointment variance = owningAppointment.Variance;
						if ( null != variance && variance != owningAppointment )
						{
							variance.Reminder.DisplayIntervalUnits = value;
							notifyPropChange = false;
						}
						else
						{
							this.displayIntervalUnits = value;
							owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int) value, AppointmentPropIds.Reminder_DisplayIntervalUnits );
						}
					}
					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.DisplayIntervalUnits );
				}
			}
		}


		/// <summary>
		/// Determines if DisplayIntervalUnits is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the DisplayIntervalUnits property should be serialized</returns>
		protected bool ShouldSerializeDisplayIntervalUnits( )
		{
			return Reminder.displayIntervalUnitsDefault != this.displayIntervalUnits;
		}

		/// <summary>
		/// Resets the DisplayIntervalUnits to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayIntervalUnits( )
		{
			this.DisplayIntervalUnits = Reminder.displayIntervalUnitsDefault;
		}

		#endregion DisplayIntervalUnits
		
		#region Enabled

		/// <summary>
		/// Gets or sets whether this reminder is enabled.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool Enabled
		{
			get
			{
				if ( null == this.owningAppointment )
					return this.enabled;

				// See if this property is data bound.
				object bindingValue;
				if ( null != this.owningAppointment && this.owningAppointment.IsBoundPropertyValueDirty( AppointmentPropIds.Reminder_Enabled ) && this.owningAppointment.BoundPropertyGet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, typeof( bool ), out bindingValue, true ) )
				{
					this.owningAppointment.UndirtyBoundPropertyValue( AppointmentPropIds.Reminder_Enabled );
					this.enabled = (bool) bindingValue;
				}

				// First case handles new style recurring appointment (when variance is in hany).
				Appointment owningAppointment = this.owningAppointment;
				if ( null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
					return this.enabled;
				
				Appointment variance = owningAppointment.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Reminder_Enabled ) )
					return variance != owningAppointment ? variance.Reminder.Enabled : this.enabled;
				
				return owningAppointment.RecurringAppointmentRoot.Reminder.Enabled;
			}
			set
			{
				if ( value != this.Enabled )
				{
					if ( null == this.owningAppointment )
					{
						this.enabled = value;
						this.NotifyPropChange( PropertyIds.Enabled );
						return;
					}

					bool notifyPropChange = true;

					Appointment owningAppointment = this.owningAppointment;
					// The same root, variance and data-binding rules apply as for DisplayInterval.
					if ( owningAppointment.IsRecurringAppointmentRoot // for new-style recurring appointments that is first occurrence of recurring pattern, let the reminder be as it was defined
						|| null == owningAppointment.RecurringAppointmentRoot )
					{
						this.enabled = value;
						this.owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, value, AppointmentPropIds.Reminder_Enabled );
					}
					else
					{
						owningAppointment.MakeVarianceHelper( );
						owningAppointment.DirtyPropertyValue( AppointmentPropIds.Reminder_Enabled );

						Appointment variance = owningAppointment.Variance;
						if ( null != variance && variance != owningAppointment )
						{
							variance.Reminder.Enabled = value;
							notifyPropChange = false;
						}
						else
						{
							this.enabled = value;
							this.owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, value, AppointmentPropIds.Reminder_Enabled );
						}
					}
					if ( notifyPropChange )
						this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Determines if Enabled is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the Enabled property should be serialized</returns>
		protected bool ShouldSerializeEnabled( )
		{
			return this.Enabled;
		}

		/// <summary>
		/// Resets the Enabled to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled( )
		{
			this.Enabled = Reminder.enabledDefault;
		}

		#endregion Enabled

		#region Snooze

		/// <summary>
		/// Changes the date and time for the next Appointment reminder and snoozes the reminder. 
		/// </summary>
		/// <param name="interval">An absolute time interval and DisplayIntervalUnits of measurement for triggering this reminder</param>
		/// <param name="intervalUnits">The unit of measurement for the supplied Reminder.DisplayInterval</param>
		public void Snooze( SnoozeIntervalUnits intervalUnits, int interval )
		{
			// Zero is allowed; only negative intervals are rejected.
			if ( interval < Reminder.intervalMinValue )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LER_Exception_369" ), interval, Shared.SR.GetString( "LE_V2_Exception_127", Reminder.intervalMinValue ) );

            // Snooze times are kept to the whole minute, the same way the deserialization
            // constructor strips seconds. Snoozing at 9:47:38 stores 9:47:00.
            SnoozeInfo snoozeInfo = new SnoozeInfo( true, interval, intervalUnits, UltraCalendarInfo.RemoveSeconds( DateTime.Now ) );

            // SnoozeMethod writes all four snooze fields in one call, so there is a single
            // variance update, a single data source push and a single notification, not four.
            this.SnoozePropertySetHelper(Reminder.SnoozePropertyId.SnoozeMethod, snoozeInfo, true) ;
		}

		/// <summary>
		/// Reads the value this reminder stores, but hands off to the variance or the series root
		/// in the same way as DisplayInterval. All snooze fields share the single
		/// Reminder_SnoozeInfo dirty flag.
		/// </summary>
		internal object SnoozePropertyGetHelper( Reminder.SnoozePropertyId propertyId )
		{
			object bv = null;

			switch ( propertyId )
			{
				case Reminder.SnoozePropertyId.Snoozed:
					bv = this.snoozed;
					break;
				case Reminder.SnoozePropertyId.SnoozeInterval:
					bv = this.snoozeInterval;
					break;
				case Reminder.SnoozePropertyId.SnoozeIntervalUnits:
					bv = this.snoozeIntervalUnits;
					break;
				case Reminder.SnoozePropertyId.SnoozeTime:
					bv = this.snoozeTime;
					break;
			}

			Appointment owningAppointment = this.owningAppointment;
			if ( null == owningAppointment || null == owningAppointment.RecurringAppointmentRoot || owningAppointment.Disposed )
				return bv;

			Appointment variance = owningAppointment.Variance;
			if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Reminder_SnoozeInfo ) )
				return variance != owningAppointment ? variance.Reminder.SnoozePropertyGetHelper( propertyId ) : bv;
			
			return owningAppointment.RecurringAppointmentRoot.Reminder.SnoozePropertyGetHelper( propertyId );
		}

		internal void SnoozePropertySetHelper( Reminder.SnoozePropertyId propertyId, object value, bool notify )
		{
			// SnoozeMethod carries a composite value and is always applied. Single properties
			// return early when they are unchanged.
			if ( propertyId != Reminder.SnoozePropertyId.SnoozeMethod )
			{
				object curValue = this.SnoozePropertyGetHelper( propertyId );

				if ( object.Equals( value, curValue ) )
					return;
			}

			bool firstOccurrence = null != this.owningAppointment && this.owningAppointment.IsRecurringAppointmentRoot;
			bool needVariance = null == this.owningAppointment ? false
				: ! firstOccurrence && null != this.owningAppointment.RecurringAppointmentRoot;

			// Only a non-root occurrence of a series needs a variance. The root and standalone
			// appointments are changed in place.
			if ( needVariance ) 
				this.owningAppointment.MakeVarianceHelper( );

			Appointment variance = needVariance ? this.owningAppointment.Variance : null;
			Appointment owningAppointment = null != variance ? variance : this.owningAppointment;

			Reminder reminder = null != variance ? variance.Reminder : this;

			switch ( propertyId )
			{
				case Reminder.SnoozePropertyId.Snoozed:
					reminder.snoozed = (bool)value;
					break;
				case Reminder.SnoozePropertyId.SnoozeInterval:
					reminder.snoozeInterval = (int)value;
					break;
				case Reminder.SnoozePropertyId.SnoozeIntervalUnits:
					reminder.snoozeIntervalUnits = (SnoozeIntervalUnits)value;
					break;
				case Reminder.SnoozePropertyId.SnoozeTime:
					reminder.snoozeTime = (DateTime)value;
					break;
				case Reminder.SnoozePropertyId.SnoozeMethod:
				{
					SnoozeInfo snoozeInfo2 = (SnoozeInfo)value;
					reminder.snoozed = snoozeInfo2.snoozed;
					reminder.snoozeInterval = snoozeInfo2.snoozeInterval;
					reminder.snoozeIntervalUnits = snoozeInfo2.snoozeIntervalUnits;
					reminder.snoozeTime = snoozeInfo2.snoozeTime;
					break;
				}
			}

			// The shared flag makes SnoozePropertyGetHelper read the snooze fields from the
			// variance from now on.
			if ( needVariance )
				owningAppointment.DirtyPropertyValue( AppointmentPropIds.Reminder_SnoozeInfo );

			// Snooze fields have no individual bindings, so the whole bound row is refreshed
			// instead.
			if ( null != owningAppointment && null != owningAppointment.BindingListObject )
				owningAppointment.BoundPropertySet( AppointmentsDataBindingPropertyId.AllPropertiesMember, null, AppointmentPropIds.None, true );

			if ( notify )
				this.NotifyPropChange( FromSnoozePropertyId( propertyId ) );
		}

		#region Snoozed
		
		/// <summary>
		/// Gets or sets whether the reminder is snoozed.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool Snoozed
		{
			get 
			{
				return (bool)this.SnoozePropertyGetHelper( Reminder.SnoozePropertyId.Snoozed );
			}
			set 
			{
				this.SnoozePropertySetHelper( Reminder.SnoozePropertyId.Snoozed, value, true );
			}
		}

		#endregion Snoozed

		#region SnoozeInterval

		/// <summary>
		/// Gets or sets the length of the time that the reminder will be snoozed.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int SnoozeInterval
		{
			get 
			{
				return (int)this.SnoozePropertyGetHelper( Reminder.SnoozePropertyId.SnoozeInterval );
			}
			set 
			{
				this.SnoozePropertySetHelper( Reminder.SnoozePropertyId.SnoozeInterval, value, true );
			}
		}

		#endregion SnoozeInterval

		#region SnoozeIntervalUnits

		/// <summary>
		/// Gets or sets the units in which SnoozeInterval is measured.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public SnoozeIntervalUnits SnoozeIntervalUnits
		{
			get 
			{
				return (SnoozeIntervalUnits)this.SnoozePropertyGetHelper( Reminder.SnoozePropertyId.SnoozeIntervalUnits );
			}
			set 
			{
				this.SnoozePropertySetHelper( Reminder.SnoozePropertyId.SnoozeIntervalUnits, value, true );
			}
		}

		#endregion SnoozeIntervalUnits

		#region SnoozeTime

		/// <summary>
		/// Gets or sets the date and time of the last snooze.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.DateTime SnoozeTime
		{
			get
			{
				return (DateTime)this.SnoozePropertyGetHelper( Reminder.SnoozePropertyId.SnoozeTime );
			}
			set	
			{
				this.SnoozePropertySetHelper( Reminder.SnoozePropertyId.SnoozeTime, value, true );
			}
		}

		#endregion SnoozeTime

		#region ShouldSerializeSnoozed

		/// <summary>
		/// Determines if Snoozed is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the Snoozed property should be serialized</returns>
		protected bool ShouldSerializeSnoozed( )
		{
			return Reminder.snoozedDefault != this.snoozed;
		}

		#endregion ShouldSerializeSnoozed

		#region ResetSnoozed

		/// <summary>
		/// Resets the Snoozed to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSnoozed( )
		{
			this.Snoozed = Reminder.snoozedDefault;
		}

		#endregion ResetSnoozed

		#region ShouldSerializeSnoozeIntervalUnits
		
		/// <summary>
		/// Determines if SnoozeIntervalUnits is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the SnoozeIntervalUnits property should be serialized</returns>
		protected bool ShouldSerializeSnoozeIntervalUnits( )
		{
			return Reminder.snoozeIntervalUnitsDefault != this.snoozeIntervalUnits;
		}

		#endregion ShouldSerializeSnoozeIntervalUnits

		#region ResetSnoozeIntervalUnits

		/// <summary>
		/// Resets the SnoozeIntervalUnits to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSnoozeIntervalUnits( )
		{
			this.SnoozeIntervalUnits = Reminder.snoozeIntervalUnitsDefault;
		}

		#endregion ResetSnoozeIntervalUnits

		#region ShouldSerializeSnoozeInterval
		
		/// <summary>
		/// Determines if SnoozeInterval is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the SnoozeInterval property should be serialized</returns>
		protected bool ShouldSerializeSnoozeInterval( )
		{
			return Reminder.snoozeIntervalDefault != this.snoozeInterval;
		}

		#endregion ShouldSerializeSnoozeInterval

		#region ResetSnoozeInterval

		/// <summary>
		/// Resets the SnoozeInterval to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSnoozeInterval( )
		{
			this.SnoozeInterval = Reminder.snoozeIntervalDefault;
		}

		#endregion ResetSnoozeInterval

		#region ShouldSerializeSnoozeTime
		
		/// <summary>
		/// Determines if SnoozeTime is equal to or different from its default value and should be serialized
		/// </summary>
		/// <returns>Whether the SnoozeTime property should be serialized</returns>
		protected bool ShouldSerializeSnoozeTime( )
		{
			// DateTime.MaxValue marks "never snoozed" and is the default that is not serialized.
			return this.snoozeTime != DateTime.MaxValue;
		}

		#endregion ShouldSerializeSnoozeTime

		#region ResetSnoozeTime

		/// <summary>
		/// Resets the SnoozeTime to its default state
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSnoozeTime( )
		{
			// DateTime.MaxValue is the "never snoozed" value.
			this.SnoozeTime = DateTime.MaxValue;
		}

		#endregion ResetSnoozeTime

		#region ReminderDateTime

		internal DateTime ReminderDate
		{
			get
			{
				// The start is both the base for the display interval and for the "Before" snooze
				// units, and the fallback result. This getter assumes an owning appointment; a
				// detached reminder would fail here.
				DateTime nextReminder = this.owningAppointment.StartDateTime;
				try
				{
					DateTime snoozeTime = this.SnoozeTime;

					if ( this.Snoozed )
					{
						long interval = this.SnoozeInterval;

						switch ( this.SnoozeIntervalUnits )
						{
							// The plain units count forward from the last snooze time; the
							// "Before" units count back from the appointment start. With start
							// 10:00, snoozed at 9:47 for 5 Minutes, the result is 9:52. With 5
							// MinutesBefore, it is 9:55.
							case SnoozeIntervalUnits.Days:
								// The interval is added to the SnoozeTime and not the current time.
								return snoozeTime.AddDays( interval );
							case SnoozeIntervalUnits.DaysBefore:
								return nextReminder.AddDays( -interval );
							case SnoozeIntervalUnits.Hours:
								return snoozeTime.AddHours( interval );
							case SnoozeIntervalUnits.HoursBefore:
								return nextReminder.AddHours( -interval );
							case SnoozeIntervalUnits.Minutes:
								return snoozeTime.AddMinutes( interval );
							case SnoozeIntervalUnits.MinutesBefore:
								return nextReminder.AddMinutes( -interval );
							case SnoozeIntervalUnits.Months:
								// Math.Min is there because AddMonths takes an int and the
								// interval was widened to long.
								return snoozeTime.AddMonths( (int) Math.Min( interval, int.MaxValue ) );
							case SnoozeIntervalUnits.MonthsBefore:
								return nextReminder.AddMonths( -(int) Math.Min( interval, int.MaxValue ) );
						}

						return nextReminder;
					}

					// When not snoozed, the reminder is due DisplayInterval units before the
					// start. With start 10:00 and the default of 15 Minutes, it is 9:45.
					long displayInterval = this.DisplayInterval;

					switch ( this.DisplayIntervalUnits )
					{
						case DisplayIntervalUnits.Days:
							return nextReminder.AddDays( -displayInterval );
						case DisplayIntervalUnits.Hours:
							return nextReminder.AddHours( -displayInterval );
						case DisplayIntervalUnits.Minutes:
							return nextReminder.AddMinutes( -displayInterval );
						case DisplayIntervalUnits.Months:
							return nextReminder.AddMonths( -(int) Math.Min( displayInterval, int.MaxValue ) );
					}

					// Should never get here.
					return nextReminder;
				}
				catch ( Exception )
				{
					// Getting an exception if an overflow was detected.
					return nextReminder;
				}
			}
		}

		#endregion ReminderDateTime

		#endregion Snooze

		#endregion Public Properties

		#region Methods

		/// <summary>
		/// Values are copied through the public getters, so the clone receives the effective
		/// values, including inherited or bound ones, not just the raw fields.
		/// </summary>
		internal Reminder Clone( )
		{
			Reminder r = new Reminder( this.owningAppointment );

			r.dialogText		 = this.DialogText;
			r.displayInterval	 = this.DisplayInterval;
			r.displayIntervalUnits = this.DisplayIntervalUnits;
			r.enabled			 = this.Enabled;
			r.snoozed			 = this.Snoozed;
			r.snoozeInterval	 = this.SnoozeInterval;
			r.snoozeIntervalUnits  = this.SnoozeIntervalUnits;
			r.snoozeTime		 = this.SnoozeTime;

			return r;
		}

		internal static PropertyIds FromSnoozePropertyId( Reminder.SnoozePropertyId value )
		{
			switch ( value )
			{
				// A Snooze call is reported as a Snoozed change, because it sets several fields at
				// once.
				case Reminder.SnoozePropertyId.Snoozed:
				case Reminder.SnoozePropertyId.SnoozeMethod:
					return PropertyIds.Snoozed ;

				case Reminder.SnoozePropertyId.SnoozeInterval:
					return PropertyIds.SnoozeInterval ;

				case Reminder.SnoozePropertyId.SnoozeIntervalUnits:
					return PropertyIds.SnoozeIntervalUnits ;

				case Reminder.SnoozePropertyId.SnoozeTime:
					return PropertyIds.SnoozeTime ; 
			}

			return PropertyIds.None;
		}

		#endregion Methods

		/// <summary>
		/// Returns the reminder date time.
		/// </summary>
		public override string ToString()
		{
			// A disabled reminder has no due time to show, so the base text is returned.
			if ( this.Enabled )
			{
				DateTime reminderDate = this.ReminderDate;
				string reminderDateString = reminderDate.ToShortDateString( );
				string reminderTime = UltraScheduleControlBase.GetFormattedActivityTime( reminderDate );

				return Shared.SR.GetString( "Reminder_ToString_Prefix", reminderDateString, reminderTime );
			}
			else
				return base.ToString( );
		}

		#region SnoozePropertyId enum

		internal enum SnoozePropertyId
		{
			Snoozed,
			SnoozeInterval,
			SnoozeIntervalUnits,
			SnoozeTime,
			SnoozeMethod
		}

		#endregion SnoozePropertyId enum

		/// <summary>
		/// TypeConverter for Reminder
		/// </summary>
		public sealed class ReminderTypeConverter : TypeConverter
		{
			/// <summary>
			/// Returns whether this converter can convert the object to the specified type.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="destinationType">Type</param>
			/// <returns></returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
				
			}
			
			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="culture">CultureInfo</param>
			/// <param name="value">Reminder</param>
			/// <param name="destinationType">Type</param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType) 
			{
				if ( destinationType == null )
					throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_28" ) );

				// Designer code generation emits a parameterless construction; property values are
				// then written through their ShouldSerialize methods.
				if ( destinationType == typeof( InstanceDescriptor ) && value is Reminder )
				{
					ConstructorInfo ci = typeof( Reminder ).GetConstructor( new Type[0] );
					if ( ci != null )
						return new InstanceDescriptor( ci, new object[0], false );
				}				
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		/// <summary>
		/// Bundles the four snooze fields so that SnoozeMethod can pass them as one value.
		/// </summary>
		private struct SnoozeInfo
		{
			public bool snoozed;
			public int snoozeInterval;
			public SnoozeIntervalUnits snoozeIntervalUnits;
			public DateTime snoozeTime;

			public SnoozeInfo( bool snoozed, int snoozeInterval, SnoozeIntervalUnits snoozeIntervalUnits, DateTime snoozeTime )
			{
				this.snoozed = snoozed;
				this.snoozeInterval = snoozeInterval;
				this.snoozeIntervalUnits = snoozeIntervalUnits;
				this.snoozeTime	= snoozeTime;
			}
		}
	}
}
