namespace Drabetro.TaskMerlin
{
	using Drabetro.TaskMerlin.Cpts.Attribute;

	/// <summary>
	/// defines an array of type Cpt
	/// </summary>
	public class CptList : System.Collections.Generic.List<Cpt>
	{
		public CptList() : base()
		{
		}
	}

	/// <summary>
	/// Defines an array of images whose length is the maximum of the 
	/// grid, icon, small icon and State image lists.  Used for ease of localization.
	/// </summary>
	public class GenericImageList : System.Collections.Generic.List<System.Drawing.Image>
	{
		public GenericImageList() : base()
		{
		}
	}
}
