// Stand-in for UI Automation as the fragments use it. Mono ships no UIAutomationProvider assembly, so a control
// whose virtual methods name the framework's IRawElementProviderFragment cannot load; this source type wins over
// the reference assembly's (warning CS0436). No provider is ever served and no client listens.
using System.Windows.Forms;

namespace System.Windows.Automation.Provider
{
	public interface IRawElementProviderFragment
	{
	}
}

namespace Infragistics.Win.UIAutomation
{
	// The property ids a control reports changes of; no UI Automation client listens under the stand-in.
	public static class AutomationPropertyIds
	{
		public static readonly object Name = "Name";
		public static readonly object ToggleToggleState = "ToggleToggleState";
		public static readonly object RangeValueValuePropertyId = "RangeValueValue";
	}

	public static class AutomationEventIds
	{
		public static readonly object StructureChangedEvent = "StructureChanged";
	}

	public static class Utilities
	{
		// The toggle state (off 0, on 1, indeterminate 2) of a check state.
		public static object ConvertCheckStateToToggleState(System.Windows.Forms.CheckState checkState)
		{
			return checkState == System.Windows.Forms.CheckState.Checked ? 1 : checkState == System.Windows.Forms.CheckState.Indeterminate ? 2 : 0;
		}
	}
}

namespace Infragistics.Win.UIAutomation.Stubs
{
	// No UI Automation provider is served by the stand-in; the stub keeps what it describes.
	public class EditorControlUIAProviderStub
	{
		private Control ultraControl;

		public EditorControlUIAProviderStub(Control ultraControl, EmbeddableEditorBase editor, EmbeddableEditorOwnerBase editorOwner)
		{
			this.ultraControl = ultraControl;
		}

		protected Control UltraControl { get { return this.ultraControl; } }

		public System.Windows.Automation.Provider.IRawElementProviderFragment Provider { get { return null; } }
	}
}
