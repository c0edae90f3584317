/*
 * Builds the application-styling role list for the calendar combo. Populate walks every
 * CalendarComboApplicationStylingRole value, picks a parent role, a set of states and the
 * supported properties for each value, and stores the result as a WinScheduleRoleInfo in
 * InnerList. The two GetSpecific overrides put the month view multi base roles in front of this
 * collection's own roles. Because of this, the combo's specific names and definitions list the
 * inherited roles first and then the combo roles.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinSchedule
{
	#region CalendarCombo Class

	internal class CalendarComboRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
		#region Populate

		protected override void Populate()
		{
            Array values = Enum.GetValues(typeof(CalendarComboApplicationStylingRole));
            int count = values.Length;

            // Clearing first lets Populate run again without adding every role a second time.
            InnerList.Clear();

            for (int i = 0; i < count; i++)
            {
                CalendarComboApplicationStylingRole id = (CalendarComboApplicationStylingRole)values.GetValue(i);
                string name = WinScheduleRoleInfo.ToName(id);
                // These defaults apply to any enum value the switch does not list: parent "Base",
                // null states and no supported properties.
                string parentName = "Base";
                RoleState[] states = null;
                SupportedRoleProperties properties = SupportedRoleProperties.None;

                switch (id)
                {
                    case CalendarComboApplicationStylingRole.CalendarComboDateButton:
                        parentName = "Button";
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.Image | SupportedRoleProperties.ImageBackground;
                        break;
                    case CalendarComboApplicationStylingRole.CalendarComboDateButtonArea:
                        parentName = "Base";
                        states = ApplicationStylingUtilities.RoleStateNormal;
                        properties = SupportedRoleProperties.None;
                        break;
                    case CalendarComboApplicationStylingRole.CalendarComboDropDown:
                        parentName = "Base";
                        states = ApplicationStylingUtilities.RoleStateNormal;
                        properties = SupportedRoleProperties.Image;
                        break;
                    case CalendarComboApplicationStylingRole.CalendarComboControlArea:
                        parentName = "ControlArea";
                        states = new RoleState[] { RoleState.Normal, RoleState.ReadOnly };
                        properties = SupportedRoleProperties.Image;
                        break;
                    case CalendarComboApplicationStylingRole.CalendarComboDropDownButton:
                        parentName = "DropDownButton";
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.Image | SupportedRoleProperties.ImageBackground;
                        break;
                    default:
                        break;
                }
                // Every enum value is added, including values that reach the default branch.
                this.InnerList.Add(new WinScheduleRoleInfo(id, name, parentName, states, properties));
            }
        }
		#endregion Populate

        protected override string[] GetSpecificRoleNames()
        {
            // A new base collection is built on each call, so nothing here is cached between
            // calls.
            MonthViewMultiBaseRoleInfoCollection baseRoles = new MonthViewMultiBaseRoleInfoCollection();

            string[] roleNames = this.GetRoleNames();
            string[] baseRolesNames = baseRoles.GetRoleNames();

            ArrayList list = new ArrayList(roleNames.Length + baseRolesNames.Length);
            // Base names are added before the combo's own names, so the returned array lists the
            // inherited roles first.
            list.AddRange(baseRolesNames);
            list.AddRange(roleNames);

            return list.ToArray(typeof(string)) as string[];
        }

        protected override UIRoleDefinition[] GetSpecificRoleDefinitions()
        {
            MonthViewMultiBaseRoleInfoCollection baseRoles = new MonthViewMultiBaseRoleInfoCollection();

            UIRoleDefinition[] roles = this.GetRoleDefinitions();
            UIRoleDefinition[] baseRolesCollection = baseRoles.GetRoleDefinitions();

            // The capacity is the sum of both lengths, so the two AddRange calls never grow the
            // list.
            ArrayList list = new ArrayList(roles.Length + baseRolesCollection.Length);
            list.AddRange(baseRolesCollection);
            list.AddRange(roles);

            // ToArray with the element type returns a string array, so the cast succeeds.
            return list.ToArray(typeof(UIRoleDefinition)) as UIRoleDefinition[];
        }
    }
	#endregion CalendarCombo Class
}
