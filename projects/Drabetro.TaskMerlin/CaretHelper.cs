using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Window helpers: keeping the caret where the user left it in the main window, hiding the
	/// caret of a read-only text box, the names of the hot key modifiers, and the
	/// WM_WINDOWPOSCHANGING data the main window reads.
	/// </summary>
	internal class CaretHelper
	{
		[StructLayout(LayoutKind.Sequential)]
		internal struct WindowPosition
		{
			internal IntPtr hwnd;
			internal IntPtr hwndInsertAfter;
			internal int x;
			internal int y;
			internal int cx;
			internal int cy;
			internal int flags;
		}

		[DllImport("user32.dll")]
		private static extern bool HideCaret(IntPtr hWnd);

		/// <summary>
		/// Hides the caret where the window system has one to hide.
		/// </summary>
		internal static void HideCaret(Control control)
		{
			try
			{
				HideCaret(control.Handle);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// The name of a hot key modifier (MOD_ALT 1, MOD_CONTROL 2, MOD_WIN 8); empty for any
		/// other value.
		/// </summary>
		internal static string ModifierName(int modifier)
		{
			switch (modifier)
			{
				case 1: return "Alt";
				case 2: return "Ctrl";
				case 8: return "Windows";
			}
			return string.Empty;
		}

		private static Control LastFocused;

		/// <summary>
		/// When the form is activated again, the control that had the focus when it was left
		/// gets it back.
		/// </summary>
		internal static void Attach(Form form)
		{
			form.Deactivate += new EventHandler(Form_Deactivate);
			form.Activated += new EventHandler(Form_Activated);
		}

		private static void Form_Deactivate(object sender, EventArgs e)
		{
			Control control = ((Form)sender).ActiveControl;
			// A container's own active control is the one holding the caret.
			while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
			{
				control = ((ContainerControl)control).ActiveControl;
			}
			LastFocused = control;
		}

		private static void Form_Activated(object sender, EventArgs e)
		{
			if (LastFocused != null && !LastFocused.IsDisposed && LastFocused.CanFocus)
			{
				LastFocused.Focus();
			}
		}
	}
}
