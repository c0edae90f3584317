/*
 * Rewrites a filter expression into SQL text by replacing placeholder tokens with current values.
 * Date tokens and user tokens are replaced case-insensitively first; then each $ADDDAYS(date,n) is
 * resolved in a loop that searches the rewritten string again until none remain.
 */
namespace Drabetro.TaskMerlin.Cpts.Filter
{
	using System;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;

	using Drabetro.TaskMerlin.Cpts.Actor;

	internal class Utils
	{
		static internal string DateFormat
		{
			get{ return "d";}
		}

		internal const string UserName  = "$USERNAME";
		internal const string ObsoleteUserName  = "(Login User Name)";
		internal const string UserID  = "$USERID";
		internal const string ObsoleteUserID  = "(Login User ID)";

		static internal string To_SQL(string Expression, ActorCpt UserCpt)
		{
			// $NOW takes the full default date-time text, while the day tokens use the short date
			// pattern 'd'.
			string TransformedExpression = new Regex(@"\$NOW",RegexOptions.IgnoreCase).Replace(Expression, DateTime.Now.ToString());

			TransformedExpression = new Regex(@"\$TODAY",RegexOptions.IgnoreCase).Replace(TransformedExpression, DateTime.Today.Date.ToString(Utils.DateFormat));

			TransformedExpression = new Regex(@"\$YESTERDAY",RegexOptions.IgnoreCase).Replace(TransformedExpression, DateTime.Today.AddDays(-1).Date.ToString(DateFormat));

			TransformedExpression = new Regex(@"\$TOMORROW",RegexOptions.IgnoreCase).Replace(TransformedExpression, DateTime.Today.AddDays(1).Date.ToString(DateFormat));

			// $UserName
			TransformedExpression = new Regex(@"\$USERNAME",RegexOptions.IgnoreCase).Replace(TransformedExpression, UserCpt.Name.ToString());

			// $UserID
			TransformedExpression = new Regex(@"\$USERID",RegexOptions.IgnoreCase).Replace(TransformedExpression, UserCpt.ID.ToString());

			// $ADDDAYS(d,n)
			try
			{
				// The $ADDDAYS search is case-sensitive, and a tag missing its comma or closing
				// parenthesis ends the loop and stays in the text.
				while(true)
				{
					int TagStart = TransformedExpression.IndexOf("$ADDDAYS(");
					if (TagStart == -1)
						break;

					// Skips the 9 characters of '$ADDDAYS(' so TagStart points at the date
					// argument.
					TagStart += 9;

					int TagDateEnd = TransformedExpression.IndexOf(",",TagStart);
					if (TagDateEnd == -1)
						break;

					int TagIntegerStart = TagDateEnd+1;

					int TagDateLength = TagDateEnd - TagStart;

					int TagIntegerEnd = TransformedExpression.IndexOf(")",TagIntegerStart);
					if (TagIntegerEnd == -1)
						break;

					int TagIntegerLength = TagIntegerEnd - TagIntegerStart;					

					// replace the tag with an expression
					string dateString = TransformedExpression.Substring(TagStart,TagDateLength);

					DateTime date = Convert.ToDateTime(dateString);

					string integerString = TransformedExpression.Substring(TagIntegerStart,TagIntegerLength);

					int adddays = Convert.ToInt32(integerString);

					date = date.AddDays(adddays).Date;

					// Example: in 'X $ADDDAYS(D,3) Y' the text from '$' through ')' becomes D plus
					// three days in short date form, giving 'X <date> Y'.
					TransformedExpression = TransformedExpression.Substring(0,TagStart-9)+date.ToString(Utils.DateFormat)+TransformedExpression.Substring(TagIntegerStart+TagIntegerLength+1);
				}
			}
			catch
			{
				// A date or number that fails to parse shows this message and returns the text
				// rewritten so far, leaving that tag and later ones in place.
				MessageBox.Show("ADDDAYS error in current document");
			}

			return TransformedExpression;
		}
	}
}
