/*
 * A serializable computer state with login, logout and refresh event states and an application
 * state. All four are created with the object, so none start null.
 */
using System;
using ICSharpCode.SharpZipLib;
using ICSharpCode.SharpZipLib.Zip;

namespace Drabetro.TaskMerlin{
[Serializable]
public class TMComputerState
{
	#region Lifecycle
	public TMEventState Login = new TMEventState();
	public TMEventState Logout = new TMEventState();
	public TMEventState Refresh = new TMEventState();
	#endregion
	public TMApplicationState Application;

	public TMComputerState(){
		Application = new TMApplicationState();
	}
}
}
