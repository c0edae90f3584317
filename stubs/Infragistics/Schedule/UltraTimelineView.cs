// The member of UltraTimelineView that none of its parts (UltraTimelineView.cs ... .7.cs) declares:
// the view is its own embeddable-editor owner, as UltraDayView is.
namespace Infragistics.Win.UltraWinSchedule
{
	public partial class UltraTimelineView
	{
		internal override IEmbeddableEditorOwner GetIEmbeddableEditorOwnerImplementation()
		{
			return this;
		}
	}
}
