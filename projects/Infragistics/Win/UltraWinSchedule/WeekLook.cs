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
	#region WeekLook

	/// <summary>
	/// An object representing UI element Look Properties for a specific week of the year.
	/// </summary>
	/// <seealso cref="WeekLook"/>
	/// <seealso cref="UltraCalendarLook"/>
	/// <seealso cref="UltraCalendarLook.WeekLooks"/>
	[Serializable()]
	[TypeConverter(typeof(WeekLook.WeekLookTypeConverter))]
	public class WeekLook : SubObjectBase, ISerializable
	{
		/// <summary>
		/// Key names written into and read back from stored settings; renaming any of them stops
		/// previously saved data from loading into that property.
		/// </summary>
		private const string serializeTag		  = "Tag";
        private const string serializeAppearance = "Appearance";
		private const string serializeDayAppearance = "DayAppearance";
		private const string serializeHeaderAppearance = "HeaderAppearance";
		private const string serializeWeekNumber		  = "WeekNumber";

		/// <summary>
		/// Stays null for instances built by the public constructor until InitCalendarLook supplies
		/// an owner, so every use of CalendarLook is null-checked.
		/// </summary>
		private UltraCalendarLook owningCalendarLook	  = null;

		#region Member Data

		/// <summary>
		/// Each holder is created lazily on first get or set, so null means the area was never
		/// touched and counts as having no appearance.
		/// </summary>
		private AppearanceHolder   dayAppearance		 = null;
		private AppearanceHolder   headerAppearance		 = null;
		private AppearanceHolder   appearance			 = null;
		/// <summary>
		/// One-based index of the week box; the collection stores each look at this position, so it
		/// must not change after the look is added.
		/// </summary>
		private int weekNumber												 = 1;

		#endregion Member Data

		/// <summary>
		/// Initializes a new <see cref="WeekLook"/> instance.
		/// </summary>
		/// <param name="weekNumber">The index of the WeekBox represented by this WeekLook.</param>
		public WeekLook(int weekNumber) 
		{ 
			// The public constructor does no range check, unlike WeekOfYear; it exists mainly so
			// generated designer code can rebuild the look from its week number alone.
			this.weekNumber = weekNumber;
		}
		
		/// <summary>
		/// Used by the collection so a new look knows its owner at once and its appearances resolve
		/// against the owner's shared appearance collection.
		/// </summary>
		internal WeekLook ( UltraCalendarLook owningCalendarLook, int weekNumber ) 
		{
			this.weekNumber = weekNumber;
			this.owningCalendarLook = owningCalendarLook;
		}

		#region Serialization

		/// <summary>
		/// Initializes a new <see cref="WeekLook"/> instance from serialized data.
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> instance.</param>
		/// <param name="context"><see cref="StreamingContext"/> instance.</param>
		protected WeekLook( SerializationInfo info, StreamingContext context ) 
		{
			// Reset runs first so any entry absent from the stored data keeps its default; with
			// all holders still null here it only clears the tag.
			Reset();

			SerializationEntry entry;
			SerializationInfoEnumerator e = info.GetEnumerator();
			// Entries are matched by name, so their order in the stored data does not matter.
			while (e.MoveNext()) 
			{
				entry = e.Current;

				switch (entry.Name) 
				{
					case WeekLook.serializeWeekNumber:
						// The current value is passed as the fallback that DeserializeProperty can
						// use when the entry cannot be read as the requested type.
						this.weekNumber = (int)Utils.DeserializeProperty( entry, typeof(int), this.weekNumber );
						break;
					case WeekLook.serializeAppearance:
						// Holders restored here have no owner yet; InitCalendarLook later points
						// them at the owner's appearance collection.
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.appearance );
						if (null != this.appearance)
							this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
					case WeekLook.serializeDayAppearance:
						this.dayAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.dayAppearance );
						if (null != this.dayAppearance)
							this.dayAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
					case WeekLook.serializeHeaderAppearance:
						this.headerAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), this.headerAppearance );
						if (null != this.headerAppearance)
							this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						break;
                    case WeekLook.serializeTag:
                        DeserializeTag(entry);
                        break;

					// An unknown entry is not fatal: the message is assembled but neither thrown
					// nor logged, and loading continues with the next entry.
					default:
						{
							StringBuilder sb = new StringBuilder();

							sb.Append("Invalid entry in de-serialization constructor.\n\r");
                            sb.Append("Object being de-serialized:" + this.GetType().Name + "\n\r");
                            sb.Append("Invalid Entry:" + entry.ObjectType.Name + "\n\r");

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
			// The week number is always written, even when nothing else is, so a restored look can
			// be placed back at the same position.
			Utils.SerializeProperty(info, WeekLook.serializeWeekNumber, this.weekNumber);
            SerializeTag(info);
			// Each appearance is written only when set and holding non-default settings, which
			// keeps the stored data small.
			if (this.ShouldSerializeAppearance())
                Utils.SerializeProperty(info, WeekLook.serializeAppearance, this.appearance);
			if (this.ShouldSerializeDayAppearance())
				Utils.SerializeProperty(info, WeekLook.serializeDayAppearance, this.dayAppearance);
			if (this.ShouldSerializeHeaderAppearance())
				Utils.SerializeProperty(info, WeekLook.serializeHeaderAppearance, this.headerAppearance);
		}
		/// <summary>
		/// Called when the look is attached to a different owner, including after loading from
		/// stored data, so existing holders resolve against that owner's appearance collection.
		/// </summary>
		internal void InitCalendarLook(UltraCalendarLook owningCalendarLook)
		{
			this.owningCalendarLook = owningCalendarLook;
			// A null owner only clears the reference; holders keep whatever collection they
			// already had.
			if (null != this.owningCalendarLook)
			{
				if (null != this.appearance)
					this.appearance.Collection = this.CalendarLook.Appearances;
				if (null != this.dayAppearance)
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
				if (null != this.headerAppearance)
					this.headerAppearance.Collection = this.CalendarLook.Appearances;
			}

		}
		#endregion // Serialization

		#region Public Properties

		/// <summary>
		/// Returns a reference to the <see cref="UltraCalendarLook"/> that owns this instance.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraCalendarLook CalendarLook { get { return this.owningCalendarLook; } }

        /// <summary>
        /// The appearance object whose settings are used to draw the week element.
        /// </summary>
        [LocalizedDescription("LD_WeekLook_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            // Reading the property creates an empty holder, so HasAppearance stays false until an
            // appearance is actually assigned to it.
            get
            {
                if (this.appearance == null)
                {
                    this.appearance = new AppearanceHolder();
                    this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                // The collection is reassigned on every read so the holder follows the current
                // owner even if it was created before one was set.
                if (this.CalendarLook != null)
                    this.appearance.Collection = this.CalendarLook.Appearances;

                return this.appearance.Appearance;
            }
            set
            {
                // Setting runs when no appearance is held yet, even if value equals the current
                // one, so the first assignment always raises a change notification.
                if (this.appearance == null ||
                    !this.appearance.HasAppearance ||
                    value != this.appearance.Appearance)
                {
                    if (this.appearance == null)
                    {
                        this.appearance = new AppearanceHolder();
                        this.appearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (this.CalendarLook != null)
                        this.appearance.Collection = this.CalendarLook.Appearances;
                    this.appearance.Appearance = value;
                    this.NotifyPropChange(PropertyIds.Appearance);
                }
            }
        }
        /// <summary>
        /// Returns true if the <see cref="Appearance"/> is set.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasAppearance { get { return this.appearance != null && this.appearance.HasAppearance; } }
        /// <summary>
        /// Needs both checks: a holder can exist with an appearance whose settings are all
        /// defaults, and that is not written out.
        /// </summary>
        protected bool ShouldSerializeAppearance() { return this.HasAppearance && this.appearance.ShouldSerialize(); }
        /// <summary>
        /// Resets the <see cref="Appearance"/>.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAppearance() { if (this.HasAppearance) { this.appearance.Reset(); this.NotifyPropChange(PropertyIds.Appearance); } }
		/// <summary>
		/// The appearance object whose setting are used to draw the day element/>.
		/// </summary>
        [LocalizedDescription("LD_WeekLook_P_DayAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase DayAppearance
		{
			// Same lazy creation and owner binding as Appearance, for the day area.
			get
			{
				if (this.dayAppearance == null)
				{
					this.dayAppearance = new AppearanceHolder();
					this.dayAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}
            	
				if (this.CalendarLook != null)
					this.dayAppearance.Collection = this.CalendarLook.Appearances;
            	
				return this.dayAppearance.Appearance;
			}
			set
			{
				// Same rule as the Appearance setter: always applies when nothing is held,
				// otherwise only on a different value.
				if ( this.dayAppearance == null || 
					!this.dayAppearance.HasAppearance ||
					value != this.dayAppearance.Appearance )
				{
					if ( this.dayAppearance == null )
					{
						this.dayAppearance = new AppearanceHolder();
						this.dayAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if (this.CalendarLook != null)
						this.dayAppearance.Collection = this.CalendarLook.Appearances;
					this.dayAppearance.Appearance = value;
					this.NotifyPropChange(PropertyIds.DayAppearance);
				}
			}
		}
		/// <summary>
		/// Returns true if the <see cref="DayAppearance"/> is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasDayAppearance { get { return (this.dayAppearance != null) && this.dayAppearance.HasAppearance; } }
		protected bool ShouldSerializeDayAppearance() { return this.HasDayAppearance && this.dayAppearance.ShouldSerialize(); }
		/// <summary>
		/// Resets the <see cref="DayAppearance"/>.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDayAppearance() { if (this.HasDayAppearance) { this.dayAppearance.Reset(); this.NotifyPropChange(PropertyIds.DayAppearance); } }

		/// <summary>
		/// The appearance object whose settings are used to draw the header element />.
		/// </summary>
        [LocalizedDescription("LD_WeekLook_P_HeaderAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase HeaderAppearance
		{
            // Same lazy creation and owner binding as Appearance, for the header area.
            get
            {
                if (this.headerAppearance == null)
                {
                    this.headerAppearance = new AppearanceHolder();
                    this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                if (this.CalendarLook != null)
                    this.headerAppearance.Collection = this.CalendarLook.Appearances;

                return this.headerAppearance.Appearance;
            }
            set
            {
                // Same rule as the Appearance setter: always applies when nothing is held,
                // otherwise only on a different value.
                if (this.headerAppearance == null ||
                    !this.headerAppearance.HasAppearance ||
                    value != this.headerAppearance.Appearance)
                {
                    if (this.headerAppearance == null)
                    {
                        this.headerAppearance = new AppearanceHolder();
                        this.headerAppearance.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                    }

                    if (this.CalendarLook != null)
                        this.headerAppearance.Collection = this.CalendarLook.Appearances;
                    this.headerAppearance.Appearance = value;
                    this.NotifyPropChange(PropertyIds.HeaderAppearance);
                }
            }
		}
		/// <summary>
        /// Returns true if the <see cref="HeaderAppearance"/> is set.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
        public bool HasHeaderAppearance { get { return (this.headerAppearance != null) && this.headerAppearance.HasAppearance; } }
        protected bool ShouldSerializeHeaderAppearance() { return this.HasHeaderAppearance && this.headerAppearance.ShouldSerialize(); }
        /// <summary>
        /// Resets the <see cref="HeaderAppearance"/>.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetHeaderAppearance() { if (this.HasHeaderAppearance) { this.headerAppearance.Reset(); this.NotifyPropChange(PropertyIds.HeaderAppearance); } }

		/// <summary>
		/// Returns the index of the WeekBox represented by this <see cref="WeekLook"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_WeekLook_P_WeekNumber")]
		public int WeekNumber { get { return this.weekNumber; } }
		
		#endregion // Public Properties

		#region Misc Methods
		/// <summary>
		/// Resets all properties on the <see cref="WeekLook"/> object to their default values.
		/// </summary>
		public void Reset() 
		{
			// Each reset only notifies when its appearance was set, so resetting a default look
			// raises no appearance change notifications.
			this.ResetTag();
			this.ResetDayAppearance();
			this.ResetHeaderAppearance();
			this.ResetAppearance();
		}
		
		/// <summary>
		/// Returns a flag indicating whether any WeekLook properties require serialization.
		/// </summary>
		/// <returns><b>true</b> if any properties are not set to their default values, otherwise <b>false</b>.</returns>
		public bool ShouldSerialize() 
		{
			// The week number is left out on purpose: it is fixed per position, so a look with
			// only defaults is skipped entirely.
			return	this.ShouldSerializeTag() ||
                this.ShouldSerializeDayAppearance() ||
                this.ShouldSerializeHeaderAppearance() ||
                this.ShouldSerializeAppearance();
		}
		
		/// <summary>
		/// Routes a change inside one of the holders' appearances to the property that owns it, so
		/// listeners learn which area changed; changes from any other source are dropped.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
            if (this.HasDayAppearance && propChange.Source == this.dayAppearance.RootAppearance)
				this.NotifyPropChange(PropertyIds.DayAppearance, propChange);
            else if (this.HasHeaderAppearance && propChange.Source == this.headerAppearance.RootAppearance)
				this.NotifyPropChange(PropertyIds.HeaderAppearance, propChange);
            else if (this.HasAppearance && propChange.Source == this.appearance.RootAppearance)
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
		}
				
		/// <summary>
		/// String representation of a WeekLook.
		/// </summary>
		/// <returns>String representation of a WeekLook.</returns>
		public override string ToString() 
		{
			// Pads to width two so the labels line up in designer lists, for example week 7 gives
			// "WeekLook[ 7]".
			return "WeekLook[" + this.weekNumber.ToString().PadLeft(2) + "]";
		}
		#endregion // Misc Methods

		#region WeekLookTypeConverter

		/// <summary>
		/// Specialized type converter for WeekLooks. This provides specialized conversion to serializeable types.
		/// </summary>
		public sealed class WeekLookTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// CanConvertTo override.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/> instance.</param>
			/// <param name="destinationType">Destination <see cref="Type"/> instance.</param>
			/// <returns>true if this instance can be converted to the <see cref="Type"/> specified in destinationType.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
				// Offering InstanceDescriptor lets the designer write "new WeekLook(n)" into
				// generated setup code.
				if (destinationType == typeof(InstanceDescriptor)) 
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// ConvertTo override.
			/// </summary>
			/// <param name="context"><see cref="ITypeDescriptorContext"/> instance.</param>
			/// <param name="culture">Provides culturally specific information.</param>
			/// <param name="value"><see cref="WeekLook"/> instance.</param>
			/// <param name="destinationType">Destination <see cref="Type"/> instance.</param>
			/// <returns>Instance of converted WeekLook.</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				// Checked before the type test, as the base converter also rejects a null
				// destination type.
				if (destinationType == null) 
					throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

				if (destinationType == typeof(InstanceDescriptor) && value is WeekLook) 
				{
					WeekLook wl = (WeekLook)value;

					// Try to return an InstanceDescriptor if we can. If not, we will jump out to our base.
					//
					ConstructorInfo ci = typeof(WeekLook).GetConstructor(new Type[] { typeof(int) });

					// Only the week number goes into the constructor call; appearances and tag are
					// written by the designer as separate property assignments.
					if (ci != null)
						return new InstanceDescriptor(ci, new object[] { wl.weekNumber }, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // WeekLookTypeConverter
    }

    #endregion // WeekLook

}
