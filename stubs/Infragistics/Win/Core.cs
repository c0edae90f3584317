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

	public partial struct UIElementDrawParams
	{
		public Graphics Graphics;
		public AppearanceData AppearanceData;
		public Rectangle InvalidRect;
		public ControlUIElementBase ControlElement;
		private DrawCache drawCache;

		// The appearance's font on the control's.
		public Font Font
		{
			get
			{
				Font baseFont = this.ControlElement != null ? this.ControlElement.Control.Font : Control.DefaultFont;
				return this.AppearanceData.CreateFont(baseFont) ?? baseFont;
			}
		}

		public Pen GetPen(DrawCache.PenType penType, Color color)
		{
			if (this.drawCache == null)
				this.drawCache = new DrawCache();
			return this.drawCache.GetPen(penType, this.GetAlphaBlendColor(color));
		}

		// The colour with the appearance's alpha level, when it sets one.
		public Color GetAlphaBlendColor(Color color)
		{
			return this.AppearanceData.AlphaLevel > 0 && this.AppearanceData.AlphaLevel < 255 ? Color.FromArgb(this.AppearanceData.AlphaLevel, color) : color;
		}

		public SolidBrush CreateSolidBrush(Color color)
		{
			return new SolidBrush(this.GetAlphaBlendColor(color));
		}

		public void DrawBackColor(Rectangle rect)
		{
			if (this.AppearanceData.BackColor.IsEmpty)
				return;
			using (SolidBrush brush = this.CreateSolidBrush(this.AppearanceData.BackColor))
				this.Graphics.FillRectangle(brush, rect);
		}

		public void DrawImage(Image image, Rectangle destRect, Rectangle sourceRect, System.Drawing.Imaging.ImageAttributes attributes)
		{
			this.Graphics.DrawImage(image, destRect, sourceRect.X, sourceRect.Y, sourceRect.Width, sourceRect.Height, GraphicsUnit.Pixel, attributes);
		}

		// Draws a one-pixel line in the colour on each given side; no border style draws nothing.
		public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Color color, Rectangle rect, Rectangle invalidRect)
		{
			if (borderStyle == UIElementBorderStyle.None || !rect.IntersectsWith(invalidRect))
				return;
			Pen pen = this.GetPen(DrawCache.PenType.ColorPen, color);
			if ((sides & Border3DSide.Left) != 0)
				this.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
			if ((sides & Border3DSide.Top) != 0)
				this.Graphics.DrawLine(pen, rect.Left, rect.Top, rect.Right - 1, rect.Top);
			if ((sides & Border3DSide.Right) != 0)
				this.Graphics.DrawLine(pen, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
			if ((sides & Border3DSide.Bottom) != 0)
				this.Graphics.DrawLine(pen, rect.Left, rect.Bottom - 1, rect.Right - 1, rect.Bottom - 1);
		}

		public static readonly GlyphInfoBase StandardCheckBoxGlyphInfo = new GlyphInfoBase(new Size(13, 13));
		public static readonly GlyphInfoBase Office2007CheckBoxGlyphInfo = new GlyphInfoBase(new Size(13, 13));
		public static readonly GlyphInfoBase StandardRadioButtonGlyphInfo = new GlyphInfoBase(new Size(13, 13));
		public static readonly GlyphInfoBase Office2007RadioButtonGlyphInfo = new GlyphInfoBase(new Size(13, 13));

		// The check-box glyph used when none is set.
		public static GlyphInfoBase CheckBoxGlyphInfo { get { return StandardCheckBoxGlyphInfo; } }

		public static Size GetGlyphSize(GlyphType glyphType, UIElement element)
		{
			return StandardCheckBoxGlyphInfo.GlyphSize;
		}
	}

	public abstract class EmbeddableUIElementBase : UIElement
	{
		private EmbeddableEditorBase editor;
		private EmbeddableEditorOwnerBase owner;
		private object ownerContext;

		public event EmbeddableMouseDownEventHandler MouseDown;
		public event EmbeddableMouseEventHandler MouseUp;

		protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent)
		{
			this.editor = editor;
			this.Initialize(parent, owner, ownerContext);
		}

		public EmbeddableEditorBase Editor { get { return this.editor; } }

		public EmbeddableEditorOwnerBase Owner { get { return this.owner; } }

		public object OwnerContext { get { return this.ownerContext; } }

		// The mouse is over the element.
		public bool IsHotTracking
		{
			get
			{
				Control control = this.Control;
				return control != null && this.Rect.Contains(control.PointToClient(Control.MousePosition));
			}
		}

		internal void Initialize(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			this.parentElement = parent;
			this.owner = owner;
			this.ownerContext = ownerContext;
		}

		public virtual bool IsEditorAlwaysInEditMode { get { return false; } }

		public virtual bool IsInEditMode { get { return this.editor != null && this.editor.ElementBeingEdited == this; } }

		// The whole value fits the element.
		public virtual bool IsDataFullyVisible { get { return true; } }

		protected virtual void OnBeforeDraw()
		{
		}

		protected void RaiseMouseDown(EmbeddableMouseDownEventArgs e)
		{
			if (this.MouseDown != null)
				this.MouseDown(this, e);
		}

		protected void RaiseMouseUp(EmbeddableMouseEventArgs e)
		{
			if (this.MouseUp != null)
				this.MouseUp(this, e);
		}
	}

	// An editor keeps its value, enters and leaves edit mode on an element and raises the events around it.
	public abstract class EmbeddableEditorBase : SubObjectBase
	{
		// What GetSize is asked to measure.
		public struct EditorSizeInfo
		{
			public EmbeddableEditorOwnerBase Owner;
			public object OwnerContext;
			public bool ValueOnly;
			public bool Full;
			public bool IncludeEditElements;
		}

		// The size the editor needs to show the owner's value.
		public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeEditElements)
		{
			EditorSizeInfo sizeInfo = new EditorSizeInfo();
			sizeInfo.Owner = owner;
			sizeInfo.OwnerContext = ownerContext;
			sizeInfo.ValueOnly = valueOnly;
			sizeInfo.Full = full;
			sizeInfo.IncludeEditElements = includeEditElements;
			return this.GetSize(ref sizeInfo);
		}

		// The value's text measured in the owner's control font.
		protected virtual Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			object value = sizeInfo.Owner.GetValue(sizeInfo.OwnerContext);
			Control control = sizeInfo.Owner.GetControl(sizeInfo.OwnerContext);
			return TextRenderer.MeasureText(value == null ? string.Empty : value.ToString(), control != null ? control.Font : Control.DefaultFont);
		}

		protected bool AreTouchMetricsEnabled(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return Infragistics.Win.Touch.TouchProviderManager.AreTouchMetricsEnabled(owner.GetControl(ownerContext));
		}

		// The accessible object of the editor shown in an owner context: its bounds are those of the editor's element.
		public class EmbeddableEditorAccessibleObject : AccessibleObjectWrapper
		{
			private AccessibleObject parent;
			private EmbeddableEditorBase editor;
			private EmbeddableEditorOwnerBase owner;
			private object ownerContext;

			public EmbeddableEditorAccessibleObject(AccessibleObject parent, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase owner, object ownerContext)
			{
				this.parent = parent;
				this.editor = editor;
				this.owner = owner;
				this.ownerContext = ownerContext;
			}

			public override AccessibleObject Parent { get { return this.parent; } }

			public UIElement UIElement { get { return this.owner.GetEditorElement(this.ownerContext); } }

			public override Rectangle Bounds
			{
				get
				{
					UIElement element = this.UIElement;
					Control control = element == null ? null : element.Control;
					return control == null ? Rectangle.Empty : control.RectangleToScreen(element.Rect);
				}
			}

			// The element a child accessible object stands for; the editor's own children stand for none.
			protected virtual UIElement GetChildUIElement(AccessibleObjectWrapper child)
			{
				return null;
			}

			// The accessible object of the editor's drop-down button.
			public class DropDownButtonAccessibleObject : AccessibleObjectWrapper
			{
				private EmbeddableEditorAccessibleObject parent;

				public DropDownButtonAccessibleObject(EmbeddableEditorAccessibleObject parent)
				{
					this.parent = parent;
				}

				public AccessibleObject AccessibleObject { get { return this; } }

				public override AccessibleObject Parent { get { return this.parent; } }

				public override AccessibleRole Role { get { return AccessibleRole.PushButton; } }
			}
		}

		// Converters of the editor properties of a component or control; an editor is shown by its type name.
		public class EmbeddableEditorComponentConverter : TypeConverter
		{
		}

		public class EmbeddableEditorControlConverter : TypeConverter
		{
		}

		// The control whose entering of edit mode was cancelled last; the fragments read and clear it.
		public static Control pendingCanceledEditModeControl;

		private EmbeddableUIElementBase elementBeingEdited;
		private IEditorDataFilter dataFilter;
		private bool isEnteringEditMode;
		private object value;

		public event CancelEventHandler BeforeEnterEditMode;
		public event EventHandler AfterEnterEditMode;
		public event BeforeExitEditModeEventHandler BeforeExitEditMode;
		public event EventHandler AfterExitEditMode;
		public event EventHandler ValueChanged;
		public event KeyEventHandler KeyDown;
		public event KeyPressEventHandler KeyPress;
		public event KeyEventHandler KeyUp;

		public EmbeddableUIElementBase ElementBeingEdited { get { return this.elementBeingEdited; } }

		public bool IsInEditMode { get { return this.elementBeingEdited != null; } }

		public IEditorDataFilter DataFilter { get { return this.dataFilter; } set { this.dataFilter = value; } }

		public bool IsEnteringEditMode { get { return this.isEnteringEditMode; } }

		public virtual bool SupportsSpellChecking { get { return false; } }

		public virtual bool SupportsSelectableText { get { return false; } }

		public virtual void OnTouchMetricsChanged(bool touchMetricsEnabled)
		{
		}

		// A copy with the same settings for another owner.
		public virtual EmbeddableEditorBase Clone(EmbeddableEditorOwnerBase owner)
		{
			EmbeddableEditorBase clone = (EmbeddableEditorBase)this.MemberwiseClone();
			clone.elementBeingEdited = null;
			clone.ClearEvents();
			return clone;
		}

		private void ClearEvents()
		{
			this.ClearEventHandlers();
			this.BeforeEnterEditMode = null;
			this.AfterEnterEditMode = null;
			this.BeforeExitEditMode = null;
			this.AfterExitEditMode = null;
			this.ValueChanged = null;
			this.KeyDown = null;
			this.KeyPress = null;
			this.KeyUp = null;
		}

		// Without a data filter the value passes unchanged.
		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return value;
		}

		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, out bool isHandled, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			isHandled = false;
			return value;
		}

		public object GetDataFilteredDestinationValue(object value, ConversionDirection direction, ref bool isHandled, EmbeddableEditorOwnerBase owner, object ownerContext, ref string errorMessage, bool forceValidation, bool isFromValueProperty)
		{
			isHandled = false;
			return value;
		}

		// No data filter converts the value, so the editor has nothing to say.
		public DefaultableBoolean CanHandleConversionInternal(ConversionDirection direction)
		{
			return this.DataFilter == null ? DefaultableBoolean.Default : DefaultableBoolean.False;
		}

		public virtual string CurrentEditText { get { return this.value == null ? string.Empty : this.value.ToString(); } }

		public virtual AccessibleObject CreateAccessibilityInstance(AccessibleObject parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return parent;
		}
		public virtual int SelectionStart { get { return 0; } set { } }
		public virtual int SelectionLength { get { return 0; } set { } }

		public virtual object GetSpellCheckTarget()
		{
			return null;
		}

		// The element that shows this editor for the owner, reusing the previous one where given.
		public virtual EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, EmbeddableUIElementBase previousElement)
		{
			return this.GetEmbeddableElement(parent, owner, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, false, previousElement);
		}

		// The element that shows the owner's value, reusing the previous one.
		public virtual EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			if (previousElement == null)
				return this.CreateEmbeddableElement(parent, owner, ownerContext);
			previousElement.Initialize(parent, owner, ownerContext);
			return previousElement;
		}

		protected abstract EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext);

		public virtual object Value
		{
			get { return this.value; }
			set
			{
				if (object.Equals(this.value, value))
					return;
				this.value = value;
				this.OnValueChanged();
			}
		}

		protected virtual void OnValueChanged()
		{
			if (this.ValueChanged != null)
				this.ValueChanged(this, EventArgs.Empty);
		}

		public bool EnterEditMode(EmbeddableUIElementBase element)
		{
			return this.EnterEditMode(element, true);
		}

		public virtual bool EnterEditMode(EmbeddableUIElementBase element, bool takeFocus)
		{
			if (this.IsInEditMode)
				return true;
			bool cancel = false;
			this.isEnteringEditMode = true;
			try
			{
				this.OnBeforeEnterEditMode(ref cancel);
				if (cancel)
					return false;
				this.elementBeingEdited = element;
				this.OnEnterEditMode();
			}
			finally
			{
				this.isEnteringEditMode = false;
			}
			if (takeFocus)
				this.Focus();
			this.OnAfterEnterEditMode();
			return true;
		}

		protected virtual void OnBeforeEnterEditMode(ref bool cancel)
		{
			CancelEventArgs e = new CancelEventArgs(cancel);
			if (this.BeforeEnterEditMode != null)
				this.BeforeEnterEditMode(this, e);
			cancel = e.Cancel;
		}

		protected virtual void OnAfterEnterEditMode()
		{
			if (this.AfterEnterEditMode != null)
				this.AfterEnterEditMode(this, EventArgs.Empty);
		}

		// Lets a derived editor refuse (cancel) leaving edit mode before the event is raised.
		protected virtual void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
		{
		}

		public virtual bool ExitEditMode(bool forceExit, bool applyChanges)
		{
			if (!this.IsInEditMode)
				return true;
			bool cancel = false;
			this.OnBeforeExitEditMode(ref cancel, forceExit, applyChanges);
			if (cancel && !forceExit)
				return false;
			BeforeExitEditModeEventArgs e = new BeforeExitEditModeEventArgs(forceExit, applyChanges);
			if (this.BeforeExitEditMode != null)
				this.BeforeExitEditMode(this, e);
			if (e.Cancel && !forceExit)
				return false;
			this.OnExitEditMode(e.ApplyChanges);
			this.elementBeingEdited = null;
			if (this.AfterExitEditMode != null)
				this.AfterExitEditMode(this, EventArgs.Empty);
			return true;
		}

		protected virtual void OnEnterEditMode()
		{
		}

		protected virtual void OnExitEditMode(bool applyChanges)
		{
		}

		public virtual bool CanFocus { get { return this.IsInEditMode; } }

		public virtual bool Focused { get { return false; } }

		public virtual bool Focus()
		{
			return false;
		}

		public virtual bool IsInputKey(Keys keyData)
		{
			return false;
		}

		protected void RaiseKeyDown(KeyEventArgs e)
		{
			if (this.KeyDown != null)
				this.KeyDown(this, e);
		}

		protected void RaiseKeyPress(KeyPressEventArgs e)
		{
			if (this.KeyPress != null)
				this.KeyPress(this, e);
		}

		protected void RaiseKeyUp(KeyEventArgs e)
		{
			if (this.KeyUp != null)
				this.KeyUp(this, e);
		}

	}

	public interface IEditorDataFilter
	{
	}

	public interface IEmbeddedControl
	{
		UIElement OwningElement { get; }
	}

	public class EmbeddableTextBox : TextBox, IEmbeddedControl
	{
		private UIElement owningElement;

		// Shows the resolved colours and font.
		public void ApplyAppearance(AppearanceData appData)
		{
			if (!appData.BackColor.IsEmpty)
				this.BackColor = appData.BackColor;
			if (!appData.ForeColor.IsEmpty)
				this.ForeColor = appData.ForeColor;
			Font font = appData.CreateFont(this.Font);
			if (font != null)
				this.Font = font;
		}

		UIElement IEmbeddedControl.OwningElement { get { return this.owningElement; } }

		// The editor told of the box's keys, text changes and leaving.
		internal IEmbeddableTextBoxListener Listener;

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (this.Listener != null && !e.Handled)
				this.Listener.OnKeyDown(e);
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			if (this.Listener != null && !e.Handled)
				this.Listener.OnKeyPress(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			base.OnTextChanged(e);
			if (this.Listener != null)
				this.Listener.OnTextChanged();
		}

		protected override void OnLeave(EventArgs e)
		{
			base.OnLeave(e);
			if (this.Listener != null)
				this.Listener.OnLeave();
		}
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
		// The value as the data type, or null when it does not convert.
		public static object ValueToDataValue(object value, Type dataType, IFormatProvider provider, string format)
		{
			if (value == null || value is DBNull || dataType.IsInstanceOfType(value))
				return value;
			try
			{
				return Convert.ChangeType(value, dataType, provider ?? System.Globalization.CultureInfo.CurrentCulture);
			}
			catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
			{
				return null;
			}
		}
	}

	public static class EditorUtilities
	{
		public static bool IsNullOrDBNull(object value)
		{
			return value == null || value is DBNull;
		}

		// Equal values, also across numeric types (0 and 0.0).
		public static bool AreValuesEqual(object x, object y)
		{
			if (object.Equals(x, y))
				return true;
			if (x is IConvertible && y is IConvertible && !(x is string) && !(y is string))
			{
				try
				{
					return Convert.ToDecimal(x) == Convert.ToDecimal(y);
				}
				catch (Exception e) when (e is InvalidCastException || e is FormatException || e is OverflowException)
				{
				}
			}
			return false;
		}
	}
}
