using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// Window messages between TaskMerlin windows: a second copy asks the first one (found by
	/// its lock key) to show itself or close, and a tree view's rename is put off until the
	/// click that started it is handled. Where the messages cannot be registered or sent, the
	/// calls do nothing.
	/// </summary>
	internal class CustomWinAPI
	{
		private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xffff);
		private static int msgTest;
		private static int msgShow;
		private static int msgClose;
		private static int msgRename;
		private static object renameItem;

		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern int RegisterWindowMessage(string message);

		[DllImport("user32.dll")]
		private static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

		internal static void RegisterApp()
		{
			try
			{
				msgTest = RegisterWindowMessage("TaskMerlin.Test");
				msgShow = RegisterWindowMessage("TaskMerlin.ShowApp");
				msgClose = RegisterWindowMessage("TaskMerlin.CloseApp");
				msgRename = RegisterWindowMessage("TaskMerlin.RenameItem");
			}
			catch (Exception)
			{
				msgTest = msgShow = msgClose = msgRename = 0;
			}
		}

		private static void Post(IntPtr hWnd, int msg, int wParam)
		{
			if (msg == 0) return;
			try
			{
				PostMessage(hWnd, msg, new IntPtr(wParam), IntPtr.Zero);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Asks the copy that holds the lock to bring its main window to the front.
		/// </summary>
		internal static void ShowRemoteApp(int lockKey)
		{
			Post(HWND_BROADCAST, msgShow, lockKey);
		}

		private static bool Is(ref Message msg, int id)
		{
			return id != 0 && msg.Msg == id;
		}

		/// <summary>
		/// Answers a copy asking whether this one holds the lock.
		/// </summary>
		internal static bool HandleTest(ref Message msg, int lockKey)
		{
			if (!Is(ref msg, msgTest)) return false;
			msg.Result = new IntPtr(msg.WParam.ToInt32() == lockKey ? 1 : 0);
			return true;
		}

		internal static bool HandleShowRemoteApp(ref Message msg, int lockKey)
		{
			return Is(ref msg, msgShow) && msg.WParam.ToInt32() == lockKey;
		}

		internal static bool HandleCloseRemoteApp(ref Message msg)
		{
			return Is(ref msg, msgClose);
		}

		/// <summary>
		/// Posts the rename of item (a tree view) to form; HandleRenameItem hands it back.
		/// </summary>
		internal static void DoRenameItem(Form form, object item)
		{
			if (form == null) return;
			renameItem = item;
			Post(form.Handle, msgRename, 0);
		}

		internal static bool HandleRenameItem(ref Message msg, ref object item)
		{
			if (!Is(ref msg, msgRename)) return false;
			item = renameItem;
			renameItem = null;
			return true;
		}
	}
}
