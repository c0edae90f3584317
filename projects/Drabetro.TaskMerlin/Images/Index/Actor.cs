namespace Drabetro.TaskMerlin.Images.Index
{
	/// <summary>
	/// Library images that stand for actors in menus.
	/// </summary>
	public enum Actor
	{
		/// <summary>
		/// The plain person outline, for entries such as the login user that are no actor row.
		/// </summary>
		Actor = Library.Silhouette
	}
}
