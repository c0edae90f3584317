namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Login state of a computer or actor, read from the computer rows.
	/// </summary>
	public enum ComputerLoginState
	{
		LoggedOut,
		LoggedIn,
		LoggedInStale,
		NotLoggedIn = LoggedOut,
		Login = LoggedIn,
		Logout = LoggedOut,
		Stale = LoggedInStale
	}
}
