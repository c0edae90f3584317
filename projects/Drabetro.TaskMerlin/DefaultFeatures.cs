namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The feature checks as the feature interfaces themselves answer them; used where no
	/// application options stand behind the layers (/clearlocks, the data API).
	/// </summary>
	public class DefaultFeatures : DBCptFeatures
	{
		FeatureInterfaceItem item = new FeatureInterfaceItem();
		FeatureInterfaceCustomTypes customTypes = new FeatureInterfaceCustomTypes();
		FeatureInterfaceActor actor = new FeatureInterfaceActor();
		public override FeatureInterfaceItem Item { get { return item; } }
		public override FeatureInterfaceCustomTypes CustomTypes { get { return customTypes; } }
		public override FeatureInterfaceActor Actor { get { return actor; } }
	}
}
