/*
 * Base for the table row wrappers: it holds a DataRow, links that row back to its wrapper through
 * a calculated column, and records the current operation and its outcome. Saving, deleting and
 * opening are passed to the owning table, and OK then checks whether State matches what Operation
 * expects. Conflict detection rests on a second, detached fresh row loaded by the subclass's
 * KeyCondition, compared through the Fresh* stamps and copied back on revert. MakeOK settles a
 * stale or defunct row, and ShowError turns the state into a message built from RowLabel.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	public abstract class DBRow : IDisposable
	{ // abstract //
		#region Private Constants ////////////////////////////////////////
		/// <summary>
		/// Format that HasMatchingDateStamp uses to compare times while ignoring digits below the
		/// millisecond.
		/// </summary>
		private const string kDateFormatMS= "MM/dd/yyyy hh:mm:ss.fff"; // for milliseconds
        private const string kDateFormatTicks = "MM/dd/yyyy hh:mm:ss.fffffff"; // for seconds+7 digits
		#endregion

		#region Private Attributes ///////////////////////////////////////
		protected DBTable _Table;
		protected DataRow _DSRow;
		/// <summary>
		/// Detached copy of the row as last read from the database or snapshotted, kept beside
		/// _DSRow for conflict checks and reverts. It is null until LoadFreshRow or CreateFreshRow
		/// runs, and also after LoadFreshRow finds no match.
		/// </summary>
		protected DataRow _DSFreshRow;
		private bool _Disposed;
		/// <summary>
		/// Operation records what was attempted and State records what came of it; SetOperation
		/// resets State so that an old result never carries into a new attempt.
		/// </summary>
		internal DBRowOperation Operation;
		public DBRowState State;
		#endregion

		#region Abstract ////////////////////////////////////////////////
		public abstract int ComputerIDStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		protected abstract int FreshComputerIDStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		public abstract int ActorIDStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		protected abstract int FreshActorIDStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		public abstract DateTime DateStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		protected abstract DateTime FreshDateStamp { [DoNotObfuscate] get; [DoNotObfuscate] set; }
		protected abstract string KeyCondition { [DoNotObfuscate] get; }
		protected abstract string RowDescription { [DoNotObfuscate] get; }
		protected abstract string RowLabel { [DoNotObfuscate] get; }
		#endregion

		#region Constructors ////////////////////////////////////////////
		internal DBRow(DBTable table, DataRow dsRow)
		{
			this._Table= table;
			this._DSRow= dsRow;

			// Stores this wrapper in the DataRow's calculated column, so code that holds only the
			// DataRow can get back to its DBRow.
			this.ContainerRow= this;
		}
		~DBRow()
		{
			Dispose(false);
		}
		public void Dispose()
		{
			if (_Disposed) return;
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The container link is cleared before _DSRow and _Table because the ContainerRow setter
		/// needs both; in the reverse order the setter would return early and the DataRow would
		/// keep referencing the wrapper.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (_Disposed) return;

			if (disposing)
			{
				// disconnect container //

				// free references //
				this.ContainerRow= null;
				this._DSFreshRow= null;
				this._DSRow= null;
				this._Table= null;
			}
			_Disposed= true;
		}
		#endregion

		#region Attributes //////////////////////////////////////////////
		public DBTable Table { get { return _Table; } }
		internal DataRow DSRow { get { return _DSRow; } }
		internal DataRow FreshDSRow { get { return _DSFreshRow; } }
		#endregion

		#region Container Methods ////////////////////////////////////////
		private DBRow ContainerRow
		{
			get
			{
				// Returns null when there is no DataRow or when the column holds DBNull; otherwise
				// it casts the stored object back to DBRow.
				if (DSRow == null) return null;
				object dbRow= DSRow[ Table.Columns.calculatedColumn ];
				if (dbRow == DBNull.Value) return null;
				return (DBRow) dbRow;
			}
			set
			{
				if (DSRow == null) return;
				// A null wrapper is stored as DBNull.Value, which is the marker the getter checks
				// for.
				DSRow[Table.Columns.calculatedColumn]= 
					(value!=null)? (object) value : DBNull.Value;
			}
		}
		#endregion

		#region Edit Methods //////////////////////////////////////////////
		public void BeginEdit() { _DSRow.BeginEdit(); }
		public void EndEdit() { _DSRow.EndEdit(); }
		public void Touch() { BeginEdit(); }

		internal void Add(int actorIDStamp, int computerIDStamp) { _Table.AddRow(this, actorIDStamp, computerIDStamp); }
		/// <summary>
		/// Add goes straight to the table, while Modify, Delete and Test use the table's retry
		/// variants; each one forwards the actor and computer stamps.
		/// </summary>
		internal void Modify(int actorIDStamp, int computerIDStamp) { _Table.ModifyRowWithRetry(this, actorIDStamp, computerIDStamp); }
		internal void Delete(int actorIDStamp, int computerIDStamp) { _Table.DeleteRowWithRetry(this, actorIDStamp, computerIDStamp); }
		internal void Test(int actorIDStamp, int computerIDStamp) { _Table.TestRowWithRetry(this, actorIDStamp, computerIDStamp); }

		/// <summary>
		/// A DataRow that was created but never added to its DataTable reports Detached, so it
		/// counts as not persistent.
		/// </summary>
		public bool Persistent { get { return (DSRow.RowState != DataRowState.Detached); } }

		/// <summary>
		/// Each operation has one expected outcome: Test, Add and Modify must leave the row Fresh,
		/// Delete must leave it Defunct, and no operation expects None. Any other pairing, or an
		/// unlisted operation, is not OK.
		/// </summary>
		public bool OK
		{
			get
			{
				switch (Operation)
				{
					case DBRowOperation.None:
						return (State == DBRowState.None);
					case DBRowOperation.Test:
					case DBRowOperation.Add:
                    case DBRowOperation.Modify:
						return (State == DBRowState.Fresh);
					case DBRowOperation.Delete:
						return (State == DBRowState.Defunct);
					default:
						return false;
				}
			}
		}
        /// <summary>
        /// Only network loss and simultaneous updates count here; Stale, Defunct and Broken are
        /// excluded.
        /// </summary>
        public bool RecoverableError
        {
            get { return (State == DBRowState.NetworkError || State == DBRowState.SimultaneityError); }
        }
        public bool OKOrRecoverableError
        {
            get { return (OK || RecoverableError); }
        }

		public void ResetOperation()
		{
			this.Operation= DBRowOperation.None;
			this.State= DBRowState.None;
		}
		internal void SetOperation(DBRowOperation operation)
		{
			this.Operation= operation;
			this.State= DBRowState.None;
		}

		internal void SetState(DBRowState state)
		{
			this.State= state;
		}
		/// <summary>
		/// DateStamp takes the local time at the moment of the call.
		/// </summary>
		internal void SetStamps(int actorIDStamp, int computerIDStamp)
		{
			this.ActorIDStamp= actorIDStamp;
			this.DateStamp= DateTime.Now;
			this.ComputerIDStamp= computerIDStamp;
		}

		/// <summary>
		/// Returns false when no fresh row is loaded. Otherwise an exact match wins, and failing
		/// that the two times are compared as text to the millisecond; for example, .1234567 and
		/// .1239999 both print as .123 and match, while .123 and .124 do not.
		/// </summary>
		internal bool HasMatchingDateStamp
		{
			get
			{
				if (FreshDSRow == null) return false;
                if (this.DateStamp == this.FreshDateStamp) return true;
                else return (this.DateStamp.ToString(kDateFormatMS) == this.FreshDateStamp.ToString(kDateFormatMS));
            }
		}
		internal bool MatchesFreshActorID(int actorIDStamp) { return (actorIDStamp == this.FreshActorIDStamp); }
		internal bool MatchesFreshComputerID(int computerIDStamp) { return (computerIDStamp == this.FreshComputerIDStamp); }

		/// <summary>
		/// A Stale row takes the database values through Revert, and a Defunct row is removed from
		/// the DataTable and drops its DataRow; other states are left unchanged.
		/// </summary>
		public void MakeOK()
		{
			if (this.State == DBRowState.Stale) Revert();
			else if (this.State == DBRowState.Defunct)
			{
				if (DSRow != null) _Table.DSTable.Rows.Remove(DSRow);
				_DSRow= null;
			}
		}

		#region Database Methods ////////////////////////////////////////
		/// <summary>
		/// Selects the row using KeyCondition; an empty key leaves out the WHERE clause, so the
		/// first row returned is used. On a match the values go into a new detached row of the same
		/// table and the method returns true; with no match the fresh row is cleared and it returns
		/// false. The reader is closed even when the query throws.
		/// </summary>
		internal bool LoadFreshRow()
		{
            OleDbDataReader reader= null;
			try
			{
                string keyString= this.KeyCondition;
                if (keyString != string.Empty) keyString= " WHERE " + keyString;

                var command= new OleDbCommand("SELECT * FROM " + _Table.DSTable.TableName + keyString, _Table.Database.Port.Connection);
                reader= command.ExecuteReader();
				// Read is called before HasRows is checked so that, when a row exists, the reader
				// is already positioned on it for ChangeData.
				reader.Read();
				if (!reader.HasRows)
				{
					_DSFreshRow= null;
					return false;
				}
				_DSFreshRow= _Table.DSTable.NewRow();
				ChangeData(_DSFreshRow, reader);
				return true;
			}
            finally
            {
                if (reader != null) reader.Close();
            }
		}
		/// <summary>
		/// Snapshots the in-memory values as the fresh row by copying every writable column.
		/// </summary>
		internal void CreateFreshRow()
		{
            this._DSFreshRow = this._Table.DSTable.NewRow();
			Change(FreshDSRow, DSRow); 
		}
		/// <summary>
		/// Copies through Change, so read-only columns keep their current values; it does nothing
		/// when there is no fresh row.
		/// </summary>
		internal void AcceptFreshValues()
		{
			if (FreshDSRow != null) Change(DSRow, FreshDSRow);
		}
		/// <summary>
		/// Overwrites the data columns with the fresh values, then accepts the changes so the row
		/// no longer counts as modified. Any failure is rethrown with the row description, keeping
		/// the cause as the inner exception.
		/// </summary>
		private void Revert()
		{
			try
			{
				if (FreshDSRow != null)
				{
					ChangeData(DSRow, FreshDSRow);
					DSRow.AcceptChanges();
				}
			}
			catch (Exception ex)
			{throw new Exception("Unable to refresh row for " + RowDescription, ex);}
		}
        /// <summary>
        /// Columns that are DBColumn instances count as non-data and are skipped by both ChangeData
        /// overloads.
        /// </summary>
        private bool IsData(DataColumn column)
        {
            return !(column is DBColumn);
        }
        /// <summary>
        /// Change filters on ReadOnly while ChangeData filters on IsData, so the two copy different
        /// sets of columns; both wrap the copy in a single BeginEdit/EndEdit pair.
        /// </summary>
        private void Change(DataRow rowToChange, DataRow rowHavingData)
		{
			rowToChange.BeginEdit();
			foreach (DataColumn column in rowToChange.Table.Columns)
				if (!column.ReadOnly) rowToChange[column.ColumnName]= rowHavingData[column.ColumnName];
			rowToChange.EndEdit();
		}
		private void ChangeData(DataRow rowToChange, DataRow rowHavingData)
		{
			rowToChange.BeginEdit();
			foreach (DataColumn column in rowToChange.Table.Columns)
                if (IsData(column))
                    rowToChange[column.ColumnName] = rowHavingData[column.ColumnName];
			rowToChange.EndEdit();
		}
        private void ChangeData(DataRow rowToChange, OleDbDataReader rowReader)
        {
            rowToChange.BeginEdit();
            foreach (DataColumn column in rowToChange.Table.Columns)
                if (IsData(column)) rowToChange[column.ColumnName] = rowReader[column.ColumnName];
            rowToChange.EndEdit();
        }

		#endregion

		#region Error Display ////////////////////////////////////////////
        /// <summary>
        /// Static, so setting it silences ShowError for every row at once; callers then get
        /// DialogResult.OK as though the box had been dismissed.
        /// </summary>
        public static bool HandleErrorQuietly;

		public DialogResult ShowError() { return ShowError(string.Empty); }
        /// <summary>
        /// When given, the action text is appended after a blank line. The title follows the
        /// operation: Test gives "Open Failed", Delete gives "Delete Failed" and anything else
        /// gives "Update Failed".
        /// </summary>
        public DialogResult ShowError(string action)
        {
            string msg= this.FailureMessage;
			if (action != string.Empty) msg += "\n\n" + action;

			string title= "Update Failed";
			if (Operation == DBRowOperation.Test) title= "Open Failed";
			else if (Operation == DBRowOperation.Delete) title= "Delete Failed";

            if (HandleErrorQuietly) return DialogResult.OK;
			return MessageBox.Show(msg, title, 
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}
		internal string GetRowLabel() { return this.RowLabel; }

		/// <summary>
		/// The verb comes from Operation and the reason from State; for example, a Modify that
		/// ended Stale on a row labelled Priority yields "Unable to save Priority because another
		/// user has modified it." States with no listed reason get the bare sentence.
		/// </summary>
		protected virtual string FailureMessage
		{
			[DoNotObfuscate]get
			{
				string opText= "save";
				if (Operation == DBRowOperation.Test) opText= "open";
				else if (Operation == DBRowOperation.Delete) opText= "delete";
				string msg= string.Empty;
				if (State == DBRowState.Stale) msg= "Unable to " + opText + " " + this.RowLabel +
					" because another user has modified it.";
				else if (State == DBRowState.Defunct) msg= "Unable to " + opText + " " + this.RowLabel +
					" because another user has deleted it.";
				else if (State == DBRowState.Broken) msg= "Unable to " + opText + " " + this.RowLabel +
					" because another user has updated it.";
                else if (State == DBRowState.SimultaneityError) msg = "Unable to " + opText + " " + this.RowLabel +
                    " because another user is currently updating it.";
                else if (State == DBRowState.NetworkError) msg = "Unable to " + opText + " " + this.RowLabel +
                    " because the database connection has been lost.";
				else msg= "Unable to " + opText + " " + this.RowLabel +
					".";
				return msg;
			}
		}
		#endregion
		#endregion
	}
}
