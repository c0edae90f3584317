#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Xml.Serialization;
using System.ComponentModel.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Runtime.Serialization;
using System.Text;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region DayLook

	/// <summary>
	/// An object which describes the look of a day within Calendar
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(DayLook.DayLookTypeConverter))]
	public class DayLook : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Member Variables
		private const string serializeTag = "Tag";
		private const string serializeAppearance = "Appearance";
		private const string serializeHeaderAppearance = "HeaderAppearance";
		private const string serializeDayNumber = "DayNumber";

		private UltraCalendarLook	owningCalendarLook;
		private AppearanceHolder	appearance;
		private	AppearanceHolder	headerAppearance;
		private int dayNumber;

		#endregion

		/// <summary>
		/// Creates a daylook instance.
		/// </summary>
		/// <param name="dayNumber"></param>
		public DayLook(int dayNumber) 
		{
			// The owner stays null until InitCalendarLook is called, so Appearance works without a
			// Collection until then.
			this.dayNumber = dayNumber;
		}

		/// <summary>
		/// Creates a daylook instance.
		/// </summary>
		/// <param name="owningCalendarLook"></param>
		/// <param name="dayNumber"></param>
		internal DayLook(UltraCalendarLook owningCalendarLook, int dayNumber)
		{	
			this.dayNumber = dayNumber;
			this.owningCalendarLook = owningCalendarLook;
		}

		#region Constructor for deserialization
		/// <summary>
		/// Deserialization constructor.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DayLook(SerializationInfo info, StreamingContext context)
		{
			// Reset runs before any entry is read, so every setting missing from the stream stays
			// at its default. At this point neither appearance holder exists yet, so only the Tag
			// is actually reset.
			this.Reset();

			foreach( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case DayLook.serializeDayNumber :
						this.dayNumber = (int)Utils.DeserializeProperty( entry, typeof(int), this.dayNumber );
						break;

					case DayLook.serializeAppearance:
						// The holder restored here has no Collection yet. InitCalendarLook
						// attaches the owner's Appearances once the owning UltraCalendarLook is
						// known.
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearance);
						if (null != this.appearance)
							this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
					case DayLook.serializeHeaderAppearance:
						this.headerAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.headerAppearance);
						if (null != this.headerAppearance)
							this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;

					case DayLook.serializeTag:
						this.DeserializeTag( entry );
						break;

					default:
						StringBuilder sb = new StringBuilder();

						sb.Append("Invalid entry in de-serialization constructor.\n\r");
						sb.Append("Object being de-serialized:" + this.GetType().Name + "\n\r");
						sb.Append("Invalid Entry:" + entry.ObjectType.Name + "\n\r");
						break;
				}
			}
		}
		#endregion //Constructor for deserialization

		#region ISerializable implementation

		/// <summary>
		/// Serializes the contents of an instance of a DayLook into the specified 
		/// System.Runtime.Serialization.SerializationInfo with a particular System.Runtime.Serialization.StreamingContext.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// DayNumber is always written. Tag and both appearances are written only when they
			// differ from their defaults, and the deserialization constructor restores missing
			// entries through Reset.
			Utils.SerializeProperty(info, DayLook.serializeDayNumber, this.dayNumber);

			this.SerializeTag( info );

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, DayLook.serializeAppearance, this.appearance);

			if (this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty(info, DayLook.serializeHeaderAppearance, this.headerAppearance);
		}

		#endregion // ISerializable implementation

		/// <summary>
		/// Gets called after deserializtion and to initialize variables.
		/// </summary>
		internal void InitCalendarLook(UltraCalendarLook owningCalendarLook)
		{
			this.owningCalendarLook = owningCalendarLook;

			// With a null owner the holders keep whatever Collection they already had. With an
			// owner, both holders are pointed at its Appearances so shared appearances resolve
			// against that collection.
			if (this.owningCalendarLook != null)
			{
				if (null != this.appearance)
					this.appearance.Collection = this.CalendarLook.Appearances;

				if (null != this.headerAppearance)
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
		}

		/// <summary>
		/// Returns a reference to owning calendar look.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraCalendarLook CalendarLook
		{
			get
			{
				return this.owningCalendarLook;
			}
		}

		/// <summary>
		/// Determines the appearance of each cell in this day. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The appearance property lets you specify the general appearance of each cell in this day of UltraCalendar.</p>
		/// <p class="body">The associated BackColor is used to paint each cell's background. This color will also be used to paint each dimmed cell. (i.e. cells not belonging to the current month in a month display). If the BackColor is unspecified, then the BackColor for the association CalendarInfo's CalendarAppearance.DayAppearance will be used.</p>
		/// <p class="body">Additionally, the cells of the calendar will be painted using the image set in the ImageBackground which has been set in the CalendarInfo's DayAppearance. BackColor is not painted when the UseAlpha setting is used. The DrawFilter and ImageHAlign and ImageVAlign properties of the ImageBackground, however, are not used.</p>
		/// </remarks>
		[LocalizedDescription("LD_DayLook_P_Appearance")]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (null == this.appearance)
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The Collection is reassigned on every read. A holder created while the DayLook
				// had no owner therefore picks up the owner's Appearances as soon as CalendarLook
				// is set.
				if ( null != this.CalendarLook )
					this.appearance.Collection = this.CalendarLook.Appearances;

				return this.appearance.Appearance;
			}
			set
			{
				// The assignment goes ahead when there is no holder, when the holder has no
				// appearance, or when the new value differs. Assigning the appearance already held
				// does nothing and raises no notification.
				if ( null == this.appearance ||
					!this.appearance.HasAppearance ||
					value != this.appearance.Appearance )
				{
					if ( null == this.appearance )
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.CalendarLook )
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Determines the appearance of the header. 
		/// </summary>
		[LocalizedDescription("LD_DayLook_P_HeaderAppearance")]	
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase HeaderAppearance
		{
			get
			{
				if (null == this.headerAppearance)
				{
					this.headerAppearance = new AppearanceHolder();
					this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.CalendarLook )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;

				return this.headerAppearance.Appearance;
			}
			set
			{	
				// Same rule as the Appearance setter: re-assigning the current header appearance
				// raises no change notification.
				if ( null == this.headerAppearance ||
					!this.headerAppearance.HasAppearance ||
					value != this.headerAppearance.Appearance )
				{
					if ( null == this.headerAppearance )
					{
						this.headerAppearance = new AppearanceHolder();
						this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.CalendarLook )
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;

					this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if Appearance has been set on this day look object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get
			{
				// Reading Appearance creates a holder, so a non-null holder does not mean anything
				// was set. This property, not a null check, tells whether an appearance was
				// actually assigned.
				return null != this.appearance && this.appearance.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if HeaderAppearance has been set on this day look object.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasHeaderAppearance
		{
			get
			{
				return null != this.headerAppearance && this.headerAppearance.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if Appearance property needs to be serialized.
		/// </summary>
		/// <returns>true if Appearance should be serialized.</returns>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first, so the holder is never dereferenced while null.
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Returns true if HeaderAppearance property needs to be serialized.
		/// </summary>
		/// <returns>true if HeaderAppearance should be serialized.</returns>
		protected bool ShouldSerializeHeaderAppearance()
		{
			return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Nothing happens, and no notification is raised, when no appearance was ever
			// assigned.
			if ( this.HasAppearance )
			{
				this.appearance.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Resets the HeaderAppearance property to its default state.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHeaderAppearance()
		{
			if ( this.HasHeaderAppearance )
			{
				this.headerAppearance.Reset();
				this.NotifyPropChange( PropertyIds.HeaderAppearance );
			}
		}

		/// <summary>
		/// Corresponding day number for this DayLook
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the day number that this DayLook instance describes.</p>
		/// <p class="body">The DayLook.DayNumber property returns the day number that this DayLook instance describes. In effect, the DayLook instance is describing the look of every cell that will potentially display this day number. There is an exception to this, however: There are two displays within UltraCalendar that are month displays (displays which display an entire month on the display surface); these are CalendarInfo.CalendarView properties set to Month (week days in rows) or Schedule (month days in rows). Each cell in a month display could potentially a specific day number, so in month displays, the DayLook describes the look for all cells that display the day number for any month.</p>
		/// <p class="body">Without the knowledge above, notice that DayLook.DayNumber is useless within a month display; each DayLook instance within such a display will have the same day number value: 0.</p>
		/// <p class="body">See the CalendarLookDayHasSpecific property to determine what, if any, cells have specific look settings.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_DayLook_P_DayNumber")]	
		public int DayNumber
		{
			get{ return this.dayNumber; }
		}

		#region SubObjectBase and Serialization Related

		/// <summary>
		/// Resets this object's property settings to their default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">Resets all property settings back to their default values. Also resets the settings of all subordinate objects, unless doing so would compromise a security.</p>
		/// </remarks>
		public void Reset()
		{
			// Tag is reset first, then the two appearances; each reset notifies only if something
			// had been set.
			this.ResetTag();

			this.ResetAppearance();

			this.ResetHeaderAppearance();
		}

		/// <summary>
		/// Determines whether this object should be serialized by the Infragistics design-time serialization mechanism.
		/// </summary>
		/// <returns>True if the object has been modified from its default setting or contains sub-objects that have been modified from their default settings. Otherwise, false.</returns>
		/// <remarks>
		/// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks>
		public bool ShouldSerialize()
		{
			// True when any of the three settings differs from its default; DayNumber alone never
			// makes the object worth serializing.
			return this.ShouldSerializeTag() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeHeaderAppearance();
		}

		/// <summary>
		/// For internal use only.
		/// </summary>
		/// <param name="propChange"></param>
        /// <remarks>
        /// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used directly from your code.</p>
        /// </remarks>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Only changes whose Source is the root appearance of one of the two holders are
			// passed on, each tagged with its matching property id. Changes from any other source
			// are not forwarded.
			if ( this.HasAppearance && propChange.Source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );

			if ( this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
		}

		#endregion // SubObjectBase and Serialization Related

		/// <summary>
		/// Returns the string representation of this object.
		/// </summary>
		/// <returns>The string representation of this object.</returns>
		public override string ToString()
		{
			// The day number is padded to width 3, e.g. day 7 gives "DayLook[  7]".
			return "DayLook[" + this.dayNumber.ToString().PadLeft(3) +"]";
		}

		/// <summary>
		/// TypeConverter for DayLook. ExpandableObjectConverter causes 
		/// plus-symbol (+) to be displayed allowing for drill-down into 
		/// properties of each DayLook item.
		/// </summary>
		public sealed class DayLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if an object can be converted to a specified type.
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Reporting InstanceDescriptor support lets the designer serializer ask ConvertTo
				// for constructor-based code.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Performs conversion on a DayLook.
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_28"));

				// if the converter is being used by the design time serializer, create 
				// a constructor for the object (allows UWCal.NET to be used with WinGrid)
				if (destinationType == typeof(InstanceDescriptor) && value is DayLook)
				{
					DayLook daylook = value as DayLook;
					ConstructorInfo ci;

					// Designer-generated code recreates the object through the public DayLook(int)
					// constructor, passing only DayNumber. The owner is attached afterwards.
					// Because the descriptor is marked incomplete, the serializer also writes the
					// remaining visible properties, such as Appearance and HeaderAppearance, as
					// separate assignments.
					ci = typeof(DayLook).GetConstructor(new Type[] {typeof(int)});
					if (ci != null)
						return new InstanceDescriptor(ci, new object[] {daylook.DayNumber}, false);

				}

				return base.ConvertTo(context, culture, value, destinationType); 
			}
		}
	}

	#endregion

	#region DayOfMonth

	/// <summary>
	/// Object which describes the settings of a day of month within UltraCalendar.
	/// </summary>
	/// <remarks>
	/// <p class="body">Each instance of DayOfMonth maps to a specific day of the month, from 1 to 31. There is a seperate DayOfMonth instance for each of the 31 possible days of the month. The UltraCalendarInfo.BlackoutDays collection contains all of the DayOfMonth instances.</p>
	/// </remarks>
	[Serializable()]
	[TypeConverter( typeof( DayOfMonth.DayOfMonthTypeConverter ) )]
	public class DayOfMonth : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Private Members

		private const bool enabledDefault = true;
		private const int minDayNumber = 1;
		private const int maxDayNumber = 31;
        private const string serializeTag = "Tag";
        private const string serializeEnabled = "Enabled";
        private const string serializeDayNumber = "DayNumber";

		private UltraCalendarInfo	owningCalendarInfo;
		private bool				enabled = enabledDefault;
		/// <summary>
		/// Starts at 1, the lower bound of the valid 1 to 31 range.
		/// </summary>
		private int dayNumber = minDayNumber;

		#endregion // Private Members
		
		#region Constructor

		/// <summary>
		/// Creates an instance of an DayOfMonth.
		/// </summary>
		/// <param name="dayNumber">The DayOfMonth number. Should be between 1 and 31.</param>
		/// <remarks>
		/// <p class="body">UltraCalendar uses the DayOfMonth.DayNumber as the index that maps a DayOfMonth to a day of the month.</p>
		/// </remarks>
		public DayOfMonth( int dayNumber ) 
		{
			// Throw an exception if days is greater than 31.
			//
			if ( dayNumber > maxDayNumber )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_8" ) );

		
			this.dayNumber = dayNumber;
		}

		internal DayOfMonth( UltraCalendarInfo owningCalendarInfo, int dayNumber )
		{
			// The internal constructor enforces both bounds: 0 or 32 throws, while 1 and 31 are
			// accepted.
			if ( dayNumber < minDayNumber || dayNumber > maxDayNumber )
				throw new ArgumentOutOfRangeException( Shared.SR.GetString( "LER_Exception_365" ), dayNumber, 
					Shared.SR.GetString( "LER_Exception_364", 
					minDayNumber, maxDayNumber ) );

			this.owningCalendarInfo = owningCalendarInfo;
			this.dayNumber = dayNumber;
		}

		#endregion // Constructor

		/// <summary>
		/// Resets the state of this object.
		/// </summary>
		/// <remarks>
		/// <p class="body">Restes the state of this object to its default values.</p>
		/// </remarks>
		public void Reset()
		{
			this.ResetTag();

			this.ResetEnabled();
		}

		/// <summary>
		/// Gets called after deserializtion and to initialize variables.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			// The owner is assigned without validation; passing null detaches the day from any
			// UltraCalendarInfo.
			this.owningCalendarInfo = calendarInfo;
		}

		/// <summary>
		/// Determines the global settings for the owning CalendarInfo.
		/// </summary>
		/// <remarks>
		/// <p class="body">Each instance of a DayOfMonth belongs to an UltraCalendarInfo. This means that it gets linked to the appearance, and behavor of that CalendarInfo.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Advanced )]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}

		/// <summary>
		/// Gets the hash code for this object.
		/// </summary>
		/// <returns>A 32-bit signed integer hash code.</returns>
		public override int GetHashCode()
		{
			// The hash is the day number itself, so the 31 days 1 to 31 produce 31 distinct hash
			// codes.
			return this.dayNumber;
		}

		/// <summary>
		/// Corresponding number for this DayOfMonth item. 
		/// </summary>
		/// <remarks>
		/// <p class="body">Determines to which day of month this DayOfMonth item is mapped to. You should not change the value of this property after the initial construction of this object.</p>
		/// <p class="body">There can only be one DayOfMonth item for each day of the month. The Index property should be used to specify additional settings to a DayOfMonth object that applies to only certiain months of the year.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int DayNumber
		{
			get
			{
				return this.dayNumber;
			}
		}

		/// <summary>
		/// Determines whether this object should be serialized by the Infragistics design-time serialization mechanism.
		/// </summary>
		/// <returns>True if the object has been modified from its default setting or contains sub-objects that have been modified from their default settings. Otherwise, false.</returns>
		/// <remarks>
		/// <p class="body">This member supports the Infragistics infrastructure and is not intended to be used directly from your code.</p>
		/// </remarks>
		public bool ShouldSerialize()
		{
			return this.ShouldSerializeTag() ||
				this.ShouldSerializeEnabled();
		}

		/// <summary>
		/// Constructor for deserializtion
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected DayOfMonth(SerializationInfo info, StreamingContext context)
		{
			// Reset sets Enabled back to true through its setter before the stream is read, so an
			// absent "Enabled" entry means true. The owner is still null at this point.
			this.Reset();

			foreach( SerializationEntry entry in info )
			{
				switch( entry.Name )
				{
					case DayOfMonth.serializeTag:
						this.DeserializeTag(entry);
						break;

					case DayOfMonth.serializeEnabled:
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
						break;

					case DayOfMonth.serializeDayNumber:
						// A DayNumber found in the stream overrides the value set by the field
						// initializer.
						this.dayNumber = (int)Utils.DeserializeProperty( entry, typeof(int), this.dayNumber );
						break;
				}
			}
		}

		/// <summary>
		/// Populates a System.Runtime.Serialization.SerializationInfo with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo to populate with data.</param>
		/// <param name="context">The destination (see System.Runtime.Serialization.StreamingContext) for this serialization.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Enabled is written only when it is false, because true is the default. DayNumber is
			// always written so the instance keeps its day after a round trip.
			if (ShouldSerializeEnabled())
				Utils.SerializeProperty( info, DayOfMonth.serializeEnabled, this.enabled );

			this.SerializeTag( info );

			Utils.SerializeProperty( info, DayOfMonth.serializeDayNumber, this.dayNumber );
		}


		/// <summary>
		/// Determines whether the day of month is included in the calendar as a potential blackout day.
		/// </summary>
		/// <remarks>
		/// <P class="body">When set to false, the DayOfMonth will not appear within the Blackout Area of UltraCalendar. The default for this property is true which causes this DayOfMonth item to appear within the BlackoutDay.</P>
		/// <P class="body">Note that this only determines whether the day will appear within the BlackoutDay of the UltraCalendar. Whether it actually appears black, as well as other BlackoutDay settings, is determined by the each DayOfMonth's associated UltraCalendarInfo settings.</P>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public bool Enabled
		{
			get
			{ 
				return this.enabled; 
			}
			set
			{
				// A change notification is raised only on an actual change, so setting the current
				// value again does nothing.
				if (value != this.enabled)
				{
					this.enabled = value;

					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Returns true if Enabled property needs to be serialized.
		/// </summary>
		/// <returns>true if Enabled should be serialized.</returns>
		protected bool ShouldSerializeEnabled()
		{
			// True only when Enabled is false.
			return DayOfMonth.enabledDefault != this.enabled;
		}

		/// <summary>
		/// Resets the enabled property to its default value which is true.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			// The reset goes through the property setter, so a notification is raised only if
			// Enabled was false.
			this.Enabled = DayOfMonth.enabledDefault;
		}

		/// <summary>
		/// Returns the string representation of this object
		/// </summary>
		public override string ToString()
		{
			// Uses the runtime type name, so a derived type shows its own name. The number is
			// padded to width 2, e.g. day 5 gives "DayOfMonth[ 5]".
			return this.GetType().Name + "[" + this.dayNumber.ToString().PadLeft( 2 ) + "]";
			
		}

		/// <summary>
		/// TypeConverter for DayOfMonth. ExpandableObjectConverter causes 
		/// plus-symbol (+) to be displayed allowing for drill-down into 
		/// properties of each DayOfMonth item.
		/// </summary>
		public sealed class DayOfMonthTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if an object can be converted to a specified type.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Same as DayLook: claiming InstanceDescriptor support lets the designer emit
				// constructor code for this type.
				if (destinationType == typeof(InstanceDescriptor))
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Performs conversion on a DayOfMonth.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_28"));

				// if the converter is being used by the design time serializer, create 
				// a constructor for the object (allows UWCal.NET to be used with WinGrid)
				if (destinationType == typeof(InstanceDescriptor) && value is DayOfMonth)
				{
					DayOfMonth bk = value as DayOfMonth;
					ConstructorInfo ci;

					// Designer-generated code recreates the object with the public DayOfMonth(int)
					// constructor, passing the day number. Because the descriptor is incomplete,
					// Enabled and the other visible settings are serialized as separate
					// assignments.
					ci = typeof(DayOfMonth).GetConstructor(new Type[] {typeof(int)});
					if (ci != null)
						return new InstanceDescriptor(ci, new object[] {bk.dayNumber}, false);

				}

				return base.ConvertTo(context, culture, value, destinationType); 
			}
		}
	}

    #endregion
}
