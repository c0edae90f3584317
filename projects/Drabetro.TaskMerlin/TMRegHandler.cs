namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The license file: /reg:&lt;filename&gt; or TMReg.xml.
	/// </summary>
	internal class TMRegHandler : XmlFileHandler<XmlTMReg>
	{
		internal TMRegHandler() : base("TMReg.xml", "license")
		{
		}

		protected override XmlTMReg Create(string filename)
		{
			return new XmlTMReg(filename);
		}
	}
}
