using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Collections;
using System.Windows.Forms;
using System.Resources;
using System.Runtime;
using System.Collections.Generic;
using Infragistics.Shared;
using Infragistics.Win.IGControls;


namespace Infragistics.Win.UltraWinGanttView
{
	/// <summary>
	/// A read-only collection of <see cref="GanttViewContextMenuItem"/> instances.
	/// </summary>
	public class GanttViewReadOnlyMenuItemsCollection : IEnumerable<GanttViewContextMenuItem>
	{
		private Dictionary<GanttViewContextMenuAction, GanttViewContextMenuItem> items;

		private void CreateItems()
		{
			// The capacity is one less than the number of values, because None gets no item.
			Array actions = Enum.GetValues(typeof(GanttViewContextMenuAction));

			// Items are built on first access from any member, so all members see the same set of
			// item objects.
			if (this.items == null)
			{
				this.items = new Dictionary<GanttViewContextMenuAction, GanttViewContextMenuItem>(actions.Length - 1);

				foreach (GanttViewContextMenuAction action in actions)
				{
					if (action == GanttViewContextMenuAction.None)
						continue;

					GanttViewContextMenuItem item = new GanttViewContextMenuItem(action);
					this.items.Add(action, item);
				}
			}
		}

		/// <summary>
		/// Returns the item based on the specified action.
		/// </summary>
		public GanttViewContextMenuItem this[GanttViewContextMenuAction action]
		{
			get
			{
				// None is rejected with KeyNotFoundException here; the dictionary lookup would
				// also throw, but after building items.
				if (action == GanttViewContextMenuAction.None)
					throw new KeyNotFoundException();

				this.CreateItems();
				return this.items[action];
			}
		}

		/// <summary>
		/// Returns the item based on its assigned key.
		/// </summary>
		/// <exception cref="System.Collections.Generic.KeyNotFoundException">The specified item could not be found in the collection.</exception>
		public GanttViewContextMenuItem this[string key]
		{
			get
			{
				this.CreateItems();
				GanttViewContextMenuAction action = GanttViewContextMenuAction.None;
				try
				{
					// Enum.Parse is case-sensitive, and it also accepts numeric strings; every
					// parse failure is turned into KeyNotFoundException.
					action = (GanttViewContextMenuAction)Enum.Parse(typeof(GanttViewContextMenuAction), key);
				}
				catch (Exception)
				{
					throw new KeyNotFoundException();
				}

				// A key that parses to None, or to a number with no item, throws
				// KeyNotFoundException from this lookup.
				return this.items[action];
			}
		}

		/// <summary>
		/// Returns the count of <see cref="GanttViewContextMenuItem"/> instances contained.
		/// </summary>
		public int Count
		{
			get
			{
				this.CreateItems();
                return this.items.Count;
			}
		}

        /// <summary>
        /// Returns an enumerator for enumerating the collection.
		/// </summary>
		/// <returns></returns>
		IEnumerator<GanttViewContextMenuItem> IEnumerable<GanttViewContextMenuItem>.GetEnumerator()
        {
            this.CreateItems();
			// Order follows the dictionary, which for adds alone follows the enum order, and the
			// menu shows items in this order.
			foreach (GanttViewContextMenuItem item in this.items.Values)
				yield return item;
		}

		/// <summary>
		/// Returns an enumerator for enumerating the collection.
		/// </summary>
		/// <returns></returns>
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			IEnumerable<GanttViewContextMenuItem> enumerable = this;
			return enumerable.GetEnumerator();
		}
	}
}
