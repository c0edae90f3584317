using System;
using System.Collections.Generic;
using Drabetro.TaskMerlin.Data.Cpt;

namespace Drabetro.TaskMerlin.Data.Cpt
{
	/// <summary>
	/// Holds Item cpts
	/// </summary>
	public sealed class ItemCptContainer
	{
		private ItemCptLayer _ItemCptLayer;
		// friend
		internal ItemCptLayer RootItemCptLayer { get { return _ItemCptLayer; } }

		public List<ItemCpt> Cpts { get { return this._List; } }
		private List<ItemCpt> _List=new List<ItemCpt>();

		internal ItemCptContainer(ItemCptLayer tmCptLayer)
		{
			_ItemCptLayer = tmCptLayer;
		}

		internal void Unload(ItemCpt cpt)
		{
			// Children are unloaded first; a child still left after that stops the parent from
			// being removed.
			Unload(cpt.Cpts);

			if (cpt.Cpts.Count > 0)
				throw new Exception(
					"Cannot unload component \"" + cpt.Summary +
					"\" (still has " + cpt.Cpts.Count + " children)"
					);

			// Root cpts have no parent, so they stay in the top-level list after unloading.
			if (cpt.Parent != null)
				cpt.Parent.Cpts.Remove(cpt);
		}

		/// <summary>
		/// Unload ALL cpts
		/// </summary>
		internal void Unload()
		{
			Unload(this.Cpts);
		}

		internal void Unload(List<ItemCpt> list)
		{
			// Walks backwards because each unload removes the entry from this same list, which
			// keeps the lower indexes valid.
			for (int i = list.Count; i > 0; i--)
				this.Unload(list[i-1]);
		}

		internal ItemCpt FindContainerCptFromItemCpt(global::Drabetro.TaskMerlin.ItemCpt itemCpt)
		{
			return FindContainerCptFromItemCpt(this.Cpts, itemCpt);
		}
		
		internal ItemCpt FindContainerCptFromItemCpt(List<ItemCpt> cpts, global::Drabetro.TaskMerlin.ItemCpt itemCpt)
		{
			foreach (ItemCpt tmpItemCpt in cpts)
			{
				// Cpts whose container cpt is not loaded are skipped with their subtrees, so a
				// match below them returns null.
				if (tmpItemCpt.IsValidCpt)
				{
					if (tmpItemCpt.Cpt == itemCpt)
						return tmpItemCpt;

					if (tmpItemCpt.Cpt.HasChildren)
					{
						ItemCpt rValue = FindContainerCptFromItemCpt(tmpItemCpt.Cpts, itemCpt);
						if (rValue != null)
							return rValue;
					}
				}
			}

			return null;
		}

		/// <summary>
		/// Returns the desktop cpt for this login
		/// </summary>
		public ItemCpt DesktopCpt
		{
			// Each special folder is found by a depth-first search, so the cost grows with the
			// tree and the result is null when the folder was not accessible at login.
			get { return FindContainerCptFromItemCpt(this._ItemCptLayer.InvariantCpts.DesktopCpt); }
		}

		/// <summary>
		/// Returns the inbox cpt for this login
		/// </summary>
		public ItemCpt InboxCpt
		{
			get { return FindContainerCptFromItemCpt(this._ItemCptLayer.InvariantCpts.InboxCpt); }
		}

		/// <summary>
		/// Returns the archives folder cpt for this login
		/// </summary>
		public ItemCpt ArchivesCpt
		{
			get { return FindContainerCptFromItemCpt(this._ItemCptLayer.InvariantCpts.ArchivesCpt); }
		}

		/// <summary>
		/// Returns the bin cpt for this login
		/// </summary>
		public ItemCpt BinCpt
		{
			get { return FindContainerCptFromItemCpt(this._ItemCptLayer.InvariantCpts.BinCpt); }
		}

		/// <summary>
		/// Returns the calendar inbox cpt for this login
		/// </summary>
		public ItemCpt CalendarCpt
		{
			get { return FindContainerCptFromItemCpt(this._ItemCptLayer.InvariantCpts.CalendarInboxCpt); }
		}

		/// <summary>
		/// Create a new, temporary cpt (not yet entered into database)
		/// </summary>
		public ItemCpt CreateCpt(ItemCpt parentCpt)
		{
			// Any failure, including a null parent, is rethrown as TaskMerlinDataException with
			// the cause kept as the inner exception.
			try
			{
				ClipItem newClip = API.Item.CreateClip(this.RootItemCptLayer.DBLayers.Item, this.RootItemCptLayer.DBLayers.Attributes.ItemType.DefaultCpt, parentCpt.Cpt);
				newClip.Summary = "New item";
				global::Drabetro.TaskMerlin.ItemCpt itemCpt = API.Item.Load(this.RootItemCptLayer, parentCpt.Cpt, newClip);
				// The new cpt is created under the given parent but is not yet entered into the
				// database.
				return new ItemCpt(this, parentCpt, itemCpt);
			}
			catch (Exception ex)
			{
				throw new TaskMerlinDataException("CreateCpt failed", ex);
			}
		}
	}
}
