using System;
using System.IO;
using Drabetro.TaskMerlin.Data;
using Drabetro.TaskMerlin.Data.Cpt;

namespace DataApiExample
{
	/// <summary>
	/// Opens a copy of the new-database template through the data API, logs in as its first user,
	/// creates an item, changes it, moves it into a new folder and reads it back from the file.
	/// </summary>
	class Program
	{
		static void Main()
		{
			string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates", "New_tmdb.dat"), path);
			try
			{
				int folderID, itemID;
				using (Database database = Database.Connect(path))
				using (LoginSession session = database.Login(database.LoginUsers.Cpts[0], ""))
				{
					ItemCpt desktop = session.Items.DesktopCpt;
					ItemCpt folder = session.Items.CreateCpt(desktop);
					folder.Summary = "Reports";
					folder.Folder = true;
					folder.Save();
					ItemCpt item = session.Items.CreateCpt(desktop);
					item.Summary = "Write the report";
					item.Save();
					item.Summary = "Write the yearly report";
					item.Progress = 0.5;
					item.Save();
					item.Move(folder);
					folderID = folder.ItemID;
					itemID = item.ItemID;
				}

				using (Database database = Database.Connect(path))
				using (LoginSession session = database.Login(database.LoginUsers.Cpts[0], ""))
				{
					ItemCpt folder = session.Items.DesktopCpt.Cpts.Find(cpt => cpt.ItemID == folderID);
					ItemCpt item = folder.Cpts.Find(cpt => cpt.ItemID == itemID);
					Console.WriteLine("Read back item {0}: \"{1}\", progress {2}, type {3}, in folder \"{4}\", saved {5}",
						item.ItemID, item.Summary, item.Progress, item.ItemTypeCpt.Name, item.Parent.Summary, item.Saved);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}
	}
}
