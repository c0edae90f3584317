using System;

using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Attributes;
using Drabetro.TaskMerlin.Cpts.Attribute;
using Drabetro.TaskMerlin.Cpts.Actor;

namespace Drabetro.TaskMerlin.Cpts.Item
{
	/// <summary>
	/// Links and unlinks items.
	/// </summary>
	public class Link
	{
		/// <summary>
		/// Links two items.
		/// </summary>
		/// <param name="linkFromCpt">The item whose <see cref="ItemRow.LinkedToItemID" /> will reference the <paramref name="linkToCpt"/> item.</param>
		/// <param name="linkToCpt">The item pointed to by <paramref name="linkFromCpt" />.</param>
		/// <returns><see langword="false" /> if <paramref name="linkFromCpt" /> and <paramref name="linkToCpt" /> are the same item, or if an exception is cancelled when a call to <see cref="ItemCptLayer.ModifyComponentRow(ItemCpt)" /> (to create the link) encounters an exception; otherwise, <see langword="true" />.</returns>
		public static bool LinkItem(ItemCpt linkFromCpt, ItemCpt linkToCpt)
		{
			// A null on either side returns false without touching any row.
			if (linkFromCpt == null || linkToCpt == null) return false;

			// An item can't link to itself
			if (linkFromCpt == linkToCpt) 
				return false;

			// Modify the item data 
			linkFromCpt.DBRow.BeginEdit();

			// Supply current data
			linkFromCpt.DBRow.LinkedToItemID = linkToCpt.ID;
			// Each change is stamped with the login component and the local time.
			linkFromCpt.DBRow.ModifiedByID = linkFromCpt.Layer.DBLayers.SafeLoginCptID;
			linkFromCpt.DBRow.DateModified = DateTime.Now;
			
			// This function throws an exception
			try 
			{
				// Only ItemCptRowException is handled here; any other exception reaches the
				// caller.
				linkFromCpt.Layer.ModifyComponentRow(linkFromCpt);
			}
			catch (ItemCptRowException ex) 
			{
				// The user may substitute another component. A null result means the change was
				// rejected, so the method returns false.
				linkFromCpt = linkFromCpt.Layer.HandleCptRowException(ex);
				
				if (linkFromCpt == null) 
					return false;
			}
			
			return true;
		}

		/// <summary>
		/// Unlinks an item.
		/// </summary>
		/// <param name="cpt">A reference to the component to unlink.</param>
		/// <returns><see langword="false" /> if a call to <see cref="ItemCptLayer.ModifyComponentRow(ItemCpt)" /> (to remove the link) encounters an exception and the user cancels the exception; otherwise, <see langword="true" />.</returns>
		public static bool UnlinkItem(ItemCpt cpt)
		{
			// A null item returns false. An item that is already unlinked returns true without
			// being stamped as modified.
			if (cpt == null) return false;
			// Is this item already unlinked?
			if (cpt.DBRow.LinkedToItemID == (int) DBItemInvariants.LinkedToNone)
				return true;

			// Modify the item data 
			cpt.DBRow.BeginEdit();

			// Supply current data
			cpt.DBRow.LinkedToItemID = (int) DBItemInvariants.LinkedToNone;
			cpt.DBRow.ModifiedByID = cpt.Layer.DBLayers.SafeLoginCptID;
			cpt.DBRow.DateModified = DateTime.Now;
			
			// This function throws an exception
			ItemCptLayer layer = cpt.Layer;
			// The layer is read before the try because cpt is overwritten with the handler's
			// result.
			try 
			{
				layer.ModifyComponentRow(cpt);
			}
			catch (ItemCptRowException ex) 
			{
				cpt = layer.HandleCptRowException(ex);
				
				if (cpt == null) 
					return false;
			}
			
			return true;
		}
	}
}
