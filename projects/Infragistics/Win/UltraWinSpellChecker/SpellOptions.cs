#region Using directives

using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using System.Diagnostics;

#endregion

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// Spell Options
	/// </summary>
	[TypeConverter( typeof( ExpandableObjectConverter ) )]
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class SpellOptions : SubObjectBase
    {
		#region Constants

		private const bool			DEFAULT_AllowCapitalizedWords           = false               ;
		private const bool			DEFAULT_AllowCaseInsensitiveSuggestions = true                ;
		private const bool			DEFAULT_AllowMixedCase                  = false               ;
		private const bool			DEFAULT_AllowWordsWithDigits            = false               ;
		private const bool			DEFAULT_AllowXml                        = true                ;
		private const bool			DEFAULT_CheckCompoundWords              = false               ;
		private const bool			DEFAULT_CheckHyphenatedText             = true                ;
		private const int			DEFAULT_ConsiderationRange              = 80                  ;
		private const bool			DEFAULT_IncludeUserDictionaryInSuggestions = true             ;
		private const LanguageType	DEFAULT_LanguageParser                  = LanguageType.English;
		private const bool			DEFAULT_SeparateHyphenWords             = false               ;
		private const int			DEFAULT_SplitWordThreshold              = 2                   ;
		private const SuggestionsMethod DEFAULT_SuggestionMethod            = SuggestionsMethod.HashingSuggestions;
		private const bool			DEFAULT_SuggestSplitWords               = true                ;

		#endregion Constants

		#region Member Variables

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			allowCapitalizedWords;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			allowCaseInsensitiveSuggestions;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			allowMixedCase;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			allowWordsWithDigits;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			allowXml;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			checkCompoundWords;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			checkHyphenatedText;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int				considerationRange;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			includeUserDictionaryInSuggestions;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private LanguageType	languageParser;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			separateHyphenWords;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private int				splitWordThreshold;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private SuggestionsMethod	suggestionMethod;

		[DebuggerBrowsable( DebuggerBrowsableState.Never )]
		private bool			suggestSplitWords;

		#endregion Member Variables

		#region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="SpellOptions"/>
        /// </summary>
		public SpellOptions()
		{
			// Each field starts at its DEFAULT_ constant; the ShouldSerialize and Reset members
			// compare against these same defaults, so a changed default here must be matched in
			// those members too.
			this.allowCapitalizedWords              = DEFAULT_AllowCapitalizedWords;
			this.allowCaseInsensitiveSuggestions    = DEFAULT_AllowCaseInsensitiveSuggestions;
			this.allowMixedCase                     = DEFAULT_AllowMixedCase;
			this.allowWordsWithDigits               = DEFAULT_AllowWordsWithDigits;
			this.allowXml                           = DEFAULT_AllowXml;
			this.checkCompoundWords                 = DEFAULT_CheckCompoundWords;
			this.checkHyphenatedText                = DEFAULT_CheckHyphenatedText;
			this.considerationRange                 = DEFAULT_ConsiderationRange;
			this.includeUserDictionaryInSuggestions = DEFAULT_IncludeUserDictionaryInSuggestions;
			this.languageParser                     = DEFAULT_LanguageParser;
			this.separateHyphenWords                = DEFAULT_SeparateHyphenWords;
			this.splitWordThreshold                 = DEFAULT_SplitWordThreshold;
			this.suggestionMethod                   = DEFAULT_SuggestionMethod;
			this.suggestSplitWords                  = DEFAULT_SuggestSplitWords;
		}

		#endregion Constructor

        #region Methods

        #region Public Methods

		#region Reset methods

		/// <summary>
		/// Resets all options to their default values.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual void Reset()
		{
			// Each Reset call goes through its property setter, so every property that actually
			// changes raises its own change notification; properties already at the default raise
			// none.
			this.ResetAllowCapitalizedWords();
			this.ResetAllowCaseInsensitiveSuggestions();
			this.ResetAllowMixedCase();
			this.ResetAllowWordsWithDigits();
			this.ResetAllowXml();
			this.ResetCheckCompoundWords();
			this.ResetCheckHyphenatedText();
			this.ResetConsiderationRange();
			this.ResetIncludeUserDictionaryInSuggestions();
			this.ResetLanguageParser();
			this.ResetSeparateHyphenWords();
			this.ResetSplitWordThreshold();
			this.ResetSuggestionMethod();
			this.ResetSuggestSplitWords();
		}

		#endregion Reset methods

		#region ShouldSerialize method

		/// <summary>
		/// Indicates whether the options should be serialized by the designer.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
		public virtual bool ShouldSerialize()
		{
			// The designer writes this object out only when at least one property differs from its
			// default; a fresh instance counts zero and is skipped.
			return this.GetPropertyModifiedCount() != 0;
		}
		#endregion ShouldSerialize method

		#region ToString method

		/// <summary>
		/// Returns that string value which represents these options in the designer.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// The designer shows an empty string for untouched options, a singular text for one
			// changed property, and a text formatted with the count for two or more.
			int propCount = this.GetPropertyModifiedCount();

			if ( 0 == propCount )
				return string.Empty;

			if ( 1 == propCount )
				return Infragistics.Shared.SR.GetString( "SpellOptionsToStringLiteral_1" );
			else
				return Infragistics.Shared.SR.GetString( "SpellOptionsToStringLiteral_2",
					propCount );
		}

		#endregion ToString method

        #endregion Public Methods

        #region Private Methods

		/// <summary>
		/// Counts the properties that differ from their defaults by asking each ShouldSerialize
		/// member. A property added to this class must be added here as well, or it is ignored by
		/// ShouldSerialize and ToString.
		/// </summary>
		private int GetPropertyModifiedCount()
		{
			int i = 0;
			if ( this.ShouldSerializeAllowCapitalizedWords() ) i++;
			if ( this.ShouldSerializeAllowCaseInsensitiveSuggestions() ) i++;
			if ( this.ShouldSerializeAllowMixedCase() ) i++;
			if ( this.ShouldSerializeAllowWordsWithDigits() ) i++;
			if ( this.ShouldSerializeAllowXml() ) i++;
			if ( this.ShouldSerializeCheckCompoundWords() ) i++;
			if ( this.ShouldSerializeCheckHyphenatedText() ) i++;
			if ( this.ShouldSerializeConsiderationRange() ) i++;
			if ( this.ShouldSerializeIncludeUserDictionaryInSuggestions() ) i++;
			if ( this.ShouldSerializeLanguageParser() ) i++;
			if ( this.ShouldSerializeSeparateHyphenWords() ) i++;
			if ( this.ShouldSerializeSplitWordThreshold() ) i++;
			if ( this.ShouldSerializeSuggestionMethod() ) i++;
			if ( this.ShouldSerializeSuggestSplitWords() ) i++;

			return i;
		}

        #endregion Private Methods

        #endregion Methods

		#region Properties

		#region AllowCapitalizedWords

		/// <summary>
		/// Determines whether or not to return words that do not appear in the dictionary because they are capitalized improperly.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not to return words that do not appear in the dictionary because they are capitalized 
		/// improperly. If you do not allow this, then words not appearing in the dictionary due to irregular capitalization will be treated 
		/// as errors, listed in the Text to display long with Spell Checker.</p>
		/// <p class="body">For example, normally, you would not want "baR" returned as a capitalization error, when it is an obvious typo. However, in many 
		/// situations, you will likely want to allow proper nouns that are capitalized properly (such as <b>Baron</b>), as determined by the <b>Text to 
		/// Dictionary</b> property. </p>
		/// <p class="body">It is important to note that the <b>AllowCapitalizedWords</b> property does not check the capitalization of words that 
		/// begin a sentence. Rather, it only applies to words appearing 
		/// elsewhere in a sentence. Thus, if you specify a word that appears in the dictionary as both capitalized and uncapitalized, and it begins a 
		/// sentence as in the first example, no error will be returned. However, in the second example, after its first appearance, the word is 
		/// capitalized incorrectly.</p>
		/// 
		/// <table BORDER="1" DESIGNTYPE="table">
		///     <tr>
		///         <td VALIGN="BASELINE"><p class="body">Sentence</p></td>
		///         <td VALIGN="BASELINE"><p class="body">Results</p></td>
		///     </tr>
		///     <tr>
		///         <td VALIGN="BASELINE"><p class="body"><b>TEST baron</b></p></td>
		///         <td VALIGN="BASELINE"><p class="body">No error returned</p></td>
		///     </tr>
		///     <tr>
		///         <td VALIGN="BASELINE"><p class="body"><b>Test BARon</b></p></td>
		///         <td VALIGN="BASELINE"><p class="body">Error returned for "BARon"</p></td>
		///     </tr>
		/// </table>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_AllowCapitalizedWords")]
		public bool AllowCapitalizedWords
		{
			get
			{
				return this.allowCapitalizedWords;
			}
			set
			{
				// The equality check means that setting the current value again raises no change
				// notification; every setter in this class follows this pattern.
				if ( this.allowCapitalizedWords != value )
				{
					this.allowCapitalizedWords = value;
					this.NotifyPropChange( PropertyIds.AllowCapitalizedWords );
				}
			}
		}

        /// <summary>
        /// Returns true if AllowCapitalizedWords property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAllowCapitalizedWords()
        {
            // The default is false, so the property is serialized only while it is true.
            return this.AllowCapitalizedWords;
        }
        /// <summary>
        /// Resets the AllowCapitalizedWords property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAllowCapitalizedWords() { if ( this.AllowCapitalizedWords ) this.AllowCapitalizedWords = false; }

		#endregion //AllowCapitalizedWords

		#region AllowCaseInsensitiveSuggestions

		/// <summary>
		/// Indicates whether case-insensitive matches should be returned as suggestions.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether capitalization errors are returned in the group of suggestions. 
		/// </p>
		/// <p class="body">
		/// For example, if you set this property to <b>false</b>, and pass "teSt" as a word to be checked, the spell checker might return 
		/// no suggestions. (Note, however, that the spell checker <i>will</i> be able to return suggestions for
		/// "TeSt", "TEST", "Test", and other capitalization combinations.) However, if you set 
		/// <b>AllowCaseInsensitiveSuggestions</b> to <b>true</b>, then the Spell Checker might 
		/// also return "test", with a capitalization error, as a suggestion.
		/// </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_AllowCaseInsensitiveSuggestions")]
		public bool AllowCaseInsensitiveSuggestions
		{
			get
			{
				return this.allowCaseInsensitiveSuggestions;
			}
			set
			{
				if ( this.allowCaseInsensitiveSuggestions != value )
				{
					this.allowCaseInsensitiveSuggestions = value;
					this.NotifyPropChange( PropertyIds.AllowCaseInsensitiveSuggestions );
				}
			}
		}

        /// <summary>
        /// Returns true if AllowCaseInsensitiveSuggestions property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAllowCaseInsensitiveSuggestions()
        {
            // The default is true, so the value is serialized only once it has been set to false.
            return !this.AllowCaseInsensitiveSuggestions;
        }
        /// <summary>
        /// Resets the AllowCaseInsensitiveSuggestions property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAllowCaseInsensitiveSuggestions() { if ( !this.AllowCaseInsensitiveSuggestions ) this.AllowCaseInsensitiveSuggestions = true; }

		#endregion //AllowCaseInsensitiveSuggestions

		#region AllowMixedCase

		/// <summary>
		/// Determines whether or not to return words that have mixed case and do not appear in the dictionary.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether words that do not appear in the dictionary because of mixed case are accepted or
		/// included in a list of errors that are in the text to be checked. For example, if you enable 
		/// <b>AllowMixedCase</b>, words like <b>LaRry</b> and <b>McDaNiel</b> will be accepted as properly spelled, even if specifed improperly.</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_AllowMixedCase")]
		public bool AllowMixedCase
		{
			get
			{
				return this.allowMixedCase;
			}
			set
			{
				if ( this.allowMixedCase != value )
				{
					this.allowMixedCase = value;
					this.NotifyPropChange( PropertyIds.AllowMixedCase );
				}
			}
		}

        /// <summary>
        /// Returns true if AllowMixedCase property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAllowMixedCase()
        {
            return this.AllowMixedCase;
        }
        /// <summary>
        /// Resets the AllowMixedCase property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAllowMixedCase() { if ( this.AllowMixedCase ) this.AllowMixedCase = false; }

		#endregion //AllowMixedCase

		#region AllowWordsWithDigits

		/// <summary>
		/// Determines whether or not to return words containing digits that do not appear in the dictionary.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not words containing digits that do not appear in the dictionary are treated as errors. </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_AllowWordsWithDigits")]
		public bool AllowWordsWithDigits
		{
			get
			{
				return this.allowWordsWithDigits;
			}
			set
			{
				if ( this.allowWordsWithDigits != value )
				{
					this.allowWordsWithDigits = value;
					this.NotifyPropChange( PropertyIds.AllowWordsWithDigits );
				}
			}
		}

        /// <summary>
        /// Returns true if AllowWordsWithDigits property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAllowWordsWithDigits()
        {
            return this.AllowWordsWithDigits;
        }
        /// <summary>
        /// Resets the AllowWordsWithDigits property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAllowWordsWithDigits() { if ( this.AllowWordsWithDigits ) this.AllowWordsWithDigits = false; }

		#endregion //AllowWordsWithDigits

		#region AllowXml

		/// <summary>
		/// Indicates whether or not to allow XML tags in text to check and not to check them.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not to check the XML tags in regard to spelling. By default, the <b>AllowXml</b>
		/// is set to <b>true</b> which will cause the Spell Checker not to check for errors in any XML tags in text to check.</p>
		/// <p class="note">
		/// <b>Note : </b>This property does not affect errors that occur outside of XML tags. 
		/// For example, even if you specify <b>true</b>, if you pass a string 
		/// such as <b>this<i>&lt;xml&gt;tag&lt;/xml&gt;</i> is sentence</b>, the spell checker will still return an error for the word <b>this</b>, 
		/// that is a result of the lack of spacing between the XML tags and words, and not because of the spell check of the words inside of the XML tags. </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_AllowXml")]
		public bool AllowXml
		{
			get
			{
				return this.allowXml;
			}
			set
			{
				if ( this.allowXml != value )
				{
					this.allowXml = value;
					this.NotifyPropChange( PropertyIds.AllowXml );
				}
			}
		}

        /// <summary>
        /// Returns true if AllowXml property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeAllowXml()
        {
            // The default is true, so only false is written out.
            return !this.AllowXml;
        }
        /// <summary>
        /// Resets the AllowXml property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetAllowXml() { if ( !this.AllowXml ) this.AllowXml = true; }

		#endregion //AllowXml

		#region CheckCompoundWords

		/// <summary>
		/// Indicates whether compound words that are not in the dictionary should be treated as errors.
		/// </summary>
		/// <remarks>
		/// <p class="body">This propery controls whether or not compound words that are not in the dictionary should be treated as errors. For example, 
		/// if <b>CheckCompoundWords</b> is set to <b>true</b>, a word such as <b>spellchecker</b> will return an error. Likewise, if it is set to 
		/// <b>false</b>, <b>spellchecker</b> will be correctly checked because it is comprised of <b>spell</b> and <b>checker</b>, which are both words
		/// that are found in the dictionary.</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_CheckCompoundWords")]
		public bool CheckCompoundWords
		{
			get
			{
				return this.checkCompoundWords;
			}
			set
			{
				if ( this.checkCompoundWords != value )
				{
					this.checkCompoundWords = value;
					this.NotifyPropChange( PropertyIds.CheckCompoundWords );
				}
			}
		}

        /// <summary>
        /// Returns true if CheckCompoundWords property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeCheckCompoundWords()
        {
            return this.CheckCompoundWords;
        }
        /// <summary>
        /// Resets the CheckCompoundWords property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetCheckCompoundWords() { if ( this.CheckCompoundWords ) this.CheckCompoundWords = false; }

		#endregion //CheckCompoundWords

		#region CheckHyphenatedText

		/// <summary>
		/// Indicates whether or not to include hyphenated words in the check or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not hyphenated words should be included when spellchecking text. By default,
		/// the <b>CheckHyphenatedText</b> property is set to <b>true</b> which will cause the Spell Checker to check for spelling errors in
		/// composite words such as <b>right-handed</b>. </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_CheckHyphenatedText")]
		public bool CheckHyphenatedText
		{
			get
			{
				return this.checkHyphenatedText;
			}
			set
			{
				if ( this.checkHyphenatedText != value )
				{
					this.checkHyphenatedText = value;
					this.NotifyPropChange( PropertyIds.CheckHyphenatedText );
				}
			}
		}

        /// <summary>
        /// Returns true if CheckHyphenatedText property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeCheckHyphenatedText()
        {
            // The default is true, so only false is written out.
            return !this.CheckHyphenatedText;
        }
        /// <summary>
        /// Resets the CheckHyphenatedText property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetCheckHyphenatedText() { if ( !this.CheckHyphenatedText ) this.CheckHyphenatedText = true; }

		#endregion //CheckHyphenatedText

		#region ConsiderationRange

		/// <summary>
		/// Controls how many suggestions should be returned when using a method that uses suggestion considerations.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines, when applicable, how many suggestions should be returned when using the <b>ComparativeSuggestions</b> SuggestionsMethod.
		/// With this method, every combination of contributing letters and contributing bigrams are compared with the letters and bigrams of the incorrectly 
		/// spelled word, and, if above a certain percentage, are returned as a suggestion. </p>
		/// <p class="body">
		/// For example, if you have specified a <b>ConsiderationRange</b> of 75 and a word in the text to spellcheck cannot be 75% spelled 
		/// with words in the dictionary, you might receive suggestions back that are less than 75% similar in spelling to the incorrectly 
		/// spelled word. In most cases suggestions will be improved if you increase this property's value, although this might increase processing
		/// time, since more choices will be considered.</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_ConsiderationRange")]
		public int ConsiderationRange
		{
			get
			{
				return this.considerationRange;
			}
			set
			{
				// A negative value is replaced by the default of 80 rather than rejected, so the
				// stored value is never below zero. Zero and values above 100 are kept as given.
				if ( value < 0 )
					value = DEFAULT_ConsiderationRange;

				if ( this.considerationRange != value )
				{
					this.considerationRange = value;
					this.NotifyPropChange( PropertyIds.ConsiderationRange );
				}
			}
		}

        /// <summary>
        /// Returns true if ConsiderationRange property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeConsiderationRange()
        {
            // Compares against the constant and not a literal, so changing
            // DEFAULT_ConsiderationRange keeps serialization and Reset consistent.
            return this.ConsiderationRange != DEFAULT_ConsiderationRange;
        }
        /// <summary>
        /// Resets the ConsiderationRange property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetConsiderationRange() { if ( this.ConsiderationRange != DEFAULT_ConsiderationRange ) this.ConsiderationRange = DEFAULT_ConsiderationRange; }

		#endregion //ConsiderationRange

		#region IncludeUserDictionaryInSuggestions

		/// <summary>
		/// Indicates whether words in the user dictionaries should be offered as suggestions or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not the use dictionaries should be searched for suggestions of misspelled words. By default,
		/// the <b>IncludeUserDictionaryInSuggestions</b> property is set to <b>true</b> which will cause the Spell Checker to look in the user dictionaries
		/// for suggestions of misspelled words.</p>
		/// <p>For example, if you set this property to <b>True</b>, and pass "resollution" as a word to be checked, the spell checker might return 
		/// "resolution" as a suggestion from the user dictionary.</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_IncludeUserDictionaryInSuggestions")]
		public bool IncludeUserDictionaryInSuggestions
		{
			get
			{
				return this.includeUserDictionaryInSuggestions;
			}
			set
			{
				if ( this.includeUserDictionaryInSuggestions != value )
				{
					this.includeUserDictionaryInSuggestions = value;
					this.NotifyPropChange( PropertyIds.IncludeUserDictionaryInSuggestions );
				}
			}
		}

        /// <summary>
        /// Returns true if IncludeUserDictionaryInSuggestions property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeIncludeUserDictionaryInSuggestions()
        {
            return !this.IncludeUserDictionaryInSuggestions;
        }
        /// <summary>
        /// Resets the IncludeUserDictionaryInSuggestions property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetIncludeUserDictionaryInSuggestions() { if ( !this.IncludeUserDictionaryInSuggestions ) this.IncludeUserDictionaryInSuggestions = true; }

		#endregion //IncludeUserDictionaryInSuggestions

		#region LanguageParser

		/// <summary>
		/// Indicates which language dictionary should be used when parsing text.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property specifies the dictionary that the Spell Checker should use 
		/// to evaluate whether or not words are spelled correctly. </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_LanguageParser")]
		public LanguageType LanguageParser
		{
			get
			{
				return this.languageParser;
			}
			set
			{
				if ( this.languageParser != value )
				{
					this.languageParser = value;
					this.NotifyPropChange( PropertyIds.LanguageParser );
				}
			}
		}

        /// <summary>
        /// Returns true if LanguageParser property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeLanguageParser()
        {
            // Compares against LanguageType.English directly rather than DEFAULT_LanguageParser,
            // so the two must be kept equal by hand.
            return this.LanguageParser != LanguageType.English;
        }
        /// <summary>
        /// Resets the LanguageParser property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetLanguageParser() { if ( this.LanguageParser != LanguageType.English ) this.LanguageParser = LanguageType.English; }

		#endregion //LanguageParser

		#region SeparateHyphenWords

		/// <summary>
		/// Indicates whether or not to defer to WordProcessor logic for words containing hyphens.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not to treat sections of multi-word text as separate words with separate errors when 
		/// this spell checker finds a dash.</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_SeparateHyphenWords")]
		public bool SeparateHyphenWords
		{
			get
			{
				return this.separateHyphenWords;
			}
			set
			{
				if ( this.separateHyphenWords != value )
				{
					this.separateHyphenWords = value;
					this.NotifyPropChange( PropertyIds.SeparateHyphenWords );
				}
			}
		}

        /// <summary>
        /// Returns true if SeparateHyphenWords property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeSeparateHyphenWords()
        {
            return this.SeparateHyphenWords;
        }
        /// <summary>
        /// Resets the SeparateHyphenWords property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetSeparateHyphenWords() { if ( this.SeparateHyphenWords ) this.SeparateHyphenWords = false; }

		#endregion //SeparateHyphenWords

		#region SplitWordThreshold

		/// <summary>
		/// Specifies how many spaces must exist between words before compounding the words.
		/// </summary>
		/// <remarks>
		/// <p class="body">If a sentence contains words separated by istances of more than the specified number of spaces, 
		/// which equals the value of the <b>SplitWordThreshold</b> property, an error will be returned as a word requiring joining, such as 
		/// when you pass a string like <b>differ ent</b> to the spell checker with the <b>SplitWordThreshold</b> set to a value lower than 2. 
		/// If the <b>SplitWordThreshold</b> set to the value of 2 or higher, the the text <b>Now is the time for      all     good men</b> would 
		/// result in a split word error. (Note that words are not split if any of them exceed 45 characters.)</p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_SplitWordThreshold")]
		public int SplitWordThreshold
		{
			get
			{
				return this.splitWordThreshold;
			}
			set
			{
				// Unlike ConsiderationRange, this setter does no range check, so zero or a
				// negative threshold is stored as given.
				if ( this.splitWordThreshold != value )
				{
					this.splitWordThreshold = value;
					this.NotifyPropChange( PropertyIds.SplitWordThreshold );
				}
			}
		}

        /// <summary>
        /// Returns true if SplitWordThreshold property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeSplitWordThreshold()
        {
            return this.SplitWordThreshold != DEFAULT_SplitWordThreshold;
        }
        /// <summary>
        /// Resets the SplitWordThreshold property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetSplitWordThreshold() { if ( this.SplitWordThreshold != DEFAULT_SplitWordThreshold ) this.SplitWordThreshold = DEFAULT_SplitWordThreshold; }

		#endregion //SplitWordThreshold

		#region SuggestionMethod

		/// <summary>
		/// Determines the method used to find suggestions for spelling errors.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines how the suggestions to misspelled words are found. By default,
		/// the <b>SuggestionMethod</b> property is set to <b>HashingSuggestions</b> which will cause the Spell Checker to use a hashing algorithm
		/// which in most cases is the fastest method, although it can return suggestions that are not good matches for misspelled words. The Spell
		/// Checker uses the following algorithms:</p>
		/// <ul class="body">
		/// <li><b>DoubleMetaphoneSuggestions</b> This algorithm produces two predictions of how a word would be pronounced, which allows it to more 
		/// closely match incorrect spellings. This method is slower than some other methods because it compiles a very complicated pronunciation key. It
		/// also returns poor results in a number of cases and offers no suggestions at all in others.</li>
		/// <li><b>SoundsLikeSuggestions</b> This method uses a modified Soundex algorithm, and is faster than <b>DoubleMetaphoneSuggestions</b>.
		/// However, it does not consider as many phonetic variations as the DoubleMetaphoneSuggestion algorithm uses.</li>
		/// <li><b>EdgeSuggestions</b> This method is the fastest suggestion method provided. EdgeSuggestions compares similarities between the start 
		/// and end of words. Thus, EdgeSuggestions works best if the word either begins or ends with correct characters. The return set will not 
		/// contain a huge variety, but will usually return at least one suggestion in a sentence.</li>
		/// <li><b>ConsonantBalancedSuggestions</b>This method is faster than the <b>ComparativeSuggestions</b> method because it balances
		/// consonants, however it is not as exhaustive, because it does not compare which letters are missing and it balances the incorrect 
		/// amount of consonants.</li>
		/// <li><b>ComparativeSuggestions</b>This is the most exhaustive (and therefore slowest) method provided. ComparativeSuggestions uses an 
		/// algorithm that compares words to every possible combination of letters that might complete the misspelled word.</li>
		/// <li><b>HashingSuggestions</b> This method is the default suggestions method.The actual method used to derive suggestions has not been 
		/// disclosed. This is the fastest method, although it can return suggestions that are not good matches and are not sorted by relevance.</li>
		/// <li><b>None</b> This method is not used when checking spelling and returns only a list of unknown words.</li>
		/// </ul>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_SuggestionMethod")]
		public SuggestionsMethod SuggestionMethod
		{
			get
			{
				return this.suggestionMethod;
			}
			set
			{
				if ( this.suggestionMethod != value )
				{
					this.suggestionMethod = value;
					this.NotifyPropChange( PropertyIds.SuggestionMethod );
				}
			}
		}

        /// <summary>
        /// Returns true if SuggestionMethod property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeSuggestionMethod()
        {
            // Compares against HashingSuggestions directly rather than DEFAULT_SuggestionMethod,
            // so the two must be kept equal by hand.
            return this.SuggestionMethod != SuggestionsMethod.HashingSuggestions;
        }
        /// <summary>
        /// Resets the SuggestionMethod property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetSuggestionMethod() { if ( this.SuggestionMethod != SuggestionsMethod.HashingSuggestions ) this.SuggestionMethod = SuggestionsMethod.HashingSuggestions; }

		#endregion //SuggestionMethod

		#region SuggestSplitWords

		/// <summary>
		/// Specifies whether or not to combine words without spaces that appear in spelling suggestions.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determines whether or not to combine words without spaces that appear in spelling suggestions. 
		/// </p>
		/// <p class="body">
		/// For example, if you set this property to <b>true</b>, and pass "safetyfeatures" as a word to be checked, the spell checker might return 
		/// "safety fetures" as a suggestion. However, if you set 
		/// <b>SuggestSplitWords</b> to <b>false</b>, then the Spell Checker might 
		/// return "safetyfeatures" with a capitalization error as a suggestion.
		/// </p>
		/// </remarks>
        [LocalizedCategoryAttribute( "LC_Behavior" )]
        [LocalizedDescriptionAttribute("LD_SpellOptions_P_SuggestSplitWords")]
		public bool SuggestSplitWords
		{
			get
			{
				return this.suggestSplitWords;
			}
			set
			{
				if ( this.suggestSplitWords != value )
				{
					this.suggestSplitWords = value;
					this.NotifyPropChange( PropertyIds.SuggestSplitWords );
				}
			}
		}

        /// <summary>
        /// Returns true if SuggestSplitWords property should be serialized
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        protected bool ShouldSerializeSuggestSplitWords()
        {
            // The default is true, so only false is written out.
            return !this.SuggestSplitWords;
        }
        /// <summary>
        /// Resets the SuggestSplitWords property to its default state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
        public void ResetSuggestSplitWords() { if ( !this.SuggestSplitWords ) this.SuggestSplitWords = true; }

		#endregion //SuggestSplitWords

		#endregion Properties
	}
}
