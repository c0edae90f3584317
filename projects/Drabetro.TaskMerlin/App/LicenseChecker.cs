using System;
using System.Windows.Forms;
using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The license gate. A new installation starts the evaluation period; a license file passes
	/// only with a registration that Drabetro.TaskMerlin.LicenseChecker accepted for this volume,
	/// or while the evaluation period runs. The registration checked last is kept for the
	/// feature checks.
	/// </summary>
	internal class LicenseChecker
	{
		private static TMReg registration;

		/// <summary>
		/// Raised when the license changes while the program runs.
		/// </summary>
		internal static event EventHandler RenderMixChanged;

		/// <summary>
		/// False when the program must not start: the evaluation period has expired and no
		/// license was entered in the reminder that is then shown.
		/// </summary>
		internal static bool Check(AppOptions options)
		{
			TMReg reg = options.TMReg;
			registration = reg;
			if (reg.Version.Installed == 0)
			{
				// A new installation: the evaluation period starts today.
				if (reg.Registration.PSerial == string.Empty)
					reg.Registration.PSerial = EditionHelper.SerialFromEdition(Edition.Evaluation);
				reg.Version.Installed = DateTime.Now.Ticks / TimeSpan.TicksPerSecond;
				options.TMRegHandler.Write();
			}
			if (IsLicensed(reg) || !EvaluationPeriod.bil(reg)) return true;

			using (RForm rForm = new RForm(options))
			{
				rForm.ShowDialog();
			}
			return IsLicensed(options.TMReg) || !EvaluationPeriod.bil(options.TMReg);
		}

		private static bool IsLicensed(TMReg reg)
		{
			return Drabetro.TaskMerlin.LicenseChecker.IsRegistered(reg);
		}

		/// <summary>
		/// True while the program runs unlicensed, on the evaluation: the reminder is shown.
		/// </summary>
		internal static bool aki(TMReg reg)
		{
			registration = reg;
			return !IsLicensed(reg);
		}

		/// <summary>True while the Professional evaluation runs</summary>
		internal static bool bpv
		{
			get { return registration != null && !IsLicensed(registration) && EditionHelper.EditionFromRegistration(registration) == Edition.FullEvaluation; }
		}

		/// <summary>True while the program runs unlicensed</summary>
		internal static bool BX
		{
			get { return registration != null && !IsLicensed(registration); }
		}

		internal static bool NotLicensed { get { return BX; } }

		internal static bool IsUnlicensed { get { return BX; } }

		/// <summary>The edition of the registration checked last, e.g. "Evaluation Edition"</summary>
		internal static string EditionLabel
		{
			get { return registration == null ? string.Empty : EditionHelper.GetEditionName(EditionHelper.EditionFromRegistration(registration)); }
		}

		/// <summary>The printout footer's edition note while the program runs unlicensed, e.g. " : Evaluation Edition"</summary>
		internal static string bqd
		{
			get { return BX ? " : " + EditionLabel : string.Empty; }
		}

		/// <summary>The edition, with the days left while it is an evaluation</summary>
		internal static string GetLicenseEdition(TMReg reg)
		{
			return EditionHelper.GetEvaluationStatus(EditionHelper.EditionFromRegistration(reg), reg);
		}

		internal static string GetLicenseName(TMReg reg) { return ER(reg); }

		internal static string GetLicenseOrganization(TMReg reg) { return akh(reg); }

		internal static string LicenseCount(TMReg reg) { return reg.Registration.Count; }

		internal static string ER(TMReg reg) { return reg.Registration.Name; }

		internal static string akh(TMReg reg) { return reg.Registration.Organization; }

		internal static string ProductCode
		{
			get { return registration == null ? string.Empty : EditionHelper.SerialPrefixFromRegistration(registration); }
		}

		internal static string InstalledProduct { get { return ProductCode; } }

		/// <summary>New items may be made when licensed or within the evaluation period.</summary>
		internal static bool CanUpdate(TMReg reg)
		{
			return IsLicensed(reg) || !EvaluationPeriod.bil(reg);
		}

		internal static bool CanAddCustomTypes { get { return registration != null && IsLicensed(registration); } }

		internal static bool CanSetPassword { get { return CanAddCustomTypes; } }

		/// <summary>Professional Edition features: licensed Professional, or its evaluation</summary>
		internal static bool bqc
		{
			get
			{
				if (bpv) return true;
				Edition e = CanAddCustomTypes ? EditionHelper.EditionFromRegistration(registration) : Edition.NONE;
				return e == Edition.TMN || e == Edition.Professional;
			}
		}

		internal static bool CanReplicate { get { return bqc; } }

		/// <summary>Web locking and auto-refresh (the multi-user settings) come with the Professional Edition features</summary>
		internal static bool IsEditionWebAccessAvailable { get { return bqc; } }

		/// <summary>
		/// The database-wide multi-user settings are written only where the edition has them; the
		/// database pages themselves are shown to administrator logins alone (OptionsForm.LoadPanes).
		/// </summary>
		internal static bool IsDBSysAdmin { get { return IsEditionWebAccessAvailable; } }

		/// <summary>
		/// Asks for name, organization and license key; true when a key was accepted.
		/// </summary>
		internal static bool EnterLicenseKey(AppOptions options)
		{
			bool entered;
			using (LicenseKeyForm form = new LicenseKeyForm(options))
			{
				entered = form.ShowDialog() == DialogResult.OK;
			}
			if (entered) OnRenderMixChanged();
			return entered;
		}

		internal static bool ShowLicenseDialog(AppOptions options)
		{
			return EnterLicenseKey(options);
		}

		internal static bool EditLicense(AppOptions options)
		{
			return EnterLicenseKey(options);
		}

		private static void OnRenderMixChanged()
		{
			if (RenderMixChanged != null) RenderMixChanged(null, EventArgs.Empty);
		}
	}
}
