using System;
using System.Diagnostics;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Reflection;

using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Specifies settings for a specific day of the year. All months will reflect these settings.
	/// </summary>
    [TypeConverter(typeof(DayOfYear.DayOfYearTypeConverter))]
    [Serializable()]
	public class DayOfYear : SubObjectBase, System.Runtime.Serialization.ISerializable
	{
		#region Constants

		/// <summary>
		/// 366 allows the leap day. The range is enforced only by the internal constructor.
		/// </summary>
		private const int minDayNumber = 1;
		private const int maxDayNumber = 366;
		private const bool enabledDefault = true;
        // Values match the property names when deserializing

        private const string serializeTag = "Tag";
        /// <summary>
        /// Entry names are persisted data and must not change.
        /// </summary>
        private const string serializeEnabled= "Enabled";
        private const string serializeDayNumber= "DayNumber";
        #endregion Constants			

		#region Private Variables

		private UltraCalendarInfo owningCalendarInfo;
        private int dayNumber = 1;
		private bool enabled = enabledDefault;

		#endregion Private Variables

		#region Constructors
        
        // PublicizedMissingDeserializeCtor
		public DayOfYear(int dayNumber )
		{
			// The public constructor used by generated code does no range check, unlike the
			// internal one.
			this.dayNumber = dayNumber;
		}

		internal DayOfYear( UltraCalendarInfo owningCalendarInfo, int dayNumber )
		{
			// Day numbers outside 1 to 366 are rejected before any field is set.
			if ( dayNumber < minDayNumber || dayNumber > maxDayNumber )
				throw new ArgumentOutOfRangeException(SR.GetString("LER_Exception_365"), dayNumber, SR.GetString("LER_Exception_364", minDayNumber, maxDayNumber ) );

			this.owningCalendarInfo = owningCalendarInfo;
			this.dayNumber = dayNumber;			
		}
		#endregion //Constructors			

		#region Base Class Overrides

        #region OnSubObjectPropChanged
        #endregion //OnSubObjectPropChanged

        #region Reset

		/// <summary>
		/// Resets all of the properties of the object to their default values.
		/// </summary>
		public void Reset()
		{
			this.ResetTag();
            this.ResetEnabled();
        }
		#endregion //Reset

		#region InitCalendarInfo
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo  )
		{
			this.owningCalendarInfo = calendarInfo;
		}
		#endregion //InitCalendarInfo

		#region LocaleSetting

		#endregion // LocaleSetting

		#endregion Base Class Overrides			

		
		#region DayOfYear Specific

		#region CalendarInfo
		/// <summary>
		/// Returns a reference to the UltraCalendarInfo object associated with this DayOfYear instance.
		/// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraCalendarInfo CalendarInfo
		{
			get
			{
				return this.owningCalendarInfo;
			}
		}
		#endregion //CalendarInfo

		#region GetHashCode
		/// <summary>
		/// Returns the hash code for this instance. Overriden so that days of the year with the same day number have the same hash code.
		/// </summary>
		public override int GetHashCode()
		{
			// Equal day numbers give equal hash codes whether or not Enabled or Tag differ.
			return this.dayNumber;
		}
		#endregion //GetHashCode

		#region DayNumber
		/// <summary>
		/// Returns the number of the day of the year this instance represents.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int DayNumber
		{
			get
			{
				return this.dayNumber;
			}
		}
		#endregion //DayNumber

		#region ShouldSerialize
		/// <summary>
		/// Returns whether any properties have changed from their default settings.
		/// </summary>
		public bool ShouldSerialize()
		{
            return this.ShouldSerializeTag() || this.ShouldSerializeEnabled();
		}
		#endregion //ShouldSerialize

		#region LocaleSetting

		#endregion // LocaleSetting
		#endregion //DayOfYear Specific		

		#region DayOfYear Constructor (for Deserialization)

		protected DayOfYear(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// Reset runs first so a missing Enabled entry means true, matching the writer, which
			// writes Enabled only when it is false.
			this.Reset();	

			// Iterate through the SerializationInfo, setting object fields.
			foreach (SerializationEntry entry in info)
			{
				switch(entry.Name)
				{
					case DayOfYear.serializeTag:
						{
							this.DeserializeTag( entry );
							break;
						}
					case DayOfYear.serializeEnabled:
						{
							this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
							break;
						}

					case DayOfYear.serializeDayNumber:
						{
							// A deserialized day number is not range-checked.
							this.dayNumber = (int)Utils.DeserializeProperty( entry, typeof( int ), this.dayNumber );
							break;
						}

					default:
					{
						Debug.Assert( false, SR.GetString("LER_Exception_395") );
						break;
					}
				}
			}		
		}
		#endregion //DayOfYear Constructor (for Deserialization)		

		#region ISerializable Members

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData (SerializationInfo info, StreamingContext context)
		{
			// First Serialize all the non-default properties
			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, DayOfYear.serializeEnabled, this.enabled );
			this.SerializeTag(info);
			// The day number is always written, since it identifies the day.
			Utils.SerializeProperty( info, DayOfYear.serializeDayNumber, this.dayNumber );
		}

		#endregion

		#region Public Properties

		#region Enabled
		/// <summary>
		/// Gets or sets whether this day of the year is displayed in calendars.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );					
				}
			}
		}

		/// <summary>
		/// Returns true if the Enabled property needs to be serialized
		/// </summary>
		/// <returns>True if the Enabled property needs to be serialized</returns>
		protected bool ShouldSerializeEnabled()
		{
			// Only a disabled day differs from the default of true.
			return !this.enabled;
		}

		/// <summary>
		/// Resets the Enabled property to it's default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			// Goes through the property so a change raises a notification; it is a no-op when
			// Enabled is already true.
			this.Enabled = enabledDefault;
		}
		#endregion //Enabled			
		#endregion //Public Properties

		#region ToString
		/// <summary>
		/// Returns a string representation of the object.
		/// </summary>
		public override string ToString()
		{
            // The number is padded to three characters, so day 5 shows as "DayOfYear[  5]" and
            // sorts as text alongside day 120.
            return base.GetType().Name + "[" + this.dayNumber.ToString().PadLeft(3) + "]";
		}
		#endregion //ToString

        #region DayOfYearTypeConverter Class
        /// <summary>
		/// Converts the object into an InstanceDescriptor for design-time code generation
		/// </summary>
        public sealed class DayOfYearTypeConverter : ExpandableObjectConverter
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
                    value is DayOfYear)
				{
					DayOfYear instance = (DayOfYear)value;
	
					ConstructorInfo ctor =
						typeof(DayOfYear).GetConstructor(new System.Type[]{ typeof(int) });
					if ( ctor != null )
					{
                        // false marks the descriptor as incomplete, so Enabled and Tag are emitted
                        // as separate statements after construction.
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, new object[]{ instance.dayNumber }, false);
					}
				}

				return base.ConvertTo (context, culture, value, destinationType);
			}
			
		}
		#endregion //DayOfYearTypeConverter Class
	}
	
	/// <summary>
	/// Collection of Day objects. Public members are strongly typed.
	/// </summary>
	public class DaysCollection : SubObjectsCollectionBase
	{
		#region Constants
		/// <summary>
		/// This is only a starting size for the underlying list, not a limit on the number of days.
		/// </summary>
		private const int initialCapacity = 50;
		#endregion //Constants	
    
		#region Private Members

		private UltraCalendarInfo owningCalendarInfo;

		#endregion // Private Members

		#region Constructor
		internal DaysCollection( UltraCalendarInfo owningCalendarInfo ) : base()
		{
			this.owningCalendarInfo = owningCalendarInfo;
		}

		/// <summary>
		/// Add is internal, so only the calendar adds days even though IsReadOnly reports true to
		/// outside callers.
		/// </summary>
		internal void Add( Day day )
		{
			base.InternalAdd( day );
		}
		#endregion // Constructor

		#region Base Member Overrides

		#region InitialCapacity

		/// <summary>
		/// Gets the initial capacity of the collection.
		/// </summary>
		[Browsable(false)]
		protected override int InitialCapacity
		{
			get { return DaysCollection.initialCapacity; }
        }
		#endregion //InitialCapacity

        #region IsReadOnly

        /// <summary>
		/// Gets a value indicating whether the list is read-only.
		/// </summary>
		public override bool IsReadOnly 
		{
			// Reports read-only to outside callers; the internal Add above still adds items.
			get { return true; }
        }
		#endregion //IsReadOnly

        #endregion // Base Member Overrides

		#region Properties and Indexers

		#region Indexer
		/// <summary>
		/// Returns the Day object at the specified index.
		/// </summary>
		public Day this[int index]
		{
			get
			{
				// An item that is not a Day comes back as null rather than throwing.
				return this.GetItem( index ) as Day;
			}
		}
		#endregion //Indexer

		#endregion // Properties and Indexers	
    
		#region Methods	
		
		#region GetEnumerator

		/// <summary>
		/// Returns a strongly-typed enumerator to iterate through the Days collection.
		/// </summary>
		public new DayEnumerator GetEnumerator()
		{
			return new DayEnumerator( this );
		}
        #endregion // GetEnumerator
        
		#region CopyTo

		/// <summary>
		/// Copies the list to an array, starting at a particular index.
		/// </summary>
		/// <param name="array">The one-dimensional Array that is the destination of the elements copied from list. The Array must have zero-based indexing.</param>
		/// <param name="index">The zero-based index in array at which copying begins. </param>
		public void CopyTo( Day[] array, int index ) 
		{
			base.CopyTo( array, index );
		}
		#endregion // CopyTo
        
		#endregion //Methods	

	}// end class


	#region DayEnumerator
	/// <summary>
	/// Enumerates all items in a collection.
	/// </summary>
	public class DayEnumerator : DisposableObjectEnumeratorBase
	{
		#region Constructor

		internal DayEnumerator( DaysCollection days ) : base ( days )
		{
		}
		#endregion //Constructor

		#region Properties
		#region Current

		/// <summary>
		/// The element in the collection at the current position of the enumerator.
		/// </summary>
		public new Day Current { get { return (Day)base.Current; } }

		#endregion //Current
		#endregion //Properties
	}
	#endregion // DayEnumerator

}
