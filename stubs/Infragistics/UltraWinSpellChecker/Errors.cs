// Stand-in for the error, error-collection and ignored-word types of UltraWinSpellChecker, with the members its fragments call.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinSpellChecker
{
	public class Error
	{
		private string checkedWord;
		private int startIndex;
		private UltraSpellChecker spellChecker;
		private ErrorType type;
		private SuggestionCollection suggestions;

		public Error(string checkedWord, int startIndex, UltraSpellChecker spellChecker, ErrorType type)
		{
			this.checkedWord = checkedWord;
			this.startIndex = startIndex;
			this.spellChecker = spellChecker;
			this.type = type;
		}

		public Error(Error error) : this(error.checkedWord, error.startIndex, error.spellChecker, error.type)
		{
		}

		public string CheckedWord { get { return this.checkedWord; } }
		public ErrorType Type { get { return this.type; } }

		public int StartIndex
		{
			get { return this.startIndex; }
			set { this.startIndex = value; }
		}

		// The index of the word's last character.
		public int EndIndex { get { return this.startIndex + (this.checkedWord == null ? 0 : this.checkedWord.Length) - 1; } }

		// Asked of the engine on first use.
		public SuggestionCollection Suggestions
		{
			get
			{
				if (this.suggestions == null && this.spellChecker != null)
					this.suggestions = this.spellChecker.FindSuggestions(this);
				return this.suggestions;
			}
		}
	}

	public class ErrorCollection : ReadOnlyCollectionBase
	{
		public Error this[int index] { get { return (Error)this.InnerList[index]; } }

		internal void Add(Error error)
		{
			this.InnerList.Add(error);
		}
	}

	public class IgnoredWordsCollection
	{
		private List<string> words = new List<string>();

		public bool Add(string word)
		{
			if (this.words.Contains(word))
				return false;
			this.words.Add(word);
			return true;
		}

		public bool Contains(string word)
		{
			return this.words.Contains(word);
		}

		public bool Remove(string word)
		{
			return this.words.Remove(word);
		}
	}
}
