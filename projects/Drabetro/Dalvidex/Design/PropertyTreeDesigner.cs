using System.Windows.Forms.Design;

namespace Drabetro.Dalvidex.Design
{
	/// <summary>
	/// Designer of the PropertyTree: its inner controls are built in code, so it is no container
	/// for controls dropped on it at design time.
	/// </summary>
	internal class PropertyTreeDesigner : ControlDesigner
	{
	}
}
