// Stand-in for the missing UltraGanttView control (part 006 holds its pieces, not the control): the members part 006
// calls. Like the library's other licensed controls its constructor asks the licence provider, which issues none.
using System;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGanttView
{
	[LicenseProvider(typeof(UltraLicenseProvider))]
	public class UltraGanttView : UltraControlBase, IUltraLicensedComponent
	{
		private UltraLicense license;

		public UltraGanttView()
		{
			this.license = LicenseManager.Validate(typeof(UltraGanttView), this) as UltraLicense;
		}

		UltraLicense IUltraLicensedComponent.License { get { return this.license; } }

		// The control's role and main element are part 006's UltraGanttViewRole and UltraGanttViewUIElement, not in
		// the build yet; no instance gets past the licence check to ask for them.
		protected override ComponentRole CreateComponentRole()
		{
			throw new NotImplementedException();
		}

		protected override ControlUIElementBase ControlUIElement { get { throw new NotImplementedException(); } }
	}
}
