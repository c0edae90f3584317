using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin {
	internal class KeyboardNative {
		/// <summary>
		/// Holds one byte per virtual-key code, 0 to 255. The buffer passed in must have at least
		/// this many bytes.
		/// </summary>
		internal const int KeyStateLength = 256; //size of keyboard state array
		/// <summary>
		/// get keyboard state
		/// user32.dll method
		/// </summary>
		/// <param name="lpKeyState"> keyboard state</param>
		/// <returns>success code</returns>
		[DllImport("user32.dll", EntryPoint = "GetKeyboardState")]
		private static extern int GetKeyboardState(ref byte lpKeyState);
		/// <summary>
		/// set Keyboard State
		/// user32.dll method
		/// </summary>
		/// <param name="lpKeyState">keyboard state</param>
		/// <returns>success</returns>
		[DllImport("user32.dll", EntryPoint = "SetKeyboardState")]
		private static extern int SetKeyboardState(ref byte lpKeyState);

		/// <summary>
		/// Pass the first element of a KeyStateLength byte array. Win32 fills the whole array for
		/// the calling thread and returns nonzero on success.
		/// </summary>
		internal static int ReadKeyboardState(ref byte keyState) {
			return GetKeyboardState(ref keyState);
		}

		/// <summary>
		/// Replaces the calling thread's key state with the whole array and returns nonzero on
		/// success.
		/// </summary>
		internal static int WriteKeyboardState(ref byte keyState) {
			return SetKeyboardState(ref keyState);
		}
	}
}
