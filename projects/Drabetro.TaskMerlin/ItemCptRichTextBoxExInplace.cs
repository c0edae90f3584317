/*
 * Tracks the in-place edit state of a rich text component. Initialize subscribes to the
 * component's BeforeCptAttached event and Terminate removes that subscription, so the two must be
 * called in pairs. Before another component is attached, FlushEdit runs first.
 */
using System.Windows.Forms;
using Drabetro.TaskMerlin.DB;
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
	public class ItemCptRichTextBoxExInplace : CptControlInplace
	{

		ItemCptRichTextBoxEx CptRTB;

		private DBCptLayers DBLayers { get { return CptRTB.Layer.DBLayers; } }
		RichTextBoxEx RTB { get { return CptRTB.RTB; } }

		internal ItemCptRichTextBoxExInplace(ItemCptRichTextBoxEx cptRTB)
		{
			CptRTB = cptRTB;
		}
		internal void Initialize()
		{
			LoadEventHandlers();
		}
		internal void Terminate()
		{
			UnloadEventHandlers();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CptRTB = null;
			}

			base.Dispose(disposing);
		}

		private void LoadEventHandlers()
		{
			CptRTB.BeforeCptAttached += new CptEventHandler(CptRTB_BeforeCptAttached);
		}
		private void UnloadEventHandlers()
		{
			CptRTB.BeforeCptAttached -= new CptEventHandler(CptRTB_BeforeCptAttached);
		}
		private void CptRTB_BeforeCptAttached(object e, CptEventArgs f)
		{
			FlushEdit();
		}

		public override void EditFocus()
		{
			// Moves focus to the rich text box only while editing; otherwise the call does
			// nothing.
			if (IsEditing) { RTB.Focus(); }
		}
		protected override void DoBeginEdit()
		{
			_IsEditing = true;
		}
		protected override void DoEndEdit()
		{
			_IsEditing = false;
		}
		public override void DoFlushEdit()
		{
		}
	}
}
