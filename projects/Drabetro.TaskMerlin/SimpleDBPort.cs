namespace Drabetro.TaskMerlin
{
	using System;
	using System.Windows.Forms;
	using System.Data.OleDb;

	/// <summary>
	/// Communicates with the DBPort database.
	/// </summary>
	
	public class SimpleDBPort : DBPort
	{
		//
        // CONSTRUCTORS,  DESTRUCTORS:
		//

		/// <summary>
		/// constructor for the class that sets the variables.
		/// </summary>
        
		public SimpleDBPort()
		{
		}

		////////////////////////////////////////////////////////////////////////////////

		// IMPLEMENTATION METHODS

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>		
				
		protected override void Dispose(bool disposing)
		{
			// The connection is disposed only on an explicit Dispose and not from the finalizer,
			// because it is a managed object that may already have been finalized.
			if (disposing)
			{
				_Connection.Dispose();
				_Connection = null;
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// This function opens the connection to the access 2000 datbase.
		/// </summary>

		public override bool Connect()
		{
			// A null Filename is not caught here, only an empty one.
			if (Filename == string.Empty)
			{
				throw new Exception("No database name has been specified");
			}

			// Share Deny None lets other processes open the file at the same time, while Share
			// Exclusive locks everyone else out. The choice is fixed when the connection opens, so
			// changing IsSharedMode needs a reconnect.
			string connectionString = "Data Source=\"" + Filename + "\";" +
										"Provider=Microsoft.Jet.OLEDB.4.0;"+
										"Jet OLEDB:Global Partial Bulk Ops=2;"+
										"Jet OLEDB:Registry Path=;"+
										"Jet OLEDB:Database Locking Mode=1;"+
										"Jet OLEDB:Database Password=;"+
										"Password=;"+
										"Jet OLEDB:Engine Type=5;"+
										"Jet OLEDB:Global Bulk Transactions=1;"+
										"Jet OLEDB:System database=;"+
										"Jet OLEDB:SFP=False;"+
										"Extended Properties=;" +
										(IsSharedMode ? "Mode=Share Deny None;" : "Mode=Share Exclusive;") +
										"Jet OLEDB:New Database Password=;"+
										"Jet OLEDB:Create System Database=False;"+
										"Jet OLEDB:Don't Copy Locale on Compact=False;"+
										"Jet OLEDB:Compact Without Replica Repair=False;"+
										"User ID=Admin;"+
										"Jet OLEDB:Encrypt Database=False";

			Connection.ConnectionString = connectionString;
			Connection.Open();

			return true;
		}

		/// <summary>
		/// Close the database
		/// </summary>

		public override void Disconnect()
		{
			// Errors on close are swallowed, so Disconnect never throws, even when the connection
			// is already broken.
			try
			{
				if (IsConnected)
				{
					Connection.Close();
				}
			}
			catch {}
		}
	}
}
