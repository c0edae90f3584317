using Rx = Drabetro.Riverview;
using TM = Drabetro.TaskMerlin;
using Utils = Drabetro.TaskMerlin.Utils;
namespace Drabetro.TaskMerlin.Cpts.Attribute
{
	/// <summary>
	/// Fills controls with the attributes of one attribute layer (type, status, priority, impact,
	/// context); the attribute twin of Cpts.Actor.Control.
	/// </summary>
	public class Control
	{
		/// <summary>
		/// Lists the layer's attribute view followed by its editable non-system attributes, with
		/// the layer's manage entry when includeAction is set.
		/// </summary>
		public static void PopulateComboBoxMenu(
			TM.AttributeCptLayer layer, Rx.ComboBoxMenu cbMenu,
			bool imagesSupported, bool showImage, bool showVisualBlankImage,
			Utils.DisplayStyle displayStyle, bool includeAction)
		{
			string tree = layer.GetAttributeViewAndCategorizedTree(false, includeAction);
			Cpts.Control.PopulateComboBoxMenu(
				layer, cbMenu, imagesSupported, showImage, showVisualBlankImage,
				displayStyle, includeAction, tree);
		}
	}
}
