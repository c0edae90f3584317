namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The configuration file: /cfg:&lt;filename&gt; or TMConfig.xml.
	/// </summary>
	internal class TMConfigHandler : XmlFileHandler<XmlTMConfig>
	{
		internal TMConfigHandler() : base("TMConfig.xml", "configuration")
		{
		}

		protected override XmlTMConfig Create(string filename)
		{
			return new XmlTMConfig(filename);
		}
	}
}
