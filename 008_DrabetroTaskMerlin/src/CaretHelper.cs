using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Window helpers: hiding the caret of a read-only text box, and the WM_WINDOWPOSCHANGING
	/// data the main window reads.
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
	}
}
