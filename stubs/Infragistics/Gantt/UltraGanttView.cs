// Stand-in for the missing UltraGanttView control (the UltraWinGanttView fragments hold its pieces, not the control): the members their code
// calls. Like the library's other licensed controls its constructor asks the licence provider, which issues none.
// Its base (UltraScheduleControlBase) and the members that need UltraWinSchedule/UltraWinGanttView types are in
// stubs/Infragistics/Schedule/GanttView.cs, built with the UltraWinSchedule fragments.
using System;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGanttView
{
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public partial class UltraGanttView : IUltraLicensedComponent
	{
		private UltraLicense license;

		public UltraGanttView()
		{
			this.license = LicenseManager.Validate(typeof(UltraGanttView), this) as UltraLicense;
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }
	}
}
