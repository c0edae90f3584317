using Drabetro.TaskMerlin.Utils;
using Xunit;

namespace TaskMerlin.Tests
{
	public class CompressionTests
	{
		[Fact]
		public void CompressedTextReadsBackAsWritten()
		{
			string text = "Layout <Workspace> \u00e9\u00e8 " + new string('x', 500);
			string packed = Compression.Compress(text);
			Assert.NotEqual(text, packed);
			Assert.Equal(text, Compression.Decompress(packed));
			// Compressing null reads back as the empty string, not as null.
			Assert.Equal(string.Empty, Compression.Decompress(Compression.Compress(null)));
		}
	}
}
