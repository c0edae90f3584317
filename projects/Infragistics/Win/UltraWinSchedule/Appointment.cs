namespace Infragistics.Win.UltraWinSchedule
{ 
	using System;
	using System.IO;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Design;
	using System.ComponentModel;
	using System.Reflection;
	using System.Security.Permissions;
	using System.ComponentModel.Design.Serialization;
	using System.Windows.Forms;
	using System.Globalization;
	using System.Text;
	using System.Runtime.Serialization;
	using System.Runtime.Serialization.Formatters;
	using System.Runtime.Serialization.Formatters.Binary;
	using System.Runtime.Serialization.Formatters.Soap;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	using Binder = Infragistics.Win.UltraWinSchedule.Serialization.Binder;
	using Utils = Infragistics.Shared.Serialization.Utils;
	using Infragistics.Win;
	using Infragistics.Win.AppStyling;
	 

	/// <summary>
	/// Appointment object.
	/// </summary>
	///
	/// <remarks>
	/// <para class="body">
	/// An Appointment represents a block of time that the schedule controls display. 
	/// An Appointment has a StartDateTime and an EndDateTime, a Subject, and some appearance information.
	/// </para>
	/// </remarks>
	/// 
	/// <seealso cref="Owner"/>
	/// <seealso cref="AppointmentAction"/>
	/// <seealso cref="AppearanceHolder"/>
	[Serializable()]
	[TypeConverter(typeof(AppointmentTypeConverter))]
	public class Appointment : ActivityBase, ISerializable, ISelectableItem, IDeserializationCallback, IEditableActivity, ICloneable, IDataBoundItem, IActivity
	{
		#region AppointmentTypeConverter class

		/// <summary>
		/// Internal type converter class.
		/// </summary>
		public sealed class AppointmentTypeConverter : TypeConverter
		{
			/// <include file='doc/Editors/CommonDoc.xml' path='//TypeConverter[@name="CanConvertTo"]/*'/>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) )
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <include file='doc/Editors/CommonDoc.xml' path='//TypeConverter[@name="ConvertTo"]/*'/>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_28") );

				// Designer code is generated from the (start, end) constructor. Passing false as
				// isComplete leaves the other properties to be written as separate statements.
				if (destinationType == typeof(InstanceDescriptor) && value is Appointment )
				{
					Appointment appointment = (Appointment)value;

					// Look for a public constructor that takes the start and end date times.
					//
					Type type = value.GetType();
					ConstructorInfo ci= type.GetConstructor( new Type[]{ typeof(System.DateTime), typeof(System.DateTime) } );
					// A derived type lacking that constructor falls back to the base conversion.
					if ( ci != null )
						return new InstanceDescriptor(ci, new Object[]{ appointment.startDateTime, appointment.endDateTime }, false);
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
		}
		#endregion //AppointmentTypeConverter class

		#region Appointment Accessiblity Object
		/// <summary>
		/// Accessible object that represents an <b>Appointment</b>.
		/// </summary>
		public class AppointmentAccessibleObject : AccessibleObjectWrapper
		{
			/// <summary>
			/// The index is this item's position among the parent's children, and Navigate uses it
			/// to reach neighbours.
			/// </summary>
			private Control marshallingControl				= null;
			private Appointment appointment					= null;
			private AccessibleObject parent					= null;
			private int index								= -1;

			/// <summary>
			/// Initializes a new instance of the AppointmentAccessibleObject class.
			/// </summary>
			/// <param name="appointment">The appointment represented by this object.</param>
			/// <param name="marshallingControl">The control used for marshalling.</param>
			/// <param name="parent">The parent accessible object.</param>
			/// <param name="index">The index of this object in its parent.</param>
			public AppointmentAccessibleObject( Appointment appointment, Control marshallingControl, AccessibleObject parent, int index ) 
			{
				if ( appointment == null )
					throw new ArgumentNullException("appointment");
				if ( marshallingControl == null )
					throw new ArgumentNullException("marshallingControl"); 
				if ( parent == null )
					throw new ArgumentNullException("parent");

				this.appointment		= appointment;
				this.marshallingControl = marshallingControl;
				this.parent				= parent;
				this.index				= index;
			}

			/// <summary>
			/// Returns the control used for marshalling.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.marshallingControl;
			}

			/// <summary>
			/// Gets or sets the name to be associated with the AccessibleObject.
			/// </summary>
			/// <value>The name of the AccessibleObject.</value>
			public override string Name
			{
				get
				{
					string s = base.Name;
					// An explicitly set name wins; otherwise the subject is read out.
					if ( s != null && s.Length > 0 )
						return s;
					else
						return this.appointment.Subject;
				}
				set
				{
					base.Name = value;
				}

			}

			/// <summary>
			/// Navigates to another object.
			/// </summary>
			/// <param name="navdir">The navigation direction.</param>
			/// <returns>The accessible object in the given direction or null.</returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				switch ( navdir )
				{
					// There is no wrap-around. The first item has no Previous, the last has no
					// Next, and other directions return null.
					case AccessibleNavigation.Previous:
						if ( this.index > 0)
							return this.parent.GetChild(index - 1);
						break;

					case AccessibleNavigation.Next:
						if ( this.index <  this.parent.GetChildCount() - 1)
							return this.parent.GetChild(index + 1);
						break;
				}
				return null;
			}

			/// <summary>
			/// Returns the parent of the AccessibleObject.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.parent;
				}
			}

			/// <summary>
			/// Returns the role of the AccessibleObject.
			/// </summary>
			/// <value>The role of the AccessibleObject.</value>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.Text;
				}
			}

			/// <summary>
			/// Returns the state of the AccessibleObject.
			/// </summary>
			/// <value>The state of the AccessibleObject.</value>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates retVal = AccessibleStates.None;
                    // The state is always just Offscreen.
                    retVal |= AccessibleStates.Offscreen;

					return retVal;
				}
			}

			/// <summary>
			/// Gets or sets the value of an accessible object.
			/// </summary>
			/// <value>The value of the AccessibleObject.</value>
			public override string Value
			{
				get
				{
					return this.appointment.Subject;
				}
				set
				{
					this.appointment.Subject = value;
				}
			}

		}

		#endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of an Appointment.
        /// </summary>
        /// 
        /// <param name="startDateTime">The appointment's StartDateTime.</param>
        /// <param name="endDateTime">The appointment's EndDateTime.</param>
        ///
        /// <remarks>
        /// <para class="body">
        /// An exception is thrown if the end date time is before the start date time.
        /// </para>
        /// </remarks>
        /// 
        /// <seealso cref="CalendarInfo"/>
        ///
        /// <example>
        /// <para class="body">Create an appointment and initialize its properties.</para>
        /// <code>
        /// // Create appointment and initialize its properties
        /// Appointment appt = new Appointment( System.DateTime.Today, System.DateTime.Today.AddMinutes(30) );
        /// appt.Subject = "Activity with someone";
        /// calendarInfo.Appointments.Add( appt ); 
        /// </code>
        /// </example>
        public Appointment(System.DateTime startDateTime, System.DateTime endDateTime) 
		{
            // Unlike the internal overloads, this constructor rejects a reversed range instead of
            // adjusting it.
            if (endDateTime < startDateTime)
                throw new System.ArgumentException( SR.GetString("LE_ArgumentException_0") ); 

            // Finalization is only needed while a timer is attached, and CheckTimer re-registers
            // it then.
            GC.SuppressFinalize(this);

		    // Reset applies defaults through the setters first. The given times are then assigned
		    // to the fields directly, bypassing the setters' checks and notifications.
		    this.Reset();

            // Set the StartDateTime and EndDateTime
            this.startDateTime = startDateTime;
            this.endDateTime = endDateTime;
		}

		internal Appointment( UltraCalendarInfo owningCalendarInfo, 
                              System.DateTime startDateTime, System.DateTime endDateTime, string subject)
		{
            GC.SuppressFinalize(this);

			this.Reset();

			// Set the owning calendar info first since some code my rely on this property being set.
			this.owningCalendarInfo = owningCalendarInfo;

			this.startDateTime = startDateTime;

            // A reversed range becomes 30 minutes from the start instead of throwing. A start of
            // 10:00 with an end of 9:00 gives 10:00 to 10:30.
            if ( endDateTime < startDateTime )
                this.endDateTime = startDateTime.AddMinutes(30);
            else
			    this.endDateTime = endDateTime;

			this.subject = subject;
		}

		internal Appointment( UltraCalendarInfo owningCalendarInfo, int listIndex, object listObject )
		{
            GC.SuppressFinalize(this);

			this.Reset();

			// Set the owning calendar info first since some code my rely on this property being set.
			this.owningCalendarInfo = owningCalendarInfo;
			// An appointment created from a data-source row stores only the row and its index.
			// bindingDirtyProps starts as All, so every bound property is read from the row on
			// first access.
			this.bindingListIndex = listIndex;
			this.bindingListObject = listObject;
		}

        #endregion //Constructors

        #region Reset/Serialization

        /// <summary>
        /// Returns appointment property values to their defaults.
        /// </summary>
        ///
        /// <remarks>
        /// <para class="body">
        /// This method returns an Appointment object to its un-initialized state.  
        /// It removes any appearance information set on the appointment as well as any other property settings that are different than their defaults.
        /// </para>
        /// </remarks>
        public void Reset()
	    {
            try
            {
				// Variance creation is suspended so that resetting an occurrence neither makes a
				// variance nor marks properties dirty. It is resumed even if a reset throws.
				this.SuspendVarianceCreation();

				this.ResetAction();
				this.ResetAppearance();
			    // ResetDay and ResetStartDateTime place the start at 9:00 today before
			    // ResetEndDateTime derives the end as start plus 30 minutes. Reordering these
			    // would compute the end from the old start.
			    this.ResetDay();
			    this.ResetStartDateTime();
			    this.ResetEndDateTime();
			    this.ResetAllDayEvent();
			    this.ResetBarColor();
			    this.ResetSubject();
			    this.ResetLocation();
				this.ResetLocked();
				this.ResetVisible();
				this.ResetDescription();
			    this.ResetReminder();
			    // The Recurrence setter throws when the calendar disallows recurring appointments,
			    // so the recurrence is only reset when a calendar exists and allows them.
			    if (this.CalendarInfo != null && this.CalendarInfo.AllowRecurringAppointments)
				    this.ResetRecurrence();
				this.ResetIsRemoved();
            }
            finally
            {
                this.ResumeVarianceCreation();
            }
	    }

		/// <summary>
		/// Returns whether this object should be serialized.
		/// </summary>
		/// <returns>True if this object should be serialized, otherwise false.</returns>
		///
		/// <remarks>
		/// <para class="body">
		/// This method determines if this appointment is set to its default state or if any of the properties are different from their defaults.
		/// If all properties are set to their default values then this method will return false.
		/// </para>
		/// </remarks>
		/// <seealso cref="Appointment.Reset"/>
		public bool ShouldSerialize()
		{
			// Start and end are not part of this test, so an appointment that differs only in its
			// times counts as default.
			return this.ShouldSerializeAction()	|| this.ShouldSerializeAppearance() ||
		           this.ShouldSerializeAllDayEvent() || this.ShouldSerializeBarColor() ||
                   this.ShouldSerializeSubject() || this.ShouldSerializeLocation() || 
				   this.ShouldSerializeTag() || this.ShouldSerializeReminder() ||
				   this.ShouldSerializeLocked() ||this.ShouldSerializeVisible() ||
                   this.ShouldSerializeDescription() || this.ShouldSerializeRecurrence() || 
				   this.ShouldSerializeIsRemoved();
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">The SerializationInfo holding the property values.</param>
		/// <param name="context">The StreamingContext used for streaming.</param>
		protected Appointment(SerializationInfo info, StreamingContext context)
		{
			// Reset first supplies defaults for every entry missing from the stream, since
			// GetObjectData writes most properties only when they differ from default.
			this.Reset();

			// Entry names are matched one by one, and unknown names are skipped.
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "OriginalIndex":
						this.originalIndex = (int)Utils.DeserializeProperty( entry, typeof(int), this.OriginalIndex );
						break;
					case "Action":
						this.action = (AppointmentAction)Utils.DeserializeProperty( entry, typeof(AppointmentAction), this.action);
						if ( action != null )
						{
							this.action.InitCalendarInfo( this.CalendarInfo, this );
							this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						break;
					case "Appearance":
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearanceHolder);
						break;
					case "AllDayEvent":
						this.allDayEvent = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allDayEvent);
						break;
					case "BarColor":
						this.barColor = (System.Drawing.Color)Utils.DeserializeProperty(entry, typeof(System.Drawing.Color), this.barColor);
						break;
					case "Subject":
						this.subject = (string)Utils.DeserializeProperty(entry, typeof(string), this.subject);
						break;
                    case "Location":
                        this.location = (string)Utils.DeserializeProperty(entry, typeof(string), this.location);
                        break;
					case "StartDateTime":
						this.startDateTime = (System.DateTime)Utils.DeserializeProperty(entry, typeof (System.DateTime), this.startDateTime);
						break;
					case "EndDateTime":
						this.endDateTime = (System.DateTime)Utils.DeserializeProperty(entry, typeof (System.DateTime), this.endDateTime);
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
					case "DatesAsUniversalTime":
						this.deserializeDatesAsUniversalTime = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.deserializeDatesAsUniversalTime);
						break; 
					case "Description":
						this.description = (string)Utils.DeserializeProperty(entry, typeof(string), this.description);
						break;
					case "OwnerKey":
						this.ownerKey = (string)Utils.DeserializeProperty(entry, typeof(string), this.ownerKey);
						break;
					case "Reminder":
						this.reminder = (Reminder)Utils.DeserializeProperty(entry, typeof(Reminder), this.reminder);
						if ( this.reminder != null )
						{
							this.reminder.InitAppointment( this );
							this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						break;
					case "Recurrence":
						this.recurrence = (AppointmentRecurrence)Utils.DeserializeProperty(entry, typeof(AppointmentRecurrence), this.recurrence);	

						if ( this.recurrence != null )
						{
							this.recurrence.InitAppointment( this );
							this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						break;
					case "RecurrenceId":
						// Guid.Empty clears HasRecurrenceId through SetRecurrenceId.
						this.SetRecurrenceId( (System.Guid)Utils.DeserializeProperty( entry, typeof(System.Guid), this.recurrenceId ) );
						break;
					case "IsRemoved":
						this.isRemoved = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.isRemoved );
						break;
					case "OriginalStartDateTime":
						// This is read as object because it holds a DateTime, or an "o" string
						// when dates were saved as universal time. An unparsable string leaves the
						// field unchanged.
						object originalStartDateTimeObj = Utils.DeserializeProperty( entry, typeof(object), this.originalStartDateTime);
						if ( originalStartDateTimeObj is System.DateTime )
							this.originalStartDateTime = (System.DateTime)originalStartDateTimeObj;
						else if ( originalStartDateTimeObj is string )
						{
							// When dates are serialized as universal time, the original start date time
							// is stored as a string in the round-trip ("o") format.
							System.DateTime dt = System.DateTime.MinValue;
							if ( System.DateTime.TryParse( originalStartDateTimeObj as string, out dt ) )
								this.originalStartDateTime = dt;
						} else
							this.originalStartDateTime = originalStartDateTimeObj;
						break;
					case "DirtyProps":
						this.dirtyProps = (AppointmentPropIds)Utils.DeserializeProperty( entry, typeof( AppointmentPropIds ), this.dirtyProps );
						break;
					case "DataKey":
						this.dataKey = Utils.DeserializeProperty( entry, typeof( object ), this.dataKey );
						break;
					case "Locked":
						this.locked = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.locked);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.visible);
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// Called to get the object data to be serialized.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			bool serializeDatesAsUniversalTime = false;
			// The Context of the StreamingContext carries the serializeDatesAsUniversalTime flag
			// passed to Save or SaveAsXml.
			if ( null != context.Context && context.Context is bool )
				serializeDatesAsUniversalTime = (bool)context.Context;


			// The flag is written so that loading knows to call ToLocalTime in
			// ConvertDeserializedDates.
			if ( true == serializeDatesAsUniversalTime )
				Utils.SerializeProperty(info, "DatesAsUniversalTime", true);

			if ( this.ShouldSerializeAction() )
				Utils.SerializeProperty( info, "Action", this.action );

			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if ( this.ShouldSerializeAllDayEvent() )
			    Utils.SerializeProperty(info, "AllDayEvent", this.allDayEvent);

			if ( this.ShouldSerializeBarColor() )
			    Utils.SerializeProperty(info, "BarColor", this.barColor);

			if ( this.ShouldSerializeSubject() )
			    Utils.SerializeProperty(info, "Subject", this.subject);

            if (this.ShouldSerializeLocation())
                Utils.SerializeProperty(info, "Location", this.location);

			this.SerializeTag( info );

			if ( this.ShouldSerializeDescription() )
			    Utils.SerializeProperty(info, "Description", this.description);

			// In that mode, start and end are written as round-trip ("o") strings instead of
			// DateTime values.
			if ( true == serializeDatesAsUniversalTime )
				Utils.SerializeProperty(info, "StartDateTime", startDateTime.ToString( "o" ) );
			else
			    Utils.SerializeProperty(info, "StartDateTime", this.startDateTime);

			if ( true == serializeDatesAsUniversalTime )
				Utils.SerializeProperty(info, "EndDateTime", endDateTime.ToString( "o" ) );
			else
			    Utils.SerializeProperty(info, "EndDateTime", this.endDateTime);
			
			string ownerKey = this.OwnerKey;
			if ( null != ownerKey && ownerKey.Length > 0 )
				Utils.SerializeProperty(info, "OwnerKey", ownerKey);

			if ( this.ShouldSerializeReminder() )
				Utils.SerializeProperty(info, "Reminder", this.reminder);

			if ( this.ShouldSerializeRecurrence() )
				Utils.SerializeProperty(info, "Recurrence", this.recurrence);

			// Only occurrences write RecurrenceId, because a root returns null from
			// RecurringAppointmentRoot.
			if ( null != this.RecurringAppointmentRoot )
				Utils.SerializeProperty(info, "RecurrenceId", this.RecurrenceId);

			if ( this.ShouldSerializeIsRemoved() )
				Utils.SerializeProperty( info, "IsRemoved", this.isRemoved );

			if ( this.ShouldSerializeOriginalStartDateTime() )
			{
				if ( true == serializeDatesAsUniversalTime )
					Utils.SerializeProperty( info, "OriginalStartDateTime", ((System.DateTime)this.originalStartDateTime).ToString( "o" ) );
				else
					Utils.SerializeProperty( info, "OriginalStartDateTime", this.originalStartDateTime );
			}

			// DirtyProps, OriginalIndex and DataKey are always written, so a variance keeps its
			// mask of overridden properties.
			Utils.SerializeProperty( info, "DirtyProps", this.dirtyProps );
			Utils.SerializeProperty( info, "OriginalIndex", this.OriginalIndex );
			Utils.SerializeProperty( info, "DataKey", this.dataKey );
			if ( this.ShouldSerializeLocked() )
				Utils.SerializeProperty( info, "Locked", this.locked );
			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );

			// Derived classes append their entries last.
			this.GetObjectData(info, context);
		}

		/// <summary>
		/// Called by the ISerializable implementation so derived classes can add their own data.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		/// <summary>
		/// Called after the appointment has been deserialized so derived classes can do their own processing.
		/// </summary>
		/// <param name="sender">The object that initiated the callback.</param>
		protected virtual void OnDeserialization(object sender)
		{
		}

		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// Objects built by the formatter skip the constructors' SuppressFinalize, so it is
			// done here unless a timer is attached.
			if ( ! this.timerAttached )
				GC.SuppressFinalize( this );

			// Dates are converted before sub-objects are rewired. The recurrence converts its own
			// dates in the same call.
			this.ConvertDeserializedDates();

			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.action )
				this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.reminder )
				this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			if ( null != this.recurrence )
			{
				this.recurrence.InitAppointment( this );
				this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.OnDeserialization( sender );
		}

		internal void ConvertDeserializedDates()
		{
			// The cached day may not match the converted start.
			this.day = null;

			if ( this.deserializeDatesAsUniversalTime )
			{
				this.startDateTime = this.startDateTime.ToLocalTime();
				this.endDateTime = this.endDateTime.ToLocalTime();

				if ( null != this.originalStartDateTime )
					this.originalStartDateTime = ((System.DateTime)this.originalStartDateTime).ToLocalTime();

				// The flag is cleared so that a second call does not shift the dates again.
				this.deserializeDatesAsUniversalTime = false;
			}

			if ( null != this.recurrence )
				this.recurrence.ConvertDeserializedDates();
		}

		#endregion //Reset/Serialization

		#region Save/Load

		/// <summary>
		/// Creates an appointment from a stream holding its binary representation.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		/// <returns>The appointment or null if it could not be read.</returns>
		public static Appointment FromBinary( Stream stream )
		{
			return Appointment.FromBinary( stream, null );
		}

		internal static Appointment FromBinary( Stream stream, Binder binder )
		{
			// The simple assembly format matches types by assembly name without version. Without a
			// binder, a new Binder is used.
			BinaryFormatter formatter = new BinaryFormatter();
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Binder = null != binder ? binder : new Binder();

			// Any failure, including a stream holding a different type, returns null instead of
			// throwing.
			try
			{
				return formatter.Deserialize( stream ) as Appointment;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Creates an appointment from a stream holding its XML (SOAP) representation.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		/// <returns>The appointment or null if it could not be read.</returns>
		public static Appointment FromXML( Stream stream )
		{
			return Appointment.FromXML( stream, null );
		}

		internal static Appointment FromXML( Stream stream, Binder binder )
		{
			SoapFormatter formatter = new SoapFormatter();
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Binder = null != binder ? binder : new Binder();

			try
			{
				return formatter.Deserialize( stream ) as Appointment;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Creates an appointment from its binary representation.
		/// </summary>
		/// <param name="bytes">The bytes returned by <see cref="Save()"/>.</param>
		/// <returns>The appointment or null if it could not be read.</returns>
		public static Appointment FromBytes( byte[] bytes )
		{
			return Appointment.FromBytes( bytes, null );
		}

		internal static Appointment FromBytes( byte[] bytes, Binder binder )
		{
			// The stream is always closed. Bytes produced by Save(bool) are read here.
			MemoryStream stream = new MemoryStream( bytes );
			try
			{
				return Appointment.FromBinary( stream, binder );
			}
			catch
			{
				return null;
			}
			finally
			{
				stream.Close();
			}
		}

		/// <summary>
		/// Saves the appointment in binary form to the stream.
		/// </summary>
		/// <param name="stream">The stream to write to.</param>
		public void Save( Stream stream )
		{
			this.Save( stream, false );
		}

		/// <summary>
		/// Saves the appointment in binary form to the stream.
		/// </summary>
		/// <param name="stream">The stream to write to.</param>
		/// <param name="serializeDatesAsUniversalTime">True to store the dates as universal time.</param>
		public void Save( Stream stream, bool serializeDatesAsUniversalTime )
		{
			// The flag travels to GetObjectData inside the StreamingContext.
			BinaryFormatter formatter = new BinaryFormatter( null, new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Saves the appointment in XML (SOAP) form to the stream.
		/// </summary>
		/// <param name="stream">The stream to write to.</param>
		public void SaveAsXml( Stream stream )
		{
			this.SaveAsXml( stream, false );
		}

		/// <summary>
		/// Saves the appointment in XML (SOAP) form to the stream.
		/// </summary>
		/// <param name="stream">The stream to write to.</param>
		/// <param name="serializeDatesAsUniversalTime">True to store the dates as universal time.</param>
		public void SaveAsXml( Stream stream, bool serializeDatesAsUniversalTime )
		{
			SoapFormatter formatter = new SoapFormatter( null, new StreamingContext( StreamingContextStates.Persistence, serializeDatesAsUniversalTime ) );
			formatter.AssemblyFormat = FormatterAssemblyStyle.Simple;
			formatter.Serialize( stream, this );
		}

		/// <summary>
		/// Returns the binary representation of the appointment.
		/// </summary>
		/// <returns>The bytes or null if the appointment could not be saved.</returns>
		public byte[] Save()
		{
			return this.Save( false );
		}

		/// <summary>
		/// Returns the binary representation of the appointment.
		/// </summary>
		/// <param name="serializeDatesAsUniversalTime">True to store the dates as universal time.</param>
		/// <returns>The bytes or null if the appointment could not be saved.</returns>
		public byte[] Save( bool serializeDatesAsUniversalTime )
		{
			// Any serialization failure returns null instead of throwing.
			MemoryStream stream = new MemoryStream();
			try
			{
				this.Save( stream, serializeDatesAsUniversalTime );
				return stream.ToArray();
			}
			catch
			{
				return null;
			}
			finally
			{
				stream.Close();
			}
		}

		internal int OriginalIndex
		{
			get
			{
				return this.originalIndex;
			}
			set
			{
				this.originalIndex = value;
			}
		}

		#endregion //Save/Load

		#region Internal Methods
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			// Sub-objects are pointed at the new calendar and at this appointment.
			this.owningCalendarInfo = calendarInfo;

			if ( this.recurrence != null )
				this.recurrence.InitAppointment( this );

			// This needs to be done before the owner key is processed.
			//
			if ( owningCalendarInfo != null && this.appearanceHolder != null )
				this.appearanceHolder.Collection = this.CalendarInfo.Appearances;			

			if ( this.action != null )
				this.action.InitCalendarInfo( this.owningCalendarInfo, this );

			if ( this.reminder != null )
				this.reminder.InitAppointment( this );
			
			// Whether a timer is attached depends on having a calendar.
			this.CheckTimer();
		}

		internal bool IsBeingReparented
		{
			get
			{
				return this.isBeingReparented;
			}
			set
			{
				this.isBeingReparented = value;
			}
		}

		internal bool IsBeingRemoved
		{
			get
			{
				return this.isBeingRemoved;
			}
			set
			{
				this.isBeingRemoved = value;
			}
		}

		internal void SetAppearancesCollection( AppearancesCollection newVal )
		{
			// This only acts while the appointment is being reparented.
			if ( ! this.IsBeingReparented || null == this.appearanceHolder )
				return;

			this.appearanceHolder.Collection = newVal;
		}

		internal void ClearCalendarInfo()
		{
			// The calendar is only cleared while the appointment is being reparented.
			if ( ! this.IsBeingReparented )
				return;

			this.day = null;
			this.owningCalendarInfo = null;
		}
		#endregion //Internal Methods

		#region Private Methods

		private System.DateTime SetDefaultAppointmentTime(System.DateTime dateTime)			
		{
			System.DateTime ret = new System.DateTime( dateTime.Year, dateTime.Month, dateTime.Day, 9, 0, 0 );
			return ret;
		}

		#endregion //Private Methods

		#region Public Methods

		/// <summary>
		/// Indicates whether the appointment is selected.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsSelected
		{
			get 
			{
				return null != this.owningCalendarInfo && this.owningCalendarInfo.SelectedAppointments.Exists( this );
			}
		}

		/// <summary>
		/// Moves the appointment by the specified amount of time.
		/// </summary>
		/// <param name="timeChange">The amount of time to move the appointment by.</param>
		public void OffsetStartTime( TimeSpan timeChange )
		{
			System.DateTime newStart = this.StartDateTime;
			System.DateTime newEnd = this.EndDateTime;

			try
			{
				// DateTime.Add throws when the result leaves the DateTime range. The exception is
				// rethrown with a localized message, and both fields stay unchanged.
				newStart = this.startDateTime.Add( timeChange );
				newEnd = this.endDateTime.Add( timeChange );
			}
			catch ( ArgumentException exception )
			{
				throw new System.Exception( SR.GetString("LE_Exception_3"), exception );
			}

			// The cached day is dropped only when the start moves to another date.
			if ( this.startDateTime.Date != newStart.Date )
				this.day = null;

			// The fields are written directly, so the setters' root check and start/end clamping
			// do not apply. Both ends move by the same amount, so their order is kept.
			this.startDateTime = newStart;
			this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, this.startDateTime, AppointmentPropIds.StartDateTime );
			this.endDateTime = newEnd;
			this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, this.endDateTime, AppointmentPropIds.EndDateTime );

			this.CheckTimer();

			// A real move of an occurrence makes it a variance; a zero offset does not.
			if ( timeChange.TotalMinutes != 0 && null != this.RecurringAppointmentRoot )
				this.MakeVarianceHelper();

			base.NotifyPropChange( PropertyIds.StartDate );
		}

		#endregion // Public Methods

		#region Clone

		object IDataBoundItem.CloneItem()
		{
			// Data-bound clones keep the list object and index, while ICloneable copies drop them.
			return this.Clone( true, true );
		}

		object ICloneable.Clone()
		{
			return this.Clone( true, false );
		}

		internal Appointment Clone()
		{
			return this.Clone( true, false );
		}

		internal Appointment Clone( bool copyRecurrenceInfo, bool copyBindingInformation )
		{
			// The public constructor throws if EndDateTime is before StartDateTime.
			Appointment clone = new Appointment( this.StartDateTime, this.EndDateTime );
			clone.InitializeFrom( this, false, copyRecurrenceInfo, copyBindingInformation );
			return clone;
		}

		internal Appointment InternalClone()
		{
			// No recurrence, variance state or binding information is copied. The internal
			// constructor turns a reversed range into 30 minutes.
			Appointment clone = new Appointment( this.owningCalendarInfo, this.StartDateTime, this.EndDateTime, this.Subject );

			if ( null != this.action )
			{
				clone.action = this.Action.Clone();
				clone.action.InitCalendarInfo( this.owningCalendarInfo, clone );
			}

			if ( null != this.reminder )
			{
				clone.reminder = this.Reminder.Clone();
				clone.reminder.InitAppointment( clone );
			}

			if ( null != this.appearanceHolder )
			{
				clone.appearanceHolder = this.appearanceHolder.Clone();
				clone.appearanceHolder.SubObjectPropChanged += clone.SubObjectPropChangeHandler;
			}

			clone.allDayEvent = this.AllDayEvent;
			clone.barColor = this.BarColor;
			clone.subject = this.Subject;
			clone.location = this.Location;
			clone.locked = this.Locked;
			clone.visible = this.Visible;
			clone.description = this.Description;
			clone.tagValue = this.Tag;
			clone.owner = this.Owner;
			clone.ownerKey = this.OwnerKey;

			return clone;
		}

		internal void InitializeFrom( Appointment source, bool afterSerializationCopy, bool copySubObjects, bool copyBindingInformation )
		{
			// After a serialization copy, this appointment keeps its own calendar and binding
			// data.
			if ( ! afterSerializationCopy )
				this.owningCalendarInfo = source.owningCalendarInfo;

			// Handlers on outgoing sub-objects are removed before replacement, so those objects no
			// longer report changes here.
			if ( null != this.appearanceHolder )
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			if ( null == source.appearanceHolder )
			{
				this.appearanceHolder = source.appearanceHolder;
			}
			else
			{
				this.appearanceHolder = source.appearanceHolder.Clone();
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.startDateTime = source.StartDateTime;
			this.endDateTime = source.EndDateTime;

			if ( copySubObjects )
			{
				if ( null != this.reminder )
					this.reminder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				// Make sure the bound reminder values of the source are read before it is cloned.
				//
				bool reminderEnabled = source.Reminder.Enabled;
				int reminderInterval = source.Reminder.DisplayInterval;
				object reminderUnits = source.Reminder.DisplayIntervalUnits;

				// Sub-objects are cloned, never shared, and re-pointed at this appointment.
				// source.Reminder creates a reminder on the source if it has none.
				this.reminder = source.Reminder.Clone();
				this.reminder.InitAppointment( this );
				this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			this.day = source.day;
			this.allDayEvent = source.AllDayEvent;
			this.barColor = source.barColor;
			this.subject = source.Subject;
			this.location = source.location;
			this.description = source.Description;
			this.locked = source.locked;
			this.visible = source.visible;

			if ( copySubObjects )
			{
				if ( null != this.action )
					this.action.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				if ( null == source.action )
				{
					this.action = source.action;
				}
				else
				{
					this.action = source.action.Clone();
					this.action.InitCalendarInfo( this.owningCalendarInfo, this );
					this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			// A root's timer handler and attached flag are not taken over.
			if ( ! source.IsRecurringAppointmentRoot )
			{
				this.timeElapsedEventHandler = source.timeElapsedEventHandler;
				this.timerAttached = source.timerAttached;
			}

			this.apptDialog = source.apptDialog;
			this.reminderDialog = source.reminderDialog;
			this.editModeControl = source.editModeControl;
			this.editorContext = source.editorContext;

			if ( copySubObjects )
			{
				if ( null != this.recurrence )
				{
					this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					// The replaced recurrence is unhooked and disposed.
					this.recurrence.Dispose();
				}

				if ( null == source.Recurrence )
				{
					this.recurrence = source.Recurrence;
				}
				else
				{
					this.recurrence = source.Recurrence.Clone();
					this.recurrence.InitAppointment( this );
					this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			this.originalStartDateTime = source.OriginalStartDateTime;
			this.recurringAppointmentRoot = source.recurringAppointmentRoot;
			this.dirtyProps = source.dirtyProps;
			this.isInitializingRecurrence = source.isInitializingRecurrence;
			this.variancesVersion = source.variancesVersion;
			this.isRemoved = source.isRemoved;
			this.SetRecurrenceId( source.RecurrenceId );
			this.ownerKey = source.OwnerKey;
			// Zero forces the owner to be looked up again from ownerKey on the next read.
			this.ownersCollectionVersion = 0;

			// The owner object is dropped rather than copied; it is resolved again from the copied
			// key.
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.owner = null;
			}

			if ( ! afterSerializationCopy && copyBindingInformation )
			{
				this.bindingListIndex = source.bindingListIndex;
				this.bindingListObject = source.bindingListObject;
				this.bindingDirtyProps = source.bindingDirtyProps;
				this.usedAllProperties = source.usedAllProperties;
			}

			this.dataKey = source.DataKey;
			this.originalIndex = source.originalIndex;
			this.tagValue = source.tagValue;
		}

		#endregion // Clone
			        
		#region Properties

		#region Action
		/// <summary>
		/// Returns or sets the action that is performed when the appointment starts.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedDescription("LD_Appointment_P_Action"), LocalizedCategory("LC_Behavior") ]
		public AppointmentAction Action
		{
			get
			{
				// The action is created on demand, so reading Action always yields one.
				if ( null == this.action )
				{
					this.action = new AppointmentAction( this.owningCalendarInfo, this );
					this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.action;
			}
			set
			{
				if ( value != this.action )
				{
					if ( null != this.action )
						this.action.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					// An action tied to another calendar or another appointment is cloned, so one
					// action is never shared.
					if ( null != value &&
						( ( null != value.CalendarInfo && value.CalendarInfo != this.CalendarInfo ) ||
						  ( null != value.Appointment && value.Appointment != this ) ) )
						this.action = value.Clone();
					else
						this.action = value;

					if ( null != this.action )
					{
						this.action.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.action.InitCalendarInfo( this.CalendarInfo, this );
					}

					// Enabling or replacing the action can start or stop the timer.
					this.CheckTimer();

					base.NotifyPropChange( PropertyIds.Action );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Action should be serialized.
		/// </summary>
		/// <returns>True if the action has been changed from its defaults.</returns>
		protected bool ShouldSerializeAction()
		{
			return null != this.action && this.action.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Action to its default values.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAction()
		{
			if ( null != this.action )
			{
				this.action.Reset();
				base.NotifyPropChange( PropertyIds.Action );
			}
		}
		#endregion //Action

		#region Appearance
		/// <summary>
		/// Returns or sets the appearance of the appointment.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public AppearanceBase Appearance
		{
			get
			{
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is pointed at the current calendar's appearances on every read.
				if ( null != this.CalendarInfo )
					this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// Assigning the same appearance is ignored only when the holder already has one.
				if ( null == this.appearanceHolder || ! this.appearanceHolder.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if ( null != this.CalendarInfo )
						this.appearanceHolder.Collection = this.CalendarInfo.Appearances;

					this.appearanceHolder.Appearance = value;

					base.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether an appearance has been created for the appointment.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance should be serialized.
		/// </summary>
		/// <returns>True if the appearance has been set.</returns>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				base.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		internal void ResolveAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.RecurringAppointmentRoot )
			{
				// For an occurrence, its own appearance is merged first, and only if it is a
				// variance with requested properties set. The root's appearance is merged after
				// it.
				if ( this.IsVariance && this.HasAppearance && this.Appearance.HavePropertiesBeenSet( requestedProps ) )
					this.Appearance.MergeData( ref appData, ref requestedProps );

				Appointment root = this.RecurringAppointmentRoot;
				if ( root.HasAppearance && root.Appearance.HavePropertiesBeenSet( requestedProps ) )
					root.Appearance.MergeData( ref appData, ref requestedProps );
			}
			else if ( this.HasAppearance )
			{
				this.Appearance.MergeData( ref appData, ref requestedProps );
			}
		}
		#endregion //Appearance

		#region AllDayEvent
		/// <summary>
		/// Returns or sets if the appointment is an all day event.
		/// </summary>
		/// <value>True if the appointment is all day, false if not.</value>
		///
		/// <remarks>
		/// <para class="body">
		/// All day events have a special display and span full calendar days.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_Appointment_P_AllDayEvent"), LocalizedCategory("LC_Behavior") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public bool AllDayEvent
		{
			get
			{
				this.VerifyDisposed();

				object boundValue;
				// The row is read only when a data source exists and the cached value is marked
				// dirty. DBNull is ignored, so the field keeps its value.
				if ( null != this.owningCalendarInfo && 
					null != this.owningCalendarInfo.DataBindingsForAppointments.DataSource && 
					this.IsBoundPropertyValueDirty( AppointmentPropIds.AllDayEvent ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.AllDayEventMember, typeof(bool), out boundValue, true ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.AllDayEvent );
					this.allDayEvent = (bool)boundValue;
				}

				// Plain and root appointments use their own field. An occurrence takes the
				// variance's value when that property is overridden, otherwise the root's.
				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.allDayEvent;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.AllDayEvent ) )
					return variance == this ? this.allDayEvent : variance.AllDayEvent;

				return this.RecurringAppointmentRoot.AllDayEvent;
			}
			set
			{
				this.VerifyDisposed();

				if ( value != this.AllDayEvent )
				{
					bool notify = true;
					// Roots and plain appointments store the value. An occurrence first becomes a
					// variance.
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.allDayEvent = value;

						this.BoundPropertySet( AppointmentsDataBindingPropertyId.AllDayEventMember, value, AppointmentPropIds.AllDayEvent );
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.AllDayEvent );
						Appointment variance = this.Variance;
						// When the variance is another object, its own setter raises the
						// notification, so this one stays silent.
						if ( null != variance && variance != this )
						{
							variance.AllDayEvent = value;
							notify = false;
						}
						else
						{
							this.allDayEvent = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.AllDayEventMember, value, AppointmentPropIds.AllDayEvent );
						}
					}
                    
					if ( notify )
					    base.NotifyPropChange( PropertyIds.AllDayEvent );
				}
			}
		}

		/// <summary>
		/// Indicates whether AllDayEvent should be serialized.
		/// </summary>
		/// <returns>True if the appointment is an all day event, false otherwise.</returns>
		protected bool ShouldSerializeAllDayEvent()
		{
			return this.AllDayEvent;
		}

		/// <summary>
		/// Resets Appointment AllDayEvent to a default state.
		/// </summary>
		///
		/// <seealso cref="Reset"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAllDayEvent( )
		{
			this.AllDayEvent = false;
		}
		#endregion //AllDayEvent

		#region BarColor
		/// <summary>
		///  Returns or sets the bar background color.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The BarColor can be set to any color value as defined in the Color class.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="ResetBarColor"/>
		/// <seealso cref="ShouldSerializeBarColor"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_Appointment_P_BarColor") ]
		public System.Drawing.Color BarColor	 
		{
			get
			{
				return this.GetBarColorHelper( true );
			}
			set
			{
				this.VerifyDisposed();

				// The comparison uses the unresolved color, so setting Color.Empty on an
				// appointment without a color is a no-op.
				System.Drawing.Color oldColor = this.GetBarColorHelper( false );
				if ( value != oldColor )
				{
					bool notify = true;
					if ( null == this.recurringAppointmentRoot )
					{
						this.barColor = value;
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.BarColor );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.BarColor = value;
							notify = false;
						}
						else
						{
							this.barColor = value;
						}
					}

					if ( notify )
						base.NotifyPropChange( PropertyIds.BarColor );
				}
			}
		}

		/// <summary>
		/// Indicates whether the BarColor should be serialized.
		/// </summary>
		/// <returns>True if BarColor has been changed from the default.</returns>
		///
		/// <seealso cref="BarColor"/>
		/// <seealso cref="ResetBarColor"/>
		protected internal bool ShouldSerializeBarColor()
		{
			// This reads the field, so only an explicitly set color is saved.
			return !this.barColor.IsEmpty;
		}

		/// <summary>
		/// Resets BarColor to a default state.
		/// </summary>
		///
		/// <seealso cref="BarColor"/>
		/// <seealso cref="ShouldSerializeBarColor"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetBarColor()
		{
			this.BarColor = Color.Empty;
		}

		internal System.Drawing.Color GetResolvedBarColor( ViewStyle viewStyle )
		{
			System.Drawing.Color color = this.GetBarColorHelper( false );
			if ( ! color.IsEmpty )
				return color;

			// With no color set, Office2007 views get Transparent and all other styles get
			// barColorDefault.
			return ViewStyle.Office2007 == viewStyle
				? Color.Transparent
				: Appointment.barColorDefault;
		}
		
		internal System.Drawing.Color GetBarColorHelper( bool resolveCompletely )
		{ 
			System.Drawing.Color color = System.Drawing.Color.Empty;
			Appointment appt = this.RecurringAppointmentRoot;
			Appointment variance = this.Variance;

			this.VerifyDisposed();

			if ( null == appt || this.Disposed )
			{
				color = this.barColor;
			}
			else
			{
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.BarColor ) )
					color = variance == this ? this.barColor : variance.GetBarColorHelper( resolveCompletely );
				else
					color = appt.GetBarColorHelper( resolveCompletely );
			}

			// With resolveCompletely false, Color.Empty is returned so callers can choose a
			// style-specific default.
			if ( ! color.IsEmpty || ! resolveCompletely )
				return color;

			return Appointment.barColorDefault;
		}

		#endregion //BarColor

		#region EndDateTime

		/// <summary>
		/// Returns or sets the ending date and time of the Appointment.
		/// </summary>
		///
        /// <remarks>
		/// <para class="body">
		/// Seconds are removed from the value. If the new end is before the start, the start is moved to the new end.
		/// </para>
		/// </remarks>
		/// <value>Represents the finishing DateTime of an appointment.</value>
		///
		/// <seealso cref="StartDateTime"/>
		///
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_Appointment_P_EndDateTime") ]
		public System.DateTime EndDateTime
		{
			get
			{
				this.VerifyDisposed();

				// Ensure seconds are removed from the date time prior to returning it.
				//
				this.endDateTime = UltraCalendarInfo.RemoveSeconds( this.endDateTime );

				object boundValue;
				if ( null != this.owningCalendarInfo && 
					null != this.owningCalendarInfo.DataBindingsForAppointments.DataSource && 
					this.IsBoundPropertyValueDirty( AppointmentPropIds.EndDateTime ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.EndDateTimeMember, typeof(System.DateTime), out boundValue, false ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.EndDateTime );
					this.endDateTime = (System.DateTime)boundValue;

					// Ensure seconds are removed from the date time prior to returning it.
					//
					this.endDateTime = UltraCalendarInfo.RemoveSeconds( this.endDateTime );

					// Ensure that Start date is always before the End date.
					//
					if ( this.endDateTime < this.startDateTime )
					{
						// A bound end before the start swaps the two values. For example, a start
						// of 10:00 with an end of 9:00 becomes 9:00 to 10:00.
						System.DateTime tempDT = this.endDateTime;
						this.endDateTime = this.startDateTime;
						this.startDateTime = tempDT;
						
						// Invalidate the cached logical day because StartDateTime may have
						// changed.
						//
						this.day = null;
					}
				}

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.endDateTime;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.EndDateTime ) )
					return variance == this ? this.endDateTime : variance.EndDateTime;

				// An occurrence keeps its own end unless a variance overrides it. The end is never
				// taken from the root, unlike Subject or AllDayEvent.
				return this.endDateTime;
			}
			set
			{
				// Ensure no seconds are in the date time values that are being set.
				//
				value = UltraCalendarInfo.RemoveSeconds( value );

				this.VerifyDisposed();

				System.DateTime newEndDT = UltraCalendarInfo.RemoveSeconds( value );

				if ( newEndDT != this.EndDateTime )
				{
					// A root's times come from its recurrence, so they may only be set while
					// InitializeFromAppointment runs (isInitializingRecurrence).
					if ( this.IsRecurringAppointmentRoot && ! this.IsInitializingRecurrence )
						throw new System.Exception( SR.GetString("LE_Appointment_CannotSetPropertyOnRootAppointment", "EndDateTime") );

					// An end before the start pulls the start back to it, giving zero length. For
					// example, 10:00 to 11:00 with the end set to 9:00 becomes 9:00 to 9:00.
					if ( value < this.StartDateTime )
					{
						this.startDateTime = value;
						this.day = null;
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, value, AppointmentPropIds.StartDateTime );
					}

					bool notify = true;
					if ( null == this.RecurringAppointmentRoot )
					{
						this.endDateTime = value;
						
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, value, AppointmentPropIds.EndDateTime );
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.EndDateTime );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.EndDateTime = value;
							notify = false;
						}
						else
						{
							this.endDateTime = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, value, AppointmentPropIds.EndDateTime );
						}
					}

					if ( notify )
					    base.NotifyPropChange( PropertyIds.EndDateTime );
				}
			}
		}
		
        /// <summary>
		/// Resets End DateTime to a default state.
		/// </summary>
		///
		/// <seealso cref="EndDateTime"/> 
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEndDateTime( )
		{
			// Set the EndDateTime to be Start Date & Default Time + 30 Minutes
			this.EndDateTime = UltraCalendarInfo.RemoveSeconds(this.startDateTime.AddMinutes(30));
		}

		private System.DateTime EndDateTimeResolved
		{
			get
			{
				System.DateTime start = this.StartDateTime, end = this.EndDateTime;
				// The later of start and end is taken. An all-day event ends at midnight after its
				// end date: an end of 14:30 on the 5th gives 00:00 on the 6th.
				System.DateTime ret = start > end ? start : end;

				if ( this.AllDayEvent )
					return end.Date.AddDays( 1 );

				return ret;
			}
		}
		#endregion  //EndDateTime

		#region StartDateTime
		/// <summary>
		/// Returns or sets the start date of an appointment.
		/// </summary>
		///
        /// <remarks>
		/// <para class="body">
		/// Seconds are removed from the value. If the new start is after the end, the end is moved to the new start.
        /// </para>
        /// </remarks>
		/// <value>Represents the beginning date of the appointment.</value>
		///
		/// <seealso cref="EndDateTime"/>
		///
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_Appointment_P_StartDateTime") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public System.DateTime StartDateTime
		{
			get
			{
				this.VerifyDisposed();

				// Ensure seconds are removed from the date time prior to returning it.
				//
				this.startDateTime = UltraCalendarInfo.RemoveSeconds( this.startDateTime );

				object boundValue;
				if ( null != this.owningCalendarInfo && 
					null != this.owningCalendarInfo.DataBindingsForAppointments.DataSource && 
					this.IsBoundPropertyValueDirty( AppointmentPropIds.StartDateTime ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.StartDateTimeMember, typeof(System.DateTime), out boundValue, false ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.StartDateTime );
					this.startDateTime = (System.DateTime)boundValue;

					// Ensure seconds are removed from the date time prior to returning it.
					//
					this.startDateTime = UltraCalendarInfo.RemoveSeconds( this.startDateTime );
				
					// Invalidate the cached logical day because StartDateTime may have
					// changed.
					//
					this.day = null;
				}

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.startDateTime;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.StartDateTime ) )
					return variance == this ? this.startDateTime : variance.StartDateTime;

				return this.startDateTime;
			}
			set
			{
				// Ensure no seconds are in the date time values that are being set.
				//
				value = UltraCalendarInfo.RemoveSeconds( value );

				this.VerifyDisposed();

				System.DateTime newStartDT = UltraCalendarInfo.RemoveSeconds( value );

				if ( newStartDT != this.StartDateTime )
				{
					// The cached day is dropped before the root check, even if that check then
					// throws.
					this.day = null;

					if ( this.IsRecurringAppointmentRoot && ! this.IsInitializingRecurrence )
						throw new System.Exception( SR.GetString("LE_Appointment_CannotSetPropertyOnRootAppointment", "StartDateTime") );

					// A start after the end pushes the end forward to the start, for example 10:00
					// to 11:00 set to 12:00 gives 12:00 to 12:00.
					if ( value > this.endDateTime )
					{
						this.endDateTime = value;
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, value, AppointmentPropIds.EndDateTime );
					}

					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.startDateTime = value;
						
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, value, AppointmentPropIds.StartDateTime );
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.StartDateTime );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.StartDateTime = value;
							notify = false;
						}
						else
						{
							this.startDateTime = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, value, AppointmentPropIds.StartDateTime );
						}
					}

					// The start feeds the timer, so it is rechecked.
					this.CheckTimer();
                    
					if ( notify )
					    base.NotifyPropChange( PropertyIds.StartDateTime );
				}
			}
		}

		/// <summary>
		/// Resets Start DateTime to a default value.
		/// </summary>
		///
		/// <seealso cref="Reset"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetStartDateTime( )
		{
			// Set the StartDateTime and Day properties to be Today & Default Time (9:00am)
			this.day = null;
			if ( this.StartDateTime != this.SetDefaultAppointmentTime(System.DateTime.Today) )
			{
				this.StartDateTime = SetDefaultAppointmentTime(System.DateTime.Today);

				// Should notify that Day has changed as well due to interdependencies
				base.NotifyPropChange( PropertyIds.StartDateTime );

				// Make sure to reset EndDateTime as well if StartDateTime is greater
				if ( this.startDateTime > this.EndDateTime )
					this.ResetEndDateTime();
			}
		}

		private System.DateTime StartDateTimeResolved
		{
			get
			{
				System.DateTime start = this.StartDateTime, end = this.EndDateTime;
				// The earlier of start and end is taken. All-day events start at midnight of that
				// date.
				System.DateTime ret = start < end ? start : end;

				if ( this.AllDayEvent )
					return ret.Date;
				
				return ret;
			}
		}
		#endregion //StartDateTime

		#region Subject
		/// <summary>
		/// Returns or sets the text of the Appointment's subject.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// The subject is typically the text of the appointment displayed in a view.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="ResetSubject"/>
		[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_Appointment_P_Subject") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string Subject
		{
			get
			{
				this.VerifyDisposed();

				object stringValue;
				if ( null != this.owningCalendarInfo && 
					null != this.owningCalendarInfo.DataBindingsForAppointments.DataSource && 
					this.IsBoundPropertyValueDirty( AppointmentPropIds.Subject ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.SubjectMember, 
					typeof(string), out stringValue, false ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.Subject );
					this.subject = (string)stringValue;
				}
				
				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.subject;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Subject ) )
					return variance == this ? this.subject : variance.Subject;

				return this.RecurringAppointmentRoot.Subject;
			}
			set
			{
				// Null is stored as an empty string.
				if ( null == value )
					value = string.Empty; 

				this.VerifyDisposed();

				if ( value != this.Subject )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.subject = value;
						
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.SubjectMember, value, AppointmentPropIds.Subject );
					}
					else
					{
						this.MakeVarianceHelper();

						this.DirtyPropertyValue( AppointmentPropIds.Subject );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Subject = value;
							notify = false;
						}
						else
						{
							this.subject = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.SubjectMember, value, AppointmentPropIds.Subject );
						}
					}
                    
					if ( notify )
					    base.NotifyPropChange( PropertyIds.Subject );
				}
			}
		}

		/// <summary>
		/// Indicates whether Subject property of the Appointment should be serialized.
		/// </summary>
		/// <returns>True if Subject is not set to the default subject, false otherwise.</returns>
		///
		/// <seealso cref="Subject"/>
		/// <seealso cref="ResetSubject"/>
		protected bool ShouldSerializeSubject()
		{
			return this.Subject != Appointment.DefaultSubject;
		}

		/// <summary>
		/// Resets Subject to the default subject.
		/// </summary>
		///
		/// <seealso cref="Reset"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetSubject()
		{
			this.Subject = Appointment.DefaultSubject;
		}

		/// <summary>
		/// Returns the default subject for appointments.
		/// </summary>
		private static string DefaultSubject
		{
			get
			{
				return SR.GetString("DefaultAppointmentSubject");
			}
		}
		#endregion //Subject

		#region Location
        /// <summary>
        /// Indicates the location of the appointment.
        /// </summary>
        [LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_Appointment_P_Location")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string Location
        {
            // Location has no data-binding member here; it is neither read from nor written to the
            // row.
            get
            {
                this.VerifyDisposed();

                if (null == this.RecurringAppointmentRoot || this.Disposed)
                    return this.location;

                Appointment variance = this.Variance;
                if (null != variance && variance.IsPropertyValueDirty(AppointmentPropIds.Location))
                    return variance == this ? this.location : variance.Location;

                return this.RecurringAppointmentRoot.Location;
            }
            set
            {
                if (null == value)
                    value = string.Empty;

                this.VerifyDisposed();

                if (value != this.Location)
                {
                    bool notify = true;
                    if (this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot)
                    {
                        this.location = value;
                    }
                    else
                    {
                        this.MakeVarianceHelper();

                        this.DirtyPropertyValue(AppointmentPropIds.Location);
                        Appointment variance = this.Variance;
                        if (null != variance && variance != this)
                        {
                            variance.Location = value;
                            notify = false;
                        }
                        else
                        {
                            this.location = value;
                        }
                    }

                    if (notify)
                        base.NotifyPropChange(PropertyIds.Location);
                }
            }
        }

        /// <summary>
        /// Indicates whether Location property of the Appointment should be serialized.
        /// </summary>
        /// <returns>True if location is not set to its default value (which is an empty string) false otherwise.</returns>
        protected bool ShouldSerializeLocation()
        {
            // This reads the field, so a location inherited from the root is not saved.
            return this.location != "";
        }

        /// <summary>
        /// Resets Location to its declared default value (empty string).
        /// </summary>
        ///
        /// <seealso cref="Reset"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLocation()
        {
            this.Location = "";
        }
        #endregion //Location

		#region Description
		/// <summary>
		/// Returns or sets the description of the appointment.
		/// </summary>
		[ LocalizedDescription("LD_Appointment_P_Description"), LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		public string Description
		{
			get
			{
				this.VerifyDisposed();

				object boundValue;
				// Unlike Subject, there is no data-source check first. BoundPropertyGet returns
				// false when there is no row.
				if ( this.IsBoundPropertyValueDirty( AppointmentPropIds.Description ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.DescriptionMember, typeof(string), out boundValue, true ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.Description );
					this.description = (string)boundValue;
				}

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.description;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Description ) )
					return variance == this ? this.description : variance.Description;

				return this.RecurringAppointmentRoot.Description;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				this.VerifyDisposed();

				if ( value != this.Description )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.description = value;

						this.BoundPropertySet( AppointmentsDataBindingPropertyId.DescriptionMember, value, AppointmentPropIds.Description );
					}
					else
					{
						this.MakeVarianceHelper();

						this.DirtyPropertyValue( AppointmentPropIds.Description );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Description = value;
							notify = false;
						}
						else
						{
							this.description = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.DescriptionMember, value, AppointmentPropIds.Description );
						}
					}

					if ( notify )
						base.NotifyPropChange( PropertyIds.Description );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Description should be serialized.
		/// </summary>
		/// <returns>True if the description is not empty.</returns>
		protected bool ShouldSerializeDescription()
		{
			// This uses the resolved value, so an occurrence inheriting a description counts as
			// set.
			return this.Description != "";
		}

		/// <summary>
		/// Resets Description to an empty string.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDescription()
		{
			this.Description = "";
		}
		#endregion //Description

		#region Reminder

		/// <summary>
		/// Returns or sets the reminder for the appointment object.
		/// </summary>
		/// 
		/// <remarks>
		/// <para class="body">
		/// A reminder notifies users that an appointment is about to start.  With this property you can
		/// control the timing of when the reminder should appear and the snooze interval.
		/// </para>
		/// </remarks>
		///
		/// <seealso cref="ResetReminder"/>
		/// <seealso cref="ShouldSerializeReminder"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Appointment_P_Reminder") ]
		public Reminder Reminder
		{
			get
			{
			    // Lazy load the Reminder
				if ( null == this.reminder )
				{
					// Reading Reminder creates one, after which HasReminder returns true.
					this.reminder = new Reminder( this );
					this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.reminder;
			}
			set
			{
				if ( null == this.reminder || value != this.reminder )
				{
					if ( null != this.reminder )
						this.reminder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					// A reminder owned by another appointment is cloned rather than shared.
					if ( null != value && null != value.Owner && value.Owner != this )
						this.reminder = value.Clone( );
					else
						this.reminder = value;

					if ( null != value )
					{
						this.reminder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.reminder.InitAppointment( this );

						// All three reminder members are written. A null reminder writes DBNull to
						// each of them.
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, this.reminder.Enabled, AppointmentPropIds.Reminder_Enabled );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, this.reminder.DisplayInterval, AppointmentPropIds.Reminder_DisplayInterval );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, (int)this.reminder.DisplayIntervalUnits, AppointmentPropIds.Reminder_DisplayIntervalUnits );
					}
					else
					{
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderEnabledMember, System.DBNull.Value, AppointmentPropIds.Reminder_Enabled );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderIntervalMember, System.DBNull.Value, AppointmentPropIds.Reminder_DisplayInterval );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.ReminderUnitsMember, System.DBNull.Value, AppointmentPropIds.Reminder_DisplayIntervalUnits );
					}

					this.CheckTimer( );
					
					base.NotifyPropChange( PropertyIds.Reminder );
				}
			}
		}

		/// <summary>
		/// Indicates whether Reminder property of the Appointment should be serialized.
		/// </summary>
		/// <returns>True if the reminder exists and its ShouldSerialize() method returns true, false otherwise.</returns>
		///
		/// <seealso cref="ResetReminder"/>
		/// <seealso cref="Reminder"/>
		protected bool ShouldSerializeReminder()
		{
			return null != this.reminder && this.reminder.ShouldSerialize( );
		}

		/// <summary>
		/// Resets Reminder to its default values.
		/// </summary>
		///
		/// <seealso cref="Reminder"/>
		/// <seealso cref="ShouldSerializeReminder"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetReminder()
		{
			if ( null != this.reminder )
			{
				this.reminder.Reset( true );
				base.NotifyPropChange( PropertyIds.Reminder );
			}
		}

		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		internal bool HasAction
		{
			get
			{
				// An occurrence also counts an action set on its root.
				if ( null == this.recurringAppointmentRoot )
					return null != this.action;

				return null != this.action || this.RecurringAppointmentRoot.HasAction;
			}
		}

		/// <summary>
		/// Indicates whether a reminder has been created for the appointment or its recurring root.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasReminder
		{
			get
			{
				return this.GetHasReminder( false );
			}
		}

		internal bool GetHasReminder( bool checkEnabled )
		{
			// With checkEnabled, this reads Reminder, which creates one if it is missing.
			if ( checkEnabled )
				return this.Reminder.Enabled;

			if ( null == this.recurringAppointmentRoot )
				return null != this.reminder;

			return null != this.reminder || this.RecurringAppointmentRoot.HasReminder;
		}
        #endregion //Reminder

		#region Day 
		/// <summary>
		/// Gets / Sets the logical day object for the appointment.
		/// </summary>
		///
		/// <remarks>
		/// <para class="body">
		/// Setting this property moves the appointment to the specified day, keeping its times of day.
		/// </para>
		/// </remarks>
		/// <value>The logical day object to which the appointment belongs.</value>
		///
		/// <seealso cref="ResetDay"/>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Day Day  
		{
		    get 
		    {
				// The day is cached from the calendar for the start date, and it is null without a
				// calendar.
				if ( null == this.day )
				{
					if ( null == this.CalendarInfo )
						return null;

					this.day = this.CalendarInfo.GetDay( this.StartDateTime, true );
				}

				return this.day;
		    }

		    set 
		    {
				if ( null == value )
					throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_21"), SR.GetString("LE_ArgumentNullException_9") );
                    

				// Set StartDateTime to value's Date
				if ( this.day != value || ( null == this.day && this.StartDateTime.Date != value.Date ) )
				{
					// Only the date moves, and both ends shift by whole days. A start of 14:00 on
					// the 3rd set to the 5th keeps 14:00 and moves the end by two days as well.
					this.day = value;
					// Get Days difference
					this.OffsetStartTime( value.Date.Subtract(this.startDateTime.Date) );

					base.NotifyPropChange( PropertyIds.Day );
				}
		    }
		}

		/// <summary>
		/// Resets the Day in which the Appointment occurs to a default value.
		/// </summary>
		///
		/// <seealso cref="Day"/>
		/// <seealso cref="Reset"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetDay()
		{
		    // The start goes to 9:00 today. The end only changes if the setter has to push it
		    // forward.
		    this.StartDateTime = this.SetDefaultAppointmentTime(System.DateTime.Today);
		}
		#endregion //Day

		#region CalendarInfo

		/// <summary>
		/// Returns or sets the UltraCalendarInfo object to which the appointment belongs.
		/// </summary>
		///
		/// <remarks>
        /// <para class="body">
        /// Setting this property adds the appointment to the appointments of the new UltraCalendarInfo, or moves it there if it
        /// already belongs to another one.
        /// </para>
		/// </remarks>
		///
		/// <value>Set or get the CalendarInfo for the appointment.</value>
		[ Browsable(false) ]
		[ EditorBrowsable(EditorBrowsableState.Always) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public UltraCalendarInfo CalendarInfo
		{ 
			get
			{
				return this.owningCalendarInfo;
			}

			set
			{ 
				if ( value != this.owningCalendarInfo )
				{
					// Roots and variances cannot move to another calendar, and null is rejected.
					if ( this.IsRecurringAppointmentRoot || this.IsVariance )
						throw new System.Exception( SR.GetString("LE_Appointment_CalendarInfo_CannotSetForRecurringAppointment") );

					if ( null == value )
						throw new System.ArgumentNullException( SR.GetString("LER_Exception_NullCalendarInfo") );
				
                    if (null == this.CalendarInfo)
                    {
						// The first assignment goes through the collection's Add.
						value.Appointments.Add( this );
                    }
					else
					{
						// The notification is raised only when ReparentAppointment reports
						// success.
						if ( this.CalendarInfo.ReparentAppointment( this, value ) )
							base.NotifyPropChange( PropertyIds.CalendarInfo );
					}
				}
			}
		}
		#endregion //CalendarInfo

		#region Selection
		/// <summary>
		/// Returns or sets whether the appointment is selected.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual bool Selected
		{
			get
			{
				this.VerifyDisposed();

				return null != this.owningCalendarInfo && this.CalendarInfo.SelectedAppointments.Exists( this );
			}
			set
			{
				this.VerifyDisposed();

				// Without a calendar, setting is ignored and reading returns false.
				if ( null == this.owningCalendarInfo )
					return;

				// Roots cannot be selected; only their occurrences can.
				if ( this.IsRecurringAppointmentRoot )
					throw new System.Exception( SR.GetString("LE_Appointment_CannotSetSelectedOnRecurringAppointment") );

				if ( value )
				{
					if ( ! this.CalendarInfo.SelectedAppointments.Exists( this ) )
						this.CalendarInfo.SelectedAppointments.Add( this );
				}
				else if ( this.CalendarInfo.SelectedAppointments.Exists( this ) )
				{
					this.CalendarInfo.SelectedAppointments.Remove( this );
				}
			}
		}

		bool ISelectableItem.IsSelectable
		{
			get
			{
				// A locked appointment (locked itself or through its owner) or a hidden one cannot
				// be selected.
				return !LockedResolved && this.Visible;
			}
		}

		bool ISelectableItem.IsSelected
		{
			get
			{
				return this.Selected;
			}
		}

		bool ISelectableItem.IsDraggable
		{
			get
			{
				return true;
			}
		}

		bool ISelectableItem.IsTabStop
		{
			get
			{
				return true;
			}
		}
		#endregion // Selection

		#region Locked
		/// <summary>
		/// Returns or sets a value indicating whether the appointment can be moved or resized using the mouse interface.
		/// </summary>
		///
		/// <remarks>
		/// <para class="body">
		/// A locked appointment cannot be selected, dragged or resized by the user.
		/// </para>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Appointment_P_Locked") ]
		public bool Locked
		{
			get
			{
				this.VerifyDisposed();

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.locked;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Locked ) )
					return variance == this ? this.locked : variance.Locked;

				return this.RecurringAppointmentRoot.Locked;
			}
			set
			{
				this.VerifyDisposed();

				if ( this.Locked != value )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.locked = value;
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.Locked );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Locked = value;
							notify = false;
						}
						else
						{
							this.locked = value;
						}
					}

					if ( notify )
						base.NotifyPropChange( PropertyIds.Locked );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Locked property of the Appointment should be serialized.
		/// </summary>
		/// <returns>True if locked property is set to true, false otherwise.</returns>
		///
		/// <seealso cref="Locked"/>
		protected bool ShouldSerializeLocked()
		{
			return this.locked;
		}

		/// <summary>
		/// Resets locked to its default value.
		/// </summary>
		///
		/// <seealso cref="Locked"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetLocked()
		{
			this.Locked = false;
		}

		/// <summary>
		/// Returns true if either the Owner is locked or the <see cref="Locked"/> property returns true.
		/// </summary>
		///
		/// <seealso cref="Locked"/>
		/// <seealso cref="Owner"/>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool LockedResolved
		{
			get
			{
				return this.Locked || ( null != this.Owner && this.Owner.Locked );
			}
		}
		#endregion //Locked
			
		#region Visible
		/// <summary>
		/// Returns or sets a value indicating whether an appointment is visible in UI or not.
		/// </summary>
		///
		/// <remarks>
		/// <para class="body">
		/// Hiding an appointment will make the control not display that appointment. The appointment is still in the 
		/// appointments collection.
		/// </para>
		/// </remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Visible) ]
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_Appointment_P_Visible") ]
		public override bool Visible
		{
			get
			{
				this.VerifyDisposed();

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.visible;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Visible ) )
					return variance == this ? this.visible : variance.Visible;

				return this.RecurringAppointmentRoot.Visible;
			}
			set
			{
				this.VerifyDisposed();

				if ( this.Visible != value )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.visible = value;
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.Visible );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Visible = value;
							notify = false;
						}
						else
						{
							this.visible = value;
						}
					}

					if ( notify )
						base.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Indicates whether Visible property of the Appointment should be serialized.
		/// </summary>
		/// <returns>True if visible is set to false, false otherwise.</returns>
		///
		/// <seealso cref="Visible"/>
		protected bool ShouldSerializeVisible()
		{
			// Only false is saved, because true is the default.
			return ! this.visible;
		}

		/// <summary>
		/// Resets Visible to its declared default value (true).
		/// </summary>
		///
		/// <seealso cref="Visible"/>
		/// <seealso cref="ShouldSerializeVisible"/>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		/// <summary>
		/// Returns false if the appointment or its owner is hidden.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override bool VisibleResolved
		{
			get
			{
				if ( ! this.Visible )
					return false;

				Owner resolvedOwner = this.Owner;
				if ( null != resolvedOwner )
					return resolvedOwner.Visible;

				// Without an owner, the calendar's unassigned owner decides. Without a calendar,
				// only the appointment's own flag counts.
				return null == this.owningCalendarInfo || this.owningCalendarInfo.Owners.UnassignedOwner.Visible;
			}
		}
		
		#endregion // Visible 

		#region Tag
		/// <summary>
		/// Returns or sets a value unassociated with the Appointment.
		/// </summary>
		///
		/// <remarks>
		/// <para class="body">
		/// This object can be used to store information on the Appointment; it is not used by the control.
		/// </para>
		/// </remarks>
		[ LocalizedDescription("LD_SubObjectBase_P_Tag"), TypeConverter(typeof(PrimitiveTypeConverter)), Editor(typeof(PrimitiveTypeUITypeEditor), typeof( System.Drawing.Design.UITypeEditor )) ]
		public override object Tag
		{
			get
			{
				this.VerifyDisposed();

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return base.Tag;
				
				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.Tag ) )
					return variance == this ? base.Tag : variance.Tag;

				return this.RecurringAppointmentRoot.Tag;
			}
			set
			{
				this.VerifyDisposed();

				// Values are compared with object.Equals, so equal boxed values are not a change.
				// No change notification is raised for Tag.
				if ( ! object.Equals( this.Tag, value ) )
				{
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						base.Tag = value;
					}
					else
					{
						this.MakeVarianceHelper( );

						this.DirtyPropertyValue( AppointmentPropIds.Tag );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.Tag = value;
						}
						else
						{
							base.Tag = value;
						}
					}
				}
			}
		}
		#endregion // Tag

		#region Owner
		/// <summary>
		/// Returns or sets the owner of the appointment.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public override Owner Owner
		{
			get
			{
				// A pending bound owner key is loaded first.
				this.OwnerKeyGetHelper();

				if ( null == this.owner )
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					if ( null != calendarInfo )
					{
						// The owner search runs only when the owners' key version has changed
						// since the last attempt. An unmatched key is therefore not searched for
						// again on every read.
						if ( this.OwnerKey.Length > 0 && calendarInfo.Owners.VersionOwnerKeys != this.ownersCollectionVersion )
						{
							this.ownersCollectionVersion = calendarInfo.Owners.VersionOwnerKeys;

							int index = calendarInfo.Owners.IndexOf( this.ownerKey );
							if ( index >= 0 )
							{
								Owner foundOwner = calendarInfo.Owners[ index ];
								// The key is copied from the found owner, and the owner is cached
								// with its change handler hooked.
								this.OwnerKey = foundOwner.Key;
								this.owner = foundOwner;
								this.owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
								return this.owner;
							}
						}

						// An empty or unresolved key reports the unassigned owner without caching
						// it.
						return calendarInfo.Owners.UnassignedOwner;
					}
				}

				return this.owner;
			}
			set
			{
				if ( this.Owner != value )
				{
					UltraCalendarInfo calendarInfo = this.CalendarInfo;
					// Owners from another calendar are rejected here. InternalSetOwner itself does
					// not check.
					if ( null != calendarInfo && null != value && calendarInfo != value.CalendarInfo )
						throw new ArgumentException( "Can't assign an Owner from a different CalendarInfo." );

					this.InternalSetOwner( value );
				}
			}
		}

		internal void InternalSetOwner( Owner newOwner )
		{
			if ( newOwner == this.owner )
				return;

			if ( null != this.owner )
				this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			// The unassigned owner is stored as a null key and a null owner.
			if ( null == newOwner || newOwner.IsUnassigned )
			{
				this.OwnerKey = null;
				this.owner = null;
				return;
			}

			this.OwnerKey = newOwner.Key;
			this.owner = newOwner;
			this.owner.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Returns or sets the key of the appointment's owner.
		/// </summary>
		public string OwnerKey
		{
			get
			{
				this.OwnerKeyGetHelper();

				// When the variance is another object, its owner decides the key.
				Appointment variance = this.Variance;
				if ( null != variance && variance != this )
					return null != variance.Owner ? variance.Owner.Key : string.Empty;

				if ( null != this.owner )
					return this.owner.Key;

				string key = null == this.ownerKey ? string.Empty : this.ownerKey;

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return key;

				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.OwnerKey ) )
					return variance == this ? key : variance.OwnerKey;

				return this.RecurringAppointmentRoot.OwnerKey;
			}
			set
			{
				if ( this.OwnerKey != value )
				{
					// Setting a key drops the resolved owner, and the next Owner read looks it up
					// again.
					this.ownerKey = value;
					this.OwnerKeySetHelper();

					this.BoundPropertySet( AppointmentsDataBindingPropertyId.OwnerKeyMember, this.ownerKey, AppointmentPropIds.OwnerKey );

					base.NotifyPropChange( PropertyIds.Owner );
				}
			}
		}

		private void OwnerKeyGetHelper()
		{
			if ( ! this.IsBoundPropertyValueDirty( AppointmentPropIds.OwnerKey ) )
				return;

			object boundValue;
			// DBNull from the row also counts as a loaded value. It is stored as the key
			// "{unassigned_owner}".
			if ( this.BoundPropertyGet( AppointmentsDataBindingPropertyId.OwnerKeyMember, typeof(string), out boundValue, true ) || boundValue == DBNull.Value )
			{
				this.UndirtyBoundPropertyValue( AppointmentPropIds.OwnerKey );

				if ( boundValue != DBNull.Value )
					this.ownerKey = (string)boundValue;
				else
					this.ownerKey = "{unassigned_owner}";

				// The false argument means loading a bound key never turns an occurrence into a
				// variance.
				this.OwnerKeySetHelper( false );
			}
		}

		private void OwnerKeySetHelper()
		{
			this.OwnerKeySetHelper( true );
		}

		private void OwnerKeySetHelper( bool allowVarianceCreation )
		{
			this.ownersCollectionVersion = 0;

			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.owner = null;
			}

			if ( ! this.IsRecurringAppointmentRoot && null != this.RecurringAppointmentRoot )
			{
				if ( allowVarianceCreation )
					this.MakeVarianceHelper();

				this.DirtyPropertyValue( AppointmentPropIds.OwnerKey );
				Appointment variance = this.Variance;
				if ( null != variance && variance != this )
					variance.OwnerKey = this.ownerKey;
			}
		}

		internal bool IsAssociatedWithOwners( Owner[] owners )
		{
			// A null array means no filter. A null entry or the unassigned owner matches an
			// appointment without an owner.
			if ( null == owners )
				return true;

			Owner appointmentOwner = this.Owner;
			for ( int i = 0; i < owners.Length; i++ )
			{
				if ( null == appointmentOwner )
				{
					if ( null == owners[i] || owners[i].IsUnassigned )
						return true;
				}
				else if ( null != owners[i] )
				{
					if ( owners[i] == appointmentOwner )
						return true;

					if ( owners[i].IsUnassigned && appointmentOwner.IsUnassigned )
						return true;
				}
			}

			return false;
		}

		internal bool IsAssociatedWithOwner( Owner owner )
		{
			if ( null == owner )
				return this.IsAssociatedWithOwners( null );

			return this.IsAssociatedWithOwners( new Owner[] { owner } );
		}
		#endregion // Owner

		#region Recurrence
		/// <summary>
		/// Returns or sets the recurrence of the appointment.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_P_Appointment_Recurrence") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public AppointmentRecurrence Recurrence
		{
			get
			{
				object boundValue;
				// The bound member holds the recurrence as bytes. It is read once per dirty mark,
				// and a DBNull column leaves the current recurrence in place.
				if ( this.IsBoundPropertyValueDirty( AppointmentPropIds.Recurrence ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.RecurrenceMember, typeof(byte[]), out boundValue, true ) &&
					null != boundValue )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.Recurrence );

					if ( null != this.recurrence )
						this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					try
					{
						UltraCalendarInfo calendarInfo = this.CalendarInfo;
						Binder binder = null != calendarInfo ? calendarInfo.DeserializationBinder : null;
						this.recurrence = AppointmentRecurrence.FromBytes( (byte[])boundValue, binder );
					}
					catch
					{
					}

					if ( null != this.recurrence )
					{
						this.recurrence.InitAppointment( this );
						this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
				}

				return this.recurrence;
			}
			set
			{
				if ( value != this.recurrence )
				{
					// This also throws when assigning null to remove an existing recurrence from
					// such a calendar.
					if ( null != this.CalendarInfo && ! this.CalendarInfo.AllowRecurringAppointments )
						throw new System.Exception( SR.GetString("LE_Appointment_AllowRecurringAppointmentsFalse") );

					if ( null != this.recurrence )
					{
						this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.recurrence.Dispose();
					}

					if ( null != value )
					{
						try
						{
							// isInitializingRecurrence lets InitializeFromAppointment set this
							// root's start and end, which the setters otherwise refuse. It is
							// cleared in finally.
							this.isInitializingRecurrence = true;
							value.InitializeFromAppointment( this );
						}
						finally
						{
							this.isInitializingRecurrence = false;
						}
					}

					this.recurrence = value;

					if ( null != this.recurrence )
					{
						this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						this.OnRecurrenceChanged();
					}
					else
					{
						// Removing the recurrence clears both the recurrence member and the
						// RecurrenceId member of the row.
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceMember, DBNull.Value, AppointmentPropIds.Recurrence );
						this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceIdMember, DBNull.Value, AppointmentPropIds.RecurrenceId );
					}

					base.NotifyPropChange( PropertyIds.Recurrence );
				}
			}
		}

		/// <summary>
		/// Indicates whether the Recurrence should be serialized.
		/// </summary>
		/// <returns>True if the appointment has a recurrence.</returns>
		protected bool ShouldSerializeRecurrence()
		{
			return null != this.Recurrence;
		}

		/// <summary>
		/// Removes the recurrence from the appointment.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetRecurrence()
		{
			this.Recurrence = null;
		}

		/// <summary>
		/// Indicates whether the appointment is the root of a recurring series.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_P_Appointment_IsRecurringAppointmentRoot") ]
		public bool IsRecurringAppointmentRoot
		{
			get
			{
				// Without a data source the field decides. Otherwise Recurrence may first load the
				// recurrence from the row.
				if ( null != this.owningCalendarInfo && null == this.owningCalendarInfo.DataBindingsForAppointments.DataSource )
					return null != this.recurrence;

				return null != this.Recurrence;
			}
		}

		/// <summary>
		/// Indicates whether the specified appointment represents the same appointment as this one.
		/// </summary>
		/// <param name="appointment">The appointment to compare with.</param>
		/// <returns>True if both represent the same appointment or the same occurrence of a recurring series.</returns>
		public bool IsSameAppointment( Appointment appointment )
		{
			if ( appointment == this )
				return true;

			// Occurrences of a series match by shared root and equal original start. Two separate
			// objects for the same occurrence therefore compare as the same appointment.
			return null != appointment && null != this.recurringAppointmentRoot &&
				this.recurringAppointmentRoot == appointment.recurringAppointmentRoot &&
				object.Equals( this.OriginalStartDateTime, appointment.OriginalStartDateTime );
		}

		/// <summary>
		/// Indicates whether the appointment is a variance of a recurring series.
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_P_Appointment_IsVariance") ]
		public bool IsVariance
		{
			get
			{
				return null != this.Variance;
			}
		}

		/// <summary>
		/// Returns the start date time that the occurrence had in the recurring series.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_P_Appointment_OriginalStartDateTime") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public System.DateTime OriginalStartDateTime
		{
			get
			{
				this.VerifyDisposed();

				object boundValue;
				if ( this.IsBoundPropertyValueDirty( AppointmentPropIds.OriginalStartDateTime ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember, typeof(System.DateTime), out boundValue, true ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.OriginalStartDateTime );
					this.originalStartDateTime = (System.DateTime)boundValue;
				}

				// With no stored original, the current start is returned.
				if ( null == this.originalStartDateTime )
					return this.startDateTime;

				return (System.DateTime)this.originalStartDateTime;
			}
		}

		/// <summary>
		/// Indicates whether the OriginalStartDateTime should be serialized.
		/// </summary>
		/// <returns>True if an original start date time has been set.</returns>
		protected bool ShouldSerializeOriginalStartDateTime()
		{
			// Read the property so a bound value is loaded first.
			System.DateTime currentOriginalStart = this.OriginalStartDateTime;

			return null != this.originalStartDateTime;
		}

		/// <summary>
		/// Clears the original start date time.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetOriginalStartDateTime()
		{
			this.originalStartDateTime = null;
		}

		/// <summary>
		/// Returns the root appointment of the recurring series this appointment belongs to.
		/// </summary>
		[ LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_P_Appointment_RecurringAppointmentRoot") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public Appointment RecurringAppointmentRoot
		{
			get
			{
				// A root has no root of its own and returns null.
				if ( this.IsRecurringAppointmentRoot )
					return null;

				// The root is found from recurrenceId on demand, never while the data source is
				// being synchronized. It is cached once found.
				if ( null == this.recurringAppointmentRoot && this.HasRecurrenceId && null != this.owningCalendarInfo &&
					! this.owningCalendarInfo.DataBindingsForAppointments.IsSynchronizingWithDataSource )
				{
					Appointment root = this.owningCalendarInfo.Appointments.RecurringAppointmentRootFromRecurrenceId( this.recurrenceId );
					if ( null != root )
						this.recurringAppointmentRoot = root;
				}

				return this.recurringAppointmentRoot;
			}
		}

		/// <summary>
		/// Indicates whether the appointment has been removed from its recurring series.
		/// </summary>
		public bool IsRemoved
		{
			get
			{
				return this.isRemoved;
			}
			set
			{
				if ( value != this.isRemoved )
				{
					this.isRemoved = value;

					// Removing an occurrence makes it a variance, so the removal is kept with the
					// series.
					if ( this.isRemoved && null != this.RecurringAppointmentRoot )
						this.MakeVarianceHelper();

					if ( null != this.CalendarInfo )
						this.CalendarInfo.Appointments.BumpVersionNumber();

					base.NotifyPropChange( PropertyIds.IsRemoved );
				}
			}
		}

		/// <summary>
		/// Indicates whether IsRemoved should be serialized.
		/// </summary>
		/// <returns>True if the appointment is removed.</returns>
		protected bool ShouldSerializeIsRemoved()
		{
			return this.isRemoved;
		}

		/// <summary>
		/// Resets IsRemoved to false.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetIsRemoved()
		{
			// This writes the field directly, so there is no variance, no version bump and no
			// notification.
			this.isRemoved = false;
		}
		#endregion // Recurrence

		#endregion // Properties

		#region Variance Support

		internal bool IsPropertyValueDirty( AppointmentPropIds appointmentPropId )
		{
			return ( this.dirtyProps & appointmentPropId ) == appointmentPropId;
		}

		internal void DirtyPropertyValue( AppointmentPropIds appointmentPropId )
		{
			if ( this.suspendVarianceCreation )
				return;

			this.dirtyProps |= appointmentPropId;
		}

		internal void SetRecurringAppointmentRoot( Appointment newVal )
		{
			this.recurringAppointmentRoot = newVal;
		}

		internal void MakeVarianceHelper()
		{
			this.MakeVarianceHelper( AppointmentPropIds.None );
		}

		internal void MakeVarianceHelper( AppointmentPropIds propIds )
		{
			try
			{
				// Avoid recursion through CheckTimer while the variance is being added.
				this.suspendTimerCheck = true;

				// The early returns cover four cases: variance creation suspended, not an
				// occurrence, a root without a recurrence, or already a variance.
				if ( this.suspendVarianceCreation )
					return;

				if ( null == this.recurringAppointmentRoot || null == this.recurringAppointmentRoot.Recurrence )
					return;

				if ( this.recurringAppointmentRoot.Recurrence.Variances.Contains( this ) )
					return;

				this.RecurringAppointmentRoot.Recurrence.Variances.Add( this );
			}
			finally
			{
				this.suspendTimerCheck = false;

				// propIds are ORed into dirtyProps in finally. They are recorded even on the early
				// returns and while variance creation is suspended.
				if ( AppointmentPropIds.None != propIds )
					this.dirtyProps |= propIds;
			}
		}

		internal void UndoVariance()
		{
			AppointmentRecurrence rootRecurrence = null != this.recurringAppointmentRoot ? this.recurringAppointmentRoot.Recurrence : null;
			if ( null != rootRecurrence )
			{
				Appointment variance = rootRecurrence.Variances[ this.OriginalStartDateTime ];
				if ( null != variance )
					rootRecurrence.Variances.Remove( variance );
			}

			this.dirtyProps = AppointmentPropIds.None;
		}

		internal void SuspendVarianceCreation()
		{
			this.suspendVarianceCreation = true;
		}

		internal void ResumeVarianceCreation()
		{
			this.suspendVarianceCreation = false;
		}

		internal void RemoveRecurringAppointmentRoot()
		{
			this.recurringAppointmentRoot = null;
		}

		internal bool IsInitializingRecurrence
		{
			get
			{
				return this.isInitializingRecurrence;
			}
		}

		internal int VariancesVersion
		{
			get
			{
				return this.variancesVersion;
			}
			set
			{
				this.variancesVersion = value;
			}
		}

		internal Appointment Variance
		{
			get
			{
				if ( null == this.recurringAppointmentRoot || null == this.recurringAppointmentRoot.Recurrence )
					return null;

				// Matching versions return null without a lookup. variancesVersion starts at -1.
				if ( this.variancesVersion == this.recurringAppointmentRoot.Recurrence.VariancesVersion )
					return null;

				// Variances are keyed by original start date time, not by the current start.
				return this.RecurringAppointmentRoot.Recurrence.Variances[ this.OriginalStartDateTime ];
			}
		}

		internal void VerifyDisposed()
		{
			// Once its root is disposed, an occurrence disposes itself on its next property
			// access.
			if ( null != this.recurringAppointmentRoot && this.recurringAppointmentRoot.Disposed && ! this.Disposed )
				this.Dispose();
		}

		internal void SetDateProperties( System.DateTime startDateTime, System.DateTime endDateTime, bool setOriginalStartDateTime )
		{
			this.SetDateProperties( startDateTime, endDateTime, setOriginalStartDateTime, true );
		}

		internal void SetDateProperties( System.DateTime startDateTime, System.DateTime endDateTime, bool setOriginalStartDateTime, bool updateDataSource )
		{
			this.day = null;

			// Reversed inputs are swapped, so (11:00, 10:00) is stored as 10:00 to 11:00.
			if ( startDateTime > endDateTime )
			{
				System.DateTime temp = endDateTime;
				endDateTime = startDateTime;
				startDateTime = temp;
			}

			this.startDateTime = startDateTime;
			// With updateDataSource false, only the fields are written.
			if ( updateDataSource )
				this.BoundPropertySet( AppointmentsDataBindingPropertyId.StartDateTimeMember, this.startDateTime, AppointmentPropIds.StartDateTime );

			this.endDateTime = endDateTime;
			if ( updateDataSource )
				this.BoundPropertySet( AppointmentsDataBindingPropertyId.EndDateTimeMember, this.endDateTime, AppointmentPropIds.EndDateTime );

			// The original start is taken after the swap, so it is always the earlier date.
			if ( setOriginalStartDateTime )
			{
				this.originalStartDateTime = startDateTime;
				if ( updateDataSource )
					this.BoundPropertySet( AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember, this.originalStartDateTime, AppointmentPropIds.OriginalStartDateTime );
			}
		}

		#endregion // Variance Support

		#region Date Range Helpers

		internal void AddAppointmentsForDateRangeHelper( Owner[] owners, ArrayList list, System.DateTime rangeStartDateTime, System.DateTime rangeEndDateTime, bool adjustAllDayEvents )
		{
			System.DateTime start, end;
			bool isRoot = this.IsRecurringAppointmentRoot;
			bool isAllDayEvent = this.AllDayEvent;

			if ( isRoot )
			{
				start = this.recurrence.RangeStartDate;
				end = this.recurrence.EndOfRecurrence;
			}
			else
			{
				start = this.StartDateTime;
				end = this.EndDateTime;

				if ( isAllDayEvent && adjustAllDayEvents )
				{
					start = UltraCalendarInfo.ForceEarliestTimeOfDay( start );
					end = UltraCalendarInfo.ForceLatestTimeOfDay( end );
				}
			}

			// A timed appointment that ends exactly at the range start is left out. A zero-length
			// one at that point is still kept. All-day occurrences use their logical-day extents
			// instead, replacing the adjustment above.
			if ( ! isAllDayEvent && ! isRoot )
			{
				// An appointment that ends exactly where the range starts does not fall in the range.
				if ( end == rangeStartDateTime && start != end )
					return;
			}
			else if ( isAllDayEvent && ! isRoot )
			{
				this.GetAllDayEventTimes( out start, out end );
			}

			// Ranges are compared after that adjustment, and for a root the whole recurrence range
			// is used.
			if ( ! UltraCalendarInfo.DoDateRangesIntersect( start, end, rangeStartDateTime, rangeEndDateTime ) )
				return;

			// A null owners array means no owner filter.
			if ( null != owners && ! this.IsAssociatedWithOwners( owners ) )
				return;

			// A root adds its expanded occurrences for the range, never itself.
			if ( this.IsRecurringAppointmentRoot )
			{
				this.Recurrence.AddAppointmentsForDateRange( list, rangeStartDateTime, rangeEndDateTime );
				return;
			}

			// Removed occurrences are never listed.
			if ( ! this.IsRemoved )
				list.Add( this );
		}

		internal bool DoesDateRangeHaveActivity( System.DateTime rangeStartDateTime, System.DateTime rangeEndDateTime, bool includeHidden )
		{
			if ( this.IsRecurringAppointmentRoot )
				return this.Recurrence.DoesDateRangeHaveActivity( rangeStartDateTime, rangeEndDateTime, includeHidden );

			System.DateTime start = this.StartDateTime;
			System.DateTime end = this.EndDateTime;

			if ( ! this.AllDayEvent && ! this.IsRecurringAppointmentRoot && end == rangeStartDateTime && start != end )
				return false;

			if ( this.IsRemoved )
				return false;

			return UltraCalendarInfo.DoDateRangesIntersect( start, end, rangeStartDateTime, rangeEndDateTime ) &&
				( includeHidden || this.VisibleResolved );
		}

		internal void MoveIntoToLogicalDay()
		{
			this.MoveIntoToLogicalDay( null );
		}

		internal void MoveIntoToLogicalDay( UltraCalendarInfo owningCalendarInfo )
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			if ( null == calendarInfo )
				calendarInfo = owningCalendarInfo;

			// Nothing is done unless the calendar's logical day differs.
			if ( null == calendarInfo || ! calendarInfo.IsLogicalDayDifferent )
				return;

			System.DateTime start = this.StartDateTime;
			System.DateTime end = this.EndDateTime;
			// The duration is kept. The start is fitted first, the end is placed that duration
			// later, and then the end is fitted on its own. A 90-minute appointment stays 90
			// minutes unless the end has to be pulled in.
			TimeSpan duration = end.Subtract( start );

			calendarInfo.VerifyTimeForLogicalDayStart( ref start );
			end = start.Add( duration );
			calendarInfo.VerifyTimeForLogicalDayEnd( ref end );

			// The dates are written only when something moved, and the original start is then set
			// to the new start.
			if ( start != this.StartDateTime || end != this.EndDateTime )
				this.SetDateProperties( start, end, true );
		}

		internal bool DoesStartDateTimeFallInLogicalDay( out System.DateTime logicalDay )
		{
			System.DateTime start = this.StartDateTime;
			logicalDay = start.Date;

			UltraCalendarInfo calendarInfo = this.CalendarInfo;
			// On a calendar without a shifted logical day, the start's date is the logical day.
			if ( null == calendarInfo || ! calendarInfo.IsLogicalDayDifferent )
				return true;

			// Check the day of the start date, then the day before, then the day after.
			int[] dayOffsets = new int[] { 0, -1, 2 };
			// The offsets add up rather than being absolute. 0 checks the start's own date, -1
			// then steps to the day before, and +2 steps from there to the day after. For a start
			// on the 10th, the logical-day extents of the 10th, the 9th and the 11th are tried in
			// that order.
			foreach ( int dayOffset in dayOffsets )
			{
				logicalDay = logicalDay.AddDays( dayOffset );

				System.DateTime extentStart, extentEnd;
				calendarInfo.GetLogicalDayExtent( logicalDay, out extentStart, out extentEnd );

				if ( start >= extentStart && start <= extentEnd )
					return true;
			}

			// On failure, logicalDay holds the last day tried, which is the day after the start.
			return false;
		}

		/// <summary>
		/// Indicates whether the appointment spans more than one logical day.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool IsMultiDay
		{
			get
			{
				return this.IsMultiDayHelper( this.CalendarInfo );
			}
		}

		internal bool IsMultiDayHelper( UltraCalendarInfo calendarInfo )
		{
			System.DateTime start = this.StartDateTime;
			System.DateTime end = this.EndDateTime;
			TimeSpan duration = end.Subtract( start );
			TimeSpan logicalDayDuration = null != calendarInfo ? calendarInfo.LogicalDayDuration : UltraCalendarInfo.defaultLogicalDayDuration;

			// A span longer than one logical day always touches more than one day.
			if ( duration > logicalDayDuration )
				return true;

			// A zero-length appointment sits on a single day, whatever its time.
			if ( duration == TimeSpan.Zero )
				return false;

			// dayBoundary starts at midnight of the start date and is then shifted by the
			// calendar's logical day offset.
			System.DateTime dayBoundary = start.Date;
			TimeSpan logicalDayOffset = TimeSpan.Zero;
			if ( null != calendarInfo )
			{
				logicalDayOffset = calendarInfo.LogicalDayOffset;
				calendarInfo.ApplyLogicalDayOffset( ref dayBoundary );
			}

			// All-day events use their normalized day extents. Timed appointments pull the end
			// back one second, so an end exactly on a boundary stays on the earlier day: 22:00 to
			// 00:00 is tested as ending at 23:59:59.
			if ( this.AllDayEvent )
				this.GetAllDayEventTimes( out start, out end );
			else
				end = end.Subtract( ActivityBase.OneSecond );

			// An appointment that fills exactly one logical day, starting on its boundary, is a
			// single day.
			if ( start == dayBoundary && duration == logicalDayDuration )
				return false;

			// With a zero or negative offset, the boundary to test is the next day's start rather
			// than the start's own day.
			if ( logicalDayOffset.TotalMinutes <= 0 )
				dayBoundary = dayBoundary.AddDays( 1 );

			// Straddling the first boundary means two logical days are touched.
			if ( start < dayBoundary && end > dayBoundary )
				return true;

			// The boundary one logical day further on is checked as well.
			System.DateTime nextDayBoundary = dayBoundary.Add( logicalDayDuration );
			if ( end > nextDayBoundary && start < nextDayBoundary )
				return true;

			// A span of exactly the default logical day length counts as multi-day, except for a
			// timed appointment that starts exactly on the boundary.
			if ( duration == UltraCalendarInfo.defaultLogicalDayDuration &&
				( ( this.AllDayEvent && start == dayBoundary ) || start != dayBoundary ) )
				return true;

			// On a calendar without a shifted logical day, differing dates of start and adjusted
			// end mean multi-day. The exception is an end at exactly midnight on a span shorter
			// than one day.
			if ( ( null == calendarInfo || ! calendarInfo.IsLogicalDayDifferent ) && start.Date != end.Date )
				return ! ( end.TimeOfDay == TimeSpan.Zero && duration.TotalDays < 1 );

			return false;
		}

		#endregion // Date Range Helpers

		#region Timer Code
		private void OnTimeElapsed( object sender, TimeElapsedEventArgs e )
		{
			// Signals are ignored while reparenting or after disposal.
			if( this.IsBeingReparented )
				return;

			if ( this.Disposed )
				return;

			bool isActionEnabled = this.IsActionEnabled;
			bool isReminderEnabled = this.IsReminderEnabled;
			Appointment nextActivity = null;

			// A root stands for the whole series, so the occurrence due now must be found before
			// the reminder and action logic below.
			if ( this.IsRecurringAppointmentRoot )
			{
				if ( isActionEnabled || isReminderEnabled )
				{
					AppointmentRecurrence recurrence = this.Recurrence;

					// When e.Immediate is set, the occurrence search starts at the recurrence's
					// range start instead of the signal's date, and no next signal is set from the
					// result.
					bool prevTrigger = e.Immediate;

					// First look for any variances that have started and use it to
					// set the next notification if we find one.
					VariancesCollection variances = recurrence.Variances;
					int count = variances.Count;
					
					// Scanning from the last variance, the first one that has started, is not
					// removed and has a reminder or action enabled becomes the candidate.
					for ( int i = count - 1; i >= 0; i-- )
					{
						Appointment van = variances[ i ];
						if ( van != null && ! van.IsRemoved && van.StartDateTime <= e.SignalTime )
						{
							if ( van.IsReminderEnabled || van.IsActionEnabled )
							{
								nextActivity = van;
								break;
							}
						}
					}

					// Create a copy of ranges (we don't want to effect the results of the recurrence)
					ArrayList ranges = new ArrayList(1);

					// Now add Appointments for the current day to find the next activity.
    				DateTime rangeStartDate = 
						prevTrigger ? recurrence.RangeStartDate : e.SignalTime.Date;

					// The range ends with the last minute of the day.
					DateTime rangeEndDate = prevTrigger
						? e.SignalTime.Date.AddMinutes( 1439 )
						: rangeStartDate.Date.AddMinutes( 1439 );

					// The occurrences go into a new list, and the range ends at 23:59 (1439
					// minutes) of the signal's day.
					recurrence.AddAppointmentsForDateRange(  ranges, 
						rangeStartDate,
						rangeEndDate );
						
					int occurrencesCount = ranges != null ? ranges.Count : 0;

					// See if we need to set the next notification.
					for ( int i = occurrencesCount - 1; i >= 0; i-- )
					{
						Appointment a = ranges[i] as Appointment;

						if ( null != a )
						{
							// An occurrence triggers at its reminder date when it has a reminder,
							// otherwise at its start.
							DateTime dt = a.StartDateTime;
							if ( a.HasReminder )
								dt = a.Reminder.ReminderDate;

							DateTime compareDt = null != nextActivity ? nextActivity.StartDateTime : DateTime.MinValue;
							
							// The first occurrence from the end that is already due and later than
							// the candidate's start wins. Once a trigger earlier than the
							// candidate is met, the scan stops.
							if ( dt <= e.SignalTime && dt > compareDt )
							{
								nextActivity = a;
								break;
							}
							else
							{
								if ( null != nextActivity && dt < compareDt )
									break; 
							}
						}
					}

					// For a normal signal, the next one is set to the chosen occurrence's end. If
					// that end is already past, it is set one minute after the signal.
					if ( false == prevTrigger && null != nextActivity )
					{
						DateTime nextNotification = nextActivity.EndDateTime;
						if ( nextNotification < e.SignalTime )
							nextNotification = e.SignalTime.AddMinutes( 1 );

						e.NextNotification = nextNotification;
					}

					// With no due occurrence there is nothing to remind or invoke.
					if ( null == nextActivity )
						return;
				}
			}
			
			// From here on, the work applies to the found occurrence, or to this appointment when
			// it is not a root.
			Appointment reminderAppt	  = null != nextActivity ? nextActivity : this;

			// A variance carries its own reminder and action settings, so the flags are re-read
			// from it.
			if ( reminderAppt.IsVariance )
			{
				isReminderEnabled = reminderAppt.IsReminderEnabled;
				isActionEnabled = reminderAppt.IsActionEnabled;
			}

			if ( isReminderEnabled )
			{
				DateTime reminderDateTime = reminderAppt.Reminder.ReminderDate;
				// A reminder that is not yet due only moves the next signal to its date.
				if( e.SignalTime < reminderDateTime )
				{
					e.NextNotification = reminderDateTime;
				}
				else if ( null != reminderAppt.CalendarInfo )
				{
					// For owner actions and reminder, see if the appointment's owner allows actions and reminders.
					if ( null == reminderAppt.Owner || reminderAppt.Owner.AppointmentActionsEnabledResolved )
					{
						reminderAppt.CalendarInfo.DisplayReminderDialog(reminderAppt);

						// The reminder may have been changed while the reminder was processed,
						// so get the reminder date again and adjust the next notification if need be.
						//
						if ( ! reminderAppt.Disposed && reminderAppt.IsReminderEnabled )
						{
							reminderDateTime = reminderAppt.Reminder.ReminderDate;
							if( e.SignalTime < reminderDateTime )
								e.NextNotification = reminderDateTime;
						}
					}
					else
					{
						// For owners with disabled actions set the Reminder.Enabled to false so
						// the reminder dialog doesn't show up again.
						//
						reminderAppt.Reminder.Enabled = false;
					}
				}
			}

			if ( isActionEnabled )
			{
				// Once the start is reached, the action runs and is then disabled even if the
				// owner blocked it, so it cannot fire again.
				if ( e.SignalTime >= reminderAppt.StartDateTime )
				{
					// For owner actions and reminder, see if the appointment's owner allows actions and reminders.
					if ( null == reminderAppt.Owner || reminderAppt.Owner.AppointmentActionsEnabledResolved )
					{
						reminderAppt.Action.Invoke();
					}
					
					reminderAppt.Action.Enabled = false;
				}
				else
				{
					// Before the start, the next signal is set to the start itself.
					e.NextNotification = reminderAppt.StartDateTime;
				}
			}

			if ( this.IsRecurringAppointmentRoot )
			{
				// Compute the next non variance start time after the current activity
				// and set the next notification to that time.
				//
				DateTime nextTimeOfDay = null != nextActivity ? nextActivity.EndDateTime.AddMinutes( 1 ) : e.SignalTime.AddMinutes( 1 );

                Appointment appt = this.Recurrence.GetNextNonVarianceOccurrence( nextTimeOfDay );
			
				// With no later occurrence, the root is signalled again one minute from now.
				e.NextNotification = null != appt ? appt.StartDateTime : DateTime.Now.AddMinutes( 1 );
			}
		}

		internal void CheckTimer( )
		{
			// This is set by MakeVarianceHelper while a variance is being added.
			if ( this.suspendTimerCheck )
				return;

			// The reminder dialog is shown through the calendar, so without one the timer is
			// released.
			if ( null == this.owningCalendarInfo )
			{
				this.DetachTimer( );
				return;
			}

			bool actionEnabled = this.IsActionEnabled;
			bool reminderEnabled = this.IsReminderEnabled;

			if ( actionEnabled || reminderEnabled )
			{
				DateTime d;
				// With both enabled, the earlier time wins. A start of 10:00 with a reminder date
				// of 9:45 schedules 9:45.
				if( actionEnabled && reminderEnabled != false )
					d = this.Min( this.StartDateTime, this.Reminder.ReminderDate );
				else if( actionEnabled )
					d = this.StartDateTime;
				else
					d = this.Reminder.ReminderDate;
				

				// An attached handler only moves TimerServer.NextNotification. Otherwise the
				// handler is attached once.
				if ( this.timerAttached )
				{
					TimerServer.NextNotification = d;
				}
				else
				{
					this.timerAttached = true;
					TimerServer.Attach( d, this.TimeElapsedEventHandler );
					// Attaching re-enables the finalizer that the constructors suppressed, so the
					// finalizer can detach from TimerServer. DetachTimer suppresses it again.
					GC.ReRegisterForFinalize( this );
				}
			}
			else
			{
				this.DetachTimer();
			}
		}

		private void DetachTimer()
		{
			if ( this.timerAttached )
			{
				TimerServer.Detach( this.TimeElapsedEventHandler );
				this.timerAttached = false;
				GC.SuppressFinalize( this );
			}
		}

		/// <summary>
		/// Returns the minimum of two dates.
		/// </summary>
		/// <param name="d1">DateTime</param>
		/// <param name="d2">DateTime</param>
		/// <returns>DateTime</returns>
		private DateTime Min( DateTime d1, DateTime d2 )
		{
			if ( d1 < d2 )
			{
				return d1; 
			}
			return d2;
		}

		private TimeElapsedEventHandler TimeElapsedEventHandler
		{
			get
			{
				if ( this.timeElapsedEventHandler == null )
					this.timeElapsedEventHandler = new TimeElapsedEventHandler( this.OnTimeElapsed ); 

				return this.timeElapsedEventHandler;
			}
		}

		private bool IsReminderEnabled
		{ 
			get
			{
				// Removed occurrences never remind. An occurrence without its own reminder uses
				// the root's.
				if ( this.IsRemoved )
					return false;

				bool enabled = false;
				if ( null != this.reminder )
				{
					enabled = this.reminder.Enabled;
				}
				else if ( null != this.recurringAppointmentRoot )
				{
					enabled = this.recurringAppointmentRoot.IsReminderEnabled;
				}
				
				// When a reminder-enabled member is bound, the value comes through
				// Reminder.Enabled. That creates a reminder if none exists yet.
				if ( null != this.bindingListObject )
				{
					UltraCalendarInfo ci = this.owningCalendarInfo;
					if ( null != ci && ! string.IsNullOrEmpty( ci.DataBindingsForAppointments.ReminderEnabledMember ) )
					{
						// Get the bound value directly.
						enabled = this.Reminder.Enabled;
					}
				}
				
				return enabled;
			}
		}

		private bool IsActionEnabled
		{ 
			get
			{
				if ( this.IsRemoved )
					return false;

				// The appointment's own action decides; otherwise the root's is used. Removed
				// occurrences never act.
				if ( null != this.action )
					return this.action.Enabled;
				else if ( null != this.recurringAppointmentRoot )
					return this.recurringAppointmentRoot.IsActionEnabled;

				return false;
		    }
		}

		#endregion // Timer Code

		#region OnSubObjectPropChanged
		/// <summary>
		/// Overridden. Called when a property of one of the sub objects changes.
		/// </summary>
		/// <param name="propChange">Property change information.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Owner changes are not forwarded. Only a key change is copied into ownerKey and the
			// row.
			if ( null != this.owner && propChange.Source == this.owner )
			{
				if ( propChange.PropId is NotifyId && (NotifyId)propChange.PropId == NotifyId.Key )
				{
					this.ownerKey = this.owner.Key;

					this.BoundPropertySet( AppointmentsDataBindingPropertyId.OwnerKeyMember, this.ownerKey, AppointmentPropIds.OwnerKey );
				}

				return;
			}

			if ( this.HasAppearance && propChange.Source == this.appearanceHolder.RootAppearance )
			{
				// The first appearance change on an occurrence marks it dirty and makes it a
				// variance.
				if ( null != this.recurringAppointmentRoot && ! this.IsPropertyValueDirty( AppointmentPropIds.Appearance ) )
				{
					this.DirtyPropertyValue( AppointmentPropIds.Appearance );
					this.MakeVarianceHelper( );
				}

				// Delegate the property change.
				this.NotifyPropChange( PropertyIds.Appearance, propChange );

				return;
			}

			if ( propChange.Source == this.action )
			{
				if ( propChange.PropId is PropertyIds )
				{
					PropertyIds internalPropId = (PropertyIds)propChange.PropId;
					switch ( internalPropId )
					{
						// Changes to Enabled or Command may start or stop the timer.
						case PropertyIds.Enabled:
						case PropertyIds.Command:
							this.CheckTimer( );
							break;
					}
				}

				// Delegate the property change.
				this.NotifyPropChange( PropertyIds.Action, propChange );

				return;
			}

			if ( propChange.Source == this.reminder )
			{
				if ( propChange.PropId is PropertyIds )
				{
					switch ( (PropertyIds)propChange.PropId )
					{
						case PropertyIds.Enabled:
						case PropertyIds.DisplayInterval:
						case PropertyIds.DisplayIntervalUnits:
						case PropertyIds.SnoozeInterval:
						case PropertyIds.SnoozeIntervalUnits:
						case PropertyIds.Snoozed:
							this.CheckTimer();
							break;
					}
				}
				
				// Delegate the property change.
				this.NotifyPropChange( PropertyIds.Reminder, propChange );

				return;
			}

			// Recurrence changes are written to the row before they are forwarded.
			if ( null != this.recurrence && propChange.Source == this.recurrence )
			{
				this.OnRecurrenceChanged();

				// Delegate the property change.
				this.NotifyPropChange( PropertyIds.Recurrence, propChange );
			}
		}
		#endregion // OnSubObjectPropChanged

		#region NotifyRecurrenceChanged
		/// <summary>
		/// Updates the data source with the recurrence and notifies that the recurrence has changed.
		/// </summary>
		internal void NotifyRecurrenceChange()
		{
			this.OnRecurrenceChanged();

			// Delegate the property change.
			this.NotifyPropChange( PropertyIds.Recurrence );
		}
		#endregion // NotifyRecurrenceChanged

		#region OnRecurrenceChanged
		/// <summary>
		/// Called when the appointment's recurrence has changed.
		/// </summary>
		private void OnRecurrenceChanged()
		{
			UltraCalendarInfo calendarInfo = this.CalendarInfo;

			// Only bound appointments write back. The recurrence bytes use the date mode of the
			// all-properties member.
			if (   null != calendarInfo && ! this.Disposed && null != this.BindingListObject )
			{
				AppointmentsDataBinding result				= calendarInfo.DataBindingsForAppointments;
				bool serializeDatesAsUniversalTime			= ( result.AllPropertiesMemberSerializationMode == DateSerializationMode.SerializeDatesAsUniversalTime);

				this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceMember, this.recurrence.Save( serializeDatesAsUniversalTime ), 
					AppointmentPropIds.Recurrence );

				// The root carries the recurrence itself, so its RecurrenceId member is written as
				// DBNull.
				this.BoundPropertySet( AppointmentsDataBindingPropertyId.RecurrenceIdMember, DBNull.Value, AppointmentPropIds.RecurrenceId );
			}
		}
		#endregion // OnRecurrenceChanged

		#region WakeReminder
		internal void WakeReminder( )
		{
			// Un-snoozing changes the reminder date, so the timer is rescheduled.
			if ( null != this.reminder && this.reminder.Snoozed )
			{
				this.reminder.Snoozed = false;
				this.CheckTimer( );
			}
		}
		#endregion // WakeReminder 

		#region OnDispose
		/// <summary>
		/// Detach the timer before we are disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Detaching also suppresses finalization again. The owner handler is removed so the
			// owner no longer calls into a disposed appointment.
			this.DetachTimer();

			// Unhook from the owner.
			//
			if ( null != this.owner )
			{
				this.owner.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.owner = null;
				this.ownerKey = null;
			}

			base.OnDispose();
		}
		#endregion // OnDispose

		#region Finalizer
		/// <summary>
		/// Finalizer.
		/// </summary>
		~Appointment()
		{
			// The finalizer only runs while registered by CheckTimer, and it releases the
			// TimerServer handler.
			this.DetachTimer();
		}
		#endregion // Finalizer 

		#region IEditableActivity

		ActivityTypeEnum IEditableActivity.ActivityType
		{
			get
			{
				return ActivityTypeEnum.Appointment;
			}
		}

		bool IEditableActivity.IsInEditMode
		{
			get
			{
				return null != this.editModeControl;
			}
		}

		bool IEditableActivity.IsReadOnly
		{
			get
			{
				return this.LockedResolved;
			}
		}

		void IEditableActivity.ResolveAppearance( IEmbeddableEditorOwner infoProvider, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null == infoProvider )
				return;

			bool isInEditMode = infoProvider.IsActivityInEditMode( this );
			infoProvider.ResolveEditAppearance( this, isInEditMode, ref appearance, ref requestedProps );
		}

		UltraScheduleControlBase IEditableActivity.EditModeControl
		{
			get
			{
				return this.editModeControl;
			}
			set
			{
				this.editModeControl = value;
			}
		}

		object IEditableActivity.EditorContext
		{
			get
			{
				return this.editorContext;
			}
			set
			{
				this.editorContext = value;
			}
		}

		#endregion // IEditableActivity

		#region Data Binding

		/// <summary>
		/// Returns the index of the appointment's list object in the data source.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int BindingListIndex
		{
			get
			{
				return this.bindingListIndex;
			}
		}

		/// <summary>
		/// Returns the list object in the data source that the appointment is bound to.
		/// </summary>
		[ Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public object BindingListObject
		{
			get
			{
				return this.bindingListObject;
			}
		}

		/// <summary>
		/// Returns or sets the data key of the appointment.
		/// </summary>
		public object DataKey
		{
			get
			{
				this.VerifyDisposed();

				object boundValue;
				if ( this.IsBoundPropertyValueDirty( AppointmentPropIds.DataKey ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.DataKeyMember, typeof(object), out boundValue, true ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.DataKey );
					this.dataKey = boundValue;
				}

				if ( null == this.RecurringAppointmentRoot || this.Disposed )
					return this.dataKey;

				Appointment variance = this.Variance;
				if ( null != variance && variance.IsPropertyValueDirty( AppointmentPropIds.DataKey ) )
					return variance == this ? this.dataKey : variance.DataKey;

				return this.RecurringAppointmentRoot.DataKey;
			}
			set
			{
				this.VerifyDisposed();

				// Keys are compared by reference, so a new boxed copy of the same number counts as
				// a change.
				if ( value != this.DataKey )
				{
					bool notify = true;
					if ( this.IsRecurringAppointmentRoot || null == this.RecurringAppointmentRoot )
					{
						this.dataKey = value;

						this.BoundPropertySet( AppointmentsDataBindingPropertyId.DataKeyMember, value, AppointmentPropIds.DataKey );
					}
					else
					{
						this.MakeVarianceHelper();

						this.DirtyPropertyValue( AppointmentPropIds.DataKey );
						Appointment variance = this.Variance;
						if ( null != variance && variance != this )
						{
							variance.DataKey = value;
							notify = false;
						}
						else
						{
							this.dataKey = value;

							this.BoundPropertySet( AppointmentsDataBindingPropertyId.DataKeyMember, value, AppointmentPropIds.DataKey );
						}
					}

					if ( notify )
						base.NotifyPropChange( PropertyIds.DataKey );
				}
			}
		}

		void IDataBoundItem.VerifyItem()
		{
			// A disposed root is dropped so that it can be found again from the recurrence id.
			if ( null != this.recurringAppointmentRoot && this.recurringAppointmentRoot.Disposed )
				this.recurringAppointmentRoot = null;
		}

		object IDataBoundItem.ListObject
		{
			get
			{
				return this.bindingListObject;
			}
			set
			{
				this.bindingListObject = value;
			}
		}

		int IDataBoundItem.ListIndex
		{
			get
			{
				return this.bindingListIndex;
			}
			set
			{
				this.bindingListIndex = value;
			}
		}

		bool IDataBoundItem.DirtyItem( UltraCalendarInfo calendarInfo, bool checkValidity )
		{
			// This is reset first, so a row without a blob is read member by member.
			this.usedAllProperties = false;

			if ( ! this.Disposed && null != calendarInfo && null != this.BindingListObject )
			{
				AppointmentsDataBinding dataBinding = calendarInfo.DataBindingsForAppointments;
				// When the data source has an all-properties member holding data, the appointment
				// is rebuilt from that blob. An unreadable blob rejects the item.
				PropertyDescriptor allPropertiesDescriptor = dataBinding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.AllPropertiesMember ];
				if ( null != allPropertiesDescriptor )
				{
					object value = allPropertiesDescriptor.GetValue( this.BindingListObject );
					if ( value != DBNull.Value )
					{
						Appointment source = Appointment.FromBytes( (byte[])value, calendarInfo.DeserializationBinder );
						if ( null == source )
							return false;

						// Passing true keeps this appointment's own calendar and binding
						// information while copying everything else, including sub-objects.
						this.InitializeFrom( source, true, true, false );
						this.usedAllProperties = true;
					}
				}
			}

			calendarInfo.OnAppointmentDataInitialized( new AppointmentDataInitializedEventArgs( this ) );

			// Every cached property is then re-read from the row on its next access.
			this.bindingDirtyProps = AppointmentPropIds.All;

			// With checkValidity, rows whose start, end or subject member holds DBNull are
			// rejected.
			if ( checkValidity && ! this.DirtyItemValidateHelper() )
				return false;

			calendarInfo.Appointments.BumpVersionNumber();

			base.NotifyPropChange( PropertyIds.Appointment );

			return true;
		}

		private bool DirtyItemValidateHelper()
		{
			if ( ! this.Disposed && null != this.CalendarInfo && null != this.BindingListObject )
			{
				AppointmentsDataBinding dataBinding = this.CalendarInfo.DataBindingsForAppointments;

				// The start, end and subject members must not hold null values.
				AppointmentsDataBindingPropertyId[] requiredMembers = new AppointmentsDataBindingPropertyId[]
				{
					AppointmentsDataBindingPropertyId.StartDateTimeMember,
					AppointmentsDataBindingPropertyId.EndDateTimeMember,
					AppointmentsDataBindingPropertyId.SubjectMember
				};

				foreach ( AppointmentsDataBindingPropertyId requiredMember in requiredMembers )
				{
					PropertyDescriptor descriptor = dataBinding.PropertyDescriptors[ (int)requiredMember ];
					if ( null != descriptor && descriptor.GetValue( this.BindingListObject ) == DBNull.Value )
						return false;
				}
			}

			return true;
		}

		void IDataBoundItem.DirtyPropertyCache()
		{
			this.bindingDirtyProps = AppointmentPropIds.All;
		}

		internal bool BoundPropertyGet( AppointmentsDataBindingPropertyId currentPropertyId, Type type, out object boundValue, bool ignoreDBNull )
		{
			boundValue = null;

			// This is a reentrancy guard. A bound read that triggers another bound read on this
			// appointment gets false.
			if ( this.isInBoundPropertyGet )
				return false;

			try
			{
				this.isInBoundPropertyGet = true;

				if ( ! this.CanProcessUpdate )
					return false;

				AppointmentsDataBinding dataBinding = this.CalendarInfo.DataBindingsForAppointments;
				PropertyDescriptor descriptor = dataBinding.PropertyDescriptors[ (int)currentPropertyId ];
				if ( null == descriptor )
					return false;

				string memberName = descriptor.Name;
				object listValue = null;
				try
				{
					// A getter that throws is treated as no value, not as an error.
					listValue = descriptor.GetValue( this.BindingListObject );
				}
				catch
				{
					return false;
				}

				if ( listValue != DBNull.Value )
				{
					// DateTime values go through the binding's date serialization and
					// deserialization modes. All other types go through ConvertHelper.
					if ( type == typeof(System.DateTime) )
						boundValue = dataBinding.ConvertDateTimeHelper( listValue, dataBinding.DateMembersSerializationMode, dataBinding.DateMembersDeserializationMode );
					else
						boundValue = dataBinding.ConvertHelper( listValue, type );

					return true;
				}

				// With ignoreDBNull, DBNull gives false and boundValue set to DBNull, so callers
				// keep their field. Description is the exception: when dirty it reads DBNull as an
				// empty string and returns true.
				if ( ignoreDBNull )
				{
					boundValue = DBNull.Value;

					if ( AppointmentsDataBindingPropertyId.DescriptionMember == currentPropertyId &&
						this.IsBoundPropertyValueDirty( AppointmentPropIds.Description ) )
					{
						boundValue = string.Empty;
						return true;
					}

					return false;
				}

				// Otherwise a null value raises AppointmentDataError, unless the data was loaded
				// from the all-properties blob.
				if ( ! this.usedAllProperties )
				{
					string errorMessage = SR.GetString("LE_Appointment_AppointmentDataError");
					AppointmentDataErrorEventArgs errorArgs = new AppointmentDataErrorEventArgs( this, currentPropertyId, dataBinding.ShowErrorMessageBox, memberName, boundValue, errorMessage );
					this.CalendarInfo.OnAppointmentDataError( errorArgs );

					// The message box is shown at most once per binding, because
					// ShowErrorMessageBox is switched off before showing it.
					if ( errorArgs.ShowMessageBox )
					{
						dataBinding.ShowErrorMessageBox = false;
						Infragistics.Win.UltraMessageBox.UltraMessageBoxManager.Show( errorMessage, SR.GetString("LE_Appointment_AppointmentDataError_MessageBox_Title") );
					}
				}

				return false;
			}
			finally
			{
				this.isInBoundPropertyGet = false;
			}
		}

		internal bool IsBoundPropertyValueDirty( AppointmentPropIds appointmentPropId )
		{
			return ( this.bindingDirtyProps & appointmentPropId ) == appointmentPropId;
		}

		internal void UndirtyBoundPropertyValue( AppointmentPropIds appointmentPropId )
		{
			this.bindingDirtyProps &= ~appointmentPropId;
		}

		internal void DirtyBoundPropertyValue( AppointmentPropIds propId )
		{
			this.bindingDirtyProps |= propId;
		}

		internal void DirtyBoundPropertyValue( AppointmentsDataBindingPropertyId propId )
		{
			this.bindingDirtyProps |= Appointment.ToAppointmentPropIds( propId );
		}

		private static AppointmentPropIds ToAppointmentPropIds( AppointmentsDataBindingPropertyId propId )
		{
			// Members not listed map to None, which makes DirtyBoundPropertyValue a no-op for
			// them.
			switch ( propId )
			{
				case AppointmentsDataBindingPropertyId.StartDateTimeMember:
					return AppointmentPropIds.StartDateTime;
				case AppointmentsDataBindingPropertyId.EndDateTimeMember:
					return AppointmentPropIds.EndDateTime;
				case AppointmentsDataBindingPropertyId.SubjectMember:
					return AppointmentPropIds.Subject;
				case AppointmentsDataBindingPropertyId.DescriptionMember:
					return AppointmentPropIds.Description;
				case AppointmentsDataBindingPropertyId.AllDayEventMember:
					return AppointmentPropIds.AllDayEvent;
				case AppointmentsDataBindingPropertyId.ReminderEnabledMember:
					return AppointmentPropIds.Reminder_Enabled;
				case AppointmentsDataBindingPropertyId.ReminderIntervalMember:
					return AppointmentPropIds.Reminder_DisplayInterval;
				case AppointmentsDataBindingPropertyId.ReminderUnitsMember:
					return AppointmentPropIds.Reminder_DisplayIntervalUnits;
				case AppointmentsDataBindingPropertyId.OwnerKeyMember:
					return AppointmentPropIds.OwnerKey;
				case AppointmentsDataBindingPropertyId.DataKeyMember:
					return AppointmentPropIds.DataKey;
				case AppointmentsDataBindingPropertyId.RecurrenceMember:
					return AppointmentPropIds.Recurrence;
				case AppointmentsDataBindingPropertyId.RecurrenceIdMember:
					return AppointmentPropIds.RecurrenceId;
				case AppointmentsDataBindingPropertyId.OriginalStartDateTimeMember:
					return AppointmentPropIds.OriginalStartDateTime;
				case AppointmentsDataBindingPropertyId.AllPropertiesMember:
					return AppointmentPropIds.All;
				default:
					return AppointmentPropIds.None;
			}
		}

		internal void BoundPropertySet( AppointmentsDataBindingPropertyId currentPropertyId, object newValue, AppointmentPropIds undirtyPropertyId )
		{
			if ( ! this.CanProcessUpdate )
				return;

			AppointmentsDataBinding dataBinding = this.CalendarInfo.DataBindingsForAppointments;
			// A member without its own descriptor is flagged so that the value is stored in the
			// all-properties blob instead.
			bool isUnboundMember = null == dataBinding.PropertyDescriptors[ (int)currentPropertyId ];
			this.BoundPropertySet( currentPropertyId, newValue, undirtyPropertyId, isUnboundMember );
		}

		internal bool CanProcessUpdate
		{
			get
			{
				return ! this.Disposed && null != this.CalendarInfo && null != this.BindingListObject && ! this.IsBeingRemoved;
			}
		}

		internal void BoundPropertySet( AppointmentsDataBindingPropertyId currentPropertyId, object newValue, AppointmentPropIds undirtyPropertyId, bool updateForUnboundMember )
		{
			if ( ! this.CanProcessUpdate )
				return;

			AppointmentsDataBinding dataBinding = this.CalendarInfo.DataBindingsForAppointments;

			// Members that are not bound individually are stored with all the properties.
			if ( updateForUnboundMember && null != dataBinding.PropertyDescriptors[ (int)AppointmentsDataBindingPropertyId.AllPropertiesMember ] )
			{
				// The whole appointment is written with Save() in place of the single value.
				currentPropertyId = AppointmentsDataBindingPropertyId.AllPropertiesMember;
				newValue = this.Save();
			}

			PropertyDescriptor descriptor = dataBinding.PropertyDescriptors[ (int)currentPropertyId ];
			if ( null == descriptor )
				return;

			// The data source is unwired and the row is put in edit mode around the write. Both
			// are undone in finally, even if SetValue throws.
			dataBinding.WireDataSource( false );
			DataBindingsBase.BeginEdit( this.BindingListObject );
			try
			{
				// In universal-time mode, DateTime values are converted with ToUniversalTime
				// before writing.
				if ( DateSerializationMode.SerializeDatesAsUniversalTime == dataBinding.DateMembersSerializationMode && newValue is System.DateTime )
					newValue = ((System.DateTime)newValue).ToUniversalTime();

				// Null is written as DBNull.
				if ( null == newValue )
					newValue = DBNull.Value;

				descriptor.SetValue( this.BindingListObject, newValue );
				// The value just written is treated as current, so the next get does not read it
				// back from the row.
				this.UndirtyBoundPropertyValue( undirtyPropertyId );
			}
			finally
			{
				DataBindingsBase.EndEdit( this.BindingListObject );
				dataBinding.WireDataSource( true );
			}
		}

		#endregion // Data Binding

		#region iCalendar Export

		internal static void AppendICalendarHeader( StringBuilder sb )
		{
			Appointment.AppendProperty( sb, "BEGIN", "VCALENDAR" );
			Appointment.AppendProperty( sb, "PRODID", "-//Infragistics,Inc.//UltraWinSchedule" );
			Appointment.AppendProperty( sb, "VERSION", "2.0" );
			Appointment.AppendProperty( sb, "METHOD", "PUBLISH" );
		}

		internal static void AppendICalendarFooter( StringBuilder sb )
		{
			Appointment.AppendProperty( sb, "END", "VCALENDAR" );
		}

		internal void AppendAppointment( StringBuilder sb )
		{
			Appointment.AppendProperty( sb, "BEGIN", "VEVENT" );

			// All-day events write VALUE=DATE in yyyyMMdd form from the resolved range, so DTEND
			// is the day after the last day.
			if ( this.AllDayEvent )
				Appointment.AppendProperty( sb, "DTSTART", new string[] { "VALUE" }, new string[] { "DATE" }, this.StartDateTimeResolved.ToString( "yyyyMMdd" ) );
			else
				Appointment.AppendProperty( sb, "DTSTART", Appointment.DateTime2iCalStr( this.StartDateTimeResolved, ! this.IsRecurringAppointmentRoot ) );

			if ( this.AllDayEvent )
				Appointment.AppendProperty( sb, "DTEND", new string[] { "VALUE" }, new string[] { "DATE" }, this.EndDateTimeResolved.ToString( "yyyyMMdd" ) );
			else
				Appointment.AppendProperty( sb, "DTEND", Appointment.DateTime2iCalStr( this.EndDateTimeResolved, ! this.IsRecurringAppointmentRoot ) );

			// A series and all its occurrences share the recurrence Id as UID. A standalone
			// appointment gets a new Guid on every export.
			if ( this.IsRecurringAppointmentRoot )
			{
				Appointment.AppendProperty( sb, "UID", this.Recurrence.Id.ToString() );
			}
			else
			{
				Appointment root = this.RecurringAppointmentRoot;
				if ( null != root )
					Appointment.AppendProperty( sb, "UID", root.Recurrence.Id.ToString() );
				else
					Appointment.AppendProperty( sb, "UID", Guid.NewGuid().ToString() );
			}

			// DTSTAMP is the moment of export.
			Appointment.AppendProperty( sb, "DTSTAMP", Appointment.DateTime2iCalStr( System.DateTime.Now ) );

			string descriptionText = this.Description;
			if ( null != descriptionText && descriptionText.Length > 0 )
				Appointment.AppendProperty( sb, "DESCRIPTION", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( descriptionText ) );

			string locationText = this.Location;
			if ( null != locationText && locationText.Length > 0 )
				Appointment.AppendProperty( sb, "LOCATION", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( locationText ) );

			string subjectText = this.Subject;
			if ( null != subjectText && subjectText.Length > 0 )
				Appointment.AppendProperty( sb, "SUMMARY", new string[] { "ENCODING" }, new string[] { "QUOTED-PRINTABLE" }, Appointment.EncodeString( subjectText ) );

			// Only an enabled reminder is exported as a VALARM.
			if ( null != this.reminder && this.reminder.Enabled )
				Appointment.AppendReminder( sb, this.reminder );

			// An RRULE is written only for a root.
			if ( null == this.RecurringAppointmentRoot && null != this.Recurrence )
				Appointment.AppendRecurrence( sb, this.recurrence );

			// An occurrence is identified by its original start, not its current one.
			if ( null != this.RecurringAppointmentRoot )
				Appointment.AppendProperty( sb, "RECURRENCE-ID", new string[] { "VALUE" }, new string[] { "DATE-TIME" }, Appointment.DateTime2iCalStr( this.OriginalStartDateTime ) );

			Appointment.AppendProperty( sb, "END", "VEVENT" );
		}

		private static void AppendRecurrence( StringBuilder iCalSB, AppointmentRecurrence recurrence )
		{
			bool includeDays = false;
			bool includeSetPosition = false;
			bool includeMonthDay = false;
			bool includeMonth = false;

			StringBuilder rule = new StringBuilder();
			rule.Append( "FREQ=" );

			switch ( recurrence.PatternFrequency )
			{
				case RecurrencePatternFrequency.Daily:
					rule.Append( "DAILY" );
					break;
				case RecurrencePatternFrequency.Weekly:
					rule.Append( "WEEKLY" );
					includeDays = true;
					break;
				case RecurrencePatternFrequency.Monthly:
					rule.Append( "MONTHLY" );
					// Calculated monthly and yearly patterns use BYSETPOS with BYDAY; all other
					// patterns use BYMONTHDAY.
					if ( RecurrencePatternType.Calculated == recurrence.PatternType )
					{
						includeSetPosition = true;
						includeDays = true;
					}
					else
					{
						includeMonthDay = true;
					}
					break;
				case RecurrencePatternFrequency.Yearly:
					rule.Append( "YEARLY" );
					includeMonth = true;
					if ( RecurrencePatternType.Calculated == recurrence.PatternType )
					{
						includeSetPosition = true;
						includeDays = true;
					}
					else
					{
						includeMonthDay = true;
					}
					break;
			}

			rule.Append( ";" );
			rule.Append( "INTERVAL=" + recurrence.PatternInterval + ";" );

			if ( includeSetPosition )
			{
				rule.Append( "BYSETPOS=" );
				// Last maps to -1, which counts from the end of the month.
				switch ( recurrence.PatternOccurrenceOfDayInMonth )
				{
					case RecurrencePatternOccurrenceOfDayInMonth.First:
						rule.Append( "1" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Second:
						rule.Append( "2" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Third:
						rule.Append( "3" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Fourth:
						rule.Append( "4" );
						break;
					case RecurrencePatternOccurrenceOfDayInMonth.Last:
						rule.Append( "-1" );
						break;
					default:
						// Any value outside these cases throws rather than writing a partial rule.
						throw new System.Exception( "Internal: Can't export iCalendar because RecurrencePatternOccurrenceOfDayInMonth enum changed." );
				}
				rule.Append( ";" );
			}

			if ( includeMonthDay )
				rule.Append( "BYMONTHDAY=" + recurrence.PatternDayOfMonth + ";" );

			if ( includeMonth )
				rule.Append( "BYMONTH=" + recurrence.PatternMonthOfYear + ";" );

			// BYDAY is left out when no day bits are set.
			if ( includeDays && 0 != (int)recurrence.PatternDaysOfWeek )
			{
				rule.Append( "BYDAY=" );

				string[] dayNames = new string[] { "SU", "MO", "TU", "WE", "TH", "FR", "SA" };
				int daysOfWeek = (int)recurrence.PatternDaysOfWeek;
				bool isFirstDay = true;

				// Bit i of PatternDaysOfWeek maps to dayNames[i], and the lowest bit is SU. A
				// value of 34 (bits 2 and 32) writes "BYDAY=MO,FR".
				for ( int dayIndex = 0, dayFlag = 1; dayIndex < 7; dayIndex++, dayFlag *= 2 )
				{
					if ( ( daysOfWeek & dayFlag ) > 0 )
					{
						if ( isFirstDay )
							isFirstDay = false;
						else
							rule.Append( "," );

						rule.Append( dayNames[ dayIndex ] );
					}
				}

				rule.Append( ";" );

				// Weekly rules with days always name Sunday as the week start.
				if ( RecurrencePatternFrequency.Weekly == recurrence.PatternFrequency )
				{
					rule.Append( "WKST=" );
					rule.Append( "SU" );
					rule.Append( ";" );
				}
			}

			switch ( recurrence.RangeLimit )
			{
				case RecurrenceRangeLimit.LimitByNumberOfOccurrences:
					rule.Append( "COUNT=" + recurrence.RangeMaxOccurrences );
					break;
				case RecurrenceRangeLimit.LimitByDate:
					rule.Append( "UNTIL=" + Appointment.DateTime2iCalStr( recurrence.RangeEndDate ) );
					break;
				case RecurrenceRangeLimit.NoLimit:
					// Without a limit, the trailing ';' is removed, so "FREQ=DAILY;INTERVAL=1;"
					// becomes "FREQ=DAILY;INTERVAL=1".
					if ( ';' == rule[ rule.Length - 1 ] )
						rule.Remove( rule.Length - 1, 1 );
					break;
				default:
					throw new System.Exception( "Internal: Can't export iCalendar because RecurrenceRangeLimit enum changed." );
			}

			Appointment.AppendProperty( iCalSB, "RRULE", rule.ToString() );

			// Each variance's original start goes into EXDATE, which excludes that date from the
			// RRULE expansion.
			int varianceCount = recurrence.Variances.Count;
			if ( varianceCount > 0 )
			{
				rule.Length = 0;
				for ( int i = 0; i < varianceCount; i++ )
				{
					rule.Append( Appointment.DateTime2iCalStr( recurrence.Variances[ i ].OriginalStartDateTime ) );
					if ( i < varianceCount - 1 )
						rule.Append( ',' );
				}

				Appointment.AppendProperty( iCalSB, "EXDATE", rule.ToString() );
			}
		}

		private static void AppendReminder( StringBuilder sb, Reminder reminder )
		{
			Appointment.AppendProperty( sb, "BEGIN", "VALARM" );
			Appointment.AppendProperty( sb, "ACTION", "DISPLAY" );

			string dialogText = reminder.DialogText;
			if ( null != dialogText && dialogText.Length > 0 )
				Appointment.AppendProperty( sb, "DESCRIPTION", Appointment.EncodeString( dialogText ) );

			// TRIGGER is a negative duration before the start: an interval of 15 with units 0
			// gives "-PT15M". A single repeat follows after the snooze interval.
			Appointment.AppendProperty( sb, "TRIGGER", new string[] { "VALUE" }, new string[] { "DURATION" },
				"-" + Appointment.iCalTimeDuration( reminder.DisplayInterval, (int)reminder.DisplayIntervalUnits ) );
			Appointment.AppendProperty( sb, "REPEAT", "1" );
			Appointment.AppendProperty( sb, "DURATION", Appointment.iCalTimeDuration( reminder.SnoozeInterval, (int)reminder.SnoozeIntervalUnits ) );
			Appointment.AppendProperty( sb, "END", "VALARM" );
		}

		private static string iCalTimeDuration( int interval, int intervalUnits )
		{
			StringBuilder duration = new StringBuilder();

			// Units 2 and 3 get the date prefix "P" and all other units get the time prefix "PT".
			// An interval of 15 with units 0 gives "PT15M", and 2 with units 2 gives "P2D". Units
			// outside 0 to 3 end in the default case and return an empty string.
			if ( 3 == intervalUnits || 2 == intervalUnits )
				duration.Append( "P" );
			else
				duration.Append( "PT" );

			duration.Append( interval );

			switch ( intervalUnits )
			{
				case 0:
				case 3:
					duration.Append( "M" );
					break;
				case 2:
					duration.Append( "D" );
					break;
				case 1:
					duration.Append( "H" );
					break;
				default:
					return "";
			}

			return duration.ToString();
		}

		private static string DateTime2iCalStr( System.DateTime dt )
		{
			return Appointment.DateTime2iCalStr( dt, true );
		}

		private static string DateTime2iCalStr( System.DateTime dt, bool includeSeconds )
		{
			// Times are always converted to UTC and end in "Z". A local 14:05:30 in a zone one
			// hour ahead of UTC gives a time part of T130530. Without seconds the same time gives
			// T130500, because the seconds are written as a literal 00.
			if ( includeSeconds )
				return dt.ToUniversalTime().ToString( "yyyyMMdd\\THHmmss" ) + "Z";

			return dt.ToUniversalTime().ToString( "yyyyMMdd\\THHmm00" ) + "Z";
		}

		private static void AppendProperty( StringBuilder sb, string name, string val )
		{
			Appointment.AppendProperty( sb, name, null, null, val );
		}

		private static void AppendProperty( StringBuilder iCalSB, string name, string[] paramNames, string[] paramValues, string val )
		{
			StringBuilder line = new StringBuilder();
			line.Append( name );

			// paramNames and paramValues are read pairwise and must be the same length.
			if ( null != paramNames )
			{
				for ( int i = 0; i < paramNames.Length; i++ )
					line.Append( ";" + paramNames[i] + "=" + paramValues[i] );
			}

			line.Append( ":" );
			// After the value is appended, the line gets "=\r\n" after every 76th character.
			// Inserts run from the back, so the three added characters never shift a position
			// still to be used. A 160-character line is broken at 152 first and then at 76.
			line.Append( val );

			// Fold the line every 76 characters.
			for ( int i = line.Length / 76; i > 0; i-- )
				line.Insert( i * 76, "=\r\n" );

			line.Append( "\r\n" );
			iCalSB.Append( line.ToString() );
		}

		private static string EncodeString( string str )
		{
			byte[] bytes = Encoding.UTF8.GetBytes( str );
			return Encoding.UTF8.GetString( bytes );
		}

		#endregion // iCalendar Export

		#region Private Vars

		internal static Color barColorDefault = Color.Blue;

		private const bool			allDayEventDefault = false;
		private const string		locationDefault    = "";
		private const string		descriptionDefault = "";
		private const bool			lockedDefault = false;
		private const bool			visibleDefault = true;
		
		private UltraCalendarInfo	owningCalendarInfo;
		private AppearanceHolder	appearanceHolder;
		private Color				barColor = Color.Empty;
		private DateTime			startDateTime;
		private DateTime			endDateTime;
		private Reminder			reminder;
		private Day					day;
		private bool				allDayEvent;
		private string				subject;
		private string				location;
		private string				description = descriptionDefault;
		private bool				locked = lockedDefault;
		private bool				visible = visibleDefault;
		private AppointmentAction	action;
		private TimeElapsedEventHandler	
									timeElapsedEventHandler;
		private bool				timerAttached = false;
		internal AppointmentDialog	apptDialog = null;
		
		private bool isBeingReparented = false;
		private bool isBeingRemoved = false;
			
		internal ReminderDialog		reminderDialog = null;

		private UltraScheduleControlBase editModeControl = null;

		private object editorContext = null;

		// Recurring appointment support
		// -------------------------------------------------
		private AppointmentRecurrence recurrence		= null;
		/// <summary>
		/// This holds a boxed DateTime, and null means no original start has been set.
		/// </summary>
		private object originalStartDateTime			= null;
		private Appointment recurringAppointmentRoot	= null;
		private AppointmentPropIds dirtyProps = AppointmentPropIds.None;
		private int variancesVersion = -1;
		private bool isInitializingRecurrence = false;
		private bool isRemoved = false;
		private bool suspendVarianceCreation = false;
		private System.Guid recurrenceId	 = System.Guid.Empty;
		private bool hasRecurrenceId = false;
		// -------------------------------------------------

		private string ownerKey = null;
		private Owner owner = null;
		private int ownersCollectionVersion = 0;

		// The index that was returned by the Add method of the collection the 
		// DataSource contains.
		//
		private int bindingListIndex = -1;
		// The list object that is contained in the DataSource of DataBindingsForAppointments.
		//
		private object bindingListObject = null;
		// The properties that are dirty and need to be read from the List object.
		//
		private AppointmentPropIds bindingDirtyProps = AppointmentPropIds.All;
		// Indicates whether the data was initialized from all of the properties as
		// one member instead of individually.
		//
		private bool usedAllProperties = false;
		// The value of the member holding the DataKey in the list object.
		//
		private object dataKey = null;

		// Set when the dates were serialized as universal time and need to be
		// converted to local time after deserialization.
		//
		private bool deserializeDatesAsUniversalTime = false;					 

		// Flag indicating that we are in the BoundPropertyGet method.
		//
		private bool isInBoundPropertyGet = false;

		// Flag to suspend the check in CheckTimer in order to avoid recursion
		// when making a variance.
		//
		private bool suspendTimerCheck = false;

		private int originalIndex;
		
		#region RecurrenceId

		internal bool HasRecurrenceId
		{
			get
			{
				return this.hasRecurrenceId;
			}
		}

		private void SetRecurrenceId( Guid value )
		{
			// Guid.Empty means no recurrence id.
			this.hasRecurrenceId = value != System.Guid.Empty;
			this.recurrenceId = value;
		}

		#endregion // RecurrenceId
			
		#endregion // Private Vars
		
		#region IActivity Related

		#region Interface Impl

		#region Start
		DateTime IActivity.Start
		{
			get
			{
				return this.StartDateTime;
			}
		}
		#endregion //Start

		#region End
		DateTime IActivity.End 
		{
			get
			{
				return this.End;
			}
		}
		#endregion //End

		#region IsMultiDay
		bool IActivity.IsMultiDay
		{
			get
			{
				return this.IsMultiDay;
			}
		}
		#endregion //IsMultiDay

		#region Owner
		Owner IActivity.Owner
		{
			get
			{
				return this.Owner;
			}
		}
		#endregion //Owner

		#region HasAppearance
		bool IActivity.HasAppearance
		{
			get
			{
				return this.HasAppearance;
			}
		}
		#endregion //HasAppearance

		#endregion //Interface Impl

		#region Internal Methods

		#region GetTimesRaw
		internal void GetTimesRaw( ref System.DateTime start, ref System.DateTime end )
		{
			start = this.startDateTime;
			// For a root, the end is the end of the whole recurrence.
			end = null != this.recurrence ? this.recurrence.EndOfRecurrence : this.endDateTime;
		}
		#endregion //GetTimesRaw

		#region GetRange

		internal void GetRange( ref System.DateTime start, ref System.DateTime end )
		{
			AppointmentRecurrence recurrence = this.Recurrence;
			if ( null == recurrence )
			{
				this.GetTimesRaw( ref start, ref end );
			}
			else
			{
				// For a root, the range spans whole days from the recurrence's range start to its
				// resolved range end.
				start = UltraCalendarInfo.ForceEarliestTimeOfDay( recurrence.RangeStartDate );
				end = UltraCalendarInfo.ForceLatestTimeOfDay( recurrence.RangeEndDateResolved );
			}
		}

		#endregion // GetRange

		#endregion //Internal Methods

		#region Public Properties

		#region Start

		/// <include file='doc/IActivity.xml' path='//Activity/Start/*' />
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override DateTime Start
		{
			get
			{
				return this.StartDateTimeResolved;
			}
		}

		#endregion //Start

		#region End

		/// <include file='doc/IActivity.xml' path='//Activity/End/*' />
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable(false) ]
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public override DateTime End 
		{
			get
			{
				System.DateTime start = this.StartDateTime;
				System.DateTime end = this.EndDateTimeResolved;
				// End is the last included second, and a zero-length appointment returns its
				// start. 9:00 to 9:30 gives 9:29:59.
				return start == end ? start : end.Subtract( ActivityBase.OneSecond );
			}
		}

		#endregion //End

		#region Text
		/// <summary>
		/// Override of Text which returns the Subject.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.Subject;
			}
		}
		#endregion //Text

		#region SortWeight
		internal override int SortWeight
		{
			get
			{
				return 1;
			}
		}
		#endregion //SortWeight

		#region IsAllDayEvent
		internal override DefaultableBoolean IsAllDayEvent
		{
			get
			{
				return this.AllDayEvent ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}
		#endregion //IsAllDayEvent

		#endregion //Public Properties	
    
		#region Internal Methods

		#region GetSelectionCollection
		internal override SelectedActivitiesCollectionBase GetSelectionCollection( UltraCalendarInfo calendarInfo )
		{
			return null != calendarInfo ? calendarInfo.SelectedAppointments : null;
		}
		#endregion //GetSelectionCollection

		#region IsSameAs
		internal override bool IsSameAs( ActivityBase activity )
		{
			Appointment apt = activity as Appointment;
			if ( null == apt )
				return false;

			return this.IsSameAppointment( apt );
		}
		#endregion //IsSameAs

		#region ActivityType
		internal override ActivityTypeEnum ActivityType
		{
			get
			{
				return ActivityTypeEnum.Appointment;
			}
		}
		#endregion //ActivityType

		#region ToString
		/// <summary>
		/// Overridden. Returns string representation of the appointment for debugging purposes.
		/// </summary>
		/// <returns>string</returns>
		public override string ToString()
		{
			string dateTimeRange = DateTimeRange.Format( this.StartDateTime, this.EndDateTime, " - ", false );
			
			return string.Format( "'{0}' ({1})", this.Subject, dateTimeRange );
        }
		#endregion //ToString

		#region RecurrenceId

		/// <summary>
		/// Returns the id of the recurrence this appointment belongs to.
		/// </summary>
		public System.Guid RecurrenceId
		{
			get
			{
				// An occurrence reports its root's recurrence Id.
				if ( null != this.RecurringAppointmentRoot && null != this.RecurringAppointmentRoot.Recurrence )
					return this.RecurringAppointmentRoot.Recurrence.Id;

				object boundValue;
				// The bound id is read only while none is set. It is parsed from its string form.
				if ( ! this.HasRecurrenceId && this.IsBoundPropertyValueDirty( AppointmentPropIds.RecurrenceId ) &&
					this.BoundPropertyGet( AppointmentsDataBindingPropertyId.RecurrenceIdMember, typeof(string), out boundValue, true ) )
				{
					this.UndirtyBoundPropertyValue( AppointmentPropIds.RecurrenceId );
					this.SetRecurrenceId( new Guid( (string)boundValue ) );
				}

				return this.recurrenceId;
			}
		}

		#endregion // RecurrenceId

		#region RoleState

		internal Infragistics.Win.AppStyling.RoleState RoleState
		{
			get
			{
				Infragistics.Win.AppStyling.RoleState retValue = RoleState.Normal;

				if ( this.Selected )
					retValue = retValue | RoleState.Selected;

				return retValue;
			}
		}

		#endregion // RoleState
            
		#region GetAllDayEventTimes

		internal void GetAllDayEventTimes( out DateTime start, out DateTime end )
		{
			start = this.StartDateTime;
			// The end is one second before EndDateTime and never before the start. A 10:00 to
			// 10:00 appointment keeps 10:00.
			end = this.EndDateTime.Subtract( ActivityBase.OneSecond );

			if ( end < start )
				end = start;

			if ( ! this.AllDayEvent )
				return;

			// Handle logical day offset on all day events, and normalize the times.
			// 
			UltraCalendarInfo ci = this.CalendarInfo;
			if ( null == ci || ! ci.IsLogicalDayDifferent )
			{
				// Without a shifted logical day, an event from 00:00 on the 5th to 00:00 on the
				// 6th covers midnight to the last moment of the 5th only.
				start = start.Date;
				end = UltraCalendarInfo.ForceLatestTimeOfDay( end );
				return;
			}

			// If the calendar's logical day is different than midnight, then we need 
			// to obtain the extent of the start day and the end day according to the logical
			// day. This will apply any logical day offset as well.
			//
			DateTime otherExtent = start;
			// The start takes the beginning of its logical day's extent, and the end takes the end
			// of its own day's extent.
			ci.GetLogicalDayExtent( start, out start, out otherExtent, false );
			ci.GetLogicalDayExtent( end, out otherExtent, out end, true );
		}
			
		#endregion // GetAllDayEventTimes

		#endregion //Internal Methods

		#endregion //IActivity Related
	}
}
