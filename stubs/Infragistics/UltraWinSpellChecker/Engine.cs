// Stand-in for the spell-check engine of UltraWinSpellChecker (SpellChecker, ICheckerEngine, DictFile, BadWord and
// the text boundaries). Checking and suggestions are handed on to the NuGet package WeCantSpell.Hunspell with a
// Hunspell dictionary; without a DictFile it uses Debian's hunspell-en-us (/usr/share/hunspell/en_US.dic, .aff).
// Words of the user dictionary are added to the loaded word list.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
using WeCantSpell.Hunspell;

namespace Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific
{
	// Word boundaries of a text: a word is a run of letters and digits, with inner apostrophes and hyphens.
	// Following and Preceding step between the positions where a word starts or ends (and the ends of the text),
	// returning -1 when there is none.
	public class SimpleTextBoundary
	{
		private string text = string.Empty;

		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}

		private bool IsWordChar(int index)
		{
			if (index < 0 || index >= this.text.Length)
				return false;
			char c = this.text[index];
			if (char.IsLetterOrDigit(c))
				return true;
			return (c == '\'' || c == '-') && index > 0 && index < this.text.Length - 1
				&& char.IsLetterOrDigit(this.text[index - 1]) && char.IsLetterOrDigit(this.text[index + 1]);
		}

		private bool IsBoundary(int pos)
		{
			return pos == 0 || pos == this.text.Length || this.IsWordChar(pos - 1) != this.IsWordChar(pos);
		}

		// A word starts at pos.
		public bool IsBoundaryLeft(int pos)
		{
			return this.IsWordChar(pos) && !this.IsWordChar(pos - 1);
		}

		// A word ends just before pos.
		public bool IsBoundaryRight(int pos)
		{
			return this.IsWordChar(pos - 1) && !this.IsWordChar(pos);
		}

		public int Following(int pos)
		{
			for (int i = Math.Max(pos + 1, 0); i <= this.text.Length; i++)
				if (this.IsBoundary(i))
					return i;
			return -1;
		}

		public int Preceding(int pos)
		{
			for (int i = Math.Min(pos - 1, this.text.Length); i >= 0; i--)
				if (this.IsBoundary(i))
					return i;
			return -1;
		}
	}
}

namespace Infragistics.Win.UltraWinSpellChecker
{
	public class AdvancedTextBoundary : SimpleTextBoundary
	{
	}

	public interface ICheckerEngine : IDisposable
	{
		void Check(string text);

		BadWord NextBadWord();

		ArrayList FindSuggestions(string word);
	}

	public class DictFile
	{
		private string fileName;

		public DictFile(string fileName)
		{
			this.fileName = fileName;
		}

		public string FileName { get { return this.fileName; } }
	}

	public class BadWord
	{
		private string word;
		private int startPosition;

		public BadWord(string word, int startPosition)
		{
			this.word = word;
			this.startPosition = startPosition;
		}

		public string Word { get { return this.word; } }
		public int StartPosition { get { return this.startPosition; } }
	}

	internal class SpellChecker : ICheckerEngine
	{
		internal const string DefaultDictionary = "/usr/share/hunspell/en_US.dic";

		internal sealed class InvariantComparer : IComparer<string>
		{
			internal static readonly InvariantComparer Instance = new InvariantComparer();

			public int Compare(string x, string y)
			{
				return string.Compare(x, y, StringComparison.InvariantCulture);
			}
		}

		private DictFile dictFile;
		private WordList wordList;
		private UserDictionary userDictionary;
		private Queue<BadWord> badWords = new Queue<BadWord>();
		private AdvancedTextBoundary textBoundary = new AdvancedTextBoundary();
		private bool allowCapitalizedWords;
		private bool allowMixedCase;
		private bool allowWordsWithDigits;
		private bool allowXml = true;
		private bool checkHyphenatedText = true;
		private bool separateHyphenWords;
		private bool includeUserDictionaryInSuggestions = true;

		// Kept as set; Hunspell's own checking and suggesting takes their place.
		public bool AllowCaseInsensitiveSuggestions;
		public bool CheckCompoundWords;
		public LanguageType LanguageParser;
		public int SplitWordThreshold;
		public bool SuggestSplitWords;
		private int considerationRange;
		private SuggestionsMethod suggestionsMethod;

