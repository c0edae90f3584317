namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The feature checks the layers ask before items are updated, custom types added or actor
	/// permissions and passwords managed.
	/// </summary>
	public abstract class DBCptFeatures
	{
		public abstract FeatureInterfaceItem Item { get; }
		public abstract FeatureInterfaceCustomTypes CustomTypes { get; }
		public abstract FeatureInterfaceActor Actor { get; }
	}
}
