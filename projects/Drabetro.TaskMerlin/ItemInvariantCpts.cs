/*
 * Holds five fixed item components and tests whether a given component lies beneath one of them,
 * each check delegating to HasAncestor on the component passed in.
 */
namespace Drabetro.TaskMerlin
{
    public class ItemInvariantCpts : InvariantCpts
    {
        /// <summary>
        /// This class does not assign these fields; each IsIn check reads whatever value the field
        /// holds when it runs.
        /// </summary>
        public ItemCpt DesktopCpt, ArchivesCpt, BinCpt, InboxCpt, CalendarInboxCpt;

        public ItemCptLayer Layer{get{return (ItemCptLayer)_Layer;}}

        internal ItemInvariantCpts(ItemCptLayer layer)
            : base(layer)
        {
        }

        public bool IsInDesktop(ItemCpt cpt){return cpt.HasAncestor(DesktopCpt);}
        public bool IsInArchives(ItemCpt cpt){return cpt.HasAncestor(ArchivesCpt);}
        public bool IsInBin(ItemCpt cpt){return cpt.HasAncestor(BinCpt);}
        public bool IsInInbox(ItemCpt cpt){return cpt.HasAncestor(InboxCpt);}
        public bool IsInCalendarInbox(ItemCpt cpt){return cpt.HasAncestor(CalendarInboxCpt);}
    }
}
