namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// In-place editing of the preview pane: the item's text and its properties are edited
	/// together.
	/// </summary>
	internal class ItemCptItemPreviewPaneInplace : CptControlInplace
	{
		private ItemPreviewPane Pane;

		internal ItemCptItemPreviewPaneInplace(ItemPreviewPane pane)
		{
			Pane = pane;
		}

		internal void Initialize()
		{
		}

		/// <summary>
		/// A running edit ends with the pane.
		/// </summary>
		internal void Terminate()
		{
			EndEdit();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Pane = null;
			}
			base.Dispose(disposing);
		}

		public override void EditFocus()
		{
			Pane.RichTextBox.Inline.EditFocus();
		}

		protected override void DoBeginEdit()
		{
			Pane.RichTextBox.Inline.BeginEdit();
			Pane.PropertiesEditor.Inline.BeginEdit();
			_IsEditing = true;
		}

		protected override void DoEndEdit()
		{
			Pane.RichTextBox.Inline.EndEdit();
			Pane.PropertiesEditor.Inline.EndEdit();
			_IsEditing = false;
		}

		public override void DoFlushEdit()
		{
			Pane.RichTextBox.Inline.FlushEdit();
			Pane.PropertiesEditor.Inline.FlushEdit();
		}
	}
}
