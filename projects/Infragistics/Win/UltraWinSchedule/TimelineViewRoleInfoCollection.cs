/*
 * Builds the application-styling role list for the timeline view. The static PopulateCollection
 * fills a caller's list with one WinScheduleRoleInfo per TimelineViewApplicationStylingRole value.
 * Populate passes in this collection's InnerList together with the timelineOnly flag fixed at
 * construction. When that flag is set, the list stops at the first enum value whose number is
 * above 37. Unlike the calendar combo collection, the GetSpecific overrides return only this
 * collection's own roles and merge in no base roles.
 */
using System;
using System.Collections;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;
using Infragistics.Shared;


namespace Infragistics.Win.UltraWinSchedule
{

	internal class TimelineViewRoleInfoCollection : WinScheduleRoleInfoCollectionBase
	{
        #region Member Variables

        /// <summary>
        /// Set once by the constructor and read only in Populate. When true, only roles numbered 37
        /// or lower are added.
        /// </summary>
        private bool timelineOnly;
        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// The parameterless form gives the full role set; UltraTimelineViewRole.Roles creates the
        /// collection this way.
        /// </summary>
        internal TimelineViewRoleInfoCollection() : this(false)
        { }

        internal TimelineViewRoleInfoCollection(bool timelineOnly)
        {
            this.timelineOnly = timelineOnly;
        }
        #endregion Constructor

        #region Populate

        /// <summary>
        /// Clears the list, then adds roles in the order that Enum.GetValues returns, which is
        /// ascending by underlying value. The whole collection is therefore rebuilt on each call.
        /// </summary>
        internal static void PopulateCollection(ref ArrayList list, bool timelineOnly)
		{
            Array values = Enum.GetValues(typeof(TimelineViewApplicationStylingRole));
			int count = values.Length;

			list.Clear();

			for (int i = 0; i < count; i++)
			{
				TimelineViewApplicationStylingRole id = (TimelineViewApplicationStylingRole)values.GetValue(i);
                // Values come in ascending order, so returning at the first value above 37 drops
                // that value and every later one. For example, values 36, 37, 38 and 39 yield only
                // 36 and 37. When timelineOnly is false the check never fires.
                if (timelineOnly && (int)id > 37)
                    return;
                string name = WinScheduleRoleInfo.ToName(id);
                string parentName = "Base";
                RoleState[] states = null;
                SupportedRoleProperties properties = SupportedRoleProperties.None;

                // Any value the switch does not list keeps the defaults above: parent "Base", null
                // states and SupportedRoleProperties.None.
                switch (id)
                {
                    case TimelineViewApplicationStylingRole.TimelineViewTimeSlotBase:
                        parentName = "Base";
                        states = new RoleState[] { RoleState.Normal, RoleState.Selected };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewTimeSlotWorkingHour:
                        // The working-hour and non-working-hour slots name the time slot base role
                        // as their parent, so they sit beneath it in the role hierarchy and share
                        // its Normal and Selected states.
                        parentName = WinScheduleRoleInfo.ToName(TimelineViewApplicationStylingRole.TimelineViewTimeSlotBase);
                        states = new RoleState[] { RoleState.Normal, RoleState.Selected };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewTimeSlotNonWorkingHour:
                        parentName = WinScheduleRoleInfo.ToName(TimelineViewApplicationStylingRole.TimelineViewTimeSlotBase);
                        states = new RoleState[] { RoleState.Normal, RoleState.Selected };
                        properties = SupportedRoleProperties.None;
                       break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase:
                        parentName = "Base";
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderPrimaryInterval:
                         // Each column header interval role (primary interval, minutes through
                         // years) names the header base role as its parent. The parent name comes
                         // from the enum's ToString, not from WinScheduleRoleInfo.ToName.
                         parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                         states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                         properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMinutes:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderHours:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDays:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderWeeks:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderMonths:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderYears:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewColumnHeaderBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked };
                        properties = SupportedRoleProperties.None;
                        break;

                    // Only the control area role supports Image; every other listed timeline role
                    // supports no extra properties.
                    case TimelineViewApplicationStylingRole.TimelineViewControlArea:
                        parentName = "ControlArea";
                        states = new RoleState[] { RoleState.Normal };
                        properties = SupportedRoleProperties.Image;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewColumnHeaderDateNavigationButton:
                        parentName = "Button";
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewActivityScrollButtonBase:
                        parentName = "Button";
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewActivityScrollButtonDown:
                        // The up and down scroll buttons name the scroll button base as their
                        // parent, which in turn names "Button".
                        parentName = TimelineViewApplicationStylingRole.TimelineViewActivityScrollButtonBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewActivityScrollButtonUp:
                        parentName = TimelineViewApplicationStylingRole.TimelineViewActivityScrollButtonBase.ToString();
                        states = new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Pressed };
                        properties = SupportedRoleProperties.None;
                        break;
                    case TimelineViewApplicationStylingRole.TimelineViewDateTimeIntervalLabel:
                        parentName = "Base" ;
                        states = new RoleState[] { RoleState.Normal  };
                        properties = SupportedRoleProperties.None;
                        break;
                    default:
                        break;
                }
                // The list is added to directly, so when it is InnerList this fills the collection
                // itself.
                list.Add(new WinScheduleRoleInfo(id, name, parentName, states, properties));
            }
        }

        #endregion Populate

        protected override void Populate()
        {
            // The local variable refers to the same ArrayList as InnerList, so the static method's
            // Clear and Add calls act on this collection.
            ArrayList list = this.InnerList;
            PopulateCollection(ref list, this.timelineOnly);
        }

        /// <summary>
        /// Returns only the timeline roles, with no base roles merged in.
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
}
