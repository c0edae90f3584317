// 001's missing owner and main element of UltraComboEditor, written like those of UltraTrackBar.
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
