/*
 * In-place editing control for the cpt properties editor that tracks nothing but the editing flag.
 * Begin and end edit set and clear _IsEditing, and the other overrides do no work.
 */
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.TaskMerlin.DB;
using Drabetro.TaskMerlin.Utils;
using Drabetro.TaskMerlin.Cpts;
using Drabetro.TaskMerlin.Columns;

namespace Drabetro.TaskMerlin {
	/// <summary>
	/// Editing control for the CptControl in the ItemCptPropertiesEditor
	/// </summary>
	public class ItemCptPropertiesEditorInplace : CptControlInplace {

		private ItemCptPropertiesEditor CptProperties;

		/// <summary>
		/// Read through the owning editor's layer each time, so it cannot be used once Dispose has
		/// cleared CptProperties.
		/// </summary>
		private DBCptLayers DBLayers { get { return CptProperties.Layer.DBLayers; } }

		internal ItemCptPropertiesEditorInplace(ItemCptPropertiesEditor cptProperties) {
			CptProperties = cptProperties;
		}

		internal void Initialize() {}

		internal void Terminate() {}

		/// <summary>
		/// Drops the reference to the owning editor before the base control disposes.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing) {
				CptProperties = null;
			}
			base.Dispose (disposing);
		}

		public override void EditFocus() {
			bool CanEdit = IsEditing;
		}

		protected override void DoBeginEdit() {
			_IsEditing = true;
		}

		protected override void DoEndEdit() {
			_IsEditing = false;
		}

		public override void DoFlushEdit() {}
	}
}
