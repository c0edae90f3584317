// Stand-in for the Infragistics label, button, drop-down button and group box (Infragistics.Win.Misc) that the
// fragments place on their dialogs: plain Windows Forms controls with the members the fragments call.

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public enum GroupBoxBorderStyle
	{
		Default,
		None,
		MainText,
		RectangularSolid,
		RoundedSoftContourLabel,
	}

	public enum GroupBoxHeaderPosition
	{
		TopOnBorder,
	}

	public enum GroupBoxViewStyle
	{
		Office2003,
		Office2007,
	}

	public class UltraLabel : Label
	{
		private Appearance appearance;
		private string styleSetName;
		private Size padding;
		private TextRenderingMode textRenderingMode;

		/// <summary>
		/// The appearance is only stored here; nothing draws with it, whereas the Infragistics
		/// label paints its text and background from its Appearance.
		/// </summary>
		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public string StyleSetName { get { return this.styleSetName; } set { this.styleSetName = value; } }
		public new Size Padding { get { return this.padding; } set { this.padding = value; } }
		public TextRenderingMode TextRenderingMode { get { return this.textRenderingMode; } set { this.textRenderingMode = value; } }
		public Color BackColorInternal { get { return this.BackColor; } set { this.BackColor = value; } }
	}

	public class UltraButton : Button
	{
		private Appearance appearance;
		private string styleSetName;

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public string StyleSetName { get { return this.styleSetName; } set { this.styleSetName = value; } }
	}

	// A button with a drop-down arrow at its right: a press on the arrow raises DroppingDown instead of Click.
	public class UltraDropDownButton : Button
	{
		private const int ArrowWidth = 12;
		private bool arrowPressed;

		public event CancelEventHandler DroppingDown;

		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.arrowPressed = e.X >= this.Width - ArrowWidth;
			base.OnMouseDown(e);
		}

		protected override void OnClick(EventArgs e)
		{
			if (!this.arrowPressed)
			{
				base.OnClick(e);
				return;
			}
			this.arrowPressed = false;
			// A Cancel set by a handler is never read, and no drop-down is shown afterwards,
			// whereas the Infragistics button opens its drop-down unless the handler cancels.
			if (this.DroppingDown != null)
				this.DroppingDown(this, new CancelEventArgs());
		}
	}

	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		private Appearance appearance;
		private string styleSetName;
		private GroupBoxBorderStyle borderStyle;
		private UIElementBorderStyle headerBorderStyle;
		private GroupBoxHeaderPosition headerPosition;
		private GroupBoxViewStyle viewStyle;

		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public string StyleSetName { get { return this.styleSetName; } set { this.styleSetName = value; } }
		public GroupBoxBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
		public UIElementBorderStyle HeaderBorderStyle { get { return this.headerBorderStyle; } set { this.headerBorderStyle = value; } }
		public GroupBoxHeaderPosition HeaderPosition { get { return this.headerPosition; } set { this.headerPosition = value; } }
		public GroupBoxViewStyle ViewStyle { get { return this.viewStyle; } set { this.viewStyle = value; } }

		void ISupportInitialize.BeginInit() { }
		void ISupportInitialize.EndInit() { }
	}
}
