/*
 * Turns the numeric IDs of item types, statuses, priorities, impacts and contexts into
 * comma-separated list strings, and tells whether a Cpt is a user-editable attribute. Each ID
 * overload casts an enum value to its integer and formats it. Each Get...List method joins those
 * strings in a fixed order, some with a lone "-" entry and "+Name(...)" groups that wrap further
 * IDs. The two editability checks accept any Cpt and pass only AttributeCpt instances on to their
 * Layer.
 */
namespace Drabetro.TaskMerlin.Attributes
{
    using System;

    internal class Utils
    {
        // The attribute IDs of the default statuses, priorities, impacts and contexts as the
        // engine's database seeds them (DBValidateUtils, the new-database template); the
        // Attributes enums of the same names number a later set. NextAction and Waiting are
        // statuses no database here seeds.
        internal enum StatusType { None = 200000, NotStarted = 200001, InProgress = 200002, Cancelled = 200006, Completed = 200003, Pending = 200004, Deferred = 200005, Analysis = 200202, Writing = 200203, Experimentation = 200201, Incubating = 200204, Requested = 200301, Approved = 200302, Ordered = 200303, Shipped = 200304, Received = 200305, Quoted = 200306, Invoiced = 200307, Paid = 200309, Opened = 200101, Reopened = 200110, Investigation = 200102, Planning = 200103, Specification = 200111, Design = 200104, Reviewed = 200112, Construction = 200105, Resolved = 200106, Verified = 200107, Closed = 200108, Testing = 200109, TestingUnit = 200130, TestingFunctional = 200131, TestingSystem = 200132, TestingAcceptance = 200133, TestingRelease = 200134, NextAction = 200007, Waiting = 200008 }
        /// <summary>
        /// Values after None count up by one from their base, so Lowest is 300001 and Highest
        /// 300005; Impact and Context below follow the same pattern from their own bases.
        /// </summary>
        internal enum Priority { None = 300000, Lowest, Low, Medium, High, Highest }
        internal enum Impact { None = 400000, Trivial, Minor, Moderate, Major, Critical, Extreme }
        /// <summary>
        /// Computer is 500001 and Errands 500006, so GetContextList yields 500000 through 500006 in
        /// ascending order.
        /// </summary>
        internal enum Context { None = 500000, Computer, Online, Home, Office, Calls, Errands }

        /// <summary>
        /// ItemType is declared elsewhere. This overload and the StatusType one are private, so
        /// only the list builders in this class call them.
        /// </summary>
        private static string ID(ItemType value)
        {
            return ((int) value).ToString();
        }

        private static string ID(StatusType value)
        {
            return ((int) value).ToString();
        }

        /// <summary>
        /// Formats the enum's integer value, so Priority.Medium gives "300003". Unlike the two
        /// overloads above, this one and the next two can be called from outside the class.
        /// </summary>
        internal static string ID(Priority value)
        {
            return ((int) value).ToString();
        }

        internal static string ID(Impact value)
        {
            return ((int) value).ToString();
        }

        internal static string ID(Context context)
        {
            return ((int) context).ToString();
        }

        /// <summary>
        /// Concatenates the pieces of one array, so the result reads
        /// "&lt;Task&gt;,&lt;Note&gt;,...,&lt;Project&gt;,-,+Information(&lt;Goal&gt;,...),+Events(...)"
        /// and ends with the ")" after the Admin group. Note and Appointment appear both at the top
        /// level and inside a group.
        /// </summary>
        internal static string GetItemTypeList()
        {
            return string.Concat(new string[] { 
                ID(ItemType.Task), ",", ID(ItemType.Note), ",", ID(ItemType.Appointment), ",", ID(ItemType.Action), ",", ID(ItemType.FileFolder), ",", ID(ItemType.Project), ",-,+Information(", ID(ItemType.Goal), ",", ID(ItemType.Note), ",", ID(ItemType.Information), 
                ",", ID(ItemType.Question), ",", ID(ItemType.Idea), ",", ID(ItemType.Thought), ",", ID(ItemType.Highlight), ",", ID(ItemType.List), "),+Events(", ID(ItemType.Event), ",", ID(ItemType.Meeting), ",", ID(ItemType.Appointment), "),+Research(", ID(ItemType.Plan), 
                ",", ID(ItemType.Diary), ",", ID(ItemType.Reading), ",", ID(ItemType.Research), ",", ID(ItemType.Investigation), ",", ID(ItemType.Specification), ",", ID(ItemType.Design), ",", ID(ItemType.Analysis), ",", 
                ID(ItemType.Report), ",", ID(ItemType.Experiment), ",", ID(ItemType.LabTask), "),+Purchasing(", ID(ItemType.Account), ",", ID(ItemType.Inventory), ",", ID(ItemType.Item), ",", ID(ItemType.Request), ",", ID(ItemType.Purchase), ",", ID(ItemType.Sale), 
                ",", ID(ItemType.Quote), ",", ID(ItemType.Order), ",", ID(ItemType.Invoice), ",", ID(ItemType.Receipt), "),+Development(", ID(ItemType.Development), ",", ID(ItemType.Bug), ",", ID(ItemType.Enhancement), ",", ID(ItemType.NewFeature), ",", ID(ItemType.Test), 
                "),+Admin(", ID(ItemType.AdminTask), ",", ID(ItemType.PCTask), ",", ID(ItemType.TelephoneCall), ",", ID(ItemType.EMail), ",", ID(ItemType.Printing), ",", ID(ItemType.Errand), ",", ID(ItemType.Person), ")"
             });
        }

