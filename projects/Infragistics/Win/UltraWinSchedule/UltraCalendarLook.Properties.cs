using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;

using Infragistics.Shared;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Manages the look settings for the calendar surfaces (views, toolbars, etc)
	/// </summary>
	/// <remarks>
	/// <para class="body">The UltraCalendarLook is a component used to control the look of portions of the UltraCalendar and UltraScheduler controls.  </para>
	/// <para class="body">An UltraCalendarLook can be associated with multiple UltraCalendar or UltraScheduler instances and the more instances will copy the look of the one UltraCalendarLook.</para>
	/// </remarks>
	/// <seealso cref="CalendarStyle"/>
	/// <seealso cref="DayOfMonthLookParent"/>
	/// <seealso cref="YearLook"/>
	/// <seealso cref="MonthOfYearLookParent"/>
	/// <seealso cref="MonthsOfYearLookCollection"/>
	/// <seealso cref="WeekOfYearLookParent"/>
	/// <seealso cref="WeeksOfYearLookCollection"/>
	/// <seealso cref="DayLook"/>
	/// <seealso cref="DayOfMonthLook"/>
	/// <seealso cref="DayOfWeekLook"/>
	/// <seealso cref="DayOfYearLook"/>
	/// <seealso cref="DaysOfWeekLookCollection"/>
	/// <seealso cref="DaysOfMonthLookCollection"/>
	/// <seealso cref="DaysOfYearLookCollection"/>
	/// <seealso cref="UltraCalendarInfo.LookChanged"/>
	/// <seealso cref="UltraCalendarInfo.LookCompatibilityModeStandardApplied"/>
	/// <seealso cref="UltraCalendarInfo.LookCompatibilityModeSidebarApplied"/>
	/// <seealso cref="UltraCalendarInfo.LookCompatibilityModeTreePanelApplied"/>
	public partial class UltraCalendarLook : System.ComponentModel.Component, IUltraLicensedComponent,
		System.Configuration.IPersistComponentSettings 
	{

		#region Appearances related

		#region SelectedDayAppearance

		/// <summary>
		/// Indicates if the SelectedDayAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasSelectedDayAppearance
		{
			get
			{
				// Reports whether an appearance is held for this slot, as opposed to
				// ShouldSerialize, which decides whether it gets written.
				return this.HasAppearance( CalendarLookAppearanceIndex.SelectedDay );
			}
		}

		/// <summary>
		/// ShouldSerialize method for SelectedDayAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedDayAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedDay );
		}

		/// <summary>
		/// Resets the SelectedDayAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedDayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.SelectedDay );
		}

		#endregion 

		#region SelectedHolidayAppearance

		/// <summary>
		/// Appearance that applies to selected holidays.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_SelectedHolidayAppearance")]
		public AppearanceBase SelectedHolidayAppearance
		{
			get
			{
				// Access to the slot goes through the shared index-based helpers. Each Appearance
				// property below differs only in its CalendarLookAppearanceIndex.
				return this.GetAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
			}

			set
			{
				// The shared helper handles storing the value for this slot.
				this.SetAppearance( CalendarLookAppearanceIndex.SelectedHoliday, value );
			}
		}

		/// <summary>
		/// Indicates if the SelectedHolidayAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasSelectedHolidayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
			}
		}

		/// <summary>
		/// ShouldSerialize method for SelectedHolidayAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedHolidayAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
		}

		/// <summary>
		/// Resets the SelectedHolidayAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedHolidayAppearance( )
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.SelectedHoliday );
		}

		#endregion 

		#region SelectedNoteAppearance

		/// <summary>
		/// Appearance that applies to selected notes.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_SelectedNoteAppearance")]
		public AppearanceBase SelectedNoteAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.SelectedNote );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.SelectedNote, value );
			}
		}

		/// <summary>
		/// Indicates if the SelectedNoteAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasSelectedNoteAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.SelectedNote );
			}
		}

		/// <summary>
		/// ShouldSerialize method for SelectedNoteAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeSelectedNoteAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.SelectedNote );
		}

		/// <summary>
		/// Resets the SelectedNoteAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSelectedNoteAppearance( )
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.SelectedNote );
		}

		#endregion 

		#region TodayAppearance

		/// <summary>
		/// Appearance that applies to today's date
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_TodayAppearance")]
		public AppearanceBase TodayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Today );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.Today, value );
			}
		}

		/// <summary>
		/// Indicates if the TodayAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasTodayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Today );
			}
		}

		/// <summary>
		/// ShouldSerialize method for TodayAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTodayAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Today );
		}

		/// <summary>
		/// Resets the TodayAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTodayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Today );
		}

		#endregion 

		#region TrailingDayAppearance

		/// <summary>
		/// Appearance that applies to trailing days. In a calendar, a trailing day is a date belonging to a month that is not being viewed directly in that day unit.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_TrailingDayAppearance")]
		public AppearanceBase TrailingDayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.TrailingDay );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.TrailingDay, value );
			}
		}

		/// <summary>
		/// Indicates if the TrailingDayAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasTrailingDayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.TrailingDay );
			}
		}

		/// <summary>
		/// ShouldSerialize method for TrailingDayAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTrailingDayAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.TrailingDay );
		}

		/// <summary>
		/// Resets the TrailingDayAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTrailingDayAppearance( )
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.TrailingDay );
		}

		#endregion 

		#region Tag

		/// <summary>
		/// Object used to store custom data with the calendar look.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraCalendarLook_P_Tag")]
		[TypeConverter(typeof(StringConverter))]
		public object Tag
		{
			get
			{
				return this.tagValue;
			}

			set
			{
				// object != compares references. A boxed value equal to the current one still
				// counts as a change and fires a notification.
				if ( value != this.tagValue )
				{
					this.tagValue = value;

					// Linked controls are told that the Tag changed. No sub-object is involved, so
					// null is passed.
					this.FireCalendarLookChangedHelper( null, PropertyIds.Tag );
				}
			}
		}

		/// <summary>
		/// ShouldSerialize method for Tag property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTag()
		{
			// Only values the shared serializer can handle are written. Anything else is left out
			// of designer code rather than failing.
			return Infragistics.Shared.Serialization.Utils.IsSafelySerializable( this.Tag );
		}

		/// <summary>
		/// Resets the Tag property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTag()
		{
			// Goes through the setter so linked controls are notified when a non-null tag is
			// cleared.
			this.Tag = null;
		}

		#endregion 

		#region WeekAppearance

		/// <summary>
		/// Appearance that applies to a calendar week.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_WeekAppearance")]
		public AppearanceBase WeekAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.Week );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.Week, value );
			}
		}

		/// <summary>
		/// Indicates if the WeekAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasWeekAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.Week );
			}
		}

		/// <summary>
		/// ShouldSerialize method for WeekAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWeekAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.Week );
		}

		/// <summary>
		/// Resets the WeekAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.Week );
		}

		#endregion 

		#region WeekHeaderAppearance

		/// <summary>
		/// Appearance for week header. Used when displaying calendar by weeks.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_WeekHeaderAppearance")]
		public AppearanceBase WeekHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.WeekHeader );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.WeekHeader, value );
			}
		}

		/// <summary>
		/// Indicates if the WeekHeaderAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasWeekHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.WeekHeader );
			}
		}

		/// <summary>
		/// ShouldSerialize method for WeekHeaderAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeWeekHeaderAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.WeekHeader );
		}

		/// <summary>
		/// Resets the WeekHeaderAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeekHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.WeekHeader );
		}

		#endregion 

		#region MonthDayAppearance

		/// <summary>
		/// Appearance for (portion of) day. Affected by Month property
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_MonthDayAppearance")]
		public AppearanceBase MonthDayAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.MonthDay );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.MonthDay, value );
			}
		}

		/// <summary>
		/// Indicates if the MonthDayAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasMonthDayAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.MonthDay );
			}
		}

		/// <summary>
		/// ShouldSerialize method for MonthDayAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeMonthDayAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.MonthDay );
		}

		/// <summary>
		/// Resets the MonthDayAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMonthDayAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.MonthDay );
		}

		#endregion 

		#region TodayHeaderAppearance

		/// <summary>
		/// Appearance for today header.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_TodayHeaderAppearance")]
		public AppearanceBase TodayHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.TodayHeader );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.TodayHeader, value );
			}
		}

		/// <summary>
		/// Indicates if the TodayHeaderAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasTodayHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.TodayHeader );
			}
		}

		/// <summary>
		/// ShouldSerialize method for TodayHeaderAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeTodayHeaderAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.TodayHeader );
		}

		/// <summary>
		/// Resets the TodayHeaderAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTodayHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.TodayHeader );
		}

		#endregion 

		#region OwnerHeaderAppearance

		/// <summary>
		/// Appearance for owner header.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_OwnerHeaderAppearance")]
		public AppearanceBase OwnerHeaderAppearance
		{
			get
			{
				return this.GetAppearance( CalendarLookAppearanceIndex.OwnerHeader );
			}

			set
			{
				this.SetAppearance( CalendarLookAppearanceIndex.OwnerHeader, value );
			}
		}

		/// <summary>
		/// Indicates if the OwnerHeaderAppearance property is set
		/// </summary>
		[  DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false)
		]
		public bool HasOwnerHeaderAppearance
		{
			get
			{
				return this.HasAppearance( CalendarLookAppearanceIndex.OwnerHeader );
			}
		}

		/// <summary>
		/// ShouldSerialize method for OwnerHeaderAppearance property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeOwnerHeaderAppearance()
		{
			return this.ShouldSerializeAppearance( CalendarLookAppearanceIndex.OwnerHeader );
		}

		/// <summary>
		/// Resets the OwnerHeaderAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOwnerHeaderAppearance()
		{
			this.ResetAppearance( CalendarLookAppearanceIndex.OwnerHeader );
		}

		#endregion 
	
		#endregion // Appearances related

		#region Non-Browsable Properties: EventManager, DaysOfWeekLook, DaysOfMonthLook, DaysOfYearLook, MonthsOfYearLook, CalendarLookStreamer, YearLook


		/// <summary>
		/// Event manager for the events of the calendar look
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public CalendarLookEventManager EventManager
		{
			get
			{
				// Created on first use. One manager serves this look for its lifetime.
				if (this.eventManager == null)
					this.eventManager = new CalendarLookEventManager( this );

				return this.eventManager;
			}
		}

		#region DaysOfWeekLook

		/// <summary>
		/// Collection of DaysOfWeekLook. DaysOfWeekLook can be used to override the look of each individual day of week. For example to change the background color of Sunday.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarLook_P_DaysOfWeekLook")]
		public DaysOfWeekLookCollection DaysOfWeekLook
		{
			// Created on first access and hooked so that edits to any item raise a change on this
			// look.
			get 
			{
				if (this.daysOfWeekLook == null)
				{
					this.daysOfWeekLook = new DaysOfWeekLookCollection( this );
					this.daysOfWeekLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfWeekLook;
			}
		}

		/// <summary>
		/// ShouldSerialize method for the DaysOfWeekLook property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDaysOfWeekLook( )
		{
			// Tests the field so that serialization checks never create an empty collection.
			return null != this.daysOfWeekLook &&
				this.daysOfWeekLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the existing items of the DaysOfWeekLook back to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfWeekLook() 
		{
			// Only existing items are reset. If the collection was never created, there is nothing
			// to reset and no change is fired.
			if ( null != this.daysOfWeekLook )
			{
				this.daysOfWeekLook.ResetExistingItems();

				this.FireCalendarLookChangedHelper( null, PropertyIds.DaysOfWeekLook );
			}
		}

		#endregion // DaysOfWeekLook

		#region DaysOfMonthLook

		/// <summary>
		/// Collection of DaysOfMonthLook. DaysOfMonthLook can be used to override the look of each individual day of a month. For example to change the font of 10th day of each month.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarLook_P_DaysOfMonthLook")]
		public DaysOfMonthLookCollection DaysOfMonthLook
		{
			// Created lazily and hooked, as DaysOfWeekLook is.
			get 
			{
				if (this.daysOfMonthLook == null)
				{
					this.daysOfMonthLook = new DaysOfMonthLookCollection( this );
					this.daysOfMonthLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfMonthLook;
			}
		}

		/// <summary>
		/// ShouldSerialize method for the DaysOfMonthLook property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDaysOfMonthLook( )
		{
			// Field check avoids creating the collection just to test it.
			return null != this.daysOfMonthLook &&
				this.daysOfMonthLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the existing items of the DaysOfMonthLook back to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfMonthLook() 
		{
			// No collection means no reset and no change notification.
			if ( null != this.daysOfMonthLook )
			{
				this.daysOfMonthLook.ResetExistingItems();

				this.FireCalendarLookChangedHelper( null, PropertyIds.DaysOfMonthLook );
			}
		}

		#endregion // DaysOfMonthLook

		#region DaysOfYearLook

		/// <summary>
		/// Collection of DaysOfYearLook. DaysOfYearLook can be used to override the look of each individual day of each year. For example to change the font of Nov (11th month) 1st (30th day) 2001.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarLook_P_DaysOfYearLook")]
		public DaysOfYearLookCollection DaysOfYearLook
		{
			// Created lazily and hooked, as DaysOfWeekLook is.
			get 
			{
				if (this.daysOfYearLook == null)
				{
					this.daysOfYearLook = new DaysOfYearLookCollection( this );
					this.daysOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.daysOfYearLook;
			}
		}

		/// <summary>
		/// ShouldSerialize method for the DaysOfYearLook property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDaysOfYearLook( )
		{
			// Field check avoids creating the collection just to test it.
			return null != this.daysOfYearLook &&
				this.daysOfYearLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the existing items of the DaysOfYearLook back to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDaysOfYearLook() 
		{
			// No collection means no reset and no change notification.
			if ( null != this.daysOfYearLook )
			{
				this.daysOfYearLook.ResetExistingItems();

				this.FireCalendarLookChangedHelper( null, PropertyIds.DaysOfYearLook );
			}
		}

		#endregion // DaysOfYearLook

		#region WeeksOfYearLook

		/// <summary>
		/// Collection of WeeksOfYearLook. WeeksOfYearLook can be used to override the look of each individual week of each year. For example to change the font of 50th week of 2001 or to change the font of 50th week of all the years.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarLook_P_WeeksOfYearLook")]
		public WeeksOfYearLookCollection WeeksOfYearLook
		{
			// Created lazily and hooked, as DaysOfWeekLook is.
			get 
			{
				if (this.weeksOfYearLook == null)
				{
					this.weeksOfYearLook = new WeeksOfYearLookCollection( this );
					this.weeksOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.weeksOfYearLook;
			}
		}

		/// <summary>
		/// ShouldSerialize method for the WeeksOfYearLook property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWeeksOfYearLook( )
		{
			// Field check avoids creating the collection just to test it.
			return null != this.weeksOfYearLook &&
				this.weeksOfYearLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the existing items of the WeeksOfYearLook back to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetWeeksOfYearLook() 
		{
			// No collection means no reset and no change notification.
			if ( null != this.weeksOfYearLook )
			{
				this.weeksOfYearLook.ResetExistingItems();

				this.FireCalendarLookChangedHelper( null, PropertyIds.WeeksOfYearLook );
			}
		}

		#endregion // WeeksOfYearLook

		#region MonthsOfYearLook

		/// <summary>
		/// Collection of MonthsOfYearLook. MonthsOfYearLook can be used to override the look of each individual month of each year. For example to change the font of 12 (December) 2001 or to change the font of 12th month of all the years.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_UltraCalendarLook_P_MonthsOfYearLook")]
		public MonthsOfYearLookCollection MonthsOfYearLook
		{
			// Created lazily and hooked, as DaysOfWeekLook is.
			get 
			{
				if (this.monthsOfYearLook == null)
				{
					this.monthsOfYearLook = new MonthsOfYearLookCollection( this );
					this.monthsOfYearLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.monthsOfYearLook;
			}
		}

		/// <summary>
		/// ShouldSerialize method for the MonthsOfYearLook property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMonthsOfYearLook( )
		{
			// Field check avoids creating the collection just to test it.
			return null != this.monthsOfYearLook &&
				this.monthsOfYearLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the existing items of the MonthsOfYearLook back to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMonthsOfYearLook() 
		{
			// No collection means no reset and no change notification.
			if ( null != this.monthsOfYearLook )
			{
				this.monthsOfYearLook.ResetExistingItems();

				this.FireCalendarLookChangedHelper( null, PropertyIds.MonthsOfYearLook );
			}
		}

		#endregion // MonthsOfYearLook

		#region CalendarLookStreamer

		/// <summary>
		/// Streamer used to serialize and deserialize the year looks of the calendar look.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public CalendarLookStreamer CalendarLookStreamer
		{
			// A new streamer is built on every read, so it reflects the current year looks and
			// holds no state between reads.
			get 
			{
				CalendarLookStreamer calendarLookStreamer = new CalendarLookStreamer( this );

				return calendarLookStreamer;
			}

			// Deserialization entry point for year looks. Existing years are reset and the hash is
			// emptied before the new ones are added, so years absent from the stream don't keep
			// stale settings. A null value, or one with no deserialized years, therefore leaves no
			// year looks at all.
			set 
			{ 
				// Call Reset on any existing years.
				//
				this.ResetYears( );

				// Clear the calendar look hash in case not all the years were
				// specified. We don't want to lose any look set on the year.
				this.YearLookHash.Clear( );

				// Sets the reference of the shared yearLook property to the cloned yearLooks 
				//
				if ( null == value || null == value.DeserializedYearLooks )
					return;

				// Keys are the year as a string. Two deserialized looks for the same year would
				// collide on one key.
				for( int i = 0; i <= value.DeserializedYearLooks.GetUpperBound( 0 ); i++ )
				{
					this.yearLookHash.Add( value.DeserializedYearLooks[i].Year.ToString(), value.DeserializedYearLooks[i] );

					// Each deserialized look is bound to this look and hooked for change
					// notifications. Without this, edits to it would not reach linked controls.
					value.DeserializedYearLooks[i].InitCalendarLook( this );

					// Attach the event listner for SubObject Property changed
					//
					value.DeserializedYearLooks[i].SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

			}
		}

		/// <summary>
		/// ShouldSerialize method for the CalendarLookStreamer property
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCalendarLookStreamer( )
		{
			// Serialize only if at least one year look has something to save. An empty hash yields
			// false.
			YearLook yearLook = null;

			// loop through the year look hash and check if yearlook should be serialized
			//
			foreach ( DictionaryEntry de in this.YearLookHash )
			{
				yearLook = de.Value as YearLook;

				if ( null != yearLook && yearLook.ShouldSerialize( ) )
					return true;
			}

			return false;
		}

		#endregion // CalendarLookStreamer

		#region YearLook

		/// <summary>
		/// Resets all the Years
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetYears( )
		{
			// Nothing has been created yet, so there is nothing to reset and no change is raised.
			if ( null == this.yearLookHash )
				return;
			
			YearLook yearLook = null;

			// loop through the yearlook collection
			// set each yearlook back to it's default value
			//
			foreach ( DictionaryEntry de in this.yearLookHash )
			{
				yearLook = de.Value as YearLook;

				if ( null != yearLook )
				{
					// Unhooked before Reset so each year's reset doesn't raise its own change. A
					// single YearLook change is fired below instead.
					yearLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					yearLook.Reset( );
				}
			}

			// Dropped rather than cleared. The year looks are no longer listened to, so keeping
			// them would leave detached entries.
			this.yearLookHash = null;

			this.FireCalendarLookChangedHelper( null, PropertyIds.YearLook );
		}

		#endregion // YearLook

		#endregion Non-Browsable Properties: EventManager, DaysOfWeekLook, DaysOfMonthLook, DaysOfYearLook, MonthsOfYearLook, CalendarLookStreamer, YearLook

		#region Own Properties: ScrollBarLook, ViewStyle

		#region ScrollBarLook

		/// <summary>
		/// ScrollBar look settings profiles
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_ScrollBarLook")]
		[LocalizedCategory("LC_Behavior")]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get 
			{
				// There is always the default instance even if the appearance
				// holder does not have an instance.
				//
				if ( null == this.scrollbarLook || this.scrollbarLook.Disposed )
				{
					// The default instance shares this look's Appearances, so its appearances
					// resolve from the same store.
					this.scrollbarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook( this.Appearances );					
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// Linked controls learn that a new scrollbar look now exists.
					this.FireCalendarLookChangedHelper( null, PropertyIds.ScrollBarLook );
				}

				return this.scrollbarLook;
			}
			set
			{
				// Assigning the same instance does nothing, and in particular does not subscribe
				// the handler twice.
				if ( this.scrollbarLook == value )
					return;

				// The outgoing instance is unhooked first so its later edits no longer raise
				// changes on this look.
				if ( null != this.scrollbarLook )
					this.scrollbarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollbarLook = value;

				// Null is accepted. The next get then creates a fresh default instance.
				if ( null != this.scrollbarLook )
				{
					this.scrollbarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					// A supplied instance is bound to this look's Appearances, as the default one
					// is at creation.
					this.scrollbarLook.InitializeAppearances( this.Appearances );
				}

				// Raised even when null is assigned, so controls drop the previous scrollbar look.
				this.FireCalendarLookChangedHelper( null, PropertyIds.ScrollBarLook );
			}
		}

		/// <summary>
		/// ShouldSerialize method for ScrollBarLook property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeScrollBarLook()
		{
			// Checks the field, not the property, so serialization checks never create a scrollbar
			// look.
			return null != this.scrollbarLook && this.scrollbarLook.ShouldSerialize();
		}

		/// <summary>
		/// Resets the ScrollBarLook property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetScrollBarLook() 
		{
			// Resets only an existing instance. Nothing is created just to be reset.
			if ( null != this.scrollbarLook )
				this.scrollbarLook.Reset( );
		}
		#endregion

		#region ViewStyle

		/// <summary>
		/// Determines the view style of the calendar.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[LocalizedDescription("LD_UltraCalendarLook_P_ViewStyle")]
		[LocalizedCategory("LC_Appearance")]
		public ViewStyle ViewStyle
		{
			get { return this.viewStyle; }
			set
			{
				// A change is raised only when the value actually differs.
				if ( value != this.viewStyle )
				{
					this.viewStyle = value;

					this.FireCalendarLookChangedHelper( null, PropertyIds.ViewStyle );
				}
			}
		}

		/// <summary>
		/// Determines whether to serialize ViewStyle property
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeViewStyle( )
		{
			// Default is the unset state, so only an explicit style is written.
			return ViewStyle.Default != ViewStyle;
		}

		/// <summary>
		/// Resets ViewStyle property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetViewStyle( )
		{
			// Goes through the setter so linked controls are notified if the value changes.
			this.ViewStyle = UltraWinSchedule.ViewStyle.Default;
		}

		internal ViewStyle GetResolvedViewStyle( UltraScheduleControlBase control )
		{
            // A null control is passed on as a null role, which resolves to this look's own ViewStyle or Standard.
            UltraScheduleControlRoleBase presentation = null != control ? control.ScheduleControlRole : null;
            
			return this.GetResolvedViewStyle( presentation );
		}

		/// <summary>
		/// Resolves the effective view style from the application style and this look's own
		/// ViewStyle, following the role's resolution order: style first, then this look's setting,
		/// then style again. The result is never Default. It falls back to Standard when nothing
		/// along the chain gives a specific value.
		/// </summary>
		internal ViewStyle GetResolvedViewStyle( UltraScheduleControlRoleBase componentRole )
		{
            // With no role there is no resolution order to apply, so only the look's own ViewStyle
            // is consulted.
            if ( null == componentRole )
                return ViewStyle.Default == this.ViewStyle ? ViewStyle.Standard : this.ViewStyle;
            
            Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = componentRole.GetResolutionOrderInfo( );
            
            bool useStyleBefore = orderInfo.UseStyleBefore;
			bool useControlInfo = orderInfo.UseControlInfo;
			bool useStyleAfter  = orderInfo.UseStyleAfter;
			
            Infragistics.Win.AppStyling.ViewStyle styleViewStyle = componentRole.ViewStyle;

			// Maps the app-styling enum onto this library's ViewStyle. Any value not listed
			// becomes Standard rather than Default. If the style is consulted first, such a value
			// therefore stops resolution before the look's own ViewStyle is checked.
			ViewStyle ss = ViewStyle.Default;
			switch ( styleViewStyle )
			{
                case Infragistics.Win.AppStyling.ViewStyle.Default:
					ss = ViewStyle.Default;
					break;
                case Infragistics.Win.AppStyling.ViewStyle.Office2003:
					ss = ViewStyle.Office2003;
					break;
                case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
					ss = ViewStyle.VisualStudio2005;
					break;
                case Infragistics.Win.AppStyling.ViewStyle.Office2007:
					ss = ViewStyle.Office2007;
					break;
                default:
					ss = ViewStyle.Standard;
					break;
			}

			ViewStyle controlViewStyle = this.ViewStyle;

			ViewStyle viewStyle = ViewStyle.Default;

			// Only a Default result lets a later source be consulted, so each step below
			// overwrites nothing already resolved. Example: UseStyleBefore false, UseControlInfo
			// true, this.ViewStyle Default, UseStyleAfter true, style Office2007 gives Office2007.
			// With UseStyleBefore true and the same style, this.ViewStyle is ignored.
			if ( useStyleBefore )
				viewStyle = ss;

			if ( ViewStyle.Default == viewStyle )
			{
				if ( useControlInfo )
					viewStyle = controlViewStyle;
			}

			if ( ViewStyle.Default == viewStyle )
			{
				if ( useStyleAfter )
					viewStyle = ss;
			}

			// All three sources may have been skipped or left Default. Collapse that to Standard
			// so callers never receive Default.
			viewStyle = ViewStyle.Default == viewStyle ? ViewStyle.Standard : viewStyle;

			return viewStyle;
		}

		#endregion

		#region SaveSettings

		#region SaveSettings

		/// <summary>
		/// Determines whether the settings of the component are saved.
		/// </summary>
		[LocalizedCategory("LC_Serialization")]
		[DefaultValue(false)]
		[LocalizedDescription("LD_UltraWinSchedule_P_SaveSettings")]
		public bool SaveSettings
		{
			// Plain storage. Changing it raises no look-changed notification.
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		#endregion

		#region SaveSettingsFormat

		/// <summary>
		/// Determines the format in which the settings are saved.
		/// </summary>
		[DefaultValue(SaveSettingsFormat.Binary)]
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraWinSchedule_P_SaveSettingsFormat")]
		public SaveSettingsFormat SaveSettingsFormat
		{
			// Plain storage. Changing it raises no look-changed notification.
			get { return this.saveSettingsFormat; }
			set { this.saveSettingsFormat = value; }
		}

		#endregion

		#region SaveSettingsInfoCategories

		/// <summary>
		/// Determines which categories of the look are saved with the settings.
		/// </summary>
		[DefaultValue(CalendarLookCategories.All)]
		[Editor(typeof(FlagsEnumUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedCategory("LC_Serialization")]
		[LocalizedDescription("LD_UltraCalendarLook_P_SaveSettingsInfoCategories")]
		public CalendarLookCategories SaveSettingsInfoCategories
		{
			// Flags value. Any combination of categories may be set, and changing it raises no
			// notification.
			get { return this.saveSettingsCatagories; }
			set { this.saveSettingsCatagories = value; }
		}

		#endregion
           
		#endregion SaveSettings


		#endregion Own Properties: ScrollBarLook, ViewStyle

	}
}
