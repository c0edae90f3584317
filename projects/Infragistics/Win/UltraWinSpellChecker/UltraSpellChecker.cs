/*
 * Attaches spell checking to text boxes, rich text boxes and editor-based controls, either by
 * underlining errors while typing or by opening a correction dialog when the control validates or
 * is left. Each target object is first mapped to an underlying key;
 * ResolveSpellCheckTargetImplementation then stores an ISpellCheckTarget adapter in the targets
 * table and an AsYouTypeManager in the asYouTypeManagers table, both under that key, and Mode
 * decides which of those services is switched on. Every text check goes through
 * CheckTextSubString, which raises SpellChecking and SpellChecked around the lazily created engine
 * and drops words on the ignore list. A static table shared by all instances keeps at most one
 * enabled checker per control. Changes to the dictionary, user dictionary or spell options recheck
 * all registered as-you-type managers.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinSpellChecker.FrameWorkSpecific;
using System.Drawing.Design;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinSpellChecker
{
	/// <summary>
	/// ProvideProperty makes the designer show a SpellCheckerSettings property on each extendable
	/// Control; the designer reads and writes it through GetSpellCheckerSettings and
	/// SetSpellCheckerSettings, and CanExtend limits which controls get it.
	/// </summary>
	[
	LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider)),
	Designer("Infragistics.Win.UltraWinSpellChecker.Design.UltraSpellCheckerDesigner, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner)),
	DefaultEvent("SpellChecking"),
	DefaultProperty("Mode"),
	ProvideProperty("SpellCheckerSettings", typeof(Control)),
	LocalizedDescription("LD__P_UltraSpellChecker"),
	ToolboxBitmap(typeof(Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker), "ToolboxBitmaps.CLR2.UltraSpellChecker.png"),
	ToolboxItemFilter("System.Windows.Forms", ToolboxItemFilterType.Allow),
	Infragistics.Shared.UltraLicense("UltraSpellChecker")
	]

	public class UltraSpellChecker : UltraStylableComponent, IExtenderProvider, ISupportInitialize, IUltraLicensedComponent, IUltraSpellChecker
	{
		#region Private Members

        /// <summary>
        /// Default values used by DefaultValue attributes and field initializers;
        /// DEFAULT_UnderlineSpellingErrorStyleResolved is also the last fallback in
        /// UnderlineSpellingErrorStyleResolved when neither the style nor the property supplies a
        /// value.
        /// </summary>
        private const string DEFAULT_Dictionary = null;
		private const SpellCheckingMode DEFAULT_Mode = SpellCheckingMode.DialogOnValidatingAndAsYouType;
		private const bool DEFAULT_ShowDialogsModal = true;
		internal const UnderlineErrorsStyle DEFAULT_UnderlineSpellingErrorStyleResolved = UnderlineErrorsStyle.Squiggle;
		private const int DEFAULT_UnderlineYOffset = 0;
        private const string DEFAULT_UserDictionary = null;

		/// <summary>
		/// Holds the last assigned dictionary path; the engine's DictFile is rebuilt from it in the
		/// Dictionary setter, and null or empty clears it.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string dictionary;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private SpellOptions spellOptions;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private UnderlineErrorsStyle underlineSpellingErrorStyle;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private string userDictionary;
		/// <summary>
		/// Words skipped for every target; created on first use by IgnoredWords and consulted after
		/// the engine reports each bad word.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private IgnoredWordsCollection ignoredWords;
		/// <summary>
		/// Treated as bit flags: AsYouType and DialogOnValidating are each tested with a bitwise
		/// AND, so a combined value turns on both behaviours.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private SpellCheckingMode mode = DEFAULT_Mode;
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private bool showDialogsModal = DEFAULT_ShowDialogsModal;
		/// <summary>
		/// Color.Empty means "not set", which lets UnderlineSpellingErrorColorResolved fall through
		/// to the application style or to red.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)] private Color underlineSpellingErrorColor = Color.Empty;

		/// <summary>
		/// Static, so it is shared by every UltraSpellChecker: it maps a Control to the single
		/// checker instance that currently has enabled settings for it.
		/// </summary>
		private static Hashtable enabledControls = new Hashtable();

		private SpellChecker spellChecker;
		private UltraLicense license;
		private SpellCheckerEventManager eventManager;
		/// <summary>
		/// Maps each extended Control to the SpellCheckerSettings this instance holds for it,
		/// whether enabled or not.
		/// </summary>
		private Hashtable spellCheckedControls = new Hashtable();
		/// <summary>
		/// Maps the underlying target (see GetUnderlyingSpellCheckTarget) to its ISpellCheckTarget
		/// adapter; a key is present here exactly when it is also present in asYouTypeManagers.
		/// </summary>
		private Hashtable targets = new Hashtable();
		/// <summary>
		/// Same keys as targets; each value is the AsYouTypeManager that draws and tracks
		/// underlined errors for that target.
		/// </summary>
		private Hashtable asYouTypeManagers = new Hashtable();
		private ContainerControl containingControl;
		/// <summary>
		/// Underlying targets that ShowSpellCheck registered only for the duration of a modeless
		/// dialog; they are unregistered when that dialog closes or when no errors are found.
		/// </summary>
		private List<object> targetsToRemoveOnSpellCheckClose = new List<object>();
		/// <summary>
		/// At most one open modeless dialog per adapter, so a second ShowSpellCheck on the same
		/// target activates the existing dialog instead of opening another.
		/// </summary>
		private Dictionary<ISpellCheckTarget, SpellCheckDialogBase> modelessDialogs = new Dictionary<ISpellCheckTarget, SpellCheckDialogBase>();
		/// <summary>
		/// Cached delegate so that subscribing and unsubscribing SubObjectPropChanged use the same
		/// instance.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;

		/// <summary>
		/// Set between BeginInit and EndInit by the ISupportInitialize calls.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		internal bool initializing;

		/// <summary>
		/// Set as soon as Dispose starts, before any managers or targets are released.
		/// </summary>
		internal bool isDisposing;

		#endregion Private Members

		#region Constructor
		
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraSpellChecker"/> class.
		/// </summary>
		public UltraSpellChecker()
		{
			// A missing license file is swallowed, leaving license null, which
			// IUltraLicensedComponent.License then returns.
			try {
				license = LicenseManager.Validate(typeof(Infragistics.Win.UltraWinSpellChecker.UltraSpellChecker), this) as UltraLicense;
			} catch (System.IO.FileNotFoundException) {}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraSpellChecker"/> class.
		/// </summary>
		/// <param name="container"></param>
		public UltraSpellChecker(IContainer container) : this()
		{
			// Adding to the container ties this component's disposal to the container's, as with
			// other designer-created components.
			if (container != null)
				container.Add(this);
		}

		#endregion Constructor

		#region Private Properties

		private SpellChecker SpellChecker
		{
			get 
			{
				// The engine is created on first access, and every setter or method that touches
				// SpellChecker may trigger that creation.
				if (this.spellChecker == null)
				{
					this.spellChecker = (SpellChecker)this.CreateSpellCheckerEngine();
					// ApplySpellOptions reads this property again, but the field is already
					// assigned at this point, so the getter returns it instead of recursing.
					this.ApplySpellOptions();
				}
				return this.spellChecker;
			} 
		}

		#endregion Private Properties

		#region Internal Properties

        internal IDesignerHost DesignerHost
        {
            get
            {
                // Returns null when the component is not sited or the site offers no designer
                // host, so callers must tolerate null.
                return this.GetService(typeof(IDesignerHost)) as IDesignerHost;
            }
        }

        internal bool IsInDesignMode
        {
            get { return base.DesignMode; }
        }

        internal AdvancedTextBoundary TextBoundary
        {
            // Reading this forces creation of the engine if it does not exist yet.
            get { return this.SpellChecker.TextBoundary; }
        }

		#endregion Internal Properties

		#region Public Properties

		#region EventManager

        ///<summary>
        ///Returns an object that is used to globally enable or disable events for this control.</summary>
        ///<remarks>Events added to the <see cref="SpellCheckerEventManager"/> may be disabled or enabled using this object.  Events (including those added to the <see cref="SpellCheckerEventManager"/>) may also be disabled or enabled by calling <see cref="UltraControlEventManagerBase.SetEnabled"/>.</remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SpellCheckerEventManager EventManager
		{
			get
			{
				// Created on first use; FireEvent consults it to decide whether an event may be
				// raised.
				if (this.eventManager == null)
				{
					this.eventManager = new SpellCheckerEventManager(this);
				}
				return this.eventManager;
			} 
		}
		#endregion //EventManager

        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public ContainerControl ContainingControl
		{
			get { return this.containingControl; }
			// Set by the Site setter at design time and serialized by the designer when non-null.
			set
			{
				if (value != this.containingControl)
					this.containingControl = value;
			}
		}
		
		/// <summary>
		/// Returns whether the component should be serialized. 
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeContainingControl()
		{
			return this.containingControl != null;
		}

        /// <summary>
        /// Gets or sets the dictionary.
        /// </summary>
        /// <remarks>
        /// <p class="body">Setting the <b>Dictionary</b> property to a null or empty string clears the dictionary file used by the spell checker.</p>
        /// </remarks>
        [
        DefaultValue(DEFAULT_Dictionary),
        Editor("Infragistics.Win.UltraWinSpellChecker.Design.DictionaryEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
        LocalizedDescription("LD_UltraSpellChecker_P_Dictionary"),
        LocalizedCategory("LC_Behavior")
        ]
		public string Dictionary
		{
			get { return this.dictionary; }
			set
			{
                // Setting the same string again does nothing, so no recheck or property change
                // notification occurs.
                if (this.dictionary != value)
                {
                    this.dictionary = value;

                    // A null or empty value removes the dictionary file from the engine; any other
                    // value is wrapped in a new DictFile built from the path.
                    if (string.IsNullOrEmpty(this.dictionary))
                    {
                        this.SpellChecker.DictFile = null;
                    }
                    else
                    {
                        this.SpellChecker.DictFile = new DictFile(this.dictionary);
                    }

                    // Only managers are rechecked, and only when AsYouType is part of Mode; open
                    // dialogs are not updated here.
                    this.RecheckAllControls();

                    this.NotifyPropChange(PropertyIds.Dictionary);
                }
			}
		}

        /// <summary>
        /// Gets or sets the mode used to spellcheck text.
        /// </summary>
        /// <remarks>
        /// <para class="body">In <b>AsYouType</b> mode, spelling errors are underlined as text is entered.</para>
        /// <para class="body">In <b>DialogOnValidating</b> mode, the spell check dialog is shown when the spell checked control is validated or loses focus.</para>
        /// <para class="body"><b>DialogOnValidatingAndAsYouType</b> combines both modes and is the default setting.</para>
        /// </remarks>
        /// <seealso cref="ShowSpellCheck(object)"/>
        [
        DefaultValue(DEFAULT_Mode),
        LocalizedDescription("LD_UltraSpellChecker_P_Mode"),
        LocalizedCategory("LC_Behavior"),
        ]
        public SpellCheckingMode Mode
		{
			get { return this.mode; }
			set
			{
				// Reapplies the mode to every registered target, which toggles each manager and
				// hooks or unhooks validation events.
				if (this.mode != value)
				{
					this.mode = value;
					this.ApplyCurrentMode();
					this.NotifyPropChange(PropertyIds.Mode);
				}
			} 
		}

        /// <summary>
        /// Gets or sets a value indicating whether the spelling dialog boxes are shown modally.
        /// </summary>
        /// <remarks>
        /// <para class="body">Use the <b>ShowDialogsModal</b> property to set whether a spelling dialog box is shown modally or modelessly when a control is validated. A dialog box is modal by default.</para>
        /// </remarks>
        /// <seealso cref="ShowSpellCheck(object)"/>
        /// <seealso cref="ShowSpellCheckDialog(object)"/>
        [
        DefaultValue(DEFAULT_ShowDialogsModal),
        LocalizedDescription("LD_UltraSpellChecker_P_ShowDialogsModal"),
        LocalizedCategory("LC_Behavior"),
        ]
        public bool ShowDialogsModal
		{
            get { return this.showDialogsModal; }
			set
			{
                // Read when a control validates or is left, so a change takes effect at the next
                // validation rather than for dialogs already open.
                if (this.showDialogsModal != value)
				{
                    this.showDialogsModal = value;
					this.NotifyPropChange(PropertyIds.ShowDialogsModal);
				}
			}
		}
		
		/// <summary>
		/// Override the site setter so you can persist the containing control when serialized
		/// </summary>
		public override System.ComponentModel.ISite Site
		{
			get
			{
				return base.Site;
			}
			set 
			{
				base.Site = value;
				// Only in design mode is the containing control looked up from the designer host;
				// at run time the serialized value is kept.
				if ( value != null && value.DesignMode == true ) 
				{
					containingControl = GetContainingControl ( );
				}
			}
		}

		/// <summary>
		/// Gets a set of properties that determines spelling options.
		/// </summary>
		[
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        LocalizedDescription("LD_UltraSpellChecker_P_SpellOptions"),
        LocalizedCategory("LC_Behavior"),
        ]
        public SpellOptions SpellOptions
        {
            get
            {
				// Created on first access and subscribed once, so later option changes reach
				// OnSubObjectPropChanged, which pushes them into the engine and rechecks.
				if (this.spellOptions == null)
				{
					this.spellOptions = new SpellOptions();
					this.spellOptions.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
                return this.spellOptions;
            }
        }

        /// <summary>
        /// Returns whether the <see cref="SpellOptions"/> property should be serialized.
        /// </summary>
        /// <returns>A boolean indicating whether serialization is required.</returns>
        /// <seealso cref="SpellOptions"/>
        /// <seealso cref="ResetSpellOptions"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeSpellOptions()
        {
            // Reading SpellOptions here creates the options object if it does not exist yet.
            bool result = this.SpellOptions.ShouldSerialize();
            return result;
        }

        /// <summary>
        /// Resets all properties on the instance back to their default values.
        /// </summary>
        /// <seealso cref="ShouldSerializeSpellOptions"/>
        /// <seealso cref="SpellOptions"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSpellOptions()
        {
            // If the options were never created there is nothing to reset, so the object is not
            // created just to reset it.
            if (this.spellOptions != null)
                this.spellOptions.Reset();
        }

        /// <summary>
        /// Gets or sets the color used to underline invalid text.
        /// </summary>
        [
        LocalizedDescription("LD_UltraSpellChecker_P_UnderlineSpellingErrorColor"),
        LocalizedCategory("LC_Behavior")
        ]
        public Color UnderlineSpellingErrorColor
        {
            get { return this.underlineSpellingErrorColor; }
            set
            {
                if (this.underlineSpellingErrorColor != value)
                {
					// Cached style values are discarded before the new value is stored so that the
					// resolved color is recomputed on next read.
					StyleUtils.DirtyCachedPropertyVals(this);

                    this.underlineSpellingErrorColor = value;
                    this.NotifyPropChange(PropertyIds.UnderlineSpellingErrorColor);
                }
            }
        }

        /// <summary>
        /// Returns whether the <see cref="UnderlineSpellingErrorColor"/> property should be serialized.
        /// </summary>
        /// <returns>A boolean indicating whether serialization is required.</returns>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
        /// <seealso cref="ResetUnderlineSpellingErrorColor"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeUnderlineSpellingErrorColor()
        {
            return this.underlineSpellingErrorColor != Color.Empty;
        }

        /// <summary>
        /// Resets <see cref="UnderlineSpellingErrorColor"/> to its default value.
        /// </summary>
        /// <seealso cref="ShouldSerializeUnderlineSpellingErrorColor"/>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetUnderlineSpellingErrorColor()
        {
            // Goes through the property setter so the style cache is dirtied and a change
            // notification is raised.
            if (this.underlineSpellingErrorColor != Color.Empty)
                this.UnderlineSpellingErrorColor = Color.Empty;
        }

        /// <summary>
        /// Gets the effective color used to underline spelling errors.
        /// </summary>
        /// <remarks>
        /// <p class="body">The resolved color takes the application style and the <see cref="UnderlineSpellingErrorColor"/> property into account, and defaults to red.</p>
        /// </remarks>
        /// <value>The current color.</value>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
        /// <seealso cref="UnderlineSpellingErrorStyle"/>
        /// <seealso cref="UnderlineSpellingErrorStyleResolved"/>
        [Browsable(false)]
        public Color UnderlineSpellingErrorColorResolved
        {
            get
            {
				// The resolution order decides whether the application style is checked before the
				// control's own value, after it, or both.
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);

				Color colorStyle = Color.Empty;
				// The style value is looked up once and reused for both the "before" and "after"
				// checks.
				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
				{
					colorStyle = (Color)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.UnderlineSpellingErrorColor, Color.Empty, Color.Empty, Color.Empty);
					// A style applied before the control wins whenever it gives a non-empty color,
					// even if UnderlineSpellingErrorColor is set.
					if (resInfo.UseStyleBefore && colorStyle != Color.Empty)
						return colorStyle;
				}

				// The control's own color is used only when the resolution order allows control
				// info and the property is not Color.Empty.
				if (resInfo.UseControlInfo && this.UnderlineSpellingErrorColor != Color.Empty)
					return this.UnderlineSpellingErrorColor;

				// A style applied after the control is used only when the control supplied
				// nothing; for example, with no style and no property value the result is red.
				if (resInfo.UseStyleAfter && colorStyle != Color.Empty)
					return colorStyle;

				return DEFAULT_UnderlineSpellingErrorColorResolved;
            }
        }

        /// <summary>
        /// Gets or sets the way invalid text displayed in the SpellChecker control can be underlined.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the <b>UnderlineSpellingErrorStyle</b> property to specify the style of the line drawn under misspelled words.</p>
        /// </remarks>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
		[
        DefaultValue(UnderlineErrorsStyle.Default),
        LocalizedDescription("LD_UltraSpellChecker_P_UnderlineSpellingErrorStyle"),
        LocalizedCategory("LC_Behavior")
        ]
        public UnderlineErrorsStyle UnderlineSpellingErrorStyle
        {
            get { return this.underlineSpellingErrorStyle; }
            set
            {
                if (this.underlineSpellingErrorStyle != value)
                {
					// Cached style values are discarded before storing so
					// UnderlineSpellingErrorStyleResolved recomputes.
					StyleUtils.DirtyCachedPropertyVals(this);

                    this.underlineSpellingErrorStyle = value;
                    this.NotifyPropChange(PropertyIds.UnderlineSpellingErrorStyle);
                }
            }
        }

        /// <summary>
        /// Gets the effective style used to underline spelling errors.
        /// </summary>
        /// <remarks>
        /// <p class="body">The resolved style takes the application style and the <see cref="UnderlineSpellingErrorStyle"/> property into account, and defaults to a squiggle.</p>
        /// </remarks>
        /// <value>The current style.</value>
        /// <seealso cref="UnderlineSpellingErrorColor"/>
        /// <seealso cref="UnderlineSpellingErrorColorResolved"/>
        /// <seealso cref="UnderlineSpellingErrorStyle"/>
        [Browsable(false)]
        public UnderlineErrorsStyle UnderlineSpellingErrorStyleResolved
        {
            get
            {
				// Follows the same order as the resolved color: style before, then the property if
				// not Default, then style after, then Squiggle.
				ResolutionOrderInfo resInfo = StyleUtils.GetResolutionOrder(this);

				UnderlineErrorsStyle style = UnderlineErrorsStyle.Default;
				if (resInfo.UseStyleBefore || resInfo.UseStyleAfter)
				{
					style = (UnderlineErrorsStyle)StyleUtils.GetCachedPropertyVal(this, StyleUtils.CustomProperty.UnderlineSpellingErrorStyle, UnderlineErrorsStyle.Default, UnderlineErrorsStyle.Default, UnderlineErrorsStyle.Default);
					if (resInfo.UseStyleBefore && style != UnderlineErrorsStyle.Default)
						return style;
				}

				if (resInfo.UseControlInfo && this.UnderlineSpellingErrorStyle != UnderlineErrorsStyle.Default)
					return this.UnderlineSpellingErrorStyle;

				if (resInfo.UseStyleAfter && style != UnderlineErrorsStyle.Default)
					return style;

                return DEFAULT_UnderlineSpellingErrorStyleResolved;
            }
        }


        /// <summary>
        /// Gets or sets the custom user dictionary against which to test spellings.
        /// </summary>
        /// <seealso cref="AddWordToUserDictionary"/>
        [
        DefaultValue(DEFAULT_UserDictionary),
        Editor("Infragistics.Win.UltraWinSpellChecker.Design.UserDictionaryEditor, Fensarix.Win.v13.1.Design, Version=13.1.20131.1001, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor)),
		LocalizedDescription("LD_UltraSpellChecker_P_UserDictionary"),
		LocalizedCategory("LC_Behavior")
        ]
        public string UserDictionary
        {
            get { return this.userDictionary; }
            set
            {
                // The engine is given the new user dictionary before the change notification, and
                // managers are rechecked last.
                if (this.userDictionary != value)
                {
                    this.userDictionary = value;
                    this.SpellChecker.SetUserDictionary(this.userDictionary);
                  
                    this.NotifyPropChange(PropertyIds.UserDictionary);

                    this.RecheckAllControls();
                }
            }
        }

		#endregion Public Properties

		#region Internal Properties

        protected internal IgnoredWordsCollection IgnoredWords
        {
            get
            {
                // Created on first access; Contains is called on it for every bad word in
                // CheckTextSubString.
                if (this.ignoredWords == null)
                    this.ignoredWords = new IgnoredWordsCollection();
                return this.ignoredWords;
            }
        }

		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
				// Reusing one delegate makes the subscription in SpellOptions removable with the
				// same instance.
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = this.OnSubObjectPropChanged;

				return this.subObjectPropChangeHandler;
            }
        }

		#endregion Internal Properties

		#region Private Methods

		#region ApplyCurrentMode

		private void ApplyCurrentMode()
		{
			// The same mode is applied to all controls.
			foreach (object spellCheckTarget in this.targets.Keys)
				this.ApplyCurrentModeForTarget(spellCheckTarget);
		}

		private void ApplyCurrentModeForTarget(object spellCheckTarget)
		{
            this.ApplyModeForTarget(spellCheckTarget, this.mode);
		}

        /// <summary>
        /// Turns on as-you-type underlining and the validation hooks for one target according to
        /// the given flags; RemoveSpellCheckTargetImplementation passes None to switch both off.
        /// </summary>
        private void ApplyModeForTarget(object spellCheckTarget, SpellCheckingMode spellCheckingMode)
        {
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            // The target must already be registered by ResolveSpellCheckTargetImplementation,
            // because the manager is read from the table and used without a null check.
            AsYouTypeManager asYouTypeManager = 
                (AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];

            // As-you-type is toggled per manager but the manager stays registered, so switching
            // the flag back on reuses it.
            asYouTypeManager.Enabled = (spellCheckingMode & SpellCheckingMode.AsYouType) != 0;

            EmbeddableEditorBase embeddableEditor = underlyingSpellCheckTarget as EmbeddableEditorBase;

            // Validation hooks are applied to plain controls and to editors whose element keeps
            // them always in edit mode; other editors get their dialog from OnExitEditMode
            // instead.
            if (embeddableEditor == null ||
                (embeddableEditor.ElementBeingEdited != null &&
                embeddableEditor.ElementBeingEdited.IsEditorAlwaysInEditMode))
            {
                ISpellCheckTarget ispellCheckTarget = this.ResolveSpellCheckTargetImplementation(spellCheckTarget);

                if ((spellCheckingMode & SpellCheckingMode.DialogOnValidating) != 0)
                {
                    // Unhooking before hooking keeps a handler from being attached twice when the
                    // mode is applied more than once.
                    this.UnhookValidatingEvent(ispellCheckTarget.Control);
                    this.HookValidatingEvent(ispellCheckTarget.Control);
                }
                else
                {
                    this.UnhookValidatingEvent(ispellCheckTarget.Control);
                }
            }
        }

		#endregion //ApplyCurrentMode

		#region ApplySpellOptions

		/// <summary>
		/// Copies every option from SpellOptions into the engine; it runs when the engine is first
		/// created and again after any option changes.
		/// </summary>
		private void ApplySpellOptions()
		{
            this.SpellChecker.SetAllowCapitalizedWords(this.SpellOptions.AllowCapitalizedWords);
            this.SpellChecker.AllowCaseInsensitiveSuggestions = this.SpellOptions.AllowCaseInsensitiveSuggestions;
            this.SpellChecker.AllowMixedCase = this.SpellOptions.AllowMixedCase;
            this.SpellChecker.AllowWordsWithDigits = this.SpellOptions.AllowWordsWithDigits;
            this.SpellChecker.AllowXML = this.SpellOptions.AllowXml;
            this.SpellChecker.CheckCompoundWords = this.SpellOptions.CheckCompoundWords;
            this.SpellChecker.CheckHyphenatedText = this.SpellOptions.CheckHyphenatedText;
            this.SpellChecker.SetConsiderationRange(this.SpellOptions.ConsiderationRange);
            this.SpellChecker.SetIncludeUserDictionaryInSuggestions(this.SpellOptions.IncludeUserDictionaryInSuggestions);
            this.SpellChecker.LanguageParser = this.SpellOptions.LanguageParser;
            this.SpellChecker.SetSeparateHyphenWords(this.SpellOptions.SeparateHyphenWords);
            this.SpellChecker.SplitWordThreshold = this.SpellOptions.SplitWordThreshold;
            this.SpellChecker.SetSuggestionsMethod(this.SpellOptions.SuggestionMethod);
            this.SpellChecker.SuggestSplitWords = this.SpellOptions.SuggestSplitWords;
        }

		#endregion //ApplySpellOptions

		#region CheckTextSubString

		/// <summary>
		/// Checks the span text[startIndex, startIndex + length) and returns errors whose positions
		/// refer to the full text, not to the span.
		/// </summary>
		private ErrorCollection CheckTextSubString(string text, int startIndex, int length, object spellCheckTarget)
		{
			SpellCheckingEventArgs e = new SpellCheckingEventArgs(text, startIndex, length,  spellCheckTarget);
			this.OnSpellChecking(e);

			// A SpellChecking handler that cancels gets an empty collection, and SpellChecked is
			// not raised.
			if (e.Cancel)
				return new ErrorCollection();

			string textToCheck = text;

			// A span that reaches the end is clipped: with a 10-character text, start 6 and length
			// 5, 6 + 5 >= 10, so Substring(6) takes the last 4 characters.
			if (startIndex != 0 || length != text.Length)
			{
				if (startIndex + length >= text.Length)
					textToCheck = text.Substring(startIndex);
				else
					textToCheck = text.Substring(startIndex, length);
			}
			
			// The engine instance is shared by all targets of this component, so the check itself
			// runs under a lock on it.
			lock (this.SpellChecker)
			{ 
				this.SpellChecker.Check(textToCheck);
			}
			
			ErrorCollection errors = new ErrorCollection();

			BadWord badWord;
			// The engine is drained of bad words one at a time until it returns null.
			while ((badWord = this.SpellChecker.NextBadWord()) != null)
			{
				// Ignored words are filtered here; each position is shifted by startIndex, so a
				// bad word at 2 in a span starting at 6 is reported at 8.
				if (!this.IgnoredWords.Contains(badWord.Word))
					errors.Add(new Error(badWord.Word, badWord.StartPosition + startIndex, this, ErrorType.Spelling));
			}

			// SpellChecked receives the original text and range together with the filtered errors.
			this.OnSpellChecked(new SpellCheckedEventArgs(text, startIndex, length, errors, spellCheckTarget));

			return errors;
		}

		#endregion //CheckTextSubString

        #region CreateTextBoxSpellCheckTarget

        /// <summary>
        /// In the designer the limited wrappers are always used; at run time the full wrappers are
        /// tried first and the limited ones are used if a SecurityException is raised.
        /// </summary>
        private ISpellCheckTarget CreateTextBoxSpellCheckTarget(TextBoxBase textBox)
        {
            if (this.IsInDesignMode)
                return CreateSafeTextBoxSpellCheckTargetHelper(textBox);
                
            try 
            {
                return CreateTextBoxSpellCheckTargetHelper(textBox);
            }
            catch (System.Security.SecurityException)
            {
                return CreateSafeTextBoxSpellCheckTargetHelper(textBox);
            }
        }

        /// <summary>
        /// Rich text boxes are tested before plain text boxes; any other TextBoxBase type throws
        /// InvalidOperationException.
        /// </summary>
        private static ISpellCheckTarget CreateSafeTextBoxSpellCheckTargetHelper(TextBoxBase textBox)
        {
            RichTextBox richTextBox = textBox as RichTextBox;
            if (richTextBox != null)
                return new SafeRichTextBoxWrapper(richTextBox);

            TextBox tb = textBox as TextBox;
            if (tb != null)
                return new SafeTextBoxWrapper(tb);

            throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_3"));
        }

        /// <summary>
        /// Builds a wrapper and assigns the control to it; the same rich-text-first order applies,
        /// and unsupported TextBoxBase types throw.
        /// </summary>
        private static ISpellCheckTarget CreateTextBoxSpellCheckTargetHelper(TextBoxBase textBox )
        {
            RichTextBox richTextBox = textBox as RichTextBox;
            RichTextBoxWrapper rtbw;
            if (richTextBox != null)
            {
                rtbw = new RichTextBoxWrapper();
                rtbw.AssignRichTextBox(richTextBox);
                return rtbw;
            }

            TextBox tb = textBox as TextBox;
            TextBoxWrapper tbw;
            if (tb != null)
            {
                tbw = new TextBoxWrapper();
                tbw.AssignTextBox(tb);
                return tbw;
            }

            throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_3"));
        }

        #endregion //CreateTextBoxSpellCheckTarget

		#region GetContainingControl 

		/// <summary>
		/// Takes the first component of the designer host's container if it is a ContainerControl,
		/// and returns null when there is no host, no container, no components or the first one is
		/// of another type.
		/// </summary>
		private ContainerControl GetContainingControl ( )
		{
            IDesignerHost host = this.DesignerHost;

            if (host != null && host.Container != null && host.Container.Components.Count > 0)
                return host.Container.Components[0] as ContainerControl;

			return null;
		}

		#endregion //GetContainingControl

		#region GetUnderlyingSpellCheckTarget

		/// <summary>
		/// Maps different objects that edit the same text onto one key, so a control and its editor
		/// share one entry in targets and asYouTypeManagers.
		/// </summary>
		private object GetUnderlyingSpellCheckTarget(object spellCheckTarget)
		{

			EmbeddableTextBox embeddableTextBoxWrapper = spellCheckTarget as EmbeddableTextBox;
			EmbeddableUIElementBase elem;
			EmbeddableEditorBase ed;
			if (embeddableTextBoxWrapper != null)
			{
				// An embedded text box resolves to the editor of its owning element; without an
				// element or editor it is its own key.
				elem = ((IEmbeddedControl)embeddableTextBoxWrapper).OwningElement as EmbeddableUIElementBase;
				if (elem != null)
				{
					ed = elem.Editor;
					if (ed != null)
						return ed;
				}
				return spellCheckTarget;
			}

			TextEditorControlBase textEditorControlBase = spellCheckTarget as TextEditorControlBase;
			if (textEditorControlBase != null)
			{
				// Editor controls not in edit mode are focused first, so calling this can move
				// keyboard focus as a side effect.
				if (!textEditorControlBase.IsInEditMode)
					textEditorControlBase.Focus();
					
				return textEditorControlBase.Editor;
			}

			UltraFormattedTextEditor formattedTextBase = spellCheckTarget as UltraFormattedTextEditor;
			if (formattedTextBase != null)
			{
				if(!formattedTextBase.IsInEditMode)
					formattedTextBase.Focus();
					
				return formattedTextBase.EditInfo.Editor;
			}

			// Anything else, such as a plain TextBox, is its own key.
			return spellCheckTarget;
		}

		#endregion //GetUnderlyingSpellCheckTarget

        /// <summary>
        /// Throws ArgumentException for null or empty text, and for any character other than
        /// letters, digits, hyphen or apostrophe after trimming.
        /// </summary>
        internal static void EnsureTextIsSingleWord(string text, string argumentName)
        {
            if (text == null || text.Length == 0)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_1"), argumentName);

            // Only outer whitespace is removed, so "  don't " passes while "two words" fails on
            // the inner space.
            string trimmedWord = text.Trim();
            for (int i = 0; i < trimmedWord.Length; i++)
            {
                char c = trimmedWord[i];
                if (!char.IsLetterOrDigit(c) && c != '-' && c != '\'')
                    throw new ArgumentException(SR.GetString("LE_ArgumentException_2"), argumentName);
            }
        }

		#region HookValidatingEvent

        /// <summary>
        /// Hooks Validating when the control causes validation and Leave otherwise, and always
        /// watches CausesValidationChanged so it can switch between the two.
        /// </summary>
        private void HookValidatingEvent(Control control)
		{
            control.CausesValidationChanged += this.spellCheckTarget_CausesValidationChanged;

            if (control.CausesValidation)
                control.Validating += this.spellCheckTarget_Validating;
            else
                control.Leave += this.spellCheckTarget_Leave;
		}

		#endregion //HookValidatingEvent

		#region OnSpellCheckTargetValidating

		/// <summary>
		/// Modal mode shows the dialog at once inside the event; modeless mode defers it through
		/// ShowSpellCheckInternal.
		/// </summary>
		private void OnSpellCheckTargetValidating(object sender)
		{
            if ((this.mode & SpellCheckingMode.DialogOnValidating) != 0)
			{
				if (this.showDialogsModal)
					this.ShowSpellCheckDialog(sender);
				else
                    this.ShowSpellCheckInternal(sender);
			}
		}

		#endregion //OnSpellCheckTargetValidating

		#region RecheckAllControls

		/// <summary>
		/// Has an effect only when AsYouType is part of Mode; every manager rescans all of its
		/// text.
		/// </summary>
		private void RecheckAllControls()
		{
			if((this.mode & SpellCheckingMode.AsYouType) != 0)
			{
				foreach (AsYouTypeManager asYouTypeManager in this.asYouTypeManagers.Values)
					asYouTypeManager.RecheckAllText();
			}
		}

		#endregion //RecheckAllControls

        #region RemoveAllUnderlinedErrorsForWord

        /// <summary>
        /// Clears underlines for a word that has just become acceptable without a full recheck;
        /// nothing happens unless AsYouType is part of Mode.
        /// </summary>
        private void RemoveAllUnderlinedErrorsForWord(string word)
        {
            if ((this.mode & SpellCheckingMode.AsYouType) != 0)
            {
                foreach (AsYouTypeManager asYouTypeManager in this.asYouTypeManagers.Values)
                {
                    asYouTypeManager.BeginUpdate();
                    // The loop walks over a snapshot because items are removed from the live
                    // collection inside it.
                    foreach (UnderlinedError underlinedError in new ArrayList(asYouTypeManager.UnderlinedErrors))
                    {
                        // The comparison is ordinal and case-sensitive, so adding "teh" leaves an
                        // underlined "Teh" in place.
                        if (underlinedError.Error.CheckedWord == word)
                            asYouTypeManager.UnderlinedErrors.Remove(underlinedError);
                    }
                    asYouTypeManager.EndUpdate();
                }
            }
        }

        #endregion //RemoveAllUnderlinedErrorsForWord

        #region RemoveSpellCheckTargetImplementation

        /// <summary>
        /// Unregisters a target: detaches the Disposed handler, switches off as-you-type and
        /// validation hooks, then drops both table entries; an unregistered target is ignored.
        /// </summary>
        private void RemoveSpellCheckTargetImplementation(object spellCheckTarget)
        {
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            if (this.targets.ContainsKey(underlyingSpellCheckTarget))
            {
                ISpellCheckTarget ispellCheckTarget =
                    (ISpellCheckTarget)this.targets[underlyingSpellCheckTarget];

                // Mode None is applied before the targets entry is removed, because
                // ApplyModeForTarget still needs the manager from the table.
                ispellCheckTarget.Control.Disposed -= this.control_Disposed;
                this.ApplyModeForTarget(spellCheckTarget, SpellCheckingMode.None);
                this.targets.Remove(underlyingSpellCheckTarget);

                if (this.asYouTypeManagers.ContainsKey(underlyingSpellCheckTarget))
                {
                    AsYouTypeManager asYouTypeManager =
                        (AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];

                    // Only managers marked as created internally are disposed; others are removed
                    // from the table but left alive.
                    if (asYouTypeManager.CreatedInternally)
                        asYouTypeManager.Dispose();

                    this.asYouTypeManagers.Remove(underlyingSpellCheckTarget);
                }
            }
        }

        #endregion RemoveSpellCheckTargetImplementation

        #region ShowSpellCheckAsynch

        // used in ShowSpellCheckInternal
        #region ShowSpellCheckAsynch

        private delegate void ShowSpellCheckAsynchInvoker(object sender, ISpellCheckTarget spellCheckTargetImplementation);

        /// <summary>
        /// Runs from the message queue after BeginInvoke, by which time the control may have been
        /// disposed, so that is checked first.
        /// </summary>
        private void ShowSpellCheckAsynch(object sender, ISpellCheckTarget spellCheckTargetImplementation)
        {
            if (spellCheckTargetImplementation.Control.IsDisposed)
                return;

            this.ShowSpellCheck(sender);
        }

        #endregion //ShowSpellCheckAsynch

        #endregion //ShowSpellCheckAsynch

        #region ShowSpellCheckInternal

        /// <summary>
        /// Defers the modeless dialog until the current Validating or Leave event has finished;
        /// BeginInvoke needs a window handle, so nothing is queued when the handle does not exist
        /// yet or the control is disposed.
        /// </summary>
        private void ShowSpellCheckInternal(object sender)
        {
            ISpellCheckTarget spellCheckTarget = this.ResolveSpellCheckTargetImplementation(sender);

            if ((spellCheckTarget.Control.IsHandleCreated) && (false == spellCheckTarget.Control.IsDisposed))
            {
                spellCheckTarget.Control.BeginInvoke(new ShowSpellCheckAsynchInvoker(this.ShowSpellCheckAsynch), new object[] { sender, spellCheckTarget });
            }
        }

        #endregion //ShowSpellCheckInternal

		#region UnhookValidatingEvent

        /// <summary>
        /// Mirrors HookValidatingEvent and must run while CausesValidation still has the value it
        /// had when hooking, otherwise the wrong event is unhooked.
        /// </summary>
        private void UnhookValidatingEvent(Control control)
        {
            control.CausesValidationChanged -= this.spellCheckTarget_CausesValidationChanged;

            if (control.CausesValidation)
                control.Validating -= this.spellCheckTarget_Validating;
            else
                control.Leave -= this.spellCheckTarget_Leave;
        }

		#endregion //UnhookValidatingEvent

		#endregion Private Methods

		#region Internal/Protected Methods
        
		#region CreateSpellCheckDialog

		/// <summary>
		/// Creates a SpellCheckForm
		/// </summary>
		/// <param name="spellCheckTarget"></param>
		/// <returns>A SpellCheckForm.</returns>
		protected internal virtual SpellCheckDialogBase CreateSpellCheckDialog(object spellCheckTarget)
		{
			// Creates the default dialog; overrides can return another SpellCheckDialogBase, and
			// it picks up the component's app-styling settings.
			SpellCheckForm dlog = new SpellCheckForm(this, spellCheckTarget);

            dlog.UseAppStyling = this.ComponentRole.Enabled;
            dlog.StyleSetName = this.ComponentRole.StyleSetName;

			return dlog;
		}

		#endregion //CreateSpellCheckDialog

		#region CreateSpellCheckerEngine

		/// <summary>
		/// Called once by the lazy SpellChecker getter, which casts the result to SpellChecker.
		/// </summary>
		internal ICheckerEngine CreateSpellCheckerEngine()
		{
			return new SpellChecker();
		}

		#endregion //CreateSpellCheckerEngine

		#region CreateSpellCheckTargetImplementation

		/// <summary>
		/// Creates an ISpellCheckTarget
		/// </summary>
		/// <param name="spellCheckTarget"></param>
		/// <returns></returns>
		protected virtual ISpellCheckTarget CreateSpellCheckTargetImplementation(object spellCheckTarget)
		{
			// Tried in order: an object that already is an adapter, a provider of a text box, a
			// text box, an embeddable editor, and finally the object's underlying target.
			ISpellCheckTarget iSpellCheckTarget = spellCheckTarget as ISpellCheckTarget;
			if (iSpellCheckTarget != null)
				return iSpellCheckTarget;

			IProvideTextBox spellCheckTargetWithTextBox = spellCheckTarget as IProvideTextBox;
			if (spellCheckTargetWithTextBox != null)
                return this.CreateTextBoxSpellCheckTarget(spellCheckTargetWithTextBox.TextBox);

			TextBoxBase textBox = spellCheckTarget as TextBoxBase;
			if (textBox != null)
				return this.CreateTextBoxSpellCheckTarget(textBox);

			EmbeddableEditorBase embeddableEditor = spellCheckTarget as EmbeddableEditorBase;

			if (embeddableEditor != null)
			{
				// Editors must support spell checking and be in edit mode; either failure throws
				// InvalidOperationException.
				if (!embeddableEditor.SupportsSpellChecking)
					throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_4"));

				if (!embeddableEditor.IsInEditMode)
					throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_5"));

				// The editor hands out its own target, which goes through these same rules again.
				return this.CreateSpellCheckTargetImplementation(embeddableEditor.GetSpellCheckTarget());
			}

			// A wrapper or editor control recurses with its underlying editor; when nothing maps
			// further, ArgumentException is thrown rather than recursing forever.
			object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
			
			if (!object.ReferenceEquals(spellCheckTarget, underlyingSpellCheckTarget))
				return this.CreateSpellCheckTargetImplementation(underlyingSpellCheckTarget);

			throw new ArgumentException(SR.GetString("LE_ArgumentException_3"), "spellCheckTarget");
		}

		#endregion //CreateSpellCheckTargetImplementation

		#region CreateAsYouTypeManager
		/// <summary>
		/// Overrides may supply their own manager; RemoveSpellCheckTargetImplementation and Dispose
		/// dispose only managers whose CreatedInternally is true.
		/// </summary>
		protected internal virtual AsYouTypeManager CreateAsYouTypeManager(object spellCheckTarget)
		{
			return new AsYouTypeManager(this, spellCheckTarget, true);
		}
		#endregion //CreateAsYouTypeManager

		#region OnBeginInit

		protected virtual void OnBeginInit()
		{
			this.initializing = true;
		}

		#endregion //OnBeginInit

		#region OnEnd

		protected virtual void OnEndInit()
		{
			this.initializing = false;
		}

		#endregion //OnEnd

        #region OnEnterEditMode

        /// <summary>
        /// Called when an editor begins editing; registering the target here applies the current
        /// mode to it, so its validation hooks are in place.
        /// </summary>
        protected virtual void OnEnterEditMode(EmbeddableEditorBase editor)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");

            // The matching handler removes the registration when editing ends, so editor targets
            // exist only while in edit mode.
            editor.AfterExitEditMode += this.editor_AfterExitEditMode;
            // we need to resolve the target so that we can handle the validating event
            this.ResolveSpellCheckTargetImplementation(editor);
        }

        #endregion //OnEnterEditMode

        #region OnExitEditMode

        /// <summary>
        /// Opens the modal dialog when an editor leaves edit mode normally with changes applied and
        /// DialogOnValidating is part of Mode; forced exits and discarded edits skip it.
        /// </summary>
        protected void OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges)
        {
            if (editor == null)
                throw new ArgumentNullException("editor");

            if (forceExit || !applyChanges || (this.mode & SpellCheckingMode.DialogOnValidating) == 0)
                return;

            this.ShowSpellCheckDialog(editor);
        }

        #endregion //OnExitEditMode

		#region OnNoErrorsFound

		/// <summary>
		/// Raises the <see cref="NoErrorsFound"/> event.
		/// </summary>
		protected virtual void OnNoErrorsFound(NoErrorsFoundEventArgs e)
		{
			// Handlers are stored in the component's Events list under the static keys below; the
			// same lookup pattern is used for every event.
			NoErrorsFoundEventHandler handler = (NoErrorsFoundEventHandler)this.Events[EVENT_NOERRORSFOUND];

			if (handler != null)
				handler(this, e);

		}

		#endregion //OnNoErrorsFound

		#region OnSpellCheckDialogClosed

		protected virtual void OnSpellCheckDialogClosed(SpellCheckDialogClosedEventArgs e)
		{
			SpellCheckDialogClosedEventHandler handler = (SpellCheckDialogClosedEventHandler)this.Events[EVENT_SPELLCHECKDIALOGCLOSED];
            
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellCheckDialogClosed

		#region OnSpellCheckDialogOpening

		protected virtual void OnSpellCheckDialogOpening(SpellCheckDialogOpeningEventArgs e)
		{
            SpellCheckDialogOpeningEventHandler handler = (SpellCheckDialogOpeningEventHandler)this.Events[EVENT_SPELLCHECKDIALOGOPENING];

			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellCheckDialogOpening

		#region OnSpellChecked

		protected virtual void OnSpellChecked(SpellCheckedEventArgs e)
		{
            SpellCheckedEventHandler handler = (SpellCheckedEventHandler)this.Events[EVENT_SPELLCHECKED];
            
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellChecked

		#region OnSpellChecking

		protected virtual void OnSpellChecking(SpellCheckingEventArgs e)
		{
            SpellCheckingEventHandler handler = (SpellCheckingEventHandler)this.Events[EVENT_SPELLCHECKING];

			if (handler != null)
				handler(this, e);
		}

        #endregion // OnSpellChecking

		#region OnSpellError

		protected virtual void OnSpellError(SpellErrorEventArgs e)
		{
            SpellErrorEventHandler handler = (SpellErrorEventHandler)this.Events[EVENT_SPELLERROR];

			if (handler != null)
				handler(this, e);
		}

		#endregion //OnSpellError

		#region OnWordCorrected

		protected virtual void OnWordCorrected(WordCorrectedEventArgs e)
		{
            WordCorrectedEventHandler handler = (WordCorrectedEventHandler)this.Events[EVENT_WORDCORRECTED];
            
			if (handler != null)
				handler(this, e);
		}

		#endregion //OnWordCorrected

		#region OnSubObjectPropChanged

        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChangeInfo) 
		{
			// Only changes that come from SpellOptions reach the engine and trigger a recheck;
			// every change, from any sub-object, is forwarded as a property change.
			if (object.ReferenceEquals(propChangeInfo.Source, this.SpellOptions))
			{
				this.ApplySpellOptions();
				this.RecheckAllControls();
			}

			this.NotifyPropChange(propChangeInfo.PropId, propChangeInfo);
		}

		#endregion //OnSubObjectPropChanged

		#region CheckNewText

		/// <summary>
		/// Checks the newText for errors.
		/// </summary>
		/// <param name="changeInfo">Indicates the portion of the text that has been changed.</param>
		/// <param name="newText">The full text that needs to be spell checked.</param>
		/// <param name="spellCheckTarget">The object on which the text is to be spell checked.</param>
		/// <returns>A <see cref="ErrorCollection"/> of errors found in the text.</returns>
		internal ErrorCollection CheckNewText(string newText, TextChangeInfo changeInfo, object spellCheckTarget)
		{
			// The change range is inclusive: start 3 and end 7 give a length of 7 - 3 + 1 = 5.
			return this.CheckTextSubString(newText, changeInfo.StartChangeIndex, changeInfo.EndChangeIndex - changeInfo.StartChangeIndex + 1, spellCheckTarget);
		}

		#endregion //CheckNewText

		#region DirtyStylableElements
		/// <summary>
		/// Pushes style changes to open modeless dialogs and asks each manager to refresh its
		/// underlines.
		/// </summary>
		internal void DirtyStylableElements()
		{
			foreach(SpellCheckDialogBase dialogBase in this.modelessDialogs.Values)
			{
				dialogBase.Invalidate();
				dialogBase.UseAppStyling = this.ComponentRole.Enabled;
				dialogBase.StyleSetName = this.ComponentRole.StyleSetName;
			}

			foreach(AsYouTypeManager asYouTypeManager in this.asYouTypeManagers.Values)
				asYouTypeManager.Refresh();
		}
		#endregion //DirtyStylableElements

		#region FireEvent

		/// <summary>
		/// Raises an event only if the event manager allows it, and counts it as in progress while
		/// handlers run.
		/// </summary>
		internal void FireEvent(SpellCheckerEventIds id, EventArgs e)
		{
			if (false == this.EventManager.CanFireEvent(id))
				return;

			// The decrement is in finally, so a throwing handler cannot leave the event marked in
			// progress; ids without a case do nothing, and an args object of the wrong type throws
			// InvalidCastException.
			this.EventManager.IncrementInProgress(id);

			try
			{
				switch(id)
				{
					case SpellCheckerEventIds.NoErrorsFound:
						this.OnNoErrorsFound((NoErrorsFoundEventArgs)e);
						break;
					case SpellCheckerEventIds.SpellCheckDialogClosed:
						this.OnSpellCheckDialogClosed((SpellCheckDialogClosedEventArgs)e);
						break;
					case SpellCheckerEventIds.SpellCheckDialogOpening:
						this.OnSpellCheckDialogOpening((SpellCheckDialogOpeningEventArgs)e);
						break;
					case SpellCheckerEventIds.SpellChecked:
						this.OnSpellChecked((SpellCheckedEventArgs)e);
						break;
					case SpellCheckerEventIds.SpellChecking:
						this.OnSpellChecking((SpellCheckingEventArgs)e);
						break;
					case SpellCheckerEventIds.SpellError:
						this.OnSpellError((SpellErrorEventArgs)e);
						break;
					case SpellCheckerEventIds.WordCorrected:
						this.OnWordCorrected((WordCorrectedEventArgs)e);
						break;
				}				
			}
			finally
			{
				this.EventManager.DecrementInProgress(id);
			}
		}

		#endregion //FireEvent

		#region GetErrors

		/// <summary>
		/// Returns null for an unregistered target; otherwise it returns the errors of the target's
		/// whole text.
		/// </summary>
		internal ErrorCollection GetErrors(object spellCheckTarget)
		{
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

			if (!this.targets.ContainsKey(underlyingSpellCheckTarget))
				return null;			

			ISpellCheckTarget ispellCheckTarget = (ISpellCheckTarget)this.targets[underlyingSpellCheckTarget];

			// Without an active manager the full text is checked directly, which raises
			// SpellChecking and SpellChecked.
			if (!this.asYouTypeManagers.ContainsKey(underlyingSpellCheckTarget))
				return this.CheckText(ispellCheckTarget.Text);
			AsYouTypeManager asYouTypeManager = (AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];
			if (!asYouTypeManager.Enabled)
				return this.CheckText(ispellCheckTarget.Text);

			// With an active manager its pending text is checked first so the underlines are
			// current before they are collected.
			asYouTypeManager.SpellCheckNewText(true);
			
			ErrorCollection errors = new ErrorCollection();
			foreach (UnderlinedError underlinedError in asYouTypeManager.UnderlinedErrors)
			{
				// Each underlined error becomes a new Error object in a separate collection, so
				// the caller does not hold the manager's list.
				errors.Add(new Error(underlinedError.Error));
			}

			return errors;

		}

		#endregion //GetErrors

		#region NotifyEnabledChanged

		/// <summary>
		/// Reapplies settings to every control whose entry is this exact settings object, so a
		/// change to Enabled registers or unregisters it.
		/// </summary>
		internal void NotifyEnabledChanged(SpellCheckerSettings settings)
		{
			// A snapshot of the entries is iterated because SetSpellCheckerSettings removes and
			// re-adds entries in spellCheckedControls.
			ArrayList controlsToRemain = new ArrayList(spellCheckedControls);

			foreach (DictionaryEntry entry in controlsToRemain)
				if (object.ReferenceEquals((SpellCheckerSettings)entry.Value, settings))
					this.SetSpellCheckerSettings((Control)entry.Key, settings);
		}

		#endregion //NotifyEnabledChanged

		#region RecheckText

		/// <summary>
		/// Forwards the range to the target's manager, if there is one; unregistered targets are
		/// ignored.
		/// </summary>
		internal void RecheckText(object spellCheckTarget, int startIndex, int endIndex)
		{
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

			if(!this.asYouTypeManagers.ContainsKey(underlyingSpellCheckTarget))
				return;

			AsYouTypeManager asYouTypeManager = 
				(AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];

			asYouTypeManager.RecheckText(startIndex, endIndex);
		}

		#endregion //RecheckText

		#region ResolveSpellCheckTargetImplementation

		internal ISpellCheckTarget ResolveSpellCheckTargetImplementation(object spellCheckTarget)
		{
			return this.ResolveSpellCheckTargetImplementation(spellCheckTarget, true);
		}

		/// <summary>
		/// Returns the cached adapter for the target's key, or creates and registers a new one
		/// together with its manager and a Disposed handler.
		/// </summary>
		internal ISpellCheckTarget ResolveSpellCheckTargetImplementation(object spellCheckTarget, bool applyModeIfCreated)
		{
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            // Lookups use the underlying key, so a control and its editor return the same adapter.
            if (targets.ContainsKey(underlyingSpellCheckTarget))
				return (ISpellCheckTarget) targets[underlyingSpellCheckTarget];


			// Creation uses the original object, while the key stays the underlying one; creation
			// throws for targets that cannot be spell checked, before anything is stored.
			ISpellCheckTarget iSpellCheckTarget = this.CreateSpellCheckTargetImplementation(spellCheckTarget);
			targets.Add(underlyingSpellCheckTarget, iSpellCheckTarget);
            this.asYouTypeManagers.Add(underlyingSpellCheckTarget, this.CreateAsYouTypeManager(spellCheckTarget));

			// The dialog methods pass false so a target registered only for one check is not
			// switched to the current mode.
			if (applyModeIfCreated)
                this.ApplyCurrentModeForTarget(spellCheckTarget);

			// When the control goes away, control_Disposed unregisters the target.
			iSpellCheckTarget.Control.Disposed += this.control_Disposed;

			return iSpellCheckTarget;
		}

        #endregion //ResolveSpellCheckTargetImplementation

        #region UndoIgnoreAll

        /// <summary>
        /// A recheck runs only when the word was actually on the ignore list.
        /// </summary>
        internal void UndoIgnoreAll(string word)
        {
            if (this.IgnoredWords.Remove(word))
                this.RecheckAllControls();
        }

        #endregion //UndoIgnoreAll

        #region FindSuggestions
        internal SuggestionCollection FindSuggestions(Error error)
        {
            // Suggestions come from the engine for the word as it was checked, not from the
            // current text.
            ArrayList suggestions = this.SpellChecker.FindSuggestions(error.CheckedWord);
            return new SuggestionCollection( suggestions );
        }
        #endregion //FindSuggestions

		#endregion Internal/Protected Methods

        #region Base Class Overrides

        #region CreateComponentRole
        /// <summary>
        /// Create a ComponentRole object for this instance.
        /// </summary>
		protected override ComponentRole CreateComponentRole()
		{
			return new UltraSpellCheckerRole(this); 
		}
		#endregion // CreateComponentRole

        #region Dispose

		/// <summary>
		/// Marks the component as disposing, then releases options, managers, targets, shared
		/// registrations and the engine in that order.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			this.isDisposing = true;
			
			if( disposing )
			{
				if (this.spellOptions != null)
					this.spellOptions.Dispose();

                // Managers created internally are disposed first; the targets are then
                // unregistered below.
                foreach (AsYouTypeManager asYouTypeManager in this.asYouTypeManagers.Values )
                {
                    if ( asYouTypeManager.CreatedInternally )
                        asYouTypeManager.Dispose();
                }

                // Targets are removed from the targets list as we go, so iterate over a copy of the keys.
                ArrayList targetsList = new ArrayList();
                foreach (object target in this.targets.Keys)
                    targetsList.Add(target);

                foreach (object target in targetsList)
                    this.RemoveSpellCheckTargetImplementation(target);

                // Unset any extended settings that refer to this SpellChecker.
                ArrayList enabledControlsArray = new ArrayList();
                // The static table is shared by all instances, so only entries that point at this
                // instance are removed, from a snapshot of its keys.
                foreach (object target in enabledControls.Keys)
                    enabledControlsArray.Add(target);

                foreach (object target in enabledControlsArray)
                {
                    if (object.ReferenceEquals(enabledControls[target], this))
                        enabledControls.Remove(target);
                }

				if (this.spellChecker != null)
					this.spellChecker.Dispose();

				this.containingControl = null;
            }

			base.Dispose( disposing );
		}
	
		#endregion //Dispose

        #endregion Base Class Overrides

        #region Events

        #region NoErrorsFound

		/// <summary>
		/// Occurs when the spell checker has completed and there are no errors.
		/// </summary>
        [LocalizedDescription("LD_UltraSpellChecker_E_NoErrorsFound")]
		public event NoErrorsFoundEventHandler NoErrorsFound
		{
			// Events are stored in the component's EventHandlerList under a per-event static key
			// rather than in delegate fields.
			add
			{
				this.Events.AddHandler(EVENT_NOERRORSFOUND, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_NOERRORSFOUND, value);
			}
		}

		#endregion //NoErrorsFound

		#region SpellCheckDialogClosed

		/// <summary>
		/// Occurs when the spell check dialog box is closed. 
		/// </summary>
		[LocalizedDescription("LD_UltraSpellChecker_E_SpellCheckDialogClosed")]
		public event SpellCheckDialogClosedEventHandler SpellCheckDialogClosed
		{
			add
			{
                this.Events.AddHandler(EVENT_SPELLCHECKDIALOGCLOSED, value);
			}
			remove
			{
                this.Events.RemoveHandler(EVENT_SPELLCHECKDIALOGCLOSED, value);
			}
		}

		#endregion //SpellCheckDialogClosed

		#region SpellCheckDialogOpening
		[LocalizedDescription("LD_UltraSpellChecker_E_SpellCheckDialogOpening")]
		public event SpellCheckDialogOpeningEventHandler SpellCheckDialogOpening
		{
			add
			{
				this.Events.AddHandler(EVENT_SPELLCHECKDIALOGOPENING, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_SPELLCHECKDIALOGOPENING, value);
			}
		}
		#endregion //SpellCheckDialogOpening

		#region SpellChecked

		/// <summary>
		/// Occurs after a block of text has been spell checked.
		/// </summary>
		[LocalizedDescription("LD_UltraSpellChecker_E_SpellChecked")]
		public event SpellCheckedEventHandler SpellChecked
		{
			add
			{
				this.Events.AddHandler(EVENT_SPELLCHECKED, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_SPELLCHECKED, value);
			}
		}

		#endregion //SpellChecked

		#region SpellChecking

		/// <summary>
		/// Occurs before a block of text is spell checked.
		/// </summary>
		[LocalizedDescription("LD_UltraSpellChecker_E_SpellChecking")]
		public event SpellCheckingEventHandler SpellChecking
		{
			add
			{
				this.Events.AddHandler(EVENT_SPELLCHECKING, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_SPELLCHECKING, value);
			}
		}
		#endregion //SpellChecking

		#region SpellError

		/// <summary>
		/// Occurs when the spell checker identifies an error.
		/// </summary>
		[LocalizedDescription("LD_UltraSpellChecker_E_SpellError")]
		public event SpellErrorEventHandler SpellError
		{
			add
			{
				this.Events.AddHandler(EVENT_SPELLERROR, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_SPELLERROR, value);
			}
		}
		#endregion //SpellError

		#region WordCorrected

		/// <summary>
		/// Occurs after a word has been replaced by a suggestion.
		/// </summary>
		[LocalizedDescription("LD_UltraSpellChecker_E_WordCorrected")]
		public event WordCorrectedEventHandler WordCorrected
		{
			add
			{
				this.Events.AddHandler(EVENT_WORDCORRECTED, value);
			}
			remove
			{
				this.Events.RemoveHandler(EVENT_WORDCORRECTED, value);
			}
		}

		#endregion WordCorrected

		#region EventDelegates

		/// <summary>
		/// Each key is a distinct object used only for its identity; being static, the same key
		/// serves every instance.
		/// </summary>
		private static readonly object EVENT_NOERRORSFOUND = new object();
		private static readonly object EVENT_SPELLCHECKDIALOGCLOSED = new object();
		private static readonly object EVENT_SPELLCHECKDIALOGOPENING = new object();
		private static readonly object EVENT_SPELLCHECKED = new object();
		private static readonly object EVENT_SPELLCHECKING = new object();
		private static readonly object EVENT_SPELLERROR = new object();
		private static readonly object EVENT_WORDCORRECTED = new object();

		#endregion //EventDelegates

		#endregion Events

        #region Internal Event Handlers

        #region Control

        /// <summary>
        /// Finds the registration whose adapter wraps the disposed control and unregisters it.
        /// </summary>
        private void control_Disposed(object sender, EventArgs e)
        {
            foreach (DictionaryEntry entry in this.targets)
                if (object.ReferenceEquals(((ISpellCheckTarget)entry.Value).Control, sender))
                {
                    // A Control key goes through SetSpellCheckerSettings with null, which also
                    // clears its extender entry; other keys, such as editors, are unregistered
                    // directly.
                    Control control = entry.Key as Control;

                    if (control != null)
                        this.SetSpellCheckerSettings(control, null);
                    else
                        this.RemoveSpellCheckTargetImplementation(entry.Key);

                    // Returning right away matters: both paths remove from targets, and
                    // enumeration cannot continue over a table that has changed.
                    return;
                }
        }

        #endregion //Control

        #region Editor

        /// <summary>
        /// Ends the edit-mode registration made by OnEnterEditMode and detaches this handler.
        /// </summary>
        private void editor_AfterExitEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

            if (editor != null)
            {
                this.RemoveSpellCheckTargetImplementation(editor);
                editor.AfterExitEditMode -= this.editor_AfterExitEditMode;
            }
        }

        #endregion //Editor

        #region SpellCheckDialog

        /// <summary>
        /// Cleans up after a modeless dialog: frees its slot, restores validation hooks, detaches
        /// handlers, raises SpellCheckDialogClosed, disposes it and drops any temporary
        /// registration.
        /// </summary>
        private void spellCheckDialog_Closed(object sender, EventArgs e)
        {
            SpellCheckDialogBase spellCheckDialog = sender as SpellCheckDialogBase;
            
            if (spellCheckDialog != null)
            {
                this.modelessDialogs.Remove(spellCheckDialog.SpellCheckTargetImplementation);
                
                // Validation hooks were removed while the dialog was open; they are attached again
                // here.
                this.UnhookValidatingEvent(spellCheckDialog.SpellCheckTargetImplementation.Control);
                this.HookValidatingEvent(spellCheckDialog.SpellCheckTargetImplementation.Control);
                
                spellCheckDialog.Closed -= this.spellCheckDialog_Closed;
                spellCheckDialog.WordCorrected -= this.spellCheckDialog_WordCorrected;
                // SpellCheckDialogClosed is raised before Dispose so handlers can still read the
                // dialog and its result.
                this.OnSpellCheckDialogClosed(new SpellCheckDialogClosedEventArgs(spellCheckDialog.DialogResult, spellCheckDialog, spellCheckDialog.SpellCheckTarget));
                spellCheckDialog.Dispose();

                object underlyingSpellCheckTarget = 
                    this.GetUnderlyingSpellCheckTarget(spellCheckDialog.SpellCheckTarget);

                // Targets registered only for this dialog are unregistered now.
                if (this.targetsToRemoveOnSpellCheckClose.Contains(underlyingSpellCheckTarget))
                {
                    this.RemoveSpellCheckTargetImplementation(spellCheckDialog.SpellCheckTarget);
                    this.targetsToRemoveOnSpellCheckClose.Remove(underlyingSpellCheckTarget);
                }
            }
        }

        private void spellCheckDialog_WordCorrected(object sender, WordCorrectedEventArgs e)
        {
            this.OnWordCorrected(e);
        }

        #endregion //SpellCheckDialog

        #region SpellCheckTarget

		#region CausesValidationChanged

		/// <summary>
		/// By the time this runs CausesValidation already holds its new value, so the handler
		/// hooked under the old value is the other event, and that one is removed.
		/// </summary>
		private void spellCheckTarget_CausesValidationChanged(object sender, EventArgs e)
		{
            Control control = sender as Control;
            if (control != null)
            {
                if (control.CausesValidation)
                    control.Leave -= this.spellCheckTarget_Leave;
                else
                    control.Validating -= this.spellCheckTarget_Validating;

                control.CausesValidationChanged -= this.spellCheckTarget_CausesValidationChanged;
                
                // HookValidatingEvent then attaches the event matching the new value and
                // subscribes to CausesValidationChanged again.
                this.HookValidatingEvent(control);
            }
		}

		#endregion //CausesValidationChanged

        #region Leave

        /// <summary>
        /// Controls that do not cause validation open the dialog when focus leaves them instead.
        /// </summary>
        private void spellCheckTarget_Leave(object sender, EventArgs e)
        {
            this.OnSpellCheckTargetValidating(sender);
        }

        #endregion //Leave

		#region Validating

        private void spellCheckTarget_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.OnSpellCheckTargetValidating(sender);
        }

		#endregion //Validating

		#endregion //SpellCheckTarget
      
        #endregion //Internal Event Handlers
        
        #region IExtenderProvider
        /// <summary>
        /// Text boxes, providers of a text box and objects that already are adapters can be
        /// extended.
        /// </summary>
        bool IExtenderProvider.CanExtend(object extendee)
        {
            if (extendee is TextBoxBase || extendee is IProvideTextBox || extendee is ISpellCheckTarget)
                return true;

            return false;
        }
        #endregion // IExtenderProvider

        #region SpellCheckerSettings extended property
		#region GetSpellCheckerSettings
		/// <summary>
        /// Returns an object that contains the settings for SpellChecking a <see cref="System.Windows.Forms.Control"/>.
        /// </summary>
		/// <param name="control"><see cref="System.Windows.Forms.Control"/> for which to retrieve the settings.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if control is <b>null</b>.</exception>
		/// <exception cref="System.ArgumentException">Thrown if control cannot be SpellChecked or if control is disposed.</exception>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SpellCheckerSettings GetSpellCheckerSettings(Control control)
		{
			// Throws for null, unsupported or disposed controls; a control without settings gets
			// new default settings that are registered through SetSpellCheckerSettings.
			if (control == null)
				throw new ArgumentNullException("control");

            if (!((IExtenderProvider) this).CanExtend(control))
                throw new ArgumentException(SR.GetString("LE_ArgumentException_4"), "control");

            if (control.IsDisposed)
                throw new ArgumentException(SR.GetString("LE_ArgumentException_5"), "control");

            if (!spellCheckedControls.ContainsKey(control))
                SetSpellCheckerSettings(control, new SpellCheckerSettings(this));

			return (SpellCheckerSettings) spellCheckedControls[control];
		}
		#endregion

		#region SetSpellCheckerSettings
        /// <summary>
		/// Sets the settings to use when SpellChecking a <see cref="System.Windows.Forms.Control"/>.
        /// </summary>
		/// <param name="control"><see cref="System.Windows.Forms.Control"/> on which to set the SpellChecker settings.</param>
		/// <param name="spellCheckerSettings">Settings to apply.</param>
		/// <exception cref="System.ArgumentNullException">Thrown if <b>control</b> is <b>null</b>.</exception>
		/// <exception cref="System.ArgumentException">Thrown if control cannot be SpellChecked.</exception>
		public void SetSpellCheckerSettings(Control control, SpellCheckerSettings spellCheckerSettings)
		{
			// Replaces the settings for a control: the old entry and registration are always
			// removed first, and then the new settings, if any, are stored and, when enabled,
			// registered.
			if (control == null)
				throw new ArgumentNullException("control");

			if (!((IExtenderProvider) this).CanExtend(control))
				throw new ArgumentException(SR.GetString("LE_ArgumentException_4"), "control");

			// Null settings are allowed for a disposed control, which lets control_Disposed clear
			// it.
			if (control.IsDisposed && spellCheckerSettings != null)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_5"), "control");

			if (spellCheckedControls.ContainsKey(control))
				spellCheckedControls.Remove(control);
            
            this.RemoveSpellCheckTargetImplementation(control);

			// The shared entry is removed only when it belongs to this instance; Object.Equals
			// compares references here.
			if (enabledControls.ContainsKey(control) && Object.Equals(enabledControls[control], this))
				enabledControls.Remove(control);

			if (spellCheckerSettings != null)
			{
				// The settings are bound to this instance before being stored.
				spellCheckerSettings.spellChecker = this;
				spellCheckedControls.Add(control, spellCheckerSettings);
                
                // Enabling takes the control away from any other checker: that checker's settings
                // are disabled and its shared entry dropped before this one is added.
                if (spellCheckerSettings.Enabled)
			    {	
					// enable only one spellchecker for a ctrl at a time
					if (enabledControls.ContainsKey(control))
					{
						UltraSpellChecker spellChecker = (UltraSpellChecker) enabledControls[control];
						// force the other spell checker to be disabled
						spellChecker.GetSpellCheckerSettings(control).Enabled = false;
						// remove the control from the other list
						enabledControls.Remove(control);
					}

					// force this instance of SpellChecker to start spell checking the targeted control
					// We must force create the needed object, because it does not always exist
					this.ResolveSpellCheckTargetImplementation(control);

					// Added after registration, so the shared table only points at checkers that
					// hold a live target for the control.
					enabledControls.Add(control, this);
			    }
			}
		}
		#endregion

		#region ShouldSerializeSpellCheckerSettings
        /// <summary>
        /// Returns whether this object has settings of interest that should be serialized
        /// </summary>
        /// <returns>Returns true if this object has properties set that need to be serialized; otherwise false.</returns>
        /// <seealso cref="GetSpellCheckerSettings"/>
		/// <seealso cref="ResetSpellCheckerSettings"/>
		/// <seealso cref="SetSpellCheckerSettings"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public bool ShouldSerializeSpellCheckerSettings(Control control)
        {
			// Returns false for null, for controls without settings and for null entries;
			// otherwise the settings decide.
			if (control == null)
				return false;

			if (!spellCheckedControls.ContainsKey(control))
				return false;

			SpellCheckerSettings spellCheckerSettings = 
                (SpellCheckerSettings) spellCheckedControls[control];

			if (spellCheckerSettings == null)
				return false;

            return spellCheckerSettings.ShouldSerialize();
        }
		#endregion

		#region ResetSpellCheckerSettings
        /// <summary>
        /// Resets <see cref="GetSpellCheckerSettings(System.Windows.Forms.Control)">Get</see> properties to their default values.
        /// </summary>
		/// <seealso cref="GetSpellCheckerSettings"/>
		/// <seealso cref="SetSpellCheckerSettings"/>
		/// <seealso cref="ShouldSerializeSpellCheckerSettings"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetSpellCheckerSettings(Control control)
        {
            // Null, unknown or empty entries are ignored, so resetting never creates settings.
            if (control == null)
                return;

            if (!spellCheckedControls.ContainsKey(control))
                return;

			SpellCheckerSettings spellCheckerSettings = 
                (SpellCheckerSettings) spellCheckedControls[control];

			if (spellCheckerSettings == null)
				return;

			spellCheckerSettings.Reset();
        }
		#endregion
        #endregion

        #region Public Methods

        #region AddWordToUserDictionary

        /// <summary>
        /// Adds a word to the <see cref="UserDictionary"/>.
        /// </summary>
        /// <param name="word">The word to add.</param>
        /// <returns>True, if the user dictionary was successfully updated.</returns>
        /// <exception cref="System.ArgumentException">Thrown if the word does not represent a proper word.</exception>
        /// <exception cref="System.InvalidOperationException">Thrown if <see cref="UserDictionary"/> is <b>null</b>.</exception>
        /// <seealso cref="RemoveWordFromUserDictionary"/>
        /// <seealso cref="IgnoreAll"/>
        public bool AddWordToUserDictionary(string word)
        {
            // Validation runs before the user-dictionary check, so an invalid word throws
            // ArgumentException even when no user dictionary is set.
            UltraSpellChecker.EnsureTextIsSingleWord(word, "word");

            if (this.userDictionary == null)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_1"));

            bool success = this.SpellChecker.AddWord(word);

            // A word the engine accepted loses its underlines everywhere without a full recheck.
            if (success)
                this.RemoveAllUnderlinedErrorsForWord(word);

            return success;
        }

        #endregion //AddWordToUserDictionary

        #region CheckText

		/// <summary>
		/// Checks a block of text against the dictionary.
		/// </summary>
		/// <param name="text">The text to check.</param>
		/// <returns>An <see cref="ErrorCollection"/> that contains the result of the spell checking process.</returns>
		public ErrorCollection CheckText(string text)
		{
			// Checks the whole text with no target, so event handlers receive a null target.
			return this.CheckTextSubString(text, 0, text.Length, null);
		}
		#endregion //CheckText

		#region CheckWord

        /// <summary>
        /// Checks a word against the <see cref="Dictionary"/>.
        /// </summary>
        /// <param name="word">The word to check.</param>
        /// <returns>The result of the spell checking process</returns>
		/// <exception cref="System.ArgumentException">Thrown if the word does not represent a proper word.</exception>
        /// <seealso cref="AddWordToUserDictionary"/>
        public WordCheckResult CheckWord(string word)
        {
            // The word is validated first, then checked as a one-word text; only the first error
            // found is reported.
            UltraSpellChecker.EnsureTextIsSingleWord(word, "word");
            ErrorCollection errors = this.CheckText(word);
            if (errors.Count == 0)
                return new WordCheckResult(true, null);

            return new WordCheckResult(false, errors[0]);
        }

        #endregion //CheckWord

        #region GetErrorAtPoint

        /// <summary>
        /// Returns the error at the specified location.
        /// </summary>
        /// <param name="spellCheckTarget"><see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckerSettings"/>.<see cref="Infragistics.Win.UltraWinSpellChecker.SpellCheckerSettings.SpellCheckTarget">SpellCheckTarget</see></param>
        /// <param name="location">System.Drawing.Point of the error</param>
        /// <returns><see cref="Infragistics.Win.UltraWinSpellChecker.Error"/></returns>
        public Error GetErrorAtPoint(object spellCheckTarget, Point location)
        {
            // Errors at a point exist only as as-you-type underlines, so this returns null when
            // AsYouType is not part of Mode.
            if ((this.mode & SpellCheckingMode.AsYouType) == 0)
                return null;

            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            // The table returns null for an unknown key, which the next check handles.
            AsYouTypeManager asYouTypeManager = (AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];

            if (asYouTypeManager == null)
                return null;

            UnderlinedError underlinedError = asYouTypeManager.GetErrorAtPoint(location);

            if (underlinedError == null)
                return null;

            return underlinedError.Error;
        }

        #endregion //GetErrorAtPoint

        #region IgnoreAll
		/// <summary>
		/// Add a word to the internal ignore list.
		/// </summary>
		/// <param name="word">Word to be added to the ignore list</param>
		/// <returns>True, if the word was not already in the list.</returns>
		/// <exception cref="System.ArgumentException">Thrown if the word does not represent a proper word.</exception>
        public bool IgnoreAll(string word)
        {
            // False means the word was already ignored; on success its underlines are removed from
            // every manager.
            UltraSpellChecker.EnsureTextIsSingleWord(word, "word");
            bool success = this.IgnoredWords.Add(word);

            if (success)
                this.RemoveAllUnderlinedErrorsForWord(word);

            return success;
        }
		#endregion IgnoreAll

        #region IgnoreError

        /// <summary>
        /// Instructs the spell checker to ignore the specified error.
        /// </summary>
        /// <param name="spellCheckTarget">The object on which the text is to be spell checked.</param>
        /// <param name="error">A <see cref="Infragistics.Win.UltraWinSpellChecker.Error"/> object.</param>
        public void IgnoreError(object spellCheckTarget, Error error)
        {
            // Ignoring a single error is handled by the target's manager; unregistered targets are
            // ignored.
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);

            if (!this.asYouTypeManagers.ContainsKey(underlyingSpellCheckTarget))
                return;
            
			AsYouTypeManager asYouTypeManager = 
				(AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];
                
			asYouTypeManager.IgnoreError(error);
        }

        #endregion //IgnoreError

        #region RemoveWordFromUserDictionary

		/// <summary>
		/// Removes a word from the UserDictionary.
		/// </summary>
		/// <param name="word">The word to remove.</param>
		/// <returns>True, if the user dictionary was successfully updated.</returns>
        /// <exception cref="System.ArgumentException">Thrown if the word does not represent a proper word.</exception>
		/// <exception cref="System.InvalidOperationException">Thrown if <see cref="UserDictionary"/> is <b>null</b>.</exception>
        /// <seealso cref="AddWordToUserDictionary"/>
        public bool RemoveWordFromUserDictionary(string word)
        {
			// The word is validated before the user-dictionary check, as in
			// AddWordToUserDictionary.
			UltraSpellChecker.EnsureTextIsSingleWord(word, "word");

            if (this.userDictionary == null)
                throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_1"));

            bool success = this.SpellChecker.RemoveWord(word);

			// Unlike adding, removing a word can create new errors anywhere, so all managers
			// rescan their text.
			if (success)
				this.RecheckAllControls();
            return success;
        }

		#endregion //RemoveWordFromUserDictionary

        #region ShowSpellCheck
        /// <summary>
        /// Shows a modeless spell checking dialog.
        /// </summary>
        /// <param name="spellCheckTarget">The object whose text is to be spell checked.</param>
        /// <returns>Returns the spell check dialog, or <b>null</b> if no dialog was shown.</returns>
		/// <exception cref="System.ArgumentException">Thrown if <b>spellCheckTarget</b> cannot be spell checked.</exception>
		public Form ShowSpellCheck(object spellCheckTarget)
		{
            // With a null owner the dialog is owned by the target control's form.
            return this.ShowSpellCheck(null, spellCheckTarget);
		}

		/// <summary>
		/// Shows a modeless spell checking dialog.
		/// </summary>
		/// <param name="owner">Owner of the spell check dialog.</param>
		/// <param name="spellCheckTarget">The object whose text is to be spell checked.</param>
		/// <returns>Returns the spell check dialog, or <b>null</b> if no dialog was shown.</returns>
		/// <exception cref="System.InvalidOperationException">Thrown if the target is an editor that is not always in edit mode.</exception>
		/// <exception cref="System.ArgumentException">Thrown if <b>spellCheckTarget</b> cannot be spell checked.</exception>
		public Form ShowSpellCheck(Form owner, object spellCheckTarget)
		{
			// Opens or reuses a modeless dialog and returns it, or returns null when there are no
			// errors or a handler cancelled.
			object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            EmbeddableEditorBase embeddableEditor = underlyingSpellCheckTarget as EmbeddableEditorBase;

            // Editors whose element is not always in edit mode are refused with
            // InvalidOperationException.
            if (embeddableEditor != null &&
                embeddableEditor.ElementBeingEdited != null &&
                !embeddableEditor.ElementBeingEdited.IsEditorAlwaysInEditMode)
            {
				throw new InvalidOperationException(SR.GetString("LE_InvalidOperationException_2"));
            }

            // A target not registered before this call is remembered so the temporary registration
            // can be undone later.
            if (!this.targets.ContainsKey(underlyingSpellCheckTarget))
				this.targetsToRemoveOnSpellCheckClose.Add(underlyingSpellCheckTarget);

			// Registered without applying the mode, so a temporary registration does not hook
			// validation or toggle underlining.
			ISpellCheckTarget spellCheckTargetImplementation 
				= this.ResolveSpellCheckTargetImplementation(spellCheckTarget, false);

			if (spellCheckTargetImplementation.Control.IsDisposed)
				throw new ObjectDisposedException(SR.GetString("LE_ObjectDisposedException_1"));
            
			// An open dialog for the same adapter is brought forward and returned instead of
			// creating another.
			if (this.modelessDialogs.ContainsKey(spellCheckTargetImplementation))
			{
				SpellCheckDialogBase dialogBase = this.modelessDialogs[spellCheckTargetImplementation];
				dialogBase.Activate();
				return dialogBase;
			}
            
            if (owner == null)
				owner = spellCheckTargetImplementation.Control.FindForm();

			// Errors come from the manager when as-you-type is active and from a full check
			// otherwise.
			ErrorCollection errors = this.GetErrors(spellCheckTarget);

			if (errors.Count > 0)
			{
                // Handlers of SpellCheckDialogOpening can cancel; the dialog itself is taken from
                // the event arguments.
                SpellCheckDialogOpeningEventArgs e = new SpellCheckDialogOpeningEventArgs(this, spellCheckTarget);
                this.OnSpellCheckDialogOpening(e);

				if (!e.Cancel)
				{
                    SpellCheckDialogBase dialogBase = e.SpellCheckDialog;
	
					dialogBase.SetErrors(errors);
					dialogBase.Owner = owner;
					
					dialogBase.WordCorrected += this.spellCheckDialog_WordCorrected;
					dialogBase.Closed += this.spellCheckDialog_Closed;

					// Validation hooks are removed while the dialog is open so that validating or
					// leaving the control does not start another check; spellCheckDialog_Closed
					// restores them.
					this.UnhookValidatingEvent(spellCheckTargetImplementation.Control);
                    this.modelessDialogs.Add(spellCheckTargetImplementation, dialogBase);

					dialogBase.Show();
					return dialogBase;
				}
                else
                {
                    // A dialog that was created for a cancelled opening is disposed, since it will
                    // never be shown.
                    if (e.spellCheckDialog != null)
                        e.spellCheckDialog.Dispose();
                }
			}
            else
            {
				// With no errors, a temporary registration is undone at once, because no dialog
				// will close to do it.
				if (this.targetsToRemoveOnSpellCheckClose.Contains(underlyingSpellCheckTarget))
				{
					this.RemoveSpellCheckTargetImplementation(spellCheckTarget);
					this.targetsToRemoveOnSpellCheckClose.Remove(underlyingSpellCheckTarget);
				}

                this.OnNoErrorsFound(new NoErrorsFoundEventArgs(spellCheckTarget));
            }

			return null;
		}
        #endregion

        #region ShowSpellCheckDialog

		/// <summary>
		/// Shows a modal spell checking dialog.
		/// </summary>
		/// <param name="spellCheckTarget">The object whose text is to be spell checked.</param>
		/// <returns>Returns a <see cref="System.Windows.Forms.DialogResult"/>.</returns>
		/// <exception cref="System.ArgumentException">Thrown if <b>spellCheckTarget</b> cannot be spell checked.</exception>
		/// <remarks>
		/// <p class="body">The behavior of <b>ShowSpellCheckDialog</b> does not depend on the <see cref="Mode"/> property.</p>
		/// </remarks>
		public DialogResult ShowSpellCheckDialog(object spellCheckTarget)
		{
			// Casting null to IWin32Window selects the overload below.
			return this.ShowSpellCheckDialog((IWin32Window)null, spellCheckTarget);
		}

		/// <summary>
		/// Shows a modal spell checking dialog.
		/// </summary>
		/// <param name="owner">Owner of the spell check dialog.</param>
		/// <param name="spellCheckTarget">The object whose text is to be spell checked.</param>
		/// <returns>Returns a <see cref="System.Windows.Forms.DialogResult"/>.</returns>
		/// <exception cref="System.ArgumentException">Thrown if <b>spellCheckTarget</b> cannot be spell checked.</exception>
		/// <remarks>
		/// <p class="body">The behavior of <b>ShowSpellCheckDialog</b> does not depend on the <see cref="Mode"/> property.</p>
		/// </remarks>
		public DialogResult ShowSpellCheckDialog(IWin32Window owner, object spellCheckTarget)
		{
            // Shows a modal dialog and returns its result; DialogResult.None is returned when no
            // dialog was shown.
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            
			// Recorded before resolving, since resolving registers the target; a target registered
			// only for this call is removed at the end.
			bool removeTarget = !this.targets.ContainsKey(underlyingSpellCheckTarget);

            ISpellCheckTarget spellCheckTargetImplementation =
                this.ResolveSpellCheckTargetImplementation(spellCheckTarget, false);

			if (spellCheckTargetImplementation.Control.IsDisposed)
				throw new ObjectDisposedException(SR.GetString("LE_ObjectDisposedException_1"));

			string targetText = spellCheckTargetImplementation.Text;
            
			if (owner == null)
				owner = spellCheckTargetImplementation.Control.FindForm();

			ErrorCollection errors = this.GetErrors(spellCheckTarget);

			DialogResult result = DialogResult.None;

			if (errors.Count > 0)
			{
				SpellCheckDialogOpeningEventArgs e = new SpellCheckDialogOpeningEventArgs(this, spellCheckTarget);
				this.OnSpellCheckDialogOpening(e);

				if (!e.Cancel)
				{
                    SpellCheckDialogBase dialogBase = e.SpellCheckDialog;

					dialogBase.SetErrors(errors);

					// The WordCorrected handler is detached in finally so it does not stay
					// attached if ShowDialog throws.
					try
					{
						dialogBase.WordCorrected += this.spellCheckDialog_WordCorrected;
						result = dialogBase.ShowDialog(owner);
					}
					finally
					{
						dialogBase.WordCorrected -= this.spellCheckDialog_WordCorrected;
					}
					// SpellCheckDialogClosed is raised only when a dialog was actually shown.
					this.OnSpellCheckDialogClosed(new SpellCheckDialogClosedEventArgs(result, dialogBase, spellCheckTarget));
				}

                // Runs whether or not the opening was cancelled, so the dialog is disposed in both
                // cases.
                if (e.spellCheckDialog != null)
                    e.spellCheckDialog.Dispose();
			}
			else
				this.OnNoErrorsFound(new NoErrorsFoundEventArgs(spellCheckTarget));

			// Undoes the temporary registration whether or not errors were found.
			if (removeTarget)
				this.RemoveSpellCheckTargetImplementation(spellCheckTarget);

            return result;
		}
		#endregion //ShowSpellCheckDialog
        #endregion

        #region UltraLicense

        /// <summary>
        /// Accesses the information about the current license for the component.
        /// </summary>
        UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }

        #endregion UltraLicense

        /// <summary>
        /// Design-only property that always returns null; its editor is shown from the property
        /// grid.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DesignOnly(true)]
        [LocalizedDescription("LD_UltraSpellChecker_P_About")]
        [LocalizedCategory("LC_Design")]
        [ParenthesizePropertyName(true)]
        [Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
        public object About { get { return null; } }

        #region ISupportInitialize Interface Implementation
        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public virtual void BeginInit()
        {
            this.OnBeginInit();
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public virtual void EndInit()
        {
            this.OnEndInit();
        }
        #endregion ISupportInitialize Interface Implementation
		
        #region IUltraSpellChecker Implementation
        void IUltraSpellChecker.OnEnterEditMode(EmbeddableEditorBase editor)
        {
            this.OnEnterEditMode(editor);
        }

        void IUltraSpellChecker.OnExitEditMode(EmbeddableEditorBase editor, bool forceExit, bool applyChanges)
        {
            this.OnExitEditMode(editor, forceExit, applyChanges);
        }

        /// <summary>
        /// Drawing is delegated to the target's manager; unregistered targets draw nothing.
        /// </summary>
        void IUltraSpellChecker.DrawErrors(object spellCheckTarget, ref UIElementDrawParams drawParams)
        {
            object underlyingSpellCheckTarget = this.GetUnderlyingSpellCheckTarget(spellCheckTarget);
            
            if (!this.asYouTypeManagers.ContainsKey(underlyingSpellCheckTarget))
                return;

			AsYouTypeManager asYouTypeManager =
				(AsYouTypeManager)this.asYouTypeManagers[underlyingSpellCheckTarget];

			asYouTypeManager.DrawErrors(ref drawParams);
        }
        #endregion // IUltraSpellChecker Implementation

        #region ISpellCheckMenu implementing

        /// <summary>
        /// Menu entry for one suggestion; clicking replaces the misspelled range in the target with
        /// the suggested word.
        /// </summary>
        private class SpellCheckMenuItemDefinition : Infragistics.Win.MenuItemDefinition
        {
            private Error error;
            private UltraSpellChecker spellChecker;
            private object spellCheckTarget;
            private string suggestedWord;

            public SpellCheckMenuItemDefinition(string suggestedWord, Error error, UltraSpellChecker spellChecker, object spellCheckTarget)
            {
                this.error = error;
                this.spellChecker = spellChecker;
                this.spellCheckTarget = spellCheckTarget;
                this.suggestedWord = suggestedWord;
                this.DisplayText = suggestedWord;
            }

            public override void OnClick()
            {
                ISpellCheckTarget spellCheckTargetImp = spellChecker.ResolveSpellCheckTargetImplementation(spellCheckTarget);

                if (spellCheckTargetImp != null)
                {
                    // Error indices are inclusive, so a word spanning 4 to 8 replaces 1 + 8 - 4 =
                    // 5 characters.
                    spellCheckTargetImp.Replace(error.StartIndex, 1 + error.EndIndex - error.StartIndex, suggestedWord);
                    // The correction is reported with ContextMenu as its source and the target the
                    // menu was built for.
                    WordCorrectedEventArgs args = new WordCorrectedEventArgs(error.CheckedWord, suggestedWord, WordCorrectionSource.ContextMenu, spellCheckTarget);

                    spellChecker.OnWordCorrected(args);
                }
            }
        }

        /// <summary>
        /// Parent entry for the overflow suggestions; only its submenu items act when clicked.
        /// </summary>
        private class SpellCheckSubMenuItemDefinition : Infragistics.Win.MenuItemDefinition
        {
            public SpellCheckSubMenuItemDefinition(string submenuDisplayText)
            {
                this.DisplayText = submenuDisplayText;
            }

            public override void OnClick()
            {
                //nothing to do...
            }
        }

        #region Refactoring

        internal static readonly Color DEFAULT_UnderlineSpellingErrorColorResolved = Color.Red;

        /// <summary>
        /// The context menu shows at most 5 top-level entries, with extra suggestions moved into a
        /// submenu.
        /// </summary>
        MenuItemDefinition[] IUltraSpellChecker.GetContextMenuItemsAt(object spellCheckTarget, Point location)
        {
            return this.GetContextMenuItemsAt(spellCheckTarget, location, 5, true);
        }

        /// <summary>
        /// Returns suggestion entries for the spelling error under the point, or null when there is
        /// no such error or it has no suggestions.
        /// </summary>
        private MenuItemDefinition[] GetContextMenuItemsAt(object spellCheckTarget, Point location, int maxTopLevelItems, bool createSubmenus)
        {
            Error error = this.GetErrorAtPoint(spellCheckTarget, location);

            if (error != null && error.Type == ErrorType.Spelling && error != null && error.Suggestions != null)
            {
                ArrayList items = new ArrayList();

                foreach (string suggestion in error.Suggestions)
                {
                    items.Add(new SpellCheckMenuItemDefinition(suggestion, error, this, spellCheckTarget));
                }

                if (items.Count > 0)
                {
                    // Splitting happens only when there are more suggestions than allowed; with
                    // exactly 5 suggestions and a limit of 5, all five stay top-level.
                    if (maxTopLevelItems > 0 && items.Count > maxTopLevelItems)
                    {
                        // One top-level slot is kept for the submenu: with 8 suggestions the limit
                        // drops to 4, suggestions 4 to 7 move into the submenu, and the menu ends
                        // with 4 + 1 = 5 entries.
                        if (createSubmenus)
                            maxTopLevelItems--;

                        ArrayList subList = new ArrayList();
                        for (int i = maxTopLevelItems; i < items.Count; i++)
                        {
                            subList.Add(items[i]);
                        }

                        // Without submenus the extra suggestions are simply dropped after the
                        // first maxTopLevelItems.
                        items.RemoveRange(maxTopLevelItems, items.Count - maxTopLevelItems);

                        if (createSubmenus)
                        {
                            SpellCheckSubMenuItemDefinition subMenuDef =
                                new SpellCheckSubMenuItemDefinition(SR.GetString("SpellCheckerContextSubMenuItem_MoreSuggestions"));
                            subMenuDef.SubMenuItems = (MenuItemDefinition[])subList.ToArray(typeof(MenuItemDefinition));
                            items.Add(subMenuDef);
                        }
                    }

                    return (MenuItemDefinition[])items.ToArray(typeof(MenuItemDefinition));
                }
            }

            return null;
        }
		#endregion // Refactoring

		#endregion // ISpellCheckMenu implementing
	}
}
