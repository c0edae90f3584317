// UltraWinEditors' missing owner and main element of UltraOptionSet, written like those of UltraTrackBar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	internal class UltraOptionSetControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraOptionSet optionSet;

		internal UltraOptionSetControlOwnerInfo(UltraOptionSet optionSet)
		{
			this.optionSet = optionSet;
		}

		public override object GetValue(object ownerContext)
		{
			return this.optionSet.Value;
		}

		public override Control GetControl(object ownerContext)
		{
			return this.optionSet;
		}

		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			return this.optionSet.OptionSetEditor;
		}
	}

	public class UltraOptionSetUIElement : ControlUIElementBase
	{
		public UltraOptionSetUIElement(UltraOptionSet optionSet) : base(optionSet, optionSet)
		{
		}

		protected override void PositionChildElements()
		{
			UltraOptionSet optionSet = (UltraOptionSet)this.Control;
			this.PositionEditorElement(optionSet.OptionSetEditor, optionSet.OwnerInfo);
		}
	}
}
