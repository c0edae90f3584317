/*
 * Gives typed, named access to the per-column components of an ItemFieldCptLayer. Every accessor,
 * both the indexer and the one-per-column properties, goes through the private Cpt helper, which
 * asks the layer's FieldCpt for the component keyed by an ItemColumn value. Apart from what the
 * base class holds, no state lives here; the layer is reached by casting the _Layer member on each
 * use. The constructor is internal, so only code in this assembly can create an instance, and it
 * hands the layer straight to the base constructor.
 */
using System;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    /// Invariant components of the item field component layer.
    /// </summary>
    public class ItemFieldInvariantCpts:InvariantCpts
    {
        /// <summary>
        /// The layer we are assigned to.
        /// </summary>
        internal ItemFieldCptLayer Layer
        {
            // The explicit cast narrows _Layer to ItemFieldCptLayer. If _Layer holds an object of
            // another type, the cast throws InvalidCastException. If it is null, this property
            // returns null and the member access in Cpt then throws NullReferenceException.
            get { return (ItemFieldCptLayer)_Layer; }
        }
        /// <summary>
        /// Get component by item field.
        /// </summary>
        /// <param name="id">Item field.</param>
        /// <returns>The component or null.</returns>
        private ItemFieldCpt Cpt(ItemColumn id)
        {
            // This is the single lookup point for the class. Each call goes to the layer again and
            // nothing is cached here, so reading a property twice returns whatever FieldCpt yields
            // at each moment. No null check is made: a column the layer lacks comes back exactly
            // as the layer returns it, which the summary says is null.
            return Layer.FieldCpt(id);
        }
        /// <summary>
        /// Get component by index operator.
        /// </summary>
        /// <param name="id">Item field.</param>
        /// <returns>The component or null.</returns>
        public new ItemFieldCpt this[ItemColumn id]
        {
            // The indexer and the named properties are interchangeable; this[ItemColumn.Status]
            // and Status both end in Cpt(ItemColumn.Status). Because it is declared new rather
            // than override, a caller holding the object as InvariantCpts gets the base class's
            // indexer, and only a reference typed ItemFieldInvariantCpts reaches this one.
            get { return Cpt(id); }
        }
        /// <summary>
        /// Every property from here to the end is read-only and is a fixed shortcut for one
        /// ItemColumn value. Giving a column named access means adding one more property of this
        /// same shape.
        /// </summary>
        public ItemFieldCpt ItemTypeName
        {
            // ItemTypeName here and ItemTypeID further down pass different ItemColumn values, so
            // they are two independent lookups and may yield two different components.
            get { return Cpt( ItemColumn.ItemTypeName); }
        }
        public ItemFieldCpt PriorityOrder
        {
            get { return Cpt( ItemColumn.PriorityOrder); }
        }

        public ItemFieldCpt Summary
        {
            get { return Cpt( ItemColumn.Summary); }
        }
        /// <summary>
        /// Status, StatusID and StatusImageID are each their own key. Nothing here ties them
        /// together, so changing how one is looked up does not carry over to the others.
        /// </summary>
        public ItemFieldCpt Status
        {
            get { return Cpt(ItemColumn.Status); }
        }
        public ItemFieldCpt AssignedTo
        {
            get { return Cpt(ItemColumn.AssignedTo); }
        }
        public ItemFieldCpt ParentSummary
        {
            get { return Cpt(ItemColumn.ParentSummary); }
        }

        /// <summary>
        /// ShortDateDue and DateDue use separate columns. The same split holds for the other Short
        /// and full Date pairs below, each resolved on its own.
        /// </summary>
        public ItemFieldCpt ShortDateDue
        {
            get { return Cpt(ItemColumn.ShortDateDue); }
        }

        /// <summary>
        /// item id
        /// </summary>
        public ItemFieldCpt ItemID
        {
            // ItemID and ParentItemID are distinct keys, as are LinkedToItemID and OwnerItemID
            // further on.
            get { return Cpt(ItemColumn.ItemID); }
        }

        /// <summary>
        /// parent item id
        /// </summary>
        public ItemFieldCpt ParentItemID
        {
            get { return Cpt(ItemColumn.ParentItemID); }
        }

        /// <summary>
        /// Item detail text.
        /// </summary>
        public ItemFieldCpt ContentText
        {
            // ContentText and Content are separate columns, looked up independently.
            get { return Cpt( ItemColumn.ContentText); }
        }
        public ItemFieldCpt Folder
        {
            get { return Cpt( ItemColumn.Folder); }
        }
        public ItemFieldCpt ImpactOrder
        {
            get { return Cpt( ItemColumn.ImpactOrder); }
        }
        public ItemFieldCpt Progress
        {
            get { return Cpt( ItemColumn.Progress); }
        }
        public ItemFieldCpt IsOwnerItem
        {
            get { return Cpt( ItemColumn.IsOwnerItem); }
        }
        public ItemFieldCpt OwnerItemSummary
        {
            get { return Cpt( ItemColumn.OwnerItemSummary); }
        }
        /// <summary>
        /// Linked, LinkedToItemID, LinkedToSummary and LinkedToStatus each map one-to-one onto the
        /// ItemColumn member of the same name.
        /// </summary>
        public ItemFieldCpt Linked
        {
            get { return Cpt( ItemColumn.Linked); }
        }
        public ItemFieldCpt LinkedToItemID
        {
            get { return Cpt( ItemColumn.LinkedToItemID); }
        }
        public ItemFieldCpt LinkedToSummary
        {
            get { return Cpt( ItemColumn.LinkedToSummary); }
        }
        public ItemFieldCpt LinkedToStatus
        {
            get { return Cpt( ItemColumn.LinkedToStatus); }
        }
        public ItemFieldCpt DefaultOrder
        {
            get { return Cpt( ItemColumn.DefaultOrder); }
        }
        public ItemFieldCpt CreatedBy
        {
            get { return Cpt( ItemColumn.CreatedBy); }
        }
        public ItemFieldCpt ShortDateCreated
        {
            get { return Cpt( ItemColumn.ShortDateCreated); }
        }
        public ItemFieldCpt ModifiedBy
        {
            get { return Cpt( ItemColumn.ModifiedBy); }
        }
        public ItemFieldCpt ShortDateModified
        {
            get { return Cpt( ItemColumn.ShortDateModified); }
        }
        public ItemFieldCpt ShortDateStart
        {
            get { return Cpt( ItemColumn.ShortDateStart); }
        }
        public ItemFieldCpt ShortDateEnd
        {
            get { return Cpt( ItemColumn.ShortDateEnd); }
        }
        /// <summary>
        /// TimeEstimated, TimeSpent and TimeRemaining each have a matching Units property further
        /// down that passes a different column.
        /// </summary>
        public ItemFieldCpt TimeEstimated
        {
            get { return Cpt( ItemColumn.TimeEstimated); }
        }
        public ItemFieldCpt TimeSpent
        {
            get { return Cpt( ItemColumn.TimeSpent); }
        }
        public ItemFieldCpt TimeRemaining
        {
            get { return Cpt( ItemColumn.TimeRemaining); }
        }
        public ItemFieldCpt Archived
        {
            get { return Cpt( ItemColumn.Archived); }
        }
        public ItemFieldCpt Tag
        {
            get { return Cpt( ItemColumn.Tag); }
        }
        public ItemFieldCpt OwnedBy
        {
            get { return Cpt( ItemColumn.OwnedBy); }
        }
        public ItemFieldCpt ShortDateNotify
        {
            get { return Cpt( ItemColumn.ShortDateNotify); }
        }
        public ItemFieldCpt Deleted
        {
            get { return Cpt( ItemColumn.Deleted); }
        }
        /// <summary>
        /// TotalTime likewise pairs with TotalTimeUnits below.
        /// </summary>
        public ItemFieldCpt TotalTime
        {
            get { return Cpt( ItemColumn.TotalTime); }
        }
        public ItemFieldCpt ForeColor
        {
            get { return Cpt( ItemColumn.ForeColor); }
        }
        public ItemFieldCpt BackColor
        {
            get { return Cpt( ItemColumn.BackColor); }
        }
        public ItemFieldCpt OwnerItemID
        {
            get { return Cpt( ItemColumn.OwnerItemID); }
        }
        public ItemFieldCpt AssignedToID
        {
            get { return Cpt( ItemColumn.AssignedToID); }
        }
        public ItemFieldCpt CreatedByID
        {
            get { return Cpt( ItemColumn.CreatedByID); }
        }
        public ItemFieldCpt ModifiedByID
        {
            get { return Cpt( ItemColumn.ModifiedByID); }
        }
        public ItemFieldCpt OwnedByID
        {
            get { return Cpt( ItemColumn.OwnedByID); }
        }
        public ItemFieldCpt ShortDateReminder
        {
            get { return Cpt( ItemColumn.ShortDateReminder); }
        }
        public ItemFieldCpt ItemTypeID
        {
            get { return Cpt( ItemColumn.ItemTypeID); }
        }
        public ItemFieldCpt StatusID
        {
            get { return Cpt( ItemColumn.StatusID); }
        }
        public ItemFieldCpt ShortDateRecurrence
        {
            get { return Cpt( ItemColumn.ShortDateRecurrence); }
        }
        public ItemFieldCpt ShortDateCompleted
        {
            get { return Cpt( ItemColumn.ShortDateCompleted); }
        }
        public ItemFieldCpt Access
        {
            get { return Cpt( ItemColumn.Access); }
        }
        public ItemFieldCpt PriorityID
        {
            get { return Cpt( ItemColumn.PriorityID); }
        }
        public ItemFieldCpt ImpactID
        {
            get { return Cpt( ItemColumn.ImpactID); }
        }
        /// <summary>
        /// The full Date columns start here. Each property passes the ItemColumn member that
        /// carries its own name, and the property name and argument must stay in step, since the
        /// compiler cannot catch a mismatch between them.
        /// </summary>
        public ItemFieldCpt DateCreated
        {
            get { return Cpt( ItemColumn.DateCreated); }
        }
        public ItemFieldCpt DateModified
        {
            get { return Cpt( ItemColumn.DateModified); }
        }
        public ItemFieldCpt DateStart
        {
            get { return Cpt( ItemColumn.DateStart); }
        }
        public ItemFieldCpt DateEnd
        {
            get { return Cpt( ItemColumn.DateEnd); }
        }
        public ItemFieldCpt DateDue
        {
            get { return Cpt( ItemColumn.DateDue); }
        }
        public ItemFieldCpt DateNotify
        {
            get { return Cpt( ItemColumn.DateNotify); }
        }
        public ItemFieldCpt DateReminder
        {
            get { return Cpt( ItemColumn.DateReminder); }
        }
        public ItemFieldCpt DateRecurrence
        {
            get { return Cpt( ItemColumn.DateRecurrence); }
        }
        public ItemFieldCpt DateCompleted
        {
            get { return Cpt( ItemColumn.DateCompleted); }
        }
        public ItemFieldCpt DisplayedForeColor
        {
            get { return Cpt( ItemColumn.DisplayedForeColor); }
        }
        public ItemFieldCpt DisplayedBackColor
        {
            get { return Cpt( ItemColumn.DisplayedBackColor); }
        }
        /// <summary>
        /// Priority and Impact are separate from PriorityOrder, ImpactOrder, PriorityID and
        /// ImpactID; all six are independent lookups.
        /// </summary>
        public ItemFieldCpt Priority
        {
            get { return Cpt( ItemColumn.Priority); }
        }
        public ItemFieldCpt Impact
        {
            get { return Cpt( ItemColumn.Impact); }
        }
        /// <summary>
        /// Each ImageID property from here down passes its own column rather than deriving from the
        /// matching name or ID column.
        /// </summary>
        public ItemFieldCpt ItemTypeImageID
        {
            get { return Cpt( ItemColumn.ItemTypeImageID); }
        }
        public ItemFieldCpt StatusImageID
        {
            get { return Cpt( ItemColumn.StatusImageID); }
        }
        public ItemFieldCpt PriorityImageID
        {
            get { return Cpt( ItemColumn.PriorityImageID); }
        }
        public ItemFieldCpt ImpactImageID
        {
            get { return Cpt( ItemColumn.ImpactImageID); }
        }
        public ItemFieldCpt CreatedByImageID
        {
            get { return Cpt( ItemColumn.CreatedByImageID); }
        }
        public ItemFieldCpt ModifiedByImageID
        {
            get { return Cpt( ItemColumn.ModifiedByImageID); }
        }
        public ItemFieldCpt AssignedToImageID
        {
            get { return Cpt( ItemColumn.AssignedToImageID); }
        }
        public ItemFieldCpt OwnedByImageID
        {
            get { return Cpt( ItemColumn.OwnedByImageID); }
        }
        public ItemFieldCpt Content
        {
            get { return Cpt( ItemColumn.Content); }
        }
        public ItemFieldCpt DateStamp
        {
            get { return Cpt( ItemColumn.DateStamp); }
        }
        public ItemFieldCpt ActorIDStamp
        {
            get { return Cpt( ItemColumn.ActorIDStamp); }
        }
        public ItemFieldCpt Data
        {
            get { return Cpt( ItemColumn.Data); }
        }
        public ItemFieldCpt Flags
        {
            get { return Cpt( ItemColumn.Flags); }
        }
        public ItemFieldCpt ChildForeColor
        {
            get { return Cpt( ItemColumn.ChildForeColor); }
        }
        public ItemFieldCpt ChildBackColor
        {
            get { return Cpt( ItemColumn.ChildBackColor); }
        }
        /// <summary>
        /// These Units columns are the counterparts of TimeRemaining, TimeSpent and TimeEstimated
        /// above.
        /// </summary>
        public ItemFieldCpt TimeRemainingUnits
        {
            get { return Cpt( ItemColumn.TimeRemainingUnits); }
        }
        public ItemFieldCpt TimeSpentUnits
        {
            get { return Cpt( ItemColumn.TimeSpentUnits); }
        }
        public ItemFieldCpt TimeEstimatedUnits
        {
            get { return Cpt( ItemColumn.TimeEstimatedUnits); }
        }
        public ItemFieldCpt Search
        {
            get { return Cpt( ItemColumn.Search); }
        }
        public ItemFieldCpt ContextID
        {
            get { return Cpt( ItemColumn.ContextID); }
        }
        public ItemFieldCpt Context
        {
            get { return Cpt( ItemColumn.Context); }
        }
        public ItemFieldCpt ContextImageID
        {
            get { return Cpt( ItemColumn.ContextImageID); }
        }
        /// <summary>
        /// ShortDateCurrent and DateCurrent go through the same lookup path as the other date
        /// columns; nothing in this class treats them differently.
        /// </summary>
        public ItemFieldCpt ShortDateCurrent
        {
            get { return Cpt( ItemColumn.ShortDateCurrent); }
        }
        public ItemFieldCpt DateCurrent
        {
            get { return Cpt( ItemColumn.DateCurrent); }
        }
        public ItemFieldCpt LoginUser
        {
            get { return Cpt( ItemColumn.LoginUser); }
        }
        public ItemFieldCpt LoginUserID
        {
            get { return Cpt( ItemColumn.LoginUserID); }
        }
        /// <summary>
        /// PlannedValue, ActualCost and EarnedValue are three independent keys.
        /// </summary>
        public ItemFieldCpt PlannedValue
        {
            get { return Cpt( ItemColumn.PlannedValue); }
        }
        public ItemFieldCpt ActualCost
        {
            get { return Cpt( ItemColumn.ActualCost); }
        }
        public ItemFieldCpt EarnedValue
        {
            get { return Cpt( ItemColumn.EarnedValue); }
        }
        public ItemFieldCpt TotalTimeUnits
        {
            get { return Cpt( ItemColumn.TotalTimeUnits); }
        }
        public ItemFieldCpt ComputerIDStamp
        {
            get { return Cpt( ItemColumn.ComputerIDStamp); }
        }
        public ItemFieldCpt Repeats
        {
            get { return Cpt( ItemColumn.Repeats); }
        }
        public ItemFieldCpt Contact
        {
            get { return Cpt( ItemColumn.Contact); }
        }
        public ItemFieldCpt ContactID
        {
            get { return Cpt( ItemColumn.ContactID); }
        }
        public ItemFieldCpt ContactImageID
        {
            get { return Cpt( ItemColumn.ContactImageID); }
        }
        public ItemFieldCpt TreeOrder
        {
            // Like every other accessor, this one returns the layer's answer unchanged, null
            // included.
            get { return Cpt( ItemColumn.TreeOrder); }
        }

        /// <summary>
        /// Create the component object only.
        /// </summary>
        internal ItemFieldInvariantCpts(ItemFieldCptLayer layer):base(layer)
        {
        }
    }
}
