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
			Assert.Equal(string.Empty, Compression.Decompress(Compression.Compress(null)));
		}

		/// <summary>
		/// Text outside the OEM code page reads back as written; text stored before in that code
		/// page still reads as it did.
		/// </summary>
		[Fact]
		public void TextOutsideTheOemCodePageReadsBackAsWritten()
		{
			string text = "{\\rtf1 \u4e2d\u6587 \u20ac \\pict}";
			Assert.Equal(text, Compression.Decompress(Compression.Compress(text)));
			Assert.Equal("{\\rtf1 caf\u00e9 \\pict}", Compression.Decompress("q44pKkkzVEhOTGtSiCnITC6pBQA="));
		}
	}
}
