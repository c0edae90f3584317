// 001's missing property ids and main element of UltraPictureBox, written like UltraNumericEditorUIElement: it holds the image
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
			UIElementsCollection oldElements = this.childElementsCollection;
			this.childElementsCollection = null;
			EmbeddableUIElementBase previous = (EmbeddableUIElementBase)ExtractExistingElement(oldElements, typeof(EmbeddableUIElementBase), true);
			EmbeddableUIElementBase element = pictureBox.ImageRenderer.GetEmbeddableElement(this, pictureBox.EditorOwner, pictureBox, false, false, false, previous);
			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add(element);
		}
	}
}
