using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Text;
using System.Threading;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Configuration;
using Infragistics.Shared;

using Infragistics.Shared.Serialization;
using System.IO;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.Design;
using System.Drawing;
using Infragistics.Win.AppStyling;

using Infragistics.Win.UltraWinSchedule.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// A collection of looks used for a calendar displayed by an UltraScheduleControl
	/// </summary>
    public partial class UltraCalendarLook : System.ComponentModel.Component ,
									 Infragistics.Shared.IUltraLicensedComponent,
                                     System.Configuration.IPersistComponentSettings
	{
        #region CalendarLookChanged Event

        // MRS 8/29/03 - Added event for CalendarLookChanged
        /// <summary>
        /// This is event will be fired whenever some setting in the <see cref="UltraCalendarLook"/> object is changed.
        /// </summary>
        [ LocalizedDescription("LD_UltraCalendarLook_E_CalendarLookChanged") ] // MD 8/14/07 - FxCop - Globalization
        public event CalendarLookChangedEventHandler CalendarLookChanged
        {
            add    
            {
                CalendarLookChangedEventHandler tmp_de;
                CalendarLookChangedEventHandler new_de = de;

                do
                {
                    tmp_de = new_de;
                    new_de = (CalendarLookChangedEventHandler)System.Delegate.Combine(new_de, value);

                } while (object.ReferenceEquals(
                            (new_de = Interlocked.CompareExchange(ref de,
                                            new_de, tmp_de)), tmp_de) == false);
            }
            remove  
            {
                CalendarLookChangedEventHandler tmp_de;
                CalendarLookChangedEventHandler new_de = de;
                do
                {
                    tmp_de = new_de;
                    new_de = (CalendarLookChangedEventHandler)System.Delegate.Remove(new_de, value);
                    
                } while (object.ReferenceEquals(
                            (new_de = Interlocked.CompareExchange(ref de,
                                            new_de, tmp_de)), tmp_de) == false);
            }
        }

        #endregion CalendarLookChanged Event

    
		#region Base Appearance Holders

		private string settingsKey = "";

		#endregion Base Appearance Holders


		#region Private Vars - For Persistence

		private CalendarLookCategories saveSettingsCatagories = CalendarLookCategories.All;

		#endregion Private Vars - For Persistence


		#region Constructor/Destructor

		/// <summary>
		/// Constructor
		/// </summary>
		public UltraCalendarLook( ) : base()
		{
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraCalendarLook), this) as Infragistics.Shared.UltraLicense;
			}
			catch ( FileNotFoundException )
			{
			}

			Reset( );

            // MRS 1/17/06 - BR09061
            this.HookColorSchemeChanged( true );
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="container"></param>
		public UltraCalendarLook( IContainer container ) : this( )
		{
			this.container = container;

			if ( this.container != null )
				container.Add( this );

            // MRS 1/17/06 - BR09061
            this.HookColorSchemeChanged( true );
		}
		
		
		
		// MRS 7/16/04 - UWP1529
		// Added to create an UltraCalendarLook from the Property View
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner"></param>
		internal UltraCalendarLook( object owner )
		{
			// Validate input
			if ( owner == null )
				throw new ArgumentException( SR.GetString("LE_ArgumentException_52"), SR.GetString("LE_V2_Exception_136"));

			Type type = owner.GetType();

			while ( !DisposableObject.HasSamePublicKey(type) )
			{

				if ( type != typeof(Component) &&
					 type.IsSubclassOf( typeof(Component) ) )
					type = type.BaseType;
				else
					throw new ArgumentException( SR.GetString("LE_ArgumentException_52"), SR.GetString("LE_V2_Exception_136"));

			}

			Reset( );

            // MRS 1/17/06 - BR09061
            this.HookColorSchemeChanged( true );
		}

		#endregion Constructor/Destructor

		#region HookColorSchemeChanged

		private void HookColorSchemeChanged( bool hook )
		{
			if ( hook )
			{
				Office2007ColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
				Office2007ColorTable.ColorSchemeChanged += new EventHandler( this.OnOffice2007ColorSchemeChanged );
				return;
			}

			Office2007ColorTable.ColorSchemeChanged -= new EventHandler( this.OnOffice2007ColorSchemeChanged );
		}

		#endregion HookColorSchemeChanged

		#region Properties

        #region SettingsKey

        /// <summary>
        /// Used to provide an identifying key 
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// One use of a settings key is to use it to identify the settings to persist for this <see cref="UltraCalendarLook"/>.  This setting is required for the <see cref="UltraCalendarLook"/>
        /// to persist its settings to a file or isolated storage.  If the SettingsKey is not provided, the <see cref="UltraCalendarLook"/> will not save settings.
        /// </para>
        /// </remarks>
        [ LocalizedCategory("LC_Serialization")
		, LocalizedDescription("LD_UltraWinSchedule_P_SettingsKey")
		]
        public string SettingsKey
        {
            get
            {
                return this.settingsKey;
            }
            set
            {
                this.settingsKey = value;
            }
        }

        #endregion SettingsKey


        // SSP 11/7/08 BR34080
        // Added Outlook2007ColorSchemes collection which is used to hold 
        // collection of scheme-specific Office2007 colors.
        //
        /// <summary>
        /// Provides access to Office2007 colors for various betwork color schemes. 
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// For backward compatibility, <see cref="UltraCalendarLook"/> looks only at <see cref="Office2007ColorTable.ColorScheme"/> property of the <see cref="Office2007ColorTable"/> class. 
        /// Any changes made through the properties of the <see cref="Outlook2007ColorSchemeCollection"/> do not affect the <see cref="UltraCalendarLook"/> object.
        /// Instead, you should use the properties of this object to set up all the Office200 color scheme-related properties. For example, don't set 
        /// <b>Office2007ColorTable.ColorScheme = Office2007ColorScheme.Blue</b>. Instead do this: <b>Outlook2007ColorSchemes.ColorScheme = Office2007ColorScheme.Blue</b>.
        /// To decide on which Schme-specific Office2007 object to use, <see cref="UltraCalendarLook"/> looks at the value of the <see cref="Office2007ColorTable.ColorScheme"/>
        /// color scheme property of the <see cref="Office2007ColorTable"/>. The default value of this property is taken from the <see cref="Office2007ColorTable.ColorScheme"/>
        /// property of the <see cref="Outlook2007ColorSchemeCollection"/> object.
        /// </p>
        /// </remarks>
        [ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public Outlook2007ColorSchemeCollection Outlook2007ColorSchemes
        {
            get
            {
                if ( null == this.outlook2007ColorSchemeCollection )
                    this.outlook2007ColorSchemeCollection = new Outlook2007ColorSchemeCollection( this );

                return this.outlook2007ColorSchemeCollection;
            }
        }


		#region About
    
		/// <summary>Dummy property used for help</summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property is for help purposes only. Invoking this property will return null.</p>
		/// </remarks>
		[
		LocalizedDescription("LD_UltraCalendarLook_P_About")
		, LocalizedCategory("LC_Design")
		, DesignOnly(true)
		, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		, Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(UITypeEditor))
		, EditorBrowsable(EditorBrowsableState.Never)
		, ParenthesizePropertyName( true )
		]
		public object About
		{
			get
			{
				return null;
			}
		}

		#endregion About

		
		#region IUltraLicensedComponent Properties

		/// <summary>
		/// Returns the license.
		/// </summary>
		UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion IUltraLicensedComponent Properties


		#endregion Properties


		#region Methods
        

		#region Reset

		/// <summary>
		/// Resets the appearances in this object.
		/// </summary>
		public void Reset( )
		{			
			ResetActiveDayAppearance( );
			ResetAllDayEventAppearance( );
			ResetAlternateMonthAppearance( );
			ResetAlternateMonthDayAppearance( );
			ResetAlternateMonthHeaderAppearance( );
			ResetAppearances( );
			ResetAppointmentAppearance( );
			ResetDayAppearance( );
			ResetDayHeaderAppearance( );
			ResetAlternateMonthDayHeaderAppearance( );
			ResetDayOfWeekHeaderAppearance( );
			ResetDayWithActivityAppearance( );
			ResetHolidayAppearance( );
			ResetMonthAppearance( );
			ResetMonthHeaderAppearance( );
			ResetNoteAppearance( );
			ResetSelectedAppointmentAppearance( );
			ResetSelectedDayAppearance( );
			ResetSelectedHolidayAppearance( );
			ResetSelectedNoteAppearance( );
			ResetTrailingDayAppearance( );
			ResetDaysOfMonthLook( );
			ResetDaysOfWeekLook( );
			ResetDaysOfYearLook( );
			ResetWeeksOfYearLook( );
			ResetMonthsOfYearLook( );
			ResetYears( );
			ResetTag( );
			ResetMonthDayAppearance( );
			ResetTodayAppearance( );
			ResetWeekAppearance( );
			ResetWeekHeaderAppearance( );
			ResetScrollBarLook();
			ResetOwnerHeaderAppearance();
			// MRS 1/12/07 - BR19037
			this.ResetDayHeaderHotTrackingAppearance();
			this.ResetWeekHeaderHotTrackingAppearance();			
		}

		#endregion Reset


		#region Get/Has Appearance Methods

		#region GetDayLook

		/// <summary>
		/// Returns the DayLook for the specified <see cref="DateTime"/> in the <see cref="UltraCalendarLook"/>.
		/// </summary>
		/// <param name="date"></param>
		/// <param name="createIfNull"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public DayLook GetDayLook( DateTime date, bool createIfNull )
		{
			return this.GetYearLook( date.Year ).MonthsOfYear[(YearMonthEnum) date.Month].DaysOfMonth.GetDayLook( date.Day, createIfNull );
		}

		#endregion GetDayLook


		#region GetYearLook/HasYearLook

		/// <summary>
		/// Returns the YearLook for the specified year.
		/// </summary>
		/// <param name="year"></param>
		/// <returns></returns>
		public YearLook GetYearLook( int year )
		{
			if (year > DateTime.MaxValue.Year ||
				year < DateTime.MinValue.Year)
			{
				StringBuilder sb = new StringBuilder();
				sb.Append( "The year provided must be a valid year number between " );
				sb.Append( DateTime.MinValue.Year );
				sb.Append( " and " );				
				sb.Append( DateTime.MaxValue.Year );
				sb.Append( "." );
				throw new System.ArgumentOutOfRangeException(sb.ToString());
			}


			if ( HasYearLook( year ) )
				return (YearLook)YearLookHash[ year.ToString( ) ];

			YearLook yearLook = new YearLook( this, year );
			YearLookHash.Add( year.ToString( ), yearLook );
			yearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			return yearLook;

		}

		internal bool HasYearLook( int year )
		{
			return this.yearLookHash != null &&
				this.yearLookHash.ContainsKey( year.ToString( ) );
		}

		#endregion GetYearLook/HasYearLook

		#region GetMonthLook

		/// <summary>
		/// Returns a <see cref="MonthLook"/> based on the specified parameters.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MonthLook GetMonthLook( int month, int year )
		{
			return this.GetYearLook( year ).MonthsOfYear[ (YearMonthEnum)month ];
		}

		// SSP 3/3/05 - OptimizedUI - Made public
		/// <summary>
		/// Returns the monthLook for the specified parameters.
		/// </summary>
		/// <param name="month"></param>
		/// <param name="year"></param>
		/// <returns></returns>		
		[EditorBrowsable(EditorBrowsableState.Never)]	
		public MonthLook GetMonthLook( YearMonthEnum month, int year )
		{
			return this.GetYearLook( year ).MonthsOfYear[ month ];
		}

		// JDN 6/10/04 Added GetMonthLook(DateTime) overload
		/// <summary>
		/// Returns the monthLook for the specified parameters.
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public MonthLook GetMonthLook( DateTime date )
		{
			return this.GetYearLook( date.Year ).MonthsOfYear[ (YearMonthEnum)date.Month ];
		}

		#endregion GetMonthLook


		#region GetWeekLook

		/// <summary>
		/// Returns the <see cref="WeekLook"/> based on the specified <paramref name="week"/> and <paramref name="year"/>.
		/// </summary>
		/// <param name="week"></param>
		/// <param name="year"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public WeekLook GetWeekLook( int week, int year ) 
		{
			return this.GetYearLook( year ).WeeksOfYear[ week ]; 
		}

		/// <summary>
		/// Returns the <see cref="WeekLook"/> representing the <paramref name="date"/> for the 
		/// specified calendar (<paramref name="calendarInfo"/>).
		/// </summary>
		/// <param name="date"></param>
		/// <param name="calendarInfo"></param>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public WeekLook GetWeekLook( DateTime date, UltraCalendarInfo calendarInfo )
		{
			if ( null == calendarInfo )
				throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_52" ) );

			int year = date.Year;
			int weekNumber = calendarInfo.GetWeekNumberForDate( date, out year );

			return this.GetYearLook( year ).WeeksOfYear[ weekNumber ];
		}

		#endregion GetWeekLook

		#endregion Get/Has Appearance Methods


		#region Persistence
        
		#region Loading and Saving


		/// <summary>
		/// Loads the <see cref="CalendarLook"/> from a file, using binary serialization.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="categories"></param>
		public void Load( Stream stream, CalendarLookCategories categories )
		{
			if ( categories == CalendarLookCategories.None )
				return;

			BinaryFormatter formatter = new BinaryFormatter();

			//Should have one SerializationBinder to solve the version problem.
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
			formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder();

			CalendarLookStreamerAllProps cls = formatter.Deserialize( stream ) as CalendarLookStreamerAllProps;	
			if ( null != cls )
				DeSerializationHelper( cls, categories );

			this.FireCalendarLookChangedHelper( null, PropertyIds.CalendarLookStreamer );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="categories"></param>
		public void Load( String filename, CalendarLookCategories categories )
		{
			FileStream loadStream = new FileStream( filename, FileMode.Open, FileAccess.Read );

			try
			{
				this.Load( loadStream, categories );
			}
			finally
			{
				loadStream.Close();
			}
		}
		
		
		/// <summary>
		/// Saves the <see cref="CalendarLook"/> in a file, using binary serialization.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="categories"></param>
		public void Save( Stream stream, CalendarLookCategories categories )
		{			
			if ( categories == CalendarLookCategories.None )
				return;

			CalendarLookStreamerAllProps cls = new CalendarLookStreamerAllProps( this, categories );

			BinaryFormatter formatter = new BinaryFormatter();
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			formatter.Serialize( stream, cls );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="categories"></param>
		public void Save( String filename, CalendarLookCategories categories )
		{
			FileStream fileStream = new FileStream( filename, FileMode.Create, FileAccess.Write ); 

			try
			{
				this.Save( fileStream, categories );
			}
			finally
			{
				fileStream.Close( );
			}
		}


		/// <summary>
		/// Loads the <see cref="CalendarLook"/> from a file, using SOAP serialization.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="categories"></param>
		public void LoadFromXml( Stream stream, CalendarLookCategories categories )
		{
			if ( categories == CalendarLookCategories.None )
				return;

			SoapFormatter formatter = new SoapFormatter();
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			//Should have one SerializationBinder to solve the version problem.
			formatter.Binder = new Infragistics.Win.UltraWinSchedule.Serialization.Binder();
			
			CalendarLookStreamerAllProps cls = formatter.Deserialize( stream ) as CalendarLookStreamerAllProps;	
			if ( null != cls )
				DeSerializationHelper( cls, categories );

			this.FireCalendarLookChangedHelper( null, PropertyIds.CalendarLookStreamer );
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="categories"></param>
		public void LoadFromXml( String filename, CalendarLookCategories categories )
		{
			FileStream loadStream = new FileStream( filename, FileMode.Open, FileAccess.Read );

			try
			{
				LoadFromXml( loadStream, categories );
			}
			finally
			{
				loadStream.Close();
			}
		}
		
		/// <summary>
		/// 
		/// </summary>
		/// <param name="filename"></param>
		/// <param name="categories"></param>
		public void SaveAsXml( String filename, CalendarLookCategories categories )
		{
			FileStream fileStream = new FileStream( filename, FileMode.Create, FileAccess.Write ); 
			
			try
			{
				SaveAsXml( fileStream, categories );
			}
			finally
			{
				fileStream.Close( );
			}
		}

		/// <summary>
		/// Saves the <see cref="CalendarLook"/> in a file, using xml serialization.
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="categories"></param>
		public void SaveAsXml( Stream stream, CalendarLookCategories categories )
		{			
			if ( categories == CalendarLookCategories.None )
				return;

			CalendarLookStreamerAllProps cls = new CalendarLookStreamerAllProps( this, categories );

			SoapFormatter formatter = new SoapFormatter();
			formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;

			formatter.Serialize( stream, cls );
		}

		#endregion Loading and Saving

		#endregion Persistence


		#region ResolveAppearance Methods

		#region ResolveMonthAppearance

		private void internalResolveMonthAppearance(
			UltraScheduleControlRoleBase componentRole, YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags, 
			bool alternateMonth )
		{
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole monthRole = null;
			RoleState roleState = RoleState.Normal;

			if ( null != componentRole )
			{
				ResolutionOrderInfo orderInfo = componentRole.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;

				monthRole = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleMonth );
			}			

			if( useControlInfo )
			{
				//If this.Applies, we need to check its stuff first ...but we must check it LAST for APPEARANCE
				if ( this.YearExists( year )
					 && this.GetYearLook( year ).MonthsOfYear.Exists( (int)month )
					 && this.GetMonthLook( (int)month, year ).HasAppearance )
				{
					MonthLook monthLook = this.GetMonthLook( (int)month, year );
					monthLook.Appearance.MergeData( ref appearance, ref requestedPropFlags );

					if ( requestedPropFlags == 0 )//Finished Resolution
						return;
				}

				//If monthsOfYearLook, we need to check its stuff first ...but we must check it LAST for APPEARANCE
				if ( this.monthsOfYearLook != null 
					 && this.MonthsOfYearLook.Exists( (int)month )
					 && this.MonthsOfYearLook[month].HasAppearance )
				{
					MonthLook monthLook = this.MonthsOfYearLook[month];
					monthLook.Appearance.MergeData( ref appearance, ref requestedPropFlags );

					if ( requestedPropFlags == 0 )//Finished Resolution
						return;
				}
			}
			
			if ( alternateMonth )
			{
				roleState = RoleState.Sibling;

				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( monthRole, roleState, ref appearance, ref requestedPropFlags );

				if ( useControlInfo
					 && this.HasAlternateMonthAppearance )
				{
					this.AlternateMonthAppearance.MergeData( ref appearance, ref requestedPropFlags );
				}

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( monthRole, roleState, ref appearance, ref requestedPropFlags );
				
				roleState = RoleState.Normal;
				if ( requestedPropFlags == 0 )
					return;
			}

			
			//If this.Applies, we need to check its base stuff, too
			if ( useControlInfo
				 && this.YearExists( year ) 
				 && this.GetYearLook( year ).HasMonthAppearance )
			{
				this.GetYearLook( year ).MonthAppearance.MergeData( ref appearance, ref requestedPropFlags );

				if ( requestedPropFlags == 0 ) 
					return; //Finished Resolution
			}
			
			
			
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( monthRole, roleState, ref appearance, ref requestedPropFlags );

			//Always check the monthAppearance Last for Appearance
			if ( useControlInfo 
				 && this.HasMonthAppearance )
			{
				this.MonthAppearance.MergeData( ref appearance, ref requestedPropFlags );

				if ( requestedPropFlags == 0 ) 
					return; //Finished Resolution
			}

			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( monthRole, roleState, ref appearance, ref requestedPropFlags );
			
		}

		/// <summary>
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution/Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>
		/// <param name="completelyResolve"></param>
		public void ResolveMonthAppearance( 
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth, 
			bool completelyResolve )
		{
			if ( completelyResolve )
				this.ResolveMonthAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );
			else
				this.internalResolveMonthAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Resolves AppearanceData substituting null or transparent color values with the passed in colors and resolves to default colors based on logic in the <see cref="ColorSchemes"/>
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>		
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>        
		public void ResolveMonthAppearance( 
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth )
		{
			this.internalResolveMonthAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			this.ResolveRemainingMonthAppearance( ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Resolves and merges AppearanceData using contextual and user-provided default AppearanceData.
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution>Provided AppearanceData>Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>		
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>
		/// <param name="defaultAppData"></param>
		public void ResolveMonthAppearance(
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth, 
			ref AppearanceData defaultAppData )
		{
			this.internalResolveMonthAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			AppearanceData.Merge( ref appearance, ref defaultAppData, ref requestedPropFlags );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingMonthAppearance( ref appearance, ref requestedPropFlags, alternateMonth );
		}

		private void ResolveRemainingMonthAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps, 
			bool alternateMonth )
		{
			if ( requestedProps == AppearancePropFlags.None )
				return;

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appData.ForeColor = System.Drawing.SystemColors.WindowText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					if ( alternateMonth )
						appData.BackColor = System.Drawing.SystemColors.ControlLight;
					else
						appData.BackColor = System.Drawing.SystemColors.Window;

					requestedProps &= ~AppearancePropFlags.BackColor;
				}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = System.Drawing.SystemColors.WindowFrame;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
				{
					appData.TextHAlign = HAlign.Right;
					requestedProps ^= AppearancePropFlags.TextHAlign;
				}

			
			if ( requestedProps == AppearancePropFlags.None )
				return;

			ResolveRemainingDefaults( ref appData, ref requestedProps);
		}

		#endregion ResolveMonthAppearance


		#region ResolveMonthHeaderAppearance

		private void internalResolveMonthHeaderAppearance(
			UltraScheduleControlRoleBase componentRole, YearMonthEnum month, int year,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth )
		{
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole monthHeaderRole = null;
			RoleState roleState = RoleState.Normal;

			if ( null != componentRole )
			{
				ResolutionOrderInfo orderInfo = componentRole.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;

				monthHeaderRole = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleMonthHeader );
			}			
			
			if( useControlInfo )
			{
				//If this.Applies, we need to check its stuff first ...but we must check it LAST for Appearance
				if ( this.YearExists( year )
					 && this.GetYearLook( year ).MonthsOfYear.Exists( (int)month )
					 && this.GetMonthLook( (int)month, year ).HasHeaderAppearance )
				{
					MonthLook monthLook = this.GetMonthLook( (int)month, year );
					monthLook.HeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );

					if ( requestedPropFlags == 0 )//Finished Resolution
						return;
				}

				//If monthsOfYearLook, we need to check its stuff first ...but we must check it LAST for Appearance
				if ( this.monthsOfYearLook != null 
					 && this.MonthsOfYearLook.Exists( (int)month )
					 && this.monthsOfYearLook[month].HasHeaderAppearance )
				{
					MonthLook monthLook = this.monthsOfYearLook[month];
					monthLook.HeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );

					if ( requestedPropFlags == 0 )//Finished Resolution
						return;
				}
			}

			if ( alternateMonth )//Default the colors first
			{
				roleState = RoleState.Sibling;

				if ( useStyleBefore )
					ApplicationStylingUtilities.ResolveAppearance( monthHeaderRole, roleState, ref appearance, ref requestedPropFlags );

				//Always check the alternateAppearance Last For Appearance
				if ( useControlInfo
					 && this.HasAlternateMonthHeaderAppearance )
				{
					this.AlternateMonthHeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );
				}

				if ( useStyleAfter )
					ApplicationStylingUtilities.ResolveAppearance( monthHeaderRole, roleState, ref appearance, ref requestedPropFlags );
				
				roleState = RoleState.Normal;
				if ( requestedPropFlags == 0 )
					return;
			}

			
			//If this.Applies, we need to check its base stuff, too
			if ( useControlInfo
				 && this.YearExists( year ) 
				 && this.GetYearLook( year ).HasMonthHeaderAppearance )
			{
				this.GetYearLook( year ).MonthHeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );

				if ( requestedPropFlags == 0 )
					return; //Finished Resolution
			}


			this.ResolveBaseMonthHeaderAppearance( monthHeaderRole, ref appearance, ref requestedPropFlags, useStyleBefore, useStyleAfter, useControlInfo );
		}

		internal void ResolveBaseMonthHeaderAppearance( UIRole role,
			ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags, 
			bool useStyleBefore, bool useStyleAfter, bool useControlInfo )
		{
			RoleState roleState = RoleState.Normal;
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( role, roleState, ref appearance, ref requestedPropFlags );

			//Always check the monthAppearance Last For Appearance
			if ( useControlInfo
				 && this.HasMonthHeaderAppearance )
			{
				this.MonthHeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );
			}

			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( role, roleState, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution/Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>    
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>
		/// <param name="completelyResolve"></param>
		public void ResolveMonthHeaderAppearance( 
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth, 
			bool completelyResolve)
		{
			if ( completelyResolve )
				this.ResolveMonthHeaderAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );
			else
				this.internalResolveMonthHeaderAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );
		}

		/// <summary>
		/// Resolves AppearanceData substituting null or transparent color values with the passed in colors and resolves to default colors based on logic in the <see cref="ColorSchemes"/>
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>    
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>        
		public void ResolveMonthHeaderAppearance(
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth )
		{
			this.internalResolveMonthHeaderAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingMonthHeaderAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolves and merges AppearanceData using contextual and user-provided default AppearanceData.
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution>Provided AppearanceData>Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="month"></param>
		/// <param name="year"></param>        
		/// <param name="appearance"></param>    
		/// <param name="requestedPropFlags"></param>
		/// <param name="alternateMonth"></param>
		/// <param name="defaultAppData"></param>
		public void ResolveMonthHeaderAppearance(
			UltraScheduleControlRoleBase componentRole,
			YearMonthEnum month, int year, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool alternateMonth, 
			ref AppearanceData defaultAppData )
		{
			this.internalResolveMonthHeaderAppearance( componentRole, month, year, ref appearance, ref requestedPropFlags, alternateMonth );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			AppearanceData.Merge( ref appearance, ref defaultAppData, ref requestedPropFlags );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingMonthHeaderAppearance( ref appearance, ref requestedPropFlags );
		}

		private void ResolveRemainingMonthHeaderAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
					appData.ForeColor = System.Drawing.SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.ForeColor;
				}


			//Deal with the BackColorProp
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					appData.BackColor = System.Drawing.SystemColors.Control;
					requestedProps &= ~AppearancePropFlags.BackColor;
				}


			//Deal with the BorderColorProp
			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
				{
					appData.BorderColor = System.Drawing.SystemColors.ControlText;
					requestedProps &= ~AppearancePropFlags.BorderColor;
				}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 )
				if ( !appData.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
				{
					appData.ImageHAlign = HAlign.Left;
					requestedProps ^= AppearancePropFlags.ImageHAlign;
				}

			if ( requestedProps == AppearancePropFlags.None )
				return;

			ResolveRemainingDefaults( ref appData, ref requestedProps );
		}

		#endregion ResolveMonthHeaderAppearance


		#region ResolveDayOfWeekHeaderAppearance

		private void internalResolveDayOfWeekHeaderAppearance(
			UltraScheduleControlRoleBase componentRole, DayOfWeekEnum dayOfWeek,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags )
		{
			bool useStyleBefore = false;
			bool useStyleAfter = false;
			bool useControlInfo = true;
			UIRole weekDayOfWeekHeader = null;
			RoleState roleState = RoleState.Normal;

			if ( null != componentRole )
			{
				ResolutionOrderInfo orderInfo = componentRole.GetResolutionOrderInfo();
				useStyleBefore = orderInfo.UseStyleBefore;
				useControlInfo = orderInfo.UseControlInfo;
				useStyleAfter = orderInfo.UseStyleAfter;

				weekDayOfWeekHeader = componentRole.GetRole( ScheduleControlBaseApplicationStylingRole.ScheduleDayOfWeekHeader );
			}			

			if( useControlInfo )
			{
				//If this.Applies, we need to check its stuff first ...but we must check it LAST for Appearance
				if ( this.daysOfWeekLook != null 
					 && this.daysOfWeekLook.Exists( (int)dayOfWeek )
					 && this.daysOfWeekLook[dayOfWeek].HasHeaderAppearance )
				{
					this.daysOfWeekLook[dayOfWeek].HeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );

					if ( requestedPropFlags == 0 )//Finished Resolution
						return;
				}
			}
			
			if ( useStyleBefore )
				ApplicationStylingUtilities.ResolveAppearance( weekDayOfWeekHeader, roleState, ref appearance, ref requestedPropFlags );

			if ( useControlInfo
				 && this.HasDayOfWeekHeaderAppearance )
			{
				this.DayOfWeekHeaderAppearance.MergeData( ref appearance, ref requestedPropFlags );
				
				if ( requestedPropFlags == 0 ) 
					return; //Finished Resolution
			}

			if ( useStyleAfter )
				ApplicationStylingUtilities.ResolveAppearance( weekDayOfWeekHeader, roleState, ref appearance, ref requestedPropFlags );			
		}

		/// <summary>
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution/Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="dayOfWeek"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		/// <param name="completelyResolve"></param>
		public void ResolveDayOfWeekHeaderAppearance( 
			UltraScheduleControlRoleBase componentRole,
			DayOfWeekEnum dayOfWeek, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedPropFlags,
			bool completelyResolve )
		{
			if ( completelyResolve )
				this.ResolveDayOfWeekHeaderAppearance( componentRole, dayOfWeek, ref appearance, ref requestedPropFlags );
			else
				this.internalResolveDayOfWeekHeaderAppearance( componentRole, dayOfWeek, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolves AppearanceData substituting null or transparent color values with the passed in colors and resolves to default colors based on logic in the <see cref="ColorSchemes"/>
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="dayOfWeek"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>  
		public void ResolveDayOfWeekHeaderAppearance(
			UltraScheduleControlRoleBase componentRole,
			DayOfWeekEnum dayOfWeek, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags )
		{
			this.internalResolveDayOfWeekHeaderAppearance( componentRole, dayOfWeek, ref appearance, ref requestedPropFlags );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;
			
			ResolveRemainingDayOfWeekHeaderAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Resolves and merges AppearanceData using contextual and user-provided default AppearanceData.
		/// Resolution order is context/override>My settings>Parent/Inherited/Prop settings>My resolution>Provided AppearanceData>Defaults
		/// </summary>
		/// <param name="componentRole"></param>
		/// <param name="dayOfWeek"></param>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		/// <param name="defaultAppData"></param>
		public void ResolveDayOfWeekHeaderAppearance(
			UltraScheduleControlRoleBase componentRole,
			DayOfWeekEnum dayOfWeek, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedPropFlags,
			ref AppearanceData defaultAppData )
		{
			this.internalResolveDayOfWeekHeaderAppearance( componentRole, dayOfWeek, ref appearance, ref requestedPropFlags );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			AppearanceData.Merge( ref appearance, ref defaultAppData, ref requestedPropFlags );

			//Quit if all the properties have been resolved 
			if ( requestedPropFlags == AppearancePropFlags.None )
				return;

			ResolveRemainingDayOfWeekHeaderAppearance( ref appearance, ref requestedPropFlags );
		}

		#endregion ResolveDayOfWeekHeaderAppearance

		#endregion ResolveAppearance Methods

		#endregion Methods
	}
}
