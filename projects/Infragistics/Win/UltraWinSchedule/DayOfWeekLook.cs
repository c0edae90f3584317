using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

using System.Text;
using System.Runtime.Serialization;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{	
	/// <summary>
	/// Object which holds all visual settings for a specific day
	/// or it's header in a calendar.
	/// </summary>
	/// <remarks>
	/// <p class="body">You can modify the day or header appearance for both the UltraCalendarMonth and UltraCalendarInfo. If appearance settings are modified in the UltraCalendarInfo, the newly added or re-used Day and MonthYear objects (only Month view settings are used in the UltraCalendarYear) will have the appearance settings you specify. To configure the appearance on a specific Day or MonthYear object, set those appearances in the respective UltraCalendarLook objects.</p>
	/// <p class="body">Note that while you can set the anappearance on the day, its header, day of week columns, you must set the day of the week column appearance in the UltraCalendarLook object.</p>
    /// <p class="body">You can set specific attributes for the day of week headers for individual calendars as well as for the UltraCalendarInfo. If You want different settings for specific calendars, you need to set them for each calendar. You can obtain the DayOfWeekLook for the UltraCalendarInfo via the UltraCalendarLook CalendarInfo property. For individual calendars, you can access the DayOfWeekLook for the UltraCalendarMonth via the UltraCalendarMonth Month property.</p>
    /// </remarks>
    /// <seealso cref="Day.Appearance"/><seealso cref="Day.HeaderAppearance"/><seealso cref="UltraCalendarInfo.Day"/><seealso cref="UltraCalendarInfo.DayHeader"/><seealso cref="UltraCalendarMonth.Day"/><seealso cref="UltraCalendarMonth.DayHeader"/>
    [TypeConverter(typeof(DayOfWeekLook.DayOfWeekLookTypeConverter))]
    [Serializable()]
    public class DayOfWeekLook : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Constants
        // Values match the property names when deserializing
        private const string serializeTag = "Tag";
        /// <summary>
        /// Entry names are persisted data; renaming a constant breaks reading of existing streams.
        /// </summary>
        private const string serializeAppearance = "Appearance";
        private const string serializeHeaderAppearance = "HeaderAppearance";
        private const string serializeDayOfWeek = "DayOfWeek";

		#endregion //Constants

		#region Private Members
		

		private UltraCalendarLook owningCalendarLook;
		private AppearanceHolder appearance;
		private AppearanceHolder headerAppearance;
		private DayOfWeekEnum dayOfWeek;

		#endregion Private Members	

		#region Constructor/Destructor

        // PublicizedMissingDeserializeCtor
		public DayOfWeekLook(System.DayOfWeek dayOfWeek )
		{
			// Casting relies on DayOfWeekEnum sharing System.DayOfWeek's numeric values. ToString
			// and the type converter cast back the same way.
			this.dayOfWeek = (DayOfWeekEnum)dayOfWeek;
		}

		/// <summary>
		/// The look can be created without an owner. InitCalendarLook attaches the owner later and
		/// rebinds any existing appearance holders.
		/// </summary>
		internal DayOfWeekLook( UltraCalendarLook owningCalendarLook, DayOfWeekEnum dayOfWeek )
		{
			this.dayOfWeek = dayOfWeek;
			this.owningCalendarLook = owningCalendarLook;		  
		}
        

		#endregion // Constructor/Destructor

        #region DayOfWeekLook Constructor (for Deserialization)

        protected DayOfWeekLook(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
        {
			// Reset runs before any entry is read, so properties absent from the stream stay at
			// their defaults.
			this.Reset();

            // Iterate through the SerializationInfo, setting object fields.
            foreach (SerializationEntry entry in info)
            {
                switch(entry.Name)
                {
                    case DayOfWeekLook.serializeDayOfWeek:
                    {
                        // Read into the field directly; no property setter or change notification
                        // runs during construction.
                        this.dayOfWeek = (DayOfWeekEnum)Utils.DeserializeProperty( entry, typeof( DayOfWeekEnum ), dayOfWeek );
                        break;
                    }                    
					case DayOfWeekLook.serializeAppearance:
					{
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.appearance);
						if ( this.appearance != null )
							this.appearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
                        break;
					}
					case DayOfWeekLook.serializeHeaderAppearance:
					{
						this.headerAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), this.headerAppearance);
						if ( this.headerAppearance != null )
							this.headerAppearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
                        break;
					}
                    case DayOfWeekLook.serializeTag:
                    {
						this.DeserializeTag( entry );
						break;
					}
						
					default:
					{
						// An unknown entry is skipped. The message is built but not reported
						// anywhere.
						StringBuilder sMsg = new StringBuilder();

						sMsg.Append("Invalid entry in de-serialization constructor.\n\r");
						sMsg.Append("Object being de-serialized:" + this.GetType().Name + "\n\r");
						sMsg.Append("Invalid Entry:" + entry.ObjectType.Name + "\n\r");
						break;
					}
                }
            }		
        }
		#endregion //DayOfWeekLook Constructor (for Deserialization)		

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
            // Written as an int; the reader converts it back through DayOfWeekEnum.
            Utils.SerializeProperty(info, DayOfWeekLook.serializeDayOfWeek, (int)this.dayOfWeek);
			this.SerializeTag(info);			

			// Appearances are written only when they hold non-default settings. On reading, an
			// absent entry leaves the holder null until first access.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty(info, DayOfWeekLook.serializeAppearance, this.appearance);
             
            if ( this.ShouldSerializeHeaderAppearance() )
                Utils.SerializeProperty(info, DayOfWeekLook.serializeHeaderAppearance, this.headerAppearance);
		}

		#endregion

		#region Base Class Overrides

		#region InitCalendarLook
		internal void InitCalendarLook( UltraCalendarLook owningCalendarLook )
		{
			this.owningCalendarLook = owningCalendarLook;
			// Deserialized holders are not yet linked to any appearance collection. This rebinds
			// them to the owner's Appearances when an owner is attached.
			if ( null != this.owningCalendarLook )
			{
				if ( null != this.appearance )
					this.appearance.Collection = this.CalendarLook.Appearances;

				if ( null != this.headerAppearance )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}
		}
		#endregion //InitCalendarLook

		#region LocaleSetting

		#endregion // LocaleSetting

		#endregion //Base Class Overrides

		#region DayOfWeekLook Specific

		#region CalendarLook
		
		/// <summary>
		/// Gets a reference to the UltraCalendarLook which contains this DayOfWeekLook object.
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarLook CalendarLook 
		{
			get
			{
				return this.owningCalendarLook;
			}
		}
		#endregion //CalendarLook
		
		#region Appearance

		/// <summary>
		/// Gets or sets the appearance object which defines the appearance settings for the day of the week column.
		/// </summary>
		[LocalizedDescription("LD_DayOfWeekLook_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily on first read, so reading Appearance alone
				// allocates it. HasAppearance still reports false until it holds an appearance.
				if (this.appearance == null)
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
				}
				// The holder is rebound to the owner's collection on every access, in case the
				// owner was attached after the holder was created.
				if ( null != this.CalendarLook )
					this.appearance.Collection = this.CalendarLook.Appearances;

				return this.appearance.Appearance;
			}
			set
			{
				// A first assignment always takes effect even if the value looks equal, so that
				// the holder gets created and change listeners are notified.
				if ( false == this.HasAppearance || value != this.appearance.Appearance )
				{
					if (this.appearance == null)
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
					}
					if ( null != this.CalendarLook )
						this.appearance.Collection = this.CalendarLook.Appearances;

					this.appearance.Appearance = value;

					// Notify a property change
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the Appearance property is not default
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasAppearance
        {
            get
            {
                // Checks for null first, so asking whether an appearance is set never creates a
                // holder.
                return null != this.appearance && this.appearance.HasAppearance;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="Appearance"/> property should be persisted
        /// </summary>
        /// <returns>True if the appearance property should be serialized.</returns>
        protected bool ShouldSerializeAppearance()
        {
            return this.HasAppearance && this.appearance.ShouldSerialize();
        }


        /// <summary>
        /// Resets the <see cref="Appearance"/> property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance()
        {
            if ( this.HasAppearance )
            {
                this.appearance.Reset();

                // Notify a property change
                this.NotifyPropChange( PropertyIds.Appearance );
            }
        }

		#endregion // Appearance

		#region HeaderAppearance

		/// <summary>
		/// Gets or sets the appearance object which defines the day header appearance settings for the day of the week columns.
		/// </summary>
		[LocalizedDescription("LD_DayOfWeekLook_P_HeaderAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HeaderAppearance
		{
			get
			{
				if (this.headerAppearance == null)
				{
					this.headerAppearance = new AppearanceHolder();
					// Like the Appearance getter, this subscribes on the holder itself, so a
					// holder created here is wired the same way as one created in the setter.
					this.headerAppearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
				}
				if ( null != this.CalendarLook )
					this.headerAppearance.Collection = this.CalendarLook.Appearances;

				return this.headerAppearance.Appearance;
			}
			set
			{
				if ( false == this.HasHeaderAppearance || value != this.headerAppearance.Appearance )
				{
					if (this.headerAppearance == null)
					{
						this.headerAppearance = new AppearanceHolder();
						this.headerAppearance.SubObjectPropChanged			+= this.SubObjectPropChangeHandler;
					}
					if ( null != this.CalendarLook )
						this.headerAppearance.Collection = this.CalendarLook.Appearances;

					this.headerAppearance.Appearance = value;

					// Notify a property change
					this.NotifyPropChange( PropertyIds.HeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the HeaderAppearance property needs to be serialized or is not default
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasHeaderAppearance
        {
            get
            {
                return null != this.headerAppearance && this.headerAppearance.HasAppearance;
            }
        }

        /// <summary>
        /// Determines whether the <see cref="HeaderAppearance"/> property should be persisted
        /// </summary>
        /// <returns>True if the headerappearance property should be serialized.</returns>
        protected bool ShouldSerializeHeaderAppearance()
        {
            return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize();
        }

        /// <summary>
        /// Resets the HeaderAppearance property to it's default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHeaderAppearance()
        {
            if ( this.HasHeaderAppearance )
            {
                this.headerAppearance.Reset();

                // Notify a property change
                this.NotifyPropChange( PropertyIds.HeaderAppearance );
            }
        }

		#endregion // HeaderAppearance

		#region DayOfWeek

		/// <summary>
		/// Identifies the DayOfWeek the DayOfWeekLook object belongs to.
		/// </summary>
		[LocalizedDescription("LD_DayOfWeekLook_P_DayOfWeek")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DayOfWeekEnum DayOfWeek
		{
			get
			{
				return this.dayOfWeek;
			}
		}
		#endregion //DayOfWeek

        #region Reset
        
		/// <summary>
		/// Resets all of the properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			// Deserialization calls this before reading entries. Each reset below only does
			// anything, or raises notifications, when its value is set.
			this.ResetTag();			
			this.ResetAppearance();
			this.ResetHeaderAppearance();
		}
		#endregion //Reset
        
        #region ShouldSerialize

        /// <summary>
        /// Returns a boolean indicating if any properties of the object need to be serialized
        /// </summary>
        /// <returns>True if any properties need to be serialized</returns>
        public bool ShouldSerialize()
        {
            return 
                this.ShouldSerializeTag() ||
                this.ShouldSerializeAppearance() ||
                this.ShouldSerializeHeaderAppearance();
        }
		#endregion //ShouldSerialize
		
		#region OnSubObjectPropChanged
		
		/// <summary>
		/// Overridable; called after a property of the object has changed. Notifies listeners of the change if necessary.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo that contains information on the property that changed.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// Changes from the two holders are told apart by their root appearance, so each change
			// is reported under its own property id.
			if ( this.HasAppearance && propChange.Source == this.appearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );

			
			if ( this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance )
				this.NotifyPropChange( PropertyIds.HeaderAppearance, propChange );
		}
		#endregion //OnSubObjectPropChanged

		#endregion //DayOfWeekLook Specific

		#region ToString

		/// <summary>
		/// Returns string representation of the object.
		/// </summary>
		public override string ToString()
		{
            // The day name follows the current UI culture, so the text changes with locale while
            // the number does not.
            return string.Format("DayOfWeekLook [{0}] - {1}", ((int)this.dayOfWeek).ToString("d1"), System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetDayName((System.DayOfWeek)this.dayOfWeek));
        }

		#endregion ToString

        #region DayOfWeekLookTypeConverter Class
        /// <summary>
		/// Converts the object into an InstanceDescriptor for design-time code generation
		/// </summary>
        public sealed class DayOfWeekLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			///  Returns whether this converter can convert the object to the specified type, using the specified context.
			/// </summary>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
                if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
                    return true;
                
                return base.CanConvertTo (context, destinationType);
			}

			/// <summary>
			/// Converts the given value object to the specified destination type.
			/// </summary>
			/// <param name="value">The Object to convert</param>
			/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
			public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if ( destinationType == null )
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));
                if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
                    value is DayOfWeekLook)
				{
					DayOfWeekLook instance = (DayOfWeekLook)value;
	
                    // This must match the public DayOfWeekLook(DayOfWeek) constructor, which takes
                    // System.DayOfWeek rather than DayOfWeekEnum. The value is cast to match.
                    System.Type[] types = new System.Type[] { typeof(System.DayOfWeek)};
                    System.Reflection.ConstructorInfo ctor =
                        typeof(DayOfWeekLook).GetConstructor(types);
					if ( ctor != null )
					{
                        object[] objs = new object[] { (System.DayOfWeek)instance.dayOfWeek };
                        // false marks the descriptor as incomplete, so the designer still
                        // serializes the appearance properties after construction.
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                            ctor, objs, false );
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
			
		}
		#endregion //DayOfWeekTypeConverter Class

		
	}
}
