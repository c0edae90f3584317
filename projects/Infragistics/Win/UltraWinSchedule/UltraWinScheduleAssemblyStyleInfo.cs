/*
 * Reports to application styling every role and component the schedule assembly supports. GetRoles
 * joins the shared role collections of each schedule control, in a fixed order, into one
 * UIRoleDefinition array. GetComponents builds six ComponentRoleDefinition objects, one for each
 * control type, and takes each one's related role names from the same shared collections. Both
 * methods read the static Roles properties, so the first call may create those collections.
 */
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;


namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Represents the style information for a calendar component.
	/// </summary>
	public class UltraWinScheduleAssemblyStyleInfo : AssemblyStyleInfo
	{
		#region Base Class Overrides

		/// <summary>
		/// Returns a value identifying all the roles supported by the assembly.  
		/// </summary>
        public override UIRoleDefinition[] GetRoles()
        {
            // The ArrayList gathers WinScheduleRoleInfo entries from every collection before they
            // are converted to definitions.
            ArrayList roles = new ArrayList();
            
            roles.AddRange(ScheduleControlBaseRole.Roles);
            roles.AddRange(UltraDayViewRole.Roles);
            roles.AddRange(UltraWeekViewRole.Roles);
            roles.AddRange(UltraMonthViewSingleRole.Roles);
            // The month view multi base roles are added once here. The combo collection's Populate
            // adds only combo roles and merges the base roles only inside its GetSpecific
            // overrides.
            roles.AddRange(MonthViewMultiBaseRoleInfoCollection.Roles);
            roles.AddRange(UltraMonthViewMultiRole.Roles);
            roles.AddRange(UltraCalendarComboRole.Roles);
            // The timeline roles come from the full collection, because
            // UltraTimelineViewRole.Roles is not built with timelineOnly set.
            roles.AddRange(UltraTimelineViewRole.Roles);


            // The array is sized to the combined count, so position i in the result matches entry
            // i of the gathered list.
            UIRoleDefinition[] strings = new UIRoleDefinition[ roles.Count ];
            for(int i=0; i<roles.Count; i++)
            {
                // Every entry must be a WinScheduleRoleInfo; any other type would give null here
                // and fail on the next line.
                WinScheduleRoleInfo roleInfo = roles[i] as WinScheduleRoleInfo;
                strings[ i ] = roleInfo.UIRoleDefinition;
            }

            return strings;
        }

		/// <summary>
		/// Returns a value identifying all of the components in the assembly
		/// </summary>
		/// <returns>An array of <see cref="ComponentRoleDefinition"/></returns>
        public override ComponentRoleDefinition[] GetComponents()
        {
            ComponentRoleDefinition dayCompDef = new ComponentRoleDefinition(UltraDayViewRole.roleName, typeof(UltraDayView));
            // The day, week, month single and timeline views set EditorType to AllEditors and
            // enable tooltips. The month view multi and combo definitions leave both at their
            // defaults.
            dayCompDef.EditorType = ComponentRoleDefinition.AllEditors;
            dayCompDef.RelatedRoles = UltraDayViewRole.Roles.RoleNames;
            dayCompDef.UsesScrollbars = true;
            dayCompDef.UsesToolTips = true;
            dayCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

            ComponentRoleDefinition weekCompDef = new ComponentRoleDefinition(UltraWeekViewRole.roleName, typeof(UltraWeekView));
            weekCompDef.EditorType = ComponentRoleDefinition.AllEditors;
            weekCompDef.RelatedRoles = UltraWeekViewRole.Roles.RoleNames;
            weekCompDef.UsesScrollbars = true;
            weekCompDef.UsesToolTips = true;
            weekCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;


            ComponentRoleDefinition monthCompDef = new ComponentRoleDefinition(UltraMonthViewSingleRole.roleName, typeof(UltraMonthViewSingle));
            monthCompDef.EditorType = ComponentRoleDefinition.AllEditors;
            monthCompDef.RelatedRoles = UltraMonthViewSingleRole.Roles.RoleNames;
            monthCompDef.UsesScrollbars = true;
            monthCompDef.UsesToolTips = true;
            monthCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

            ComponentRoleDefinition multiMonthCompDef = new ComponentRoleDefinition(UltraMonthViewMultiRole.roleName, typeof(UltraMonthViewMulti));
            // The related role names come from UltraMonthViewMultiRole.Roles.RoleNames, the same
            // property that role's GetRoleNames caches.
            multiMonthCompDef.RelatedRoles = UltraMonthViewMultiRole.Roles.RoleNames;
            multiMonthCompDef.UsesScrollbars = true;
            multiMonthCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

            ComponentRoleDefinition comboCompDef = new ComponentRoleDefinition(UltraCalendarComboRole.roleName, typeof(UltraCalendarCombo));
            comboCompDef.RelatedRoles = UltraCalendarComboRole.Roles.RoleNames;
            comboCompDef.UsesScrollbars = true;
            comboCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

            // The timeline view is the only control here whose role collection class can also be
            // built as a subset, but this definition uses the full set.
            ComponentRoleDefinition timelineCompDef = new ComponentRoleDefinition(UltraTimelineViewRole.roleName, typeof(UltraTimelineView));
            timelineCompDef.EditorType = ComponentRoleDefinition.AllEditors;
            timelineCompDef.RelatedRoles = UltraTimelineViewRole.Roles.RoleNames;
            timelineCompDef.UsesScrollbars = true;
            timelineCompDef.UsesToolTips = true;
            timelineCompDef.SupportedProperties = UltraScheduleControlBase.SupportedAppStylingProperties;

            // The order is day, week, month single, month multi, combo and timeline, which matches
            // the order used in GetRoles.
            return new ComponentRoleDefinition[] { dayCompDef, weekCompDef, monthCompDef, multiMonthCompDef, comboCompDef, timelineCompDef};
        }		
		#endregion base Class Overrides
	}
}
