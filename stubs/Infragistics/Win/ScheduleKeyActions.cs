// Stand-in for the keyboard-mapping core of the missing Infragistics.Win / Infragistics.Shared assemblies,
// written from what UltraWinSchedule's key action mappings call: a mapping binds a key to an action when the control's
// state has every required bit and none of the disallowed ones and the Shift/Ctrl/Alt keys fit; the action state
// mappings give the state each action needs whatever key starts it.
using System;
using System.Collections;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	// Walks a collection; typed enumerators add a typed Current.
	public class DisposableObjectEnumeratorBase : DisposableObject, IEnumerator
	{
		private IEnumerable collection;
		private IEnumerator enumerator;

		public DisposableObjectEnumeratorBase(IEnumerable collection)
		{
			this.collection = collection;
		}

		private IEnumerator Enumerator
		{
			get
			{
				if (this.enumerator == null)
					this.enumerator = this.collection.GetEnumerator();
				return this.enumerator;
			}
		}

		public object Current { get { return this.Enumerator.Current; } }

		public bool MoveNext()
		{
			return this.Enumerator.MoveNext();
		}

		public void Reset()
		{
			this.enumerator = null;
		}
	}
}

namespace Infragistics.Win
{
	public abstract class KeyActionMappingBase
	{
		private Keys keyCode;
		private Enum actionCode;
		private long stateDisallowed;
		private long stateRequired;
		private SpecialKeys specialKeysDisallowed;
		private SpecialKeys specialKeysRequired;

		protected KeyActionMappingBase(Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired)
		{
			this.keyCode = keyCode;
			this.actionCode = actionCode;
			this.stateDisallowed = stateDisallowed;
			this.stateRequired = stateRequired;
			this.specialKeysDisallowed = specialKeysDisallowed;
			this.specialKeysRequired = specialKeysRequired;
		}

		public Keys KeyCode { get { return this.keyCode; } set { this.keyCode = value; } }
		public Enum ActionCode { get { return this.actionCode; } set { this.actionCode = value; } }
		public long StateDisallowed { get { return this.stateDisallowed; } set { this.stateDisallowed = value; } }
		public long StateRequired { get { return this.stateRequired; } set { this.stateRequired = value; } }
		public SpecialKeys SpecialKeysDisallowed { get { return this.specialKeysDisallowed; } set { this.specialKeysDisallowed = value; } }
		public SpecialKeys SpecialKeysRequired { get { return this.specialKeysRequired; } set { this.specialKeysRequired = value; } }

		// Whether the key (with its modifiers) starts this mapping in the given state.
		internal bool Matches(Keys keyData, long currentState)
		{
			if ((keyData & Keys.KeyCode) != this.keyCode)
				return false;
			SpecialKeys pressed = SpecialKeys.None;
			if ((keyData & Keys.Shift) != 0) pressed |= SpecialKeys.Shift;
			if ((keyData & Keys.Control) != 0) pressed |= SpecialKeys.Ctrl;
			if ((keyData & Keys.Alt) != 0) pressed |= SpecialKeys.Alt;
			return (pressed & this.specialKeysRequired) == this.specialKeysRequired
				&& (pressed & this.specialKeysDisallowed) == 0
				&& KeyActionMappingsBase.StateFits(currentState, this.stateRequired, this.stateDisallowed);
		}
	}

	public abstract partial class KeyActionMappingsBase : Infragistics.Shared.DisposableObjectCollectionBase
	{
		private bool mappingsLoaded;
		private ActionStateMappingsCollection actionStateMappings;

		protected KeyActionMappingsBase(int actionCount)
		{
		}

		public class ActionStateMapping
		{
			private Enum actionCode;
			private long stateDisallowed;
			private long stateRequired;

			public ActionStateMapping(Enum actionCode, long stateDisallowed, long stateRequired)
			{
				this.actionCode = actionCode;
				this.stateDisallowed = stateDisallowed;
				this.stateRequired = stateRequired;
			}

			public Enum ActionCode { get { return this.actionCode; } }
			public long StateDisallowed { get { return this.stateDisallowed; } }
			public long StateRequired { get { return this.stateRequired; } }
		}

		public class ActionStateMappingsCollection
		{
			private ActionStateMapping[] mappings;

			public ActionStateMappingsCollection(ActionStateMapping[] mappings)
			{
				this.mappings = mappings;
			}

			internal ActionStateMapping Find(Enum actionCode)
			{
				foreach (ActionStateMapping mapping in this.mappings)
					if (object.Equals(mapping.ActionCode, actionCode))
						return mapping;
				return null;
			}
		}

		internal static bool StateFits(long currentState, long stateRequired, long stateDisallowed)
		{
			return (currentState & stateRequired) == stateRequired && (currentState & stateDisallowed) == 0;
		}

		public abstract void LoadDefaultMappings();

		protected abstract ActionStateMappingsCollection CreateActionStateMappingsCollection();

		protected void VerifyMappingsAreLoaded()
		{
			if (this.mappingsLoaded)
				return;
			this.mappingsLoaded = true;
			this.LoadDefaultMappings();
		}

		public int Add(KeyActionMappingBase mapping)
		{
			return this.List.Add(mapping);
		}

		// An action is allowed when the state meets what its action state mapping asks; an action
		// without one is always allowed.
		public bool IsActionAllowed(Enum actionCode, long currentState)
		{
			if (this.actionStateMappings == null)
				this.actionStateMappings = this.CreateActionStateMappingsCollection();
			ActionStateMapping mapping = this.actionStateMappings == null ? null : this.actionStateMappings.Find(actionCode);
			return mapping == null || StateFits(currentState, mapping.StateRequired, mapping.StateDisallowed);
		}

		public bool IsKeyMapped(Keys keyData, long currentState)
		{
			this.VerifyMappingsAreLoaded();
			foreach (KeyActionMappingBase mapping in this.List)
				if (mapping.Matches(keyData, currentState))
					return true;
			return false;
		}
	}
}
