using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Text;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents a month in the calendar appearance as a holder for appearance information.
	/// </summary>
	///	<remarks>
	///	<para class="body">The MonthLook class provides the ability for the developer to define appearance properties for each month in the year as well as the ability to define the look of the individual days within the month.
	///	<br /><b>Note</b> that Style Library properties will not be serialized to the MonthLook object if the appearance holder has all default values.</para>
	///	</remarks>
	///	<seealso cref="UltraCalendarLook"/>
	///	<seealso cref="DaysOfMonthLook"/>
	///	<seealso cref="DaysOfMonthLookCollection"/>
	///	<seealso cref="DayOfMonthLook"/>
	///	<seealso cref="UltraCalendarWeek" />
	///	<seealso cref="UltraCalendarDay" />
	[ Serializable() ]
	[TypeConverterAttribute(typeof(MonthLook.MonthLookTypeConverter))]
	public class MonthLook : SubObjectBase, ISerializable
	{
		private const string serializeTag				= "Tag";
		private const string serializeAppearance		= "Appearance";
		private const string serializeDayAppearance		= "DayAppearance";
		private const string serializeHeaderAppearance	= "HeaderAppearance";
		private const string serializeMonth				= "Month";
		private const string serializeDaysOfMonth		= "DaysOfMonth";

		private UltraCalendarLook		owningCalendarLook;
		private AppearanceHolder		appearance;
		private AppearanceHolder		dayAppearance;
		private AppearanceHolder		headerAppearance;
		private DaysOfMonthLookCollection daysOfMonth;
		private YearMonthEnum				month = YearMonthEnum.January;

		/// <summary>
		/// Initializes a new instance of the <see cref="MonthLook"/> class with
		/// the specified <see cref="YearMonthEnum"/>.
		/// </summary>
		/// <param name="month">A <see cref="YearMonthEnum"/> that defines a month of the year.</param>
		public MonthLook( YearMonthEnum month)
		{
			this.month = month;
		}

		/// <summary>
		/// Internal constructor that also sets the owning calendar look.
		/// </summary>
		internal MonthLook( UltraCalendarLook owningCalendarLook, YearMonthEnum month )
		{
			this.month = month;
			this.owningCalendarLook = owningCalendarLook;
		}

		#region Serialization

		/// <summary>
		/// Initializes an instance of the MonthLook class that is serialized
		/// </summary>
		protected MonthLook( SerializationInfo info, StreamingContext context )
		{
			// Reset runs before any entry is read, so every property missing from the stream keeps
			// its default. The appearance holders are still null at this point, so the appearance
			// resets do nothing here.
			this.Reset();

			foreach( SerializationEntry entry in info )
			{
				switch(entry.Name)
				{
					case serializeDaysOfMonth :
						// The current field is passed as the fallback value, so an entry that
						// cannot be read leaves the collection as it was, which here is still
						// null.
						this.daysOfMonth = (DaysOfMonthLookCollection)Utils.DeserializeProperty( entry, typeof( DaysOfMonthLookCollection ), this.daysOfMonth );
						break;
					case serializeMonth :
						// The stored month arrives as an int and is kept only when it names a
						// defined YearMonthEnum member; otherwise the entry is skipped and the
						// month passed to the constructor, or January by default, stays in place.
						int val = (int)Utils.DeserializeProperty( entry, typeof( YearMonthEnum ), this.month );
						if ( ! Enum.IsDefined( typeof( YearMonthEnum ), val ) )
							continue;
						this.month = (YearMonthEnum) val;
						break;
					case serializeAppearance :
						this.appearance			= (AppearanceHolder) Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.appearance );
						if ( this.appearance != null )
							this.appearance.SubObjectPropChanged += SubObjectPropChangeHandler;
						break;
					case serializeDayAppearance:
						this.dayAppearance		= (AppearanceHolder) Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.dayAppearance );
						if ( this.dayAppearance != null )
							this.dayAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
						break;
					case serializeHeaderAppearance :
						this.headerAppearance	= (AppearanceHolder) Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.headerAppearance );
						if ( this.headerAppearance != null )
							this.headerAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
						break;
					case serializeTag :
						this.DeserializeTag( entry );
						break;
					// Unknown entry names are passed over without throwing, so a stream that
					// carries members this type does not read still loads. The text built here is
					// not used afterwards.
					default :
						#region Invalid Entry no exception for performance
						System.Text.StringBuilder sb1 = new System.Text.StringBuilder();

						sb1.Append( "Invalid entry in de-serialization constructor.\n\r" );
						sb1.Append( "Object being de-serialized:" + this.GetType().Name + "\n\r" );
						sb1.Append( "Invalid Entry:" + entry.ObjectType.Name + "\n\r" );
		
						// Don't Throw. Version of product with new serialized members
						#endregion //Invalid Entry no exception for performance
		
						break;
				}
			}
		}

		/// <summary>
		/// Implements ISerializable.GetObjectData to serialize an instance of the MonthLook class.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/>.</param>
		/// <param name="context">The <see cref="StreamingContext"/>.</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The month is always written, even when every other property is at its default,
			// because the month is the only thing that tells which entry in the twelve-month array
			// this object fills.
			Utils.SerializeProperty(info, serializeMonth, this.month);
			this.SerializeTag(info);

			// Each appearance holder is written only when it holds an appearance that needs
			// saving. A holder created by a getter but never set adds nothing to the stream.
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, serializeAppearance, this.appearance);

			if (this.ShouldSerializeDayAppearance())
				Utils.SerializeProperty(info, serializeDayAppearance, this.dayAppearance);

			if (this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty(info, serializeHeaderAppearance, this.headerAppearance);

			if ( this.ShouldSerializeDaysOfMonth( ) )
				Utils.SerializeProperty( info, serializeDaysOfMonth, this.daysOfMonth );
		}
		#endregion Serialization

		#region InitCalendarLook

		/// <summary>
		/// Called when the object is retrieved from its owning collection. It points any appearance
		/// holders that already exist at the owner's shared Appearances collection and passes the
		/// owner down to the day overrides. A null owner only replaces the stored reference; the
		/// holders are left pointing at whatever collection they had.
		/// </summary>
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook )
		{
			this.owningCalendarLook = owningCalendarLook;
			if ( this.owningCalendarLook != null )
			{
				if ( this.appearance != null )
					this.appearance.Collection = this.CalendarLook.Appearances;
				if ( this.dayAppearance != null )
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
				if ( this.headerAppearance != null )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
			if ( daysOfMonth != null )
				this.daysOfMonth.InitCalendarLook( CalendarLook );
		}
		#endregion // InitCalendarLook

		#region UltraCalendarLook

		/// <summary>
		/// Gets the owning UltraCalendarLook.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				return this.owningCalendarLook;
			}
		}
		#endregion // UltraCalendarLook

		#region Appearance

		/// <summary>
		/// [Editor Usage] The Appearance object used to control the current object. 
		/// </summary>
		[ LocalizedDescription( "LD_MonthLook_P_Appearance" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily on first read, and the property-changed handler is
				// hooked up once, at creation. Later changes inside the appearance then travel up
				// through OnSubObjectPropChanged.
				if ( this.appearance == null )
				{
					this.appearance = new AppearanceHolder( );
					this.appearance.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				// The holder is re-pointed at the owner's Appearances on every read, because the
				// owner may have been assigned after the holder was created, for example by
				// InitCalendarLook.
				if ( this.CalendarLook != null )
				{
					this.appearance.Collection = this.CalendarLook.Appearances;
				}
				return this.appearance.Appearance;
			}
			set
			{
				// Setting a value equal to the current one raises no notification, but only once
				// the holder already holds an appearance. A first assignment always notifies, even
				// when the value is null.
				if ( this.appearance == null ||
					! this.appearance.HasAppearance ||
					value != this.appearance.Appearance )
				{
					if ( this.appearance == null )
					{
						this.appearance = new AppearanceHolder( );
						this.appearance.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					if ( this.CalendarLook != null )
					{
						appearance.Collection = this.CalendarLook.Appearances;
					}

					this.appearance.Appearance = value;
					NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns whether appearance is set or not.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get
			{
				// This is false both when no holder was ever created and when a holder exists with
				// nothing set, so reading Appearance alone does not make it count as set.
				return( this.appearance != null ) && this.appearance.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if Appearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance( )
		{
			return ( this.HasAppearance && this.appearance.ShouldSerialize() );
		}
		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAppearance( )
		{
			// Resetting an appearance that was never set raises no change notification.
			if ( this.HasAppearance )
			{
				this.appearance.Reset( );
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#region DayAppearance

		/// <summary>
		/// [Editor Usage] Controls the Day Appearance
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible),
		LocalizedDescription( "LD_MonthLook_P_DayAppearance" ) ]
		public Infragistics.Win.AppearanceBase DayAppearance
		{
			get
			{
				// This is the same lazy creation and collection hookup as Appearance, applied to
				// the day appearance.
				if ( this.dayAppearance == null )
				{
					this.dayAppearance = new AppearanceHolder( );
					this.dayAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				if ( this.CalendarLook != null )
				{
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
				}
				return this.dayAppearance.Appearance;
			}
			set
			{
				// This follows the same change test as the Appearance setter: a first assignment
				// always notifies.
				if ( this.dayAppearance == null ||
					! this.dayAppearance.HasAppearance ||
					value != this.dayAppearance.Appearance )
				{
					if ( this.dayAppearance == null )
					{
						this.dayAppearance = new AppearanceHolder( );
						this.dayAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					if ( this.CalendarLook != null )
					{
						dayAppearance.Collection = this.CalendarLook.Appearances;
					}

					this.dayAppearance.Appearance = value;
					NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether DayAppearance is set or not.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasDayAppearance
		{
			get
			{
				return( this.dayAppearance != null ) && this.dayAppearance.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if DayAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDayAppearance( )
		{
			return ( this.HasDayAppearance && this.dayAppearance.ShouldSerialize() );
		}

		/// <summary>
		/// Resets DayAppearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetDayAppearance( )
		{
			if ( this.HasDayAppearance )
			{
				this.dayAppearance.Reset( );
				this.NotifyPropChange( PropertyIds.DayAppearance );
			}
		}

		#endregion // DayAppearance

		#region HeaderAppearance

		/// <summary>
		/// [Editor Usage] Controls the Header Appearance.
		/// </summary>
		[ LocalizedDescription( "LD_MonthLook_P_HeaderAppearance" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public Infragistics.Win.AppearanceBase HeaderAppearance
		{
			get
			{
				// This is the same lazy creation and collection hookup as Appearance, applied to
				// the header appearance.
				if ( this.headerAppearance == null )
				{
					this.headerAppearance = new AppearanceHolder( );
					this.headerAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				if ( this.CalendarLook != null )
				{
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
				}
				return this.headerAppearance.Appearance;
			}
			set
			{
				// This follows the same change test as the Appearance setter: a first assignment
				// always notifies.
				if ( this.headerAppearance == null ||
					! this.headerAppearance.HasAppearance ||
					value != this.headerAppearance.Appearance )
				{
					if ( this.headerAppearance == null )
					{
						this.headerAppearance = new AppearanceHolder( );
						this.headerAppearance.SubObjectPropChanged += SubObjectPropChangeHandler;
					}
					if ( this.CalendarLook != null )
					{
						headerAppearance.Collection = this.CalendarLook.Appearances;
					}

					this.headerAppearance.Appearance = value;
					NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns whether HeaderAppearance is set or not.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHeaderAppearance
		{
			get
			{
				return( this.headerAppearance != null ) && this.headerAppearance.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if HeaderAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHeaderAppearance( )
		{
			return ( this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize() );
		}

		/// <summary>
		/// Resets HeaderAppearance to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHeaderAppearance( )
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearance.Reset( );
				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}

		#endregion // HeaderAppearance

		#region Month

		/// <summary>
		/// [Read Only] Gets the month that the MonthLook is initialized with.
		/// </summary>
		[ LocalizedDescription( "LD_MonthLook_P_Month" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden) ]
		public YearMonthEnum Month
		{
			get
			{
				return this.month;
			}
		}

		#endregion //Month

		#region Util Actions

		/// <summary>
		/// Reset all properties on the MonthLook object back to their default values.
		/// </summary>
		public void Reset( )
		{
			// Resets each part in turn. A part whose holder or collection is still null is skipped
			// without any notification.
			this.ResetTag( );
			this.ResetAppearance( );
			this.ResetDayAppearance( );
			this.ResetHeaderAppearance( );
			this.ResetDaysOfMonth( );
		}

		/// <summary>
		/// Returns true if any properties are set.
		/// </summary>
		public bool ShouldSerialize( )
		{

			// A month whose properties are all at their defaults returns false here, so its owning
			// collection can leave it out when saving.
			return ( this.ShouldSerializeTag( ) ||
				this.ShouldSerializeAppearance( ) ||
				this.ShouldSerializeDayAppearance( ) ||
				this.ShouldSerializeHeaderAppearance( ) ||
				this.ShouldSerializeDaysOfMonth( ) );
		}

		#endregion // Util Actions
		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object of this instance has been changed.
		/// </summary>
		/// <param name="propChange">Specifies a <see cref="PropChangeInfo"/> object that contains the property change information. Do not pass null.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The source of the change is compared with each holder's RootAppearance, so every
			// change is reported under the property that owns that appearance. The first match
			// wins and the method returns.
			if ( this.HasAppearance && ( 
				propChange.Source == this.appearance.RootAppearance) )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			}
			if ( this.HasDayAppearance && ( 
				propChange.Source == this.dayAppearance.RootAppearance) )
			{
				this.NotifyPropChange( PropertyIds.DayAppearance, propChange );
				return;
			}
			else
			{
				if ( this.HasHeaderAppearance && ( 
					propChange.Source == this.headerAppearance.RootAppearance) )
				{
					this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
					return;
				}
			}

			// Changes that come from the day overrides collection are reported under
			// DaysOfMonthLook. A change from any other source is not passed on.
			if ( propChange.Source == daysOfMonth )
			{
				base.NotifyPropChange( PropertyIds.DaysOfMonthLook, propChange );
				return;
			}
		}
		#endregion
		#region DaysOfMonth

		/// <summary>
		/// Returns the collection of DayOfMonthLook objects that represent calendar days that have properties that override the MonthLook object.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		internal DaysOfMonthLookCollection DaysOfMonth
		{
			get
			{
				// Created lazily with the current owner. If the owner is null at this point, it is
				// supplied later through InitCalendarLook.
				if ( daysOfMonth == null )
				{
					daysOfMonth = new DaysOfMonthLookCollection( this.CalendarLook );
					daysOfMonth.SubObjectPropChanged += SubObjectPropChangeHandler;
				}
				return daysOfMonth;
			}
		}

		internal bool ShouldSerializeDaysOfMonth()
		{
			return ( daysOfMonth != null && 
				this.daysOfMonth.ShouldSerialize() );
		}

		internal void ResetDaysOfMonth()
		{
			if ( daysOfMonth != null )
				this.daysOfMonth.Reset();
		}
		#endregion //DaysOfMonth

		#region ToString

		/// <summary>
		/// Returns a string representation of the month look.
		/// </summary>
		public override string ToString()
		{
			// The month number is padded to a width of two so that entries line up: with the
			// current culture set to English, March gives "MonthLook [ 3] - March".
			return string.Format("MonthLook [{0}] - {1}", ((int)month).ToString().PadLeft(2), CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName((int)month));
		}
		#endregion
		#region MonthLookTypeConverter Class

		/// <summary>
		/// MonthLookTypeConverter type converter class.
		/// </summary>
		public sealed class MonthLookTypeConverter : ExpandableObjectConverter 
		{

			/// <summary>
			/// Determines if this converter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">Context object</param>
			/// <param name="destinationType">Type to convert to.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the value to the destination type.
			/// </summary>
			/// <param name="context">context</param>
			/// <param name="culture">culture</param>
			/// <param name="value">object</param>
			/// <param name="destinationType">type to convert to</param>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_28" ) );

				if ( destinationType == typeof( InstanceDescriptor ) && 
					value is MonthLook )
				{
					MonthLook look = (MonthLook)value;
					// The designer rebuilds the object through the public one-argument
					// constructor, so only the month goes into the generated code. The appearance
					// properties are written out separately, since they are marked Visible.
					ConstructorInfo ci = typeof( MonthLook ).GetConstructor( new Type[] { typeof( YearMonthEnum ) } );
					if ( ci != null )
					{	
						return new InstanceDescriptor( ci, new object[] { look.month },false );
					}
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion
	}
	#region MonthOfYear Class

	/// <summary>
	/// Represents a month of a year.  This class has properties and methods for determining
	/// whether a month can be selected and for setting the names used to display the month.
	/// </summary>
	/// <remarks>The <see cref="Enabled"/> property determines whether the month can be
	/// selected by a user.  The <see cref="LongDescription"/> and <see cref="ShortDescription"/> properties determine the names
	/// used to display the month.
	/// </remarks>
	///	<seealso cref="UltraCalendarInfo"/>
	///	<seealso cref="CalendarPeriod"/>
	///	<seealso cref="CalendarPeriodCollection"/>
	///	<seealso cref="UltraCalendarWeek" />
	///	<seealso cref="UltraCalendarDay" />
	[ Serializable() ]
	[TypeConverterAttribute(typeof(MonthOfYear.MonthOfYearTypeConverter))]
	public class MonthOfYear : SubObjectBase, ISerializable
	{
		private const bool								enabledDefault = true;

		private const string serializeTag				= "Tag";
		private const string serializeEnabled			= "Enabled";
		private const string serializeLongDesc			= "LongDescription";
		private const string serializeShortDesc			= "ShortDescription";
		private const string serializeMonthOfYear		= "MonthOfTheYear";

		/// <summary>
		/// The defaults are empty strings, and the Resolved properties treat an empty string as
		/// meaning "use the culture's month name".
		/// </summary>
		private static string longDescriptionDefault = string.Empty;
		private static string shortDescriptionDefault = string.Empty;

		private UltraCalendarInfo owningCalendarInfo;

		private YearMonthEnum		monthOfYear = YearMonthEnum.January;
		private bool				enabled = enabledDefault;

		private string				longDescription = longDescriptionDefault;
		private string				shortDescription = shortDescriptionDefault;

		/// <summary>
		/// Create a MonthOfYear instance given a <see cref="YearMonthEnum"/> value
		/// </summary>
		/// <param name="monthOfTheYear">YearMonth Enumerator</param>
		public MonthOfYear( YearMonthEnum monthOfTheYear )
		{
			this.monthOfYear = monthOfTheYear;
		}

		/// <summary>
		/// Create a MonthOfYear instance given a <see cref="YearMonthEnum"/> value
		/// </summary>
		/// <param name="owningCalendarInfo">The owning calendar info.</param>
		/// <param name="monthOfTheYear">YearMonth Enumerator</param>
		internal MonthOfYear(UltraCalendarInfo owningCalendarInfo, YearMonthEnum monthOfTheYear )
		{
			this.owningCalendarInfo = owningCalendarInfo;
			this.monthOfYear = monthOfTheYear;
		}

		/// <summary>
		/// Resets the MonthOfYear back to its default values.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
			this.ResetEnabled( );
			this.ResetLongDescription( );
			this.ResetShortDescription( );
		}

		#region InitCalendarInfo
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
		}
		#endregion // InitCalendarInfo

		#region CalendarInfo

		/// <summary>
		/// Gets the MonthOfYear's UltraCalendarInfo.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion // CalendarInfo
		/// <summary>
		/// Returns true if any properties are set.
		/// </summary>
		public bool ShouldSerialize()
		{
			return ( this.ShouldSerializeTag() ||
				this.ShouldSerializeEnabled() ||
				this.ShouldSerializeLongDescription() ||
				this.ShouldSerializeShortDescription() );
		}

		#region Serialization

		/// <summary>
		/// Constructor to initialize a MonthOfYear instance given the serialization info and context.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		protected MonthOfYear(SerializationInfo info, StreamingContext context)
		{
			// As in MonthLook, Reset runs first so that any member missing from the stream keeps
			// its default. Unknown entry names are ignored.
			this.Reset();

			foreach(SerializationEntry entry in info)
			{
				string serEntryName = entry.Name;
				switch(serEntryName)
				{
					case serializeTag :
						this.DeserializeTag( entry );
						break;
					case serializeEnabled :
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
						break;
					case serializeLongDesc :
						this.longDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.longDescription );
						break;
					case serializeShortDesc :
						this.shortDescription = (string)Utils.DeserializeProperty( entry, typeof( string ), this.shortDescription );
						break;
					case serializeMonthOfYear:
					{
						// An undefined month number is dropped, so the month passed to the
						// constructor, or January by default, stays in place.
						int val = (int)Utils.DeserializeProperty( entry, typeof( YearMonthEnum ), this.monthOfYear );
						if ( Enum.IsDefined( typeof( YearMonthEnum ), val ) )
							this.monthOfYear = (YearMonthEnum) val;
						break;
					}
				}
			}
		}

		/// <summary>
		/// GetObjectData Method.
		/// </summary>
		/// <param name="info">SerializationInfo</param>
		/// <param name="context">StreamingContext</param>
		[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{

			// Enabled is written only when it is false, because true is the default.
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, serializeEnabled, this.enabled );

			this.SerializeTag(info);

			if (this.ShouldSerializeLongDescription())
				Utils.SerializeProperty(info, serializeLongDesc, this.longDescription );

			if (this.ShouldSerializeShortDescription())
				Utils.SerializeProperty(info, serializeShortDesc, this.shortDescription );

			// The month is always written, because it fixes this object's position in the
			// collection.
			Utils.SerializeProperty(info, serializeMonthOfYear, this.monthOfYear );
		}

		#endregion

		#region Enabled

		/// <summary>
		/// Determines whether the month is enabled.
		/// </summary>
		[ LocalizedDescription( "LD_MonthOfYear_P_Enabled" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (value != this.enabled)
				{
					this.enabled = value;
					NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Returns true if Enabled needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeEnabled()
		{
			// The default for Enabled is true, so only a disabled month needs to be saved.
			return !this.enabled;
		}

		/// <summary>
		/// Resets Enabled to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetEnabled()
		{
			this.Enabled = enabledDefault;
		}
		#endregion // Enabled

		#region LongDescription

		/// <summary>
		/// [Editor Usage] The string used to display the month.
		/// </summary>
		[ Localizable( true ),
		LocalizedDescription( "LD_MonthOfYear_P_LongDescription" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public string LongDescription
		{
			get
			{
				return this.longDescription;
			}
			set
			{
				if (value != this.longDescription)
				{
					this.longDescription = value;
					NotifyPropChange( PropertyIds.LongDescription );
				}
			}
		}

		/// <summary>
		/// Returns true if LongDescription needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeLongDescription()
		{
			// Both null and any non-empty text differ from the empty default, so both count as set
			// and are saved.
			return longDescription != longDescriptionDefault;
		}

		/// <summary>
		/// Resets LongDescription to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetLongDescription()
		{
			this.LongDescription = longDescriptionDefault;
		}

		/// <summary>
		/// [Read only] Returns the property setting for LongDescription
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden) ]
		public string LongDescriptionResolved
		{
			get
			{
				// A null or empty description falls back to the current culture's full month name,
				// so the value shown follows the thread culture unless it is set explicitly.
				if (this.longDescription == null || this.longDescription.Length == 0)
				{
					return CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName((int)this.MonthOfTheYear);
				}

				return longDescription;
			}
		}

		#endregion LongDescription

		#region  ShortDescription
		/// <summary>
		/// [Editor Usage] The abbreviated string used to display the month.
		/// </summary>
		[ Localizable( true ),
		LocalizedDescription( "LD_MonthOfYear_P_ShortDescription" ),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible) ]
		public string ShortDescription
		{
			get
			{
				return this.shortDescription;
			}
			set
			{
				if (value != this.shortDescription)
				{
					this.shortDescription = value;
					NotifyPropChange( PropertyIds.ShortDescription );
				}
			}
		}

		/// <summary>
		/// Returns true if ShortDescription needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeShortDescription()
		{
			return shortDescription != shortDescriptionDefault;
		}

		/// <summary>
		/// Resets ShortDescription to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetShortDescription()
		{
			this.ShortDescription = shortDescriptionDefault;
		}
		/// <summary>
		/// [Read only] Returns the property setting for ShortDescription
		/// </summary>
		[ Browsable( false ),
		DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden) ]
		public string ShortDescriptionResolved
		{
			get
			{
				if (this.shortDescription == null || this.shortDescription.Length == 0)
				{
					// The fallback here is the culture's abbreviated month name.
					return CultureInfo.CurrentCulture.DateTimeFormat.GetAbbreviatedMonthName( (int)this.MonthOfTheYear);
				}

				return shortDescription;
			}
		}

		#endregion ShortDescription

		#region MonthOfTheYear

		/// <summary>
		/// [Read Only] Gets the month of the year this instance represents.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_MonthOfYear_P_MonthOfTheYear" ) ]
		public YearMonthEnum MonthOfTheYear
		{
			get
			{
				return this.monthOfYear;
			}
		}

		#endregion MonthOfTheYear

		#region ToString

		/// <summary>
		/// Returns a string representation of the month.
		/// </summary>
		public override string ToString()
		{
			// The description shown is the resolved one, so a month that was never named displays
			// the culture's name for it.
			return string.Format("MonthOfYear [{0}] - {1}", ( (int)this.MonthOfTheYear).ToString().PadLeft(2), this.LongDescriptionResolved ); 
		}

		#endregion

		#region MonthOfYearTypeConverter Class

		/// <summary>
		/// MonthOfYearTypeConverter type converter class.
		/// </summary>
		public sealed class MonthOfYearTypeConverter : ExpandableObjectConverter 
		{
			/// <summary>
			/// Determines if this converter can convert an object to the specified type.
			/// </summary>
			/// <param name="context">Context object</param>
			/// <param name="destinationType">Type to convert to.</param>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;
				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the value to the destination type.
			/// </summary>
			/// <param name="context">context</param>
			/// <param name="culture">culture</param>
			/// <param name="value">object</param>
			/// <param name="destinationType">type to convert to</param>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException(SR.GetString( "LE_ArgumentNullException_28" ));

				if ( destinationType == typeof( InstanceDescriptor ) && 
					value is MonthOfYear )
				{
					MonthOfYear period = (MonthOfYear)value;
					ConstructorInfo ci = typeof( MonthOfYear ).GetConstructor( new Type[] { typeof( YearMonthEnum )  } );

					if ( ci != null )
					{	
						return new InstanceDescriptor( ci, new object[] { period.monthOfYear } , false);
					}
				}
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion

	}
	#endregion

	#region MonthsOfYearCollection Class

	/// <summary>
	/// A collection of <see cref="MonthOfYear"/> instances.
	/// </summary>
	/// <remarks>Not all months of the year may be included in a given collection.</remarks>
	///	<seealso cref="UltraCalendarInfo"/>
	///	<seealso cref="MonthOfYear"/>
	///	<seealso cref="UltraCalendarWeek" />
	///	<seealso cref="UltraCalendarDay" />
	[ Serializable() ]
	public class MonthsOfYearCollection : UltraScheduleInfoArray,
		ISerializable
	{
		private const int NumberOfMonths = 12;

		internal MonthsOfYearCollection( UltraCalendarInfo owningCalendarInfo )
			: base ( owningCalendarInfo, NumberOfMonths )
		{
			// Indexing starts at 1, so the int indexer's index is a month number from 1 to 12 and
			// matches the integer value of YearMonthEnum, which CreateSubObject and
			// GetSubObjectPosition rely on.
			this.ArrayBase = 1;
		}

		#region Serialization

		/// <summary>
		/// Constructor to intialize an instance of the months of the year collection class.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">the streaming context</param>
		protected MonthsOfYearCollection( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
		}

		#endregion

		#region Indexer

		/// <summary>
		/// Returns a monthOfYear using a YearMonthEnum value.
		/// </summary>
		public MonthOfYear this[ YearMonthEnum index ]
		{
			get
			{
				// The true argument passed to GetItem here; what GetItem does with it is not shown
				// in this file.
				return (MonthOfYear)this.GetItem( (int)index, true );
			}
		}

		/// <summary>
		/// Returns a monthOfYear using the integer index into the collection.
		/// </summary>
		public MonthOfYear this[ int index ]
		{
			get
			{
				return (MonthOfYear)this.GetItem(index, true);
			}
		}
		#endregion

		#region CreateSubObject

		/// <summary>
		/// Internal method. This method is used to create a sub object to be stored within 
		/// the collection's array
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{			
			// The index is cast straight to YearMonthEnum, so an index of 5 creates the
			// MonthOfYear for the month whose enum value is 5.
			return new MonthOfYear( this.CalendarInfo, (YearMonthEnum)index) ;		
		}
		#endregion //CreateSubObject

		#region InitializeSubObject
		/// <summary>
		/// Internal method. This method is used to set the
		/// owning context of a sub object once it is retrieved from the collection
		/// </summary>
		protected override void InitializeSubObject(SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo)
		{
			MonthOfYear monthOfYear = subObject as MonthOfYear;
			if ( monthOfYear != null )
				monthOfYear.InitCalendarInfo( owningCalendarInfo );
		}
		#endregion // InitializeSubObject

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object of this instance has been changed.
		/// </summary>
		/// <param name="propChange">Specifies a <see cref="PropChangeInfo"/> object that contains the property change information. Do not pass null.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Every change to a month is reported to listeners as a change to MonthOfYear, with
			// the original change information chained on.
			base.NotifyPropChange( PropertyIds.MonthOfYear, propChange	);
		}
		#endregion // OnSubObjectPropChanged

		#region ArrayChanged

		/// <summary>
		/// Implements ArrayChanged for <see cref="UltraScheduleInfoArray"/>.
		/// </summary>
		protected override void ArrayChanged()
		{
			base.NotifyPropChange( PropertyIds.MonthOfYear );
		}

		#endregion // ArrayChanged	
	
		#region GetSubObjectPosition

		/// <summary>
		/// Interface method used to retrieve the position of the sub object within the collection.
		/// </summary>
		/// <param name="subObject">The sub object whose position is returned.</param>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			MonthOfYear calMonth = subObject as MonthOfYear;

			// The position is the month's integer value, in line with ArrayBase being 1. A
			// subObject that is not a MonthOfYear causes a NullReferenceException here.
			int position = (int)(calMonth.MonthOfTheYear);

			return position;
		}
		#endregion GetSubObjectPosition

		#region GetEnumerator
		
		/// <summary>
		/// Gets an enumerator for this collection.
		/// </summary>
		public new MonthOfYearEnumerator GetEnumerator()
		{
			return new MonthOfYearEnumerator( this );
		}
		#endregion GetEnumerator

		#region ShouldSerializeSubObject

		/// <summary>
		/// Returns true if MonthOfYear object should be serialized
		/// </summary>
		/// <param name="subObject">Instance of a SubObjectBase-derived class to check</param>
		/// <returns>True if subObject should be serialized.</returns>
		protected override bool ShouldSerializeSubObject(Infragistics.Shared.SubObjectBase subObject)
		{
			if (null == subObject)
				return false;
			MonthOfYear monthOfYear = (MonthOfYear)subObject;
			return monthOfYear.ShouldSerialize();
		}
		#endregion //ShouldSerializeSubObject

		#region ResetSubItem

		/// <summary>
		/// Abstract function called to reset a sub object within the collections array
		/// during a collection reset procedure.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			MonthOfYear calMonth = subObject as MonthOfYear;

			if ( calMonth != null )
				calMonth.Reset();
		}
		#endregion //ResetSubItem

        #region CopyTo

        /// <summary>
        /// Copies all the elements of the current one-dimensional System.Array
        /// to the specified one-dimensional System.Array starting at the specified destination 
        /// System.Array index.
        /// </summary>		
        /// <param name="array">The one-dimensional array to copy into.</param>
        /// <param name="index">The index to copy to.</param>
        public void CopyTo(MonthOfYear[] array, int index)
        {
            base.CopyTo(array, index);
        } 
        #endregion //CopyTo
 
 
	}
	#endregion //MonthsOfYearCollection Class

	#region MonthOfYearEnumerator Class
	/// <summary>
	/// A list class enumerator based on <see cref="DisposableObjectEnumeratorBase"/>.
	/// </summary>
	public class MonthOfYearEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes an instance of the enumerator
		/// </summary>
		/// <param name="months">Parent collection to enumerate</param>
		internal MonthOfYearEnumerator(MonthsOfYearCollection months)
			: base( months )
		{
		}
	
		/// <summary>
		/// Gets the current item in the collection.
		/// </summary>
		new public MonthOfYear Current
		{
			get
			{
				return (MonthOfYear)base.Current;
			}
		}
	}
	#endregion //MonthOfYearEnumerator Class

	#region MonthsOfYearLookCollection Class

	/// <summary>
	/// Represents an array of MonthLook objects.
	/// </summary>
	/// <remarks><para class="body">Note that a month calendar period may have multiple instances within a collection if there are multiple instances of the period defined within the calendar info.</para></remarks>
	///	<seealso cref="UltraCalendarLook"/>
	///	<seealso cref="MonthLook"/>
	///	<seealso cref="DaysOfMonthLook"/>
	///	<seealso cref="DaysOfMonthLookCollection"/>
	///	<seealso cref="DayOfMonthLook"/>
	///	<seealso cref="UltraCalendarWeek" />
	///	<seealso cref="UltraCalendarDay" />
	[Serializable()]
	public class MonthsOfYearLookCollection : UltraScheduleLookArray, 
		ISerializable
	{
		private const int numberOfMonths = 12;

		internal MonthsOfYearLookCollection ( UltraCalendarLook owningCalendarLook ) : base ( owningCalendarLook, numberOfMonths )
		{
			// Indexing starts at 1, the same as in MonthsOfYearCollection, so month numbers are
			// used directly as indexes.
			this.ArrayBase = 1;
		}

		#region Serialization

		/// <summary>
		/// Constructor to intialize an instance of the calendar month of the year look collection class.
		/// </summary>
		/// <param name="info">The serialization info.</param>
		/// <param name="context">the streaming context</param>
		protected MonthsOfYearLookCollection(SerializationInfo info, StreamingContext context) : base( info, context )
		{
		}

		#endregion //Serialization

		#region Indexer

		/// <summary>
		/// Returns a monthLook using a YearMonthEnum value.
		/// </summary>
		public MonthLook this[ YearMonthEnum month ]
		{
			get
			{
				return (MonthLook)this.GetItem( (int)month, true );
			}
		}

		/// <summary>
		/// Returns a MonthLook using the integer index into the collection.
		/// </summary>
		public MonthLook this[ int index ]
		{
			get
			{
				return (MonthLook)this.GetItem(index, true);
			}
		}
		#endregion

		#region CreateSubObject

		/// <summary>
		/// Internal method. This method is used to create a sub object to be stored within 
		/// the collection's array
		/// </summary>
		protected override SubObjectBase CreateSubObject( int index )
		{			
			// The index is the month number and becomes the MonthLook's Month, so it is also the
			// position returned by GetSubObjectPosition.
			return new MonthLook( this.CalendarLook, (YearMonthEnum)index);		
		}
		#endregion //CreateSubObject

		#region InitializeSubObject
		/// <summary>
		/// Internal method. This method is used to set the
		/// owning context of a sub object once it is retrieved from the collection
		/// </summary>
		protected override void InitializeSubObject(SubObjectBase subObject, UltraCalendarLook owningCalendarLook)
		{
			MonthLook monthLook = subObject as MonthLook;
			if (monthLook != null)
			{
				monthLook.InitCalendarLook(owningCalendarLook);
			}
		}
		#endregion InitializeSubObject

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property of a sub object of this instance has been changed.
		/// </summary>
		/// <param name="propChange">Specifies a <see cref="PropChangeInfo"/> object that contains the property change information. Do not pass null.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Any change within a MonthLook, including its day overrides, is reported under the
			// single MonthLook id.
			base.NotifyPropChange(PropertyIds.MonthLook, propChange);
		}
		#endregion // OnSubObjectPropChanged

		#region ArrayChanged

		/// <summary>
		/// Implements ArrayChanged for <see cref="UltraScheduleLookArray"/>.
		/// </summary>
		protected override void ArrayChanged()
		{
			base.NotifyPropChange(PropertyIds.MonthLook);
		}
		#endregion // ArrayChanged

		#region GetSubObjectPosition

		/// <summary>
		/// Interface method used to retrieve the position of the sub object within the collection.
		/// </summary>
		/// <param name="subObject">The sub object whose position is returned.</param>
		protected override int GetSubObjectPosition(SubObjectBase subObject)
		{
			MonthLook monthLook = subObject as MonthLook;

			// A subObject that is not a MonthLook causes a NullReferenceException here.
			int position = (int)monthLook.Month;

			return position;
		}
		#endregion GetSubObjectPosition

		#region ShouldSerializeSubObject

		/// <summary>
		/// Returns true if MonthLook object should be serialized.
		/// </summary>
		/// <param name="subObject">Instance of a SubObjectBase-derived class to check</param>
		/// <returns>True if subObject should be serialized.</returns>
		protected override bool ShouldSerializeSubObject(Infragistics.Shared.SubObjectBase subObject)
		{
			if (null == subObject)
				return false;
			MonthLook monthLook = (MonthLook)subObject;
			return monthLook.ShouldSerialize();
		}

		#endregion ShouldSerializeSubObject

		#region ResetSubItem

		/// <summary>
		/// Abstract function called to reset a sub object within the collections array
		/// during a collection reset procedure.
		/// </summary>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			MonthLook monthLook = subObject as MonthLook;

			if ( monthLook != null )
				monthLook.Reset();
		}
		#endregion //ResetSubItem

		#region GetEnumerator
		
		/// <summary>
		/// Gets an enumerator for this collection.
		/// </summary>
		public new MonthLookEnumerator GetEnumerator()
		{
			return new MonthLookEnumerator( this );
		}
		#endregion GetEnumerator

        #region CopyTo

        /// <summary>
        /// Copies all the elements of the current one-dimensional System.Array
        /// to the specified one-dimensional System.Array starting at the specified destination 
        /// System.Array index.
        /// </summary>		
        /// <param name="array">The one-dimensional array to copy into.</param>
        /// <param name="index">The index to copy to.</param>
        public void CopyTo(MonthLook[] array, int index)
        {
            base.CopyTo(array, index);
        } 
        #endregion //CopyTo
 
 
	}
	#endregion // MonthsOfYearLookCollection Class

	#region MonthLookEnumerator class
	/// <summary>
	/// A list class enumerator based on <see cref="DisposableObjectEnumeratorBase"/>.
	/// </summary>
	public class MonthLookEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes an instance of the enumerator
		/// </summary>
		/// <param name="months">Parent collection to enumerate</param>
		internal MonthLookEnumerator(MonthsOfYearLookCollection months)
			: base( months )
		{
		}
	
		/// <summary>
		/// Gets the current item in the collection.
		/// </summary>
		new public MonthLook Current
		{
			get
			{
				return (MonthLook)base.Current;
			}
		}
	}
	#endregion //MonthLookEnumerator class
}
