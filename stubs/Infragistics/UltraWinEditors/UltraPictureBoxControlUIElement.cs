// UltraWinEditors' missing property ids and main element of UltraPictureBox, written like UltraNumericEditorUIElement: it holds the image
// renderer's element inside its borders.
namespace Infragistics.Win.UltraWinEditors
{
	public enum UltraPictureBoxPropertyIds
	{
		Appearance,
		AutoSize,
		BorderShadowColor,
		BorderShadowDepth,
		BorderStyle,
		DefaultImage,
		DrawBorderShadow,
		Image,
		ImageTransparentColor,
		MaintainAspectRatio,
		Padding,
		ScaleImage,
	}

	public class UltraPictureBoxControlUIElement : ControlUIElementBase
	{
		public UltraPictureBoxControlUIElement(UltraPictureBox pictureBox) : base(pictureBox, pictureBox)
		{
		}

		protected override void PositionChildElements()
		{
			UltraPictureBox pictureBox = (UltraPictureBox)this.Control;
			this.PositionEditorElement(pictureBox.ImageRenderer, pictureBox.EditorOwner);
		}
	}
}
