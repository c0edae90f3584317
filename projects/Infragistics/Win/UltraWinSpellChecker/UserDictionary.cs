using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Keeps a user word list in a text file, one word per line, with two in-memory copies that
	/// must stay in step.
	/// </summary>
	internal class UserDictionary
	{
		public string				dictFile;
		private bool				valid;

		// Wordlists
		private List<string>		wordList;
		/// <summary>
		/// Always sorted with InvariantComparer so BinarySearch works; wordList keeps file order
		/// and is what gets written back.
		/// </summary>
		private List<string>		sortedWords;

		#region Constructors

		public UserDictionary()
		{
		}

		public UserDictionary( string userDictionaryFile )
		{
			try
			{
				FileAttributes fileAttributes = File.GetAttributes( userDictionaryFile );
				// A path naming a directory exists but cannot hold words, so the dictionary stays
				// invalid and both lists stay empty.
				if ( ( fileAttributes & FileAttributes.Directory ) != 0 )
				{
					// Its a directory, can't read or write it
					this.valid = false;
				}
				else
				{
					// Its not a directory, should be ok to open and read/write it 
					this.valid = true;
				}
			}
			catch ( System.Security.SecurityException e )
			{
				// We couldn't read anything off the drive at all, don't have access
				Console.WriteLine( "SecurityException occured working with user dictionary file: " + e );
				this.valid = false;
			}
			catch ( FileNotFoundException e )
			{
				// Couldn't find the file, try to create it
				Console.WriteLine( "FileNotFoundException occured working with user dictionary file, creating it. " + e );
				// Creates an empty file so later writes succeed; an empty file reads as zero
				// words.
				File.CreateText( userDictionaryFile ).Close( );

				// Consider it valid from here on
				this.valid = true;
			}
			catch ( DirectoryNotFoundException e )
			{
				// The folder holding the file doesn't exist, can't read or write it
				Console.WriteLine( "DirectoryNotFoundException occured working with user dictionary file: " + e );
				this.valid = false;
			}

			this.wordList = new List<string>();
			this.sortedWords = new List<string>();

			this.dictFile = userDictionaryFile;

			// An invalid dictionary skips reading, and every later AddWord or RemoveWord returns
			// false.
			if ( this.valid )
				ReadDict();
		}

		#endregion Constructors

		#region Public Properties

		public List<string> SortedWords
		{
			get
			{
				return sortedWords;
			}
		}

		#endregion

		public virtual bool IsValid()
		{
			return valid;
		}


		#region Public Methods
		/// <summary>
		/// If the word isn't already in the list, add it ( both lists ).  Return false if already exists.
		/// </summary>
		/// <param name="word">The word you wish to add to the list.</param>
		/// <returns></returns>
		public virtual bool AddWord( string word )
		{
			lock ( this )
			{
				if ( !this.IsValid() )
					return false;
				
				// An empty word returns false without touching either list or the file.
				if (word.Length > 0)
				{
					// The same comparer as the Sort in ReadDict must be used here, or the search
					// results are meaningless.
					int index = sortedWords.BinarySearch(word, SpellChecker.InvariantComparer.Instance);
					if (index >= 0)
						return false;
				    
					// It doesn't exist in the list, so is successfuly added ( it isn't the first one, anyway )
					sortedWords.Insert(~index, word);
					wordList.Add(word);

					// If the write fails, the word stays in both lists in memory, false is
					// returned and WriteDict marks the dictionary invalid.
					if ( this.WriteDict( ) )
						return true;
				}

				return false;
			}
		}
	
		/// <summary>
		/// If a word is successfuly removed from the user dictionary, return true.  If it didn't exist, or failed to be removed, false.
		/// </summary>
		/// <param name="word">The word you wish to remove from the user dictionary.</param>
		/// <returns></returns>
		public virtual bool RemoveWord( string word )
		{
			lock ( this )
			{
				if ( !this.IsValid())
					return false;
				
				if (word.Length > 0)
				{
					int index = sortedWords.BinarySearch(word, SpellChecker.InvariantComparer.Instance);
					if (index < 0) // if it's not found, we can't remove it
						return false;
				    
					sortedWords.RemoveAt(index);
					// Removes the first matching entry in file order.
					wordList.Remove(word);

					if (this.WriteDict())
						return true;	// Successful remove, return true
				}
			
				return false;	// Trying to remove a blank word or unsuccessfully removed word
			}
		}

		#endregion Public Methods

		#region Private Methods

		/// <summary>
		/// Open the source for this dictionary and read words in to a vector.
		/// </summary>
		/// <returns></returns>
		private bool ReadDict()
		{
			lock ( this )
			{
				string line = "";
				int wordCount = 0;

				try
				{
					// Byte-order-mark detection lets this read back the Unicode file that
					// WriteDict produces.
					StreamReader sr = new StreamReader( this.dictFile, true );

					while ( line != null )
					{
						line = sr.ReadLine();
						if ( line != null )
						{
							this.wordList.Add(line);
							this.sortedWords.Add(line);
							wordCount++;
						}
					}
					sr.Close();

					this.valid = true;

					// Used for binary search later, also sorted lists are nicer
					sortedWords.Sort(SpellChecker.InvariantComparer.Instance);
				}
				catch ( FileNotFoundException e )
				{
					Console.WriteLine( "Can't find wordlist: " + e );
					this.valid = false;
				}
				catch ( IOException e )
				{
					Console.WriteLine( "Can't open wordlist: " + e );
					this.valid = false;
				}

				return this.valid;
			}
		}
	
		/// <summary>
		/// Open the source for this dictionary and write the words in the wordlist to the file.
		/// </summary>
		/// <returns></returns>
		internal bool WriteDict()
		{
			lock ( this )
			{
				StreamWriter sw;

				try
				{
					// The user dictionary is saved with a Unicode encoding so that words in
					// any language can be stored.
					sw = new StreamWriter( this.dictFile, false, Encoding.Unicode );

					for ( int i = 0; i < this.wordList.Count; i++ )
						sw.WriteLine( this.wordList[i] );

					sw.Flush();
					sw.Close();

					return true;
				}
				catch ( IOException e )
				{
					// Can't open User Dictionary, probably file locked
					Console.WriteLine( "UserDictionary IOException " + e );
					this.valid = false;
					return false;
				}
				catch ( UnauthorizedAccessException e )
				{
					// Can't write User Dictionary, read-only or access denied
					Console.WriteLine( "UserDictionary UnauthorizedAccessException " + e );
					this.valid = false;
					return false;
				}
			}
		}

		#endregion Private Methods
	}
}
