/*
 * Groups the database table wrappers around one shared DocDB and drives them as a set. DBTables
 * builds one wrapper per table from the same database object. It then adds or removes the
 * calculated columns, the item relations and the loaded data across all of them, and each removal
 * step walks the tables in the reverse of the order used to add or load them. DBItemSettings is a
 * separate pass-through view over an ItemSettings whose column properties read and write the
 * wrapped object directly.
 */
using System;
using System.Data.OleDb;
using System.Xml.Serialization;
using Drabetro.TaskMerlin.DB;

using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin {
	public class DBItemSettings 
	{
		public ItemSettings Item;
		public DBRecurrenceSettings Recurrence;
		public DBRepeatSettings Repeat;

		/// <summary>
		/// The item must be non-null; the Recurrence and Repeat wrappers are built from its own
		/// sub-settings when this runs.
		/// </summary>
		internal DBItemSettings(ItemSettings item)
		{
			Item = item;
			Recurrence = new DBRecurrenceSettings(item.Recurrence);
			Repeat = new DBRepeatSettings(item.Repeat);
		}



		/// <summary>
		/// Resets the completion data on the wrapped item: the completion date becomes Time.MaxDate
		/// and the folder ID becomes -1, both written straight through to Item by the properties
		/// below.
		/// </summary>
		public void Clear()
		{
			DateCompleted = Time.MaxDate;
			CompletedFolderID = -1;
		}





		#region Database column properties

		public DateTime DateCompleted
		{
			get { return Item.DateCompleted; }
			set { Item.DateCompleted = value; }
		}

		public int CompletedFolderID
		{
			get { return Item.CompletedFolderID; }
			set { Item.CompletedFolderID = value; }
		}

		#endregion
	}













	public class DBTables : IDisposable
	{


		/// <summary>
		/// Every table wrapper below is constructed with this same database object.
		/// </summary>
		private DocDB					Database;
		public DBActorSettingTable		ActorSetting;
		public DBActorTable				Actor;
		public DBAttributeTable			Attribute;
		public DBItemTable				Item;
		public DBFilterTable			Filter;
		public DBInformationTable		Information;
		public DBSettingTable			Setting;
		public DBEventTable				Event;
		public DBPermissionTable		Permission;
		public DBItemFieldTable			ItemField;
		public DBComputerTable			Computer;
		private bool					disposed;


		#region Initialization

		internal DBTables(DocDB database)
		{
			Database			= database;
			ActorSetting		= new DBActorSettingTable(Database);
			Actor				= new DBActorTable(Database);
			Attribute			= new DBAttributeTable(Database);
			Item				= new DBItemTable(Database);
			Filter				= new DBFilterTable(Database);
			Information			= new DBInformationTable(Database);
			Setting				= new DBSettingTable(Database);
			Event				= new DBEventTable(Database);
			Permission			= new DBPermissionTable(Database);
			ItemField			= new DBItemFieldTable(Database);
			Computer			= new DBComputerTable(Database);
		}

		#endregion


		#region Finalization

		~DBTables()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			if (disposed == true)
				return;
		
			Dispose(true);

			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only drops the references to the database and the table wrappers; the wrappers
		/// themselves are not disposed here. On the finalizer path disposing is false, so only the
		/// flag is set.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposed == true)
				return;

			if (disposing)
			{
				try
				{
					Database		= null;
					ActorSetting	= null;
					Actor			= null;
					Attribute		= null;
					Item			= null;
					Filter			= null;
					Information		= null;
					Setting			= null;
					Event			= null;
					Permission		= null;
					ItemField		= null;
					Computer		= null;
				}
				catch {}
			}

			disposed = true;
		}

		#endregion


		internal void AddCalculatedColumns()
		{
			Profile.Main.Start("Add calculated columns");
			ActorSetting.Columns.AddCalculatedColumns();
			Actor.Columns.AddCalculatedColumns();
			Attribute.Columns.AddCalculatedColumns();
			Item.Columns.AddCalculatedColumns();
			Filter.Columns.AddCalculatedColumns();
			Information.Columns.AddCalculatedColumns();
			Setting.Columns.AddCalculatedColumns();
			Event.Columns.AddCalculatedColumns();
			Permission.Columns.AddCalculatedColumns();
			ItemField.Columns.AddCalculatedColumns();
			Computer.Columns.AddCalculatedColumns();
			Profile.Main.Stop();
		}

		/// <summary>
		/// Removes in exactly the reverse of the order AddCalculatedColumns uses.
		/// </summary>
		internal void RemoveCalculatedColumns()
		{
			Computer.Columns.RemoveCalculatedColumns();
			ItemField.Columns.RemoveCalculatedColumns();
			Permission.Columns.RemoveCalculatedColumns();
			Event.Columns.RemoveCalculatedColumns();
			Setting.Columns.RemoveCalculatedColumns();
			Information.Columns.RemoveCalculatedColumns();
			Filter.Columns.RemoveCalculatedColumns();
			Item.Columns.RemoveCalculatedColumns();
			Attribute.Columns.RemoveCalculatedColumns();
			Actor.Columns.RemoveCalculatedColumns();
			ActorSetting.Columns.RemoveCalculatedColumns();
		}

		internal void CreateRelations()
		{
			Item.Columns.AddRelatedTableColumns();
		}

		internal void RemoveRelations()
		{
			Item.Columns.RemoveRelatedTableColumns();
		}


		/// <summary>
		/// Runs the database version check, loads every table starting with Information and
		/// Attribute, then runs the check again. After that it stamps LoadTime and RefreshCheckTime
		/// with one shared instant and sets Refreshed. Database.Tables is this same instance when
		/// it was created by DocDB.Initialize.
		/// </summary>
		internal void LoadData()
		{
			Database.PrepareForLoad();
			Database.MsgHandler.StartupInformation("Loading data......");

			Database.Tables.Information.LoadData();
			Database.Tables.Attribute.LoadData();
			Database.Tables.Actor.LoadData();
			Database.Tables.ActorSetting.LoadData();
			Database.Tables.Item.LoadData();
			Database.Tables.Filter.LoadData();
			Database.Tables.Setting.LoadData();
			Database.Tables.Event.LoadData();
			Database.Tables.Permission.LoadData();
			Database.Tables.ItemField.LoadData();
			Database.Tables.Computer.LoadData();

			
			Database.PrepareForLoad();
			Database.LoadTime = DateTime.Now;
			Database.RefreshCheckTime = Database.LoadTime;
			Database.Refreshed = true;
		}

		/// <summary>
		/// Unloads in the exact reverse of the LoadData order. The first failure stops the
		/// sequence, leaving the later tables loaded, and is rethrown wrapped with the original as
		/// the inner exception.
		/// </summary>
		internal void UnloadData()
		{
			try
			{
				Database.Tables.Computer.UnloadData();
				Database.Tables.ItemField.UnloadData();
				Database.Tables.Permission.UnloadData();
				Database.Tables.Event.UnloadData();
				Database.Tables.Setting.UnloadData();
				Database.Tables.Filter.UnloadData();
				Database.Tables.Item.UnloadData();
				Database.Tables.ActorSetting.UnloadData();
				Database.Tables.Actor.UnloadData();
				Database.Tables.Attribute.UnloadData();
				Database.Tables.Information.UnloadData();
			}
			catch (Exception e)
			{
				throw new Exception("Could not unload data", e);
			}			
		}
		
	}



	
	
}
