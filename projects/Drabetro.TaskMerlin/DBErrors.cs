/*
 * Sorts exceptions thrown during database access into DBError categories and, for connection-type
 * failures, runs a retry loop that asks the document's database to reconnect. DetermineDBError
 * matches an OleDbException against fixed pairs of ErrorCode and first-error SQLState, mapping
 * several of them to Network. It also maps InvalidOperationException to Network and
 * DBConcurrencyException to Corrupt. ApplyNetworkRecovery then sends only Network results into
 * DetermineNetworkError. That method either reports recovery as None or gives up as Network. Two
 * static flags control that loop: one suppresses the message boxes, and the other switches
 * retrying off.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Implements the function DetermineDBError() that returns an enum indicating
	/// the type of database exception.
	/// </summary>
	public class DBErrors
	{
		/// <summary>
		/// When true, no dialogs are shown. The loop then makes one reconnect attempt and returns
		/// Network if it fails.
		/// </summary>
		static internal bool HandleErrorQuietly = false;

		public DBErrors()
		{
		}

		/// <summary>
		/// The Errors.Count guard keeps Errors[0] from being read on an empty collection.
		/// </summary>
		static internal bool IsTableNotFound(OleDbException ex)
		{
			if (ex.ErrorCode != unchecked((int)0x80040E23))
				return false;
			if (ex.Errors.Count < 1)
				return false;
			if (ex.Errors[0].SQLState != "3167")
				return false;
			return true;
		}

		static bool IsConnectionException(OleDbException ex)
		{
			if (ex.ErrorCode != unchecked((int)0x80040E37))
				return false;
			if (ex.Errors.Count < 1)
				return false;
			return true;
		}

		/// <summary>
		/// Relies on IsConnectionException having already ensured that at least one error exists
		/// before Errors[0] is read.
		/// </summary>
		static internal bool IsQueryNotFound(OleDbException ex)
		{
			if (false == IsConnectionException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3078")
				return false;
			return true;
		}



		static internal bool IsFieldNotFound(OleDbException ex)
		{
			if (false == IsConnectionException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3192")
				return false;
			return true;
		}

		/// <summary>
		/// Shared guard for the file-level checks below: it requires the expected ErrorCode and at
		/// least one entry in Errors.
		/// </summary>
		static bool IsFileException(OleDbException ex)
		{
			if (ex.ErrorCode != unchecked((int)0x80004005))
				return false;
			if (ex.Errors.Count < 1)
				return false;
			return true;
		}

		static internal bool IsDiskOrNetworkError(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3043")
				return false;
			return true;
		}

		static internal bool IsPathNotFound(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3044")
				return false;
			return true;
		}

		static internal bool IsDatabaseOpenFailure(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3045")
				return false;
			return true;
		}

		static internal bool IsDataChangedError(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3197")
				return false;
			return true;
		}

		static internal bool IsLockedRecordError(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3356")
				return false;
			return true;
		}

		static internal bool IsUnrecognizedFormatError(OleDbException ex)
		{
			if (false == IsFileException(ex))
				return false;
			if (ex.Errors[0].SQLState != "3343")
				return false;
			return true;
		}

		/// <summary>
		/// Each OleDb check tests a different pair of code and state, so at most one can match and
		/// the order does not change the result. Any OleDbException that matches none of them, and
		/// any other exception type, gives Unknown.
		/// </summary>
		static public DBError DetermineDBError(System.Exception ex)
		{
			if (ex is OleDbException)
			{
				// Connection errors

				if (IsQueryNotFound((OleDbException)ex))
					return DBError.Network; // set to be seen as a network error and treated accordingly

				if (IsFieldNotFound((OleDbException)ex))
					return DBError.Network; // set to be seen as a network error and treated accordingly

				if (IsDiskOrNetworkError((OleDbException)ex))
					return DBError.Network; // set to be seen as a network error and treated accordingly

				if (IsPathNotFound((OleDbException)ex))
					return DBError.Network; // set to be seen as a network error and treated accordingly

				if (IsDataChangedError((OleDbException)ex))
					return DBError.Simultaneity;

				if (IsDatabaseOpenFailure((OleDbException)ex))
					return DBError.ExclusiveAccess;

				if (IsLockedRecordError((OleDbException)ex))
					return DBError.ExclusiveAccess;

				if (IsUnrecognizedFormatError((OleDbException)ex))
					return DBError.UnrecognizedDbFormat;

				return DBError.Unknown;
			}

			if (ex is InvalidOperationException)
			{
				return DBError.Network;
			}


			if (ex is System.Data.DBConcurrencyException)
			{
				return DBError.Corrupt;
			}

			return DBError.Unknown;
		}


		/// <summary>
		/// Only Network triggers the interactive recovery. Every other category is returned
		/// unchanged.
		/// </summary>
		static internal DBError ApplyNetworkRecovery(DBError detectedError, DocDB docDB)
		{
			switch (detectedError)
			{
				case DBError.Network:
					return DetermineNetworkError(docDB);

				default:
					return detectedError;
			}
		}

		static internal bool RetryEnabled = true;

		/// <summary>
		/// Returns None only after TryReconnect succeeds. Cancel, a quiet failure, or RetryEnabled
		/// being false returns Network. When not quiet, a failed reconnect loops back and shows the
		/// Retry prompt again.
		/// </summary>
		static DBError DetermineNetworkError(DocDB docDB)
		{
			// while the database has not been recovered (no exception), ask to try to reconnect
			while (RetryEnabled)
			{
				// Defaults to Retry so that quiet mode still tries to reconnect without asking.
				DialogResult result = DialogResult.Retry;
				if (HandleErrorQuietly == false)
				{
					result = MessageBox.Show
						(
							"The connection to the database has been lost.\n\nPlease check your network connection and then press Retry.",
							"Database Connection Error",
							MessageBoxButtons.RetryCancel,
							MessageBoxIcon.Warning
							);
				}
				if (result == DialogResult.Retry)
				{
					bool IsResolved = docDB.TryReconnect();
					if (IsResolved)
					{
						if (HandleErrorQuietly == false)
						{
							MessageBox.Show
								(
									"The database connection has been restored",
									"Database Connection Restored",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information
								);
						}
						return DBError.None;
					}
					else
						if (HandleErrorQuietly)
							return DBError.Network;
				}
				else
					return DBError.Network;
			}
			return DBError.Network;
		}

	}
}
