// Stand-in for the bases of the GanttView settings objects (GridSettings, TaskFieldSettingsBase, TaskGridSettings,
// the keyed column/cell settings dictionaries, the legend settings): the appearance manager that keeps an owner's
// appearances by index, and the members of the sub-object dictionary their callers use.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win
{
	// Keeps one appearance holder per index for its owner; a change to an appearance is reported by the owner under
	// the property id its AppearanceManagerPropIds lists at that index.
	public class AppearanceManager
	{
		private SubObjectBaseWithAppearanceManager owner;
		private Enum[] propIds;
		private AppearanceHolder[] holders;

		public AppearanceManager(SubObjectBaseWithAppearanceManager owner, Enum[] propIds)
		{
			this.owner = owner;
			this.propIds = propIds ?? new Enum[0];
			this.holders = new AppearanceHolder[this.propIds.Length];
		}

		// The owner's appearances collection, handed on to the holders.
		public AppearancesCollection Appearances
		{
			get { return this.owner.appearances; }
			set
			{
				this.owner.appearances = value;
				foreach (AppearanceHolder holder in this.holders)
					if (holder != null)
						holder.Collection = value;
			}
		}

		internal int Count { get { return this.holders.Length; } }

		internal Enum GetPropId(int index)
		{
			return this.propIds[index];
		}

		internal AppearanceHolder GetHolder(int index)
		{
			return this.holders[index];
		}

		internal void SetHolder(int index, AppearanceHolder holder)
		{
			if (this.holders[index] != null)
				this.holders[index].SubObjectPropChanged -= this.GetChangeHandler(index);
			this.holders[index] = holder;
			if (holder != null)
			{
				holder.Collection = this.owner.appearances;
				holder.SubObjectPropChanged += this.GetChangeHandler(index);
			}
		}

		private SubObjectPropChangeEventHandler[] changeHandlers;

		private SubObjectPropChangeEventHandler GetChangeHandler(int index)
		{
			if (this.changeHandlers == null)
				this.changeHandlers = new SubObjectPropChangeEventHandler[this.holders.Length];
			if (this.changeHandlers[index] == null)
			{
				Enum propId = this.propIds[index];
				this.changeHandlers[index] = delegate(PropChangeInfo propChange) { this.owner.NotifyPropChange(propId, propChange); };
			}
			return this.changeHandlers[index];
		}

		public AppearanceBase GetAppearance(int index)
		{
			if (this.holders[index] == null)
				this.SetHolder(index, new AppearanceHolder());
			return this.holders[index].Appearance;
		}

		public void SetAppearance(int index, AppearanceBase value)
		{
			if (this.holders[index] == null)
				this.SetHolder(index, new AppearanceHolder());
			if (this.holders[index].RootAppearance == value)
				return;
			this.holders[index].Appearance = value;
			this.owner.NotifyPropChange(this.propIds[index]);
		}

		public bool HasAppearance(int index)
		{
			return this.holders[index] != null && this.holders[index].HasAppearance;
		}

		public bool ShouldSerializeAppearance(int index)
		{
			return this.HasAppearance(index) && this.holders[index].ShouldSerialize();
		}

		public void ResetAppearance(int index)
		{
			if (!this.HasAppearance(index))
				return;
			this.holders[index].Reset();
			this.owner.NotifyPropChange(this.propIds[index]);
		}

	}

	public class SubObjectBaseWithAppearanceManager : SubObjectBase, ISerializable
	{
		protected internal AppearancesCollection appearances;
		private AppearanceManager appearanceManager;

		protected SubObjectBaseWithAppearanceManager(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		// Reads back the appearances GetObjectData wrote, each under the name of its property id.
		protected SubObjectBaseWithAppearanceManager(SerializationInfo info, StreamingContext context)
		{
			AppearanceManager manager = this.AppearanceManager;
			foreach (SerializationEntry entry in info)
			{
				for (int i = 0; i < manager.Count; i++)
				{
					if (entry.Name == manager.GetPropId(i).ToString())
						manager.SetHolder(i, (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null));
				}
			}
		}

		protected internal AppearanceManager AppearanceManager
		{
			get
			{
				if (this.appearanceManager == null)
					this.appearanceManager = new AppearanceManager(this, this.AppearanceManagerPropIds);
				return this.appearanceManager;
			}
		}

		protected virtual Enum[] AppearanceManagerPropIds { get { return new Enum[0]; } }

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			AppearanceManager manager = this.AppearanceManager;
			for (int i = 0; i < manager.Count; i++)
			{
				if (manager.ShouldSerializeAppearance(i))
					Utils.SerializeProperty(info, manager.GetPropId(i).ToString(), manager.GetHolder(i));
			}
		}

		public virtual void Reset()
		{
			AppearanceManager manager = this.AppearanceManager;
			for (int i = 0; i < manager.Count; i++)
				manager.ResetAppearance(i);
		}

		public virtual bool ShouldSerialize()
		{
			AppearanceManager manager = this.AppearanceManager;
			for (int i = 0; i < manager.Count; i++)
			{
				if (manager.ShouldSerializeAppearance(i))
					return true;
			}
			return false;
		}
	}
}

namespace Infragistics.Shared
{
	public abstract partial class SubObjectsDictionaryBase<TKey, TValue>
	{
		public bool TryGetValue(TKey key, out TValue value)
		{
			return this.Dictionary.TryGetValue(key, out value);
		}

		internal void InternalRemove(TKey key)
		{
			this.Dictionary.Remove(key);
		}

		internal void InternalClear()
		{
			this.Dictionary.Clear();
		}
	}
}
