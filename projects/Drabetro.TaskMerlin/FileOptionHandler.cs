/*
 * Abstract contract for handlers that are initialized with a file name, then read, write and
 * terminate.
 */
using Drabetro.Riverview;

namespace Drabetro.TaskMerlin
{
	[DoNotObfuscate]
	internal abstract class FileOptionHandler
	{
		internal abstract bool IsInitialized {
			get;
		}

		internal abstract bool Initialize(string filename);

		internal abstract void Terminate();

		internal abstract void Read();

		internal abstract void Write();
	}
}
