using System.Windows.Forms;

using TM = Drabetro.TaskMerlin;
using Utils = Drabetro.TaskMerlin.Utils;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// Base for panes working against the database layers; the layers are released on dispose.
	/// </summary>
	public abstract class DBCptPane: CptControl
	{
		protected DBCptLayers DBLayers;

		#region Construction

		public DBCptPane(DBCptLayers dbLayers)
		{
			DBLayers = dbLayers;
		}

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				DBLayers = null;
			}
			
			base.Dispose(disposing);
		}
		#endregion

		#region Actor

		/// <summary>
		/// Reads through DBLayers, so it must not be used after disposal clears them.
		/// </summary>
		protected ActorCpt ActorCpt { get { return DBLayers.LoginCpt; } }

		#endregion

		#region Diterminig Visibility

		/// <summary> Determines if the pane is visible to the user </summary>
		public abstract bool Visible { get; }

		/// <summary> Determins if the pane is the actively selected pane </summary>
		public abstract bool Selected { get; }

		#endregion
	}
}