		public bool AllowMixedCase { get { return this.allowMixedCase; } set { this.allowMixedCase = value; } }
		public bool AllowWordsWithDigits { get { return this.allowWordsWithDigits; } set { this.allowWordsWithDigits = value; } }
		public bool AllowXML { get { return this.allowXml; } set { this.allowXml = value; } }
		public bool CheckHyphenatedText { get { return this.checkHyphenatedText; } set { this.checkHyphenatedText = value; } }
		public AdvancedTextBoundary TextBoundary { get { return this.textBoundary; } }

		public void SetAllowCapitalizedWords(bool value) { this.allowCapitalizedWords = value; }
		public void SetConsiderationRange(int value) { this.considerationRange = value; }
		public void SetIncludeUserDictionaryInSuggestions(bool value) { this.includeUserDictionaryInSuggestions = value; }
		public void SetSeparateHyphenWords(bool value) { this.separateHyphenWords = value; }
		public void SetSuggestionsMethod(SuggestionsMethod value) { this.suggestionsMethod = value; }

		public DictFile DictFile
		{
			get { return this.dictFile; }
			set
			{
				this.dictFile = value;
				this.wordList = null;
			}
		}

		private WordList WordList
		{
			get
			{
				if (this.wordList == null)
				{
					string dic = this.dictFile != null ? this.dictFile.FileName : DefaultDictionary;
					this.wordList = WordList.CreateFromFiles(dic, Path.ChangeExtension(dic, ".aff"));
					if (this.userDictionary != null)
						foreach (string word in this.userDictionary.SortedWords)
							this.wordList.Add(word);
				}
				return this.wordList;
			}
		}

		public void SetUserDictionary(string fileName)
		{
			this.userDictionary = string.IsNullOrEmpty(fileName) ? null : new UserDictionary(fileName);
			this.wordList = null;
		}

		public bool AddWord(string word)
		{
			if (this.userDictionary == null || !this.userDictionary.AddWord(word))
				return false;
			if (this.wordList != null)
				this.wordList.Add(word);
			return true;
		}

		public bool RemoveWord(string word)
		{
			if (this.userDictionary == null || !this.userDictionary.RemoveWord(word))
				return false;
			if (this.wordList != null)
				this.wordList.Remove(word);
			return true;
		}

		public void Check(string text)
		{
			this.badWords.Clear();
			this.textBoundary.Text = text;
			int pos = 0;
			while (pos < text.Length)
			{
				if (this.allowXml && text[pos] == '<' && text.IndexOf('>', pos) > 0)
				{
					pos = text.IndexOf('>', pos) + 1;
					continue;
				}
				if (!this.textBoundary.IsBoundaryLeft(pos))
				{
					pos++;
					continue;
				}
				int end = this.textBoundary.Following(pos);
				this.CheckWord(text.Substring(pos, end - pos), pos);
				pos = end;
			}
		}

		private void CheckWord(string word, int start)
		{
			if (word.IndexOf('-') >= 0)
			{
				if (!this.checkHyphenatedText)
					return;
				if (this.separateHyphenWords)
				{
					foreach (string part in word.Split('-'))
					{
						this.CheckWord(part, start);
						start += part.Length + 1;
					}
					return;
				}
			}
			if (!this.IsAllowed(word) && !this.WordList.Check(word))
				this.badWords.Enqueue(new BadWord(word, start));
		}

		private bool IsAllowed(string word)
		{
			bool hasDigit = false, hasUpper = false, hasLower = false;
			foreach (char c in word)
			{
				hasDigit |= char.IsDigit(c);
				hasUpper |= char.IsUpper(c);
				hasLower |= char.IsLower(c);
			}
			if (hasDigit && this.allowWordsWithDigits)
				return true;
			if (hasUpper && !hasLower && this.allowCapitalizedWords)
				return true;
			// Mixed case is an upper-case letter after the first character of a word that also has lower case.
			return this.allowMixedCase && hasLower && word.Length > 1 && word.Substring(1).ToLowerInvariant() != word.Substring(1);
		}

		public BadWord NextBadWord()
		{
			return this.badWords.Count > 0 ? this.badWords.Dequeue() : null;
		}

		public ArrayList FindSuggestions(string word)
		{
			ArrayList suggestions = new ArrayList();
			foreach (string suggestion in this.WordList.Suggest(word))
			{
				if (!this.includeUserDictionaryInSuggestions && this.userDictionary != null
					&& this.userDictionary.SortedWords.BinarySearch(suggestion, InvariantComparer.Instance) >= 0)
					continue;
				suggestions.Add(suggestion);
			}
			return suggestions;
		}

		public void Dispose()
		{
			this.wordList = null;
			this.badWords.Clear();
		}
	}
}
