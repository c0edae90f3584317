/*
 * Static helpers that connect the Gantt view's grid layer to its task model. They recover the
 * TaskProxy or Task bound to a grid row or UI element, and convert between band-zero columns and
 * TaskField values. They also classify date columns, format durations with the control's TimeSpan
 * settings, check enum values and find the UltraGanttView that owns an element. The row, column
 * and task lookups return null instead of throwing when an input or an intermediate object is
 * missing, so callers can chain them and test the result once.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.ComponentModel;

using Infragistics.Shared; 
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinGanttView;
using Infragistics.Win.UltraWinGanttView.Grid;
using Infragistics.Win.UltraWinGanttView.Printing;

namespace Infragistics.Win.UltraWinGanttView.Internal
{
	internal static class GanttViewUtilities
	{
		#region Constants

		internal const AppearancePropFlags ImageProperties = (AppearancePropFlags)0x800001100L;

		internal const AppearancePropFlags ImageBackgroundProps = (AppearancePropFlags)0x800001000L;

		internal const AppearancePropFlags CommonBypassProps = (AppearancePropFlags)0x800001003L;

        #endregion Constants

        #region ToTaskProxy

        public static TaskProxy ToTaskProxy(UIElement element)
        {           
            // A null element short-circuits to null without asking for a context, and an element
            // with no UltraGridRow in its context also ends in null.
            UltraGridRow row = element != null ? element.GetContext(typeof(UltraGridRow)) as UltraGridRow : null;
            if (null == row)
                return null;

            return ToTaskProxy(row);
        }

        public static TaskProxy ToTaskProxy(UltraGridRow row)
        {
            if (null == row)
                return null;

            // The as-cast gives null when the row is bound to a list object that is not a
            // TaskProxy.
            return row.ListObject as TaskProxy;
        }

        /// <summary>
        /// Joins the strings with the current culture's list separator plus a space; under a
        /// culture whose separator is ',' the list A, B, C gives "A, B, C". Null or empty input
        /// gives an empty string, and a single item comes back with no separator.
        /// </summary>
        public static String BuildList(List<string> stringList)
        {
            if (stringList == null || stringList.Count == 0)
                return string.Empty;

            // Create a StringBuilder
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            // Get the list separator for the current culture
            string list_separator = CultureInfo.CurrentCulture.TextInfo.ListSeparator;

            // Add each item to the builder
            for (int i = 0; i < stringList.Count; i++)
            {
                builder.Append(stringList[i]);

                // The separator is written only between items, so nothing trails the last one.
                if (i < stringList.Count - 1)
                    builder.AppendFormat("{0} ", list_separator);
            }

            // Return the resulting string
            return builder.ToString();
        } 

        #endregion ToTaskProxy

        #region ColumnFromTaskField


        public static UltraGridColumn ColumnFromTaskField(GanttViewGrid grid, TaskField taskField)
        {
            if (grid == null)
                return null;

            UltraGridBand bandZero = grid.DisplayLayout.BandZero;
            // Band-zero columns are keyed by the TaskField's enum member name, so the key is the
            // text that ToString yields for that member.
            string key = taskField.ToString();

            // Checking Exists first keeps the indexer from being used with a key that has no
            // column, so a field without a column yields null.
            if (bandZero == null || !bandZero.Columns.Exists(key))
                return null;

            return bandZero.Columns[key];
        } 

        #endregion ColumnFromTaskField        

        #region TaskFieldFromColumn

        public static TaskField? TaskFieldFromColumn(UltraGridColumn column)
        {
            if (null == column)
                return null;

            string key = column.Key;

            TaskField taskField;
            bool ok = GridSettings.TaskFieldsDictionary.TryGetValue(key, out taskField);

            // A key missing from GridSettings.TaskFieldsDictionary is reported as
            // TaskField.Custom, so the result is null only when the column itself is null.
            return new TaskField?(ok ? taskField : TaskField.Custom);
        }

        #endregion TaskFieldFromColumn

        #region IsDateTimeField

        public static bool IsDateTimeField(UltraGridColumn column)
        {
            // The four task date fields count as date columns by key, whatever DataType they
            // report. Any other column qualifies only if its DataType is DateTime itself, so a
            // DateTime? column fails that second test.
            switch (column.Key)
            {
                case "ConstraintDateTime":
                case "Deadline":
                case "EndDateTime":
                case "StartDateTime":
                    return true;
            }

            if (column.DataType == typeof(DateTime))
                return true;

            return false;
        }

        #endregion IsDateTimeField

        #region GetListItemFromGridRow

        internal static Task GetTaskFromGridRow(UltraGridRow row)
        {
            if (row == null)
                return null;

            TaskProxy tp = row.ListObject as TaskProxy;

            if (tp == null)
                return null;

            return tp.Task;
        }

        #endregion GetListItemFromGridRow

        #region GridRowFromOwnerContext

        internal static UltraGridRow GridRowFromOwnerContext(object ownerContext)
        {
            return GridEmbeddableEditorOwnerInfoBase.GetRowFromOwnerContext(ownerContext);            
        } 

        #endregion GridRowFromOwnerContext

        #region FormatTimeSpan

        internal static string FormatTimeSpan(TimeSpan value, TimeSpanFormat format, UltraGanttView control)
        {
            // Without a control there are no format settings, so the TimeSpan's own ToString is
            // used and the format argument has no effect.
            if (control == null)
                return value.ToString();

            TimeSpanFormatInfo tsfi = control.DefaultTimeSpanFormatInfo;

            return TimeSpanEditor.Format(value, format, tsfi);
        }

        #endregion FormatTimeSpan

        #region ValidateEnum

        private static bool IsEnumFlags(Type enumType)
        {
            object[] flagsAttributes = enumType.GetCustomAttributes(typeof(FlagsAttribute), true);
            // Inherited attributes are searched too; the enum counts as flags when at least one
            // FlagsAttribute is found.
            return flagsAttributes != null && 0 < flagsAttributes.Length;
        }

        internal static void ValidateEnum(Type enumType, object enumVal)
        {
            // An undefined value is still accepted when the enum is a flags enum, because combined
            // flag values are not individually defined members.
            if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(enumType.Name, (int)enumVal, enumType);
        }

        internal static void ValidateEnum(string argumentName, Type enumType, object enumVal)
        {
            if (!Enum.IsDefined(enumType, enumVal) && !IsEnumFlags(enumType))
                throw new InvalidEnumArgumentException(argumentName, (int)enumVal, enumType);
        }

        #endregion ValidateEnum

        #region GetGanttView

        internal static UltraGanttView GetGanttView(UIElement element)
        {
            UltraGanttView ganttView = element.Control as UltraGanttView;
            if (null != ganttView)
                return ganttView;

            // An element hosted in a print control resolves to the UltraGanttView that the print
            // control exposes; any other control gives null.
            UltraGanttViewPrintControl printControl = element.Control as UltraGanttViewPrintControl;
            if (null != printControl)
                return printControl.GanttView;
            return null;
        }

        #endregion GetGanttView
    }
}
