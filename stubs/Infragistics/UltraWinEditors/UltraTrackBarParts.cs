// UltraWinEditors' missing owner and main element of UltraTrackBar, written like CheckControlOwnerInfo and
// UltraNumericEditorUIElement: the owner answers the editor from the control, the element holds the editor's.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	internal class UltraTrackBarOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraTrackBar trackBar;

		internal UltraTrackBarOwnerInfo(UltraTrackBar trackBar)
		{
			this.trackBar = trackBar;
		}

		public override object GetValue(object ownerContext)
		{
			return this.trackBar.ValueObject;
		}

		public override Control GetControl(object ownerContext)
		{
			return this.trackBar;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.trackBar.TrackBarEditor;
		}
	}

	public class UltraTrackBarUIElement : ControlUIElementBase
	{
		public UltraTrackBarUIElement(UltraTrackBar trackBar) : base(trackBar, trackBar)
		{
		}

		protected override void PositionChildElements()
		{
			UltraTrackBar trackBar = (UltraTrackBar)this.Control;
			EmbeddableUIElementBase element = this.PositionEditorElement(trackBar.TrackBarEditor, trackBar.OwnerInfo);
			if (!trackBar.TrackBarEditor.IsInEditMode)
				trackBar.TrackBarEditor.EnterEditMode(element, false);
		}
	}
}
