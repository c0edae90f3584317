using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Printing;
using System.Reflection;
using System.ComponentModel.Design;
using System.Runtime.Serialization;


using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;


using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization.Formatters.Soap;
using System.Configuration;
using Infragistics.Win.Misc;

using Infragistics.Win.UltraWinSchedule.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region CalendarInfo Class

    /// <summary>
    /// UltraCalendarInfo is a data store representing the calendaring activity that should be displayed in your calendar app.
    /// It makes it easy to store your activity locally and will also maintain the appearance/behavioral/etc. settings of the calendar being used.
    /// </summary>
    /// <remarks>
    /// <para class="body">UltraCalendarInfo is a data store representing the calendaring activity that should be displayed in your calendar app.
    /// It makes it easy to store your activity locally and will also maintain the appearance/behavioral/etc. settings of the calendar being used.
    /// </para>
    /// </remarks>
	public partial class UltraCalendarInfo : System.ComponentModel.Component, Infragistics.Shared.IUltraLicensedComponent, System.Configuration.IPersistComponentSettings, IProvideCustomColumns, Infragistics.Shared.IUltraComponent
	{
		#region Save

		/// <summary>
		/// Serializes the UltraCalendarInfo to the specified stream.
		/// </summary>
		/// <param name="stream">The stream to which the information should be serialized.</param>
		/// <param name="categories">The settings in the CalendarInfo object that should be serialized.</param>
		/// <param name="serializeDatesAsUniversalTime">If true, DateTime instances within the serialized stream will be stored as UTC DataTimes with a DateTimeZone of Utc.
        /// If false, nothing will be recorded about the DateTimeZone of the DateTime instances in the serialized stream.</param>
        /// <remarks>
        /// <para class="body">Saves the current state of the UltraCalendarInfo to the provided stream, optionally limiting the information
        /// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
        /// </para>
        /// <para class="body">The optional serializeDatesAsUniversalTime parameter will take serializing any DateTimeValues as Coordinated Universal Time (UTC) values.  This should be in most cases be the preferred choice, so long as the deserializing app won't be using the deserialized CalendarInfo object with UltraWebGrid.
        /// This will save any DateTime value as a UTC value internal to the CalendarInfo object.  The CalendarInfo object will automatically handle conversions between those stored values and local DateTime values when interacting with events, methods, and properties of the CalendarInfo object for the life of the object.
        /// The only point where the values become potentially incorrect is when the CalendarInfo object has been deserialized from a stream created by the UltraWebGrid, as the two classes do not expect the other class to save DateTime values as UTC.
        /// </para>
        /// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
        /// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
        /// </para>
        /// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
        /// This can be accomplished with your own serializer or through one of the methods provided(<see cref="SaveAsXml" overload="1"/> and <see cref="UltraSchedulerSerializer.Save" />.
        /// </para>
        /// </remarks>
		public void Save(System.IO.Stream stream, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime)
		{
			if (categories == CalendarInfoCategories.None)
				return;

			CalendarInfoStreamerAllProps ci = new CalendarInfoStreamerAllProps(this, categories);

            System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFormatter = new BinaryFormatter(null, new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));

            // Don't use any version information when saving the stream.
			binaryFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			binaryFormatter.Serialize(stream, ci);
		}

		/// <summary>
		/// Serializes the current <see cref="UltraCalendarInfo"/> instance to an external file.
		/// </summary>
		/// <param name="filename">The name of the file used to store the serialized output.</param>
		/// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
		public void Save(string filename, CalendarInfoCategories categories)
		{
			this.Save(filename, categories, false);
		}

        /// <summary>
        /// Serializes the current <see cref="UltraCalendarInfo"/> instance to an external file.
        /// </summary>
        /// <param name="filename">The name of the file used to store the serialized output.</param>
        /// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
		/// <param name="serializeDatesAsUniversalTime">If true, DateTime instances within the serialized stream will be stored as UTC DataTimes with a DateTimeZone of Utc.
        /// If false, nothing will be recorded about the DateTimeZone of the DateTime instances in the serialized stream.</param>
        /// <remarks>
        /// <para class="body">Saves the current state of the UltraCalendarInfo to the name file, optionally limiting the information
        /// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
        /// </para>
        /// <para class="body">The optional serializeDatesAsUniversalTime parameter will take serializing any DateTimeValues as Coordinated Universal Time (UTC) values.  This should be in most cases be the preferred choice, so long as the deserializing app won't be using the deserialized CalendarInfo object with UltraWebGrid.
        /// This will save any DateTime value as a UTC value internal to the CalendarInfo object.  The CalendarInfo object will automatically handle conversions between those stored values and local DateTime values when interacting with events, methods, and properties of the CalendarInfo object for the life of the object.
        /// The only point where the values become potentially incorrect is when the CalendarInfo object has been deserialized from a stream created by the UltraWebGrid, as the two classes do not expect the other class to save DateTime values as UTC.
        /// </para>
        /// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
        /// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
        /// </para>
        /// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
        /// This can be accomplished with your own serializer or through one of the methods provided(<see cref="SaveAsXml" overload="1"/> and <see cref="UltraSchedulerSerializer.Save" />.
        /// </para>
		/// </remarks>
		public void Save(string filename, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime)
		{
			FileStream fileStream = new FileStream( filename, FileMode.Create, FileAccess.Write );
			try
			{
				this.Save(fileStream, categories, serializeDatesAsUniversalTime);
			}
			finally
			{
				fileStream.Close();
			}
		}

        /// <summary>
        /// Allows you to save portions of the UltraCalendarInfo to a stream in XML format 
        /// </summary>
		/// <param name="stream">The stream to which the information should be serialized.</param>
		/// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
        /// <remarks>
        /// <para class="body">Saves the current state of the UltraCalendarInfo to the provided stream in XML format, optionally limiting the information
        /// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
        /// </para>
        /// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
        /// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
        /// </para>
        /// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
        /// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
        /// </para>
        /// </remarks>
		public void SaveAsXml(System.IO.Stream stream, CalendarInfoCategories categories)
		{
			this.SaveAsXml(stream, categories, false);
		}

		/// <summary>
		/// Allows you to save portions of the UltraCalendarInfo to a stream in XML format 
		/// </summary>
		/// <param name="stream">The stream to which the information should be serialized.</param>
		/// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
		/// <param name="serializeDatesAsUniversalTime">If true, DateTime instances within the serialized stream will be stored as UTC DataTimes with a DateTimeZone of Utc.
		/// If false, nothing will be recorded about the DateTimeZone of the DateTime instances in the serialized stream.</param>
		/// <remarks>
		/// <para class="body">Saves the current state of the UltraCalendarInfo to the provided stream in XML format, optionally limiting the information
		/// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
		/// </para>
		/// <para class="body">The optional serializeDatesAsUniversalTime parameter will take serializing any DateTimeValues as Coordinated Universal Time (UTC) values.  This should be in most cases be the preferred choice, so long as the deserializing app won't be using the deserialized CalendarInfo object with UltraWebGrid.
		/// This will save any DateTime value as a UTC value internal to the CalendarInfo object.  The CalendarInfo object will automatically handle conversions between those stored values and local DateTime values when interacting with events, methods, and properties of the CalendarInfo object for the life of the object.
		/// The only point where the values become potentially incorrect is when the CalendarInfo object has been deserialized from a stream created by the UltraWebGrid, as the two classes do not expect the other class to save DateTime values as UTC.
		/// </para>
		/// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
		/// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
		/// </para>
		/// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
		/// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
		/// </para>
		/// </remarks>
		public void SaveAsXml(System.IO.Stream stream, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime)
		{
			if (categories == CalendarInfoCategories.None)
				return;

			CalendarInfoStreamerAllProps ci = new CalendarInfoStreamerAllProps(this, categories);

			System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = 
				new System.Runtime.Serialization.Formatters.Soap.SoapFormatter(null, new StreamingContext(StreamingContextStates.Persistence, serializeDatesAsUniversalTime));

			// Don't use any version information when saving the stream.
			soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			soapFormatter.Serialize(stream, ci);
		}

		/// <summary>
		/// Allows you to save portions of the UltraCalendarInfo to a stream in XML format 
		/// </summary>
		/// <param name="filename">The name of the file used to store the serialized output.</param>
		/// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
		/// <remarks>
		/// <para class="body">Saves the current state of the UltraCalendarInfo to the specified file in XML format, optionally limiting the information
		/// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
		/// </para>
		/// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
		/// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
		/// </para>
		/// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
		/// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
		/// </para>
		/// </remarks>
		public void SaveAsXml(string filename, CalendarInfoCategories categories)
		{
			this.SaveAsXml(filename, categories, false);
		}

		/// <summary>
		/// Allows you to save portions of the UltraCalendarInfo to a stream in XML format 
		/// </summary>
		/// <param name="filename">The name of the file used to store the serialized output.</param>
		/// <param name="categories">The settings in the UltraCalendarInfo object that should be serialized.</param>
		/// <param name="serializeDatesAsUniversalTime">If true, DateTime instances within the serialized stream will be stored as UTC DataTimes with a DateTimeZone of Utc.
		/// If false, nothing will be recorded about the DateTimeZone of the DateTime instances in the serialized stream.</param>
		/// <remarks>
		/// <para class="body">Saves the current state of the UltraCalendarInfo to the specified file in XML format, optionally limiting the information
		/// into specified categories - see the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
		/// </para>
		/// <para class="body">The optional serializeDatesAsUniversalTime parameter will take serializing any DateTimeValues as Coordinated Universal Time (UTC) values.  This should be in most cases be the preferred choice, so long as the deserializing app won't be using the deserialized CalendarInfo object with UltraWebGrid.
		/// This will save any DateTime value as a UTC value internal to the CalendarInfo object.  The CalendarInfo object will automatically handle conversions between those stored values and local DateTime values when interacting with events, methods, and properties of the CalendarInfo object for the life of the object.
		/// The only point where the values become potentially incorrect is when the CalendarInfo object has been deserialized from a stream created by the UltraWebGrid, as the two classes do not expect the other class to save DateTime values as UTC.
		/// </para>
		/// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
		/// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
		/// </para>
		/// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
		/// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
		/// </para>
		/// </remarks>
		public void SaveAsXml(string filename, CalendarInfoCategories categories, bool serializeDatesAsUniversalTime)
		{
			FileStream fileStream = new FileStream( filename, FileMode.Create, FileAccess.Write );
			try
			{
				this.SaveAsXml(fileStream, categories, serializeDatesAsUniversalTime);
			}
			finally
			{
				fileStream.Close();
			}
		}
		#endregion Save

		#region LoadFromXml
		/// <summary>
		/// Populates this UltraCalendarInfo instance based on previously serialized Xml data.
		/// </summary>
		/// <param name="stream">The stream from which to deserialize the previously serialized Xml data.</param>
		/// <param name="categories">The UltraCalendarInfo settings that should be populated based on the serialized data; all other settings will remain unchanged.</param>
		/// <remarks>
		/// <para class="body">Loads the state of the UltraCalendarInfo based on the provided xml serialized data stream, restoring and optionally
        /// limiting the information that UltraCalendarInfo is updated with.  See the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
        /// </para>
        /// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
        /// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
        /// </para>
        /// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
        /// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
        /// </para>
        /// </remarks>
		public void LoadFromXml(System.IO.Stream stream, CalendarInfoCategories categories)
		{
			if (categories == CalendarInfoCategories.None)
				return;

			System.Runtime.Serialization.Formatters.Soap.SoapFormatter soapFormatter = new SoapFormatter();
			// This causes some Ultra-specific classes to reconstruct themselves from their persisted state.
			CalendarInfoStreamerAllProps ci = null; 

			
			// The binder handles the situation where the serialized version string
			// matches some other version number.
			soapFormatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			soapFormatter.Binder = new Serialization.Binder();

			ci = soapFormatter.Deserialize(stream) as CalendarInfoStreamerAllProps;


			if (ci!=null)
				this.DeSerializationHelper(ci, categories);

			// Fire an event to indicate that the entire calendar info store has changed.
			//
			this.FireCalendarInfoChangedEventHelper( null, PropertyIds.CalendarInfoStreamer );
		}

		/// <summary>
		/// Populates this UltraCalendarInfo instance based on previously serialized Xml data.
		/// </summary>
		/// <param name="filename">The name of an external file which represents the serialized output of an UltraCalendarInfo instance.</param>
		/// <param name="categories">The UltraCalendarInfo settings that should be populated based on the serialized data; all other settings will remain unchanged.</param>
		/// <remarks>
		/// <para class="body">Loads the state of the UltraCalendarInfo based on the provided xml serialized data file, restoring and optionally
		/// limiting the information that UltraCalendarInfo is updated with.  See the <see cref="CalendarInfoCategories"/> enum for more information on which categories are available.
		/// </para>
		/// <para class="body">Save and Load methods for CalendarInfo can be used to encapsulate calendar settings and
		/// information into a single stream that can be saved, published, and read back in its entirety with the properties, appointments, holidays, etc. intact.
		/// </para>
		/// <para class="body">Data is also serializable in its native binary serialization format and xml through properties.  
		/// This can be accomplished with your own serializer or through one of the methods provided(<see cref="Save(Stream, CalendarInfoCategories)" overload="1" /> and <see cref="UltraSchedulerSerializer.Save" />.
		/// </para>
		/// </remarks>
		public void LoadFromXml(string filename, CalendarInfoCategories categories)
		{
			FileStream fileStream = new FileStream( filename, FileMode.Open, FileAccess.Read );
			try
			{
				this.LoadFromXml(fileStream, categories);
			}
			finally
			{
				fileStream.Close();
			}
		}
		#endregion LoadFromXml

		#region GetAppointmentsInRange


		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime )
		{
			return this.GetAppointmentsInRange( startDateTime, endDateTime, false, true );
		}


		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="includeNonVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as hidden should be returned.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.</para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners )
		{
			return this.GetAppointmentsInRange( startDateTime, endDateTime, includeNonVisibleOwners, true );
		}

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="includeNonVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as hidden should be returned.</param>
		/// <param name="includeVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as visible should be returned.</param>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.</para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners, bool includeVisibleOwners )
		{
			if ( startDateTime <= endDateTime )
				return new AppointmentsSubsetCollection( this, startDateTime, endDateTime, false, includeVisibleOwners, includeNonVisibleOwners, null );

			return new AppointmentsSubsetCollection( this, endDateTime, startDateTime, false, includeVisibleOwners, includeNonVisibleOwners, null );
		}


		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owner">Specified <see cref="Owner"/> must be associated with the returned activities.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">This particular override returns <see cref="Appointment"/> instances only associated with the <see cref="Owner"/> instance that is passed in.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// <para class="body">Additional overrides allow the return of a single <see cref="Owner"/> instance, multiple instances passed in as an array, and include all owners.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner owner )
		{
			return this.GetAppointmentsInRange(startDateTime, endDateTime, owner, false);
		}

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owner">Specified <see cref="Owner"/> must be associated with the returned activities.</param>
		/// <param name="adjustAllDayEvents"><b>True</b> all day events are adjusted to the 12 am to 12 am range and recurring items are calculated using the the adjusted value. </param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">This particular override returns <see cref="Appointment"/> instances only associated with the <see cref="Owner"/> instance that is passed in.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// <para class="body">Additional overrides allow the return of a single <see cref="Owner"/> instance, multiple instances passed in as an array, and include all owners.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner owner, bool adjustAllDayEvents )
		{
			return this.GetAppointmentsInRange( startDateTime, endDateTime, owner == null ? (Owner[])null	: new Owner[] { owner }, adjustAllDayEvents );
		}
		

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owners"><see cref="Owner"/> instances passed in will be used as a filter to return <see cref="Appointment"/> instances that are flagged as associated with one or more of the <see cref="Owner"/> instances passed in.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">This particular override returns <see cref="Appointment"/> instances only associated with the <see cref="Owner"/> instances passed in an array.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// <para class="body">Additional overrides allow the return of a single <see cref="Owner"/> instance, all owners, and owners may be retrieved by clicking on the appropriate value in an <see cref="UltraMonthViewSingle"/> or similar control.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner[] owners )
		{
			return GetAppointmentsInRange(startDateTime, endDateTime, owners, false);
		}
		
		/// <summary>
		/// Returns a inmemory subset of of <see cref="Appointment"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owners"><see cref="Owner"/> instances passed in will be used as a filter to return <see cref="Appointment"/> instances that are flagged as associated with one or more of the <see cref="Owner"/> instances passed in.</param>
		/// <param name="adjustAllDayEvents"><b>True</b> all day events are adjusted to the 12 am to 12 am range and recurring items are calculated using the the adjusted value. </param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetAppointmentsInRange</b> creates a subset of the <see cref="Appointment"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include exceptions that fall outside the range passed in and include recurring items that fall within the range passed in.
		/// </para>
		/// <para class="body">All appointments will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">This particular override returns <see cref="Appointment"/> instances only associated with the <see cref="Owner"/> instances passed in an array.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// <para class="body">Additional overrides allow the return of a single <see cref="Owner"/> instance, all owners, and owners may be retrieved by clicking on the appropriate value in an <see cref="UltraMonthViewSingle"/> or similar control.
		/// </para>
		/// </remarks>
		public AppointmentsSubsetCollection GetAppointmentsInRange( DateTime startDateTime, DateTime endDateTime, Owner[] owners,	bool adjustAllDayEvents )
		{
			if ( startDateTime <= endDateTime )
				return new AppointmentsSubsetCollection( this, startDateTime, endDateTime, false, true, false, owners, adjustAllDayEvents );
			
			return new AppointmentsSubsetCollection( this, endDateTime, startDateTime, false, true, false, owners, adjustAllDayEvents );
		}
		
		#endregion

		#region GetNotesInRange

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Note"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <remarks>
		/// <para class="body">The <b>GetNotesInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will only include items that fall within the range passed in.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Notes instances, like holidays, because they are single date instances rather than min/max date instances.  Since the only element used to evaluate a note's validity is its Date, no recurring items are returned.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime)
		{
			return this.GetNotesInRange(startDateTime, endDateTime, false, true);
		}

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Note"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="includeNonVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as hidden should be returned.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetNotesInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will only include items that fall within the range passed in.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Notes instances, like holidays, because they are single date instances rather than min/max date instances.  Since the only element used to evaluate a note's validity is its Date, no recurring items are returned.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners)
		{
			return this.GetNotesInRange(startDateTime, endDateTime, includeNonVisibleOwners, true);
		}

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Note"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="includeNonVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as hidden should be returned.</param>
		/// <param name="includeVisibleOwners"><see cref="Owner"/> instances are flagged as visible or hidden.  This parameter flags whether activities associated with owners flagged as visible should be returned.</param>
		/// <remarks>
		/// <para class="body">The <b>GetNotesInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will only include items that fall within the range passed in.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Notes instances, like holidays, because they are single date instances rather than min/max date instances.  Since the only element used to evaluate a note's validity is its Date, no recurring items are returned.
		/// </para>
		/// <para class="body">Also worth note is the last parameter, includeNonVisibleOwners; only items that fall into the <see cref="DateTime"/> range will be returned.  This flag only pertains to owner associated with an element being flagged as visible or hidden, not associated with an owner being hidden and the validation of whether an appointment falls within the range.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, bool includeNonVisibleOwners, bool includeVisibleOwners)
		{
			if (startDateTime <= endDateTime)
				return new NotesSubsetCollection(this, startDateTime, endDateTime, includeVisibleOwners, includeNonVisibleOwners, null);

			return new NotesSubsetCollection(this, endDateTime, startDateTime, includeVisibleOwners, includeNonVisibleOwners, null);
		}
		
		/// <summary>
		/// Returns a inmemory subset of of <see cref="Note"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owner">Specified <see cref="Owner"/> must be associated with the returned activities.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">The <b>GetNotesInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will only include items that fall within the range passed in.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Notes instances, like holidays, because they are single date instances rather than min/max date instances.  Since the only element used to evaluate a note's validity is its Date, no recurring items are returned.
		/// </para>
		/// <para class="body">This overload takes a single <see cref="Owner"/> instance as its parameter.
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// <para class="body">Additional overrides allow the return of a array of <see cref="Owner"/> instances, all owners, and owners may be retrieved by clicking on the appropriate value in an <see cref="UltraMonthViewSingle"/> or similar control.
		/// </para>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, Owner owner)
		{
			if (owner == null)
				return this.GetNotesInRange(startDateTime, endDateTime);
			
			return GetNotesInRange(startDateTime, endDateTime, new Owner[] { owner } );
		}

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Note"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <param name="owners"><see cref="Owner"/> instances passed in will be used as a filter to return <see cref="Note"/> instances that are flagged as associated with one or more of the <see cref="Owner"/> instances passed in.</param>
		/// <remarks>
		/// <para class="body">The <b>GetNotesInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will only include items that fall within the range passed in.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Notes instances, like holidays, because they are single date instances rather than min/max date instances.  Since the only element used to evaluate a note's validity is its Date, no recurring items are returned.
		/// </para>
		/// <para class="body">This overload takes an array of <see cref="Owner"/> instances as its parameter
		/// </para>
		/// <para class="body">Owner instance may be referenced from the <see cref="UltraCalendarInfo"/> instance or retrieved from the visible <see cref="UltraCalendarCombo"/> within your app.  This method will be modified in future revisions to incorporate filtering based on more standard calendar filter options Activity Type, Organizer, Category, etc.
		/// </para>
		/// </remarks>
		public NotesSubsetCollection GetNotesInRange(DateTime startDateTime, DateTime endDateTime, Owner[] owners)
		{
			if ( startDateTime <= endDateTime )
				return new NotesSubsetCollection(this, startDateTime, endDateTime, true, false, owners );

			return new NotesSubsetCollection(this, endDateTime, startDateTime, true, false, owners );
		}

		#endregion

		#region GetHolidaysInRange

		/// <summary>
		/// Returns a inmemory subset of of <see cref="Holiday"/> instances that occur within the start date and time and end date and time passed in.
		/// </summary>
		/// <param name="startDateTime">The lower boundary used to select occuring activities from the existing collections.</param>
		/// <param name="endDateTime">The upper boundary used to select occuring activities from the existing collections.</param>
		/// <remarks>
		/// <para class="body">The <b>GetHolidaysInRange</b> creates a subset of the <see cref="Note"/> instances that occur between the <see cref="DateTime"/> values
		/// passed in.  Resulting item will include items that end on the low range or start on the high range.  It will not include recurring items with no end date.
		/// </para>
		/// <para class="body">All notes will be returned with the only desired result being presentation, further data manipulation is not condoned at this time.  Future enhancements for customer editing is planned and the currently presented type will change with that implementation.  A portion of the arguments passed in, used to manipulate the returned contents, may be removed.
		/// </para>
		/// <para class="body">Holiday instances, like notes, are single date instances rather than min/max date instances, but contain recurrence elements.  Since the only element used to evaluate a holiday's validity is its Date, no recurring items are returned.
		/// </para>
		/// </remarks>
		public HolidaysSubsetCollection GetHolidaysInRange( DateTime startDateTime, DateTime endDateTime )
		{			
			if ( startDateTime <= endDateTime )
				return new HolidaysSubsetCollection( this, startDateTime, endDateTime );

			return new HolidaysSubsetCollection( this, endDateTime, startDateTime );
		}
		#endregion GetHolidaysInRange

		#region DisplayAppointmentDialog
		/// <summary>
		/// This simply invokes the built-in Appointment dialog with which the user can edit any and all of the visible properties of the appointment.
		/// </summary>
		/// <param name="appointment">The appointment to display and edit.</param>
		public void DisplayAppointmentDialog(Appointment appointment)
		{
			if (appointment == null)
				throw new ArgumentNullException();

			AppointmentDialog newAppointmentDialog = null;

			AppointmentDialog existingAppointmentDialog = null;
			if (appointment.apptDialog != null)
				existingAppointmentDialog = appointment.apptDialog;
			else if (appointment.RecurringAppointmentRoot != null && appointment.RecurringAppointmentRoot.apptDialog != null)
				existingAppointmentDialog = appointment.RecurringAppointmentRoot.apptDialog;

			if (existingAppointmentDialog != null && !existingAppointmentDialog.IsDisposed)
			{
				newAppointmentDialog = existingAppointmentDialog;
				
				// Sync with the appointment's instance.
				//
				newAppointmentDialog.UseAppStyling = this.UseAppStyling;
				newAppointmentDialog.StyleSetName = this.StyleSetName;
			}
			else
			{
				DisplayAppointmentDialogEventArgs args = new DisplayAppointmentDialogEventArgs( appointment, true );
				this.OnBeforeDisplayAppointmentDialog( args );
				
				if ( args.Cancel )
					return;

				if (appointment.RecurringAppointmentRoot != null)
				{
					if (args.RecurrenceEditType == RecurrenceEditType.Unknown)
					{

						RecurrenceEditTypeDialogResult result = RecurrenceEditTypeDialogResult.Cancel;

						using (RecurrenceEditTypeDialog dlgModalResult = new RecurrenceEditTypeDialog(appointment, RecurrenceEditTypeDialogType.Open))
						{
							dlgModalResult.StyleSetName = StyleSetName;
							dlgModalResult.UseAppStyling = UseAppStyling;

							if (this.DialogOwner != null)
								dlgModalResult.Owner = DialogOwner;

							dlgModalResult.ShowDialog();

							result = dlgModalResult.Result;
						}

						if (result == RecurrenceEditTypeDialogResult.Cancel)
							return;

						args.RecurrenceEditType = (RecurrenceEditType)result;
					}

					if (args.RecurrenceEditType == RecurrenceEditType.Series)
						appointment = appointment.RecurringAppointmentRoot;
				}

				newAppointmentDialog = new AppointmentDialog( this, appointment, true );
				appointment.apptDialog = newAppointmentDialog;
			}
			
			// Wrap with a try catch to prevent exceptions if
			// the sub dialog was disposed.
			try
			{
				if ( newAppointmentDialog.WindowState == FormWindowState.Minimized )
					newAppointmentDialog.WindowState = FormWindowState.Normal;

				newAppointmentDialog.Show();
				newAppointmentDialog.Activate();
			}
			catch {}
		}
		/// <summary>
		/// This method invokes the appointment dialog that the user can use to create a new appointment.  If the appointment is canceled the appointment is immediately disposed.  
		/// </summary>
		/// <param name="startDate">The start date of the appointment.</param>
		/// <param name="endDate">The end date of the appointment.</param>
		/// <param name="allDayEvent">A flag denoting whether the appointment will be an all day event.  Appointments that occur on two different days are ignored if this is set to true.</param>
		public void DisplayAppointmentDialog(DateTime startDate, DateTime endDate, bool allDayEvent )
		{
			this.DisplayAppointmentDialog( startDate, endDate, allDayEvent, null );
		}
		/// <summary>
		/// This method invokes the appointment dialog that the user can use to create a new appointment.  If the appointment is canceled the appointment is immediately disposed.  
		/// </summary>
		/// <param name="startDate">The start date of the appointment.</param>
		/// <param name="endDate">The end date of the appointment.</param>
		/// <param name="allDayEvent">A flag denoting whether the appointment will be an all day event.  Appointments that occur on two different days are ignored if this is set to true.</param>
		/// <param name="owner">Will be set in the new appointment if specified.</param>
		public void DisplayAppointmentDialog(DateTime startDate, DateTime endDate, bool allDayEvent, Owner owner )
		{
			Appointment appt = new Appointment( startDate, endDate );
			appt.AllDayEvent = allDayEvent;
			if ( owner != null )
				appt.Owner = owner;

			DisplayAppointmentDialogEventArgs args = new DisplayAppointmentDialogEventArgs( appt, false );
			this.OnBeforeDisplayAppointmentDialog( args );
				
			if ( args.Cancel )
			{
				if ( ! this.Appointments.Contains(args.Appointment) )
					appt.Dispose();
				return;
			}

			try
			{
				AppointmentDialog newAppointmentDialog = new AppointmentDialog( this, appt, false );
					
				newAppointmentDialog.Show();
			}
			catch {}
		}
		#endregion

		#region DeSerializationHelper

		/// <summary>
		/// This haelper function loads the persisted CalendarInfo Serialization type class into our current CalendarInfo class.
		/// </summary>
		/// <param name="cis"></param>
		/// <param name="categories"></param>
		protected internal virtual void DeSerializationHelper( CalendarInfoStreamerAllProps cis, CalendarInfoCategories categories )
		{
			if (categories == CalendarInfoCategories.None)
				return;

			// A temporary flag used to indicate whether tasks and projects are loaded.
			// 
			bool tasksUpdated = false, projectsUpdated = false;

			if ( ( categories & CalendarInfoCategories.General ) != 0 )
			{
				this.logicalDayOffset = cis.logicalDayOffset;
				this.logicalDayDuration = cis.logicalDayDuration;
			}

			// We don't need BeginUpdates calls anymore now that we have this and loadingDeserializedProps
			// flags.
			// 
			this.loadingDeserializedProps = true;
			
			if ((categories & CalendarInfoCategories.AppearancesCollection) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.appearances )
					this.appearances.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				this.appearances = cis.appearances;

				if ( null != cis.appearances )
					this.appearances.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			if ((categories & CalendarInfoCategories.Appointments) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.appointments )
					this.appointments.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					
				this.appointments = cis.appointments;

				// Added activity subsets so we don't need to iterate through activities collection twice
				// the current implementation of resetting the activity subsets on holiday and appt collections.
				// 
				this.ResetActivitySubsets( ActivityTypeEnum.Appointment );

				if ( null != cis.appointments )
				{
					this.appointments.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.appointments.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
			
			if ((categories & CalendarInfoCategories.Years) != 0)
			{
				this.CalendarInfoStreamer = cis.calendarInfoStreamer;
			}

			if ((categories & CalendarInfoCategories.DaysOfWeek) != 0)
			{
				// NAS 5.2 DaysOfWeek and other collection caching
				// Do this first in case some other property set operations depend on this cache being 
				// up to date.
				// 
				this.OnWorkingHoursChanged( true );

				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.daysOfWeek )
					this.daysOfWeek.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.daysOfWeek = cis.daysOfWeek;

				if ( null != cis.daysOfWeek )
				{
					this.daysOfWeek.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.daysOfWeek.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
			
			if ((categories & CalendarInfoCategories.DaysOfMonth) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.daysOfMonth )
					this.daysOfMonth.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.daysOfMonth = cis.daysOfMonth;

				if ( null != cis.daysOfMonth )
				{
					this.daysOfMonth.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.daysOfMonth.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
			
			if ((categories & CalendarInfoCategories.DaysOfYear) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.daysOfYear )
					this.daysOfYear.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.daysOfYear = cis.daysOfYear;

				if ( null != cis.daysOfYear )
				{
					this.daysOfYear.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.daysOfYear.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ((categories & CalendarInfoCategories.DateSettings) != 0)
			{
				// NAS 5.2 DaysOfWeek and other collection caching
				// 
				this.OnWorkingHoursChanged( false );

				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.dateSettings )
					this.dateSettings.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.dateSettings = cis.dateSettings;

				if ( null != this.dateSettings )
				{
					this.dateSettings.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.dateSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ((categories & CalendarInfoCategories.WeeksOfYear) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.weeksOfYear )
					this.weeksOfYear.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.weeksOfYear = cis.weeksOfYear;

				if ( null != cis.weeksOfYear )
				{
					this.weeksOfYear.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.weeksOfYear.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
			
			if ((categories & CalendarInfoCategories.MonthsOfYear) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.monthsOfYear )
					this.monthsOfYear.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.monthsOfYear = cis.monthsOfYear;

				if ( null != cis.monthsOfYear )
				{
					this.monthsOfYear.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.monthsOfYear.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ((categories & CalendarInfoCategories.Holidays) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.holidays )
					this.holidays.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					
				
				this.holidays = cis.holidays;

				// Added activity subsets so we don't need to iterate through activities collection twice
				// the current implementation of resetting the activity subsets on holiday and appt collections.
				// 
				this.ResetActivitySubsets( ActivityTypeEnum.Holiday );

				if ( null != cis.holidays )
				{
					this.holidays.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.holidays.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ((categories & CalendarInfoCategories.Notes) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.notes )
					this.notes.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				this.notes = cis.notes;

				// Added activity subsets so we don't need to iterate through activities collection twice
				// the current implementation of resetting the activity subsets on holiday and appt collections.
				// 
				this.ResetActivitySubsets( ActivityTypeEnum.Note );

				if ( null != cis.notes )
				{
					this.notes.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.notes.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ((categories & CalendarInfoCategories.Owners) != 0)
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.owners )
					this.owners.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.owners = cis.owners;

				if ( null != cis.owners )
				{
					this.owners.InitCalendarInfo( this );

					// Hook into the new collection's events.
					// 
					this.owners.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ( ( categories & CalendarInfoCategories.Tasks ) == CalendarInfoCategories.Tasks )
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.customTaskColumns )
					this.customTaskColumns.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

				this.customTaskColumns = cis.customTaskColumns;

				if ( null != cis.customTaskColumns )
				{
					// Hook into the new collection's events.
					// 
					this.customTaskColumns.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.tasks )
					this.tasks.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.tasks = cis.tasks;

				if ( null != cis.tasks )
				{
					tasksUpdated = true;

					// Hook into the new collection's events.
					// 
					this.tasks.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ( ( categories & CalendarInfoCategories.Projects ) == CalendarInfoCategories.Projects )
			{
				// Unhook from the collection that we are about to overwrite.
				// 
				if ( null != this.projects )
					this.projects.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );


				this.projects = cis.projects;

				if ( null != cis.projects )
				{
					projectsUpdated = true;

					// Hook into the new collection's events.
					// 
					this.projects.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			if ( ( categories & CalendarInfoCategories.General ) != 0 )
			{
				this.appointmentActionsEnabled = cis.appointmentActionsEnabled;
				this.allowRecurringAppointments = cis.allowRecurringAppointments;

				this.FirstDayOfWeek = cis.firstDayOfWeek;
				this.MaxDate = cis.maxDate;
				this.MaxSelectedDays = cis.maxSelectedDays;
				this.MinDate = cis.minDate;
				this.SelectTypeActivity = cis.selectTypeActivity;
				this.SelectTypeDay = cis.selectTypeDay;

				this.Tag = cis.tagValue;

				this.WeekRule = cis.weekRule;

				this.reminderImage = cis.reminderImage;
                
				this.allowAllDayEvents = cis.allowAllDayaEvents;

				this.taskWorkingHourMode = cis.taskWorkingHourMode;

				this.taskDurationWorkingTimePerDay = cis.taskDurationWorkingTimePerDay;
			}

			// Populate tasks and projects here, after we've loaded all the relevant
			// data like the holidays etc...
			// 
			if ( tasksUpdated || projectsUpdated )
			{
				if ( projectsUpdated )
					this.projects.InitCalendarInfo( this );

				if ( tasksUpdated )
				{
					this.tasks.InitCalendarInfo( this, true );

					// If the parent projects were not specified via the serialized string then
					// dirty the tasks of the projects so that we will search for the project
					// in the iit from the tasks.
					// 
					// --------------------------------------------------------------------
					if ( null != this.projects && !projectsUpdated )
					{
						foreach ( Project project in this.projects )
							project.Tasks.Dirty( );
					}
					// --------------------------------------------------------------------
				}
			}

			this.loadingDeserializedProps = false;
		}

		#endregion // DeSerializationHelper

		#region SerializationHelper

		/// <summary>
		/// Helper function that allows you to cherry pick which properties should be serialized at any given time.
		/// </summary>
		/// <param name="info">As in the function serailization provide a placeholder that you can add your members and properties you want to track.</param>
		/// <param name="context">The state of the streaming action.</param>
		/// <param name="categories">The style of serialization that should be used when populating your custom serializer.</param>
		protected internal virtual void SerializationHelper(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context, CalendarInfoCategories categories)
		{
			if (categories == CalendarInfoCategories.None)
				return;

			if ( ( categories & CalendarInfoCategories.General ) != 0 )
			{
				if ( this.ShouldSerializeLogicalDayOffset( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LogicalDayOffset", this.logicalDayOffset );

				if ( this.ShouldSerializeLogicalDayDuration( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "LogicalDayDuration", this.logicalDayDuration );
			}

			if (this.ShouldSerializeAppearances() && (categories & CalendarInfoCategories.AppearancesCollection) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appearances", this.appearances);

			if (this.ShouldSerializeAppointments() && (categories & CalendarInfoCategories.Appointments) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Appointments", this.appointments);

			if (this.ShouldSerializeCalendarInfoStreamer() && (categories & CalendarInfoCategories.Years) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CalendarInfoStreamer", this.CalendarInfoStreamer);

			if (this.ShouldSerializeDaysOfWeek() && (categories & CalendarInfoCategories.DaysOfWeek) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DaysOfWeek", this.daysOfWeek);

			if (this.ShouldSerializeDaysOfMonth() && (categories & CalendarInfoCategories.DaysOfMonth) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DaysOfMonth", this.daysOfMonth);

			if (this.ShouldSerializeDaysOfYear() && (categories & CalendarInfoCategories.DaysOfYear) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "DaysOfYear", this.daysOfYear);

			if (this.ShouldSerializeMonthsOfYear() && (categories & CalendarInfoCategories.MonthsOfYear) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MonthsOfYear", this.monthsOfYear);

			if (this.ShouldSerializeWeeksOfYear() && (categories & CalendarInfoCategories.WeeksOfYear) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "WeeksOfYear", this.weeksOfYear);

			if (this.ShouldSerializeHolidays() && (categories & CalendarInfoCategories.Holidays) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Holidays", this.holidays);

			if (this.ShouldSerializeNotes() && (categories & CalendarInfoCategories.Notes) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Notes", this.notes);

			if (this.owners != null && this.owners.ShouldSerialize() && (categories & CalendarInfoCategories.Owners) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Owners", this.owners);

			if (this.tasks != null && this.tasks.ShouldSerialize() && (categories & CalendarInfoCategories.Tasks) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Tasks", this.tasks);

			if (this.customTaskColumns != null && this.customTaskColumns.ShouldSerialize() && (categories & CalendarInfoCategories.Tasks) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "CustomTaskColumns", this.customTaskColumns);

			if (this.projects != null && this.projects.ShouldSerialize() && (categories & CalendarInfoCategories.Projects) != 0)
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "Projects", this.projects);

			if ( ( categories & CalendarInfoCategories.General ) != 0 )
			{
				if (!appointmentActionsEnabled)
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AppointmentActionsEnabled", this.appointmentActionsEnabled);
				

				if (allowRecurringAppointments)
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AllowRecurringAppointments", this.allowRecurringAppointments);


				if (this.ShouldSerializeFirstDayOfWeek())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "FirstDayOfWeek", (int)this.firstDayOfWeek);
				
				if (this.ShouldSerializeMaxDate())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MaxDate", this.maxDate);

				if (this.ShouldSerializeMaxSelectedDays())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MaxSelectedDays", this.maxSelectedDays);

				if (this.ShouldSerializeMinDate())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "MinDate", this.minDate);

				if (this.ShouldSerializeSelectTypeActivity())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SelectTypeActivity", (int)this.selectTypeActivity);

				if (this.ShouldSerializeSelectTypeDay())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SelectTypeDay", (int)this.selectTypeDay);

				if (this.ShouldSerializeTag())
					Infragistics.Shared.Serialization.Utils.SerializeObjectProperty(info, "Tag", this.Tag);

				if (this.ShouldSerializeWeekRule())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "WeekRule", (int)this.weekRule);
				
				if (this.ShouldSerializeReminderImage())
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "ReminderImage", this.reminderImage);
				
				if ( this.ShouldSerializeAllowAllDayEvents( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "AllowAllDayEvents", this.allowAllDayEvents);

				if ( this.ShouldSerializeTaskWorkingHourMode( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "TaskWorkingHourMode", this.taskWorkingHourMode);

				if ( this.ShouldSerializeTaskDurationWorkingTimePerDay( ) )
					Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "TaskDurationWorkingTimePerDay", this.taskDurationWorkingTimePerDay );
			}
		}
		#endregion // SerializationHelper

		#region DoesDayHaveActivityHelper

		private bool DoesDayHaveActivityHelper( DateTime date,
			bool includeHidden )
		{
			return this.DoesDayHaveActivityHelper( date, includeHidden, null, false );
		}

		// The filterByOwners argument restricts the check to activities of the given owners.
		// The logicalDay argument checks the logical day extent of the date.
		// 
		internal bool DoesDayHaveActivityHelper( DateTime date, bool includeHidden, Owner[] filterByOwners, bool logicalDay )
		{
			Month currentMonth = this.GetMonth( date );

			date = date.Date;

			if ( null == filterByOwners && ( ! logicalDay || ! this.IsLogicalDayDifferent ) )
				return currentMonth.DoesDayHaveActivity( date, includeHidden );

			// In here try to do as little work as possible.
			// 
			DateTime dayStart = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
			DateTime dayEnd = UltraCalendarInfo.ForceLatestTimeOfDay( date );

			if ( logicalDay )
				this.GetLogicalDayExtent( date, out dayStart, out dayEnd );
			
			foreach ( Appointment appt in currentMonth.Appointments )
			{
				if ( appt.DoesDateRangeHaveActivity( dayStart, dayEnd, includeHidden ) )
				{
					if ( null == filterByOwners || appt.IsAssociatedWithOwners( filterByOwners ) )
						return true;
				}
			}			
     
			// --------------------------------------------------------------
			if ( logicalDay )
			{
				dayStart = UltraCalendarInfo.ForceEarliestTimeOfDay( date );
				dayEnd = UltraCalendarInfo.ForceLatestTimeOfDay( date );
			}
			// --------------------------------------------------------------

			foreach (Note note in currentMonth.Notes)
			{
				if ( includeHidden || note.VisibleResolved )
				{
					if (note.Date == date)
					{
						if ( null != filterByOwners )
						{
							foreach ( Owner owner in filterByOwners )
							{
								if ( owner == note.Owner )
									return true;
							}
						}
						else
						{
							return true;
						}
					}
				}
			}

			foreach (Holiday holiday in currentMonth.Holidays)
			{
				if ( includeHidden || holiday.Visible )
				{
					if ( DoDateRangesIntersect( holiday.StartDate, holiday.EndDate, dayStart, dayEnd ) )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Returns true if any of the activity in the calendar overlaps the date range specified by startAndEndDate.
		/// </summary>
		/// <param name="startAndEndDate">The date range to check for as well as the date range to check for the activity within.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">
		/// The <b>DoesDateRangeHaveActivity</b> determines whether any of the calendar activity that is stored in 
		/// the calendar intersects with the given date range.  This method is primarily used internally in forward 
		/// directions and by monthview controls in the UltraWinSchedule dll.  Developers can use it to optimize 
		/// rendering and preferences.
		/// </para>
		/// </remarks>
		public bool DoesDateRangeHaveActivity( DateTime startAndEndDate )
		{
			return this.DoesDayHaveActivityHelper( startAndEndDate, true );
		}

		/// <summary>
		/// Returns true if any of the activity in the calendar overlaps the date range specified by startDate and endDate.
		/// </summary>
		/// <param name="startDate">The start of the date range to check for as well as the date range to check for the activity within.</param>
		/// <param name="endDate">The end of the date range to check for as well as the date range to check for the activity within.</param>
		/// <returns></returns>
		/// <remarks>
		/// <para class="body">
		/// The <b>DoesDateRangeHaveActivity</b> determines whether any of the calendar activity that is stored in 
		/// the calendar intersects with the given date range.  This method is primarily used internally in forward 
		/// directions and by monthview controls in the UltraWinSchedule dll.  Developers can use it to optimize 
		/// rendering and preferences.
		/// </para>
		/// </remarks>
		public bool DoesDateRangeHaveActivity( DateTime startDate, DateTime endDate ) 
		{
			return this.DoesDateRangeHaveActivity( startDate, endDate, false );
		}

		#endregion // DoesDayHaveActivityHelper
	}

	#endregion CalendarInfo Class
}
