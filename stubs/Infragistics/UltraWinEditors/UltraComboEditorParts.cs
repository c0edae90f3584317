// UltraWinEditors' missing owners of UltraComboEditor and UltraColorPicker and the combo's main element, written like those
// of UltraTrackBar.
namespace Infragistics.Win.UltraWinEditors
{
	internal class EditorWithComboOwner : TextEditorControlOwnerBase
	{
		private UltraComboEditor combo;

		internal EditorWithComboOwner(UltraComboEditor combo) : base(combo)
		{
			this.combo = combo;
		}

		public override object GetValue(object ownerContext)
		{
			return this.combo.Value;
		}

		public override System.Type GetDataType(object ownerContext)
		{
			return typeof(object);
		}
	}

	internal class ColorPickerControlOwnerInfo : TextEditorControlOwnerBase
	{
		private UltraColorPicker colorPicker;

		internal ColorPickerControlOwnerInfo(UltraColorPicker colorPicker) : base(colorPicker)
		{
			this.colorPicker = colorPicker;
		}

		public override object GetValue(object ownerContext)
		{
			return this.colorPicker.Color;
		}

		public override System.Type GetDataType(object ownerContext)
		{
			return typeof(System.Drawing.Color);
		}
	}

	public class UltraComboEditorUIElement : ControlUIElementBase
	{
		public UltraComboEditorUIElement(UltraComboEditor combo) : base(combo, combo)
		{
		}

		protected override void PositionChildElements()
		{
			UltraComboEditor combo = (UltraComboEditor)this.Control;
			this.PositionEditorElement(combo.EditorWithCombo, combo.Owner);
		}
	}
}
