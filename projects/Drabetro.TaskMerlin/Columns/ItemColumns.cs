/*
 * Converts item column IDs between a base range and ranges offset by 1000 for parent columns and
 * 2000 for owner columns, and names them with a prefix chosen by their range.
 */
namespace Drabetro.TaskMerlin.Columns {
	public class ItemColumns {
		public static string Name(ItemColumn id) {
			if ((int)id >= 0 && (int)id <= 103) return id.ToString();
			if ((int)id >= 1000 && (int)id <= 1103) return "Parent:" + id.ToString();
			if ((int)id >= 2000 && (int)id <= 2103) return "Owner:" + id.ToString();
			throw new System.Exception("Invalid Item Column ID: " + ((int)id).ToString());
		}
		public static ItemColumn ItemColumn(ItemColumnMode mode, ItemColumn id) { switch (mode) { case ItemColumnMode.Parent: return Parent(id); case ItemColumnMode.OwnerItem: return OwnerItem(id); } return Self(id); }
		/// <summary>
		/// Reduces an ID to its base value: 1005 gives (1004 % 1000) + 1 = 5. Zero is returned
		/// unchanged.
		/// </summary>
		public static ItemColumn Self(ItemColumn id) { return id == 0 ? id : (ItemColumn)(((int)id - 1) % 1000 + 1); }
		public static ItemColumn Parent(ItemColumn id) { return Self(id) + 1000; }
		public static ItemColumn OwnerItem(ItemColumn id) { return Self(id) + 2000; }
	}
}
