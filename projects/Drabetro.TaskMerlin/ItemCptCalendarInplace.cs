/*
 * Handles in-place editing for a calendar component by switching whether the calendar allows new
 * items and item edits. Both are off after construction and are turned on in DoBeginEdit.
 * DoEndEdit calls the component's EndEdit(false) before turning them off again, while DoFlushEdit
 * calls EndEdit(false) without leaving edit mode.
 */
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
using System.Windows.Forms.Calendar;
namespace Drabetro.TaskMerlin
{
	public class ItemCptCalendarInplace : CptControlInplace
	{

		ItemCptCalendar CptCalendar;
		private DBCptLayers DBLayers { get { return CptCalendar.Layer.DBLayers; } }
		System.Windows.Forms.Calendar.Calendar Calendar { get { return CptCalendar.Calendar; } }

		internal ItemCptCalendarInplace(ItemCptCalendar cptCalendar)
		{
			CptCalendar = cptCalendar;
			Calendar.AllowNew = false;
			Calendar.AllowItemEdit = false;
		}
		public override void EditFocus()
		{
			if (IsEditing) { }
		}
		protected override void DoBeginEdit()
		{
			_IsEditing = true;
			Calendar.AllowNew = true;
			Calendar.AllowItemEdit = true;
		}
		protected override void DoEndEdit()
		{
			CptCalendar.EndEdit(false);
			Calendar.AllowNew = false;
			Calendar.AllowItemEdit = false;
			_IsEditing = false;
		}
		public override void DoFlushEdit()
		{
			CptCalendar.EndEdit(false);
		}
	}
}
