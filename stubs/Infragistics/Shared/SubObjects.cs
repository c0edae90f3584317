// Stand-in for the sub-object, property-change and event-manager types of the missing Infragistics.Shared core,
// with the members the fragments call.
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Runtime.Serialization;

namespace Infragistics.Shared
{
	public delegate void SubObjectPropChangeEventHandler(PropChangeInfo propChange);

	public delegate void SubObjectDisposedEventHandler(SubObjectBase notifier);

	public class PropChangeInfo
	{
		private object source;
		private Enum propId;
		private PropChangeInfo trigger;

		public PropChangeInfo(object source, Enum propId, PropChangeInfo trigger)
		{
			this.source = source;
			this.propId = propId;
			this.trigger = trigger;
		}

		public object Source { get { return this.source; } }
		public Enum PropId { get { return this.propId; } }
		public PropChangeInfo Trigger { get { return this.trigger; } }

		// This change or the one down its trigger chain with the given id, or null.
		public PropChangeInfo FindPropId(Enum propId)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
				if (object.Equals(info.propId, propId))
					return info;
			return null;
		}

		// The first source down the trigger chain that is of the type.
		public object FindSource(Type type)
		{
			for (PropChangeInfo info = this; info != null; info = info.trigger)
				if (type.IsInstanceOfType(info.source))
					return info.source;
			return null;
		}

		// The first change down the chain from the given source; with no source, the change that started it.
		public PropChangeInfo FindTrigger(object source)
		{
			PropChangeInfo info = this;
			while (info.trigger != null && (source == null || info.source != source))
				info = info.trigger;
			return source == null || info.source == source ? info : null;
		}
	}

	public abstract partial class DisposableObject : IDisposable
	{
		private bool disposed;

		public bool Disposed { get { return this.disposed; } }

		// Whether the type comes from an assembly signed with the same public key as this one.
		public static bool HasSamePublicKey(Type type)
		{
			byte[] own = typeof(DisposableObject).Assembly.GetName().GetPublicKey() ?? new byte[0];
			byte[] other = type.Assembly.GetName().GetPublicKey() ?? new byte[0];
			return System.Linq.Enumerable.SequenceEqual(own, other);
		}

		public virtual void Dispose()
		{
			if (this.disposed)
				return;
			this.disposed = true;
			this.OnDispose();
			GC.SuppressFinalize(this);
		}

		protected virtual void OnDispose()
		{
		}
	}

	public abstract class SubObjectBase : DisposableObject
	{
		public enum NotifyId
		{
			StringOwnerKey,
			Reset,
			Owner,
			Key,
			Parentable_NewParentWithPendingChanges,
		}

		public event SubObjectPropChangeEventHandler SubObjectPropChanged;
		public event SubObjectDisposedEventHandler SubObjectDisposed;

		protected object tagValue;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		public virtual object Tag { get { return this.tagValue; } set { this.tagValue = value; } }

		public bool ShouldSerializeTag()
		{
			return this.tagValue != null && Infragistics.Shared.Serialization.Utils.IsSafelySerializable(this.tagValue);
		}

		public void ResetTag()
		{
			this.tagValue = null;
		}

		protected void SerializeTag(SerializationInfo info)
		{
			this.SerializeTag(info, "Tag");
		}

		protected void SerializeTag(SerializationInfo info, string name)
		{
			if (this.ShouldSerializeTag())
				info.AddValue(name, this.tagValue);
		}

		protected void DeserializeTag(SerializationEntry entry)
		{
			this.tagValue = entry.Value;
		}

		protected void DeserializeTag(SerializationInfo info, string name)
		{
			this.tagValue = info.GetValue(name, typeof(object));
		}

		// The handler that passes a sub-object's changes on to OnSubObjectPropChanged, made once.
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

		protected override void OnDispose()
		{
			if (this.SubObjectDisposed != null)
				this.SubObjectDisposed(this);
		}

		// A copy made member by member keeps none of the original's listeners.
		internal void ClearEventHandlers()
		{
			this.SubObjectPropChanged = null;
			this.SubObjectDisposed = null;
		}

		protected internal virtual void NotifyPropChange(Enum propId)
		{
			this.NotifyPropChange(propId, null);
		}

		protected internal virtual void NotifyPropChange(Enum propId, PropChangeInfo trigger)
		{
			this.OnObjectPropChanged(new PropChangeInfo(this, propId, trigger));
		}

		protected virtual void OnObjectPropChanged(PropChangeInfo propChange)
		{
			SubObjectPropChangeEventHandler handler = this.SubObjectPropChanged;
			if (handler != null)
				handler(propChange);
		}
	}

	public abstract class EventManagerBase
	{
		private bool[] disabled;
		private int[] inProgress;
		private bool allEventsEnabled = true;

		protected EventManagerBase(int eventCount)
		{
			this.disabled = new bool[eventCount];
			this.inProgress = new int[eventCount];
		}

		public bool AllEventsEnabled
		{
			get { return this.allEventsEnabled; }
			set { this.allEventsEnabled = value; }
		}

		protected bool InProgress(int eventId)
		{
			return this.inProgress[eventId] > 0;
		}

		protected bool IsEnabled(int eventId)
		{
			return this.allEventsEnabled && !this.disabled[eventId];
		}

		protected void SetEnabled(int eventId, bool enabled)
		{
			this.disabled[eventId] = !enabled;
		}

		protected void IncrementInProgress(int eventId)
		{
			this.inProgress[eventId]++;
		}

		protected void DecrementInProgress(int eventId)
		{
			this.inProgress[eventId]--;
		}
	}

	public class ResourceCustomizer
	{
		// Holds no customised strings, so every lookup falls through to the resources.
		public string GetCustomizedString(string name)
		{
			return null;
		}
	}

	public class UltraPropertyPageAttribute : Attribute
	{
		private string tabCaption;

		public UltraPropertyPageAttribute(string tabCaption, Type ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		public UltraPropertyPageAttribute(string tabCaption, string ultraPropControlType)
		{
			this.tabCaption = tabCaption;
		}

		public virtual string TabCaption { get { return this.tabCaption; } }
	}

	public class AboutDialogEditor : UITypeEditor
	{
	}
}
