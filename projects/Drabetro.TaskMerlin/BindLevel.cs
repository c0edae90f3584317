namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// How much of the layers DBCptLayers.Rebind/UnBind reaches. The callers' own names (options,
	/// folder view, columns, imported settings) change the login's settings, so they rebind the
	/// user: its panes unload, then load again from the new settings.
	/// </summary>
	public enum BindLevel
	{
		None,
		Data,
		User,
		Relations,
		Layer=User,
		MostLayers=User,
		ViewData=User,
		eGrid=User
	}
}
