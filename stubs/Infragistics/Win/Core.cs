// Stand-in for the component, editor and UI-element types of the missing Infragistics.Win core,
// declaring the members the fragments call. Drawing and layout do nothing more than the fragments need to run.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win
{
	public abstract class UltraStylableComponent : Component, ISupportAppStyling
	{
		private ComponentRole componentRole;

		public ComponentRole ComponentRole
		{
			get
			{
				if (this.componentRole == null)
					this.componentRole = this.CreateComponentRole();
				return this.componentRole;
			}
		}

		protected abstract ComponentRole CreateComponentRole();

		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			PropertyChangedEventHandler handler = this.PropertyChanged;
			if (handler != null)
				handler(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
	}

	public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);

	public class PropertyChangedEventArgs : EventArgs
	{
		private PropChangeInfo changeInfo;

		public PropertyChangedEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo { get { return this.changeInfo; } }
	}

	public class UIElement
	{
	}

	public struct UIElementDrawParams
	{
		public Graphics Graphics;
	}

	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorBase editor;

		protected EmbeddableUIElementBase(EmbeddableEditorBase editor)
		{
			this.editor = editor;
		}

		public EmbeddableEditorBase Editor { get { return this.editor; } }

		public virtual bool IsEditorAlwaysInEditMode { get { return false; } }
	}

	// No editor of the stand-in enters edit mode yet, so none has an element being edited.
	public abstract class EmbeddableEditorBase
	{
		private EmbeddableUIElementBase elementBeingEdited;

		public event EventHandler AfterExitEditMode;

		public EmbeddableUIElementBase ElementBeingEdited { get { return this.elementBeingEdited; } }

		public bool IsInEditMode { get { return this.elementBeingEdited != null; } }

		public virtual bool SupportsSpellChecking { get { return false; } }

		public virtual object GetSpellCheckTarget()
		{
			return null;
		}
	}

	public interface IEmbeddedControl
	{
		UIElement OwningElement { get; }
	}

	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		private UIElement owningElement;

		UIElement IEmbeddedControl.OwningElement { get { return this.owningElement; } }
	}

	public interface IProvideTextBox
	{
		TextBox TextBox { get; }
	}

	public interface IOwnedForm
	{
		Control Owner { get; }
	}

	public abstract class MenuItemDefinition
	{
		private string displayText;
		private MenuItemDefinition[] subMenuItems;

		public string DisplayText { get { return this.displayText; } set { this.displayText = value; } }
		public MenuItemDefinition[] SubMenuItems { get { return this.subMenuItems; } set { this.subMenuItems = value; } }

		public abstract void OnClick();
	}

	// Undoes through the text box's own undo buffer.
	public class UndoManager
	{
		private TextBoxBase textBox;

		public UndoManager(Control control)
		{
			this.textBox = control as TextBoxBase;
		}

		public virtual bool CanUndo { get { return this.textBox != null && this.textBox.CanUndo; } }

		public virtual void CloseUndoContext()
		{
		}

		public virtual void Undo()
		{
			if (this.textBox != null)
				this.textBox.Undo();
		}
	}

	public class ValueConstraint
	{
	}
}
