/*
 * Tree-view in-place editor whose begin and end steps only set the inherited _IsEditing flag;
 * DBLayers and TreeView are reached through the wrapped ItemCptTreeView.
 */
using System.Windows.Forms;

namespace Drabetro.TaskMerlin {
	public class ItemCptTreeViewInplace : CptControlInplace {
		private ItemCptTreeView CptTreeView;

		internal ItemCptTreeViewInplace(ItemCptTreeView cptTreeView) {
			this.CptTreeView = cptTreeView;
		}

		private DBCptLayers DBLayers {
			get {
				return CptTreeView.Layer.DBLayers;
			}
		}
		private TreeView TreeView {
			get { return CptTreeView.TreeView; }
		}

		public override void EditFocus() {
			bool b = IsEditing;
		}

		protected override void DoBeginEdit() {
			_IsEditing = true;
		}

		protected override void DoEndEdit() {
			_IsEditing = false;
		}

		public override void DoFlushEdit() {
		}
	}
}
