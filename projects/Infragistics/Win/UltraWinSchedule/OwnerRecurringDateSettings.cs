using System;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using Infragistics.Shared;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSchedule
{
	/// <summary>
	/// Stores <see cref="OwnerTimeSlotSettings"/> properties specific to the owner and a particular <see cref="Recurrence"/>.
	/// </summary>
	[Serializable]
	public class OwnerRecurringDateSettings : OwnerTimeSlotSettings, ISerializable
	{
		#region Private Vars

		private DateRecurrence recurrence;

		/// <summary>
		/// At most this many dates are cached; the cache keeps its HasOccurrence answers until
		/// Recurrence changes.
		/// </summary>
		private const int recentRequestCacheSize = 100;
        private Dictionary<DateTime, bool> recentRequests;

		#endregion //Private Vars

		#region Constructors/Destructors

		/// <summary>
		/// Constructs an instance of <see cref="OwnerRecurringDateSettings"/> with the specified <see cref="DateRecurrence"/>.
		/// </summary>
		/// <param name="recurrence"></param>
		public OwnerRecurringDateSettings(DateRecurrence recurrence)
		{
			if (recurrence == null)
				throw new ArgumentNullException("recurrence");

			this.recurrence = recurrence;
			this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion //Constructors/Destructors

		#region Properties

		/// <summary>
		/// Returns a <see cref="DateRecurrence"/> object that was passed in to the constructor.
		/// </summary>
		public DateRecurrence Recurrence
		{
			get
			{
				return this.recurrence;
			}
		}

		#endregion //Properties

		#region Base Overrides
		///<summary>
		///Called when this is being disposed.
		///</summary>
		protected override void OnDispose()
		{
			if (this.recurrence != null)
			{
				this.recurrence.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.recurrence = null;
			}

			base.OnDispose();
		}

		///<summary>
		/// Called when a property is changed on a contained object
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			PropertyIds id;

			if (propChange.Source == this.recurrence)
				id = PropertyIds.Recurrence;
			else
				id = PropertyIds.NULL;

			// A change to the recurrence invalidates every cached answer, so the whole cache is
			// dropped rather than updated.
			if ( this.recentRequests != null && id == PropertyIds.Recurrence )
				this.recentRequests = null;

			this.NotifyPropChange(id, propChange);
		}

		#endregion //Base Overrides

		#region Methods
		/// <summary>
		/// Answers come from the cache when the date is already known. Dates are used as exact
		/// keys, so the same day with a different time is cached separately.
		/// </summary>
		internal bool HasOccurrence(DateTime date)
		{
			if (this.recurrence == null)
				return false;

			bool hasOccurrence = false;
			
			if (recentRequests != null
					&& recentRequests.TryGetValue(date, out hasOccurrence))
					return hasOccurrence;

			int cacheSize = recentRequestCacheSize;
			
			hasOccurrence = this.recurrence.HasOccurrence(date);

			if (this.recentRequests == null)
			{
				this.recentRequests = new Dictionary<DateTime, bool>(cacheSize);
			}
			else if (this.recentRequests.Count == cacheSize)
			{
				// remove the first item - inefficient for 100 items
				DateTime firstKey = DateTime.MinValue;
				foreach (DateTime key in this.recentRequests.Keys)
				{
					firstKey = key;
					break;
				}

				if (this.recentRequests.ContainsKey(firstKey))
					this.recentRequests.Remove(firstKey);
			}

			// This guard keeps Add from throwing on a duplicate key.
			if (!this.recentRequests.ContainsKey(date))
			{
				this.recentRequests.Add(date, hasOccurrence);
			}

			return hasOccurrence;
		}

        /// <summary>
        /// Returns a string representation of the <see cref="Recurrence"/>.
        /// </summary>
        /// <returns>String representation of the recurrence.</returns>
        public override string ToString()
        {
            if (this.recurrence == null)
                return base.ToString();

            return this.recurrence.ToString();
        }
		#endregion //Methods

		#region ISerializable Members

		///<summary>
		/// Constructor (for deserialization).
		///</summary>
		///<param name="info"></param>
		///<param name="context"></param>
		protected OwnerRecurringDateSettings(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			SerializationEntry entry; SerializationInfoEnumerator SIE = info.GetEnumerator();
			while (SIE.MoveNext())
			{
				entry = SIE.Current;
				switch (entry.Name)
				{
					case "Recurrence":
						// A deserialized recurrence is hooked to the change handler, so edits
						// to it clear the cache and notify.
						this.recurrence = (DateRecurrence)Utils.DeserializeProperty(entry, typeof(DateRecurrence), this.recurrence);
						if (this.recurrence != null)
							this.recurrence.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						break;
				}
			}
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Recurrence is always written, because the object cannot exist meaningfully without
			// it.
			Utils.SerializeProperty(info, "Recurrence", recurrence);
			base.GetObjectData(info, context);
		}

		#endregion // ISerializable Members
	}
}
