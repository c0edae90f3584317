#region Using directives
using System.ComponentModel;
using System.Configuration;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Text;

using Infragistics.Win.Layout;

using Infragistics.Win.UltraWinSchedule.Designers;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Microsoft.Win32;
using Infragistics.Shared.Serialization;





#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule
{
	#region UltraCalendarLook Class

	/// <summary>
	/// A component that holds settings used by the ultrawin calendar controls to paint the month calendar associated with that control.
	/// </summary>
	public partial class UltraCalendarLook :  Component, Infragistics.Shared.IUltraLicensedComponent, System.Configuration.IPersistComponentSettings
	{
		#region Constants

		/// <summary>
		/// Fixed slot numbers for the appearances this look keeps. Each member names one slot, and
		/// the values run from 0 to 27 with no gaps. Any code that stores appearances by these
		/// indices relies on each value staying stable, so add new slots at the end rather than
		/// renumbering existing ones.
		/// </summary>
		internal enum CalendarLookAppearanceIndex
		{
			/// <summary>
			/// The values are explicit so that reordering members cannot shift a slot.
			/// </summary>
			ActiveDay			= 0,
			AllDayEvent			= 1,
			AlternateMonth		= 2,
			AlternateMonthDay	= 3,
			AlternateMonthHeader= 4,
			Appointment			= 5,
			Day					= 6,
			DayOfWeekHeader		= 7,
			DayWithActivity 	= 8,
			Holiday				= 9,
			Month				= 10,
			MonthHeader			= 11,
			Note				= 12,
			SelectedAppointment	= 13,
			SelectedDay			= 14,
			SelectedHoliday		= 15,
			SelectedNote		= 16,
			TrailingDay			= 17,
			MonthDay			= 18,
			Today				= 19,
			Week				= 20,
			WeekHeader			= 21,
			DayHeader			= 22,
			AlternateMonthDayHeader = 23,
			TodayHeader				= 24,
			OwnerHeader				= 25,
			DayHeaderHotTracking	= 26,
			WeekHeaderHotTracking	= 27,
		}
		#endregion // Constants
	} 

	#endregion // UltraCalendarLook Class


	#region CalendarLookConverter Class
	/// <summary>
	/// Used to convert <see cref="UltraCalendarLook"/> objects to and from strings
	/// </summary>
	/// <remarks>
	/// <p class="body">The CalendarLookConverter is used to convert the <see cref="UltraCalendarLook"/> objects to and from strings so they may be stored within a .NET resource file.</p>
	/// </remarks>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class CalendarLookConverter : ComponentConverter
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="CalendarLookConverter"/> class.
		/// </summary>
		public CalendarLookConverter() : base( typeof( UltraCalendarLook ) )
		{
		}

		#endregion // Constructors

		#region BaseOverrides

		#region GetPropertiesSupported

		/// <summary>
		/// Returns whether the object's properties can be modified through a property browser window.
		/// </summary>
		/// <param name="context">The base <see cref="ITypeDescriptorContext"/>.</param>
		/// <returns>
		/// Returns false, indicating that the component's properties
		/// cannot be modified through the Properties window at design time.
		/// </returns>
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			// Returning false hides the component's properties from a property browser that uses
			// this converter. They have to be changed some other way.
			return false;
		}

		#endregion // GetPropertiesSupported

		#endregion // BaseOverrides
	}
	#endregion // CalendarLookConverter Class
}
