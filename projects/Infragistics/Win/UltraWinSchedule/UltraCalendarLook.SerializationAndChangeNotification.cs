/*
 * Saves and restores an UltraCalendarLook's appearance holders and sub-look objects, and turns
 * their change notifications into one CalendarLookChanged event. SerializationHelper writes a
 * member only when its ShouldSerialize check passes and the caller asked for its
 * CalendarLookCategories bit. DeSerializationHelper installs the matching members of a
 * CalendarLookStreamerAllProps, unhooking each old object from SubObjectPropChangeHandler and
 * hooking the new one. While that swap runs, loadingDeserializedProps makes
 * FireCalendarLookChangedHelper return early. Later, each sub-object change reaches
 * OnSubObjectPropChanged, which marks the component changed in design mode, maps the source object
 * to a PropertyIds value and raises CalendarLookChanged through the EventManager gate.
 */
using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Shared.Serialization;
using System.Globalization;
using System.Configuration;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTabControl;


namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraCalendarLook : Component, IUltraLicensedComponent, IPersistComponentSettings
	{

		#region UltraCalendarLookApplicationSettings

		/// <summary>
		/// An implementation of IUltraApplicationSettingsBase that saves and restores the settings for UltraCalendarLook objects.
		/// </summary>
		[SettingsGroupName( "Infragistics.Win.UltraWinSchedule.UltraCalendarLook" )]
		public class UltraCalendarLookApplicationSettings : UltraApplicationSettingsBase
		{
			/// <summary>
			/// Creates a new instance of the UltraCalendarLookApplicationSettings object.
			/// </summary>
			/// <param name="owner">The IComponent that will use the applications settings.</param>
			/// <param name="settingsKey">A unique string used to identify the settings for that instance of the IComponent.</param>
			public UltraCalendarLookApplicationSettings(IComponent owner, string settingsKey) : 
				base(owner, settingsKey) 
			{}

			/// <summary>
			/// Gets or sets the binary data that represents the settings for this UltraCalendarLook object.
			/// </summary>
			[UserScopedSetting]            
			public byte[] BinaryData
			{
				// The indexer key matches the property name, which is how ApplicationSettingsBase
				// finds the user-scoped setting this property declares; the stored object is cast
				// back to a byte array on read.
				get { return (byte[])(this["BinaryData"]); } 
				set { this["BinaryData"] = value; }
			}

			/// <summary>
			/// Gets or sets the Xml (as string) data that represents the settings for this UltraCalendarLook object.
			/// </summary>
			[UserScopedSetting]
			public string XmlData
			{
				// Same pattern as BinaryData: the key is the property name and the stored value is
				// cast back to a string.
				get { return (string)(this["XmlData"]); } 
				set { this["XmlData"] = value; }
			}
		}
		#endregion //UltraCalendarLookApplicationSettings




	
		
		#region SerializationHelper

		/// <summary>
		/// Writes the data from this UltraCalendarLook to the specified SerializationInfo, including specified categories of data.
		/// </summary>
		/// <param name="info">Specifies the SerializationInfo to which data will be written.</param>
		/// <param name="context">Specifies the StreamingContext</param>
		/// <param name="categories">Specifies categories of data to serialize.</param>
		internal void SerializationHelper(SerializationInfo info, StreamingContext context, CalendarLookCategories categories)
		{
			// A zero mask requests nothing, so nothing is written. Each block below needs both its
			// ShouldSerialize check and its own category bit. For example, a mask of
			// AppearancesCollection | General writes the appearances collection, the Tag, the set
			// appearance holders and the scroll bar look, but none of the day, week, month or year
			// looks.
			if (categories == 0)
				return;

			// Now serialize properties
			//
			if (this.ShouldSerializeAppearances() &&  0 != (categories & CalendarLookCategories.AppearancesCollection) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeAppearances, this.appearances );                    

			// The Years category covers the CalendarLookStreamer, which is read through its
			// property rather than a field.
			if (this.ShouldSerializeCalendarLookStreamer() && 0 != (categories & CalendarLookCategories.Years) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeCalendarLookStreamer, this.CalendarLookStreamer );            


			// Each of the five sub-look objects has its own category bit, so a caller can save
			// just one of them, such as DaysOfWeekLook, without touching the others.
			if (this.ShouldSerializeDaysOfWeekLook() && 0 != (categories & CalendarLookCategories.DaysOfWeekLook) )						
				Utils.SerializeProperty(info, UltraCalendarLook.serializeDaysOfWeekLook, this.daysOfWeekLook );					        
				
			if (this.ShouldSerializeDaysOfMonthLook() && 0 != (categories & CalendarLookCategories.DaysOfMonthLook) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeDaysOfMonthLook, this.daysOfMonthLook );					
				
			if (this.ShouldSerializeDaysOfYearLook() && 0 != (categories & CalendarLookCategories.DaysOfYearLook) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeDaysOfYearLook, this.daysOfYearLook );					
				
			if (this.ShouldSerializeMonthsOfYearLook() && 0 != (categories & CalendarLookCategories.MonthsOfYearLook) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeMonthsOfYearLook, this.monthsOfYearLook ); 
				
			if (this.ShouldSerializeWeeksOfYearLook() && 0 != (categories & CalendarLookCategories.WeeksOfYearLook) )
				Utils.SerializeProperty(info, UltraCalendarLook.serializeWeeksOfYearLook, this.weeksOfYearLook ); 
			
			

			// General groups the Tag, every appearance holder and the scroll bar look; inside it,
			// each item is still skipped when its ShouldSerialize check fails.
			if (0 != (categories & CalendarLookCategories.General))
			{
				// Serialize Tag property.
				//
				if (this.ShouldSerializeTag())
					Utils.SerializeObjectProperty(info, UltraCalendarLook.serializeTag, this.Tag);

				// SerializeHelper the appearanceHolders 
				//
				if (this.ShouldSerializeActiveDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.ActiveDay);

				// Each holder is written under the name taken from AppearanceProps at its index,
				// so the order of these checks does not change the keys; a new holder needs its
				// own check here and an entry in AppearanceProps.
				if (this.ShouldSerializeAllDayEventAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.AllDayEvent);

				if (this.ShouldSerializeAlternateMonthAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.AlternateMonth);

				if (this.ShouldSerializeAlternateMonthDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.AlternateMonthDay);

				if (this.ShouldSerializeAlternateMonthHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.AlternateMonthHeader);

				if (this.ShouldSerializeAppointmentAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Appointment);

				if (this.ShouldSerializeDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Day);

				if (this.ShouldSerializeDayOfWeekHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.DayOfWeekHeader);

				if (this.ShouldSerializeDayWithActivityAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.DayWithActivity);

				if (this.ShouldSerializeHolidayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Holiday);

				if (this.ShouldSerializeMonthAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Month);

				if (this.ShouldSerializeMonthHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.MonthHeader);

				if (this.ShouldSerializeNoteAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Note);

				if (this.ShouldSerializeSelectedAppointmentAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.SelectedAppointment);

				if (this.ShouldSerializeSelectedDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.SelectedDay);

				if (this.ShouldSerializeSelectedHolidayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.SelectedHoliday);

				if (this.ShouldSerializeSelectedNoteAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.SelectedNote);			

				if (this.ShouldSerializeTrailingDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.TrailingDay);

				if (this.ShouldSerializeMonthDayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.MonthDay);

				if (this.ShouldSerializeTodayAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Today);

				if (this.ShouldSerializeWeekAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.Week);

				if (this.ShouldSerializeWeekHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.WeekHeader);

				if (this.ShouldSerializeDayHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.DayHeader);

				if ( ShouldSerializeAlternateMonthDayHeaderAppearance() )
					this.SerializeAppearanceHelper( info, CalendarLookAppearanceIndex.AlternateMonthDayHeader );

				// The scroll bar look is not an appearance holder, so it is written directly under
				// its own key rather than through SerializeAppearanceHelper.
				if (this.ShouldSerializeScrollBarLook ())
					Utils.SerializeProperty(info, UltraCalendarLook.serializeScrollBarLook, this.scrollbarLook );

				if (this.ShouldSerializeTodayHeaderAppearance())
					this.SerializeAppearanceHelper(info, UltraCalendarLook.CalendarLookAppearanceIndex.TodayHeader);


				if ( this.ShouldSerializeOwnerHeaderAppearance() )
					this.SerializeAppearanceHelper( info, UltraCalendarLook.CalendarLookAppearanceIndex.OwnerHeader );

				if ( this.ShouldSerializeDayHeaderHotTrackingAppearance() )
					this.SerializeAppearanceHelper( info, UltraCalendarLook.CalendarLookAppearanceIndex.DayHeaderHotTracking );

				if ( this.ShouldSerializeWeekHeaderHotTrackingAppearance() )
					this.SerializeAppearanceHelper( info, UltraCalendarLook.CalendarLookAppearanceIndex.WeekHeaderHotTracking );
			}
		}


		private void SerializeAppearanceHelper(SerializationInfo info, CalendarLookAppearanceIndex index)
		{
			// The key is the Name of the AppearanceProps entry at position (int)index, so that
			// array must follow the CalendarLookAppearanceIndex values; an index whose value is 0
			// would be written as "ActiveDayAppearance", the first entry. The holder object itself
			// is the value written.
			Utils.SerializeProperty(info, UltraCalendarLook.AppearanceProps[(int)index].Name, this.appearanceHolders[(int)index] );            
		}


		#endregion // SerializationHelper

		#region DeSerializationHelper


		/// <summary>
		/// Copies the members of cls for each requested category onto this look and keeps change
		/// subscriptions in step. The old object is unhooked before its field is replaced and the
		/// new one is hooked afterward, so a discarded object no longer reaches
		/// OnSubObjectPropChanged and the incoming one does. Categories missing from the mask keep
		/// their current objects and subscriptions.
		/// </summary>
		internal void DeSerializationHelper(CalendarLookStreamerAllProps cls, CalendarLookCategories categories)
		{
			// Stays set for the whole swap, so any notification raised by the assignments below
			// stops in FireCalendarLookChangedHelper instead of firing CalendarLookChanged on a
			// half-loaded look.
			this.loadingDeserializedProps = true;

			if (0 != (categories & CalendarLookCategories.AppearancesCollection))
			{
				// The handler is removed before the field is overwritten, because afterward the
				// old collection can no longer be reached to unhook it.
				if (null != this.appearances)
					this.appearances.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.appearances = cls.appearances;

				// The test is on cls.appearances, which is now also this.appearances, so a null
				// incoming collection leaves the field null and unhooked.
				if (null != cls.appearances)
					this.appearances.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}



			if (0 != (categories & CalendarLookCategories.General))
			{
				if (this.appearanceHolders != null)
				{
					// GetUpperBound(0) is the last valid index, which is why the loop uses <=
					// rather than <.
					for (int i = 0; i <= this.appearanceHolders.GetUpperBound(0); i++)
					{
						if (null != this.appearanceHolders[i])
							this.appearanceHolders[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					}
				}

				// A null incoming array clears the holders entirely; otherwise each slot is copied
				// across by index.
				if (cls.appearanceHolders == null)
				{
					this.appearanceHolders = null;
				}
				else
				{
					for (int i = 0; i < this.AppearanceHolders.Length; i++)
					{
						this.appearanceHolders[i] = cls.appearanceHolders[i];
						// Only holders that carry an appearance get a subscription, and it is
						// placed on that Appearance object; an empty slot, or a holder without an
						// appearance, is copied but left unhooked.
						if (null != this.appearanceHolders[i] && this.appearanceHolders[i].HasAppearance)
						{
							this.appearanceHolders[i].Appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
					}
				}
			}       
	

			// The streamer is assigned through its property setter, with no hook or unhook step
			// here.
			if (0 != (categories & CalendarLookCategories.Years))
				this.CalendarLookStreamer = cls.calendarLookStreamer;


			// Each sub-look block runs only when its bit is set; a null incoming look leaves the
			// field null with no handler attached.
			if (0!= (categories & CalendarLookCategories.DaysOfWeekLook ) )
			{
				if (null != this.daysOfWeekLook)
					this.daysOfWeekLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				// InitCalendarLook hands this look to the incoming object before its handler is
				// attached; the month, year, week and month-of-year blocks below repeat the same
				// steps.
				this.daysOfWeekLook = cls.daysOfWeekLook;
				if ( null != cls.daysOfWeekLook )
				{
					this.daysOfWeekLook.InitCalendarLook(this);
					this.daysOfWeekLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			if (0!= (categories & CalendarLookCategories.DaysOfMonthLook ) )
			{
				if (null != this.daysOfMonthLook)
					this.daysOfMonthLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				this.daysOfMonthLook = cls.daysOfMonthLook;
				if ( null != cls.daysOfMonthLook )
				{
					this.daysOfMonthLook.InitCalendarLook(this);
					this.daysOfMonthLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			
			if (0!= (categories & CalendarLookCategories.DaysOfYearLook ) )
			{
				if (null != this.daysOfYearLook)
					this.daysOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				this.daysOfYearLook = cls.daysOfYearLook;


				if ( null != cls.daysOfYearLook )
				{
					this.daysOfYearLook.InitCalendarLook(this);
					this.daysOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			
			if (0!= (categories & CalendarLookCategories.WeeksOfYearLook ) )
			{
				if (null != this.weeksOfYearLook)
					this.weeksOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				this.weeksOfYearLook = cls.weeksOfYearLook;
				
				if ( null != cls.weeksOfYearLook )
				{
					this.weeksOfYearLook.InitCalendarLook(this);
					this.weeksOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			
			if (0!= (categories & CalendarLookCategories.MonthsOfYearLook ) )
			{
				if (null != this.monthsOfYearLook)
					this.monthsOfYearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;


				this.monthsOfYearLook = cls.monthsOfYearLook;


				if ( null != cls.monthsOfYearLook )
				{
					this.monthsOfYearLook.InitCalendarLook(this);
					this.monthsOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}

			// Tag and ScrollBarLook are set through their property setters after every sub-look is
			// in place, still inside the loading window.
			if (0 != (categories & CalendarLookCategories.General))
			{
				this.Tag = cls.tagValue;

				this.ScrollBarLook = cls.scrollBarLook;
			}

			// Cleared last so that later changes fire CalendarLookChanged normally.
			this.loadingDeserializedProps = false;
		}
		#endregion //DeSerializationHelper
		

		#region SubObjectPropChanged

		/// <summary>
		/// Called when a tracked sub-object property changes.
		/// </summary>
		/// <param name="propChangeInfo">Property change information.</param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Since sub-object property changes do not always result in
			// the setting of a property we need to notify the designer
			// to mark the collection as 'dirty' so the change gets saved.
			//
			if (this.DesignMode)
			{
				// Component.GetService returns null when the component has no site, hence the null
				// test. Passing null for the member and values reports the component as a whole
				// changed, and any exception from the designer is swallowed here.
				try
				{
					IComponentChangeService cs =
						this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;

					if (cs != null)
						cs.OnComponentChanged(this, null, null, null);
				}
				catch (Exception)
				{
				}
			}

			#region Cascade
			// The cascade maps the object that raised the change to the calendar-look property it
			// belongs to; the first match fires and returns, so at most one CalendarLookChanged is
			// raised per notification.
			object sourceObject = propChangeInfo.Source;
            
			// With de null the cascade is skipped, since FireCalendarLookChangedHelper would
			// return without doing anything for every match anyway.
			if (de != null)
			{
				// Appearances in AppearanceHolders
				//
				if (this.HasActiveDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.ActiveDay))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.ActiveDayAppearance);
					return;
				}

				if (this.HasAllDayEventAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.AllDayEvent))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AllDayEventAppearance);
					return;
				}		

				if (this.HasAlternateMonthAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.AlternateMonth))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthAppearance);
					return;
				}

				if (this.HasAlternateMonthDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.AlternateMonthDay))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthDayAppearance);
					return;
				}

				if (this.HasAlternateMonthHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.AlternateMonthHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthHeaderAppearance);
					return;
				}

				// Appearances collection
				if (sourceObject == this.Appearances)
				{
					// Only a change whose source is the collection itself is reported under
					// Appearances.
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.Appearances);
					return;
				}

				if (this.HasAppointmentAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Appointment))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AppointmentAppearance);
					return;
				}

				if (this.HasDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Day))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayAppearance);
					return;
				}

				if (this.HasDayOfWeekHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.DayOfWeekHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayOfWeekHeaderAppearance);
					return;
				}

				if (this.HasDayWithActivityAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.DayWithActivity))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayWithActivityAppearance);
					return;
				}

				if (this.HasHolidayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Holiday))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.HolidayAppearance);
					return;
				}

				if (this.HasMonthAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Month))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthAppearance);
					return;
				}

				if (this.HasMonthHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.MonthHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthHeaderAppearance);
					return;
				}

				if (this.HasNoteAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Note))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.NoteAppearance);
					return;
				}

				if (this.HasSelectedAppointmentAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.SelectedAppointment))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedAppointmentAppearance);
					return;
				}

				if (this.HasSelectedDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.SelectedDay))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedDayAppearance);
					return;
				}

				if (this.HasSelectedHolidayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.SelectedHoliday))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedHolidayAppearance);
					return;
				}

				if (this.HasSelectedNoteAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.SelectedNote))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.SelectedNoteAppearance);
					return;
				}

				if (this.HasTrailingDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.TrailingDay))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TrailingDayAppearance);
					return;
				}

				// Appearances in SubObject Holders
				//
				if (sourceObject == this.weeksOfYearLook)
				{
					// Sub-look objects are matched by reference against the current fields, so
					// they are compared with whatever objects DeSerializationHelper last
					// installed.
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeeksOfYearLook);
					return;
				}

				if (sourceObject == this.monthsOfYearLook)
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthsOfYearLook);
					return;
				}

				if (sourceObject == this.daysOfMonthLook)
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfMonthLook);
					return;
				}

				if (sourceObject == this.daysOfWeekLook)
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfWeekLook);
					return;
				}

				if (sourceObject == this.daysOfYearLook)
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DaysOfYearLook);
					return;
				}

				// This is an exact type match: any YearLook instance that is not one of the
				// objects above is reported as YearLook, while an instance of a type derived from
				// YearLook does not match.
				if (sourceObject.GetType() == typeof(YearLook))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.YearLook);					
					return;
				}


				// Other AppearanceHolders
				//

				if (this.HasMonthDayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.MonthDay))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.MonthDayAppearance);
					return;
				}

				if (this.HasTodayAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Today))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TodayAppearance);
					return;
				}

				if (this.HasTodayHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.TodayHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.TodayHeaderAppearance);
					return;
				}

				if (this.HasWeekAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.Week))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeekAppearance);
					return;
				}

				if (this.HasWeekHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.WeekHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.WeekHeaderAppearance);
					return;
				}

				if (this.HasDayHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.DayHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.DayHeaderAppearance);
					return;
				}

				if (this.HasAlternateMonthDayHeaderAppearance && sourceObject == this.GetRootAppearance(CalendarLookAppearanceIndex.AlternateMonthDayHeader))
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.AlternateMonthDayHeaderAppearance);
					return;
				}

				// The explicit null test keeps a null source from matching a null scrollbarLook
				// field.
				if (null != this.scrollbarLook && sourceObject == this.scrollbarLook)
				{
					this.FireCalendarLookChangedHelper(propChangeInfo, PropertyIds.ScrollBarLook);
					return;
				}

				if ( this.HasOwnerHeaderAppearance && sourceObject == this.GetRootAppearance( CalendarLookAppearanceIndex.OwnerHeader ) )
				{
					this.FireCalendarLookChangedHelper( propChangeInfo, PropertyIds.OwnerHeaderAppearance );
					return;
				}

				if ( this.HasDayHeaderHotTrackingAppearance && sourceObject == this.GetRootAppearance( CalendarLookAppearanceIndex.DayHeaderHotTracking ) )
				{
					this.FireCalendarLookChangedHelper( propChangeInfo, PropertyIds.DayHeaderHotTrackingAppearance );
					return;
				}

				// This is the final check; a source that matches none of them ends the method
				// without any CalendarLookChanged event.
				if ( this.HasWeekHeaderHotTrackingAppearance && sourceObject == this.GetRootAppearance( CalendarLookAppearanceIndex.WeekHeaderHotTracking  ) )
				{
					this.FireCalendarLookChangedHelper( propChangeInfo, PropertyIds.WeekHeaderHotTrackingAppearance );
					return;
				}
			}
			#endregion // Cascade
		}
		#endregion // SubObjectPropChanged

		#region FireCalendarLookChangedHelper

		/// <summary>
		/// Wraps the incoming change in a new PropChangeInfo whose source is this look and whose id
		/// is propertyId, with the original change nested inside. A listener thus sees which
		/// calendar-look property changed and can follow the chain back to the object that started
		/// it.
		/// </summary>
		private void FireCalendarLookChangedHelper(PropChangeInfo propChangeInfo, PropertyIds propertyId)
		{
			// changes made while deserializing don't fire 
			// CalendarLookChanged until we are done because:
			// a) CalendarLookChanged isn't hooked up yet
			// b) If the calendarLook is bound to a control we don't want to force a redraw before the
			//	  control is finished loading
			if (this.loadingDeserializedProps)
				return;

			// Avoid creating event args unless there are listeners.
			//
			if (de == null)
				return;

			PropChangeInfo pci = new PropChangeInfo( this, propertyId, propChangeInfo );
			CalendarLookChangedEventArgs args = new CalendarLookChangedEventArgs( pci );
			// OnCalendarLookChanged repeats the null test on de and applies the EventManager gate,
			// so reaching this call does not guarantee that a handler runs.
			this.OnCalendarLookChanged(args);
		}
		#endregion // FireCalendarLookChangedHelper

		#region OnCalendarLookChanged

		/// <summary>
		/// Invokes all listeners for the CalendarLookChanged event.
		/// </summary>
		/// <param name="e">An instance of CalendarLookChangedEventArgs that contains the event data.</param>
		protected virtual void OnCalendarLookChanged(CalendarLookChangedEventArgs e)
		{
			// Tested again here because this protected virtual method can be called by derived
			// classes, not only through FireCalendarLookChangedHelper.
			if (de == null)
				return;

			// When EventManager refuses the event, nothing is raised and the in-progress count is
			// left untouched.
			if (!EventManager.CanFireEvent(CalendarLookEventIds.CalendarLookChanged))
				return;

			// The in-progress count is raised before the handlers run and lowered in the finally
			// block, so it stays balanced even if a handler throws; the exception itself still
			// reaches the caller.
			EventManager.IncrementInProgress(CalendarLookEventIds.CalendarLookChanged);	

			try
			{
				de(this, e);
			}
			finally
			{
				EventManager.DecrementInProgress(CalendarLookEventIds.CalendarLookChanged);
			}
			

		}

		#endregion OnCalendarLookChanged

		#region Properties

		#region SubObjectPropChangeHandler

		/// <summary>
		/// Gets the SubObjectPropChangeEventHandler instance that should be
		/// used by subobjects of the Calendar.		
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is created on first access and then cached, so every subscribe and
				// unsubscribe in this class uses the same instance, bound to
				// OnSubObjectPropChanged.
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}
		#endregion // SubObjectPropChangeHandler

		#endregion //Properties
		
		#region StripPropFlag

		/// <summary>
		/// Reports whether every bit of propFlag is set in requestedProps and, if so, clears those
		/// bits in place through the ref parameter. With requestedProps holding flags A and B and
		/// propFlag B, it returns true and leaves only A; with propFlag A|C and only A present, it
		/// returns false and changes nothing.
		/// </summary>
		private static bool StripPropFlag(ref AppearancePropFlags requestedProps, AppearancePropFlags propFlag )
		{
			bool hadFlag = (requestedProps & propFlag) == propFlag;
            
			if (hadFlag)
				requestedProps &= ~propFlag;

			return hadFlag;
		} 
		#endregion // StripPropFlag

		#region RestorePropFlag

		/// <summary>
		/// Adds propFlag back into requestedProps only when the appearance has not set that
		/// property, so a flag removed by StripPropFlag is requested again unless this appearance
		/// has set it. OR-ing is idempotent, so a flag that is already present stays as it is.
		/// </summary>
		private static void RestorePropFlag( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags propFlag )
		{
			if ( ! appearance.HasPropertyBeenSet( propFlag ) )
				requestedProps |= propFlag;
		} 
		#endregion // RestorePropFlag




        #region AppearanceProps

        /// <summary>
        /// Pairs the serialized name of an appearance holder with its PropertyIds value; both are
        /// fixed at construction and exposed read-only.
        /// </summary>
        internal class AppearancePropData
        {
            private string name;
            private PropertyIds id;

            internal AppearancePropData(string name, PropertyIds id)
            {
                this.name = name;
                this.id = id;
            }

            internal string Name { get { return this.name; } }
            internal PropertyIds Id { get { return this.id; } }
        }
        /// <summary>
        /// SerializeAppearanceHelper indexes this array by (int)CalendarLookAppearanceIndex, so the
        /// entries must stay in the enum's order. A new holder needs an entry here at its enum
        /// position, as well as its checks in SerializationHelper and OnSubObjectPropChanged.
        /// </summary>
        internal static readonly AppearancePropData[] AppearanceProps = new AppearancePropData[] {
                                                                                                     #region AddRange
                                                                                                     new AppearancePropData("ActiveDayAppearance", PropertyIds.ActiveDayAppearance),
																									 new AppearancePropData("AllDayEventAppearance", PropertyIds.AllDayEventAppearance),
			                                                                                         new AppearancePropData("AlternateMonthAppearance", PropertyIds.AlternateMonthAppearance),
                                                                                                     new AppearancePropData("AlternateMonthDayAppearance", PropertyIds.AlternateMonthDayAppearance),
			                                                                                         new AppearancePropData("AlternateMonthHeaderAppearance", PropertyIds.AlternateMonthHeaderAppearance),
																									 new AppearancePropData("AppointmentAppearance", PropertyIds.AppointmentAppearance),
																									 new AppearancePropData("DayAppearance", PropertyIds.DayAppearance),
																									 new AppearancePropData("DayOfWeekHeaderAppearance", PropertyIds.DayOfWeekHeaderAppearance),
																									 new AppearancePropData("DayWithActivityAppearance", PropertyIds.DayWithActivityAppearance),
																									 new AppearancePropData("HolidayAppearance", PropertyIds.HolidayAppearance),
																									 new AppearancePropData("MonthAppearance", PropertyIds.MonthAppearance),
																									 new AppearancePropData("MonthHeaderAppearance", PropertyIds.MonthHeaderAppearance),
																									 new AppearancePropData("NoteAppearance", PropertyIds.NoteAppearance),
																									 new AppearancePropData("SelectedAppointmentAppearance", PropertyIds.SelectedAppointmentAppearance),
																									 new AppearancePropData("SelectedDayAppearance", PropertyIds.SelectedDayAppearance),
																									 new AppearancePropData("SelectedHolidayAppearance", PropertyIds.SelectedHolidayAppearance),
																									 new AppearancePropData("SelectedNoteAppearance", PropertyIds.SelectedNoteAppearance),
																									 new AppearancePropData("TrailingDayAppearance", PropertyIds.TrailingDayAppearance),
																									 new AppearancePropData("MonthDayAppearance", PropertyIds.MonthDayAppearance),
																									 new AppearancePropData("TodayAppearance", PropertyIds.TodayAppearance),
																									 new AppearancePropData("WeekAppearance", PropertyIds.WeekAppearance),					                                                         
                                                                                                     new AppearancePropData("WeekHeaderAppearance", PropertyIds.WeekHeaderAppearance),					                                                         
                                                                                                     new AppearancePropData("DayHeaderAppearance", PropertyIds.DayHeaderAppearance),
			                                                                                         new AppearancePropData("AlternateMonthDayHeaderAppearance", PropertyIds.AlternateMonthDayHeaderAppearance),
                                                                                                     new AppearancePropData("TodayHeaderAppearance", PropertyIds.TodayHeaderAppearance),
			                                                                                         new AppearancePropData("OwnerHeaderAppearance", PropertyIds.OwnerHeaderAppearance),
			                                                                                         new AppearancePropData("DayHeaderHotTrackingAppearance", PropertyIds.DayHeaderHotTrackingAppearance),
			                                                                                         new AppearancePropData("WeekHeaderHotTrackingAppearance", PropertyIds.WeekHeaderHotTrackingAppearance)

            #endregion // AddRange
		};

        #endregion // AppearanceProps   
        
		#region Office2007ColorSchemeCollection.OnColorSchemeChanged
		/// <summary>
		/// Forwards the color scheme collection's change event; the sender and event arguments are
		/// not used.
		/// </summary>
		private void OnOffice2007ColorSchemeChanged( object sender, System.EventArgs e)
		{
			this.OnOutlook2007ColorSchemeCollectionChange();
		}

		/// <summary>
		/// Builds a change whose source is the color scheme collection, with no nested change, and
		/// sends it through FireCalendarLookChangedHelper, which wraps it once more under this
		/// look. Like every other change, it is dropped while deserialized props are loading or
		/// when de is null.
		/// </summary>
		internal void OnOutlook2007ColorSchemeCollectionChange()
		{
			PropChangeInfo pci = new PropChangeInfo(this.outlook2007ColorSchemeCollection, PropertyIds.Outlook2007ColorSchemes, null);

			FireCalendarLookChangedHelper( pci, PropertyIds.Outlook2007ColorSchemes );
		}
		#endregion //Office2007ColorSchemeCollection.OnColorSchemeChanged
    }
}
