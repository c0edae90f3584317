using System;
using System.Text;
using System.Reflection;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinSchedule
{
	#region WeekOfYear

	/// <summary>
	/// An object representing the settings for a specific WeekOfYear.
	/// </summary>
	/// <seealso cref="WeekOfYear"/>
	[Serializable()]
	[TypeConverter(typeof(WeekOfYear.WeekOfYearTypeConverter))]
	public class WeekOfYear : SubObjectBase, ISerializable
	{
		#region Member Vars

		/// <summary>
		/// Weeks are numbered 1 to 54 inclusive; this range has to match the size of
		/// WeeksOfYearCollection.
		/// </summary>
		internal const int minWeekNumber = 1;
		internal const int maxWeekNumber = 54;
		/// <summary>
		/// Weeks start enabled; only a disabled week differs from the default and is stored.
		/// </summary>
		private const bool enabledDefault = true;
		
		private const string serializeTag = "Tag";
		private const string serializeEnabled = "Enabled";
		private const string serializeWeekNumber = "WeekNumber";

		/// <summary>
		/// Null for instances built by the public constructor until InitCalendarInfo supplies an
		/// owner.
		/// </summary>
		UltraCalendarInfo owningCalendarInfo = null;
		private int weekNumber = 1;
		private bool enabled = WeekOfYear.enabledDefault;

		#endregion // Member Vars

		/// <summary>
		/// Create a new instance <see cref="WeekOfYear"/>.
		/// </summary>
		/// <param name="weekNumber"></param>
		public WeekOfYear(int weekNumber) 
		{
			// Rejects numbers outside 1 to 54 before storing, so no instance is created with a
			// number that has no slot in the collection.
			if ( weekNumber < WeekOfYear.minWeekNumber || weekNumber > WeekOfYear.maxWeekNumber )
				throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_381"), weekNumber, SR.GetString("LER_Exception_364",WeekOfYear.minWeekNumber,WeekOfYear.maxWeekNumber) ); 

			this.weekNumber = weekNumber;
		}
		
		/// <summary>
		/// Used by the collection; applies the same range check and also records the owner.
		/// </summary>
		internal WeekOfYear ( UltraCalendarInfo owningCalendarInfo, int weekNumber ) 
		{ 
			if ( weekNumber < WeekOfYear.minWeekNumber || weekNumber > WeekOfYear.maxWeekNumber )
				throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_381"), weekNumber, SR.GetString("LER_Exception_364",WeekOfYear.minWeekNumber,WeekOfYear.maxWeekNumber) );

			this.owningCalendarInfo = owningCalendarInfo;
			this.weekNumber = weekNumber;
		}
		
		#region Misc Methods

		/// <summary>
		/// Resets all <see cref="WeekOfYear"/> properties to their default values.
		/// </summary>
		public void Reset() 
		{
			// ResetEnabled goes through the Enabled setter, so a change notification is raised
			// only when the week was disabled.
			this.ResetTag();
			this.ResetEnabled();
		}
		/// <summary>
		/// Lets the collection move an item to a different owner, including after loading from
		/// stored data.
		/// </summary>
		internal void InitCalendarInfo( UltraCalendarInfo calendarInfo )
		{
			this.owningCalendarInfo = calendarInfo;
		}

		#endregion // Misc Methods

		#region Public Methods

		/// <summary>
		/// Reference to the owning <see cref="UltraCalendarInfo"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
			[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public UltraCalendarInfo CalendarInfo 
		{
			get 
			{
				return this.owningCalendarInfo; 
			}
		}

		#endregion // Public Methods

		#region Overrides
        /// <summary>
        /// Returns a hashcode for this object.
        /// </summary>
        public override int GetHashCode()
        {
            // The week number alone is the hash, so each of the 54 slots hashes to a distinct
            // value.
            return this.weekNumber;
        }
		#endregion

		#region Public Properties

		/// <summary>
		/// The numerical representation of the week of year represented by this WeekOfYear.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int WeekNumber { get { return this.weekNumber; } }

		#endregion // Public Properties

		#region Private / Internal Methods

		#region ShouldSerialize Methods
		/// <summary>
		/// Returns a boolean value indicating whether any <see cref="WeekOfYear"/> properties require serialization.
		/// </summary>
		/// <returns><b>true</b> if any <see cref="WeekOfYear"/> properties are not set to their default values, otherwise <b>false</b>.</returns>
		public bool ShouldSerialize() 
		{
			// The week number is not considered, since it only identifies the slot.
			return	this.ShouldSerializeTag() ||
					this.ShouldSerializeEnabled();
		}

		#endregion // ShouldSerialize Methods

		#region Serialization

		/// <summary>
		/// Initializes a new <see cref="WeekOfYear"/> instance from serialized data.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> instance.</param>
		/// <param name="context"><see cref="StreamingContext"/> instance.</param>
		protected WeekOfYear( SerializationInfo info, StreamingContext context ) 
		{
			// Defaults first, so an Enabled entry missing from the stored data leaves the week
			// enabled.
			this.Reset();

			SerializationEntry entry;
			SerializationInfoEnumerator e = info.GetEnumerator();
			while (e.MoveNext()) 
			{
				entry = e.Current;

				switch (entry.Name) 
				{
					case serializeTag:
						this.DeserializeTag(entry);
						break;
					case serializeEnabled:
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
						break;
					case serializeWeekNumber:
						// The number read here is not checked against 1 to 54, unlike the
						// constructors.
						this.weekNumber = (int)Utils.DeserializeProperty( entry, typeof(int), this.weekNumber );
						break;
					// Unknown entries are skipped silently so loading continues.
					default:
					{
						break;
					}
				}
			}
		}

		/// <summary>
		/// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> instance.</param>
		/// <param name="context"><see cref="StreamingContext"/> instance.</param>
		[ SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter) ]
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context ) 
		{
			// Enabled is written only when false; on loading, a missing entry means true.
			if (this.ShouldSerializeEnabled())
				Utils.SerializeProperty(info, WeekOfYear.serializeEnabled, this.enabled);
			
			this.SerializeTag(info);


			// Always written so the restored item returns to its own slot.
			Utils.SerializeProperty(info, WeekOfYear.serializeWeekNumber, this.weekNumber);
		}
	
		#endregion // Serialization

		#endregion // Private Methods

		#region Properties

		#region Enabled

		/// <summary>
		/// Shown to the designer so a disabled week is kept in generated setup code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool Enabled 
		{ 
			get { return this.enabled; }
			set 
			{ 
				// Assigning the current value again raises no notification.
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		#region ShouldSerializeEnabled
		protected bool ShouldSerializeEnabled() { return this.enabled != WeekOfYear.enabledDefault; }
		#endregion // ShouldSerializeEnabled

		#region ResetEnabled
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled() { this.Enabled = WeekOfYear.enabledDefault; }
		#endregion // ResetEnabled

		#endregion // Enabled
		#endregion // Properties

		#region ToString
		/// <summary>
		/// String representation of a WeekOfYear.
		/// </summary>
		/// <returns>String representation of a WeekOfYear.</returns>
		public override string ToString() 
		{
			// Uses the runtime type name, so derived types show their own name; week 3 of this
			// type gives "WeekOfYear[ 3]".
			return this.GetType().Name + "[" + this.weekNumber.ToString().PadLeft(2) + "]";
		}

		#endregion // ToString

		#region WeekOfYearTypeConverter

		/// <summary>
		/// Specialized type converter for WeekOfYear. This provides specialized conversion to serializeable types.
		/// </summary>
		public sealed class WeekOfYearTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// CanConvertTo override.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/> instance.</param>
			/// <param name="destinationType">Destination <see cref="Type"/> instance.</param>
			/// <returns>true if this instance can be converted to the <see cref="Type"/> specified in destinationType.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor)) 
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// ConvertTo override.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/> instance.</param>
			/// <param name="culture">Provides culturally specific information.</param>
			/// <param name="value"><see cref="WeekOfYear"/> instance.</param>
			/// <param name="destinationType">Destination <see cref="Type"/> instance.</param>
			/// <returns>Instance of converted WeekOfYear.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null) 
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				// Produces "new WeekOfYear(n)" for generated setup code; Enabled and Tag are
				// assigned separately.
				if (destinationType == typeof(InstanceDescriptor) && value is WeekOfYear) 
				{
					WeekOfYear wl = (WeekOfYear)value;

					// Try to return an InstanceDescriptor if we can. If not, we will jump out to our base.
					//
					ConstructorInfo ci = typeof(WeekOfYear).GetConstructor(new Type[] { typeof(int) });

					// With no matching constructor the base converter takes over.
					if (ci != null)
						return new InstanceDescriptor(ci, new object[] { wl.weekNumber }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // WeekOfYearTypeConverter
	}

    #endregion // WeekOfYear

	#region WeeksOfYearCollection

	/// <summary>
	/// A collection of all the WeekOfYears in an UltraCalendarInfo instance.
	/// </summary>
	/// <seealso cref="WeekOfYear"/>
	/// <seealso cref="UltraCalendarInfo.WeeksOfYear"/>
	[Serializable()]
	public class WeeksOfYearCollection : UltraScheduleInfoArray, ISerializable
	{
		/// <summary>
		/// Fixed at 54 slots, one per allowed week number, matching WeekOfYear.maxWeekNumber.
		/// </summary>
		private const int NumberOfWeeks = 54;

		internal WeeksOfYearCollection( UltraCalendarInfo owningCalendarInfo ) : 
			base( owningCalendarInfo, WeeksOfYearCollection.NumberOfWeeks )
		{
			// Makes the storage one-based, so slot n holds week n and index 0 is not valid.
			this.ArrayBase = 1;
		}

		protected WeeksOfYearCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) { }

		/// <summary>
		/// Default indexer. Returns the <see cref="WeekOfYear"/> at the specified index.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is shorthand for the WeekOfYear method. The two examples below produce the same results.</para>
		/// <code>
		/// WeekOfYear WeekOfYear1 = calendarInfo.WeekOfYear[ 1 ];
		/// WeekOfYear WeekOfYear2 = calendarInfo.WeekOfYear( 1 );
		/// </code>
		/// </remarks>
		/// <seealso cref="WeekOfYear"/>
		public WeekOfYear this[int index] 
		{
			get 
			{
				// Checks the 1 to 54 range here so callers get a range error naming the allowed
				// limits.
				if ( index < 1 || index > WeeksOfYearCollection.NumberOfWeeks )
					throw new ArgumentOutOfRangeException( SR.GetString("LER_Exception_363"), index, SR.GetString("LER_Exception_364",1,WeeksOfYearCollection.NumberOfWeeks) );

				// The true argument has GetItem create the item on first access.
				return (WeekOfYear)this.GetItem(index, true); 
			}
		}
		protected override SubObjectBase CreateSubObject( int index )
		{
			// Items are created on demand with their slot index as week number, so the index must
			// fall within 1 to 54 or the constructor throws.
			return new WeekOfYear( this.CalendarInfo, index );
		}

		/// <summary>
		/// Binds a created or restored item to the owning calendar info.
		/// </summary>
		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarInfo owningCalendarInfo )
		{
			WeekOfYear weekOfYear = subObject as WeekOfYear;

			if (weekOfYear != null)
				weekOfYear.InitCalendarInfo( owningCalendarInfo );
		}

		/// <summary>
		/// Changes in any week are reported up under a single property id, with the original change
		/// attached.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.WeekOfYear, propChange );
		}

		/// <summary>
		/// Changes to the array as a whole use the same id, without a nested change.
		/// </summary>
		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.WeekOfYear );
		}

		/// <summary>
		/// Puts an item at the slot matching its week number; anything not a WeekOfYear fails here
		/// with a null reference.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			WeekOfYear weekOfYear = subObject as WeekOfYear;

			return weekOfYear.WeekNumber;
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a WeeksOfYearCollection.
		/// </summary>
		/// <returns>An enumerator that can iterate through a WeeksOfYearCollection.</returns>
		/// <seealso cref="WeeksOfYearCollection"/>
        /// <seealso cref="WeekOfYearEnumerator"/>
		public WeekOfYearEnumerator GetEnumerator()
		{ 
			return new WeekOfYearEnumerator( this ); 
		}

		#region SubObjectBase Overrides
		// Protected Methods
		//
		/// <summary>
		/// Overridden. Determines whether the specified <see cref="SubObjectBase"/> requires serialization
		/// </summary>
		/// <param name="subObject">The <see cref="SubObjectBase"/> being examined attributes such as DefaultValueAttribute, DesignerSerializationVisibility, etc. to determine whether the specified property requires serialization.</param>
		/// <returns>true if the specified getter requires serialization, otherwise false.</returns>
		/// <remarks>
		/// <p class="body">Override this method to determine whether the subObject requires
		/// serialization. If you need custom serialization support beyond the provided default support, then
		/// also override the the <see cref="SubObjectBase.GetObjectData(SerializationInfo,StreamingContext)"/> method.</p></remarks>
		/// <seealso cref="ResetSubItem"/>
		protected override bool ShouldSerializeSubObject( SubObjectBase subObject )
		{
			// Empty slots have nothing to store.
			if (subObject == null)
				return false;

			WeekOfYear item = (WeekOfYear)subObject;

			return item.ShouldSerialize();
		}

		/// <summary>
		/// Overridden. Called to reset the specified <see cref="SubObjectBase"/>. 
		/// </summary>
		/// <param name="subObject">The <see cref="SubObjectBase"/> being reset.</param>
		/// <remarks>
		/// <p class="body">Override this method to reset the specified object.</p></remarks>
		/// <seealso cref="SubObjectBase.Reset"/>
		/// <seealso cref="ShouldSerializeSubObject"/>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			WeekOfYear weekOfYear = subObject as WeekOfYear;

			if (weekOfYear != null)
				weekOfYear.Reset();
		}
		#endregion // SubObjectBase Overrides

		#region CopyTo

		/// <summary>
		/// Copies the elements of a WeeksOfYearCollection to a WeekOfYear array, starting at a particular array index.
		/// </summary>
		/// <param name="array"><see cref="WeekOfYear"/> array instance.</param>
		/// <param name="index">zero-based index in the array at which copying begins.</param>
		/// <remarks>
		/// <para class="body">CopyTo copies the elements into an existing one-dimensional Array,
		/// starting at the specified array index. This is a useful method for copying an existing
		/// WeeksOfYearCollection's elements to an existing 1-dimensional Array.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// // Example dynamic programming language: JScript.NET
		/// 
		/// // declare a WeekOfYear array
		/// var arrayA: WeekOfYear[] = new WeekOfYear[5];
		/// 
		/// // set some defaults in our arrays
		/// arrayA[2] = new WeekOfYear(1);
		/// arrayA[3] = new WeekOfYear(2);
		/// arrayA[4] = new WeekOfYear(3);
		/// 
		/// // save reference to UltraCalendarInfo's WeeksOfYearCollection instance.
		/// var existingArray: WeeksOfYearCollection = UltraCalendarInfo.WeeksOfYear;
		/// 
		/// // CopyTo the WeekOfYear's from our list to the array
		/// existingArray.CopyTo( arrayA, 0 );
		/// </code>
		/// </example>
		/// <seealso cref="WeekOfYear"/>
		public void CopyTo(WeekOfYear[] array, int index )
		{
			// Copies through the base collection; index is the zero-based start position in the
			// target array.
			base.CopyTo( array, index );
		}
		#endregion /// CopyTo
	}

	#endregion // WeeksOfYearCollection

	#region WeekOfYearEnumerator

	/// <summary>
	/// An enumerator for getting all the WeekOfYears in an UltraCalendarInfo instance.
	/// </summary>
	/// <seealso cref="WeekOfYear"/>
	/// <seealso cref="UltraCalendarInfo.WeeksOfYear"/>
	public class WeekOfYearEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="WeekOfYearEnumerator"/>.
		/// </summary>
		/// <param name="weekOfYearCollection"></param>
		internal WeekOfYearEnumerator(WeeksOfYearCollection weekOfYearCollection ) : base(weekOfYearCollection) { }
			
		#region Current

		/// <summary>
		/// Returns the <see cref="WeekOfYear"/> at the current position of the enumerator.
		/// </summary>
		/// <seealso cref="WeekOfYear"/>
		/// <seealso cref="UltraCalendarInfo.WeeksOfYear"/>
		public WeekOfYear Current { get { return (WeekOfYear)((System.Collections.IEnumerator)this).Current; } }

		#endregion // Current
	}
    #endregion // WeekOfYearEnumerator

	#region WeeksOfYearLookCollection

	/// <summary>
	/// A collection of all the WeekLooks in an UltraCalendarLook instance.
	/// </summary>
	/// <seealso cref="WeekLook"/>
	/// <seealso cref="UltraCalendarLook.WeekLooks"/>
	[Serializable()]
	public class WeeksOfYearLookCollection : UltraScheduleLookArray, ISerializable
	{
		/// <summary>
		/// Fixed at 54 slots, the same count as the week of year collection.
		/// </summary>
		private const int numberOfWeeks = 54;
		internal WeeksOfYearLookCollection(UltraCalendarLook owningCalendarLook) 
			: base(owningCalendarLook, WeeksOfYearLookCollection.numberOfWeeks)
		{
			// One-based like WeeksOfYearCollection, so slot n holds the look for week n.
			this.ArrayBase = 1;
		}

		protected WeeksOfYearLookCollection( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
			
		/// <summary>
		/// Default indexer. Returns the <see cref="WeekLook"/> at the specified index.
		/// </summary>
		/// <seealso cref="WeekLook"/>
		public WeekLook this[int index] 
		{ 
			// No range check here, unlike WeeksOfYearCollection; an index outside 1 to 54 is left
			// for GetItem to handle.
			get { return (WeekLook)this.GetItem(index, true); }
		}
		/// <summary>
		/// Creates the look with its owner already set so appearance holders bind to the shared
		/// collection from the start.
		/// </summary>
		protected override SubObjectBase CreateSubObject(int index)
		{
			return new WeekLook(this.CalendarLook, index);
		}

		protected override void InitializeSubObject( SubObjectBase subObject, UltraCalendarLook owningCalendarLook )
		{
			WeekLook weekLook = subObject as WeekLook;
			
			if (weekLook != null)
				weekLook.InitCalendarLook(owningCalendarLook);
		}

		/// <summary>
		/// Changes from any look are reported under one property id, with the original change
		/// attached.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyIds.WeekLook, propChange );
		}

		protected override void ArrayChanged()
		{
			this.NotifyPropChange( PropertyIds.WeekLook );
		}

		/// <summary>
		/// Places a look at the slot matching its week number; anything not a WeekLook fails here
		/// with a null reference.
		/// </summary>
		protected override int GetSubObjectPosition( SubObjectBase subObject )
		{
			WeekLook weekLook = subObject as WeekLook;

			return weekLook.WeekNumber;
		}

		/// <summary>
		/// Returns an enumerator that can iterate through a WeeksOfYearLookCollection.
		/// </summary>
		/// <returns>An enumerator that can iterate through a WeeksOfYearLookCollection.</returns>
		/// <seealso cref="WeeksOfYearLookCollection"/>
        /// <seealso cref="WeekLookEnumerator"/>
		public WeekLookEnumerator GetEnumerator()
		{ 
			return new WeekLookEnumerator( this ); 
		}

		#region SubObjectBase Overrides
		// Protected Methods
		//
		/// <summary>
		/// Overridden. Determines whether the specified <see cref="SubObjectBase"/> requires serialization
		/// </summary>
		/// <param name="subObject">The <see cref="SubObjectBase"/> being examined attributes such as DefaultValueAttribute, DesignerSerializationVisibility, etc. to determine whether the specified property requires serialization.</param>
		/// <returns>true if the specified getter requires serialization, otherwise false.</returns>
		/// <remarks>
		/// <p class="body">Override this method to determine whether the subObject requires
		/// serialization. If you need custom serialization support beyond the provided default support, then
		/// also override the the <see cref="SubObjectBase.GetObjectData(SerializationInfo,StreamingContext)"/> method.</p></remarks>
		/// <seealso cref="ResetSubItem"/>
		protected override bool ShouldSerializeSubObject(SubObjectBase subObject)
		{
			// Empty slots have nothing to store.
			if (subObject == null)
				return false;

			WeekLook item = (WeekLook)subObject;

			return item.ShouldSerialize();
		}

		/// <summary>
		/// Overridden. Called to reset the specified <see cref="SubObjectBase"/>. 
		/// </summary>
		/// <param name="subObject">The <see cref="SubObjectBase"/> being reset.</param>
		/// <remarks>
		/// <p class="body">Override this method to reset the specified object.</p></remarks>
		/// <seealso cref="SubObjectBase.Reset"/>
		/// <seealso cref="ShouldSerializeSubObject"/>
		protected override void ResetSubItem( SubObjectBase subObject )
		{
			WeekLook weekLook = subObject as WeekLook;

			if (weekLook != null)
				weekLook.Reset();
		}
		#endregion // SubObjectBase Overrides

		#region CopyTo

		/// <summary>
		/// Copies the elements of a WeeksOfYearLookCollection to a WeekLook array, starting at a particular array index.
		/// </summary>
		/// <param name="array"><see cref="WeekLook"/> array instance.</param>
		/// <param name="index">zero-based index in the array at which copying begins.</param>
		/// <remarks>
		/// <para class="body">CopyTo copies the elements into an existing one-dimensional Array,
		/// starting at the specified array index. This is a useful method for copying an existing
		/// WeeksOfYearLookCollection's elements to an existing 1-dimensional Array.</para>
		/// </remarks>
		/// <example>
		/// <code>
		/// // Example dynamic programming language: JScript.NET
		/// 
		/// // declare a WeekLook array
		/// var arrayA: WeekLook[] = new WeekLook[5];
		/// 
		/// // set some defaults in our arrays
		/// arrayA[2] = new WeekLook(1);
		/// arrayA[3] = new WeekLook(2);
		/// arrayA[4] = new WeekLook(3);
		/// 
		/// // save reference to UltraCalendarLook's WeeksOfYearLookCollection instance.
		/// var existingArray: WeeksOfYearLookCollection = UltraCalendarLook.WeekLooks;
		/// 
		/// // CopyTo the WeekLook's from our list to the array
		/// existingArray.CopyTo( arrayA, 0 );
		/// </code>
		/// </example>
		/// <seealso cref="WeekLook"/>
		public void CopyTo(WeekLook[] array, int index )
		{
			// Copies through the base collection; index is the zero-based start position in the
			// target array.
			base.CopyTo( array, index );
		}
		#endregion /// CopyTo
	}
    #endregion // WeeksOfYearLookCollection

	#region WeekLookEnumerator

	/// <summary>
	/// An enumerator for getting all the WeekLooks in an UltraCalendarLook instance.
	/// </summary>
	/// <seealso cref="WeekLook"/>
	/// <seealso cref="UltraCalendarLook.WeekLooks"/>
	public class WeekLookEnumerator : DisposableObjectEnumeratorBase
	{
		/// <summary>
		/// Initializes a new instance of <see cref="WeekLookEnumerator"/>.
		/// </summary>
		/// <param name="weekLooksCollection"></param>
		internal WeekLookEnumerator(WeeksOfYearLookCollection weekLooksCollection ) : base(weekLooksCollection) { }
			
		#region Current

		/// <summary>
		/// Returns the <see cref="WeekLook"/> at the current position of the enumerator.
		/// </summary>
		/// <seealso cref="WeekLook"/>
		/// <seealso cref="UltraCalendarLook.WeekLooks"/>
		public WeekLook Current { get { return (WeekLook)((System.Collections.IEnumerator)this).Current; } }

		#endregion // Current
	}

	#endregion //WeekLookEnumerator
}
