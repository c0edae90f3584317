/*
 * Builds, for each scheduling view, the list of application-styling roles it exposes: a name, a
 * parent role, the allowed states and the supported properties. Every Populate method clears
 * InnerList, then walks all values of one role enum and fills the fields in a switch. The two
 * collections whose switch has a MemberCount case skip that entry; all others add one
 * WinScheduleRoleInfo per value. Parent names link the roles into trees that end at "Base",
 * "ControlArea" or "Button", and some links cross from one collection to another. The
 * schedule-wide collection passes its definitions on through GetCommonRoleDefinitions; the view
 * collections pass theirs through the GetSpecific overrides, and the multi-month one puts its base
 * roles first.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Soap;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinSchedule
{
    #region ScheduleSubObject role info classes

	#region ScheduleControlBase (maps to ScheduleControlBase, ScheduleDayView, ScheduleWeekView and ScheduleMonthView)
	
	/// <summary>
	/// Role list shared by the day, week and month schedule views: days, headers, owners,
	/// activities and more-activity indicators. Unlike the view collections below, it reports its
	/// definitions as common rather than specific.
	/// </summary>
	internal class ScheduleControlBaseRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		/// <summary>
		/// Enum.GetValues returns the members sorted by their underlying values, so InnerList ends
		/// up in enum-value order, not source order.
		/// </summary>
		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( ScheduleControlBaseApplicationStylingRole ) );
			int	  count = keys.Length;

			// Clearing first means a second call rebuilds the list instead of appending
			// duplicates.
			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				// Only the MemberCount case clears this flag, so that value is kept out of the
				// role list.
				bool addRoleInfo = true;
				ScheduleControlBaseApplicationStylingRole key = (ScheduleControlBaseApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				// Defaults for any member the switch does not name, apart from MemberCount: parent
				// "Base", a null state array and Appearance plus FontData.
				string strParentRole = "Base";
				RoleState[] states = null;
				SupportedRoleProperties supportedProperties = SupportedRoleProperties.Appearance | SupportedRoleProperties.FontData;

				switch ( key )
				{
					// Root of the day chain. For example, ScheduleWorkingDay has parent
					// ScheduleDay, which has parent ScheduleDayBase, which has parent "Base".
					case ScheduleControlBaseApplicationStylingRole.ScheduleDayBase:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay, RoleState.Today };
						// Among the day roles, only this base role reports Appearance; the derived
						// day roles below report None.
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDayBase );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay, RoleState.Today };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleWorkingDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDay );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay, RoleState.Today };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleNonWorkingDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDay );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay, RoleState.Today };
						supportedProperties = SupportedRoleProperties.None;
						break;

					// Trailing days hang straight off ScheduleDayBase, beside ScheduleDay, and
					// their state list leaves out Today.
					case ScheduleControlBaseApplicationStylingRole.ScheduleTrailingDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDayBase );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay };
						supportedProperties = SupportedRoleProperties.None;
						break;

					// The current day derives from ScheduleDay, so it sits under the regular day
					// in the tree; its states also leave out Today.
					case ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDay );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay };
						supportedProperties = SupportedRoleProperties.None;
						break;
						
					// Chain: ScheduleTrailingCurrentDay, then ScheduleTrailingDay, then
					// ScheduleDayBase, then "Base".
					case ScheduleControlBaseApplicationStylingRole.ScheduleTrailingCurrentDay:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleTrailingDay );
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.HotTracked, 
							                       RoleState.CurrentDay };
						supportedProperties = SupportedRoleProperties.None;
						break;

					// The shared ApplicationStylingUtilities.RoleStateNormal array is used here
					// instead of a new list of states.
					case ScheduleControlBaseApplicationStylingRole.ScheduleWeek:
						strParentRole = "Base";
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleMonth:
						strParentRole = "Base";
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					// Header roles add Pressed to the day states. The current-day header below
					// keeps the same list except Today.
					case ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader:
						strParentRole = "Base";
						states = new RoleState[] {	RoleState.Disabled, 
													RoleState.Pressed,
													RoleState.Selected, 
                                                    RoleState.HotTracked, 
													RoleState.CurrentDay, RoleState.Today };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleCurrentDayHeader:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleDayHeader );
						states = new RoleState[] { RoleState.Disabled, 
													RoleState.Pressed,  
													RoleState.Selected, 
                                                    RoleState.HotTracked, 
                                                    RoleState.CurrentDay };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleDayOfWeekHeader:
						strParentRole = "Base";
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					// The week header allows only Disabled and Pressed, and the month header only
					// Disabled and Today.
					case ScheduleControlBaseApplicationStylingRole.ScheduleWeekHeader:
						strParentRole = "Base";
						states = new RoleState[] {  RoleState.Disabled, 
													RoleState.Pressed };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleMonthHeader:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.Today };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					// Owner and owner-header roles support no properties. The header allows
					// Pressed as well.
					case ScheduleControlBaseApplicationStylingRole.ScheduleOwner:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleOwnerHeader:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.Selected, RoleState.Pressed };
						supportedProperties = SupportedRoleProperties.None;
						break;

					// Root of the activity tree. ScheduleClickToAddAllDayEvent leads to
					// ScheduleAllDayEvent, then ScheduleAppointment, then ScheduleActivity, then
					// "Base". Holidays and notes attach directly to ScheduleActivity.
					case ScheduleControlBaseApplicationStylingRole.ScheduleActivity:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleAppointment:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleActivity );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleAppointment );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleHoliday:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleActivity );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleNote:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleActivity );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = SupportedRoleProperties.None;
						break;

					// Parent of the up and down indicators. DayViewRoleInfoCollection also names
					// it as the parent of its all-day-event scroll button.
					case ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorBase:
						strParentRole = "Base";
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorUp:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorBase );
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorDown:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorBase );
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					// The click-to-add roles derive from the appointment and all-day-event roles,
					// but they allow only the normal state set.
					case ScheduleControlBaseApplicationStylingRole.ScheduleClickToAddAppointment:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleAppointment );
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					case ScheduleControlBaseApplicationStylingRole.ScheduleClickToAddAllDayEvent:
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleAllDayEvent );
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.None;
						break;

					// MemberCount marks the end of the enum and is not a role. With N enum values
					// including it, N - 1 entries are added.
					case ScheduleControlBaseApplicationStylingRole.MemberCount:
						addRoleInfo = false;
						break;
				}

				if ( addRoleInfo )
					this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}
				
		/// <summary>
		/// This collection's whole list is reported as the common definitions.
		/// </summary>
		protected override UIRoleDefinition[] GetCommonRoleDefinitions()
		{
			return this.GetRoleDefinitions();
		}

		/// <summary>
		/// Number of entries Populate added. Because MemberCount is skipped, this is one fewer than
		/// the number of enum values.
		/// </summary>
		public int Count
		{
			get
			{
				return this.InnerList.Count;
			}
		}
	}

	#endregion	//ScheduleControlBase (maps to ScheduleControlBase, ScheduleDayView, ScheduleWeekView and ScheduleMonthView)
	
	#region DayView

	/// <summary>
	/// Roles specific to the day view: time slots, the slot descriptor, the all-day-event area and
	/// its scroll button, and the control area.
	/// </summary>
	internal class DayViewRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( DayViewApplicationStylingRole ) );
			int	  count = keys.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				DayViewApplicationStylingRole key = (DayViewApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				string strParentRole = "Base";
				RoleState[] states = null;
				// The default is 0, meaning no flags set. Members the switch does not name get
				// parent "Base", null states and this empty set.
				SupportedRoleProperties supportedProperties = 0;

				switch ( key )
				{
					// Root for the working-hour and non-working-hour slots. All three allow
					// Disabled and HotTracked.
					case DayViewApplicationStylingRole.DayViewTimeSlotBase:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = 0;
						break;

					case DayViewApplicationStylingRole.DayViewTimeSlotWorkingHour:
						strParentRole = WinScheduleRoleInfo.ToName( DayViewApplicationStylingRole.DayViewTimeSlotBase );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = 0;
						break;

					case DayViewApplicationStylingRole.DayViewTimeSlotNonWorkingHour:
						strParentRole = WinScheduleRoleInfo.ToName( DayViewApplicationStylingRole.DayViewTimeSlotBase );
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = 0;
						break;

					case DayViewApplicationStylingRole.DayViewTimeSlotDescriptor:
						strParentRole = "Base";
						states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = 0;
						break;

					case DayViewApplicationStylingRole.DayViewAllDayEventArea:
						strParentRole = "Base";
						states = new RoleState[] { RoleState.Disabled, RoleState.HotTracked };
						supportedProperties = 0;
						break;

					// Of the day-view roles, only the control area hangs off "ControlArea" and
					// supports Appearance.
					case DayViewApplicationStylingRole.DayViewControlArea:
						strParentRole = "ControlArea";
						states = new RoleState[] { RoleState.Disabled };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					case DayViewApplicationStylingRole.DayViewAllDayEventAreaScrollButton:
						// The parent is named from the ScheduleControlBase enum. The link resolves
						// against the role list ScheduleControlBaseRoleInfoCollection builds, not
						// against this one.
						strParentRole = WinScheduleRoleInfo.ToName( ScheduleControlBaseApplicationStylingRole.ScheduleMoreActivityIndicatorBase );
						states = new RoleState[] { RoleState.Disabled, RoleState.Pressed };
						supportedProperties = SupportedRoleProperties.None;
						break;
				}

				// This collection has no MemberCount check, so every value of
				// DayViewApplicationStylingRole gets an entry.
				this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}

		/// <summary>
		/// The specific role names are this collection's own names, with nothing merged in.
		/// </summary>
		protected override string[] GetSpecificRoleNames()
		{
			return this.GetRoleNames();
		}
		
		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			return this.GetRoleDefinitions();
		}
	}

	#endregion	//DayView

	#region WeekView

	/// <summary>
	/// Week-view roles. Only the control area gets explicit settings; any other member keeps parent
	/// "Base", null states and no properties.
	/// </summary>
	internal class WeekViewRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( WeekViewApplicationStylingRole ) );
			int	  count = keys.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				WeekViewApplicationStylingRole key = (WeekViewApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				string strParentRole = "Base";
				RoleState[] states = null;
				SupportedRoleProperties supportedProperties = 0;

				switch ( key )
				{
					case WeekViewApplicationStylingRole.WeekViewControlArea:
						strParentRole = "ControlArea";
						states = new RoleState[] { RoleState.Disabled };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;
				}

				// Every enum value is added here; there is no sentinel skip.
				this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}

		protected override string[] GetSpecificRoleNames()
		{
			return this.GetRoleNames();
		}

		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			return this.GetRoleDefinitions();
		}
	}

	#endregion	//WeekView

	#region MonthViewSingle

	/// <summary>
	/// Single-month view roles, set up the same way as the week view: only the control area is
	/// configured explicitly.
	/// </summary>
	internal class MonthViewSingleRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( MonthViewSingleApplicationStylingRole ) );
			int	  count = keys.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				MonthViewSingleApplicationStylingRole key = (MonthViewSingleApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				string strParentRole = "Base";
				RoleState[] states = null;
				SupportedRoleProperties supportedProperties = 0;

				switch ( key )
				{
					case MonthViewSingleApplicationStylingRole.MonthViewSingleControlArea:
						strParentRole = "ControlArea";
						states = new RoleState[] { RoleState.Disabled };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;
				}

				this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}

		protected override string[] GetSpecificRoleNames()
		{
			return this.GetRoleNames();
		}

		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			return this.GetRoleDefinitions();
		}
	}

	#endregion	//MonthViewSingle

	#region MonthViewMultiBase

	/// <summary>
	/// Roles shared by the multi-month views: the month popup and its items, and the scroll
	/// buttons. MonthViewMultiRoleInfoCollection merges these into its own lists.
	/// </summary>
	internal class MonthViewMultiBaseRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		/// <summary>
		/// Backing field for Roles. It stays null until the getter first runs.
		/// </summary>
		static private MonthViewMultiBaseRoleInfoCollection roles = null;

		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( MonthViewMultiBaseApplicationStylingRole ) );
			int	  count = keys.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				bool addRoleInfo = true;
				MonthViewMultiBaseApplicationStylingRole key = (MonthViewMultiBaseApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				string strParentRole = "Base";
				RoleState[] states = null;
				SupportedRoleProperties supportedProperties = 0;

				switch ( key )
				{
					case MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopup:
						strParentRole = "Base";
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = SupportedRoleProperties.Appearance;
						break;

					case MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthPopupItem:
						strParentRole = "Base";
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = 0;
						break;

					case MonthViewMultiBaseApplicationStylingRole.MonthViewMultiScrollButton:
						// The scroll-button tree starts at "Button". Month and year scroll buttons
						// derive from MonthViewMultiScrollButton.
						strParentRole = "Button";
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = 0;
						break;

					case MonthViewMultiBaseApplicationStylingRole.MonthViewMultiMonthScrollButton:
                        strParentRole = MonthViewMultiBaseApplicationStylingRole.MonthViewMultiScrollButton.ToString();
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = 0;
						break;
						
					case MonthViewMultiBaseApplicationStylingRole.MonthViewMultiYearScrollButton:
						strParentRole = MonthViewMultiBaseApplicationStylingRole.MonthViewMultiScrollButton.ToString();
                        states = ApplicationStylingUtilities.RoleStateNormal;
						supportedProperties = 0;
						break;

					// Sentinel member, left out of the list the same way as in the schedule-wide
					// collection.
					case MonthViewMultiBaseApplicationStylingRole.MemberCount:
						addRoleInfo = false;
						break;
				}

				if ( addRoleInfo )
					this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}

		protected override string[] GetSpecificRoleNames()
		{
            return this.GetRoleNames();
		}
		
		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
            return this.GetRoleDefinitions();
		}

		/// <summary>
		/// Lazily creates one shared instance on first access and returns it afterwards. The merges
		/// in MonthViewMultiRoleInfoCollection build their own new instances instead of using it.
		/// </summary>
		static public MonthViewMultiBaseRoleInfoCollection Roles
		{
			get
			{
				if ( roles == null )
					roles = new MonthViewMultiBaseRoleInfoCollection();

				return roles;
			}
		}
	}
	
	#endregion	//MonthViewMultiBase
	
	#region MonthViewMulti
	
	/// <summary>
	/// Multi-month view roles. Only the control area is declared here; the popup and scroll-button
	/// roles come from MonthViewMultiBaseRoleInfoCollection in the two overrides below.
	/// </summary>
	internal class MonthViewMultiRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		protected override void Populate()
		{	
			Array keys = Enum.GetValues( typeof( MonthViewMultiApplicationStylingRole ) );
			int	  count = keys.Length;

			this.InnerList.Clear();

			for ( int i = 0; i < count; i++ )
			{
				MonthViewMultiApplicationStylingRole key = (MonthViewMultiApplicationStylingRole)keys.GetValue( i );
				string strName = WinScheduleRoleInfo.ToName( key );
				string strParentRole = "Base";
				RoleState[] states = null;
				SupportedRoleProperties supportedProperties = 0;

				switch ( key )
				{
					case MonthViewMultiApplicationStylingRole.MonthViewMultiControlArea:
						strParentRole = "ControlArea";
						states = new RoleState[] { RoleState.Disabled };
						supportedProperties = SupportedRoleProperties.Appearance;
						break;
				}

				this.InnerList.Add( new WinScheduleRoleInfo( key, strName, strParentRole, states, supportedProperties ) );
			}
		}

		/// <summary>
		/// Returns the base role names followed by this collection's names. For example, five base
		/// names and one specific name give six entries, with the base names at indexes 0 to 4.
		/// </summary>
		protected override string[] GetSpecificRoleNames()
		{
			MonthViewMultiBaseRoleInfoCollection baseRoles = new MonthViewMultiBaseRoleInfoCollection();
			string[] baseRoleNames = baseRoles.GetRoleNames();
			string[] specificRoleNames = this.GetRoleNames();

			// The capacity is set to the combined length so the two AddRange calls need no
			// regrowth.
			System.Collections.ArrayList al = new System.Collections.ArrayList( specificRoleNames.Length + baseRoleNames.Length );

			al.AddRange( baseRoleNames );
			al.AddRange( specificRoleNames );

			// ArrayList.ToArray(typeof(string)) creates a real string[], so the as cast returns
			// the array, not null.
			return al.ToArray( typeof( string ) ) as string[];
		}
		
		/// <summary>
		/// Same merge as the names, with base definitions first, so the names and definitions keep
		/// matching positions.
		/// </summary>
		protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
		{
			MonthViewMultiBaseRoleInfoCollection baseRoles = new MonthViewMultiBaseRoleInfoCollection();
			UIRoleDefinition[] baseRoleDefinitions = baseRoles.GetRoleDefinitions();
			UIRoleDefinition[] specificRoleDefinitions = this.GetRoleDefinitions();

			System.Collections.ArrayList al = new System.Collections.ArrayList( specificRoleDefinitions.Length + baseRoleDefinitions.Length );

			al.AddRange( baseRoleDefinitions );
			al.AddRange( specificRoleDefinitions );

			// Passing typeof(UIRoleDefinition) makes the array strongly typed, so the cast
			// succeeds.
			return al.ToArray( typeof( UIRoleDefinition ) ) as UIRoleDefinition[];
		}
	}

	#endregion	//MonthViewMulti

	#endregion	//ScheduleSubObject role info classes
}
