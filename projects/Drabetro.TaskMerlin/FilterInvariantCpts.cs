/*
 * Holds five named filter components for a filter layer (filters, search, current reminders, all
 * reminders and calendar), each in a public field. Layer casts the base class's stored layer back
 * to FilterCptLayer.
 */
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Cpts.Actor;

namespace Drabetro.TaskMerlin
{
    public class FilterInvariantCpts:InvariantCpts
    {
        public FilterCpt FiltersCpt; 
        public FilterCpt SearchCpt;  
        public FilterCpt CurrentRemindersCpt;
        public FilterCpt AllRemindersCpt;
        public FilterCpt CalendarCpt;
        public FilterCptLayer Layer{get{return (FilterCptLayer)_Layer;}}
        internal FilterInvariantCpts(FilterCptLayer layer):base(layer) {}
    }
}
