/*
 * Exercises the spell-check engine and its helper types directly; the only control it hosts is a
 * plain TextBox. BadWords runs Check on a text and then drains NextBadWord until it returns null.
 * It formats each result as word@start, so one assert can compare a whole list. Each test builds
 * its own engine, dictionary or collection.
 */
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinSpellChecker;
using Xunit;

namespace TaskMerlin.Tests
{
	public class SpellCheckerTests
	{
		[Fact]
		public void SpellCheckerComponentNeedsALicence()
		{
			// The component cannot be built here without a licence, so the other tests use the
			// engine and helper classes directly.
			Assert.Throws<LicenseException>(() => new UltraSpellChecker());
		}

		[Fact]
		public void UserDictionaryWordsPassTheCheckAndAreKept()
		{
			string file = Path.GetTempFileName();
			// GetTempFileName creates the file, and deleting it leaves a unique path with no file
			// behind it, so the user dictionary starts out holding no words.
			File.Delete(file);
			using (SpellChecker engine = new SpellChecker())
			{
				engine.SetUserDictionary(file);
				// Positions are character offsets: "Teh cat sat on " is 15 characters, so
				// "Zorblax" starts at 15.
				Assert.Equal(new[] { "Teh@0", "Zorblax@15" }, BadWords(engine, "Teh cat sat on Zorblax."));
				Assert.True(engine.AddWord("Zorblax"));
				// A second add of the same word reports false.
				Assert.False(engine.AddWord("Zorblax"));
				Assert.Equal(new[] { "Teh@0" }, BadWords(engine, "Teh cat sat on Zorblax."));
			}
			// A new UserDictionary on the same file sees the word, so AddWord also wrote it to
			// disk.
			Assert.Equal(new[] { "Zorblax" }, new UserDictionary(file).SortedWords);
			Assert.True(new UserDictionary(file).RemoveWord("Zorblax"));
			Assert.Empty(File.ReadAllLines(file));
			File.Delete(file);
		}

		[Fact]
		public void SuggestionsListEachWordOnce()
		{
			using (SpellChecker engine = new SpellChecker())
			{
				ArrayList found = engine.FindSuggestions("speling");
				// Doubling the list gives each suggestion twice, and the collection must keep one
				// copy of each, halving the count.
				found.AddRange(found);
				SuggestionCollection suggestions = new SuggestionCollection(found);
				Assert.Equal(found.Count / 2, suggestions.Count);
				Assert.Contains("spelling", suggestions.Cast<string>());
			}
		}

		[Fact]
		public void TextChangeWidensToTheWholeWord()
		{
			string text = "the quick brwn fox";
			// "the quick br" is 12 characters, so the first difference, "w" against "o", is at
			// index 12.
			TextChangeInfo change = TextChangeInfo.GetChange(text, "the quick brown fox");
			Assert.Equal(12, change.StartChangeIndex);
			AdvancedTextBoundary boundary = new AdvancedTextBoundary();
			boundary.Text = text;
			// Widening to word boundaries moves the start back to 10, where "brwn" begins, and the
			// end to 14, just past its last letter.
			change.AdjustForWordBoundaries(boundary, text.Length);
			Assert.Equal(10, change.StartChangeIndex);
			Assert.Equal(14, change.EndChangeIndex);
		}

		[Fact]
		public void TextBoxWrapperUndoesAReplacement()
		{
			using (TextBox textBox = new TextBox())
			{
				textBox.Text = "the qiuck fox";
				TextBoxWrapper wrapper = new TextBoxWrapper();
				wrapper.AssignTextBox(textBox);
				// Replaces the 5 characters from offset 4, which are "qiuck".
				wrapper.Replace(4, 5, "quick");
				Assert.Equal("the quick fox", textBox.Text);
				Assert.True(wrapper.CanUndo);
				wrapper.Undo();
				Assert.Equal("the qiuck fox", textBox.Text);
			}
		}

		[Fact]
		public void UnderlinedErrorsStaySortedWithoutRepeats()
		{
			UnderlinedErrorCollection errors = new UnderlinedErrorCollection();
			// Added out of order and with a repeat at offset 6; the collection sorts by start and
			// drops the repeat, so "helo" comes first and the error at 6 sits at index 1.
			errors.Add(new UnderlinedError(null, new Error("wrld", 6, null, ErrorType.Spelling)));
			errors.Add(new UnderlinedError(null, new Error("helo", 0, null, ErrorType.Spelling)));
			errors.Add(new UnderlinedError(null, new Error("wrld", 6, null, ErrorType.Spelling)));
			Assert.Equal(2, errors.Count);
			Assert.Equal("helo", errors[0].Error.CheckedWord);
			Assert.Equal(1, errors.GetUnderlinedErrorStartingAt(6));
		}

		private static string[] BadWords(SpellChecker engine, string text)
		{
			ArrayList words = new ArrayList();
			engine.Check(text);
			for (BadWord bad = engine.NextBadWord(); bad != null; bad = engine.NextBadWord())
				words.Add(bad.Word + "@" + bad.StartPosition);
			return (string[])words.ToArray(typeof(string));
		}

		[Fact]
		public void UserDictionaryInAMissingFolderIsInvalid()
		{
			string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString(), "user.dic");
			// The GUID folder does not exist, so the dictionary file cannot be valid.
			Assert.False(new UserDictionary(file).IsValid());
		}
	}
}
