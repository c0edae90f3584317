/*
 * Wraps one typed ActorSetting data row so the shared DBRow code can read and write it. Field and
 * stamp properties forward to the working row DSRow. The three Fresh stamps go instead to the
 * second row the base keeps as _DSFreshRow. RowDescription and KeyCondition are rebuilt on every
 * read from the current ActorID and Name, so changing either changes which row the condition
 * names.
 */
using System;

using DSActorSettingRow = Drabetro.TaskMerlin.DB.DSDatabase.ActorSettingRow;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Typed wrapper over one ActorSetting row, keyed by ActorID and Name.
	/// </summary>
	public class DBActorSettingRow : DBRow
	{
		/// <summary>
		/// Only code in this assembly creates these; the base keeps the table and row that the
		/// typed properties below cast back.
		/// </summary>
		internal DBActorSettingRow(DBActorSettingTable table, DSActorSettingRow row)
			: base(table, row)
		{
		}

		public DBActorSettingTable Table { get { return (DBActorSettingTable)_Table; } }
		public DSActorSettingRow DSRow { get { return (DSActorSettingRow)_DSRow; } }
		internal DSActorSettingRow FreshDSRow { get { return (DSActorSettingRow)_DSFreshRow; } }

		public int ActorID
		{
			get { return DSRow.ActorID; }
			set { DSRow.ActorID = value; }
		}
		public string Name
		{
			get { return DSRow.Name; }
			set { DSRow.Name = value; }
		}
		public string Data
		{
			get { return DSRow.Data; }
			set { DSRow.Data = value; }
		}

		/// <summary>
		/// These stamp overrides let the base reach ComputerIDStamp, ActorIDStamp and DateStamp
		/// through the typed working row.
		/// </summary>
		public override int ComputerIDStamp
		{
			get { return DSRow.ComputerIDStamp; }
			set { DSRow.ComputerIDStamp = value; }
		}
		public override int ActorIDStamp
		{
			get { return DSRow.ActorIDStamp; }
			set { DSRow.ActorIDStamp = value; }
		}
		public override DateTime DateStamp
		{
			get { return DSRow.DateStamp; }
			set { DSRow.DateStamp = value; }
		}
		/// <summary>
		/// The Fresh stamps read and write FreshDSRow, not DSRow, so setting one leaves the working
		/// row's stamp as it was.
		/// </summary>
		protected override int FreshComputerIDStamp
		{
			get { return FreshDSRow.ComputerIDStamp; }
			set { FreshDSRow.ComputerIDStamp = value; }
		}
		protected override int FreshActorIDStamp
		{
			get { return FreshDSRow.ActorIDStamp; }
			set { FreshDSRow.ActorIDStamp = value; }
		}
		protected override DateTime FreshDateStamp
		{
			get { return FreshDSRow.DateStamp; }
			set { FreshDSRow.DateStamp = value; }
		}

		protected override string RowDescription
		{
			// E.g. ActorID 3 and Name "Options" give "Actor Setting (3|Options)".
			get { return "Actor Setting (" + ActorID + "|" + Name + ")"; }
		}
		/// <summary>
		/// E.g. actor 3's Options row gives ActorID=3 AND Name="Options".
		/// </summary>
		protected override string KeyCondition
		{
			get { return "ActorID=" + ActorID + " AND Name=\"" + Name + "\""; }
		}
		protected override string RowLabel
		{
			get { return "user setting"; }
		}
	}
}
