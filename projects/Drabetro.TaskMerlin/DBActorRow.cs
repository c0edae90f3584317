/*
 * Wraps one typed DataSet actor row (a user profile) and exposes each of its columns as a
 * read/write property over DSRow. Base-class members ID, ParentID and Name map onto ActorID,
 * ParentActorID and ShortName, so generic DBCptRow code works on actors. The integer Flags column
 * is split into three boolean properties. The stamp properties use the current DSRow, while the
 * protected Fresh* stamps use a separate FreshRow held by the base. RowDescription, KeyCondition
 * and RowLabel supply actor-specific text to the base class.
 */
using System;
using Drabetro.ProductLib;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Represents a user profile (actor) row.
	/// </summary>
	public class DBActorRow : DBCptRow
	{
		/// <summary>
		/// Each member is a distinct bit stored together in the Flags column; for example, Flags 5
		/// means CanOwnBy and CanContact are set and CanAssignTo is clear.
		/// </summary>
		[Flags]
		public enum FlagFields
		{
			CanOwnBy = 1,
			CanAssignTo = 2,
			CanContact = 4
		}

		public DBActorRow(DBActorTable table, DSDatabase.ActorRow row)
			: base(table, row)
		{
		}

		public DBActorTable Table
		{
			get {return (DBActorTable)_Table;}
		}

		public DSDatabase.ActorRow DSRow
		{
			get {return (DSDatabase.ActorRow)_DSRow;}
		}

		internal DSDatabase.ActorRow FreshRow
		{
			get {return (DSDatabase.ActorRow)_DSFreshRow;}
		}

		#region System.Object

		public override int ID
		{
			get {return ActorID;}
			set {ActorID=value;}
		}

		public override int ParentID
		{
			get {return ParentActorID;}
			set {ParentActorID=value;}
		}

		public override string Name
		{
			get {return ShortName;}
			set {ShortName=value;}
		}

		public override int ImageID
		{
			get {return DSRow.ImageID;}
			set {DSRow.ImageID=value;}
		}

		public int ActorID
		{
			get {return DSRow.ActorID;}
			set {DSRow.ActorID=value;}
		}

		public int ParentActorID
		{
			get {return DSRow.ParentActorID;}
			set {DSRow.ParentActorID=value;}
		}

		public string ShortName
		{
			get {return DSRow.ShortName;}
			set {DSRow.ShortName=value;}
		}

		public string LongName
		{
			get {return DSRow.LongName;}
			set {DSRow.LongName=value;}
		}

		public string EMailAddress
		{
			get {return DSRow.EMailAddress;}
			set {DSRow.EMailAddress=value;}
		}

		public string Password
		{
			get {return DSRow.Password;}
			set {DSRow.Password=value;}
		}

		public string Tag
		{
			get {return DSRow.Tag;}
			set {DSRow.Tag=value;}
		}

		public bool Enabled
		{
			get {return DSRow.Enabled;}
			set {DSRow.Enabled=value;}
		}

		/// <summary>
		/// Casts between the enum and the stored int; a stored value with no named member still
		/// casts, and then none of the three AccountType_ checks below is true.
		/// </summary>
		public ActorAccountType AccountType
		{
			get {return (ActorAccountType)DSRow.AccountType;}
			set {DSRow.AccountType=(int)value;}
		}

		public bool AccountType_Administrator
		{
			get {return AccountType==ActorAccountType.Administrator;}
		}

		public bool AccountType_LimitedLogin
		{
			get {return AccountType==ActorAccountType.LimitedLogin;}
		}

		public bool AccountType_NoLogin
		{
			get {return AccountType==ActorAccountType.NoLogin;}
		}

		public int PermissionID
		{
			get {return DSRow.PermissionID;}
			set {DSRow.PermissionID=value;}
		}

		public int Flags
		{
			get {return DSRow.Flags;}
			set {DSRow.Flags=value;}
		}

		private bool CanOwnByBit // Not to be published
		{
			get {return (DSRow.Flags &(int)FlagFields.CanOwnBy)!=0;}
			// Sets or clears only this bit and keeps the others; for example, Flags 7 set to false
			// gives 7 & ~1 = 6, and Flags 6 set to true gives 7.
			set {DSRow.Flags=value ? DSRow.Flags|(int)FlagFields.CanOwnBy : DSRow.Flags&~(int)FlagFields.CanOwnBy;}
		}

		public bool Flags_CanOwnBy
		{
			get {return CanOwnByBit;}
			// Writes only when the value actually changes, so assigning the current value leaves
			// the row's Flags column untouched.
			set {if (CanOwnByBit != value) CanOwnByBit=value;}
		}

		private bool CanAssignToBit // Not to be published
		{
			get {return (DSRow.Flags &(int)FlagFields.CanAssignTo)!=0;}
			set {DSRow.Flags=value ? DSRow.Flags|(int)FlagFields.CanAssignTo : DSRow.Flags&~(int)FlagFields.CanAssignTo;}
		}

		public bool Flags_CanAssignTo
		{
			get {return CanAssignToBit;}
			set {if (CanAssignToBit != value) CanAssignToBit=value;}
		}

		private bool CanContactBit // Not to be published
		{
			get {return (DSRow.Flags &(int)FlagFields.CanContact)!=0;}
			set {DSRow.Flags=value ? DSRow.Flags|(int)FlagFields.CanContact : DSRow.Flags&~(int)FlagFields.CanContact;}
		}

		public bool Flags_CanContact
		{
			get {return CanContactBit;}
			set {if (CanContactBit != value) CanContactBit=value;}
		}

		public override int ComputerIDStamp
		{
			get {return DSRow.ComputerIDStamp;}
			set {DSRow.ComputerIDStamp=value;}
		}

		public override int ActorIDStamp
		{
			get {return DSRow.ActorIDStamp;}
			set {DSRow.ActorIDStamp=value;}
		}

		public override DateTime DateStamp
		{
			get {return DSRow.DateStamp;}
			set {DSRow.DateStamp=value;}
		}

		#endregion

		/// <summary>
		/// Casts the base CptValue on every read, so a stored value that is not an ActorCpt throws
		/// InvalidCastException here.
		/// </summary>
		internal ActorCpt Cpt
		{
			get {return (ActorCpt)CptValue;}
			set {CptValue=value;}
		}

		/// <summary>
		/// Reads and writes FreshRow rather than DSRow, so these stamps can differ from
		/// ComputerIDStamp, ActorIDStamp and DateStamp above.
		/// </summary>
		protected override int FreshComputerIDStamp
		{
			get {return FreshRow.ComputerIDStamp;}
			set {FreshRow.ComputerIDStamp=value;}
		}

		protected override int FreshActorIDStamp
		{
			get {return FreshRow.ActorIDStamp;}
			set {FreshRow.ActorIDStamp=value;}
		}

		protected override DateTime FreshDateStamp
		{
			get {return FreshRow.DateStamp;}
			set {FreshRow.DateStamp=value;}
		}

		protected override string RowDescription
		{
			get {return "User Profile #"+ActorID;}
		}

		/// <summary>
		/// Builds a key condition from the current ActorID; for actor 42 this yields "ActorID=42".
		/// </summary>
		protected override string KeyCondition
		{
			get {return "ActorID="+ActorID;}
		}

		protected override string RowLabel
		{
			get {return "user profile";}
		}
	}
}
