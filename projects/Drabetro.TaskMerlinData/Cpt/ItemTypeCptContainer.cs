/*
 * Keeps the list of item type wrappers for one item type layer, and exposes that layer's default,
 * folder, project and default calendar item types by reading the Tag that each of those layer cpts
 * carries.
 */
using System.Collections.Generic;

namespace Drabetro.TaskMerlin.Data.Cpt
{
	/// <summary>
	/// Holds ItemType cpts
	/// </summary>
	public sealed class ItemTypeCptContainer
	{
		private ItemTypeCptLayer _ItemTypeCptLayer;
		// friend
		internal ItemTypeCptLayer RootItemTypeCptLayer { get { return _ItemTypeCptLayer; } }

		public List<ItemTypeCpt> Cpts { get { return this._List; } }
		private List<ItemTypeCpt> _List = new List<ItemTypeCpt>();

		internal ItemTypeCptContainer(ItemTypeCptLayer tmCptLayer)
		{
			_ItemTypeCptLayer = tmCptLayer;
		}

		/// <summary>
		/// Each getter casts the layer cpt's Tag: a null Tag yields null, and a Tag of another type
		/// throws InvalidCastException.
		/// </summary>
		public ItemTypeCpt DefaultItemTypeCpt { get { return (ItemTypeCpt)this.RootItemTypeCptLayer.DefaultCpt.Tag; } }
		public ItemTypeCpt DefaultFolderItemTypeCpt { get { return (ItemTypeCpt)this.RootItemTypeCptLayer.FolderCpt.Tag; } }
		public ItemTypeCpt DefaultProjectItemTypeCpt { get { return (ItemTypeCpt)this.RootItemTypeCptLayer.ProjectCpt.Tag; } }
		public ItemTypeCpt DefaultCalendarItemTypeCpt { get { return (ItemTypeCpt)this.RootItemTypeCptLayer.DefaultCalendarCpt.Tag; } }
	}
}
