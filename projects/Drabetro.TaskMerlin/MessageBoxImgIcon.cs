namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The icon MessageBoxImg shows.
	/// </summary>
	public enum MessageBoxImgIcon
	{
		None,
		Information,
		Question,
		Warning,
		Error
	}
}
