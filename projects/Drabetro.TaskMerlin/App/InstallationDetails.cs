using System;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.App
{
	/// <summary>
	/// The about box's details tab: program, database and system facts, one a line, that the user
	/// copies into a support request.
	/// </summary>
	internal class InstallationDetails
	{
		internal static void FillDetails(RichTextBox details, DocDB db, AppOptions options)
		{
			details.AppendText(Product.Name + " " + Product.Version + "\n");
			details.AppendText("Program: " + Application.ExecutablePath + "\n");
			if (db != null && db.Port != null)
			{
				details.AppendText("Database: " + db.Port.Filename + "\n");
				if (db.Version != null)
					details.AppendText("Database version: " + db.Version + "\n");
			}
			details.AppendText("Operating system: " + Environment.OSVersion + "\n");
			details.AppendText(".NET: " + Environment.Version + "\n");
		}
	}
}
