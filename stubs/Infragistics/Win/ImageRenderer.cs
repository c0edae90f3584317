// Stand-in for the image editor of the missing Infragistics.Win core: EmbeddableImageRenderer shows its value
// (an image) or its default image, scaled to fit when asked; with the members the fragments call.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public enum ScaleImage
	{
		OnlyWhenNeeded,
	}

	public class EmbeddableImageRenderer : EmbeddableEditorBase
	{
		private EmbeddableEditorOwnerBase defaultOwner;
		private bool drawBorderShadow;
		private Color borderShadowColor = SystemColors.ControlDark;
		private int borderShadowDepth = 2;
		private bool maintainAspectRatio = true;
		private ScaleImage scaleImage = ScaleImage.OnlyWhenNeeded;
		private Image defaultImage;
		private bool renderGrayScaleDisabledImages = true;

		public EmbeddableImageRenderer(EmbeddableEditorOwnerBase defaultOwner)
		{
			this.defaultOwner = defaultOwner;
		}

		public bool DrawBorderShadow { get { return this.drawBorderShadow; } set { this.drawBorderShadow = value; } }
		public Color BorderShadowColor { get { return this.borderShadowColor; } set { this.borderShadowColor = value; } }
		public int BorderShadowDepth { get { return this.borderShadowDepth; } set { this.borderShadowDepth = value; } }
		public bool MaintainAspectRatio { get { return this.maintainAspectRatio; } set { this.maintainAspectRatio = value; } }
		public ScaleImage ScaleImage { get { return this.scaleImage; } set { this.scaleImage = value; } }
		public Image DefaultImage { get { return this.defaultImage; } set { this.defaultImage = value; } }
		public bool RenderGrayScaleDisabledImages { get { return this.renderGrayScaleDisabledImages; } set { this.renderGrayScaleDisabledImages = value; } }

		// The size the owner's image (or the default image) needs, with its shadow.
		protected override Size GetSize(ref EditorSizeInfo sizeInfo)
		{
			Image image = sizeInfo.Owner.GetValue(sizeInfo.OwnerContext) as Image ?? this.defaultImage;
			if (image == null)
				return Size.Empty;
			int shadow = this.drawBorderShadow ? this.borderShadowDepth : 0;
			return new Size(image.Width + shadow, image.Height + shadow);
		}

		protected override EmbeddableUIElementBase CreateEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			return new ImageRendererEmbeddableUIElement(parent, owner, this, ownerContext);
		}
	}

	public class ImageRendererEmbeddableUIElement : EmbeddableUIElementBase
	{
		public ImageRendererEmbeddableUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext) : base(parent, owner, editor, ownerContext)
		{
		}
	}
}
