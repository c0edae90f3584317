/*
 * Adds and removes thirteen named DataRelations that tie the Item table's ID columns in the
 * DSDatabase dataset to the Attribute and Actor tables and to Item itself. The constructor caches
 * the dataset's relation collection, the Item constraints and the three tables. CreateRelations
 * adds the relations and sets a flag, and RemoveRelations takes them out again along with the Item
 * constraints that carry the same names. Disposing calls RemoveRelations only when that flag is
 * set, then drops the cached references.
 */
namespace Drabetro.TaskMerlin
{
	using System;
	using System.Data;
	using Drabetro.TaskMerlin.DB;

	/// <summary>
	/// This class manages the relations on the Item table
	/// </summary>
	internal class ItemRelationManager : IDisposable
	{
		/// <summary>
		/// Each name is used both to add its relation and, in RemoveRelations, to remove the Item
		/// constraint of that name, so renaming one affects both.
		/// </summary>
		const string ItemTypeRelationName = "Item_ItemType";
		const string StatusTypeRelationName = "Item_StatusType";
		const string PriorityRelationName = "Item_Priority";
		const string ImpactRelationName = "Item_Impact";
		const string ContextRelationName = "Item_Context";
		const string ParentRelationName = "Item_Parent";
		const string LinkedToRelationName = "Item_LinkedTo";
		const string OwnerRelationName = "Item_Owner";
		const string CreatedByRelationName = "Item_CreatedBy";
		const string ModifiedByRelationName = "Item_ModifiedBy";
		const string OwnedByRelationName = "Item_OwnedBy";
		const string AssignedToRelationName = "Item_AssignedTo";
		const string ContactRelationName = "Item_Contact";
		DocDB		Database;
		DataRelationCollection relations;
		ConstraintCollection itemConstraints;
		DB.DSDatabase.ItemDataTable itemTable;
		DB.DSDatabase.AttributeDataTable attributeTable;
		DB.DSDatabase.ActorDataTable actorTable;
		/// <summary>
		/// These fields are filled by CreateRelations and reset to null by RemoveRelations, so they
		/// are null outside that window.
		/// </summary>
		internal DataRelation			ItemTypeRelation;
		internal DataRelation			StatusTypeRelation;
		internal DataRelation			PriorityRelation;
		internal DataRelation			ImpactRelation;
		internal DataRelation			ContextRelation;
		internal DataRelation			ParentRelation;
		internal DataRelation			LinkedToRelation;
		internal DataRelation			OwnerRelation;
		internal DataRelation			CreatedByRelation;
		internal DataRelation			ModifiedByRelation;
		internal DataRelation			OwnedByRelation;
		internal DataRelation			AssignedToRelation;
		internal DataRelation			ContactRelation;
		/// <summary>
		/// Set only after all thirteen Add calls succeed; if one throws, it stays false and Dispose
		/// will not remove the relations already added.
		/// </summary>
		bool			relationsCreated;
		bool			disposed;

		internal ItemRelationManager(DocDB database)
		{
			// initialize
			Database = database;
			relations = database.DSDatabase.Relations;
			itemConstraints = database.DSDatabase.Item.Constraints;
			itemTable = database.DSDatabase.Item;
			attributeTable = database.DSDatabase.Attribute;
			actorTable = database.DSDatabase.Actor;
		}

