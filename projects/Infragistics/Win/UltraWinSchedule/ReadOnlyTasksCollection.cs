/*
 * Gives a read-only, lazily built view of the tasks in the calendar info's task list whose Project
 * equals the owning project. Count, the indexer and enumeration each call VerifyCollection first,
 * which rebuilds the cached list only when it is null. Dirty drops the cache, so the next access
 * filters the task list again.
 */
using System;
using System.Collections;
using System.Collections.Generic;


namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Provides access to read-only task accessors in the project.
    /// </summary>
    [Serializable]
    public class ReadOnlyTasksCollection : ReadOnlyCollectionBase, IEnumerable<Task>
    {
        #region Properties

        /// <summary>
        /// Cached filtered list, where null means it has not been built or was dropped by Dirty.
        /// </summary>
        private List<Task> internalList;
        private Project project;

        /// <summary>
        /// A null project is accepted, and the view then stays empty because VerifyCollection finds
        /// no calendar info to read.
        /// </summary>
        internal ReadOnlyTasksCollection(Project project)
        {
            this.project = project;
        }


        /// <summary>
        /// Gets the Count of the collection
        /// </summary>
        public override int Count
        {
            get
            {
                this.VerifyCollection();

                if (null != this.internalList)
                    return this.internalList.Count;

                return 0;
            }
        }

        /// <summary>
        /// Gets the task accessor at the specified index.
        /// </summary>
        public Task this[int index]
        {
            get
            {
                this.VerifyCollection();
                // An index out of range returns null instead of throwing, so index 3 on a list of
                // three tasks gives null.
                if ((null != this.internalList) && (index >= 0) && (index < this.internalList.Count))
                    return this.internalList[index];

                return null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The rebuild waits for the next access, so repeated Dirty calls cost nothing.
        /// </summary>
        internal void Dirty()
        {
            this.internalList = null;
        }

        /// <summary>
        /// Tasks are kept in the order of the source list, and the result is never null after this
        /// runs: a missing project, calendar info or task list leaves an empty list.
        /// </summary>
        private void VerifyCollection()
        {
            if (null == this.internalList)
            {
                List<Task> temporary = new List<Task>();
                UltraCalendarInfo calendarInfo = project != null ? project.CalendarInfo : null;
                TasksCollection tasks = null != calendarInfo ? calendarInfo.Tasks : null;

                if (null != tasks)
                {
                    for (int i = 0, count = tasks.Count; i < count; i++)
                    {
                        Task task = tasks[i];
                        Project taskPrj = task.Project;
                        // Tasks with no project are skipped, and the null check stops Equals from
                        // being called on a null reference.
                        if ( null != taskPrj && taskPrj.Equals( this.project ) )
                            temporary.Add( task );
                    }
                }
                this.internalList = temporary;
            }
        }

        #region IEnumerable<Task> Members

        IEnumerator<Task> IEnumerable<Task>.GetEnumerator()
        {
            this.VerifyCollection();
            // The local reference keeps the loop on the list as it was built, even if Dirty runs
            // between yields.
            List<Task> list = this.internalList;
            if (list != null)
            {
                int count = list.Count;
                for (int i = 0; i < count; i++)
                    yield return list[i];
            }
            yield break;
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<Task>)this).GetEnumerator();
        }

        #endregion IEnumerable Members

        #endregion
    }
}
