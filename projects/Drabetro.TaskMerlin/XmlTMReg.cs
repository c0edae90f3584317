using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin
{
	/// <summary>
	/// The license file (TMReg as XML).
	/// </summary>
	public class XmlTMReg : XmlSerializedFile<TMReg>
	{
		internal XmlTMReg(string filename) : base(filename, "license file")
		{
		}

		public TMReg TMReg { get { return Data; } }

		/// <summary>
		/// Drops the registration; the date of installation stays.
		/// </summary>
		internal void Reset()
		{
			TMReg.Registration = new RegistrationInfo();
		}
	}
}
