/*
 * Wraps one typed information row from the DSDatabase data set as a DBRow, so that its
 * description, version and three stamp values are read and written directly on that row. The
 * stamps exist twice: the public overrides use the current row held in _DSRow, and the protected
 * Fresh overrides use the second row held in _DSFreshRow, each cast to the information row type.
 * The remaining overrides supply fixed text to the base class.
 */
using System;
using System.Drawing.Text;
using System.ComponentModel;
using System.IO.Compression;
using System.Security.Cryptography;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	public class DBInformationRow : DBRow
	{
		// Data bank

		internal DBInformationRow(DBInformationTable table, DSDatabase.InformationRow row) : 
			base(table, row)
		{		
		}

		// Properties

		public DBInformationTable Table {get {return (DBInformationTable)_Table;}}
		/// <summary>
		/// The cast throws InvalidCastException if _DSRow holds a row of any other type.
		/// </summary>
		public DSDatabase.InformationRow DSRow {get {return (DSDatabase.InformationRow)_DSRow;}}
		internal DSDatabase.InformationRow FreshDSRow2 {get {return (DSDatabase.InformationRow)_DSFreshRow;}}
		
		public string	Description				{get {return DSRow.Description;}	set {DSRow.Description = value;}}
		public string	Version					{get {return DSRow.Version;}		set {DSRow.Version = value;}}
		public override int ComputerIDStamp			{get {return DSRow.ComputerIDStamp;}set {DSRow.ComputerIDStamp = value;}}
		public override int ActorIDStamp 			{get {return DSRow.ActorIDStamp;}	set {DSRow.ActorIDStamp = value;}}
		public override System.DateTime DateStamp	{get {return DSRow.DateStamp;}		set {DSRow.DateStamp = value;}}
	
		// Overrides

		protected override int FreshComputerIDStamp {
			get {
				return FreshDSRow2.ComputerIDStamp;
			}
			set {
				FreshDSRow2.ComputerIDStamp = value;
			}
		}

		protected override int FreshActorIDStamp {
			get {
				return FreshDSRow2.ActorIDStamp;
			}
			set {
				FreshDSRow2.ActorIDStamp = value;
			}
		}

		protected override DateTime FreshDateStamp {
			get {
				return FreshDSRow2.DateStamp;
			}
			set {
				FreshDSRow2.DateStamp = value;
			}
		}

		/// <summary>
		/// Capitalized here, while RowLabel returns the lowercase form of the same word.
		/// </summary>
		protected override string RowDescription {
			get {
				return "Information";
			}
		}

		protected override string KeyCondition {
			get {
				return string.Empty;
			}
		}

		protected override string RowLabel {
			get {
				return "information";
			}
		}

	}
}
