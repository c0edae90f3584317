/*
 * Derives owner item IDs: an item's owner is its nearest ancestor flagged as an owner item.
 * CalculateOwnerItemID reads the owner from the parent, and SetChildOwnerItemIDs pushes the owner
 * down the subtree, restarting at each nested owner item.
 */
namespace Drabetro.TaskMerlin.Cpts.Item{
	internal class IsOwnerItem
	{
		internal static int CalculateOwnerItemID(ItemCpt cpt)
		{
			int ownerItemID;
			bool IsParentOwnerItem = cpt.Parent.DBRow.IsOwnerItem;
			if (IsParentOwnerItem)
				ownerItemID = cpt.Parent.ID;
			else
				ownerItemID = cpt.Parent.DBRow.OwnerItemID;
			return ownerItemID;
		}

		internal static void SetChildOwnerItemIDs(ItemCpt cpt)
		{
			int ownerItemID; 
			if (cpt.DBRow.IsOwnerItem)
				ownerItemID = cpt.ID;
			else
				ownerItemID = cpt.DBRow.OwnerItemID;

			foreach(ItemCpt childCpt in cpt.ChildList)
			{
				childCpt.DBRow.OwnerItemID = ownerItemID;
 
				SetChildOwnerItemIDs(childCpt);
			}
		}
	}
}
