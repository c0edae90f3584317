namespace Infragistics.Win.UltraWinSchedule
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Collections;
    using System.ComponentModel.Design;
    using System.Runtime.Serialization.Formatters.Soap;
    using System.IO;
    using System.Text;

    using Infragistics.Shared;
    using Infragistics.Win;
    using System.Drawing.Design;

    using System.Configuration;
    using System.Reflection;

    public partial class UltraCalendarInfo : System.ComponentModel.Component,
        IUltraLicensedComponent,
        IPersistComponentSettings,
        IProvideCustomColumns,
        IUltraComponent
    {
        #region Event Dispatch
        #region CallOnOwnerDataInitialized

        /// <summary>
        /// Dispatches the <see cref="OwnerDataInitialized"/> event.
        /// </summary>
        /// <param name="e">A OwnerDataInitializedEventArgs to use to dispatch the event.</param>
        /// <seealso cref="OwnerDataInitialized"/>
        protected internal virtual void OnOwnerDataInitialized( OwnerDataInitializedEventArgs e )
        {
            // Every On* dispatcher follows the same order: no handlers means return, then the
            // EventManager gate, then the in-progress count is raised for the duration of the
            // handler. The finally block lowers the count even if a handler throws, so
            // CanFireEvent is not left blocked.
            if( this.ownerDataInitialized == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.OwnerDataInitialized))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.OwnerDataInitialized);

			try
			{
				this.ownerDataInitialized(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.OwnerDataInitialized);
			}    
        }

        #endregion //CallOnOwnerDataInitialized	

        #region CallOnAppointmentDataError

        /// <summary>
        /// Dispatches the <see cref="AppointmentDataError"/> event.
        /// </summary>
        /// <param name="e">A AppointmentDataErrorEventArgs to use to dispatch the event.</param>
        /// <seealso cref="AppointmentDataError"/>
        protected internal virtual void OnAppointmentDataError( AppointmentDataErrorEventArgs e )
        {
            if( this.appointmentDataError == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AppointmentDataError))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.AppointmentDataError);

			try
			{
				this.appointmentDataError(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AppointmentDataError);
			}
        }

        #endregion //CallOnAppointmentDataError	
    
        #region CallOnOwnerDataError

        /// <summary>
        /// Dispatches the <see cref="OwnerDataError"/> event.
        /// </summary>
        /// <param name="e">A OwnerDataErrorEventArgs to use to dispatch the event.</param>
        /// <seealso cref="OwnerDataError"/>
        protected internal virtual void OnOwnerDataError( OwnerDataErrorEventArgs e )
        {
            if( this.ownerDataError == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.OwnerDataError))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.OwnerDataError);

			try
			{
				this.ownerDataError(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.OwnerDataError);
			}
        }

        #endregion //CallOnOwnerDataError	

	#endregion Event Dispatch

        #region iCalendar Files

        #region ExportICalendar
        /// <summary>
        /// Sets up the string to export to an iCalendar (*.ics) file.
        /// </summary>
        /// <param name="appointment">An appointment object to export</param>
        /// <returns>A string suitable to export to an iCalendar (*.ics) file.</returns>
        public static string ExportICalendar(Appointment appointment)
        {
            StringBuilder builder = new StringBuilder();

            // Append the ICal header information.
            Appointment.AppendICalendarHeader(builder);

            // Append the event information.
            appointment.AppendAppointment(builder);

            // Append the ICal footer information.
            Appointment.AppendICalendarFooter(builder);

            return builder.ToString();
        }

        /// <summary>
        /// Writes an iCalendar file to a specified stream based on a specified appointment.
        /// </summary>
        /// <param name="appointment">An Appointment object containing the information to export.</param>
        /// <param name="stream">A stream where appointment information will be written in iCalendar format.</param>
        public static void ExportICalendar(Appointment appointment, Stream stream)
        {
            string output = ExportICalendar(appointment);
            // new UTF8Encoding() writes no byte-order mark, and GetBytes never emits one. The
            // stream is written at its current position and is neither flushed nor closed here.
            byte[] bytes = new UTF8Encoding().GetBytes(output);
            stream.Write(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Sets up the string to export to an iCalendar (*.ics) file.
        /// </summary>
        /// <param name="appointments">A series of appointment objects to export</param>
        /// <returns>A string suitable to export to an iCalendar (*.ics) file.</returns>
        public static string ExportICalendar(Appointment[] appointments)
        {
            StringBuilder builder = new StringBuilder();

            // Append the ICal header information.
            Appointment.AppendICalendarHeader(builder);

            // Append the event information.
            foreach (Appointment appointment in appointments)
                appointment.AppendAppointment(builder);

            // Append the ICal footer information.
            Appointment.AppendICalendarFooter(builder);

            return builder.ToString();
        }

        /// <summary>
        /// Writes an iCalendar file to a specified stream based on a specified appointment.
        /// </summary>
        /// <param name="appointments">An array of Appointment objects containing the information to export.</param>
        /// <param name="stream">A stream where appointment information will be written in iCalendar format.</param>
        public static void ExportICalendar(Appointment[] appointments, Stream stream)
        {
            string output = ExportICalendar(appointments);
            byte[] bytes = new UTF8Encoding().GetBytes(output);
            stream.Write(bytes, 0, bytes.Length);
        }
        #endregion ExportICalendar

        #endregion iCalendar Files

        #region Properties

        #region AllowRecurringAppointments
   
        /// <summary>
        /// Returns/sets whether or not recurring appointments are supported on all owners.
        /// </summary>
        /// <seealso cref="Owner.AllowRecurringAppointments"/>
        [LocalizedDescription("LD_P_UltraCalendarInfo_AllowRecurringAppointments")]
        [LocalizedCategory("LC_Behavior")]
        public bool AllowRecurringAppointments
        {
            get
            {
                return this.allowRecurringAppointments;
            }

            set
            {
                if( value != this.allowRecurringAppointments)
                {
                    this.allowRecurringAppointments = value;

                    this.FireCalendarInfoChangedEventHelper(null, PropertyIds.AllowRecurringAppointments);
                }
            }
        }

        /// <summary>
        /// Returns true if the property is not set to its default value. Used by the forms designer at design time.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeAllowRecurringAppointments()
        {
            // This compares against false, so it serializes only when true. That matches
            // ResetAllowRecurringAppointments, which resets to false.
            return false != this.allowRecurringAppointments;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowRecurringAppointments()
        {
            this.AllowRecurringAppointments = false;
        }

        #endregion //AllowRecurringAppointments	
    
        #region DeleteRecurringAppointment

        /// <summary>
        /// Returns false only when the delete is cancelled: by the before event, by the dialog, or
        /// when the series is not in Appointments. A non-recurring appointment returns true without
        /// being removed here, so the caller must delete it.
        /// </summary>
        internal bool DeleteRecurringAppointment( Appointment appointment )
        {
            // Only show the dialog if the appointment is a recurring appointment.
            //
            if ( null != appointment.RecurringAppointmentRoot &&
                 null != appointment.RecurringAppointmentRoot.Recurrence )
            {
                // Fire the before recurring appointment changed event if it's hooked up.
                // 
                BeforeRecurringAppointmentDeletedEventArgs argsBeforeRecurringAppointmentDeleted =
                    new BeforeRecurringAppointmentDeletedEventArgs( appointment, RecurrenceEditType.UserSelect );
                // A handler may set Cancel, or replace UserSelect with Occurrence or Series so
                // that the dialog is skipped.
                this.FireBeforeRecurringAppointmentDeleted( argsBeforeRecurringAppointmentDeleted );
                
                // If the event has cancelled the edit, bail out.
                //
                if ( true == argsBeforeRecurringAppointmentDeleted.Cancel )
                    return false;

                RecurrenceEditType recurrenceEditType = argsBeforeRecurringAppointmentDeleted.RecurrenceEditType;
                
                // If the user hasn't selected an edit type, display the edit type dialog.
                //
                if ( RecurrenceEditType.UserSelect == recurrenceEditType )
                {
                    RecurrenceEditTypeDialogResult recurrenceEditTypeResult = RecurrenceEditTypeDialogResult.Cancel;

                    // Display the recurrence edit type dialog.
                    //
                    using ( RecurrenceEditTypeDialog dialog = new RecurrenceEditTypeDialog( appointment, RecurrenceEditTypeDialogType.Delete ) )
                    {
                        dialog.StyleSetName = this.StyleSetName;
                        dialog.UseAppStyling = this.UseAppStyling;

                        // The dialog is modal and blocks until closed. Its Result is read before
                        // the using block disposes it.
                        dialog.ShowDialog();
                        recurrenceEditTypeResult = dialog.Result;
                    }

                    // If the user cancelled the edit via the recurring edit type dialog, bail out.
                    //
                    if ( RecurrenceEditTypeDialogResult.Cancel == recurrenceEditTypeResult )
                        return false;

                    // Otherwise the user has selected whether to edit the singular appointment, or 
                    // to edit the entire series.
                    //
                    recurrenceEditType = recurrenceEditTypeResult == RecurrenceEditTypeDialogResult.Occurrence ? 
                        RecurrenceEditType.Occurrence : RecurrenceEditType.Series;
                }

                Appointment appointmentToDelete = appointment;

                bool isVariance = false;
                bool isSeriesRemoved = false;

                // If the user has selected to edit a specific instance, add the changes there.
                // Otherwise, delete the recurring instances.
                //
                if ( recurrenceEditType == RecurrenceEditType.Occurrence )
                {
                    isVariance = appointment.IsVariance;

                    // Mark the appointment as removed without regard to 
                    // whether it's in the process of synching with its data source.
                    // 
                    appointment.IsRemoved = true;    
                }
                else
                {
                    Appointment seriesAppointment = appointment.RecurringAppointmentRoot;

                    appointmentToDelete = seriesAppointment;

                    if ( null != seriesAppointment )
                    {
                        isSeriesRemoved = true;

                        // Remove the Recurring Day information. This will cause the Recurring appointment
                        // to be removed from the control.
                        //
                        seriesAppointment.Recurrence = null;

                        // When removal fails, the after event does not fire, even though
                        // Recurrence has already been cleared.
                        bool wasSeriesRemoved = this.Appointments.Remove( seriesAppointment );

                        if ( !wasSeriesRemoved )
                            return false;	// Dubious condition - bail.
                    }
                }

                // For a series delete, the event carries the root and not the appointment passed
                // in.
                this.FireAfterRecurringAppointmentDeleted( 
                    new AfterRecurringAppointmentDeletedEventArgs( appointmentToDelete, isVariance, isSeriesRemoved ) );
            }

            return true;
        }

        #endregion //DeleteRecurringAppointment	

        #region AppointmentActionsEnabled

		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraCalendarInfo_P_AppointmentActionsEnabled") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[ DefaultValue( true ) ]
		public bool AppointmentActionsEnabled
		{
			get
			{
				return this.appointmentActionsEnabled;
			}

			set
			{

				if( value != this.appointmentActionsEnabled )
				{
					this.appointmentActionsEnabled = value;
					FireCalendarInfoChangedEventHelper( null, PropertyIds.AppointmentActionsEnabled  );
				}			
			}
		}

        #endregion //AppointmentActionsEnabled	
    
        #region Owners

        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public OwnersCollection Owners
        {
            get
            {
                if ( null == this.owners )
                {
                    this.owners = new OwnersCollection( this );
                    // The handler is attached only once, when the collection is created, so
                    // replacing this.owners elsewhere would need to re-attach it.
                    this.owners.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				// If the list was not populated from the data source because it was not accessed for a while,
				// force a Reload of it
				//
				if (this.dataBindingsForOwners != null)
					this.dataBindingsForOwners.SyncCallback();

				return this.owners; 
            }
        }

        /// <summary>
        /// Returns true if the collection is not empty. Used by the forms designer at design time.
        /// </summary>
        protected bool ShouldSerializeOwners()
        {
            // Count > 1 means that a collection holding exactly one owner is not serialized.
            return null != this.owners && this.owners.Count > 1;
        }

        /// <summary>
        /// Resets the collection to empty.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetOwners()
        {
            if ( null != this.owners )
            {
                this.owners.Clear();
				this.FireCalendarInfoChangedEventHelper(null, PropertyIds.Owners);
            
            }
        }

        #endregion //Owners	
    
        #region VisibleOwners

		/// <summary>
		/// Returns enumeration of <see cref="Owner"/> objects representing the owners currently visible in the calendar.
		/// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public VisibleOwnersCollection VisibleOwners
        {
            get
            {
                if ( null == this.visibleOwners )
                    this.visibleOwners = new VisibleOwnersCollection( this );

                return this.visibleOwners;
            }
        }

        #endregion //VisibleOwners	

        #region Projects

		/// <summary>
		/// Returns the collection of projects.
		/// </summary>
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ProjectsCollection Projects
        {
            get
            {
                if ( null == this.projects )
                {
                    this.projects = new ProjectsCollection( this );
                    this.projects.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

				// The sync is skipped while the binding is handling a list change, which avoids
				// re-entering SyncCallback from its own notification.
				if ( null != this.dataBindingsForProjects && !this.dataBindingsForProjects.IsInOnBindingListChanged )
					this.dataBindingsForProjects.SyncCallback();

				return this.projects; 
            }
        }

        /// <summary>
        /// Returns true if the collection needs to be serialized.
        /// </summary>
        protected internal bool ShouldSerializeProjects()
        {
            return null != this.projects && this.projects.ShouldSerialize();
        }

        /// <summary>
        /// Resets the collection.
        /// </summary>
        public void ResetProjects()
        {
            if ( null != this.projects )
                this.projects.Reset( true, this.isDisposing );
        }

        #endregion //Projects
    
        #region Data Members

        #region DataBindingsForNotes

		/// <summary>
		/// Returns the note data bindings
		/// </summary>
		[ LocalizedCategory("LC_Data")]
		[ LocalizedDescription("UltraCalendarInfo_P_DataBindingsForNotes") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public NotesDataBinding DataBindingsForNotes
		{
			get
			{
				if ( null == this.dataBindingsForNotes )
				{
					this.dataBindingsForNotes = new NotesDataBinding(this);
					this.dataBindingsForNotes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.dataBindingsForNotes;
			}
		}

        /// <summary>
        /// Returns true if the property is not set to its default value. Used by the forms designer at design time.
        /// </summary>
        protected bool ShouldSerializeDataBindingsForNotes()
        {
            return null != this.dataBindingsForNotes && this.dataBindingsForNotes.ShouldSerialize();
        }

		#endregion

        #endregion Data Members

        #region SaveSettings

        /// <summary>
        /// Determines whether SaveSettings are Persisted for this component.
        /// </summary>
        [ DefaultValue( false ) ]
        [ LocalizedDescription("LD_UltraWinSchedule_P_SaveSettings") ]
        [ LocalizedCategory("LC_Serialization")]
        public bool SaveSettings
        {
            get{ return this.saveSettings; }
            set{ this.saveSettings = value; }
        }

        /// <summary>
        /// Returns/Sets the type of serialization format to be used when serializing the settings.
        /// </summary>
        [ DefaultValue( typeof(SaveSettingsFormat), "Binary" ) ]
        [ LocalizedDescription("LD_UltraWinSchedule_P_SaveSettingsFormat") ]
        [ LocalizedCategory("LC_Serialization")]
        public SaveSettingsFormat SaveSettingsFormat
        {
            get{ return this.saveSettingsFormat;}
            set
            {
                if (value != this.saveSettingsFormat)
                {
                    this.saveSettingsFormat = value;
                }

            }
        }


        /// <summary>
        /// Returns/Sets a key under which settings are to be stored. Changing this during runtime will cause settings to be loaded for this component. Default is the Name of the component.
        /// </summary>
        [ LocalizedDescription("LD_UltraWinSchedule_P_SettingsKey") ]
        [ LocalizedCategory("LC_Serialization")]
        public string SettingsKey
        {
            get{ return this.settingsKey; }
            set{ this.settingsKey = value; }
        }

        /// <summary>
        /// Returns/Sets the setting categories to be persisted for a ULtraCalendarInfo component. By default all are serialized.
        /// </summary>
        [ DefaultValue( CalendarInfoCategories.General | CalendarInfoCategories.AppearancesCollection | CalendarInfoCategories.DaysOfWeek | CalendarInfoCategories.DaysOfMonth | CalendarInfoCategories.DaysOfYear | CalendarInfoCategories.MonthsOfYear | CalendarInfoCategories.WeeksOfYear ) ]
		[LocalizedDescription("LD_UltraCalendarInfo_P_SaveSettingsCategories")]
        [ LocalizedCategory("LC_Serialization")]
        [ Editor( typeof( FlagsEnumUITypeEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        public CalendarInfoCategories SaveSettingsCategories
        {
            get { return this.saveSettingsCatagories; }
            set { this.saveSettingsCatagories = value; }
        }

        private UltraCalendarInfo.UltraCalendarInfoApplicationSettings Settings
        {
            get
            {
                if ( null == this.settings )
                    this.settings = new UltraCalendarInfo.UltraCalendarInfoApplicationSettings( this, this.settingsKey );

                return this.settings;
            }
        }

        /// <summary>
        /// Loads the component's settings from the config file if they exist. 
        /// </summary>
        public void LoadComponentSettings()
        {
            switch (this.saveSettingsFormat)
            {
                // Each format falls back to the other, so settings saved under the previous format
                // still load after SaveSettingsFormat changes.
                case SaveSettingsFormat.Binary:
                    // fall back to the xml data if the binary data could not be loaded
                    if ( !this.LoadBinaryComponentSettings() )
                        this.LoadXmlComponentSettings();
                    break;

                case SaveSettingsFormat.Xml:
                    // fall back to the binary data if the xml data could not be loaded
                    if ( !this.LoadXmlComponentSettings() )
                        this.LoadBinaryComponentSettings();
                    break;
            }
        }

        private bool LoadBinaryComponentSettings()
        {
            bool successfullyLoadBinary = false;
            // Settings is created lazily with the key in effect on first access. Later SettingsKey
            // changes do not rebuild it.
            Byte[] binaryData = this.Settings.BinaryData;

            if( null != binaryData && 0 != binaryData.Length)
            {
                MemoryStream memStream = new MemoryStream();

                try
                {
                    memStream.Write(binaryData, 0, binaryData.Length);
                    memStream.Position = 0;

                    // try loading from the binary data
                    //
                    try
                    {
                        // Any load failure is swallowed and reported as false, so the caller can
                        // try the other format. A partial load may already have changed state by
                        // then.
                        this.Load( memStream, this.saveSettingsCatagories );
                        successfullyLoadBinary = true;
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if ( memStream != null )
                        ((IDisposable)memStream).Dispose();
                }
            }

            return successfullyLoadBinary;
        }

        private bool LoadXmlComponentSettings()
        {
            bool successfullyLoadXml = false;
            string xmlData = this.Settings.XmlData;

            if( null != xmlData && 0 != xmlData.Length)
            {
                MemoryStream memStream = new MemoryStream();

                try
                {
                    // The writer is not disposed, because disposing it would close memStream
                    // before it is read. UTF-8 is used and must match what LoadFromXml expects.
                    StreamWriter xmlWriter = new StreamWriter(memStream);
                    xmlWriter.Write(xmlData);
                    xmlWriter.Flush();
                    memStream.Position = 0;

                    // try loading from the xml data
                    //
                    try
                    {
                        this.LoadFromXml(memStream, this.saveSettingsCatagories);
                        successfullyLoadXml = true;
                    }
                    catch
                    {
                    }
                }
                finally
                {
                    if ( memStream != null )
                        ((IDisposable)memStream).Dispose();
                }
            }

            return successfullyLoadXml;
        }

        /// <summary>
        /// Resets the component's settings to the values it had when it was initalized.
        /// </summary>
        public void ResetComponentSettings()
        {
            this.Settings.Reset();
        }

        /// <summary>
        /// Writes the id's of objects in some collections of this component to their respective config files.
        /// </summary>
        public void SaveComponentSettings()
        {
            using ( MemoryStream memStream = new MemoryStream() )
            {
                switch ( this.saveSettingsFormat )
                {
                    case SaveSettingsFormat.Binary:
                        this.Save( memStream, this.saveSettingsCatagories );
                        memStream.Position = 0;

                        byte[] binaryData = new byte[ memStream.Length ];
                        // This is a single Read call. It relies on MemoryStream returning every
                        // remaining byte in one call.
                        memStream.Read( binaryData, 0, (int)memStream.Length );

                        this.Settings.BinaryData = binaryData;
                        this.Settings.Save();
                        break;

                    case SaveSettingsFormat.Xml:
                        this.SaveAsXml( memStream, this.saveSettingsCatagories );
                        memStream.Position = 0;

                        // The reader is left undisposed. The using block disposes the stream
                        // underneath it.
                        StreamReader reader = new StreamReader( memStream );
                        this.Settings.XmlData = reader.ReadToEnd();
                        this.Settings.Save();
                        break;
                }
            }
        }

        #endregion SaveSettings

        #region LogicalDayOffset

		/// <summary>
		/// Determines the offset from midnight when the calendar begins a new "Logical" day. 
		/// By default the LogicalDayOffset is 0 which means all calendars will start a new
		/// logical day at midnight.
		/// <p class="body">Note that this only affects calendars with a ViewStyle of DayView. If the LogicalDayOffset is
		/// such that a day starts at 9:00AM and ends at 5:00PM, any attempt to Schedule an appointment
		/// outside of that time frame will be ignored.</p>
		/// </summary>
		/// <value>A TimeSpan representing an hour/minute offset. This must be less than 1 day in duration.</value>
		/// <exception cref="Exception">If the absolute value passed in is greater than 1439 minutes (=23 hours 59 minutes).</exception>
		/// <remarks>See also 'LogicalDayDuration', 'WorkDayStartTime', 'WorkDayEndTime'</remarks>
        [ TypeConverter( typeof( LogicalDayOffsetTypeConverter ) ) ]
        [ LocalizedCategory("LC_Data")]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_LogicalDayOffset") ]
        [ Editor( typeof( LogicalDayOffsetTypeEditor ), typeof( UITypeEditor ) ) ]
        public TimeSpan LogicalDayOffset
        {
            get
            {
                return this.logicalDayOffset;
            }

            set
            {
                if ( value != this.logicalDayOffset )
                {
                    // Negative offsets are allowed, which moves the logical day start to before
                    // midnight. The check works on the absolute value, so the accepted range is
                    // -23:59 to +23:59.
                    int totalMinutes = (int)Math.Abs( value.TotalMinutes );

                    // only accept offsets of less than a day.
                    //
                    if ( totalMinutes > 1439 )
                        throw new Exception( SR.GetString("UltraCalendarInfo_Exception_InvalidLogicalDayOffset") );

                    // Only whole minutes are kept: the value is floored, so 1:30:45 becomes 1:30
                    // and -0:00:30 becomes -0:01. The range check above uses the truncated
                    // absolute minutes, so an offset of -23:59:30 passes it and is then floored to
                    // -24:00.
                    this.logicalDayOffset = TimeSpan.FromMinutes( Math.Floor( value.TotalMinutes ) );

                    // The version is bumped before the changed event fires, so listeners that
                    // compare LogicalDayVersion already see the new value.
                    this.BumpLogicalDayVersion();
                    this.FireCalendarInfoChangedEventHelper( null, PropertyIds.LogicalDayOffset );
                }
            }
        }

        /// <summary>
        /// Returns true if the property is not set to its default value. Used by the forms designer at design time.
        /// </summary>
        protected bool ShouldSerializeLogicalDayOffset()
        {
            return this.logicalDayOffset != TimeSpan.Zero;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLogicalDayOffset()
        {
            this.LogicalDayOffset = TimeSpan.Zero;
        }

        #endregion //LogicalDayOffset	

        #region LogicalDayDuration
                
		/// <summary>
		/// Determines how long a "Logical" work day is. By default the LogicalDayDuration is 1 day (24 hours).
		/// <p class="body">Note that this only affects calendars with a ViewStyle of DayView. If the LogicalDayOffset is
		/// 09:00 and the LogicalDayDuration is 4 hours 59 minutes, any attempt to Schedule an appointment
		/// outside of that time frame will be ignored.</p>
		/// </summary>
		/// <value>A TimeSpan representing an hour/minute duration. This must be at least 1 minute and at most 1 day. 
		/// The value will be truncated so that it contains no seconds.</value>
		/// <exception cref="Exception">If the value passed in is less than 1 minute or greater than 1 day.</exception>
		/// <remarks>Also See <b>UltraCalendarInfo.LogicalDayOffset</b>, <b>UltraCalendarInfo.WorkDayStartTime</b>, <b>UltraCalendarInfo.WorkDayEndTime</b>, <b>UltraCalendarInfo.DaysOfWeek</b>, <b>UltraCalendarInfo.DaysOfWeek[DayOfWeek]</b>, <b>DayOfWeek.WorkDayStartTime</b>, <b>DayOfWeek.WorkDayEndTime</b></remarks>
        [ TypeConverter( typeof( LogicalDayDurationTypeConverter ) ) ]
        [ LocalizedCategory("LC_Data")]
		[ LocalizedDescription("LD_UltraCalendarInfo_P_LogicalDayDuration") ]
        [ Editor( typeof( LogicalDayDurationTypeEditor ), typeof( UITypeEditor ) ) ]
        public TimeSpan LogicalDayDuration
        {
            get
            {
                return this.logicalDayDuration;
            }

            set
            {
                if ( value != this.logicalDayDuration )
                {
                    // The cast truncates toward zero, so a value of 30 seconds gives 0 minutes and
                    // is rejected.
                    int totalMinutes = (int)value.TotalMinutes;

                    // only accept positive durations and must be at most an entire day
                    //
                    if ( totalMinutes < 1 || totalMinutes > 1440 )
                        throw new Exception( SR.GetString("UltraCalendarInfo_Exception_InvalidLogicalDayDuration") );

                    // This floors to whole minutes, the same way LogicalDayOffset does. The range
                    // check runs before flooring, so 1440.5 minutes is rejected, while anything
                    // from 1 to 1440 minutes plus some seconds is accepted and its seconds are
                    // dropped.
                    this.logicalDayDuration = TimeSpan.FromMinutes( Math.Floor( value.TotalMinutes ) );

                    this.BumpLogicalDayVersion();
                    this.FireCalendarInfoChangedEventHelper( null, PropertyIds.LogicalDayDuration );
                }
            }
        }

        /// <summary>
        /// Returns true if the property is not set to its default value. Used by the forms designer at design time.
        /// </summary>
        protected bool ShouldSerializeLogicalDayDuration()
        {
            return this.logicalDayDuration != defaultLogicalDayDuration;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetLogicalDayDuration()
        {
            this.LogicalDayDuration = defaultLogicalDayDuration;
        }

        internal void ApplyLogicalDayOffset( ref DateTime date )
        {
            TimeSpan logicalOffset = this.LogicalDayOffset;
            double offsetValue = Math.Abs( logicalOffset.TotalMinutes );

            // Offsets under one minute are ignored. After the setter has floored the value, only
            // TimeSpan.Zero reaches here.
            if ( offsetValue < 1 )
                return;

            date = date.Add( logicalOffset );
        }

        internal bool GetLogicalDayExtent( DateTime date, out DateTime startDateTime, out DateTime endDateTime )
        {
            return this.GetLogicalDayExtent( date, out startDateTime, out endDateTime, true );
        }

        internal bool GetLogicalDayExtent( DateTime date, out DateTime startDateTime, out DateTime endDateTime, bool adjustEndDateTime )
        {
            // The time part is dropped, so every time on the same calendar date gives the same
            // extent.
            date = date.Date;

            startDateTime = date;

            this.ApplyLogicalDayOffset(ref startDateTime );

            if ( adjustEndDateTime )
            {
                // subtract a single tick so that the end of the logical day is exclusive.
                long endTicks = startDateTime.Ticks + -1L + this.LogicalDayDuration.Ticks;
                endDateTime = new DateTime( endTicks );
            }
            else
                endDateTime = startDateTime.Add( this.LogicalDayDuration );

            // The return value tells whether the logical day differs from the 0:00 offset / 24h
            // default. The out values are filled in either way.
            return this.logicalDayDuration != defaultLogicalDayDuration || this.logicalDayOffset != TimeSpan.Zero;
        }

        internal int LogicalDayVersion
        {
            get
            {
                return logicalDayVersion;
            }
        }

        internal void BumpLogicalDayVersion()
        {
            // Wraps to 0 instead of overflowing, so consumers must compare versions for equality
            // and never for order.
            if ( this.logicalDayVersion == int.MaxValue )
                this.logicalDayVersion = 0;
            else
                this.logicalDayVersion++;
        }

        #endregion //LogicalDayDuration	

        #endregion //Properties

        #region Events

        /// <summary>
		/// Dispatches the <see cref="NoteDataError"/> event.
        /// </summary>
        /// <param name="e">A NoteDataErrorEventArgs to use to dispatch the event.</param>
        protected internal virtual void OnNoteDataError( NoteDataErrorEventArgs e )
        {
            if( this.noteDataError == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.NoteDataError))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.NoteDataError);

			try
			{
				this.noteDataError(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.NoteDataError);
			}
        }

        /// <summary>
		/// Dispatches the <see cref="NoteDataInitialized"/> event.
        /// </summary>
        /// <param name="e">A NoteDataInitializedEventArgs to use to dispatch the event.</param>
        protected internal virtual void OnNoteDataInitialized( NoteDataInitializedEventArgs e )
        {
            if( this.noteDataInitialized == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.NoteDataInitialized))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.NoteDataInitialized);

			try
			{
				this.noteDataInitialized(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.NoteDataInitialized);
			}
        }

        /// <summary>
        /// Dispatches the <see cref="BeforeAlternateSelectedDateRangeChange"/> event.
        /// </summary>
        /// <param name="e">A BeforeSelectedDateRangeChange to use to dispatch the event.</param>
        protected virtual void OnBeforeAlternateSelectedDateRangeChange( BeforeSelectedDateRangeChangeEventArgs e )
        {
            if( this.beforeAlternateSelectedDateRangeChange == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.BeforeAlternateSelectedDateRangeChange))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.BeforeAlternateSelectedDateRangeChange);

			try
			{
				this.beforeAlternateSelectedDateRangeChange(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.BeforeAlternateSelectedDateRangeChange);
			}
        }

        /// <summary>
        /// Dispatches the <see cref="AfterAlternateSelectedDateRangeChange"/> event.
        /// </summary>
        /// <param name="e">An EventArgs to use to dispatch the event.</param>
        protected virtual void OnAfterAlternateSelectedDateRangeChange( System.EventArgs e )
        {
            if( this.afterAlternateSelectedDateRangeChange == null )
                return;

            if ( false == this.EventManager.CanFireEvent(CalendarInfoEventIds.AfterAlternateSelectedDateRangeChange))
				return;

            this.EventManager.IncrementInProgress(CalendarInfoEventIds.AfterAlternateSelectedDateRangeChange);

			try
			{
				this.afterAlternateSelectedDateRangeChange(this, e );
			}
			finally
			{
				this.EventManager.DecrementInProgress(CalendarInfoEventIds.AfterAlternateSelectedDateRangeChange);
			}
        }

        #endregion //Events

        #region Methods

        #region Implementation
        #region ResetDataBindingsForAppointments

        /// <summary>
        /// Resets the DataBindingsForAppointments to empty.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataBindingsForAppointments()
        {
            if( this.dataBindingsForAppointments != null )
                this.dataBindingsForAppointments.Reset();
        }

        #endregion //ResetDataBindingsForAppointments	
    
        #region ResetDataBindingsForOwners

        /// <summary>
        /// Resets the DataBindingsForOwners to empty.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataBindingsForOwners()
        {
            if( this.dataBindingsForOwners != null )
                this.dataBindingsForOwners.Reset();
        }

        #endregion //ResetDataBindingsForOwners	

		#region ResetDataBindingsForNotes

        /// <summary>
        /// Resets the DataBindingsForNotes to empty.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDataBindingsForNotes()
        {
            if( this.dataBindingsForNotes != null )
                this.dataBindingsForNotes.Reset();
        }

        #endregion //ResetDataBindingsForNotes	
   
		#region ApplyLogicalDayOffset

		internal void VerifyTimeForLogicalDayStart( ref DateTime dateTime )
		{
			DateTime logicalStart = dateTime.Date;
			this.ApplyLogicalDayOffset( ref logicalStart );
			
			// Only times before the logical start are clamped. The seconds are set to 0, and the
			// date of the input is kept even when a negative offset puts the logical start on the
			// previous day.
			if ( dateTime < logicalStart )
				dateTime = new DateTime( dateTime.Year, dateTime.Month, dateTime.Day, logicalStart.Hour, logicalStart.Minute, 0 );
		}

		#endregion //ApplyLogicalDayOffset

		#region GetLogicalDayExtent

		internal void VerifyTimeForLogicalDayEnd( ref DateTime dateTime )
		{
			DateTime logicalStart = dateTime.Date;
			DateTime logicalEnd;
            // This uses the exclusive end, one tick before the end. With 09:00 + 4:59 the end is
            // 13:58:59.9999999, so later times clamp to 13:58.
            this.GetLogicalDayExtent( dateTime.Date, out logicalStart, out logicalEnd );
			
			if ( dateTime > logicalEnd )
				dateTime = new DateTime( dateTime.Year, dateTime.Month, dateTime.Day, logicalEnd.Hour, logicalEnd.Minute, 0 );
		}

		#endregion //GetLogicalDayExtent

		#region PopulateListWithAppointmentTimes

		/// <summary>
		/// Loads an array of date times into <paramref name="times"/> in the correct order based 
		/// on the <paramref name="calendarInfo"/>'s <see cref="UltraCalendarInfo.LogicalDayOffset"/> 
		/// and <see cref="UltraCalendarInfo.LogicalDayDuration"/>.
		/// </summary>
		/// <param name="calendarInfo">The <see cref="UltraCalendarInfo"/> object from which to obtain the logical day offset and duration.</param>
		/// <param name="times">An <see cref="ArrayList"/> that will containt a collection of time strings which already conform to <see cref="AppointmentDialog.TimeFormatString"/>.</param>
		internal static void PopulateListWithAppointmentTimes( UltraCalendarInfo calendarInfo, ArrayList times )
		{
			// This is only a fixed base date used to format times of day. Its date never reaches
			// the list.
			DateTime time = new DateTime( 2005, 1, 1, 0, 0, 0 );
			int i;

			if ( null == calendarInfo || !calendarInfo.IsLogicalDayDifferent )
			{
                // 48 half-hour steps cover 00:00 to 23:30.
                for ( i = 0; i < 48; i++ )
                {
                    times.Add( time.ToString( AppointmentDialog.TimeFormatString ) );
                    time = time.AddMinutes( 30 );
                }

                return;
			}
			
			DateTime logicalDayStart = time, logicalDayEnd = time;
			calendarInfo.GetLogicalDayExtent( time, out logicalDayStart, out logicalDayEnd, false );
			TimeSpan logicalDayOffset = calendarInfo.LogicalDayOffset;
			TimeSpan logicalDayDuration = calendarInfo.LogicalDayDuration;

			double firstIterationModInMins = 0;

			// If the logical day offset is positive, initialize calendarWorkDayEnd and times to 
			// the logical start of the day.
			// 
			DateTime calendarWorkDayEnd = logicalDayOffset <= TimeSpan.Zero ? time : time.Add( logicalDayOffset );
			DateTime endTime = calendarWorkDayEnd;

			// The list we are populating is widened so that the logical work day is a round number 
			// of 30 minute intervals, if it does not start/end at a 30 minutes mod time.
			// 
			for ( i = 0; i < 48; i++ )
			{
				endTime = endTime.AddMinutes( firstIterationModInMins );

				times.Add( endTime.ToString( AppointmentDialog.TimeFormatString ) );

				// For the first iteration calculate 
				if ( 0 == i && 0 != ( calendarWorkDayEnd.Minute % 30 ) )
					firstIterationModInMins = 30 - calendarWorkDayEnd.Minute % 30;
				else
					firstIterationModInMins = 30;

				// If we are about to wrap over, break;
				if ( endTime.AddMinutes( firstIterationModInMins ) >= logicalDayEnd )
					break;
			}

			// If the logical day offset is negative, then we need to start at 00:00 and go upwards.
			// Here we are simulating a logical day that starts before midnight. For example, if the 
			// logical offset is -1:32, we still need to display the time interval 0:00 to 1:32 even 
			// though the logical day starts at 23:32 which falls into the previos calendar day.
			// 
			if ( logicalDayOffset < TimeSpan.Zero )
			{
				// logicalDayStart lies on the previous day here. For an offset of -1:32 it is
				// 22:28, and the entries run from 22:28 up to before midnight (time). They are
				// appended after the first loop's entries, not before them.
				calendarWorkDayEnd = logicalDayStart;
				endTime = calendarWorkDayEnd;
				firstIterationModInMins = 0;

                for ( i = 0; i < 48; i++ )
                {
					endTime = endTime.AddMinutes( firstIterationModInMins );

					times.Add( endTime.ToString( AppointmentDialog.TimeFormatString ) );

					// For the first iteration calculate 
					if ( 0 == i && 0 != ( calendarWorkDayEnd.Minute % 30 ) )
						firstIterationModInMins = 30 - calendarWorkDayEnd.Minute % 30;
					else
						firstIterationModInMins = 30;

					// If we are about to wrap over, break;
					if ( endTime.AddMinutes( firstIterationModInMins ) >= time )
						break;
				}
			}
		}

		#endregion // PopulateListWithAppointmentTimes

		#region IsTimeInLogicalDay

        internal bool IsTimeInLogicalDay(DateTime dateTime)
		{
			if ( false == this.IsLogicalDayDifferent )
				return true;

			DateTime logicalDayStart = dateTime.Date, logicalDayEnd = dateTime.Date;
			this.GetLogicalDayExtent( dateTime.Date, out logicalDayStart, out logicalDayEnd );

			// Both ends are inclusive, but the end from GetLogicalDayExtent already has one tick
			// removed.
			return dateTime >= logicalDayStart && dateTime <= logicalDayEnd;
		}

		#endregion // IsTimeInLogicalDay

		#region DoesDateIntersectWithAnyLogicalDay

		/// <summary>
		/// Returns true if the specified date falls within the logical day of its own, the previous or the next calendar day.
		/// </summary>
		/// <param name="dateToTest">The date to test.</param>
		/// <returns>True if the date intersects with a logical day.</returns>
		internal bool DoesDateIntersectWithAnyLogicalDay( DateTime dateToTest )
		{
			DateTime dayStart = dateToTest.Date,
				dayStartTime = dayStart, dayEndTime = dayStart;
			this.GetLogicalDayExtent( dayStart, out dayStartTime, out dayEndTime, false );
			TimeSpan duration = dayEndTime.Subtract( dayStartTime );

			// A full 24h logical day covers every instant, so no window test is needed.
			if ( duration == defaultLogicalDayDuration )
				return true;

			if ( dateToTest >= dayStartTime && dateToTest <= dayEndTime )
				return true;

			// The previous and next days are checked because a nonzero offset can make a logical
			// day spill across midnight into a neighbouring date.
			DateTime prevDayStartTime = dayStartTime.AddDays( -1 ),
				prevDayEndTime = dayEndTime.AddDays( -1 );

			if ( dateToTest >= prevDayStartTime && dateToTest <= prevDayEndTime )
				return true;

			DateTime nextDayStartTime = dayStartTime.AddDays( 1 ),
				nextDayEndTime = dayEndTime.AddDays( 1 );

			if ( dateToTest >= nextDayStartTime && dateToTest <= nextDayEndTime )
				return true;

			return false;
		}

		internal bool DoesDateRangeIntersectWithAnyLogicalDay( DateTime startDate, DateTime endDate )
		{
			TimeSpan logicalDayDuration = this.LogicalDayDuration;
			
			if ( defaultLogicalDayDuration == logicalDayDuration )
				return true;
			
			// A range longer than one logical day must overlap at least one logical day, so the
			// endpoint tests are skipped.
			if ( endDate.Subtract( startDate ).Duration() > logicalDayDuration )
				return true;

			// Only the endpoints are tested. A range that starts and ends in gaps but is no longer
			// than the logical day is reported as not intersecting.
			return this.DoesDateIntersectWithAnyLogicalDay( startDate )
				|| this.DoesDateIntersectWithAnyLogicalDay( endDate );
		}

		#endregion // DoesDateIntersectWithAnyLogicalDay

		#region GetResolvedWorkDayTimes

		internal void GetResolvedWorkDayTimes( System.DayOfWeek dayOfTheWeek, Owner owner,
			bool adjustEndTime, 
			out DateTime startTime, out DateTime endTime )
		{
			// These defaults apply only when no DaysOfWeek entry overrides them. The block below
			// always assigns both values from this.DaysOfWeek when an owner does not supply them.
			startTime = UltraCalendarInfo.workDayStartTimeDefault;
			endTime = UltraCalendarInfo.workDayEndTimeDefault;

			bool gotStart = false;
			bool gotEnd = false;

			DayOfWeekSettings settings = null != owner ? owner.DayOfWeekSettings[dayOfTheWeek] : null;

			// Get the times from the individual settings first
			// 
			if ( null != settings )
			{
				// An owner value counts only when it differs from its default, as ShouldSerialize
				// reports. An owner setting left at the default falls through to the calendar-wide
				// day.
				if ( settings.ShouldSerializeWorkDayStartTime() ) 
				{
					startTime = settings.WorkDayStartTime;
					gotStart = true;
				}

				if ( settings.ShouldSerializeWorkDayEndTime() )
				{
					endTime = settings.WorkDayEndTime;
					gotEnd = true;
				}
			}

			if ( !gotStart || !gotEnd )
			{
				// Get the times from the calendar setting otherwise
				// 
				DayOfWeek day = this.DaysOfWeek[dayOfTheWeek];

				if ( !gotStart )
					startTime = day.WorkDayStartTime;

				if ( !gotEnd )
					endTime = day.WorkDayEndTime;
			}

			// the logical end day time is exclusive, so we need to shed the last minute
			// off the end anywhere a day is going to be painted.
			//
			// we only need to make this adjustment when getting the extend of a calendar day - but we
            // also detect work dates by comparing the appointment start/end times against the times returned
            // from this method - in that case we don't want to make the adjustment
            //
			if ( adjustEndTime )
                endTime = endTime.AddMinutes( -1 );

			// remove the date portion so only the time remains.
			startTime = RemoveDate( startTime );
			endTime = RemoveDate( endTime );
		}

		internal bool GetResolvedIsWorkDay( System.DayOfWeek dayOfTheWeek, Owner owner )
		{
			DayOfWeekSettings settings = null != owner ? owner.DayOfWeekSettings[dayOfTheWeek] : null;

			// get the info from the individual settings first 
			// 
			if ( null != settings && settings.ShouldSerializeIsWorkDay() )
			{
				// Only an explicit True counts as a work day. An explicit False, or any other
				// non-Default value, returns false.
				if ( settings.IsWorkDay != Infragistics.Win.DefaultableBoolean.True )
					return false;
				else
					return true;
			}

			// otherwise..get it from the calendar setting
			// 
			return this.DaysOfWeek[dayOfTheWeek].IsWorkDay;
		}

		#endregion // GetResolvedWorkDayStartTime

        #region Outlook2007ColorSchemeManager

        internal Outlook2007ColorSchemeManager Outlook2007ColorSchemeManager
        {
            get
            {
                if ( null == this.colorSchemeManager )
                    this.colorSchemeManager = new Outlook2007ColorSchemeManager( this );

                return this.colorSchemeManager;
            }
        }

        #endregion //Outlook2007ColorSchemeManager

        #endregion //Implementation
        #region Public

        #region CheckAppointmentReminders

		/// <summary>
		/// Manually checks to see if any appointment reminders should be displayed. The reminders
		/// <see cref="Appointment.Reminder"/> in the <see cref="UltraCalendarInfo.Appointments"/> collection.
		/// </summary>
		/// <remarks>
		/// Use this method if you've disabled the UI element from checking for the reminders. Refer to <see cref="UIElementEmbeddable.Enabled"/> for details.
		/// </remarks>
		public void CheckAppointmentReminders()
		{
			// We always want to fire the timer.
			//
			TimerServer.CheckAppointmentReminders( UltraCalendarInfo.RemoveSeconds ( DateTime.Now ) );
		}

        #endregion //CheckAppointmentReminders

        #endregion //Public

        #endregion //Methods

        #region Internal

        #region Properties

        #region IsPopulatingCollectionFromDataSource

        internal bool IsPopulatingCollectionFromDataSource
		{
			get
			{
				// Reading these properties creates the binding objects if they do not exist yet.
				return this.DataBindingsForAppointments.IsSynchronizingWithDataSource
					|| this.DataBindingsForOwners.IsSynchronizingWithDataSource
					|| this.DataBindingsForNotes.IsSynchronizingWithDataSource;
			}
		}
		#endregion //IsPopulatingCollectionFromDataSource

		#region VisibleActivityVersion

		/// <summary>
		/// An internal counter which is incremented everytime the calendar rebuilds the elements that it is responsible for
		/// displaying to the user.  This will always bump when the CurrentActvity is changed, as the calendar elements are
		/// rearranged on the next repaint cycle, but will also bump if the <see cref="UltraCalendarInfo"/> object is changed
		/// (see <see cref="UltraCalendarInfo.BumpVisibleActivityVersion"/>.
		/// </summary>
		internal int VisibleActivityVersion
		{
			get
			{
				return this.visibleActivityVersion;
			}
		}
		#endregion //VisibleActivityVersion

		#region MinDateMaxDateVersion

			/// <summary>
			/// A version number that increments anytime the MinDate or MaxDate have changed.
			/// </summary>
			internal int MinDateMaxDateVersion
			{ 
				get { return this.minDateMaxDateVersion; }
			}

			private void BumpMinDateMaxDateVersion() 
			{ 
				// Incrementing past int.MaxValue wraps to int.MinValue unless the build checks for
				// overflow.
				this.minDateMaxDateVersion++;

				// Zero is skipped on wrap-around, so a cached version of 0 can stand for "never
				// computed" and never match a real version.
				if ( 0 == this.minDateMaxDateVersion )
					this.minDateMaxDateVersion++;
			}

		#endregion //MinDateMaxDateVersion

        #region DeserializationBinder

        internal Infragistics.Win.UltraWinSchedule.Serialization.Binder DeserializationBinder
        {
            get
            {
                if (this.deserializationBinder == null)
                {
                    this.deserializationBinder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder();
                }

                return this.deserializationBinder;
            }
        }

        #endregion //DeserializationBinder	
    
        #endregion //Properties	

        #region IsInWorkingHours
		/// <summary>
		/// Returns a boolean value whether the passed in time slot
		/// is in in working hours on the specified day.
		/// <p class="body">*Note : The owner specific working hours settings
		/// are not used to determine the working hours.</p>
		/// </summary>
		/// <param name="date">Date.</param>
		/// <param name="timeSlot">Representing the time slot in question.</param>
		/// <returns>True if the time slot is within the working hours of the day.</returns>
		internal bool IsInWorkingHours( DateTime date, TimeSlot timeSlot )
		{
			// Validate the parameters
			// 
			if ( null == timeSlot )
				return false;

			DayOfWeek calendarDayOfWeek = 
				this.DaysOfWeek[ date.DayOfWeek ];

			// Only the calendar-wide day is consulted here, and owner settings are never used.
			if ( false == calendarDayOfWeek.IsWorkDay )
				return false;
			
			// Retrieve the workday hours.
			TimeSpan workStart, workEnd;

			// We only care about the time slot being in the time span - NOT the date.
			workStart = calendarDayOfWeek.WorkDayStartTime.TimeOfDay;
			workEnd   = calendarDayOfWeek.WorkDayEndTime.TimeOfDay;

			DateTime time = timeSlot.StartTime;
			
			// We can now see if the time slot span is contained
			// withing the workday span - NOTE we are only interested 
			// in the time values here since the comparison is between
			// the hours of a day - therefore there is no date.
			return TimeRange.IsTimeSpanInRange(
						time.TimeOfDay, timeSlot.EndTime.TimeOfDay,
						workStart, workEnd);
		}

		internal bool IsInWorkingHours( DateTime date, DateTime startTime, DateTime endTime, bool observeTime )
		{
			// The day of week comes from startTime and not from date, while the per-date settings
			// below are looked up by date.
			System.DayOfWeek dayOfWeek = startTime.DayOfWeek;

			DayOfWeek calendarDayOfWeek = this.DaysOfWeek[ dayOfWeek ];

			TimeSpan startingTime		= startTime.TimeOfDay;
			TimeSpan endingTime			= endTime.TimeOfDay;
			
			CalendarDateSettings dateSettings =	
				this.dateSettings == null ? null : this.dateSettings[ date ];

			if ( null != dateSettings )
			{
				// A per-date False always wins. A per-date Default result falls through to the
				// day-of-week rule.
				if ( dateSettings.IsWorkDay == DefaultableBoolean.False )
					return false;

				// The times are passed by ref, so the date settings may adjust them before the
				// day-of-week check uses them.
				DefaultableBoolean result = dateSettings.IsInWorkingHours( ref startingTime, ref endingTime  );

				if ( DefaultableBoolean.Default != result )
					return result == DefaultableBoolean.True;
			}

			return DefaultableBoolean.True == calendarDayOfWeek.IsInWorkingHours( ref startingTime, ref endingTime, 
				observeTime, true, true );
		}
		#endregion //IsInWorkingHours	

		#endregion //Internal
    }
}