		~ItemRelationManager()
		{
			// Passing false means the finalizer touches no managed state and only marks the
			// instance disposed.
			Dispose(false);
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		public void Dispose() 
		{
			if (disposed)
				return;
			Dispose( true );
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected virtual void Dispose( bool disposing )
		{
			if (disposed)
				return;
			if( disposing ) 
			{
				// An exception from RemoveRelations is swallowed here, which also skips the
				// reference clearing below it, while disposed is still set afterwards.
				try
				{
					if (relationsCreated)
						RemoveRelations();
					Database = null;
					relations = null;
					itemConstraints = null;
					itemTable = null;
					attributeTable = null;
					actorTable = null;
				}
				catch
				{
				}
			}
			disposed = true;
		}

		internal string Parent(DataRelation dataRelation)
		{
			// Builds the Parent(RelationName) prefix of an ADO.NET column expression, for example
			// "Parent(Item_ItemType)" for ItemTypeRelation, to which a caller can append a parent
			// column name.
			return "Parent("+dataRelation.RelationName+")";
		}

		/// <summary>
		/// Returns the new relation, or throws in every failure case after trying to repair the
		/// child column's values.
		/// </summary>
		DataRelation Add(string name,DataColumn parent,DataColumn child)
		{
			try
			{
				return Database.DSDatabase.Relations.Add(name,parent,child);
			}
			catch
			{
				// The repair result is recorded on the database as well as used for the message.
				Database.Repaired = Database.Helper.FixInvalidColumnValues(parent,child);
				if (!Database.Repaired)
					throw new Exception("Unable to repair \""+child.ColumnName+"\"");
				// Even a successful repair ends in an exception, so CreateRelations stops at this
				// relation and the message names the repaired column.
				throw new Exception("Repaired \""+child.ColumnName+"\"");
			}
		}

		internal void CreateRelations()
		{
			// define the relations
			ItemTypeRelation = Add(ItemTypeRelationName,attributeTable.AttributeIDColumn,itemTable.ItemTypeIDColumn);
			StatusTypeRelation = Add(StatusTypeRelationName,attributeTable.AttributeIDColumn,itemTable.StatusIDColumn);
			PriorityRelation = Add(PriorityRelationName,attributeTable.AttributeIDColumn,itemTable.PriorityIDColumn);
			ImpactRelation = Add(ImpactRelationName,attributeTable.AttributeIDColumn,itemTable.ImpactIDColumn);
			ContextRelation = Add(ContextRelationName,attributeTable.AttributeIDColumn,itemTable.ContextIDColumn);
			// These three relations make Item its own parent table, pointing the parent, linked-to
			// and owner item columns at ItemID.
			ParentRelation = Add(ParentRelationName,itemTable.ItemIDColumn,itemTable.ParentItemIDColumn);
			LinkedToRelation = Add(LinkedToRelationName,itemTable.ItemIDColumn,itemTable.LinkedToItemIDColumn);
			OwnerRelation = Add(OwnerRelationName,itemTable.ItemIDColumn,Database.Tables.Item.Columns.OwnerItemIDColumn);
			// From here on the relations link the Item table's actor columns to ActorID.
			CreatedByRelation = Add(CreatedByRelationName,actorTable.ActorIDColumn,itemTable.CreatedByIDColumn);
			ModifiedByRelation = Add(ModifiedByRelationName,actorTable.ActorIDColumn,itemTable.ModifiedByIDColumn);
			OwnedByRelation = Add(OwnedByRelationName,actorTable.ActorIDColumn,itemTable.OwnedByIDColumn);
			AssignedToRelation = Add(AssignedToRelationName,actorTable.ActorIDColumn,itemTable.AssignedToIDColumn);
			ContactRelation = Add(ContactRelationName,actorTable.ActorIDColumn,itemTable.ContactIDColumn);
			relationsCreated = true;
		}

		/// <summary>
		/// Removing a DataRelation leaves its constraints in place, so after each group of
		/// relations the Item constraints with the same names are removed explicitly.
		/// </summary>
		internal void RemoveRelations()
		{
			// remove the relations
			relations.Remove(ItemTypeRelation);
			ItemTypeRelation = null;
			relations.Remove(StatusTypeRelation);
			StatusTypeRelation = null;
			relations.Remove(PriorityRelation);
			PriorityRelation = null;
			relations.Remove(ImpactRelation);
			ImpactRelation = null;
			relations.Remove(ContextRelation);
			ContextRelation = null;
			itemConstraints.Remove(ItemTypeRelationName);
			itemConstraints.Remove(StatusTypeRelationName);
			itemConstraints.Remove(PriorityRelationName);
			itemConstraints.Remove(ImpactRelationName);
			itemConstraints.Remove(ContextRelationName);
			relations.Remove(ParentRelation);
			ParentRelation = null;
			relations.Remove(LinkedToRelation);
			LinkedToRelation = null;
			relations.Remove(OwnerRelation);
			OwnerRelation = null;
			itemConstraints.Remove(ParentRelationName);
			itemConstraints.Remove(LinkedToRelationName);
			itemConstraints.Remove(OwnerRelationName);
			relations.Remove(CreatedByRelation);
			CreatedByRelation = null;
			relations.Remove(ModifiedByRelation);
			ModifiedByRelation = null;
			relations.Remove(ContactRelation);
			ContactRelation = null;
			relations.Remove(AssignedToRelation);
			AssignedToRelation = null;
			relations.Remove(OwnedByRelation);
			OwnedByRelation = null;
			itemConstraints.Remove(CreatedByRelationName);
			itemConstraints.Remove(ModifiedByRelationName);
			itemConstraints.Remove(ContactRelationName);
			itemConstraints.Remove(AssignedToRelationName);
			itemConstraints.Remove(OwnedByRelationName);
			// Cleared so that a later Dispose does not try to remove the relations again.
			relationsCreated = false;
		}
	}
}
