/*
 * Wraps one engine actor cpt as a person and adds itself to its container when constructed. Its
 * read-only properties expose the actor's database row: ids, names, e-mail address and permission
 * flags. Every property reads the row at call time, so the values follow whatever row the actor
 * cpt holds at that moment.
 */
namespace Drabetro.TaskMerlin.Data.Cpt
{
	/// <summary>
	/// Contains information describing a person.
    /// </summary>
	public sealed class PersonCpt
	{
		private ActorCpt _TaskMerlinCpt;
		private PersonCptContainer _PersonCptContainer;

		/// <summary>
		/// Here for performance reasons, don't use (make private)
		/// </summary>
		internal ActorCpt TaskMerlinCpt { get { return _TaskMerlinCpt; } }
		public PersonCptContainer Container { get { return _PersonCptContainer; } }

		/// <summary>
		/// The container must not be null, because the constructor adds the new person to its Cpts
		/// list; a second Add elsewhere would list it twice.
		/// </summary>
		internal PersonCpt(PersonCptContainer container, ActorCpt tmCpt)
		{
			_PersonCptContainer = container;
			_TaskMerlinCpt = tmCpt;
			this.Container.Cpts.Add(this);
		}

		public int PersonID { get { return _TaskMerlinCpt.DBRow.ActorID; } }
		public int ImageID { get { return _TaskMerlinCpt.DBRow.ImageID; } }
		public string ShortName { get { return TaskMerlinCpt.DBRow.ShortName; } }
		public string LongName { get { return TaskMerlinCpt.DBRow.LongName; } }
		public string EMailAddress { get { return TaskMerlinCpt.DBRow.EMailAddress; } }
		public bool CanAssignTo { get { return TaskMerlinCpt.DBRow.Flags_CanAssignTo; } }
		public bool CanOwnBy { get { return TaskMerlinCpt.DBRow.Flags_CanOwnBy; } }
		public bool CanContact { get { return TaskMerlinCpt.DBRow.Flags_CanContact; } }
	}
}