        internal static string GetStatusTypeList()
        {
            // Output follows this sequence, not numeric order: Cancelled (200006) comes before
            // Completed (200003). The result begins
            // "200000,200001,200002,200006,200003,-,+Action(200007,200004,200008,200005),+Research(200202".
            // The extra parentheses only group the concatenation and add nothing to the text.
            return ((((ID(StatusType.None) + "," + ID(StatusType.NotStarted) + "," + ID(StatusType.InProgress) + "," + ID(StatusType.Cancelled) + "," + ID(StatusType.Completed) + ",-,+Action(" + ID(StatusType.NextAction) + "," + ID(StatusType.Pending) + "," + ID(StatusType.Waiting) + "," + ID(StatusType.Deferred) + "),+Research(" + ID(StatusType.Analysis) + "," + ID(StatusType.Writing)) + "," + ID(StatusType.Experimentation) + "," + ID(StatusType.Incubating) + "),+Purchasing(" + ID(StatusType.Requested) + "," + ID(StatusType.Approved) + "," + ID(StatusType.Ordered) + "," + ID(StatusType.Shipped) + "," + ID(StatusType.Received) + "," + ID(StatusType.Quoted) + "," + ID(StatusType.Invoiced) + "," + ID(StatusType.Paid) + "),+Development(" + ID(StatusType.Opened) + "," + ID(StatusType.Reopened) + "," + ID(StatusType.Investigation) + "," + ID(StatusType.Planning) + "," + ID(StatusType.Specification) + "," + ID(StatusType.Design) + "," + ID(StatusType.Reviewed) + "," + ID(StatusType.Construction)) + "," + ID(StatusType.Resolved) + "," + ID(StatusType.Verified) + "," + ID(StatusType.Closed) + "),+Testing(" + ID(StatusType.Testing) + "," + ID(StatusType.TestingUnit) + "," + ID(StatusType.TestingFunctional) + "," + ID(StatusType.TestingSystem)) + "," + ID(StatusType.TestingAcceptance) + "," + ID(StatusType.TestingRelease) + ")");
        }

        internal static string GetPriorityList()
        {
            // Gives "300000,300001,300002,300003,300004,300005", with None included and no group
            // markers.
            return (ID(Priority.None) + "," + ID(Priority.Lowest) + "," + ID(Priority.Low) + "," + ID(Priority.Medium) + "," + ID(Priority.High) + "," + ID(Priority.Highest));
        }

        internal static string GetImpactList()
        {
            // Gives the seven IDs 400000 through 400006 in ascending order, with None first.
            return (ID(Impact.None) + "," + ID(Impact.Trivial) + "," + ID(Impact.Minor) + "," + ID(Impact.Moderate) + "," + ID(Impact.Major) + "," + ID(Impact.Critical) + "," + ID(Impact.Extreme));
        }

        internal static string GetContextList()
        {
            return (ID(Context.None) + "," + ID(Context.Computer) + "," + ID(Context.Online) + "," + ID(Context.Home) + "," + ID(Context.Office) + "," + ID(Context.Calls) + "," + ID(Context.Errands));
        }

        internal static bool IsUserEditableCpt(Cpt cpt)
        {
            // The as-cast yields null for a null Cpt or any other Cpt type. The && then returns
            // false without touching Layer.
            AttributeCpt attributeCpt = cpt as AttributeCpt;
            return ((attributeCpt != null) && attributeCpt.Layer.IsUserEditableCpt(attributeCpt));
        }

        internal static bool IsUserEditableNonSystemCpt(Cpt cpt)
        {
            // Same shape as IsUserEditableCpt, but asks the layer's non-system variant, so the
            // result for a given attribute depends on that Layer method.
            AttributeCpt attributeCpt = cpt as AttributeCpt;
            return ((attributeCpt != null) && attributeCpt.Layer.IsUserEditableNonSystemCpt(attributeCpt));
        }
    }
}
