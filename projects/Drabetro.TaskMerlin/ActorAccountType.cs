namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Account type stored in Actor.AccountType (DB.Startup: 3 for actors without login, 1 for those who could log on).
	/// </summary>
	public enum ActorAccountType
	{
		None = 0,
		Administrator = 1,
		LimitedLogin = 2,
		NoLogin = 3,
		Restricted = LimitedLogin
	}
}
