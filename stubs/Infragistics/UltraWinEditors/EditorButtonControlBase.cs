// The missing base of UltraWinEditors' editor controls (TextEditorControlBase, UltraWinEditorMaskedControlBase): a control
// hosting an embeddable editor with buttons. Written from its callers: it hands the editor's property changes on.
using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	public abstract class EditorButtonControlBase : UltraControlBase
	{
		private AppearancesCollection appearances;
		private ImageList imageList;
		private System.Drawing.Color imageTransparentColor = System.Drawing.Color.Transparent;

		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection();
				return this.appearances;
			}
		}

		// The data filter converts the values the editor shows; it lives on the control's own editor.
		public IEditorDataFilter DataFilter
		{
			get { return this.InternalEditor.DataFilter; }
			set { this.InternalEditor.DataFilter = value; }
		}

		public ImageList ImageList { get { return this.imageList; } set { this.imageList = value; } }

		public System.Drawing.Color ImageTransparentColor { get { return this.imageTransparentColor; } set { this.imageTransparentColor = value; } }

		protected virtual bool SupportsEditorWithMask { get { return false; } }

		protected abstract EmbeddableEditorButtonBase InternalEditor { get; }

		protected abstract bool HasInternalEditor { get; }

		protected abstract EmbeddableEditorButtonBase ExternalEditor { get; }

		protected abstract bool HasExternalEditor { get; }

		protected abstract EmbeddableEditorOwnerBase EditorOwner { get; }

		protected virtual void OnEditorCreated(EmbeddableEditorButtonBase editor, bool isInternalEditor)
		{
			if (isInternalEditor)
				editor.PropertyChanged += this.OnEditorPropertyChanged;
		}

		private void OnEditorPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			this.OnEditorPropertyChanged(e.ChangeInfo);
		}

		protected virtual void OnEditorPropertyChanged(PropChangeInfo propChangeInfo)
		{
			this.NotifyPropChange(propChangeInfo.PropId, propChangeInfo);
		}

		// The control tells accessibility clients of the editor's events.
		protected virtual void OnEditorAccessibleEventOccurred(AccessibleEvents eventId)
		{
			this.AccessibilityNotifyClients(eventId, -1);
		}

		public class EditorButtonControlAccessibleObject : ControlAccessibleObject
		{
			public EditorButtonControlAccessibleObject(EditorButtonControlBase owner) : base(owner)
			{
			}

			// The accessible object of the control's child control at that index.
			protected AccessibleObject GetChildControlAccessibleObject(int index)
			{
				return index >= 0 && index < this.Owner.Controls.Count ? this.Owner.Controls[index].AccessibilityObject : null;
			}
		}

		protected virtual bool FocusInternal()
		{
			return this.Focus();
		}
	}
}
