/*
 * Recomputes derived columns of an item and, for most columns, of its whole subtree, writing into
 * each item's DBRow or Cells. ApplyCalculationFlags tests each Calculation flag and runs the
 * matching step. The date, machine-name, accessible, archived and deleted steps fill children
 * before the item itself. The reminder, recurrence, repeat, completion and tree-order steps handle
 * the item first and then recurse. The access step touches only the given item.
 */
namespace Drabetro.TaskMerlin.Cpts.Item{
	using System;
	using IFF=Drabetro.TaskMerlin;
	using DD=System.Diagnostics.Debug;

	internal class ItemColumnCalculator
	{
	    internal static void CalculateColumns(ItemCpt cpt, Calculation calculation)
	    {
		    ApplyCalculationFlags(cpt, calculation);
	    }

		/// <summary>
		/// Each set flag runs its step once, in ascending bit order however the flags were
		/// combined. None runs nothing, and General or User runs all fourteen steps.
		/// </summary>
		internal static void ApplyCalculationFlags(ItemCpt cpt, Calculation calculation)
		{
			if ((calculation & Drabetro.TaskMerlin.Calculation.CurrentDateTime) > 0)
				CalculateCurrentDateTime(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.CurrentShortDate) > 0)
				CalculateCurrentShortDate(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.MachineName) > 0)
				CalculateMachineName(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Accessible) > 0)
				CalculateAccessible(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Archived) > 0)
				CalculateArchivedColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Deleted) > 0)
				CalculateDeletedColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.OwnerItemID) > 0)
				CalculateOwnerItemIDColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Access) > 0)
				CalculateAccessColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.DisplayedColour) > 0)
				CalculateDisplayedColourColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Reminder) > 0)
				CalculateReminderColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Recurrence) > 0)
				CalculateRecurrenceColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Completion) > 0)
				CalculateCompletionColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.Repeat) > 0)
				CalculateRepeatColumn(cpt);

			if ((calculation & Drabetro.TaskMerlin.Calculation.TreeOrder) > 0)
				CalculateTreeOrderColumn(cpt);
	    }

		private static void CalculateCurrentDateTime(ItemCpt cpt)
		{
			System.DateTime dt = IFF.Utils.Time.DateTimeWithoutSeconds(System.DateTime.Now);
			// Passing false routes dt to SetDateCurrent. The short-date step passes true with
			// today's date instead.
			CalculateCurrentDateTimeColumn(cpt, true, dt, false);
		}

		private static void CalculateCurrentShortDate(ItemCpt cpt)
		{
			System.DateTime dt = System.DateTime.Today;
			CalculateCurrentDateTimeColumn(cpt, true, dt, true);
		}

		private static void CalculateMachineName(ItemCpt cpt)
		{
			CalculateMachineNameColumn(cpt, true);
		}

		private static void CalculateAccessible(ItemCpt cpt)
		{
			CalculateAccessibleColumn(cpt, true);
		}

		private static void CalculateArchivedColumn(ItemCpt cpt)
		{
			CalculateArchivedColumn(cpt, cpt.Layer.InvariantCpts.IsInArchives(cpt), true);
		}

		private static void CalculateDeletedColumn(ItemCpt cpt)
		{
			CalculateDeletedColumn(cpt, cpt.Layer.InvariantCpts.IsInBin(cpt), true);
		}

		private static void CalculateOwnerItemIDColumn(ItemCpt cpt)
		{
			CalculateOwnerItemIDColumn(cpt, true);
		}

		private static void CalculateAccessColumn(ItemCpt cpt)
		{
			// Unlike the Accessible step, which walks the subtree, this handles only this item's
			// row.
			cpt.DBRow.CalculateAccess();
		}

		private static void CalculateDisplayedColourColumn(ItemCpt cpt)
		{
			CalculateDisplayedColourColumn(cpt, true);
		}

		/// <summary>
		/// Walks the subtree post-order with one shared dt, so every row receives the same value.
		/// </summary>
		private static void CalculateCurrentDateTimeColumn(ItemCpt cpt, bool setSubCpts, System.DateTime dt, bool date)
		{
			if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					CalculateCurrentDateTimeColumn(childCpt, setSubCpts, dt, date);
				}
			}

			if (date)
				cpt.DBRow.SetShortDateCurrent(dt);
			else
				cpt.DBRow.SetDateCurrent(dt);
		}

		private static void CalculateMachineNameColumn(ItemCpt cpt, bool setSubCpts)
		{
			if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					CalculateMachineNameColumn(childCpt, setSubCpts);
				}
			}

			cpt.DBRow.SetLoginUser(cpt.Layer.DBLayers.LoginCpt);
		}

		private static void CalculateAccessibleColumn(ItemCpt cpt, bool setSubCpts)
		{
			if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					CalculateAccessibleColumn(childCpt, setSubCpts);
				}
			}

			cpt.DBRow.Access = cpt.IsAccessible;
		}

		/// <summary>
		/// isInArivedTree starts as whether the starting item lies in the archives, and becomes
		/// true at any direct child of ArchivesCpt. Once true, it stays true for that whole
		/// subtree. Each row is written after its children.
		/// </summary>
		private static void CalculateArchivedColumn(ItemCpt cpt, bool isInArivedTree, bool setSubCpts)
		{
			if (cpt.Parent == cpt.Layer.InvariantCpts.ArchivesCpt)
				isInArivedTree = true;

			if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					CalculateArchivedColumn(childCpt, isInArivedTree, setSubCpts);
				}
			}

			cpt.DBRow.Archived = isInArivedTree;
		}

		/// <summary>
		/// Follows the same pattern as the archived column, using BinCpt and the Deleted flag.
		/// </summary>
		private static void CalculateDeletedColumn(ItemCpt cpt, bool isInDeletedTree, bool setSubCpts)
		{
			if (cpt.Parent == cpt.Layer.InvariantCpts.BinCpt)
				isInDeletedTree = true;

			if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					CalculateDeletedColumn(childCpt, isInDeletedTree, setSubCpts);
				}
			}

			cpt.DBRow.Deleted = isInDeletedTree;
		}

		private static void CalculateOwnerItemIDColumn(ItemCpt cpt, bool setSubCpts)
		{
			// Sets this row before the subtree. Descendants are updated only when setSubCpts is
			// true, which every call here passes.
			int ownerItemID = cpt.CalculateOwnerItemID();
			cpt.DBRow.OwnerItemID = ownerItemID;
   
			if (setSubCpts)
				cpt.SetChildOwnerItemIDs();
		}

		/// <summary>
		/// Only this item's colours are recalculated; children are told the selected colours and
		/// update through SetColors.
		/// </summary>
		private static void CalculateDisplayedColourColumn(ItemCpt cpt, bool setSubCpts)
		{
			cpt.Cells.DisplayedForeColor.AdminValue = cpt.GetForegroundColorFromTree();
			cpt.Cells.DisplayedBackColor.AdminValue = cpt.GetBackgroundColorFromTree();

			if (setSubCpts)
			{
				int selForeColor = cpt.GetForegroundColor();
				int selBackColor = cpt.GetBackgroundColor();
				cpt.SetColors(selForeColor, selBackColor);
			}
		}

		private static void CalculateSortOrderColumns(ItemCpt cpt)
		{
			cpt.Layer.DBTable.Utils.CalculateSortOrders(cpt.DBRow);
		}

		/// <summary>
		/// Unlike the recursive steps above, this step and the four after it handle the item before
		/// its children, always over the full subtree.
		/// </summary>
		private static void CalculateReminderColumn(ItemCpt cpt)
		{
			Reminder.CalculateReminderForCptOnly(cpt.Layer.DBLayers.LoginCpt, cpt);
			foreach (ItemCpt childCpt in cpt.ChildList)
				CalculateReminderColumn(childCpt);
		}

		private static void CalculateRecurrenceColumn(ItemCpt cpt)
		{
			Recurrence.CalculateRecurrenceColumnForCptOnly(cpt);
			foreach (ItemCpt childCpt in cpt.ChildList)
				CalculateRecurrenceColumn(childCpt);
		}
		private static void CalculateRepeatColumn(ItemCpt cpt)
		{
			Repeat.CalculateRepeatColumnForCptOnly(cpt);
			foreach (ItemCpt childCpt in cpt.ChildList)
				CalculateRepeatColumn(childCpt);
		}
		private static void CalculateCompletionColumn(ItemCpt cpt)
		{
			Completion.ApplyCompletion(cpt);
			foreach (ItemCpt childCpt in cpt.ChildList)
				CalculateCompletionColumn(childCpt);
		}

		private static void CalculateTreeOrderColumn(ItemCpt cpt)
		{
			cpt.CalculateTreeOrderColumnForCptOnly();
			foreach (ItemCpt childCpt in cpt.ChildList)
				CalculateTreeOrderColumn(childCpt);
		}

		private static void Touch(ItemCpt cpt, bool setSubCpts)
		{
		    if (setSubCpts)
			{
				foreach (ItemCpt childCpt in cpt.ChildList)
				{
					Touch(childCpt, setSubCpts);
				}
			}
			cpt.DBRow.Touch();
		}
	}
}
