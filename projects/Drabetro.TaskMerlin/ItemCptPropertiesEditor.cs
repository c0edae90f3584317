using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.API;
using Drabetro.TaskMerlin.DB;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Property sheet for an item, coupled to the caption's inline editing.
	/// </summary>
	public class ItemCptPropertiesEditor : CptPropertiesEditor
	{

		public ItemCptPropertiesEditorInplace Inline;

		ItemCpt Cpt;
		private bool Locked;

		private DBCptLayers DBLayers { get { return Layer.DBLayers; } }

		//
		//INITIALIZATION
		//

		internal ItemCptPropertiesEditor(CptLayer layer, PropertiesEditor editor)
			: base(layer, editor)
		{
			Inline = new ItemCptPropertiesEditorInplace(this);
		}
		public override void Initialize()
		{
			Editor.Initialize();
			Inline.Initialize();
			LoadEventHandlers();
		}
		public override void Terminate()
		{
			Inline.Terminate();
			Editor.Terminate();
			UnloadEventHandlers();
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inline.Dispose();
				Inline = null;
			}

			base.Dispose(disposing);
		}

		private void LoadEventHandlers()
		{
			Inline.BeginEditing += new EventHandler(ItemCaption_BeginEditing);
			Inline.EndEditing += new EventHandler(ItemCaption_EndEditing);
			Inline.FlushEditing += new EventHandler(ItemCaption_FlushEditing);
		}
		private void UnloadEventHandlers()
		{
			Inline.BeginEditing -= new EventHandler(ItemCaption_BeginEditing);
			Inline.EndEditing -= new EventHandler(ItemCaption_EndEditing);
			Inline.FlushEditing -= new EventHandler(ItemCaption_FlushEditing);
		}
		internal new ItemCptLayer Layer { get { return (ItemCptLayer)_Layer; } }

		bool HasCpt { get { return Cpt != null; } }

		/// <summary>
		/// The flag is passed to Editor.ReadOnly inverted, and the selection is cleared when false
		/// is passed.
		/// </summary>
		private void SetPropertySheetReadOnly(bool readOnly)
		{
			if (readOnly == false) { ClearSelection(); }
			Editor.ReadOnly = !readOnly;
		}
		public void ClearSelection()
		{
			Editor.ClearSelection();
		}

		/// <summary>
		/// Locked drops calls made while an attach is already in progress. The finally block
		/// ensures it is released even if an exception is thrown. The item already attached is
		/// not attached again: its row changes come here also while one of the sheet's cells
		/// saves it, and resetting the sheet would take the current cell from the grid that is
		/// still ending the edit.
		/// </summary>
		public void AttachCpt(ItemCpt cpt)
		{
			//Note: ignore reentrant calls caused by the very event this method responds to!
			if (Locked || (cpt != null && cpt == Cpt)) { return; }
			try
			{
				Locked = true;
				this.Cpt = cpt;
				SetPropertySheetReadOnly(HasCpt && Inline.IsEditing);
			}
			finally
			{
				Locked = false;
			}
		}

		private void ItemCaption_BeginEditing(object sender, System.EventArgs e)
		{
			SetPropertySheetReadOnly(HasCpt);
			ClearSelection();
		}
		private void ItemCaption_EndEditing(object sender, System.EventArgs e)
		{
			SetPropertySheetReadOnly(false);
			ClearSelection();
		}
		private void ItemCaption_FlushEditing(object sender, System.EventArgs e)
		{
		}
	}
}
