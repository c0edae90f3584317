// Stand-in for the missing UltraTextEditor control: a text box in a Windows Forms control, with the members the
// fragments call.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraTextEditor : TextEditorControlBase
	{
		private TextBox textBox = new TextBox();
		private Appearance appearance;
		private UIElementBorderStyle borderStyle;
		private DefaultableBoolean useOsThemes;

		public UltraTextEditor()
		{
			this.textBox.Dock = DockStyle.Fill;
			this.textBox.TextChanged += delegate { this.OnTextChanged(EventArgs.Empty); };
			this.Controls.Add(this.textBox);
		}

		public override string Text { get { return this.textBox.Text; } set { this.textBox.Text = value; } }
		public bool AcceptsReturn { get { return this.textBox.AcceptsReturn; } set { this.textBox.AcceptsReturn = value; } }
		public Appearance Appearance { get { return this.appearance; } set { this.appearance = value; } }
		public UIElementBorderStyle BorderStyle { get { return this.borderStyle; } set { this.borderStyle = value; } }
		public DefaultableBoolean UseOsThemes { get { return this.useOsThemes; } set { this.useOsThemes = value; } }
	}
}
