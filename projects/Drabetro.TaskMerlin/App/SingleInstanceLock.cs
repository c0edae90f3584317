/*
 * Holds a named system mutex so that only one process at a time can claim a given server and
 * database path. Open builds the mutex name with BuildLockName and creates the mutex asking for
 * initial ownership. If the mutex already existed, Open drops the lock and returns false.
 * EnsureOpen skips reopening when the name is unchanged, and Close clears the name so that a later
 * call tries again.
 */
using System;
using System.Windows.Forms;
using Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin.App
{
	internal class SingleInstanceLock
	{
		private System.Threading.Mutex mutex;
		
		private string lockName = string.Empty;
		internal int LockKey;
		internal int mutexHandle { get { return LockKey; } }
		
		internal SingleInstanceLock()
		{
		}
		
		~SingleInstanceLock()
		{
			Close();
			lockName = string.Empty;
			LockKey = 0;
		}
		
		private string GetFullPath(string path)
		{
			string fullPath = path;
			try
			{
				fullPath = System.IO.Path.GetFullPath(path);
			}
			catch
			{}
			return fullPath;
		}
		
		/// <summary>
		/// Parses the first eight characters of the license object's Cr text as hexadecimal; values
		/// above 7FFFFFFF come out negative.
		/// </summary>
		private int ComputeLockKey(string name)
		{
			Drabetro.ProductLib.LicenseFile ab = new Drabetro.ProductLib.LicenseFile(name, true);
			int x = System.Convert.ToInt32(ab.Cr.Substring(0, 8), 16);
			ab.Dispose();
			return x;
		}
		
		/// <summary>
		/// Backslashes become underscores because Windows reserves them in mutex names for prefixes
		/// such as Global\.
		/// </summary>
		private string BuildLockName(string serverName, string path) { return "TaskMerlin:" + Drabetro.TaskMerlin.Utils.DatabasePathParser.GetFullServerName(serverName) + GetFullPath(path).Replace("\\", "_"); }
		internal bool EnsureOpen(string serverName, string path)
		{
			string newName = BuildLockName(serverName, path);
			if(newName == this.lockName) return true;
			return this.Open(serverName, path);
		}
		
		internal bool Open(string serverName, string path)
		{
			try
			{
				this.Close();
				bool r;
				this.lockName = BuildLockName(serverName, path);
				this.LockKey = ComputeLockKey(this.lockName);
				
				// r is true only when this call created the mutex; false means another holder
				// already exists.
				this.mutex = new System.Threading.Mutex(true, this.lockName, out r);
				if(!r)
				{
					this.Close();
					return false;
				}
				return true;
			}
			catch(Exception)
			{
				this.Close();
				return false;
			}
		}
		
		internal void Close()
		{
			try
			{
				if(this.mutex != null) this.mutex.Close();
			}
			catch
			{}
			this.mutex = null;
			this.lockName = string.Empty;
		}
	}
}
