using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Keeps the caret where the user left it: when the main window is activated again, the
	/// control that had the focus when it was left gets it back.
	/// </summary>
	internal static class CaretHelper
	{
		/// <summary>
		/// The WINDOWPOS structure of WM_WINDOWPOSCHANGING.
		/// </summary>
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

		private static Control LastFocused;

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
