// Stand-in for the embeddable-editor types of the missing Infragistics.Win core (owners, editors with text,
// their events), with the members the fragments call. An editor keeps its value and text and raises its events;
// it draws nothing of its own.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public enum EmbeddableElementDisplayStyle
	{
		Default,
		Standard,
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005,
		Office2007,
	}

	public enum HAlign
	{
		Default,
		Left,
		Center,
		Right,
	}

	public enum VAlign
	{
		Default,
		Top,
		Middle,
		Bottom,
	}

	public enum UIElementButtonStyle
	{
		Default,
		Button,
		Button3D,
		Flat,
		WindowsXPCommandButton,
		FlatBorderless,
		ButtonSoft,
		PopupSoft,
		PopupBorderless,
		WindowsVistaButton,
		Office2007RibbonButton,
		Office2007ScrollbarButton,
	}

	public enum EmbeddableEditorArea
	{
		Default,
		Editor,
		Text,
		Button,
		CustomAppearance,
	}

	public enum EditorButtonPropertyId
	{
		Buttons,
	}

	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}

	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private bool forceExit;
		private bool applyChanges;

		public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges)
		{
			this.forceExit = forceExit;
			this.applyChanges = applyChanges;
		}

		public bool ForceExit { get { return this.forceExit; } }
		public bool ApplyChanges { get { return this.applyChanges; } set { this.applyChanges = value; } }
	}

	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

	public class EmbeddableMouseEventArgs : EventArgs
	{
		private MouseEventArgs mouseArgs;

		public EmbeddableMouseEventArgs(MouseEventArgs mouseArgs)
		{
			this.mouseArgs = mouseArgs;
		}

		public MouseEventArgs MouseArgs { get { return this.mouseArgs; } }
	}

	public delegate void EmbeddableMouseEventHandler(object sender, EmbeddableMouseEventArgs e);

	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		private bool eatMessage;

		public EmbeddableMouseDownEventArgs(MouseEventArgs mouseArgs) : base(mouseArgs)
		{
		}

		// The press is handled and goes no further.
		public bool EatMessage { get { return this.eatMessage; } set { this.eatMessage = value; } }
	}

	public delegate void EmbeddableMouseDownEventHandler(object sender, EmbeddableMouseDownEventArgs e);

	public interface IEmbeddableTextBoxListener
	{
		void OnKeyDown(KeyEventArgs e);
		void OnKeyPress(KeyPressEventArgs e);
		void OnTextChanged();
		void OnLeave();
	}

	public abstract class EmbeddableEditorOwnerBase
	{
		public virtual object GetValue(object ownerContext)
		{
			return null;
		}

		public virtual Type GetDataType(object ownerContext)
		{
			return typeof(object);
		}

		public virtual bool GetExtendedInfo(object ownerContext, ref object info)
		{
			return false;
		}

		public virtual Graphics GetCachedGraphics(object ownerContext)
		{
			return Graphics.FromHwnd(IntPtr.Zero);
		}

		public virtual void ReleaseCachedGraphics(Graphics graphics)
		{
			graphics.Dispose();
		}

		public virtual void OnEnterEditor(EmbeddableEditorBase editor)
		{
		}

		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;

		public virtual void RaiseKeyPress(KeyPressEventArgs e)
		{
			if (this.KeyPress != null)
				this.KeyPress(this, e);
		}

		// Raises the key-down the editor received as the owner's.
		public virtual void RaiseKeyDown(KeyEventArgs e)
		{
			if (this.KeyDown != null)
				this.KeyDown(this, e);
		}

		// Raises the key-up the editor received as the owner's.
		public virtual void RaiseKeyUp(KeyEventArgs e)
		{
			if (this.KeyUp != null)
				this.KeyUp(this, e);
		}

		public virtual bool DesignMode { get { return false; } }

		public virtual bool IsEnabled(object ownerContext)
		{
			Control control = this.GetControl(ownerContext);
			return control == null || control.Enabled;
		}

		public virtual bool ShouldDrawFocus(object ownerContext)
		{
			return false;
		}

		public virtual bool ShowHotkeyPrefix(object ownerContext)
		{
			return true;
		}

		public virtual bool ShowKeyboardCues(object ownerContext)
		{
			return true;
		}

		public virtual bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			buttonStyle = UIElementButtonStyle.Default;
			return false;
		}

		public virtual void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			format = null;
			provider = null;
		}

		public virtual bool GetGlyphInfo(GlyphType glyphType, object ownerContext, out GlyphInfoBase glyphInfo)
		{
			glyphInfo = null;
			return false;
		}

		public virtual EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return null;
		}

		public virtual EmbeddableUIElementBase GetEditorElement(object ownerContext)
		{
			return null;
		}

		public virtual Control GetControl(object ownerContext)
		{
			return ownerContext as Control;
		}

		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		public virtual Color GetImageTransparentColor(object ownerContext)
		{
			return Color.Transparent;
		}

		public virtual bool GetPadding(object ownerContext, out Size size)
		{
			size = Size.Empty;
			return false;
		}

		public virtual void AccessibilityNotifyClients(object ownerContext, AccessibleEvents eventId)
		{
		}

		// The owner sets no appearance of its own.
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			return false;
		}

		public virtual ImageList GetImageList(object ownerContext)
		{
			return null;
		}

		public virtual bool IsNullable(object ownerContext)
		{
			return true;
		}

		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			nullText = null;
			return false;
		}

		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			return DefaultableBoolean.Default;
		}

		public virtual bool EnterEditModeOnClick(object ownerContext)
		{
			return false;
		}

		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			return EmbeddableElementDisplayStyle.Default;
		}

		public virtual Size GetDropDownListOffset(object ownerContext)
		{
			return Size.Empty;
		}

		// The owner keeps no editor context of its own.
		public virtual object GetEditorContext(object ownerContext)
		{
			return null;
		}

		public virtual void SetEditorContext(object ownerContext, object editorContext)
		{
		}

		public virtual object GetExternalContext(object ownerContext)
		{
			return null;
		}

		public virtual object GetMaxValue(object ownerContext)
		{
			return null;
		}

		public virtual object GetMinValue(object ownerContext)
		{
			return null;
		}

		public virtual Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object ownerContext)
		{
			return null;
		}

		public virtual Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker GetSpellChecker(object ownerContext)
		{
			return null;
		}

		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			return false;
		}

		public virtual bool IsMultiLine(object ownerContext)
		{
			return false;
		}

		public virtual bool IsReadOnly(object ownerContext)
		{
			return false;
		}

		public virtual bool UseDefaultEditorCursor(object ownerContext)
		{
			return true;
		}

		public virtual bool WrapText(object ownerContext)
		{
			return false;
		}

		// True cancels the editor's entering edit mode.
		protected virtual bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
		{
			return false;
		}

		public virtual void OnEditorDoubleClick(EmbeddableUIElementBase embeddableElem, EmbeddableClickEventArgs e)
		{
		}

		public virtual void OnEditorMouseDown(EmbeddableUIElementBase embeddableElem, EmbeddableMouseDownEventArgs e)
		{
		}

		public virtual void OnLeaveEditor(EmbeddableEditorBase editor)
		{
		}
	}

	public abstract class EmbeddableEditorButtonBase : EmbeddableEditorBase
	{
		public event PropertyChangedEventHandler PropertyChanged;

		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase owner)
		{
			EmbeddableEditorButtonBase clone = (EmbeddableEditorButtonBase)base.Clone(owner);
			clone.PropertyChanged = null;
			return clone;
		}

		// The height of one touch-sized line; the stand-in has no touch metrics, so no minimum.
		public virtual int GetMinimumTouchFriendlyHeight(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return 0;
		}

		protected internal override void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			base.NotifyPropChange(propId, trigger);
			if (this.PropertyChanged != null)
				this.PropertyChanged(this, new PropertyChangedEventArgs(new PropChangeInfo(this, propId, trigger)));
		}
	}

	// Edits the value as text in an EmbeddableTextBox: entering edit mode shows the value's text, leaving it
	// with applyChanges takes the text back as the value.
	public class EditorWithText : EmbeddableEditorButtonBase, IEmbeddableTextBoxListener
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private EmbeddableTextBox textBox;
		private bool validateMaxLength = true;
		private bool isDroppedDown;

		public event CancelEventHandler BeforeDropDown;
		public event EventHandler AfterDropDown;
		public event EventHandler AfterCloseUp;

		public EditorWithText()
		{
		}

		public EditorWithText(EmbeddableEditorOwnerBase defaultOwner)
		{
			this.defaultOwner = defaultOwner;
		}

		public EmbeddableEditorOwnerBase DefaultOwner { get { return this.defaultOwner; } }

		public EmbeddableTextBox TextBox
		{
			get
			{
				if (this.textBox == null)
				{
					this.textBox = new EmbeddableTextBox();
					this.textBox.Listener = this;
					this.textBox.Visible = false;
				}
				return this.textBox;
			}
		}

		public bool ValidateMaxLength { get { return this.validateMaxLength; } set { this.validateMaxLength = value; } }

		public override bool SupportsSelectableText { get { return true; } }

		// The edited text reads as a value.
		public virtual bool IsValid { get { return true; } }

		public override int SelectionStart { get { return this.TextBox.SelectionStart; } set { this.TextBox.SelectionStart = value; } }
		public override int SelectionLength { get { return this.TextBox.SelectionLength; } set { this.TextBox.SelectionLength = value; } }

		public override string CurrentEditText
		{
			get { return this.IsInEditMode ? this.TextBox.Text : (this.Value == null ? string.Empty : this.Value.ToString()); }
		}

		public string SelectedText { get { return this.TextBox.SelectedText; } set { this.TextBox.SelectedText = value; } }

		public virtual string DataValueToText(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return value == null || value is DBNull ? null : value.ToString();
		}

		public void SelectAll()
		{
			this.TextBox.SelectAll();
		}

		public override bool CanFocus { get { return this.IsInEditMode && this.TextBox.CanFocus; } }

		public override bool Focused { get { return this.textBox != null && this.textBox.Focused; } }

		public override bool Focus()
		{
			return this.TextBox.Focus();
		}

		protected override void OnEnterEditMode()
		{
			this.TextBox.Text = this.Value == null ? string.Empty : this.Value.ToString();
			this.TextBox.Visible = true;
		}

		protected override void OnExitEditMode(bool applyChanges)
		{
			if (applyChanges)
				this.Value = this.TextBox.Text;
			this.TextBox.Visible = false;
		}

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new EditorWithTextUIElement(parent, owner, this, ownerContext);
		}

		public override EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase owner)
		{
			EditorWithText clone = (EditorWithText)base.Clone(owner);
			clone.defaultOwner = owner;
			clone.textBox = null;
			clone.isDroppedDown = false;
			clone.BeforeDropDown = null;
			clone.AfterDropDown = null;
			clone.AfterCloseUp = null;
			return clone;
		}

		public virtual bool SupportsDropDown { get { return false; } }

		public bool IsDroppedDown { get { return this.isDroppedDown; } }

		public bool DropDown()
		{
			if (this.isDroppedDown)
				return true;
			if (!this.SupportsDropDown)
				return false;
			CancelEventArgs e = new CancelEventArgs();
			if (this.BeforeDropDown != null)
				this.BeforeDropDown(this, e);
			if (e.Cancel || !this.DoDropDown())
				return false;
			this.isDroppedDown = true;
			if (this.AfterDropDown != null)
				this.AfterDropDown(this, EventArgs.Empty);
			return true;
		}

		protected virtual bool DoDropDown()
		{
			return true;
		}

		public void CloseUp()
		{
			if (!this.isDroppedDown)
				return;
			this.isDroppedDown = false;
			this.DoCloseUp();
			if (this.AfterCloseUp != null)
				this.AfterCloseUp(this, EventArgs.Empty);
		}

		protected virtual void DoCloseUp()
		{
		}

		void IEmbeddableTextBoxListener.OnKeyDown(KeyEventArgs e)
		{
			this.OnOwnerKeyDown(e);
			this.RaiseKeyDown(e);
		}

		public class EditorWithTextAccessibleObject : EmbeddableEditorAccessibleObject
		{
			public EditorWithTextAccessibleObject(AccessibleObject parent, EditorWithText editor, EmbeddableEditorOwnerBase owner, object ownerContext) : base(parent, editor, owner, ownerContext)
			{
			}
		}

		// A key pressed in the owner while editing.
		protected virtual void OnOwnerKeyDown(KeyEventArgs e)
		{
		}

		public virtual Type GetEmbeddableElementType()
		{
			return typeof(EditorWithTextUIElement);
		}

		public virtual bool CanRenderType(Type type)
		{
			return true;
		}

		public virtual bool CanEditType(Type type)
		{
			return true;
		}

		private Type expectedType = typeof(string);

		// The type of value the editor edits.
		public virtual Type ExpectedType { get { return this.expectedType; } set { this.expectedType = value; } }

		protected virtual bool AppliesFormatStringWhenInEditMode { get { return false; } }

		protected virtual EditorWithTextUIElement EditorWithTextUIElement { get { return this.ElementBeingEdited as EditorWithTextUIElement; } }

		protected virtual object GetEditorValue()
		{
			return this.Value;
		}

		public virtual void SetEditorValueInternal(object value)
		{
			this.Value = value;
		}

		// The value as the destination type; valid when it converts.
		protected virtual object GetAutoConvertedDestinationValue(ConversionDirection direction, object sourceVal, Type destinationType, out bool isValidConversion, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			object value = destinationType == null ? sourceVal : ValueConstraint.ValueToDataValue(sourceVal, destinationType, null, null);
			isValidConversion = value != null || sourceVal == null;
			return value;
		}

		// Whether the converted value may be given to the owner; message tells why not.
		protected virtual bool IsDestinationValueValid(ConversionDirection direction, object destinationVal, EmbeddableEditorOwnerBase owner, object ownerContext, out string message)
		{
			message = null;
			return true;
		}

		void IEmbeddableTextBoxListener.OnKeyPress(KeyPressEventArgs e)
		{
			this.RaiseKeyPress(e);
		}

		void IEmbeddableTextBoxListener.OnTextChanged()
		{
		}

		void IEmbeddableTextBoxListener.OnLeave()
		{
		}

		protected override void OnDispose()
		{
			if (this.textBox != null)
				this.textBox.Dispose();
			base.OnDispose();
		}
	}

	public partial class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}

	public class TextUIElement : UIElement
	{
		private string text;

		public TextUIElement(UIElement parent, string text) : base(parent)
		{
			this.text = text;
		}

		public string Text { get { return this.text; } set { this.text = value; } }

		public HAlign TextHAlign;
		public VAlign TextVAlign;
		public bool WrapText;
		public bool MultiLine;
		public bool Vertical;
		public bool Rotated;
		public TextOrientationInfo TextOrientation;

		// Lets a derived element narrow the rectangle its text is drawn in.
		protected virtual void AdjustTextDisplayRect(ref Rectangle displayRect)
		{
		}

		public int GetLineCount()
		{
			return this.text == null ? 1 : this.text.Split('\n').Length;
		}

		// The zero-based line holding the character at the given position.
		public int GetLineNumber(int charIndex)
		{
			if (this.text == null)
				return 0;
			int line = 0;
			for (int i = 0; i < charIndex && i < this.text.Length; i++)
				if (this.text[i] == '\n')
					line++;
			return line;
		}
	}

}

namespace Infragistics.Win.Touch
{
	public interface ITouchProvider
	{
	}

	public static class TouchUtilities
	{
		// No touch metrics apply, so an element needs no touch size.
		public static System.Drawing.Size GetTouchElementSize()
		{
			return System.Drawing.Size.Empty;
		}
	}

	// No touch provider is registered with the stand-in.
	public static class TouchProviderManager
	{
		public static bool AreTouchMetricsEnabled(System.Windows.Forms.Control control)
		{
			return false;
		}
	}
}
