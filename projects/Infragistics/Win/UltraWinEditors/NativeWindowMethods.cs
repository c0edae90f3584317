/*
 * Wraps two user32 functions, SetFocus and SendMessage, behind internal static methods. It also
 * lists the text and edit-control message codes to pass as the msg argument of SendMessageApi.
 * Each wrapper calls its import directly and returns the raw handle or message result unchanged.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace Infragistics.Win.UltraWinEditors
{
	#region NativeWindowMethods
	/// <summary>
	/// SuppressUnmanagedCodeSecurity skips the runtime's unmanaged-code permission stack walk on
	/// each call into these imports.
	/// </summary>
	[SuppressUnmanagedCodeSecurity]
	[SecurityCritical]
	internal class NativeWindowMethods
	{
		#region WindowMessages

		internal enum WindowMessages
		{
			WM_CLEAR = 0x0303,
			WM_GETTEXT = 0x000D,
			WM_GETTEXTLENGTH = 0x000E,

			EM_GETSEL = 0x00B0,
			EM_SETSEL = 0x00B1,
			EM_REPLACESEL = 0x00C2,
			EM_LINEFROMCHAR = 0x00C9,
			EM_LINEINDEX = 0x00BB,
			EM_LINELENGTH = 0x00C1,
			EM_GETFIRSTVISIBLELINE = 0x00CE,
			EM_GETLINECOUNT = 0x00BA,
			EM_POSFROMCHAR = 0x00D6,
			EM_GETCHARFORMAT = 0x043A
		}//WindowMessages
		#endregion //WindowMessages

		#region UnsafeNativeMethods

		[DllImport("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);

		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return SetFocus( hWnd );
		}

		#region SendMessage

		[DllImport("user32.dll", EntryPoint="SendMessage", CharSet = CharSet.Auto)]
		internal static extern IntPtr SendMessage(IntPtr hwnd, int wMsg, IntPtr wParam, IntPtr lParam);
		internal static IntPtr SendMessageApi( IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam )
		{
			return SendMessage( hWnd, msg, wParam, lParam );
		}

		#endregion //SendMessage

		#endregion //UnsafeNativeMethods
	}
	#endregion //NativeWindowMethods
}
