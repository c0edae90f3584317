/*
 * Holds the display settings for one year within an owning UltraCalendarLook: four appearance
 * slots (whole year, days, months, month headers), a tag, and month and week look collections.
 * Each slot is an AppearanceHolder created on first access and subscribed to
 * SubObjectPropChangeHandler. OnSubObjectPropChanged maps a changed source back to a PropertyIds
 * value and re-raises it through NotifyPropChange. GetObjectData writes the year, the tag and each
 * part that passes its ShouldSerialize check, and the deserialization constructor reads them back
 * by name. A deserialized instance has no owner, so InitCalendarLook must follow to attach one and
 * wire the children.
 */
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinSchedule;
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinSchedule
{
	#region YearLook Class

	/// <summary>
	/// Represents the configuration settings for an individual year within a <see cref="UltraCalendarLook"/> object.
	/// </summary>
	/// <seealso cref="UltraCalendarLook.Years"/>
	/// <seealso cref="WeekLook"/>
	/// <seealso cref="MonthLook"/>
	/// <seealso cref="YearLook"/>
	[Serializable()]
    public class YearLook : SubObjectBase, ISerializable
    {
		 #region Constructor

		/// <summary>
		/// The year is fixed here. Year has no setter, so only this constructor and deserialization
		/// assign it. The holders and collections start null and are created lazily.
		/// </summary>
		internal YearLook(UltraCalendarLook owningCalendarLook, int year)
		{
				this.year = year;
			this.owningCalendarLook = owningCalendarLook;
		}

		#endregion Constructor

		#region Deserialization Ctor
    
		/// <summary>
		/// Initializes a YearLook instance by deserializing it from the specified serialization info.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Streaming context</param>
		protected YearLook(SerializationInfo info, StreamingContext context) 
		{
			// On a fresh instance the holder and collection fields are still null, so their Has
			// checks fail and those resets do nothing. The entries below then fill in only what
			// was written.
			this.Reset();
        
			SerializationEntry serializationEntry;
			StringBuilder generalMessage;

            // Entries are visited in stored order and matched by name against the serialize
            // constants, so the order in which GetObjectData wrote them does not matter.
            SerializationInfoEnumerator en = info.GetEnumerator();
			while (en.MoveNext()) 
			{
				serializationEntry = en.Current;
				switch (serializationEntry.Name) 
				{
					case serializeMonthsOfYear:
						// The as cast yields null if the returned object is not a
						// MonthsOfYearLookCollection. The collection is not subscribed here;
						// InitCalendarLook subscribes it once the owner is known.
						this.monthsOfYear = Utils.DeserializeProperty(serializationEntry, typeof(MonthsOfYearLookCollection), this.monthsOfYear) as MonthsOfYearLookCollection;
						break;

					case serializeWeeksOfYear:
						this.weeksOfYear = Utils.DeserializeProperty(serializationEntry, typeof(WeeksOfYearLookCollection), this.weeksOfYear) as WeeksOfYearLookCollection;
						break;

					case serializeYear:
						// Unlike the as casts, this unboxing cast throws if the returned value is
						// null or is not a boxed Int32.
						this.year = (int)Utils.DeserializeProperty(serializationEntry, typeof(System.Int32), this.year);
						break;
                        
					case serializeAppearance:
						this.appearance = Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.appearance) as AppearanceHolder;
						// Subscribing here lets edits to the restored appearance bubble up. Its
						// Collection stays unset until InitCalendarLook supplies the owner's
						// Appearances; the other three holders follow the same steps.
						if (this.appearance != null)
							this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case serializeDayAppearance:
						this.dayAppearance = Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.dayAppearance) as AppearanceHolder;
						if (this.dayAppearance != null)
							this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case serializeMonthAppearance:
						this.monthAppearance = Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.monthAppearance) as AppearanceHolder;
						if (this.monthAppearance != null)
							this.monthAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;

					case serializeMonthHeaderAppearance:
						this.monthHeaderAppearance = Utils.DeserializeProperty(serializationEntry, typeof(AppearanceHolder), this.monthHeaderAppearance) as AppearanceHolder;
						if (this.monthHeaderAppearance != null)
							this.monthHeaderAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
					case serializeTag:
                            // The tag entry is handed to the inherited DeserializeTag, the
                            // counterpart of the SerializeTag call in GetObjectData.
                            this.DeserializeTag(serializationEntry);
						break;

					default:
						generalMessage = new StringBuilder();
                        
						generalMessage.Append("Invalid entry in de-serialization constructor.\n\r");
						generalMessage.Append("Object being de-serialized:" + this.GetType().Name + "\n\r");
						generalMessage.Append("Invalid Entry:" + serializationEntry.ObjectType.Name + "\n\r");
						break;
				}
			}
		}
		#endregion Deserialization Ctor

		#region Implementation of ISerializable
		
		/// <summary>
		/// LinkDemand checks only the immediate caller for the SerializationFormatter permission.
		/// </summary>
		[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]		
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			// Year is written unconditionally, so even an instance with nothing else set keeps its
			// year through a round trip. Every name used here must match a case in the
			// deserialization constructor.
			Utils.SerializeProperty(info, serializeYear, this.year);
			
			this.SerializeTag(info);

			// A part is skipped when its ShouldSerialize check fails, which includes a holder or
			// collection that was never created. The deserialization constructor then leaves that
			// field null.
			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, serializeAppearance, this.appearance);
			if (this.ShouldSerializeDayAppearance())
				Utils.SerializeProperty(info, serializeDayAppearance, this.dayAppearance);
			if (this.ShouldSerializeMonthAppearance())
				Utils.SerializeProperty(info, serializeMonthAppearance, this.monthAppearance);
			if (this.ShouldSerializeMonthHeaderAppearance())
				Utils.SerializeProperty(info, serializeMonthHeaderAppearance, this.monthHeaderAppearance);
			if (this.ShouldSerializeMonthsOfYear())
				Utils.SerializeProperty(info, serializeMonthsOfYear, this.monthsOfYear);
			if (this.ShouldSerializeWeeksOfYear())
				Utils.SerializeProperty(info, serializeWeeksOfYear, this.weeksOfYear);
		}

		#endregion Implementation of ISerializable

		#region InitCalendarLook
		/// <summary>
		/// Attaches the owner and rewires the children that already exist. Parts that are still
		/// null are left to the lazy getters, which read CalendarLook when they create them.
		/// </summary>
		internal void InitCalendarLook(UltraCalendarLook owningCalendarLook)
		{
			this.owningCalendarLook = owningCalendarLook;
			
			// With a null owner the holders keep whatever Collection they already had, although
			// the owner field itself is still overwritten with null.
			if (this.owningCalendarLook != null)
			{
				if (this.appearance != null)
					this.appearance.Collection = this.CalendarLook.Appearances;
				if (this.dayAppearance != null)
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
				if (this.monthAppearance != null)
					this.monthAppearance.Collection = this.CalendarLook.Appearances;
				if (this.monthHeaderAppearance != null)
					this.monthHeaderAppearance.Collection = this.CalendarLook.Appearances;
			}

			if (this.weeksOfYear != null)
			{
				// The child collections are given the owner even when it is null. They are
				// subscribed here because the deserialization constructor skips that step.
				this.weeksOfYear.InitCalendarLook(this.CalendarLook);
				this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if (this.monthsOfYear != null)
			{
				this.monthsOfYear.InitCalendarLook(this.CalendarLook);
				this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}			   			
		}
		#endregion InitCalendarLook
		
		#region Properties (Public)

			#region CalendarLook

				[ Browsable( false ), EditorBrowsable(EditorBrowsableState.Advanced) ]
		public UltraCalendarLook CalendarLook
		{
			// This is null until the constructor or InitCalendarLook supplies an owner. Every
			// appearance getter and setter checks it before touching Appearances.
			get
			{
				return this.owningCalendarLook;
			}
		}

				#endregion CalendarLook

			#region Appearance

				[ LocalizedDescription("LD_YearLook_P_Appearance") ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			// Reading the property creates the holder, so a get alone makes the field non-null.
			// HasAppearance is computed from the holder's own flag, not from the field being set.
			get
			{
				if (this.appearance == null)
				{
					this.appearance = new AppearanceHolder();
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Collection is reassigned on every get, so a holder created before an owner
				// existed switches to the owner's Appearances once one is attached.
				if (this.CalendarLook!=null)
					this.appearance.Collection = this.CalendarLook.Appearances;

				return this.appearance.Appearance;
			}
			set
			{
				// The assignment is skipped only when a holder exists, reports HasAppearance and
				// already holds value. Once the holder reports HasAppearance, assigning the same
				// appearance again raises no second notification.
				if (null == this.appearance ||
					!this.appearance.HasAppearance ||
					value != this.appearance.Appearance)
				{
					if (this.appearance == null)
					{
						this.appearance = new AppearanceHolder();
						this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if (this.CalendarLook!=null)
						this.appearance.Collection = this.CalendarLook.Appearances;
                    
					this.appearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

				[ Browsable( false ) ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get 
			{	
				// The field is checked before the holder, so unlike the getter this check never
				// creates a holder.
				return this.appearance != null && this.appearance.HasAppearance ;
			}
		}

				/// <summary>
				/// Returns whether or not to persist the 'Appearance' property. 
				/// </summary>
				protected bool ShouldSerializeAppearance()
				{
					// The HasAppearance guard also keeps the holder's ShouldSerialize from being
					// called on a null field.
					return this.HasAppearance && this.appearance.ShouldSerialize();
				}

				/// <summary>
				/// Resets the 'Appearance' property to its default value.
				/// </summary>
				[ EditorBrowsable (EditorBrowsableState.Advanced) ]
		public void ResetAppearance() 
		{
			// The holder is reset but kept, and a change is announced only if an appearance was
			// present. The month and week collections, by contrast, are discarded on reset.
			if (this.HasAppearance)
			{
				this.appearance.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

				#endregion Appearance // Appearance

            #region DayAppearance

				/// <summary>
				/// DayAppearance, MonthAppearance and MonthHeaderAppearance repeat the Appearance
				/// pattern: a lazy holder, the owner's Collection and a setter guarded by equality.
				/// They differ only in their field and in the PropertyIds value they raise.
				/// </summary>
				[ LocalizedDescription("LD_YearLook_P_DayAppearance") ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DayAppearance
		{
			get
			{
				if (this.dayAppearance == null)
				{
					this.dayAppearance = new AppearanceHolder();
					this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.CalendarLook!=null)
					this.dayAppearance.Collection = this.CalendarLook.Appearances;

				return this.dayAppearance.Appearance;
			}
			set
			{
				if (null == this.dayAppearance ||
					!this.dayAppearance.HasAppearance ||
					value != this.dayAppearance.Appearance)
				{
					if (this.dayAppearance == null)
					{
						this.dayAppearance = new AppearanceHolder();
						this.dayAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if (this.CalendarLook!=null)
						this.dayAppearance.Collection = this.CalendarLook.Appearances;
                    
					this.dayAppearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.DayAppearance );
				}
			}
		}

				[ Browsable( false ) ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasDayAppearance
		{
			get 
			{	
				return this.dayAppearance != null && this.dayAppearance.HasAppearance ;
			}
		}

				/// <summary>
				/// Returns whether or not to persist the 'DayAppearance' property. 
				/// </summary>
				protected bool ShouldSerializeDayAppearance()
				{
					return this.HasDayAppearance && this.dayAppearance.ShouldSerialize();
				}

				/// <summary>
				/// Resets the 'DayAppearance' property to its default value.
				/// </summary>
				[ EditorBrowsable (EditorBrowsableState.Advanced) ]
		public void ResetDayAppearance() 
		{
			if (this.HasDayAppearance)
			{
				this.dayAppearance.Reset();
				this.NotifyPropChange( PropertyIds.DayAppearance );
			}
		}

				#endregion DayAppearance // DayAppearance

			#region MonthAppearance

				[ LocalizedDescription("LD_YearLook_P_MonthAppearance") ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase MonthAppearance
		{
			get
			{
				if (this.monthAppearance == null)
				{
					this.monthAppearance = new AppearanceHolder();
					this.monthAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.CalendarLook!=null)
					this.monthAppearance.Collection = this.CalendarLook.Appearances;

				return this.monthAppearance.Appearance;
			}
			set
			{
				if (null == this.monthAppearance ||
					!this.monthAppearance.HasAppearance ||
					value != this.monthAppearance.Appearance)
				{
					if (this.monthAppearance == null)
					{
						this.monthAppearance = new AppearanceHolder();
						this.monthAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if (this.CalendarLook!=null)
						this.monthAppearance.Collection = this.CalendarLook.Appearances;
                    
					this.monthAppearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.MonthAppearance );
				}
			}
		}

				[ Browsable( false ) ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMonthAppearance
		{
			get 
			{	
				return this.monthAppearance != null && this.monthAppearance.HasAppearance ;
			}
		}

				/// <summary>
				/// Returns whether or not to persist the 'MonthAppearance' property. 
				/// </summary>
				protected bool ShouldSerializeMonthAppearance()
				{
					return this.HasMonthAppearance && this.monthAppearance.ShouldSerialize();
				}

				/// <summary>
				/// Resets the 'MonthAppearance' property to its default value.
				/// </summary>
				[ EditorBrowsable (EditorBrowsableState.Advanced) ]
		public void ResetMonthAppearance() 
		{
			if (this.HasMonthAppearance)
			{
				this.monthAppearance.Reset();
				this.NotifyPropChange( PropertyIds.MonthAppearance );
			}
		}

				#endregion MonthAppearance // MonthAppearance	

			#region MonthHeaderAppearance

				[ LocalizedDescription("LD_YearLook_P_MonthHeaderAppearance") ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase MonthHeaderAppearance
		{
			get
			{
				if (this.monthHeaderAppearance == null)
				{
					this.monthHeaderAppearance = new AppearanceHolder();
					this.monthHeaderAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if (this.CalendarLook!=null)
					this.monthHeaderAppearance.Collection = this.CalendarLook.Appearances;

				return this.monthHeaderAppearance.Appearance;
			}
			set
			{
				if (null == this.monthHeaderAppearance ||
					!this.monthHeaderAppearance.HasAppearance ||
					value != this.monthHeaderAppearance.Appearance)
				{
					if (this.monthHeaderAppearance == null)
					{
						this.monthHeaderAppearance = new AppearanceHolder();
						this.monthHeaderAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					if (this.CalendarLook!=null)
						this.monthHeaderAppearance.Collection = this.CalendarLook.Appearances;
                    
					this.monthHeaderAppearance.Appearance = value;
					this.NotifyPropChange( PropertyIds.MonthHeaderAppearance );
				}
			}
		}

				[ Browsable( false ) ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasMonthHeaderAppearance
		{
			get 
			{	
				return this.monthHeaderAppearance != null && this.monthHeaderAppearance.HasAppearance ;
			}
		}

				/// <summary>
				/// Returns whether or not to persist the 'MonthHeaderAppearance' property. 
				/// </summary>
				protected bool ShouldSerializeMonthHeaderAppearance()
				{
					return this.HasMonthHeaderAppearance && this.monthHeaderAppearance.ShouldSerialize();
				}

				/// <summary>
				/// Resets the 'MonthHeaderAppearance' property to its default value.
				/// </summary>
				[ EditorBrowsable (EditorBrowsableState.Advanced) ]
		public void ResetMonthHeaderAppearance() 
		{
			if (this.HasMonthHeaderAppearance)
			{
				this.monthHeaderAppearance.Reset();
				this.NotifyPropChange( PropertyIds.MonthHeaderAppearance );
			}
		}

				#endregion MonthHeaderAppearance // MonthHeaderAppearance	

			#region Year
			
				/// <summary>
				/// Year is hidden from designer serialization; it is persisted through the Year
				/// entry in GetObjectData instead.
				/// </summary>
				[ LocalizedDescription("LD_YearLook_P_Year") ]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Year
		{
			get
			{
				return this.year;
			}
		}

				#endregion Year			

			#region MonthsOfYear
				
				[ Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced) ]
		internal MonthsOfYearLookCollection MonthsOfYear
		{
			get
			{
				if (this.monthsOfYear == null)
				{
					this.monthsOfYear = new MonthsOfYearLookCollection(this.CalendarLook);
					this.monthsOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.monthsOfYear;
			}
		}

				/// <summary>
				/// Returns whether the <see cref="MonthsOfYear"/> property should be persisted.
				/// </summary>
				internal bool ShouldSerializeMonthsOfYear()
				{
					return null != this.monthsOfYear && this.monthsOfYear.ShouldSerialize();
				}

				/// <summary>
				/// Resets the <see cref="MonthsOfYear"/> property to its default value.
				/// </summary>
				internal void ResetMonthsOfYear()
				{
					if ( null != this.monthsOfYear )
					{
						// Unhooking before discarding stops the old collection from reporting into
						// this look. The next MonthsOfYear read builds and subscribes a fresh
						// collection.
						this.monthsOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.monthsOfYear.Reset();
						this.monthsOfYear = null;
					}
				}

				#endregion MonthsOfYear // MonthsOfYear

			#region WeeksOfYear
				
				[ Browsable(false), EditorBrowsable(EditorBrowsableState.Advanced) ]
		internal WeeksOfYearLookCollection WeeksOfYear
		{
			get
			{
				if (this.weeksOfYear == null)
				{
					this.weeksOfYear = new WeeksOfYearLookCollection(this.CalendarLook);
					this.weeksOfYear.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.weeksOfYear;
			}
		}

				/// <summary>
				/// Returns whether the <see cref="WeeksOfYear"/> property should be persisted.
				/// </summary>
				internal bool ShouldSerializeWeeksOfYear()
				{
					return null != this.weeksOfYear && this.weeksOfYear.ShouldSerialize();
				}

				/// <summary>
				/// Resets the <see cref="WeeksOfYear"/> property to its default value.
				/// </summary>
				internal void ResetWeeksOfYear()
				{
					if ( null != this.weeksOfYear )
					{
						this.weeksOfYear.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.weeksOfYear.Reset();
						this.weeksOfYear = null;
					}
				}

				#endregion WeeksOfYear // WeeksOfYear

		#endregion Properties (Public)
		#region Methods (Public)

			#region Reset
		///<summary>
		///Resets all properties to their default values.
		///</summary>
		public void Reset()
		{
				// Each appearance reset notifies only if that appearance was set. The collection
				// resets do nothing while their fields are null.
				this.ResetTag();
			this.ResetAppearance();
			this.ResetDayAppearance();
			this.ResetMonthAppearance();
			this.ResetMonthHeaderAppearance();
			this.ResetMonthsOfYear();
			this.ResetWeeksOfYear();
		}

			#endregion Reset 

			#region ShouldSerialize

		/// <summary>
		/// Returns true if any properties have changed from their default values.
		/// </summary>		
		public bool ShouldSerialize()
		{
				// The check stops at the first part that differs from its default. For example, an
				// instance whose tag passes its check returns true without looking at any
				// appearance.
				return 
				this.ShouldSerializeTag() ||
				this.ShouldSerializeAppearance() ||
				this.ShouldSerializeDayAppearance() ||
				this.ShouldSerializeMonthAppearance() ||
				this.ShouldSerializeMonthHeaderAppearance() ||
				this.ShouldSerializeMonthsOfYear() ||
				this.ShouldSerializeWeeksOfYear();
		}

			#endregion ShouldSerialize

		#endregion Methods (Public)
        #region OnSubObjectPropChanged

		/// <summary>
		/// Provides the derived class with the opportunity to handle property change notifications 
		/// from a child objects such as the Appearance, BorderStyle, Padding, etc.
		/// </summary>
		/// <param name="propChange">An object that describes the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The source is matched against each holder's RootAppearance in a fixed order, and the
			// first match is re-raised under that slot's PropertyIds value with the original
			// change passed along. The Has checks keep a null holder from being dereferenced.
			if (this.HasAppearance && propChange.Source == this.appearance.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				return;
			}

			if (this.HasDayAppearance && propChange.Source == this.dayAppearance.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.DayAppearance, propChange);
				return;
			}

			if (this.HasMonthAppearance && propChange.Source == this.monthAppearance.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.MonthAppearance, propChange);
				return;
			}

			if (this.HasMonthHeaderAppearance && propChange.Source == this.monthHeaderAppearance.RootAppearance)
			{
				this.NotifyPropChange(PropertyIds.MonthHeaderAppearance, propChange);
				return;
			}

			// The collections are compared by reference with no null check; a null field simply
			// fails to match a non-null source. Changes from any other source are not forwarded.
			if ( propChange.Source == this.monthsOfYear )
			{
				this.NotifyPropChange( PropertyIds.MonthsOfYearLook, propChange );
				return;
			}

			if ( propChange.Source == this.weeksOfYear )
			{
				this.NotifyPropChange( PropertyIds.WeeksOfYearLook, propChange );
				return;
			}
		}

		#endregion //OnSubObjectPropChanged		
            
        #region ToString

		///<summary>
		///Returns a text description of this formatting object.
		///</summary>
		public override string ToString()
		{
			// PadLeft(4) right-aligns short years. For example, 5 gives "YearLook[   5]" and 2024
			// gives "YearLook[2024]"; longer values are not truncated.
			return "YearLook[" + this.year.ToString().PadLeft(4) + "]";
		}
	
		#endregion ToString

		#region Constants


		/// <summary>
		/// These entry names are shared by GetObjectData and the deserialization constructor.
		/// Changing one stops data saved under the old name from filling that field.
		/// </summary>
		private const string serializeTag = "Tag";
		private const string serializeAppearance = "Appearance";
		private const string serializeDayAppearance = "DayAppearance";
		private const string serializeMonthAppearance = "MonthAppearance";
		private const string serializeMonthHeaderAppearance = "MonthHeaderAppearance";
		private const string serializeYear = "Year";
		private const string serializeMonthsOfYear = "MonthsOfYear";
		private const string serializeWeeksOfYear = "WeeksOfYear";

		#endregion Constants

    
        #region Private variables

        /// <summary>
        /// The holders and collections stay null until they are first accessed or deserialized. The
        /// Has and ShouldSerialize checks rely on that to skip parts that were never set.
        /// </summary>
        private UltraCalendarLook	owningCalendarLook;
		private AppearanceHolder	appearance;
		private AppearanceHolder	dayAppearance;
		private AppearanceHolder	monthAppearance;
		private AppearanceHolder	monthHeaderAppearance;
		
		private int					year;
		private MonthsOfYearLookCollection monthsOfYear;
		private WeeksOfYearLookCollection weeksOfYear;
                
        #endregion Private variables
	}

	#endregion YearLook Class

}
