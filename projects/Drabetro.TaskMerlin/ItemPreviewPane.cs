using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Drabetro.Riverview;
using Drabetro.Interop.Outlook;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Shows the current item as rich text beside a properties grid in one split container, and
	/// saves the properties pane width and name column width in TMConfig.
	/// </summary>
	public class ItemPreviewPane : DBCptPane
	{
		internal ItemCptItemPreviewPaneInplace Inline;

		internal ItemCptRichTextBoxEx RichTextBox;
		internal ItemCptPropertiesEditor PropertiesEditor;

		ExplorerController Explorer;
		public ItemPreviewControl ItemPreviewControl;

		bool restorePropertiesPane;

		System.Windows.Forms.SplitContainer Splitter { get { return ItemPreviewControl.ContentSplitter; } }
		
		public override bool Visible {	get { return RichTextBox.RTB.Visible; } }
		public override bool Selected {	get { return Explorer.IsSelected(Explorer.MainForm.kpItemPreview); } }

		internal ItemPreviewPane(ExplorerController explorer, ItemPreviewControl itemPreviewControl, DBCptLayers dbLayers, MainForm mainForm) : base(dbLayers)
		{
			Explorer = explorer;
			
			ItemPreviewControl = itemPreviewControl;
			ItemPreviewControl.rtfToolbar.Visible = false;

			RichTextBox = new ItemCptRichTextBoxEx( DBLayers.Item, ItemPreviewControl.ContentTextBox );
			PropertiesEditor = new ItemCptPropertiesEditor( DBLayers.Item, ItemPreviewControl.PropertiesEditorPane );

			Inline = new ItemCptItemPreviewPaneInplace(this);
		}
   
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Inline.Dispose();
				Inline = null;

				PropertiesEditor.Dispose();
				PropertiesEditor = null;
				
				RichTextBox.Dispose();
				RichTextBox = null;
				
				ItemPreviewControl = null;

				Explorer = null;
			}
			base.Dispose (disposing);
		}
   
		internal void Initialize()
		{
			RichTextBox.Initialize();
			PropertiesEditor.Initialize();

			// Panel2, the properties pane, keeps its width when the form resizes, so only the
			// rich-text side grows or shrinks. The saved splitter distance relies on this.
			Splitter.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;

			Inline.Initialize();

			ItemPreviewControl.Initialize(Explorer, RichTextBox, Explorer.View, PropertiesEditor);			

			LoadEventHandlers();
		}

		internal void Terminate()
		{
			UnloadEventHandlers();

			ItemPreviewControl.Terminate();

			Inline.Terminate();

			// The name column may not exist if the grid was never built. Save its width only when
			// it exists, and before PropertiesEditor.Terminate runs.
			if (PropertiesEditor.Editor.colName != null)
			{
				Explorer.Options.TMConfig.PropertiesPaneColumnNameWidth = PropertiesEditor.Editor.colName.Width;
			}
			
			PropertiesEditor.Terminate();
			RichTextBox.Terminate();
		}

		private void LoadEventHandlers()
		{
			Explorer.View.CptContextualized += OnCptContextualized;
			Explorer.View.CptDecontextualizing += OnCptDecontextualizing;

			DBLayers.Item.CptRowModified += OnLayerItemRowModified;

			Splitter.SplitterMoved += new SplitterEventHandler(OnSplitter_SplitterMoved);
			Explorer.MainForm.SizeChanged += new EventHandler(OnMainForm_SizeChanged);

			Explorer.MainFormHandler.CmdMinimize += new EventHandler(OnMainFormHandler_CmdMinimize);

			Inline.BeginEditing += new EventHandler(Inline_BeginEditing);
			Inline.EndEditing += new EventHandler(Inline_EndEditing);

			PropertiesEditor.Editor.TreeGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(Grid_KeyDown);

			ItemPreviewControl.rtfToolbar.CustomColorsLoading += new System.EventHandler(rtfToolbar_CustomColorsLoading);
			ItemPreviewControl.rtfToolbar.CustomColorsChanged += new System.EventHandler(rtfToolbar_CustomColorsChanged);				
		}

		private void UnloadEventHandlers()
		{
			Explorer.View.CptContextualized -= OnCptContextualized;
			Explorer.View.CptDecontextualizing -= OnCptDecontextualizing;

			DBLayers.Item.CptRowModified -= OnLayerItemRowModified;

			// Removing a new delegate instance works because delegates compare equal by target and
			// method.
			Splitter.SplitterMoved -= new SplitterEventHandler(OnSplitter_SplitterMoved);
			Explorer.MainForm.SizeChanged -= new EventHandler(OnMainForm_SizeChanged);

			Explorer.MainFormHandler.CmdMinimize -= new EventHandler(OnMainFormHandler_CmdMinimize);

			Inline.BeginEditing -= new EventHandler(Inline_BeginEditing);
			Inline.EndEditing -= new EventHandler(Inline_EndEditing);

			// The grid may already be gone at shutdown, so unhook its key handler only when it
			// still exists.
			if (PropertiesEditor.Editor.TreeGridView != null)
			{
				PropertiesEditor.Editor.TreeGridView.KeyDown -= new System.Windows.Forms.KeyEventHandler(Grid_KeyDown);
			}

			ItemPreviewControl.rtfToolbar.CustomColorsLoading -= new System.EventHandler(rtfToolbar_CustomColorsLoading);			
			ItemPreviewControl.rtfToolbar.CustomColorsChanged -= new System.EventHandler(rtfToolbar_CustomColorsChanged);				
		}

		private void rtfToolbar_CustomColorsLoading(object sender, System.EventArgs e)
		{
			ItemPreviewControl.rtfToolbar.CustomColors = DBLayers.LoginCpt.Settings.ContentFontAndColor.CustomColors;
		}

		private void rtfToolbar_CustomColorsChanged(object sender, System.EventArgs e)
		{
			DBLayers.LoginCpt.Settings.ContentFontAndColor.CustomColors = ItemPreviewControl.rtfToolbar.CustomColors;
		}

		private void Grid_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == System.Windows.Forms.Keys.F2)
			{
				Inline.ToggleEdit();
			}
		}

		private void Inline_BeginEditing(object sender, EventArgs e)
		{
			ItemPreviewControl.EditInplaceButton.Checked = true;
			Explorer.PreviewLayout.SetShortcutItemsEnabled(false);
		}

		private void Inline_EndEditing(object sender, EventArgs e)
		{
			ItemPreviewControl.EditInplaceButton.Checked = false;
			Explorer.PreviewLayout.SetShortcutItemsEnabled(true);
		}
		
		private void OnMainFormHandler_CmdMinimize(object sender, EventArgs e)
		{
			// Minimizing collapses an open properties pane and sets a flag. OnMainForm_SizeChanged
			// reopens the pane once, the first time the window is no longer minimized.
			if (Explorer.ItemPreviewPane.IsPropertiesPaneOpen)
			{
				restorePropertiesPane = true;
				Explorer.PreviewLayout.ToggleProperties(false);
			}
		}

		private void OnMainForm_SizeChanged(object sender, EventArgs e)
		{
			if (Explorer.MainForm.WindowState != System.Windows.Forms.FormWindowState.Minimized)
			{
				if (restorePropertiesPane)
				{
					restorePropertiesPane = false;
					Explorer.PreviewLayout.ToggleProperties(true);
				}
			}							
		}

		private void OnSplitter_SplitterMoved(object sender, SplitterEventArgs e)
		{
			// Only the Normal window state records the width, so the distances of maximized or
			// minimized windows never overwrite the saved size. Height is stored as 0 because only
			// the width is read back.
			if (Explorer.MainForm.WindowState == System.Windows.Forms.FormWindowState.Normal)
			{
				Explorer.Options.TMConfig.PropertiesPane.Size = new Size(Splitter.SplitterDistance, 0);
			}
		}

		internal void RestorePaneLayout()
		{
			// The SplitterDistance setter throws when the value does not fit the current panel
			// sizes. The exception is swallowed, so the splitter keeps its current position.
			try
			{
				// A width of zero or less means nothing has been saved yet, so the splitter falls
				// back to 50.
				int width = Explorer.Options.TMConfig.PropertiesPane.Size.Width;
				if (width > 0)
				{
					Splitter.SplitterDistance = width;
				}
				else
				{
					Splitter.SplitterDistance = 50;
				}
			}
			catch
			{
			}
   
			// The column width is applied only when it is narrower than the saved pane width. For
			// example, 120 against 300 is applied, but 350 is ignored.
			if (Explorer.Options.TMConfig.PropertiesPaneColumnNameWidth < Explorer.Options.TMConfig.PropertiesPane.Size.Width)
			{
				PropertiesEditor.Editor.colName.Width = Explorer.Options.TMConfig.PropertiesPaneColumnNameWidth;
			}
		}

		private void OnLayerItemRowModified(object sender, CptEventArgs e)
		{
			if (Explorer.View.InContext)
			{
				// This is a reference comparison, so only a change to the item on display
				// refreshes the preview.
				if ((object)Explorer.View.Cpt == (object)e.Cpt)
				{
					AttachCpt((ItemCpt)e.Cpt);
				}
			}
		}

		private void OnCptContextualized(object sender, CptEventArgs e)
		{
			AttachCpt((ItemCpt)e.Cpt);
		}

		private void OnCptDecontextualizing(object sender, CptEventArgs e)
		{
			DetachCpt();
		}

		private void AttachCpt(ItemCpt cpt)
		{
			// When this flag is set, nothing is attached, and the rich text and properties keep
			// their previous item.
			if (Explorer.ItemPreviewPane.ItemPreviewControl.IsSaving)
			{
				return;
			}
			
			RtfToolbar rtfBar = ItemPreviewControl.rtfToolbar;		
			// The font toolbar is frozen and selection tracking is off while the text loads, so
			// the toolbar does not follow each intermediate selection.
			rtfBar.tbFont.BeginUpdate();
			rtfBar.IgnoreSelection = true;
			
			RichTextBox.AttachCpt(cpt);

			rtfBar.RtfBox.Select(0, 0);
			// The caret is moved off the start and then back after tracking is turned on again.
			// The toolbar then sees a fresh selection at position 0 and shows its formatting.
			rtfBar.RtfBox.SelectionStart = 1;
			rtfBar.IgnoreSelection = false;
			rtfBar.RtfBox.Select(0, 0);

			rtfBar.tbFont.EndUpdate();
			
			bool bInline = Inline.IsEditing;

			Explorer.ItemPreviewPane.ItemPreviewControl.ApplyEditLayout(bInline);
			
			PropertiesEditor.AttachCpt(cpt);			
		}
		
		private void DetachCpt()
		{
			// Attaching null clears both views. The same order as AttachCpt is kept: text, then
			// preview control, then properties.
			RichTextBox.AttachCpt(null);			
			
			bool bInline = Inline.IsEditing;

			Explorer.ItemPreviewPane.ItemPreviewControl.ApplyEditLayout(bInline);
			
			PropertiesEditor.AttachCpt(null);			
		}

		internal void SetPaneVisible(bool visible)
		{			
			// The grid selection is cleared before the pane collapses, and the visibility is saved
			// in the config so it survives restarts.
			PropertiesEditor.ClearSelection();

			Splitter.Panel2Collapsed = !visible;
   
			Explorer.Options.TMConfig.PropertiesPane.Visible = visible;
		}

		/// <summary>
		/// The properties pane counts as open whenever Panel2 is not collapsed.
		/// </summary>
		internal bool IsPropertiesPaneOpen { get { return !Splitter.Panel2Collapsed; } }
   
		internal ItemCpt EditItem(ItemCpt cpt)
		{
			ItemEditor dlg = new ItemEditor(Explorer, Explorer.ParentForm, DBLayers);

			return dlg.Edit(cpt);
		}
	}
}
