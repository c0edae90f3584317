// Stand-in for the keyboard mappings of the missing UltraWinGrid (the grid GanttViewGrid subclasses): the grid's
// actions and states the UltraWinGanttView fragments name, and its mapping collection, on the core key-action base.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum UltraGridAction
	{
		CommitRow,
		AboveCell,
		BelowCell,
	}

	[Flags]
	public enum UltraGridState : long
	{
		InEdit = 1,
	}

	public class GridKeyActionMapping : KeyActionMappingBase
	{
		public GridKeyActionMapping(Keys keyCode, UltraGridAction actionCode, UltraGridState stateDisallowed, UltraGridState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, (long)stateDisallowed, (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}

		protected GridKeyActionMapping(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
			: base(keyCode, actionCode, stateDisallowed, stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
		}

		protected Enum BaseActionCode { get { return base.ActionCode; } }

		protected long BaseStateDisallowed { get { return base.StateDisallowed; } }

		protected long BaseStateRequired { get { return base.StateRequired; } }
	}

	public class GridKeyActionMappings : KeyActionMappingsBase
	{
		public GridKeyActionMappings()
			: base(Enum.GetValues(typeof(UltraGridAction)).Length)
		{
		}

		// The grid's own default mappings are not known; loading starts from an empty list.
		public override void LoadDefaultMappings()
		{
			this.List.Clear();
		}

		protected override ActionStateMappingsCollection CreateActionStateMappingsCollection()
		{
			return new ActionStateMappingsCollection(new ActionStateMapping[0]);
		}
	}
}
