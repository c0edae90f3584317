namespace Drabetro.TaskMerlin.Cpts.Attribute
{
	/// <summary>
	/// The default attribute of a layer as kept in the login's settings: an ID, with a name to
	/// fall back on when the ID is not found.
	/// </summary>
	internal static class AttributeCptHelper
	{
		/// <summary>
		/// The attribute with the stored ID; else the first child named defaultName; else the
		/// layer's first attribute (null when the layer has none).
		/// </summary>
		internal static AttributeCpt DefaultCpt(AttributeCptLayer layer, int id, string defaultName)
		{
			AttributeCpt cpt = layer.FindCptByID(id);
			if (cpt == null && defaultName.Length > 0)
				cpt = layer.FirstChildWithAttributeName(defaultName);
			if (cpt == null && layer.Root.ChildList.Count > 0)
				cpt = (AttributeCpt)layer.Root.ChildList[0];
			return cpt;
		}

		/// <summary>
		/// Stores the ID of value (0 for none) in id.
		/// </summary>
		internal static void SetDefaultCpt(AttributeCptLayer layer, ref int id, AttributeCpt value)
		{
			id = (value == null) ? 0 : value.ID;
		}
	}
}
