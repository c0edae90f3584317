using System;
using System.IO;
using System.Reflection;
using Drabetro.TaskMerlin;
using Drabetro.TaskMerlin.App;
using Xunit;
using ItemAPI = Drabetro.TaskMerlin.API.Item;

namespace TaskMerlin.Tests
{
	public class FormsTests : IDisposable
	{
		readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tmdb");
		readonly DBCptLayers layers;

		public FormsTests()
		{
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "Drabetro.TaskMerlin", "Templates", "New_tmdb.dat"), file);
			SimpleDBPort port = new SimpleDBPort();
			port.Filename = file;
			layers = new DBCptLayers(new DefaultApplication(ApplicationID.TaskMerlin, typeof(DBCptLayers).Assembly.GetName().Version),
				port, new SimpleMsgHandler(), new TMImagesHandler(), new DefaultFeatures());
			layers.LoadData(true);
			layers.LoadGlobal();
			layers.LoadUserAndLogin(layers.Actor.FindCptByID(5));
		}

		public void Dispose()
		{
			layers.Dispose();
			File.Delete(file);
		}

		/// <summary>
		/// Job 53: the recurrence form shows the stored month days and months as names in its
		/// menus and writes them back as the same numbers, the two-digit months and the days
		/// counted from the month's end included.
		/// </summary>
		[Fact]
		public void RecurrenceFormKeepsMonthDaysAndMonths()
		{
			ItemCpt item = ItemAPI.Create(layers.Item, layers.Item.Root, layers.Attributes.ItemType.DefaultCpt, "Pay the rent");
			DBRecurrenceSettings stored = item.DBRow.Data.Item.Recurrence;
			stored.Type = RecurrenceType.MonthDays;
			stored.Dates = "15,-3,-1";
			stored.Periods = "1,10,12";

			using (RecurrenceForm form = new RecurrenceForm(item))
			{
				BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;
				typeof(RecurrenceForm).GetMethod("InitializeRecurrenceData", flags).Invoke(form, new object[] { stored });
				DBRecurrenceSettings read = (DBRecurrenceSettings)typeof(RecurrenceForm).GetMethod("GetRecurrenceData", flags, null, Type.EmptyTypes, null).Invoke(form, null);

				Assert.Equal(RecurrenceType.MonthDays, read.Type);
				Assert.Equal("15,-3,-1", read.Dates.Replace(" ", ""));
				Assert.Equal("1,10,12", read.Periods.Replace(" ", ""));
			}
		}
	}
}
