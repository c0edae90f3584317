/*
 * Keeps an item row's Progress, TimeSpent, TimeRemaining and TotalTime consistent after the user
 * edits the column that FieldCpt identifies. A Progress edit derives spent and remaining time from
 * the total. A TotalTime edit recomputes remaining time and progress, and a TimeSpent edit
 * recomputes progress only. Each path returns early unless all three time values are present, and
 * every change to Progress, or derived from it, requires the login's LinkProgressAndTime rule.
 * CaptureTotalTime saves the total into previousTotalTime for TotalTime or TimeSpent edits.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Columns;
using Drabetro.TaskMerlin.DB;
using static Drabetro.TaskMerlin.DB.DSDatabase;

namespace Drabetro.TaskMerlin
{
    /// <summary>
    ///     ItemTimeTracker handles:
    ///         Updating Time & Progress directly, by user entry
    ///              hence:     LinkProgressToTime, RecalculateTimeFields
    /// </summary>
    internal class ItemTimeTracker
    {
        internal ItemCpt Cpt;
        internal ItemFieldCpt FieldCpt;
        internal TMItemFieldSettings Field { get { return FieldCpt.DBRow.Data.TMField; } }
        private double?previousTotalTime=null;
        internal ItemTimeTracker(ItemCpt cpt,ItemFieldCpt fieldCpt)
        {
            Cpt=cpt;
            FieldCpt=fieldCpt;
        }
        internal ItemTimeTracker(ItemRow row,ItemFieldCpt fieldCpt)
        {
            // Looks up the ItemCpt for the row through the field's layer database, so callers
            // holding only a row get the same behaviour.
            Cpt=fieldCpt.Layer.DBLayers.Database.Tables.Item.Cpt(row);
            FieldCpt=fieldCpt;
        }
        internal void LinkProgressToTime()
     {
        // Only a Progress edit does anything here. A progress of 0 or less leaves the times
        // untouched.
        if (FieldCpt.ID==ItemColumn.Progress)
        {
            if (!Cpt.DBRow.TimeSpent.HasValue || !Cpt.DBRow.TimeRemaining.HasValue || !Cpt.DBRow.TotalTime.HasValue) return;
            //      Compute & insert the new values if appropriate
            if (Cpt.Layer.DBLayers.LoginCpt.Settings.Rules.LinkProgressAndTime && Cpt.DBRow.Progress>0)
            {    
                // Spent time is total × progress / 100, computed in decimal and truncated toward
                // zero by the int cast. For example, total 7.5 at 33% gives 2.475, stored as 2,
                // which leaves 5.5 remaining. Remaining time is clamped at 0 for progress above
                // 100.
                double spent=(int) ((decimal) ((double) Cpt.DBRow.TotalTime.Value)*((decimal) Cpt.DBRow.Progress) / 100);
                double remaining=((double) Cpt.DBRow.TotalTime.Value) - spent;
                if (remaining<=0) remaining=0;
                Cpt.DBRow.TimeSpent=spent;
                Cpt.DBRow.TimeRemaining=remaining;
            }
        }
    }
    internal void CaptureTotalTime()
    {
        // Reads the row's current total, so it holds the old value only if called before the
        // edited value reaches the row.
        if (FieldCpt.ID==ItemColumn.TotalTime || FieldCpt.ID==ItemColumn.TimeSpent) previousTotalTime=Cpt.DBRow.TotalTime;      
    }
    internal void RecalculateTimeFields()
    {
        if (FieldCpt.ID==ItemColumn.TotalTime)
        {   //  Total Time has Changed
            //      Remaining Time=New Total-Spent
            if (Cpt.DBRow.TimeSpent==null || Cpt.DBRow.TimeRemaining==null || Cpt.DBRow.TotalTime==null) return;
            // Remaining time is the new total minus spent time, floored at 0: total 10 with 12
            // spent gives 0, not -2. It is recomputed whether or not LinkProgressAndTime is set.
            double  remaining=(double) (Cpt.DBRow.TotalTime - Cpt.DBRow.TimeSpent).Value;
            if (remaining<=0) remaining=0;
            Cpt.DBRow.TimeRemaining=remaining;
            UpdateProgressFromTime();
        }
        else if (FieldCpt.ID==ItemColumn.TimeSpent )
        {   //  Time Spent has Changed
            if (Cpt.DBRow.TimeSpent==null || Cpt.DBRow.TimeRemaining==null || Cpt.DBRow.TotalTime==null) return;
            // A TimeSpent edit leaves remaining time unchanged and only updates progress.
            UpdateProgressFromTime();
        }
    }
    private void UpdateProgressFromTime()
    {   //  These fields must be filled in to compute the progress
        //      If link is set then compute progress
        if (Cpt.Layer.DBLayers.LoginCpt.Settings.Rules.LinkProgressAndTime)
        {
            // Progress is spent / total × 100 in decimal, clamped to 0–100 and rounded by
            // Math.Round's default to-even rule. A zero or negative total gives 0. For example,
            // spent 3 of 8 gives 37.5, which rounds to 38, and spent 1 of 8 gives 12.5, which
            // rounds to 12.
            decimal progress= (Cpt.DBRow.TotalTime.GetValueOrDefault()>0 && Cpt.DBRow.TotalTime!=null) ? ((decimal) Cpt.DBRow.TimeSpent.Value)/((decimal)Cpt.DBRow.TotalTime.Value) : 0;
            progress *=  100;
            if (progress<0) progress=0;
            if (progress> 100) progress=100;
            Cpt.DBRow.Progress=(int) Math.Round(progress);
        }        
    }

    }
}
