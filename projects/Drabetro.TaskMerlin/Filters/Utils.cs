using System.Windows.Forms;
using Drabetro.TaskMerlin;


namespace  Drabetro.TaskMerlin.Filters
{
	/// <summary>Utility functions for the Filters module.</summary>
  public class Utils
	{
		///<summary>Returns true if the given Cpt is a FilterCpt that is 
    /// editable by the current user.</summary>
    public static bool IsUserEditableCpt(Cpt cpt)
    {
      // Any Cpt that is not a FilterCpt, including null, is never editable.
      FilterCpt fcpt = cpt as FilterCpt;
      if(fcpt==null) return false;
      // Non-persistent filters are rejected before the layer is asked, so only saved filters reach
      // the layer check.
      if(!fcpt.Persistent) return false;
      return fcpt.Layer.IsUserEditableCpt(fcpt);
    }
  }
}
