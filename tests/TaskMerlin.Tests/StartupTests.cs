using Drabetro.TaskMerlin.App;
using Drabetro.TaskMerlin.Utils;
using Xunit;

namespace TaskMerlin.Tests
{
	public class StartupTests
	{
		[Fact]
		public void SwitchesAreReadFromTheCommandLine()
		{
			StartupSettings.Parse(new[] { "/CFG:my.xml", "/reg:\"r.xml\"", "/db:srv|tasks.tmdb", "/compact:quiet", "/edit:#12", "stray" });
			Assert.Equal("my.xml", StartupSettings.buk);
			Assert.Equal("r.xml", StartupSettings.Ax);
			Assert.Equal("#12", StartupSettings.EditItem);
			Assert.True(StartupSettings.Hu && StartupSettings.bun);
			Assert.False(StartupSettings.Ip || StartupSettings.bul);
			Assert.Equal("srv", DatabasePathParser.GetServer(StartupSettings.Database));
			Assert.Equal("tasks.tmdb", DatabasePathParser.GetPath(StartupSettings.Database));

			StartupSettings.Parse(new[] { "/?", "/clearlocks", "/compact" });
			Assert.True(StartupSettings.Ip && StartupSettings.bul && StartupSettings.Hu);
			Assert.False(StartupSettings.bun);
			Assert.Equal(string.Empty, StartupSettings.Database);
		}
	}
}
