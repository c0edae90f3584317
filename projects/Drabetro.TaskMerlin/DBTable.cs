using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// An abstract class defining common properties and functions for DataTable wrappers.
	/// </summary>
	public abstract class DBTable : IDisposable
	{
		public DocDB Database;
		/// <summary>
		/// The DataTable accessed.
		/// </summary>
		protected DataTable		_DSTable;

		/// <summary>
		/// The OleDataAdapter.
		/// </summary>
		protected OleDbDataAdapter	_DSAdapter;

		/// <summary>
		/// The DBColumnCollection defining this database's columns.
		/// </summary>
		protected DBColumnCollection	_Columns;

		/// <summary>
		/// Class to maintain statistics for this table
		/// </summary>
		public DBTableStats		Stats;

		/// <summary>
		/// Only manipuate local version of data - do not update from DB
		/// </summary>
		protected bool			LocalTableOnly;

		// Flag: bool disposed has been called
		private bool disposed;

		/// <summary>
		/// Abstract function to handle differing OleDataAdapter objects. 
		/// </summary>
		protected abstract OleDbDataAdapter CreateAdapter();

		/// <summary>
		/// Create and initialise a DBRow of the appropriate class for this table,
		/// and return as a DBRow object.
		/// </summary>
		internal abstract DBRow NewRow(DataRow row);

		/// <summary>
		/// Constructor
		/// </summary>
		internal DBTable(DocDB database, DataTable dsTable, DBColumnCollection columns)
		{
			Database = database;
			_DSTable = dsTable;
			_DSAdapter = CreateAdapter();
			_Columns = columns;
			Stats = new DBTableStats(this);
		
			// RDS systems do not automatically handle concurrency well
			// If we hit a concurrency violation, then we need to track it.
			// (on a normal access Excel database, we trap it by the exception
			// that is thrown)
			if( Database.Port.UsesRDS )
			{
				// The handler is attached only for RDS ports. Elsewhere the concurrency exception
				// reaches ExecuteModify and ExecuteDelete.
				_DSAdapter.RowUpdated += new OleDbRowUpdatedEventHandler(_RDSRowUpdated);
			}
		}
		
		~DBTable()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			if( disposed )
				return;

			// Call the Dispose() method with disposing=true.
			Dispose(true);

			// Call GC.SuppressFinalize on the current object instance.
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if( disposed )
				return;

			// Release resources of our own class
			if(disposing)
			{
				Database = null;
				_DSTable = null;
				// ClearAdapter requires all four adapter commands to be set.
				ClearAdapter();
				_Columns = null;
			}

			disposed = true;
		}

		/// <summary>
		/// Return the ADO DataTable object.
		/// </summary>
		public DataTable DSTable
		{
			get {return _DSTable;}
		}

		/// <summary>
		/// Return the ADO OleDBAdapter object.
		/// </summary>
		internal OleDbDataAdapter Adapter
		{
			get {return _DSAdapter;}
		}

		internal virtual DataColumn AutoIdColumn
		{
			// Tables whose inserts get auto-numbered IDs must override this, because the insert
			// handler writes the new ID through it.
			get { throw new Exception("Auto ID column not supported for table " + DSTable.TableName); }
		}

		/// <summary>
		/// Return base class object.
		/// </summary>
		internal DBColumnCollection Columns
		{
			get {return _Columns;}
		}

		/// <summary>
		/// Dispose of the adapter and its resources.
		/// </summary>
		private void ClearAdapter()
		{
			_DSAdapter.DeleteCommand.Dispose();
    		_DSAdapter.DeleteCommand = null;    
			_DSAdapter.InsertCommand.Dispose();
    		_DSAdapter.InsertCommand = null;
			_DSAdapter.SelectCommand.Dispose();
    		_DSAdapter.SelectCommand = null;
			_DSAdapter.UpdateCommand.Dispose();
    		_DSAdapter.UpdateCommand = null;
			_DSAdapter.Dispose();
    		_DSAdapter = null;
		}

		/// <summary>
		/// Load in data from the database.
		/// </summary>
		internal virtual void LoadData()
		{
			try
			{
				Database.RDSError = false;
				_DSAdapter.Fill(_DSTable);
				// Statistics are reset only after a fill succeeds.
				Stats.Reset();
			}
			catch(NullReferenceException E)
			{
				throw new Exception("Please run Windows Update and ensure the most recent service pack has been installed for the Microsoft .NET Framework 2.0" , E);
			}
			catch(InvalidCastException E)
			{
				// LINE A
				//
				// This line is a bit tricky. You get this exception on some wrong ODIN managaed models
				// AND when loading SQL tables (eg. BNList).  
				if( Database.Port.UsesRDS )
				{
					// If using RDS then set the RDS-specific error flag and temporarily re-throw this exception
					// so that the RDSConnectHandler can elegantly revert back to MDB access mode.
					// It's still an error, but if we don't re-throw it here, then the cast invalid datetime
					// problem persists into using the MDB.
					Database.RDSError = true;
					// An exception thrown inside one catch block is not caught by the later
					// catch(Exception), so these reach the caller unwrapped.
					throw new Exception("RDS connection failed" , E);
				}
				throw E;
			}
			catch(OleDbException E)
			{
				if( !DBErrors.IsTableNotFound(E) )
					throw E;

				// Only table-not-found OLE DB errors are replaced with this message. Other OLE DB
				// errors are rethrown unchanged.
				throw new Exception("An invalid row has been found. Ensure no other users are connected and click on the \"Compact Database\" button to compact and repair the database, before restarting TaskMerlin.");
			}
			catch(Exception E)
			{
				throw new Exception("Could not load \"" + _DSTable.TableName + "\" table. Ensure no other users are connected and click on the \"Compact Database\" button to compact and repair the database, before restarting TaskMerlin.", E);
			}
		}

		internal void LoadData(string filter)
		{
			try
			{
				try
				{
					Database.RDSError = false;
					string savedCommandText = _DSAdapter.SelectCommand.CommandText;
					// The filter is appended for one fill only. This assumes the select command
					// has no WHERE of its own, for example "SELECT * FROM T" becomes "SELECT *
					// FROM T WHERE x".
					_DSAdapter.SelectCommand.CommandText += " WHERE " + filter;
					try
					{
						_DSAdapter.Fill(_DSTable);
					}
					finally
					{
						// Restoring the text in finally stops filters from piling up across calls,
						// even when Fill fails.
						_DSAdapter.SelectCommand.CommandText = savedCommandText;
					}
				}
				catch(InvalidCastException E)
				{
					if( Database.Port.UsesRDS )
					{
						// If using RDS then set the RDS-specific error flag and temporarily re-throw this exception
						// so that the RDSConnectHandler can elegantly revert back to MDB access mode.
						// It's still an error, but if we don't re-throw it here, then the cast invalid datetime
						// problem persists into using the MDB.
						//
						// See LINE A
						//
						Database.RDSError = true;
						throw new Exception("RDS connection failed" , E);
					}
					throw E;
				}
			}
			catch(Exception E)
			{
				// Unlike the unfiltered load, every failure here, including the RDS one, is
				// wrapped by this outer catch.
				throw new Exception("Could not partially load \"" + _DSTable.TableName + "\" table", E);
			}
		}


		internal void UnloadData()
		{
			try
			{
				_DSTable.Clear();
			}
			catch(Exception E)
			{
				throw new Exception("Could not clear \"" + _DSTable.TableName + "\" table", E);
			}
		}

		internal void UnloadData(string filter)
		{
			try
			{
				DataView view = new DataView(_DSTable);

				view.RowFilter = filter;

				// Deleted rows fall out of the view's default row-state filter, so view[0] keeps
				// moving to the next match.
				while( view.Count > 0)
				{
					view[0].Row.Delete();
				}

				// AcceptChanges removes the deleted rows locally without sending them to the
				// database. It also accepts every other pending change in the table.
				_DSTable.AcceptChanges();
			}
			catch(Exception E)
			{
				throw new Exception("Could not partially clear \"" + _DSTable.TableName + "\" table", E);
			}
		}

		internal void ReloadData()
		{
			UnloadData();
			LoadData();
		}

		internal void ReloadData(string filter)
		{
			// Matching rows are dropped first so the refill replaces them, not duplicates them.
			UnloadData(filter);
			LoadData(filter);
		}

		/// <summary>
		/// Return the DBRow wrapper for a DataRow object.
		/// </summary>
		public DBRow DBRow(DataRow row)
		{
			if (row == null)
				return null;

			// The calculated column holds the DBRow wrapper object, and DBNull means no wrapper is
			// attached yet.
			object obj = row[Columns.calculatedColumn];

			if(obj == DBNull.Value)
				return null;
			else
				return (DBRow)obj;
		}

		/// <summary>
		/// Add a new data row.
		/// </summary>
		[DoNotObfuscate]
		protected virtual void DoAddRow(DataRow row)
		{
			DSTable.Rows.Add(row);
			// With LocalTableOnly the row is added to the DataTable only, yet it is still counted
			// as an insert.
			if( !LocalTableOnly )
				_DSAdapter.Update(new DataRow[]{row});
			Stats.InsertCount++;
		}

		/// <summary>
		/// Execute the add row operation, operating according the the current
		/// concurrency mode.
		/// </summary>
		private void ExecuteAdd(DBRow row, int actor, int computer)
		{
			row.SetOperation(DBRowOperation.Add);
			// Stamps are set before EndEdit and the adapter update so they are part of the values
			// written.
			row.SetStamps(actor, computer);
			row.EndEdit();
			DoAddRow(row.DSRow);
			row.SetState(DBRowState.Fresh);
		}

		internal void AddRow(DBRow row, int actor, int computer)
		{
			DBError result = DBError.None;

			// Keep retrying while the database recovers
			do
			{
				// Give it one try
				try
				{
					ExecuteAdd(row, actor, computer);
				}
					// On an exception, try to determine what went wrong.
				catch( Exception E )
				{
					result = AnalyseException(row, E);
					continue;
				}
				break;
			} while( result == DBError.None );
		}

		/// <summary>
		/// Modify a data row.
		/// </summary>
		[DoNotObfuscate]
		protected virtual void DoModifyRow(DataRow row)
		{
			// Check if changed
			try
			{
				_DSAdapter.Update(new DataRow[]{row});
			}
			catch(Exception E)
			{
				throw E;
			}
			Stats.UpdateCount++;
		}

		/// <summary>
		/// Execute the modify row operation, operating according the the current
		/// concurrency mode.
		/// </summary>
		private void ExecuteModify(DBRow row, int actor, int computer)
		{
			try
			{
				row.SetOperation(DBRowOperation.Modify);
				
				// Check if sane before proceeding.
				if (!IsHealthyRow(row))
				{
					row.SetState(DBRowState.Broken);
					return;
				}
				
				row.SetStamps(actor, computer);
				row.EndEdit();
				DoModifyRow(row.DSRow);
				row.SetState(DBRowState.Fresh);
			}
			catch(DBConcurrencyException E)
			{
				HandleConcurrencyException(row, actor, computer, E);

				// Certain systems choke on the optimistic concurrency rule, and it is not known why.
				//
				// The issue has been identified as the 'NULL' check being included in the
				// WHERE clause of the UPDATE statement for many of the columns, so the
				// optimistic concurrency rule is removed and the update retried.
				if( row.State == DBRowState.InvalidConcurrencyError )
				{
					// The full command text is kept so it can be put back once the stripped retry
					// has run.
					string newCommand = _DSAdapter.UpdateCommand.CommandText;
					int start = newCommand.IndexOf("WHERE");
					// The cut keeps everything up to and including the first "?)" after WHERE,
					// then adds ")". For example, "WHERE ((ID = ?) AND ((? = 1 AND Name IS NULL)
					// OR (Name = ?)))" becomes "WHERE ((ID = ?))", so only the key test remains.
					int commandEnd = newCommand.IndexOf("?)",start) + 2;

					// Add one set of parameter source definitions
					if( row.Table is DBActorSettingTable )
						commandEnd += 17;
					string execCommand = newCommand.Substring(0, commandEnd) + ")";
					//Remove the NULL check rule from the UPDATE SQL statement.
					try
					{
						_DSAdapter.UpdateCommand.CommandText = execCommand;			
						DoModifyRow(row.DSRow);
						row.SetState(DBRowState.Fresh);
						_DSAdapter.UpdateCommand.CommandText = newCommand;			
					} 
					catch(DBConcurrencyException E2)
					{
						// OK - we've really failed!
						_DSAdapter.UpdateCommand.CommandText = newCommand;			
						HandleConcurrencyException(row, actor, computer, E2);
						// Downgrading to Stale stops a second attempt, since the rule-free update
						// has already failed.
						if( row.State == DBRowState.InvalidConcurrencyError )
							row.State = DBRowState.Stale;
					}
				}
			}
		}

		internal void ModifyRowWithRetry(DBRow row, int actor, int computer)
		{
			DBError result = DBError.None;

			// Keep retrying while the database recovers
			do
			{
				// Give it one try
				try
				{
					ExecuteModify(row, actor, computer);
				}
					// On an exception, try to determine what went wrong.
				catch( Exception E )
				{
					result = AnalyseException(row, E);
					continue;
				}
				break;
			} while( result == DBError.None );
		}


		/// <summary>
		/// Test the health of the row, ensuring all required information is available.
		/// Return success.
		/// </summary>
		[DoNotObfuscate]
		protected virtual bool IsHealthyRow(DBRow row)
		{
			return true;
		}

		/// <summary>
		/// Test the health of the row, ensuring it connects to other DB tables
		/// Return success.
		/// </summary>
		[DoNotObfuscate]
		internal virtual bool IsCoherentRow(DBRow row)
		{
			return true;
		}


		/// <summary>
		/// Test the health of the row, ensuring any dependent records have been erased.
		/// Return success.
		/// </summary>
		[DoNotObfuscate]
		internal virtual bool IsIndependentRow(DBRow row)
		{
			return true;
		}

		/// <summary>
		/// Update all modified data rows. Return the last row NOT updated correctly.
		/// </summary>
		public DBRow ModifyRows(int actorIDStamp, int computerIDStamp)
		{
			DBRowList modifiedRows = new DBRowList();

			foreach (DataRow row in DSTable.Rows)
			{
				// Only Modified rows are gathered, so Added and Deleted rows are not sent by this
				// overload.
				if (row.RowState == DataRowState.Modified)
				{
					modifiedRows.Add(DBRow(row));
				}
			}
			return ModifyRows(modifiedRows, actorIDStamp, computerIDStamp);
		}

		/// <summary>
		/// Update specified data rows. Return the last row NOT updated correctly.
		/// </summary>
		public DBRow ModifyRows(DBRowList dbRows, int actorIDStamp, int computerIDStamp)
		{
			foreach(DBRow currentRow in dbRows)
			{
				currentRow.Modify(actorIDStamp, computerIDStamp);
				if (!currentRow.OK)
				{
					if( currentRow.RecoverableError )
						currentRow.Table.DSTable.RejectChanges();	// on thse tables,
																	// OK to reject changes
					return currentRow;
				}
			}
			// Success returns a wrapper built from a null row, not null.
			return NewRow(null);
		}

		/// <summary>
		/// Delete a data row.
		/// </summary>
		[DoNotObfuscate]
		protected virtual void DoDeleteRow(DataRow row)
		{
			// The state is read before Delete because deleting an Added row detaches it. Only rows
			// that were attached before the call are counted.
			DataRowState dataRowState = row.RowState;
			row.Delete();
			_DSAdapter.Update(new DataRow[]{row});
			if (dataRowState != DataRowState.Detached)
				Stats.DeleteCount++;
		}

		/// <summary>
		/// Execute the Delete row operation, operating according the the current
		/// concurrency mode.
		/// </summary>
		private void ExecuteDelete(DBRow row, int actor, int computer)
		{
			try
			{
				row.SetOperation(DBRowOperation.Delete);
				DoDeleteRow(row.DSRow);
				row.SetState(DBRowState.Defunct);
			}
			catch(DBConcurrencyException E)
			{
				// Rolling back the table first restores the deleted row, so LoadFreshRow and the
				// state checks work on a live row.
				DSTable.RejectChanges();
				HandleConcurrencyException(row, actor, computer, E);
				if( row.State == DBRowState.InvalidConcurrencyError )
					row.State = DBRowState.Stale;
			}
		}

		internal void DeleteRowWithRetry(DBRow row, int actor, int computer)
		{
			DBError result = DBError.None;

			// Keep retrying while the database recovers
			do
			{
				// Give it one try
				try
				{
					ExecuteDelete(row, actor, computer);
				}
					// On an exception, try to determine what went wrong.
				catch( Exception E )
				{
					result = AnalyseException(row, E);
					continue;
				}
				break;
			} while( result == DBError.None );
		}


		internal void TestRowInternal(DBRow row, int actor, int computer)
		{
			row.SetOperation(DBRowOperation.Test);
			// A true result means the row was found in the database. False marks it Defunct.
			bool found = row.LoadFreshRow();
			if( found )
			{
				if( row.HasMatchingDateStamp )
					row.SetState(DBRowState.Fresh);
				else
					row.SetState(DBRowState.Stale);
			}
			else
				row.SetState(DBRowState.Defunct);
		}

		internal void TestRowWithRetry(DBRow row, int actor, int computer)
		{
			DBError result = DBError.None;

			// Keep retrying while the database recovers
			do
			{
				// Give it one try
				try
				{
					TestRowInternal(row, actor, computer);
				}
					// On an exception, try to determine what went wrong.
				catch( Exception E )
				{
					result = AnalyseException(row, E);
					continue;
				}
				break;
			} while( result == DBError.None );
		}


		private void HandleConcurrencyException(DBRow row, int actor, int computer, DBConcurrencyException E)
		{
			try
			{
				// Is there still a row with our indices?
				if (row == null)
				{
					row.SetState(DBRowState.Defunct);
					return;
				}
				bool found = row.LoadFreshRow();
				if (!found)
					row.SetState(DBRowState.Defunct);
				else
				{
					// This may be a false concurrency exception, compare the current actor and computer numbers
					// to check this.
					if( row.MatchesFreshActorID(actor) && row.MatchesFreshComputerID(computer) )
					{
						// The exception was wrong - the row is still safe and we can still use it
						row.SetState(DBRowState.InvalidConcurrencyError);
						row.DSRow.ClearErrors();
						return;
					}
					row.SetState(DBRowState.Stale);
				}
				row.DSRow.ClearErrors();
				row.DSRow.RejectChanges();

				// After RejectChanges restores the row, a delete whose target is gone is applied
				// locally again, so the local row still ends up marked Deleted.
				if (row.Operation == DBRowOperation.Delete && row.State == DBRowState.Defunct)
					row.DSRow.Delete();	// We keep a stale version so that the system doesn't screw up.
			}
			catch
			{
				// Any failure while reloading or resetting the row surfaces as the original
				// concurrency exception.
				throw E;
			}
		}

		/// <summary>
		/// Determine what went wrong with the database operation
		/// </summary>
		private DBError AnalyseException(DBRow row, Exception E)
		{
			DBError error = DBErrors.DetermineDBError(E);

			switch( error )
			{
					// Handle Exceptions
				case DBError.Network:

						// Don't trash the actor and computer numbers of a deleted record
						if( row.Operation != DBRowOperation.Delete )
							row.CreateFreshRow();

						row.DSRow.RejectChanges();
						row.DSRow.ClearErrors();

						// Don't trash the actor and computer numbers of a deleted record
						if( row.Operation != DBRowOperation.Delete )
							row.AcceptFreshValues();

						row.SetState(DBRowState.NetworkError);
					break;

				case DBError.Simultaneity:
					
						// Don't trash the actor and computer numbers of a deleted record
						if( row.Operation != DBRowOperation.Delete )
							row.CreateFreshRow();

						row.DSRow.RejectChanges();
						row.DSRow.ClearErrors();						

						// Don't trash the actor and computer numbers of a deleted record
						if( row.Operation != DBRowOperation.Delete )
							row.AcceptFreshValues();

						row.SetState(DBRowState.SimultaneityError);
					break;

				case DBError.Corrupt:
					throw E;

				case DBError.Unknown:
					throw E;
			}

			// Check for other more serious errors here.
			error = DBErrors.ApplyNetworkRecovery(error, Database);
			return error;
		}

		public virtual void AcceptChanges()
		{
			_DSTable.AcceptChanges();
		}

		public void RejectChanges()
		{
			_DSTable.RejectChanges();
		}

		public int GetCount()
		{
			return GetCount(string.Empty);
		}

		public int GetCount(string whereClause)
		{
			DBError result = DBError.None;

			// Keep retrying while the database recovers
			do
			{
				// Give it one try
				try
				{
					string cmd = "SELECT COUNT(*) FROM " + DSTable.TableName;
					if (whereClause != string.Empty)
						cmd += " WHERE " + whereClause;

					OleDbCommand command = new OleDbCommand(cmd, Database.Port.Connection);

					// The unboxing cast requires the provider to return COUNT(*) as Int32.
					int result_val = (int)command.ExecuteScalar();
						
					return result_val;
				}
					// On an exception, try to determine what went wrong.
				catch( Exception E )
				{
					// Network errors pass through unchanged, other errors are wrapped with the
					// clause, and None retries the query.
					result = DBErrors.DetermineDBError(E);

					if( result == DBError.Network )
						throw E;

					if( result != DBError.None )
						throw new Exception("Unable to get count: " + whereClause, E);

					continue;
				}
			} while( result == DBError.None );
			throw new Exception("GetCount error");
		}

		internal int CountFiltered(string filter)
		{
			DataView view = new DataView(DSTable);
			view.RowFilter = filter;
			return view.Count;
		}

		public int CountChanges()
		{
			int count = 0;
			foreach (DataRow row in DSTable.Rows)
			{
				if(row.RowState!=DataRowState.Unchanged)
					count++;
			}
			return count;
		}

		/// <summary>
		/// Create and return a database table-specific SQL Update Text that can be used for primary key
		/// operations.
		/// </summary>
		protected virtual string RDSUpdateText(OleDbRowUpdatedEventArgs e)
		{
			throw new Exception("RDS Update not supported for table " + DSTable.TableName);
		}

		/// <summary>
		/// Catches concurrency violations on RDS systems and then sets the flag to ignore
		/// the exception.
		/// </summary>
		private void _RDSRowUpdated(object sender, OleDbRowUpdatedEventArgs e)
		{
			if( !(Database.Port.UsesRDS) )
				return;

			// Skipping the row swallows the concurrency exception. The row error left behind is
			// the only trace of the conflict.
			if(	(	e.Status == UpdateStatus.ErrorsOccurred )	&&
				(	e.Errors is DBConcurrencyException) )		
			{
				e.Row.RowError = "Optimistic Concurrency Violation";
				e.Status = UpdateStatus.SkipCurrentRow;
			}
		}

			/// <summary>
			/// Create a OleDBRowUpdated event handler.
			/// </summary>
		internal void HandleRowUpdated(
			object sender,
			OleDbRowUpdatedEventArgs e)
		{
			RowUpdatedHandler(e);
		}

			/// <summary>
			/// Process an OleDBRowUpdated event.
			/// </summary>
		private void RowUpdatedHandler(
			OleDbRowUpdatedEventArgs e)
		{
			string name = DSTable.TableName;
			try
			{
				switch(e.Status)
				{
					case UpdateStatus.Continue:
						// Row has been executed successfully.
						if(e.StatementType == StatementType.Insert)
						{
							// Retrieve the Autonumber
							int newID = (int)Database.IdentityCommand.ExecuteScalar();
							// A zero identity means the identity query gave no ID. The
							// table-specific RDS query is tried next, and the base version throws.
							if(newID == 0)
							{
								// OK, not supported, try RDS methods?
								string rdsText = RDSUpdateText(e);
								newID = (int)Database.ExecuteSQLScalar(rdsText);
								if(newID == 0)
								{
									throw new Exception("Error retrieving " + name + " ID after Insert");
								}
							}
							// Get the new ID value and store it in the auto ID column.
							int	oldID = (int)e.Row[AutoIdColumn];
							if(oldID != newID)
							{
								e.Row[AutoIdColumn] = newID;
								// Accepting after writing the ID keeps the row out of the Modified
								// state, so it is not sent again.
								e.Row.AcceptChanges();
							}
						}
						break;
				}
			}
			catch (Exception exc)
			{
				// Failures are shown, not rethrown, so the adapter's update carries on.
				MessageBox.Show(exc.Message,name  + " Row Update");
			}
		}

		public DBRowList ResetIDReferences(DataColumn column, int id, int resetToID)
		{
			DBRowList modifiedRows = new DBRowList();

			// Find all the rows and clear their corresponding cell
			DataView view = new DataView(DSTable);
			view.RowFilter = column.ColumnName + " = " + id;
			if( view.Count == 0 )
				return modifiedRows;

			int n = view.Count;
			int i=0;
			while( view.Count > 0 )	
			{
				DataRow row = view[0].Row;
				DBRow dbRow = DBRow(row);
				if( dbRow == null )
					dbRow = NewRow(row);
				modifiedRows.Add(dbRow);
				i++;
				// Changing the filtered value drops the row from the view, so view[0] moves to the
				// next match. If resetToID equals id the row never leaves the view; with n = 3 the
				// guard throws when i reaches 4.
				row[column] = resetToID;	// remove it from this view
				if( i > n )
					throw new Exception(DSTable.TableName + ":" + column.ColumnName + " reset error (" + n + "," + view.Count + "," + i + ")");
			}
			return modifiedRows;
		}

		public void DeleteIDRows(DataColumn column, int id, int actorIDStamp, int computerIDStamp)
		{
			// Find all the rows and delete them
			DataView view = new DataView(DSTable);
			view.RowFilter = column.ColumnName + " = " + id;
			int n = view.Count;
			if( view.Count > 0 )
			{
				int i=0;
				while( view.Count > 0 )	
				{
					DataRow row = view[0].Row;
					DBRow dbRow = DBRow(row);
					if( dbRow == null )
						dbRow = NewRow(row);
					// Deleting drops the row from the view the same way, and the guard stops the
					// loop if a row stays.
					dbRow.Delete(actorIDStamp, computerIDStamp);
					i++;
					if( i > n )
						throw new Exception(DSTable.TableName + " delete error (" + n + "," + view.Count + "," + i + ")");
				}
			}
			view.Dispose();
		}
	}
}
