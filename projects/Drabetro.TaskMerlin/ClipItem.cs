using System;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Serializable plain record for an item row; the public fields mirror the Item table columns.
	/// The attribute names (ItemTypeName, Status, Context, Priority, Impact) let a paste into
	/// another database find its attributes by name; ChildItems carries copied descendants.
	/// </summary>
	[Serializable]
	[DoNotObfuscate]
	public class ClipItem : ClipDB
	{
		public int ItemID;
		public int ParentItemID;
		public int ItemTypeID;
		public int LinkedToItemID;
		public bool Folder;
		public bool IsOwnerItem;
		public int DefaultOrder;
		public string Summary;
		public string Content;
		public string ContentText;
		public string Tag;
		public int ContextID;
		public int StatusID;
		public int PriorityID;
		public int ImpactID;
		public int OwnedByID;
		public int AssignedToID;
		public int ContactID;
		public DateTime? DateStart;
		public DateTime? DateEnd;
		public DateTime? DateDue;
		public DateTime? DateNotify;
		public double Progress;
		public double? TimeEstimated;
		public int? TimeEstimatedUnits;
		public double? TimeSpent;
		public int? TimeSpentUnits;
		public double? TimeRemaining;
		public int? TimeRemainingUnits;
		public double? PlannedValue;
		public double? ActualCost;
		public double? EarnedValue;
		public int ForeColor;
		public int BackColor;
		public int ChildForeColor;
		public int ChildBackColor;
		public string Data;
		public int Flags;
		public int CreatedByID;
		public int ModifiedByID;
		public DateTime DateCreated;
		public DateTime DateModified;
		public int ActorIDStamp;
		public int ComputerIDStamp;
		public DateTime DateStamp;

		public string ItemTypeName;
		public string Status;
		public string Context;
		public string Priority;
		public string Impact;
		public ItemCptClipList ChildItems;

		public override Int32 ID
		{
			get { return ItemID; }
			set { ItemID = value; }
		}
		public override Int32 ParentID
		{
			get { return ParentItemID; }
			set { ParentItemID = value; }
		}
		public override String Name
		{
			get { return Summary; }
			set { Summary = value; }
		}

		/// <summary>
		/// A new item links to none, is created and modified by the System actor and is black on
		/// white; the layer's CreateClip fills in its type, attributes and people, and takes the login
		/// as its creator and modifier.
		/// </summary>
		public ClipItem()
		{
			LinkedToItemID = (int)DBItemInvariants.LinkedToNone;
			CreatedByID = ModifiedByID = (int)DBActorInvariants.System;
			ActorIDStamp = ComputerIDStamp = (int)DBActorInvariants.System;
			ForeColor = ChildForeColor = System.Drawing.Color.Black.ToArgb();
			BackColor = ChildBackColor = System.Drawing.Color.White.ToArgb();
			Content = String.Empty;
			ContentText = String.Empty;
			Tag = String.Empty;
			Data = String.Empty;
			ItemTypeName = String.Empty;
			Status = String.Empty;
			Context = String.Empty;
			Priority = String.Empty;
			Impact = String.Empty;
			DateCreated = DateModified = DateStamp = DateTime.Now;
		}
	}
}
