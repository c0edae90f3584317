/*
 * Wraps WinForms calls that need UI permission and parses dates with fallbacks. The Form, parent
 * and capture helpers assert a UIPermission for all windows only when Utilities.CanAssert allows
 * it. A SecurityException is turned into a null result or into a native focus or capture call
 * instead of reaching the caller. ParseDate tries an exact pattern first, then a general parse,
 * then rebuilds a date from three digit groups.
 */
using System;
using Infragistics.Win.UltraWinSchedule.WeekView;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinSchedule
{
    internal class ScheduleUtilities
    {
		// Private constructor so that this class can not be instantiated.
		private ScheduleUtilities()
		{
		}

		#region Indirect Method Access

		/// <summary>
		/// A SecurityException raised by the assert or by reading Form.ActiveForm yields null, so
		/// callers must handle a missing form.
		/// </summary>
		internal static Form ActiveForm
		{
			get
			{
				try
				{
					UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

					if ( Utilities.CanAssert )
						permission.Assert();

					return Form.ActiveForm;
				}
				catch ( System.Security.SecurityException )
				{
					return null;
				}	
			}
		}

		/// <summary>
		/// Follows the same assert pattern as ActiveForm; a security failure falls through to the
		/// null return below.
		/// </summary>
		internal static Form FindForm( Control control )
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Utilities.CanAssert )
					permission.Assert();

				return control.FindForm();
			}
			catch ( System.Security.SecurityException )
			{ }

			return null;
		}
		
		/// <summary>
		/// The cast makes Focus be called through the UltraCalendarCombo type, so that type's own
		/// Focus member is used. If focusing is denied, the native SetFocusApi is tried, but only
		/// for a focusable control whose type shares this library's public key; a second denial is
		/// ignored.
		/// </summary>
		internal static bool FocusIGControl( Control control )
		{
			try
			{
				UltraCalendarCombo calendarCombo = control as UltraCalendarCombo;

				if ( null != calendarCombo )
					return calendarCombo.Focus();

				return control.Focus();
			}
			catch( System.Security.SecurityException )
			{
				if ( control.CanFocus && Infragistics.Shared.DisposableObject.HasSamePublicKey( control.GetType() ) )
				{
					try
					{
						NativeWindowMethods.SetFocusApi( control.Handle );
					}
					catch ( System.Security.SecurityException )
					{
					}
				}
			}

			// Reached only after a SecurityException, so the result is the control's actual focus
			// state rather than a Focus return value.
			return control.Focused;
		}

		internal static Form GetMdiParent(Form form)
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Utilities.CanAssert )
					permission.Assert();

				return form.MdiParent;
			}
			catch (System.Security.SecurityException)
			{
				return null;
			}
		}

		internal static Control GetParent( Control control )
		{
			try
			{
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );

				if ( Utilities.CanAssert )
					permission.Assert();

				return control.Parent;
			}
			catch(System.Security.SecurityException  )
			{
				return null;
			}
		}

		/// <summary>
		/// Does nothing when capture already matches. Releasing capture is assigned directly.
		/// Acquiring it falls back to the native SetCaptureApi when denied, but only once a handle
		/// exists; further denials are ignored.
		/// </summary>
		internal static void SetControlCapture( Control control, bool capture )
		{
			if ( control.Capture != capture )
			{
				if( capture == false )  
				{
					control.Capture = capture;				
				}
				else
				{
					try
					{
						control.Capture = capture;
					}
					catch(System.Security.SecurityException  )
					{
						try
						{
							if (control.IsHandleCreated)
								NativeWindowMethods.SetCaptureApi(control.Handle );
						}
						catch(System.Security.SecurityException  )
						{						
						}
					}
				}
			}
		}

		#endregion Indirect MEthod Access

        /// <summary>
        /// Returns a boxed DateTime on success. On failure it throws FormatException when
        /// throwException is true and returns null otherwise.
        /// </summary>
        internal static object ParseDate(string dateString, string formatString, IFormatProvider formatProvider, bool throwException)
        {
            System.DateTime value = DateTime.MinValue;

            bool parsed = false;

            if (null != formatString && formatString.Length > 0)
            {
                parsed = DateTime.TryParseExact(dateString,
                                                formatString,
                                                formatProvider,
                                                System.Globalization.DateTimeStyles.AllowWhiteSpaces,
                                                out value);
            }

            if (false == parsed)
            {
                parsed = DateTime.TryParse(dateString,
                                           formatProvider,
                                           System.Globalization.DateTimeStyles.AllowWhiteSpaces,
                                           out value);
            }


            // There is a bug in the .NET's DateTime.TryParse and .Parse method (or may be in the CLDR by-design behavior).
            // They don't correctly parse date strings similar to the following.
            //
            // Sun Jun 1 2008
            // Tuesday, June 2 2008
            // Tue Jun 3 2008
            // 2008 6 3
            // 
            // And so on. The date separators are ignored. If you check out 
            // CultureInfo.CurrentCalture.DateTimeFormat.DateSeparator, then it says that the date 
            // separator for en-us culture is '/'. However the parsers will parse the above strings
            // and other strings which satisfy the DateTimeFormat.DateSeparator and the year order.
            // 
            if ( !parsed )
            {
                // The separator comes from the provider's DateTimeFormatInfo when it supplies one,
                // otherwise from the current culture.
                System.Globalization.DateTimeFormatInfo dtfi = null != formatProvider
                    ? formatProvider.GetFormat( typeof( System.Globalization.DateTimeFormatInfo ) ) as System.Globalization.DateTimeFormatInfo
                    : null;

                string dateSep = null != dtfi ? dtfi.DateSeparator : System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.DateSeparator;
                // Matches runs of one to four digits, so a longer run splits, for example "20081"
                // gives "2008" and "1".
                string pattern = @"\d{1,4}";
                System.Text.RegularExpressions.MatchCollection possibleDateComps = System.Text.RegularExpressions.Regex.Matches( dateString, 
                    pattern ,System.Text.RegularExpressions.RegexOptions.IgnoreCase
                );

                // Only exactly three groups are rejoined with the separator. For example "2008 6
                // 3" with separator "/" becomes "2008/6/3" before the retry.
                if ( 3 == possibleDateComps.Count )
                {
                    dateString = String.Format( "{0}{1}{2}{1}{3}", possibleDateComps[0], dateSep, possibleDateComps[1], possibleDateComps[2] );
                    parsed = DateTime.TryParse( dateString, formatProvider, System.Globalization.DateTimeStyles.AllowWhiteSpaces, out value );
                }
            }

            if ( !parsed )
            {
                if ( throwException )
                    // If we can't parse it, throw an exception.
                    throw new System.FormatException();
            }

            if ( false == parsed && false == throwException )
                return null;


            return value;
        }
    }
}
