using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Drabetro.TaskMerlin.Utils
{
	/// <summary>
	/// Support class for code profiling. Add specific lines of code to make timings.
	/// Results can be viewed as a message box.
	/// </summary>
	public class Profile
	{
		DateTime start;
		private string Description = string.Empty;
		private List<string> List = new List<string>();
		private bool enabled = false;
		
		internal Profile() {}
		
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; }
		}
		
		public void Clear()
		{
			Description = string.Empty;
			List.Clear();
		}
		
		public void Start(string description)
		{
			Description = description;
			// DateTime.Now follows clock changes, so a timing can be off when the system clock is
			// adjusted between Start and Stop.
			start = DateTime.Now;
		}
		
		public void Stop()
		{
			DateTime finish = DateTime.Now;
			TimeSpan elapsed = finish - start;
			string s = Description + ": " + elapsed.TotalSeconds + " seconds";
			// The elapsed time is always computed, but it is only recorded while Enabled is true.
			if (Enabled)
			{
				List.Add(s);
			}
		}
		
		public void Show()
		{
			string s = "";
			foreach (string item in List)
			{
					// Each recorded timing goes on its own line, in the order Stop was called.
					s += item + "\n";
			}

			MessageBox.Show(s, "Profile");
		}
		

		
		/// <summary>
		/// Shared instance; it is disabled until Enabled is set, so Stop records nothing by
		/// default.
		/// </summary>
		public static Profile Main = new Profile();
	}
}
