namespace Drabetro.TaskMerlin.Cpts.Item
{
	using System;
	using Drabetro.TaskMerlin;

	using Drabetro.TaskMerlin.Columns;

	/// <summary>
	/// Handling the repeat functionality of items.
	/// </summary>
	/// <remarks>
	/// Item.DBRow.DateStart.Value is the _item's start date
	/// Item.DBRow.DateEnd.Value is the _item's end date
	/// </remarks>
	public class Repeat
	{
		/// <summary>
		/// Reentrancy indicator for the Repeat logic.
		/// </summary>
		static Boolean _repeatsManagerIsBusy = false;

		/// <summary>
		/// Determines and stores the repeat type
		/// </summary>
		/// <param name="cpt"></param>
		internal static void CalculateRepeatColumnForCptOnly( ItemCpt cpt )
		{
			if ( cpt == null ) return;

			cpt.DBRow.SetRepeats( cpt.DBRow.Data.Item.Repeat.Type );
		}

		/// <summary>
		/// Trivial function - check whether the item is repeating.
		/// </summary>
		/// <param name="cpt"></param>
		/// <returns></returns>
		public static bool HasRepeatInformation( ItemCpt cpt )
		{
			return cpt.DBRow.Data.Item.Repeat.IsRepeating;
		} // hasRepeatInformation

		/// <summary>
		/// Determine if this _item is a repeat-item due to be repeated now
		/// </summary>
		/// <param name="cpt"></param>
		/// <returns></returns>
		internal static Boolean DueToRepeat( ItemCpt cpt )
		{
			return (GetRepeatDueSpan( cpt ) != null);
		} // dueToRepeat

		/// <summary>
		/// Determine by how much a repeat-item due to be repeated must be moved on
		/// </summary>
		/// <param name="cpt"></param>
		/// <returns></returns>
		internal static System.Nullable<System.TimeSpan> GetRepeatDueSpan( ItemCpt cpt )
		{
			// An item needs both a start and an end date to repeat.
			if ( cpt.DBRow.DateStart == null || cpt.DBRow.DateEnd == null )
				return null;

			Drabetro.TaskMerlin.DBRepeatSettings _repeat = cpt.DBRow.Data.Item.Repeat;
			System.DateTime startDate = cpt.DBRow.DateStart.Value;
			System.DateTime endDate = cpt.DBRow.DateEnd.Value;

			if ( !_repeat.IsRepeating ) return null;

			// Bale early if the unit is not relevant
			if ( _repeat.IntervalUnits == Drabetro.TaskMerlin.TimeUnit.None ) return null;

			// Bale early if its too early yet to issue a repeat
			System.DateTime lastDateRepeatIssued = System.DateTime.Now;
			// No repeat is issued until the current occurrence has ended.
			if ( endDate > lastDateRepeatIssued ) return null;

			// Bale early if its too late for the item to require a repeat
			if ( startDate > _repeat.EndDate ) return null;

			// Save origial start date to test repeats
			System.DateTime originalStartDate = startDate;
			int monthsAdded = 0;

			// Find the last time this repeat should have reissued an item - possibly the original startDate
			while ( startDate <= _repeat.EndDate && startDate <= lastDateRepeatIssued )
			{
				switch ( _repeat.IntervalUnits )
				{
					case Drabetro.TaskMerlin.TimeUnit.Days:
						startDate = startDate.AddDays(1.0);
						break;
					case Drabetro.TaskMerlin.TimeUnit.Weeks:
						startDate = startDate.AddDays(7.0);
						break;
					case Drabetro.TaskMerlin.TimeUnit.Months:
						startDate = originalStartDate.AddMonths(++monthsAdded);
						break;
					case Drabetro.TaskMerlin.TimeUnit.Years:
						startDate = startDate.AddYears(1);
						break;
				} // switch
			} // while

			// Bale if no repeat issued for this item
			if ( startDate == originalStartDate ) return null;

			//
			// If we are here its time to issue a new repeat ...
			// NOTE: We do not increase the duration of the item.
			//

			// Bale if this item has expired ...
			if ( startDate > _repeat.EndDate )	return null;

			// Only the offset is returned; the caller adds it to both start and end, so the
			// duration stays the same.
			System.TimeSpan dateDiff = startDate.Subtract( originalStartDate );

			return dateDiff;
		}
	
