/*
 * Holds one typed cell for each document column of a single Mj and builds all of them in the
 * constructor. Each cell is made from the matching member of an mf and a PropertyInfo for a
 * non-public instance property of jq. Those PropertyInfo objects are found once, in static
 * initializers, by the name hj.Name gives for each DocumentColumn; the three Flags_ booleans are
 * found by literal name instead. This static state is shared by every instance and is ready before
 * the first constructor runs, so a new instance only passes existing PropertyInfo objects along
 * with the fieldCpts member and the Mj.
 */
using System;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Extends DBCptCells with document cells; the base receives the same mf and Mj that every cell
	/// here is built with, and Cpt and Field cast the base members back to those narrower types.
	/// </summary>
	class DocumentCptCells: DBCptCells
	{
        /// <summary>
        /// Every field here is assigned exactly once, in the constructor, where it is paired with
        /// the fieldCpts member of the same name and the static PropertyInfo with a P prefix;
        /// adding a column means adding a field, a PropertyInfo and a constructor line together.
        /// </summary>
        internal NM<Int32> AssignedToID;
        internal NM<Int32> BackColor;
        internal NM<Int32> ForeColor;
        internal NM<Int32> DisplayedBackColor;
        internal NM<Int32> DisplayedForeColor;
        internal NM<Int32> ChildBackColor;
        internal NM<Int32> ChildForeColor;
        /// <summary>
        /// DateCreated and DateModified use non-nullable DateTime, while the due, end, notify,
        /// start, reminder, recurrence and completed dates below use DateTime? and so can carry
        /// null.
        /// </summary>
        internal NM<DateTime> DateCreated;
        internal NM<DateTime> DateModified;
        internal NM<String> Content;
        internal NM<String> ContentText;
        internal NM<DateTime?> DateDue;
        internal NM<DateTime?> DateEnd;
        internal NM<DateTime?> DateNotify;
        internal NM<DateTime?> DateStart;
        internal NM<DateTime?> DateReminder;
        internal NM<DateTime?> DateRecurrence;
        internal NM<DateTime?> DateCompleted;
        internal NM<Int32> DefaultOrder;
        internal NM<Int32> DocumentTypeID;
        internal NM<Boolean> Folder;
        internal NM<Int32> ImpactID;
        internal NM<Int32> ContextID;
        internal NM<Int32> LinkedToDocumentID;
        internal NM<Int32> OwnedByID;
        internal NM<Boolean> IsOwnerDocument;
        internal NM<String> OwnerDocumentSummary;
        internal NM<Int32> ParentDocumentID;
        internal NM<Int32> PriorityID;
        /// <summary>
        /// Progress is a non-nullable Double, unlike the time amounts below, which may be null.
        /// </summary>
        internal NM<Double> Progress;
        internal NM<Int32> StatusID;
        internal NM<String> Summary;
        internal NM<String> Tag;
        /// <summary>
        /// Each time amount is a nullable Double with its own nullable Int32 units cell, giving
        /// three amount and units pairs: estimated, spent and remaining.
        /// </summary>
        internal NM<Double?> TimeEstimated;
        internal NM<Int32?> TimeEstimatedUnits;
        internal NM<Double?> TimeSpent;
        internal NM<Int32?> TimeSpentUnits;
        internal NM<Double?> TimeRemaining;
        internal NM<Int32?> TimeRemainingUnits;
        internal NM<Boolean> Archived;
        internal NM<Boolean> Deleted;
        internal NM<String> ParentSummary;
        internal NM<String> Status;
        internal NM<String> Priority;
        internal NM<Int32> PriorityOrder;
        internal NM<String> Impact;
        internal NM<String> Context;
        internal NM<String> OwnedBy;
        internal NM<String> AssignedTo;
        internal NM<String> ModifiedBy;
        internal NM<String> CreatedBy;
        internal NM<String> DocumentTypeName;
        internal NM<String> DocumentTypeImageID;
        /// <summary>
        /// Flags is an Int32 cell, and the three Boolean cells that follow are all built from
        /// fieldCpts.Flags in the constructor rather than from members of their own.
        /// </summary>
        internal NM<Int32> Flags;
        internal NM<Boolean> Flags_SetColor;
        internal NM<Boolean> Flags_SetChildColor;
        internal NM<Boolean> Flags_Compressed;
        internal NM<Int32> CreatedByID;
        internal NM<Int32> ModifiedByID;
        internal NM<Int32> OwnerDocumentID;

        /// <summary>
        /// Casts the base member Mi to Mj; a value of any other type there throws
        /// InvalidCastException when this property is read, not when the object is constructed.
        /// </summary>
        internal Mj Cpt { get { return (Mj)this.Mi; } }
        /// <summary>
        /// Casts the base member bxq to mf in the same way; the constructor hands an mf to the
        /// base, which is the type this cast expects.
        /// </summary>
        internal mf Field { get { return (mf)this.bxq; } }

        /// <summary>
        /// Type and BindingFlags must stay declared above the PropertyInfo fields: static field
        /// initializers run in textual order, so if these came later, Property would use a null
        /// Type and the type initializer would fail with a TypeInitializationException on first use
        /// of the class.
        /// </summary>
        private static System.Type Type = typeof(jq);
        /// <summary>
        /// Only non-public instance properties match, so a public or static property of the same
        /// name on jq is not found by any lookup here.
        /// </summary>
        private static System.Reflection.BindingFlags BindingFlags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;

        #region Column Property Types

        /// <summary>
        /// Each lookup runs once per process in the type initializer; GetProperty returns null
        /// rather than throwing when jq has no matching property, so a name mismatch leaves that
        /// field null with no error at this point.
        /// </summary>
        private static System.Reflection.PropertyInfo PAssignedToID = Property(DocumentColumn.AssignedToID);
        private static System.Reflection.PropertyInfo PBackColor = Property(DocumentColumn.BackColor);
        private static System.Reflection.PropertyInfo PForeColor = Property(DocumentColumn.ForeColor);
        private static System.Reflection.PropertyInfo PDisplayedBackColor = Property(DocumentColumn.DisplayedBackColor);
        private static System.Reflection.PropertyInfo PDisplayedForeColor = Property(DocumentColumn.DisplayedForeColor);
        private static System.Reflection.PropertyInfo PChildBackColor = Property(DocumentColumn.ChildBackColor);
        private static System.Reflection.PropertyInfo PChildForeColor = Property(DocumentColumn.ChildForeColor);
        private static System.Reflection.PropertyInfo PContent = Property(DocumentColumn.Content);
        private static System.Reflection.PropertyInfo PContentText = Property(DocumentColumn.ContentText);
        private static System.Reflection.PropertyInfo PDateCreated = Property(DocumentColumn.DateCreated);
        private static System.Reflection.PropertyInfo PDateModified = Property(DocumentColumn.DateModified);
        private static System.Reflection.PropertyInfo PDateDue = Property(DocumentColumn.DateDue);
        private static System.Reflection.PropertyInfo PDateEnd = Property(DocumentColumn.DateEnd);
        private static System.Reflection.PropertyInfo PDateNotify = Property(DocumentColumn.DateNotify);
        private static System.Reflection.PropertyInfo PDateStart = Property(DocumentColumn.DateStart);
        private static System.Reflection.PropertyInfo PDateReminder = Property(DocumentColumn.DateReminder);
        private static System.Reflection.PropertyInfo PDateRecurrence = Property(DocumentColumn.DateRecurrence);
        private static System.Reflection.PropertyInfo PDateCompleted = Property(DocumentColumn.DateCompleted);
        private static System.Reflection.PropertyInfo PDefaultOrder = Property(DocumentColumn.DefaultOrder);
        private static System.Reflection.PropertyInfo PDocumentTypeID = Property(DocumentColumn.DocumentTypeID);
        private static System.Reflection.PropertyInfo PFolder = Property(DocumentColumn.Folder);
        private static System.Reflection.PropertyInfo PImpactID = Property(DocumentColumn.ImpactID);
        private static System.Reflection.PropertyInfo PContextID = Property(DocumentColumn.ContextID);
        private static System.Reflection.PropertyInfo PLinkedToDocumentID = Property(DocumentColumn.LinkedToDocumentID);
        private static System.Reflection.PropertyInfo POwnedByID = Property(DocumentColumn.OwnedByID);
        private static System.Reflection.PropertyInfo PIsOwnerDocument = Property(DocumentColumn.IsOwnerDocument);
        private static System.Reflection.PropertyInfo POwnerDocumentSummary = Property(DocumentColumn.OwnerDocumentSummary);
        private static System.Reflection.PropertyInfo PParentDocumentID = Property(DocumentColumn.ParentDocumentID);
        private static System.Reflection.PropertyInfo PPriorityID = Property(DocumentColumn.PriorityID);
        private static System.Reflection.PropertyInfo PProgress = Property(DocumentColumn.Progress);
        private static System.Reflection.PropertyInfo PStatusID = Property(DocumentColumn.StatusID);
        private static System.Reflection.PropertyInfo PSummary = Property(DocumentColumn.Summary);
        private static System.Reflection.PropertyInfo PTag = Property(DocumentColumn.Tag);
        private static System.Reflection.PropertyInfo PTimeEstimated = Property(DocumentColumn.TimeEstimated);
        private static System.Reflection.PropertyInfo PTimeEstimatedUnits = Property(DocumentColumn.TimeEstimatedUnits);
        private static System.Reflection.PropertyInfo PTimeSpent = Property(DocumentColumn.TimeSpent);
        private static System.Reflection.PropertyInfo PTimeSpentUnits = Property(DocumentColumn.TimeSpentUnits);
        private static System.Reflection.PropertyInfo PTimeRemaining = Property(DocumentColumn.TimeRemaining);
        private static System.Reflection.PropertyInfo PTimeRemainingUnits = Property(DocumentColumn.TimeRemainingUnits);
        private static System.Reflection.PropertyInfo PArchived = Property(DocumentColumn.Archived);
        private static System.Reflection.PropertyInfo PDeleted = Property(DocumentColumn.Deleted);
        private static System.Reflection.PropertyInfo PParentSummary = Property(DocumentColumn.ParentSummary);
        private static System.Reflection.PropertyInfo PStatus = Property(DocumentColumn.Status);
        private static System.Reflection.PropertyInfo PPriority = Property(DocumentColumn.Priority);
        private static System.Reflection.PropertyInfo PPriorityOrder = Property(DocumentColumn.PriorityOrder);
        private static System.Reflection.PropertyInfo PImpact = Property(DocumentColumn.Impact);
        private static System.Reflection.PropertyInfo PContext = Property(DocumentColumn.Context);
        private static System.Reflection.PropertyInfo POwnedBy = Property(DocumentColumn.OwnedBy);
        private static System.Reflection.PropertyInfo PAssignedTo = Property(DocumentColumn.AssignedTo);
        private static System.Reflection.PropertyInfo PModifiedBy = Property(DocumentColumn.ModifiedBy);
        private static System.Reflection.PropertyInfo PCreatedBy = Property(DocumentColumn.CreatedBy);
        private static System.Reflection.PropertyInfo PDocumentTypeName = Property(DocumentColumn.DocumentTypeName);
        private static System.Reflection.PropertyInfo PDocumentTypeImageID = Property(DocumentColumn.DocumentTypeImageID);
        private static System.Reflection.PropertyInfo PFlags = Property(DocumentColumn.Flags);
        /// <summary>
        /// These three are looked up by literal name instead of through Property and hj.Name, so
        /// renaming the matching properties on jq means editing these strings by hand.
        /// </summary>
        private static System.Reflection.PropertyInfo PFlags_SetColor = Type.GetProperty("Flags_SetColor", BindingFlags);
        private static System.Reflection.PropertyInfo PFlags_SetChildColor = Type.GetProperty("Flags_SetChildColor", BindingFlags);
        private static System.Reflection.PropertyInfo PFlags_Compressed = Type.GetProperty("Flags_Compressed", BindingFlags);
        private static System.Reflection.PropertyInfo PCreatedByID = Property(DocumentColumn.CreatedByID);
        private static System.Reflection.PropertyInfo PModifiedByID = Property(DocumentColumn.ModifiedByID);
        private static System.Reflection.PropertyInfo POwnerDocumentID = Property(DocumentColumn.OwnerDocumentID);
        #endregion

        /// <summary>
        /// The name from hj.Name must equal the property name on jq exactly, because GetProperty
        /// without IgnoreCase matches case-sensitively.
        /// </summary>
        private static System.Reflection.PropertyInfo Property(DocumentColumn id)
        {
            return Type.GetProperty(hj.Name(id), BindingFlags);
        }
		
		/// <summary>
		/// By the time this runs the type initializer has filled every static PropertyInfo, so
		/// construction itself does no reflection lookups; the base constructor runs first with the
		/// same mf and Mj.
		/// </summary>
		internal DocumentCptCells(mf fieldCpts, Mj cpt)
            : base(fieldCpts, cpt)
        {
            // Each cell gets three arguments in the same order: the fieldCpts member of its own
            // name, its static PropertyInfo, and the Mj.
            this.AssignedToID = new NM<Int32>(fieldCpts.AssignedToID, PAssignedToID, cpt);
            this.BackColor = new NM<Int32>(fieldCpts.BackColor, PBackColor, cpt);
            this.ForeColor = new NM<Int32>(fieldCpts.ForeColor, PForeColor, cpt);
            this.DisplayedBackColor = new NM<Int32>(fieldCpts.DisplayedBackColor, PDisplayedBackColor, cpt);
            this.DisplayedForeColor = new NM<Int32>(fieldCpts.DisplayedForeColor, PDisplayedForeColor, cpt);
            this.ChildBackColor = new NM<Int32>(fieldCpts.ChildBackColor, PChildBackColor, cpt);
            this.ChildForeColor = new NM<Int32>(fieldCpts.ChildForeColor, PChildForeColor, cpt);

            this.Content = new NM<String>(fieldCpts.Content, PContent, cpt);
            this.ContentText = new NM<String>(fieldCpts.ContentText, PContentText, cpt);
            this.DateCreated = new NM<DateTime>(fieldCpts.DateCreated, PDateCreated, cpt);
            this.DateModified = new NM<DateTime>(fieldCpts.DateModified, PDateModified, cpt);
            // The nullable date cells are created as NM<DateTime?> to match their field
            // declarations; a type argument that differed from the field's would not compile,
            // since generic class types do not convert between DateTime and DateTime?.
            this.DateDue = new NM<DateTime?>(fieldCpts.DateDue, PDateDue, cpt);
            this.DateEnd = new NM<DateTime?>(fieldCpts.DateEnd, PDateEnd, cpt);
            this.DateNotify = new NM<DateTime?>(fieldCpts.DateNotify, PDateNotify, cpt);
            this.DateStart = new NM<DateTime?>(fieldCpts.DateStart, PDateStart, cpt);
            this.DateReminder = new NM<DateTime?>(fieldCpts.DateReminder, PDateReminder, cpt);
            this.DateRecurrence = new NM<DateTime?>(fieldCpts.DateRecurrence, PDateRecurrence, cpt);
            this.DateCompleted = new NM<DateTime?>(fieldCpts.DateCompleted, PDateCompleted, cpt);
            this.DefaultOrder = new NM<Int32>(fieldCpts.DefaultOrder, PDefaultOrder, cpt);
            this.DocumentTypeID = new NM<Int32>(fieldCpts.DocumentTypeID, PDocumentTypeID, cpt);
            this.Folder = new NM<Boolean>(fieldCpts.Folder, PFolder, cpt);
            this.ImpactID = new NM<Int32>(fieldCpts.ImpactID, PImpactID, cpt);
            this.ContextID = new NM<Int32>(fieldCpts.ContextID, PContextID, cpt);
            this.LinkedToDocumentID = new NM<Int32>(fieldCpts.LinkedToDocumentID, PLinkedToDocumentID, cpt);
            this.OwnedByID = new NM<Int32>(fieldCpts.OwnedByID, POwnedByID, cpt);
            this.IsOwnerDocument = new NM<Boolean>(fieldCpts.IsOwnerDocument, PIsOwnerDocument, cpt);
            this.OwnerDocumentSummary = new NM<String>(fieldCpts.OwnerDocumentSummary, POwnerDocumentSummary, cpt);
            this.ParentDocumentID = new NM<Int32>(fieldCpts.ParentDocumentID, PParentDocumentID, cpt);
            this.PriorityID = new NM<Int32>(fieldCpts.PriorityID, PPriorityID, cpt);
            this.Progress = new NM<Double>(fieldCpts.Progress, PProgress, cpt);
            this.StatusID = new NM<Int32>(fieldCpts.StatusID, PStatusID, cpt);
            this.Summary = new NM<String>(fieldCpts.Summary, PSummary, cpt);
            this.Tag = new NM<String>(fieldCpts.Tag, PTag, cpt);
            // The nullable time cells follow the same rule: Double? for amounts and Int32? for
            // units, matching their fields.
            this.TimeEstimated = new NM<Double?>(fieldCpts.TimeEstimated, PTimeEstimated, cpt);
            this.TimeEstimatedUnits = new NM<Int32?>(fieldCpts.TimeEstimatedUnits, PTimeEstimatedUnits, cpt);
            this.TimeSpent = new NM<Double?>(fieldCpts.TimeSpent, PTimeSpent, cpt);
            this.TimeSpentUnits = new NM<Int32?>(fieldCpts.TimeSpentUnits, PTimeSpentUnits, cpt);
            this.TimeRemaining = new NM<Double?>(fieldCpts.TimeRemaining, PTimeRemaining, cpt);
            this.TimeRemainingUnits = new NM<Int32?>(fieldCpts.TimeRemainingUnits, PTimeRemainingUnits, cpt);
            this.Archived = new NM<Boolean>(fieldCpts.Archived, PArchived, cpt);
            this.Deleted = new NM<Boolean>(fieldCpts.Deleted, PDeleted, cpt);
            this.ParentSummary = new NM<String>(fieldCpts.ParentSummary, PParentSummary, cpt);
            this.Status = new NM<String>(fieldCpts.Status, PStatus, cpt);
            this.Priority = new NM<String>(fieldCpts.Priority, PPriority, cpt);
            this.PriorityOrder = new NM<Int32>(fieldCpts.PriorityOrder, PPriorityOrder, cpt);
            this.Impact = new NM<String>(fieldCpts.Impact, PImpact, cpt);
            this.Context = new NM<String>(fieldCpts.Context, PContext, cpt);
            this.OwnedBy = new NM<String>(fieldCpts.OwnedBy, POwnedBy, cpt);
            this.AssignedTo = new NM<String>(fieldCpts.AssignedTo, PAssignedTo, cpt);
            this.ModifiedBy = new NM<String>(fieldCpts.ModifiedBy, PModifiedBy, cpt);
            this.CreatedBy = new NM<String>(fieldCpts.CreatedBy, PCreatedBy, cpt);
            this.DocumentTypeName = new NM<String>(fieldCpts.DocumentTypeName, PDocumentTypeName, cpt);
            this.DocumentTypeImageID = new NM<String>(fieldCpts.DocumentTypeImageID, PDocumentTypeImageID, cpt);
            this.Flags = new NM<Int32>(fieldCpts.Flags, PFlags, cpt);
            // Flags_SetColor, Flags_SetChildColor and Flags_Compressed all take fieldCpts.Flags as
            // their first argument, so they share the Flags member while each has its own
            // PropertyInfo; Flags itself is built separately above with PFlags.
            this.Flags_SetColor = new NM<Boolean>(fieldCpts.Flags, PFlags_SetColor, cpt);
            this.Flags_SetChildColor = new NM<Boolean>(fieldCpts.Flags, PFlags_SetChildColor, cpt);
            this.Flags_Compressed = new NM<Boolean>(fieldCpts.Flags, PFlags_Compressed, cpt);

            this.CreatedByID = new NM<Int32>(fieldCpts.CreatedByID, PCreatedByID, cpt);
            this.ModifiedByID = new NM<Int32>(fieldCpts.ModifiedByID, PModifiedByID, cpt);
            this.OwnerDocumentID  = new NM<Int32>(fieldCpts.OwnerDocumentID, POwnerDocumentID, cpt);
		}
	}
}
