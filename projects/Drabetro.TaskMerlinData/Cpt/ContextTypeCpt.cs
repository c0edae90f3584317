namespace Drabetro.TaskMerlin.Data.Cpt
{
	/// <summary>
	/// Contains information describing an item attribute.  We use item attributes as context types in the interface.
	/// The TaskMerlinCpt is fixed (in the TaskMerlin engine) and never changes.  The DBRow may be different, particularly
	/// if the state of the datebase changes (each item maintains its own cpt, and refreshes as necessary)
	/// </summary>
	public sealed class ContextTypeCpt
	{
		private AttributeCpt _TaskMerlinCpt;
		private ContextTypeCptContainer _ContextTypeCptContainer;

		/// <summary>
		/// Here for performance reasons, don't use (make private)
		/// </summary>
		internal AttributeCpt TaskMerlinCpt { get { return _TaskMerlinCpt;} }
		public ContextTypeCptContainer Container { get { return _ContextTypeCptContainer; } }

		internal ContextTypeCpt(ContextTypeCptContainer container, AttributeCpt tmCpt)
		{
			_ContextTypeCptContainer = container;
			_TaskMerlinCpt = tmCpt;
			// Constructing the cpt registers it in its container, so it should be built only once
			// per attribute.
			this.Container.Cpts.Add(this);
		}

		/// <summary>
		/// The ID and ImageID are cast to int from the row values, so they must fit in an int.
		/// </summary>
		public int ContextTypeID { get { return TaskMerlinCpt.DBRow.AttributeID; } }
		public string Name { get { return TaskMerlinCpt.DBRow.Name; } }
		public int ImageID { get { return _TaskMerlinCpt.DBRow.ImageID; } }
	}
}