		/// <summary>
		/// Provide the merged item list of any repeat items.
		/// </summary>
		/// <param name="itemLayer"></param>
		/// <returns></returns>
		internal static CptList GetRepeatingItems( ItemCptLayer itemLayer )
		{
			CptList results = new CptList();
			GetRepeatingItems( results, itemLayer.Root, DateTime.Now);
			return results;
		}

		/// <summary>
		/// Iterate down the tree gathering any repeat items that should issue.
		/// </summary>
		/// <param name="results"></param>
		/// <param name="cpt"></param>
		private static void GetRepeatingItems( CptList results, ItemCpt cpt, System.DateTime date )
		{
			if ( DueToRepeat(cpt) == true )
			{
				// fault tolerance - row may be changed, even though filters say it shouldn't
				try 
				{ cpt.Layer.TestComponentRow( cpt ); }
				catch ( ItemCptRowException )
				{ 
					// This is the only exception we can handle - and its the one we
					// should not receive, since row filters exclude this bad row
					if ( cpt.DBRow.State != DBRowState.Stale )
						return;

					// Refresh the bad row ...
					cpt.Layer.RefreshCptStaleRow( cpt );
					cpt.Layer.NotifyRowModified( cpt );
				}

				// Checked again because refreshing the row may have changed its dates.
				if ( DueToRepeat(cpt) == true ) results.Add( cpt );
			}
			foreach ( ItemCpt dep in cpt.ChildList )
				GetRepeatingItems( results, dep, date ); // Recurse
		}

		/// <summary>
		/// Move the dates of the repeat items that are due on to their next repeat.
		/// </summary>
		/// <param name="dbLayers"></param>
		/// <returns></returns>
		internal static CptList ApplyRepeats( DBCptLayers dbLayers )
		{
			CptList repeat_items = GetRepeatingItems( dbLayers.Item );

			// No repeat items
			if ( repeat_items.Count == 0 )
				return repeat_items;

			// Adjust each item by its offset ...
			System.Nullable<System.TimeSpan> dateOffset;

			foreach( ItemCpt a_repeat_item in repeat_items )
			{
				// The span is computed again against the current time, so it may differ from the
				// one found while gathering.
				dateOffset = GetRepeatDueSpan( a_repeat_item );
				if ( dateOffset != null )
				{
					try
					{
						// Update item with offset ...
						a_repeat_item.DBRow.DateStart = a_repeat_item.DBRow.DateStart.Value.Add( dateOffset.Value );
						a_repeat_item.DBRow.DateEnd = a_repeat_item.DBRow.DateEnd.Value.Add( dateOffset.Value );
						// Change database with these changes ...
						// (yes only the columns which has changed are updated)
						a_repeat_item.Layer.ModifyComponentRow( a_repeat_item );
					}
					catch (ItemCptRowException)
					{
						// We're probably working with a stale view here - its okay, we are just going to
						// adjust the repeat dates, so ignore it.
					}

				}// if has repeat info
			} // foreach

			return repeat_items;
		}

		/// <summary>
		/// Manage the repeat functionality of the layer.
		/// </summary>
		/// <param name="dbLayers"></param>
		/// <remarks>
		///	Note: Boolean _repeatsManagerIsBusy reentrancy indicator
		///			is in place, since these calls are quite deep, and
		///			can fire databinding events in the treelist, which
		///			reenter UI calls, and may
		///			reenter these functions.
		/// </remarks>
		public static void HandleRepeatingItems(DBCptLayers dbLayers)
		{
			// A nested call made while repeats are being applied returns at once without doing
			// anything.
			if (_repeatsManagerIsBusy == true) return;

			try
			{
				_repeatsManagerIsBusy = true;

				ApplyRepeats( dbLayers );
			}
			catch( Exception exception )
			{
				// A failure is reported as a warning and not thrown, so the caller carries on.
				dbLayers.MsgHandler.Warning("Item Repeat Failed", string.Empty, exception);
			}
			finally
			{
				// Always clear the busy indicator ...
				_repeatsManagerIsBusy = false;
			}
		} // handleRepeatingItems

	}
}
