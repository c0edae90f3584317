using System;
using System.Runtime.InteropServices;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Registers the global hot key of the options with the main window: the key toggles the
	/// window, the key with Shift creates a new item (MainFormHandler.WndProc tells them apart).
	/// It is registered again each time a user is loaded, so changed options take effect.
	/// </summary>
	internal class HotKeyHandler : IDisposable
	{
		private const int MOD_SHIFT = 0x0004;
		private const int HotKeyID = 1;
		private const int ShiftHotKeyID = 2;

		[DllImport("user32.dll")]
		private static extern bool RegisterHotKey(IntPtr hWnd, int id, int fsModifiers, int vk);

		[DllImport("user32.dll")]
		private static extern bool UnregisterHotKey(IntPtr hWnd, int id);

		private MainFormHandler Handler;
		private DBCptLayers DBLayers;
		private bool Registered;

		internal HotKeyHandler(MainFormHandler handler, DBCptLayers dbLayers)
		{
			Handler = handler;
			DBLayers = dbLayers;
			DBLayers.UserLoaded += new ActorCptLoadEventHandler(OnUserLoaded);
			Register();
		}

		private void OnUserLoaded(object sender, ActorCpt actorCpt, bool loggingIn)
		{
			Register();
		}

		private void Register()
		{
			Unregister();
			TMConfig config = Handler.App.Options.TMConfig;
			if (!config.UseGlobalHotKey)
			{
				return;
			}
			try
			{
				IntPtr handle = Handler.MainForm.Handle;
				int key = char.ToUpper(config.GlobalHotKey);
				RegisterHotKey(handle, HotKeyID, config.GlobalHotKeyModifier, key);
				RegisterHotKey(handle, ShiftHotKeyID, config.GlobalHotKeyModifier | MOD_SHIFT, key);
				Registered = true;
			}
			catch (Exception ex)
			{
				Handler.App.MsgHandler.Warning("The global hot key could not be registered", "", ex);
			}
		}

		private void Unregister()
		{
			if (!Registered)
			{
				return;
			}
			UnregisterHotKey(Handler.MainForm.Handle, HotKeyID);
			UnregisterHotKey(Handler.MainForm.Handle, ShiftHotKeyID);
			Registered = false;
		}

		public void Dispose()
		{
			Unregister();
			DBLayers.UserLoaded -= new ActorCptLoadEventHandler(OnUserLoaded);
			DBLayers = null;
			Handler = null;
		}
	}
}
