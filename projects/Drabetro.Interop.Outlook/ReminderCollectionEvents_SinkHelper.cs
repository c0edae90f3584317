/*
 * Receives the six reminder-collection callbacks from a COM source and forwards each one to the
 * matching public delegate field, skipping any callback whose field is null. The event provider
 * sets one field per helper and stores the Advise cookie in m_dwCookie. Each instance therefore
 * acts on a single event while still receiving all six callbacks.
 */
namespace Drabetro.Interop.Outlook
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// No class interface is generated, so COM reaches the instance only through the
    /// reminder-collection event interface.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class ReminderCollectionEvents_SinkHelper : ReminderCollectionEvents
    {
        public int m_dwCookie;
        public ReminderCollectionEvents_BeforeReminderShowEventHandler m_BeforeReminderShowDelegate;
        public ReminderCollectionEvents_ReminderAddEventHandler m_ReminderAddDelegate;
        public ReminderCollectionEvents_ReminderChangeEventHandler m_ReminderChangeDelegate;
        public ReminderCollectionEvents_ReminderFireEventHandler m_ReminderFireDelegate;
        public ReminderCollectionEvents_ReminderRemoveEventHandler m_ReminderRemoveDelegate;
        public ReminderCollectionEvents_SnoozeEventHandler m_SnoozeDelegate;

        internal ReminderCollectionEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_BeforeReminderShowDelegate = null;
            this.m_ReminderAddDelegate = null;
            this.m_ReminderChangeDelegate = null;
            this.m_ReminderFireDelegate = null;
            this.m_ReminderRemoveDelegate = null;
            this.m_SnoozeDelegate = null;
        }

        /// <summary>
        /// cancel is passed by reference, so a handler that sets it to true passes that value back
        /// to the COM caller. With no handler, it is returned as received.
        /// </summary>
        public void BeforeReminderShow(ref bool cancel)
        {
            if (this.m_BeforeReminderShowDelegate != null)
            {
                this.m_BeforeReminderShowDelegate(ref cancel);
            }
        }

        /// <summary>
        /// The reminder object from the source goes to the handler unchanged.
        /// </summary>
        public void ReminderAdd(Reminder reminderObject)
        {
            if (this.m_ReminderAddDelegate != null)
            {
                this.m_ReminderAddDelegate(reminderObject);
            }
        }

        public void ReminderChange(Reminder reminderObject)
        {
            if (this.m_ReminderChangeDelegate != null)
            {
                this.m_ReminderChangeDelegate(reminderObject);
            }
        }

        public void ReminderFire(Reminder reminderObject)
        {
            if (this.m_ReminderFireDelegate != null)
            {
                this.m_ReminderFireDelegate(reminderObject);
            }
        }

        /// <summary>
        /// Unlike the other reminder callbacks, this one carries no reminder argument.
        /// </summary>
        public void ReminderRemove()
        {
            if (this.m_ReminderRemoveDelegate != null)
            {
                this.m_ReminderRemoveDelegate();
            }
        }

        public void Snooze(Reminder reminderObject)
        {
            if (this.m_SnoozeDelegate != null)
            {
                this.m_SnoozeDelegate(reminderObject);
            }
        }
    }
}
