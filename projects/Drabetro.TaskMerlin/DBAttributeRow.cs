/*
 * Wraps one row of the typed Attribute table so the rest of the program can use named properties
 * instead of raw columns. Each property reads or writes the current DataRow directly. The Fresh*
 * overrides read the separately loaded fresh copy, which the base class compares against when it
 * checks for concurrent changes. The base class calls KeyCondition, RowLabel and RowDescription to
 * build its query and its messages.
 */
using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	public class DBAttributeRow : DBCptRow
	{ // class //
		#region Constructors ///////////////////////////////////////////
		internal DBAttributeRow(DBAttributeTable table, DB.DSDatabase.AttributeRow row)
			: base(table, row) { }
		#endregion

		#region Row/Table Attributes /////////////////////////////////////
		/// <summary>
		/// Hides the untyped base accessors with typed ones by casting the base fields, which the
		/// constructor fills with the attribute table and row.
		/// </summary>
		public new DBAttributeTable Table { get { return (DBAttributeTable) _Table; } }
		public new DB.DSDatabase.AttributeRow DSRow { get { return (DB.DSDatabase.AttributeRow)_DSRow; } }
		/// <summary>
		/// Null until the base class loads or creates a fresh row, so the Fresh* overrides below
		/// throw NullReferenceException if they are read before then.
		/// </summary>
		internal DB.DSDatabase.AttributeRow FreshAttributeRow { get { return (DB.DSDatabase.AttributeRow)_DSFreshRow; } }
		#endregion

		#region Type Attributes ///////////////////////////////////////////
		/// <summary>
		/// The generic identity maps onto the attribute's own key column, so setting ID and setting
		/// AttributeID write the same cell.
		/// </summary>
		public override int ID
		{
			get { return AttributeID;}
			set { AttributeID= value;}
		}
		public override int ParentID
		{
			get { return ParentAttributeID;}
			set { ParentAttributeID= value;}
		}
		public override string Name
		{
			get {return DSRow.Name;}
			set {DSRow.Name= value;}
		}
		public override int ImageID
		{
			get {return DSRow.ImageID;}
			set {DSRow.ImageID= value;}
		}

		public int AttributeID
		{
			get {return DSRow.AttributeID;}
			set {DSRow.AttributeID= value;}
		}
		public int ParentAttributeID
		{
			get {return DSRow.ParentAttributeID;}
			set {DSRow.ParentAttributeID= value;}
		}
		public string Tag
		{
			get {return DSRow.Tag;}
			set {DSRow.Tag= value;}
		}
		public int DefaultOrder
		{
			get {return DSRow.DefaultOrder;}
			set {DSRow.DefaultOrder= value;}
		}
		public int Flags
		{
			get {return DSRow.Flags;}
			set {DSRow.Flags= value;}
		}
		/// <summary>
		/// Setting true ORs the bit in and setting false ANDs with its complement, so the other
		/// bits stay intact; for example, with Flags at 0x0005, clearing System gives 5 &amp; ~1 =
		/// 4.
		/// </summary>
		public bool Flags_System
		{
			get {return ((this.DSRow.Flags & (int) FlagFields.System) != 0);}
			set {this.DSRow.Flags =	(value)?
					this.DSRow.Flags | (int) FlagFields.System: 
					this.DSRow.Flags & (int) ~FlagFields.System;
			}
		}
		public bool Flags_Folder
		{
			get {return ((this.DSRow.Flags & (int) FlagFields.Folder) != 0);}
			set {this.DSRow.Flags =	(value)?
					this.DSRow.Flags | (int) FlagFields.Folder:
					this.DSRow.Flags & (int) ~FlagFields.Folder;
			}
		}
		public bool Flags_OwnerItem
		{
			get { return ((this.DSRow.Flags & (int) FlagFields.OwnerItem) != 0); }
			set { this.DSRow.Flags =	(value)?
					this.DSRow.Flags | (int) FlagFields.OwnerItem:
					this.DSRow.Flags & (int) ~FlagFields.OwnerItem;
			}
		}
		public bool Flags_Closed
		{
			get { return ((this.DSRow.Flags & (int) FlagFields.OwnerItem) != 0); }
			set { this.DSRow.Flags =	(value)?
					this.DSRow.Flags | (int) FlagFields.OwnerItem:
					this.DSRow.Flags & (int) ~FlagFields.OwnerItem;
			}
		}
		#endregion

		#region Modification ////////////////////////////////////////////
		public override int ComputerIDStamp
		{
			get { return DSRow.ComputerIDStamp;}
			set { DSRow.ComputerIDStamp= value;}
		}
		public override int ActorIDStamp
		{
			get { return DSRow.ActorIDStamp;}
			set { DSRow.ActorIDStamp= value;}
		}
		public override DateTime DateStamp
		{
			get { return DSRow.DateStamp;}
			set { DSRow.DateStamp= value;}
		}
		#endregion

		#region Cpt ////////////////////////////////////////////////////
		/// <summary>
		/// Casts the base value, so reading it throws InvalidCastException if anything other than
		/// an AttributeCpt or null was stored.
		/// </summary>
		public new AttributeCpt Cpt
		{
			get { return (AttributeCpt) CptValue;}
			set { CptValue= value;}
		}
		#endregion

		#region Abstract ////////////////////////////////////////////////
		protected override int FreshComputerIDStamp
		{
			get { return FreshAttributeRow.ComputerIDStamp;}
			set { FreshAttributeRow.ComputerIDStamp= value;}
		}
		protected override int FreshActorIDStamp
		{
			get { return FreshAttributeRow.ActorIDStamp;}
			set { FreshAttributeRow.ActorIDStamp= value;}
		}
		protected override DateTime FreshDateStamp
		{
			get { return FreshAttributeRow.DateStamp;}
			set { FreshAttributeRow.DateStamp= value;}
		}
		protected override string RowDescription
		{
			get {return "Attribute #" + AttributeID.ToString();}
		}
		/// <summary>
		/// Becomes the WHERE clause of the base class's fresh-row query; for example, AttributeID
		/// 42 gives "AttributeID=42".
		/// </summary>
		protected override string KeyCondition
		{
			get {return "AttributeID=" + AttributeID.ToString();}
		}
		/// <summary>
		/// Names the row in user messages by its parent; for example, a ParentAttributeID of 300
		/// yields "Priority", so a failed delete reads "Unable to delete Priority ...". Any parent
		/// not listed falls back to "Attribute".
		/// </summary>
		protected override string RowLabel
		{
			get 
			{
				switch (ParentAttributeID)
				{
					case 100:
						return "Item Type";
					case 200:
						return "Status Type";
					case 300:
						return "Priority";
					case 400:
						return "Impact";
					case 500:
						return "Context";
					default:
						return "Attribute";
				}
			}
		}
		#endregion

		#region Flags //////////////////////////////////////////////////
		/// <summary>
		/// Bit values combined inside the single Flags column; the [Flags] attribute lets them be
		/// OR-ed together and printed as combinations.
		/// </summary>
		[Flags]
		public enum FlagFields
		{
			System		= 0x0001,
			Folder		= 0x0002,
			OwnerItem		= 0x0004,

			Closed		= 0x0004	
		}
		#endregion
	}
}
