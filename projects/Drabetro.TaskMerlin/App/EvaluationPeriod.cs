using System;
using Drabetro.ProductLib;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The evaluation period: bua days from the date of installation in the license file.
	/// </summary>
	internal class EvaluationPeriod
	{
		/// <summary>Length of the evaluation period in days</summary>
		internal const int bua = 30;

		private static double DaysUsed(TMReg reg)
		{
			return (DateTime.Now - EditionHelper.GetInstalledDate(reg)).TotalDays;
		}

		/// <summary>
		/// True when the period has expired, or when the installation date lies more than a day
		/// ahead of the clock.
		/// </summary>
		internal static bool bil(TMReg reg)
		{
			double used = DaysUsed(reg);
			return used >= bua || used < -1;
		}

		/// <summary>Whole days left of the period (0 once expired)</summary>
		internal static int El(TMReg reg)
		{
			if (bil(reg)) return 0;
			return Math.Min(bua, bua - (int)Math.Floor(Math.Max(0, DaysUsed(reg))));
		}
	}
}
