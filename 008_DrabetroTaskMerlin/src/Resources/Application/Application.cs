using System.Drawing;

namespace Drabetro.TaskMerlin.Resources.Application
{
	/// <summary>
	/// Application icon (a blank placeholder, see Placeholder).
	/// </summary>
	internal class Application
	{
		private static Icon app;

		internal static Icon App
		{
			get
			{
				if (app == null)
				{
					app = Placeholder.Icon();
				}
				return app;
			}
		}
	}
}
