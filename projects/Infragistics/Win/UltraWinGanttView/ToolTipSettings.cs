using System;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Win;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Shared;
using System.Globalization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;


namespace Infragistics.Win.UltraWinGanttView
{
    /// <summary>
    /// Provides tool tip settings to be used for tasks which do not have unique tool tip settings.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ToolTipSettings : SubObjectBase
    {
        #region Private Members

        internal ToolTipSettings()
        {
        }

        /// <summary>
        /// Appearance used for tool tips.
        /// </summary>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ToolTipSettings_Appearance")]
        public AppearanceBase Appearance
        {
            get
            {
                // The appearance is created lazily, so simply reading this property allocates an
                // object. HasAppearance and the serialize check read the field directly to avoid
                // creating one.
                if (this.appearance == null)
                    this.appearance = new Appearance();

                return this.appearance;
            }
            set
            {
                // The comparison is by reference, so assigning the same instance raises no
                // notification. Assigning null sets the field to null, and the getter then creates
                // a new appearance on the next read.
                if (this.appearance != value)
                {
                    this.appearance = value;
                    NotifyPropChange(GanttViewPropertyIds.Appearance);
                }
            }
        }

        /// <summary>
        /// An appearance counts only if it exists and has something worth saving. A created but
        /// untouched appearance is treated as absent.
        /// </summary>
        internal bool HasAppearance { get { return (this.appearance != null && this.appearance.ShouldSerialize()); } }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            return (this.appearance != null && this.appearance.ShouldSerialize());
        }

        /// <summary>
        /// Resets the property.
        /// </summary>
        public void ResetAppearance()
        {
            // Reset clears the existing appearance in place instead of discarding it, so anyone
            // holding a reference to it keeps the same object.
            if (this.appearance != null)
                this.appearance.Reset();
        }

        private AppearanceBase appearance = null;

        /// <summary>
        /// Specifies whether to include the name of the task in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayName")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayName
        {
            get { return this.displayName; }
            set
            {
                if (value != this.displayName)
                {
                    this.displayName = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayName);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayName()
        {
            return this.displayName != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayName()
        {
            this.displayName = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayName"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayNameResolved
        {
            get
            {
                // DisplayName has no overridable default. Default always resolves to true, for
                // every tool tip kind.
                switch (this.DisplayName)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        DefaultableBoolean displayName = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the start date and time in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayStartDateTime")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayStartDateTime
        {
            get { return this.displayStartDateTime; }
            set
            {
                if (value != this.displayStartDateTime)
                {
                    this.displayStartDateTime = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayStartDateTime);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayStartDateTime()
        {
            return this.displayStartDateTime != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayStartDateTime()
        {
            this.displayStartDateTime = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Default setting for <see cref="DisplayStartDateTime"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool DefaultDisplayStartDateTime
        {
            // The base default is true for ordinary bars. The milestone, percent complete and
            // deadline kinds override it to false.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayStartDateTime"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayStartDateTimeResolved
        {
            get
            {
                switch (this.DisplayStartDateTime)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        // Default defers to the virtual DefaultDisplayStartDateTime, so each
                        // derived kind can choose whether start is shown unless it is set
                        // explicitly.
                        return DefaultDisplayStartDateTime;
                }
            }
        }

        DefaultableBoolean displayStartDateTime = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the duration in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayDuration")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayDuration
        {
            get { return this.displayDuration; }
            set
            {
                if (value != this.displayDuration)
                {
                    this.displayDuration = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayDuration);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayDuration()
        {
            return this.displayDuration != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayDuration()
        {
            this.displayDuration = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Default setting for <see cref="DisplayDuration"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DefaultDisplayDuration
        {
            // The base default is true. The milestone, percent complete and deadline kinds
            // override it to false.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayDuration"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayDurationResolved
        {
            get
            {
                switch (this.DisplayDuration)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return DefaultDisplayDuration;
                }
            }
        }

        DefaultableBoolean displayDuration = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the end date and time in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayEndDateTime")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayEndDateTime
        {
            get { return this.displayEndDateTime; }
            set
            {
                if (value != this.displayEndDateTime)
                {
                    this.displayEndDateTime = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayEndDateTime);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayEndDateTime()
        {
            return this.displayEndDateTime != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayEndDateTime()
        {
            this.displayEndDateTime = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Default setting for <see cref="DisplayEndDateTime"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool DefaultDisplayEndDateTime
        {
            // The base default is true. Milestones keep it true, while the percent complete and
            // deadline kinds override it to false.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayEndDateTime"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayEndDateTimeResolved
        {
            get
            {
                switch (this.DisplayEndDateTime)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return this.DefaultDisplayEndDateTime;
                }
            }
        }

        DefaultableBoolean displayEndDateTime = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the deadline in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayDeadline")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayDeadline
        {
            get { return this.displayDeadline; }
            set
            {
                if (value != this.displayDeadline)
                {
                    this.displayDeadline = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayDeadline);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayDeadline()
        {
            return this.displayDeadline != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayDeadline()
        {
            this.displayDeadline = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Default setting for <see cref="DisplayDeadline"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DefaultDisplayDeadline
        {
            // Deadlines are hidden by default. Only the deadline kind turns this on.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayDeadline"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayDeadlineResolved
        {
            get
            {
                switch (this.DisplayDeadline)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return DefaultDisplayDeadline;
                }
            }
        }

        DefaultableBoolean displayDeadline = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the percent complete in the tool tip.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettings_DisplayPercentComplete")]
        public DefaultableBoolean DisplayPercentComplete
        {
            get { return this.displayPercentComplete; }
            set
            {
                if (value != this.displayPercentComplete)
                {
                    this.displayPercentComplete = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayPercentComplete);
                }
            }
        }

        /// <summary>
        /// Default setting for <see cref="DisplayPercentComplete"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DefaultDisplayPercentComplete
        {
            // Hidden by default. Only the percent complete kind overrides this to true.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayPercentComplete"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayPercentCompleteResolved
        {
            get
            {
                switch (this.DisplayPercentComplete)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return DefaultDisplayPercentComplete;
                }
            }
        }

        DefaultableBoolean displayPercentComplete = DefaultableBoolean.Default;

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayPercentComplete()
        {
            return this.displayPercentComplete != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayPercentComplete()
        {
            this.displayPercentComplete = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Specifies whether to include the complete through value in the tool tip.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettings_DisplayCompleteThrough")]
        public DefaultableBoolean DisplayCompleteThrough
        {
            get { return this.displayCompleteThrough; }
            set
            {
                if (value != this.displayCompleteThrough)
                {
                    this.displayCompleteThrough = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayCompleteThrough);
                }
            }
        }

        /// <summary>
        /// Default setting for <see cref="DisplayCompleteThrough"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual bool DefaultDisplayCompleteThrough
        {
            // Hidden by default. Only the percent complete kind overrides this to true.
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayCompleteThrough"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayCompleteThroughResolved
        {
            get
            {
                switch (this.DisplayCompleteThrough)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return DefaultDisplayCompleteThrough;
                }
            }
        }

        DefaultableBoolean displayCompleteThrough = DefaultableBoolean.Default;

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayCompleteThrough()
        {
            return this.displayCompleteThrough != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayCompleteThrough()
        {
            this.displayCompleteThrough = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Specifies whether to include the title in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayTitle")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayTitle
        {
            get { return this.displayTitle; }
            set
            {
                if (value != this.displayTitle)
                {
                    this.displayTitle = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayTitle);
                }
            }
        }

        /// <summary>
        /// Default setting for <see cref="DisplayTitle"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool DefaultDisplayTitle
        {
            // The title is shown by default, and none of the derived kinds override this.
            get { return true; }
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayTitle"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayTitleResolved
        {
            get
            {
                switch (this.DisplayTitle)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return DefaultDisplayTitle;
                }
            }
        }

        DefaultableBoolean displayTitle = DefaultableBoolean.Default;

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayTitle()
        {
            return this.displayTitle != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayTitle()
        {
            this.displayTitle = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Specifies the title for the tool tip.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettings_Title")]
        public string Title
        {
            // Null is reported as string.Empty, but the field keeps null so that
            // ShouldSerializeTitle can tell an unset title from an assigned one.
            get { return this.title != null ? this.title : string.Empty; }
            set
            {
                if (value != this.title)
                {
                    this.title = value;
                    NotifyPropChange(GanttViewPropertyIds.Title);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeTitle()
        {
            return this.title != null;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetTitle()
        {
            this.title = null;
        }

        /// <summary>
        /// Default title for the tooltip when none is specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual string DefaultTitle
        {
            // This is a localized resource string. Derived kinds replace it with their own
            // resource key.
            get { return SR.GetString("ToolTipSettings_DefaultTitle"); }
        }

        /// <summary>
        /// Gets the resolved value for the Title.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TitleResolved
        {
            // An empty title counts as unset just like null, so assigning string.Empty still shows
            // the per-kind DefaultTitle. ShouldSerializeTitle, however, still saves an empty title
            // because it only tests for null.
            get { return !string.IsNullOrEmpty(this.title) ? this.title : this.DefaultTitle; }
        }

        string title;

        /// <summary>
        /// The string format to be used when displaying a datetime value in the tool tip.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettings_DateTimeFormat")]
        public string DateTimeFormat
        {
            // The getter never returns null, so callers cannot tell an unset format from an empty
            // one. Use ShouldSerializeDateTimeFormat or DateTimeFormatResolved to make that
            // distinction.
            get { return !(this.dateTimeFormat == null) ? this.dateTimeFormat : string.Empty; }
            set
            {                
                if (value != this.dateTimeFormat)
                {
                    // The format is checked before it is stored, so a value rejected by
                    // VerifyDateTimeFormat leaves the old format and raises no change
                    // notification. Assigning the current value again skips the check.
                    Task.VerifyDateTimeFormat(value);
                    this.dateTimeFormat = value;
                    NotifyPropChange(GanttViewPropertyIds.DateTimeFormat);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDateTimeFormat()
        {
            return this.dateTimeFormat != null;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDateTimeFormat()
        {
            this.dateTimeFormat = null;
        }

        /// <summary>
        /// Gets the default value for <see cref="DateTimeFormat"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public virtual string DefaultDateTimeFormat
        { 
            get 
            {
                // The default format is built from the current culture on first use and then kept.
                // A later change to CurrentCulture does not alter an instance that has already
                // built it.
                if (this.cachedDefaultDateTimeFormat == null)
                    this.cachedDefaultDateTimeFormat = string.Format("ddd {0}", CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern);

                return this.cachedDefaultDateTimeFormat; 
            }
        }

        /// <summary>
        /// Gets the resolved value for <see cref="DateTimeFormat"/>.
        /// </summary>
 	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]        
        public string DateTimeFormatResolved
        {
            get 
            { 
                // An empty format falls back to the default just as null does. For example, with a
                // short date pattern of "M/d/yyyy" the resolved format is "ddd M/d/yyyy".
                return (!String.IsNullOrEmpty(this.dateTimeFormat)) ? this.dateTimeFormat : this.DefaultDateTimeFormat;
            }
        }
        
        string dateTimeFormat = null;
        string cachedDefaultDateTimeFormat = null;

        /// <summary>
        /// Indicates whether the tool tip should display on mouse hover.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettings_DisplayToolTip")]
        public bool DisplayToolTip
        {
            get { return this.displayToolTip; }
            set
            {
                if (value != this.displayToolTip)
                {
                    this.displayToolTip = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayToolTip);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayToolTip()
        {
            // DisplayToolTip defaults to true, so only a false value needs to be saved. This must
            // stay in step with the initial field value and with ResetDisplayToolTip.
            return !this.displayToolTip;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayToolTip()
        {
            this.displayToolTip = true;
        }

        /// <summary>
        /// This starts at true. ShouldSerializeDisplayToolTip and ResetDisplayToolTip both assume
        /// true is the default.
        /// </summary>
        bool displayToolTip = true;

        #endregion

        #region Base Override Methods

        /// <summary>
        /// Returns if any properties are set and need to be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            // Any property that differs from its default makes the whole object worth saving.
            return this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeDisplayCompleteThrough() ||
                    this.ShouldSerializeDisplayDeadline() ||
                    this.ShouldSerializeDisplayDuration() ||
                    this.ShouldSerializeDisplayEndDateTime() ||
                    this.ShouldSerializeDisplayName() ||
                    this.ShouldSerializeDisplayPercentComplete() ||
                    this.ShouldSerializeDisplayStartDateTime() ||
                    this.ShouldSerializeDisplayTitle() ||
                    this.ShouldSerializeTitle() ||
                    this.ShouldSerializeDateTimeFormat() ||
                    this.ShouldSerializeDisplayToolTip() ||
                    base.ShouldSerializeTag();
        }

        /// <summary>
        /// Resets all properties to default values.
        /// </summary>
        public void Reset()
        {
            // Every property is returned to its default. The reset methods assign the fields
            // directly, so they raise no property change notification.
            this.ResetAppearance();
            this.ResetDisplayCompleteThrough();
            this.ResetDisplayDeadline();
            this.ResetDisplayDuration();
            this.ResetDisplayEndDateTime();
            this.ResetDisplayName();
            this.ResetDisplayPercentComplete();
            this.ResetDisplayStartDateTime();
            this.ResetDisplayTitle();
            this.ResetTitle();
            this.ResetDateTimeFormat();
            this.ResetDisplayToolTip();
            base.ResetTag();            
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty string keeps the property grid from showing the type name next to the
            // expandable entry.
            return string.Empty;
        }

        #endregion         
    }

    /// <summary>
    /// Provides settings to be used for summary tasks.
    /// </summary>
    public class ToolTipSettingsSummary : ToolTipSettings
    {
        #region Private Members

        /// <summary>
        /// Only the title differs for summary tasks. Every display default is inherited from the
        /// base class.
        /// </summary>
        internal ToolTipSettingsSummary() : base()
        {
        }

        /// <summary>
        /// Default title for the tooltip when none is specified.
        /// </summary>
        public override string DefaultTitle
        {
            get { return SR.GetString("ToolTipSettings_DefaultTitle_Summary"); }
        }

        #endregion
    }


    /// <summary>
    /// Provides settings to be used for milestone tasks.
    /// </summary>
    public class ToolTipSettingsMilestone : ToolTipSettings
    {
        #region Private Members

        /// <summary>
        /// Milestones show the end date and time but not the start or the duration. DisplayName and
        /// DisplayTitle still resolve to true by default.
        /// </summary>
        internal ToolTipSettingsMilestone() : base()
        {
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayDuration"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayDuration
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayEndDateTime"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayEndDateTime
        {
            // This matches the base value but is restated for milestones. Only the end date and
            // time are shown by default.
            get { return true; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayStartDateTime"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayStartDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// Default title for the tooltip when none is specified.
        /// </summary>
        public override string DefaultTitle
        {
            get { return SR.GetString("ToolTipSettings_DefaultTitle_Milestone"); }
        }
        

        #endregion
    }

    /// <summary>
    /// Provides settings to be used for the percent complete portion of tasks.
    /// </summary>
    public class ToolTipSettingsPercentComplete : ToolTipSettings
    {
        #region Private Members

        /// <summary>
        /// For the progress portion of a bar, only percent complete and complete through are shown
        /// by default, along with the name and the title. Start, duration and end are hidden.
        /// </summary>
        internal ToolTipSettingsPercentComplete() : base()
        {
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayStartDateTime"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayStartDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayDuration"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayDuration
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayEndDateTime"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayEndDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayPercentComplete"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayPercentComplete
        {
            get { return true; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayCompleteThrough"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayCompleteThrough
        {
            get { return true; }
        }

        /// <summary>
        /// Default title for the tooltip when none is specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string DefaultTitle
        {
            get { return SR.GetString("ToolTipSettings_DefaultTitle_PercentComplete"); }
        }

        #endregion
    }

    /// <summary>
    /// Provides settings to be used for task deadlines.
    /// </summary>
    public class ToolTipSettingsDeadline : ToolTipSettings
    {
        #region Private Members

        /// <summary>
        /// For deadlines, the deadline replaces start, duration and end by default. Name and title
        /// still show.
        /// </summary>
        internal ToolTipSettingsDeadline() : base()
        {
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayDeadline"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool DefaultDisplayDeadline
        {
            get { return true; }
        }
         
        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayStartDateTime"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayStartDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayDuration"/>.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override bool DefaultDisplayDuration
        {
            get { return false; }
        }

        /// <summary>
        /// Default setting for <see cref="ToolTipSettings.DisplayEndDateTime"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool DefaultDisplayEndDateTime
        {
            get { return false; }
        }

        /// <summary>
        /// Default title for the tooltip when none is specified.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string DefaultTitle
        {
            get { return SR.GetString("ToolTipSettings_DefaultTitle_Deadline"); }
        }

        #endregion
    }

    /// <summary>
    /// Provides settings to be used for task dependencies.
    /// </summary>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public class ToolTipSettingsTaskDependency : SubObjectBase
    {
        #region Private Members

        /// <summary>
        /// This class mirrors ToolTipSettings for links between tasks, but it derives from
        /// SubObjectBase directly, so it has no title, date format or per-kind virtual defaults.
        /// </summary>
        internal ToolTipSettingsTaskDependency()
        {
        }

        /// <summary>
        /// Appearance used for tool tips.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettingsTaskDependency_Appearance")]
        [LocalizedCategory("LC_Behavior")]
        public AppearanceBase Appearance
        {
            get
            {
                // Like the task settings, the appearance is created lazily on read. HasAppearance
                // and ShouldSerializeAppearance use the field so they do not allocate one.
                if (this.appearance == null)
                    this.appearance = new Appearance();

                return this.appearance;
            }
            set
            {
                // The comparison is by reference. Assigning null causes a fresh appearance to be
                // created on the next read.
                if (this.appearance != value)
                {
                    this.appearance = value;
                    NotifyPropChange(GanttViewPropertyIds.Appearance);
                }
            }
        }

        internal bool HasAppearance { get { return (this.appearance != null && this.appearance.ShouldSerialize()); } }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeAppearance()
        {
            return (this.appearance != null && this.appearance.ShouldSerialize());
        }

        /// <summary>
        /// Resets the property.
        /// </summary>
        public void ResetAppearance()
        {
            if (this.appearance != null)
                this.appearance.Reset();
        }

        private AppearanceBase appearance = null;

        /// <summary>
        /// Specifies whether to include the type of task dependency in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettingsTaskDependency_DisplayTaskDependencyType")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayTaskDependencyType
        {
            get { return this.displayTaskDependencyType; }
            set
            {
                if (value != this.displayTaskDependencyType)
                {
                    this.displayTaskDependencyType = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayTaskDependencyType);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayTaskDependencyType()
        {
            return this.displayTaskDependencyType != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayTaskDependencyType()
        {
            this.displayTaskDependencyType = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayTaskDependencyType"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayTaskDependencyTypeResolved
        {
            get
            {
                // There is no virtual default here. Default always resolves to true, as it does
                // for the predecessor and dependent settings.
                switch (this.DisplayTaskDependencyType)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        DefaultableBoolean displayTaskDependencyType = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the predecessor value in the tool tip.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettingsTaskDependency_DisplayPredecessor")]
        [LocalizedCategory("LC_Behavior")]
        public DefaultableBoolean DisplayPredecessor
        {
            get { return this.displayPredecessor; }
            set
            {
                if (value != this.displayPredecessor)
                {
                    this.displayPredecessor = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayPredecessor);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayPredecessor()
        {
            return this.displayPredecessor != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayPredecessor()
        {
            this.displayPredecessor = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayPredecessor"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayPredecessorResolved
        {
            get
            {
                switch (this.DisplayPredecessor)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        DefaultableBoolean displayPredecessor = DefaultableBoolean.Default;

        /// <summary>
        /// Specifies whether to include the dependent value in the tool tip.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ToolTipSettingsTaskDependency_DisplayDependent")]
        public DefaultableBoolean DisplayDependent
        {
            get { return this.displayDependent; }
            set
            {
                if (value != this.displayDependent)
                {
                    this.displayDependent = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayDependent);
                }
            }
        }


        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayDependent()
        {
            return this.displayDependent != DefaultableBoolean.Default;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayDependent()
        {
            this.displayDependent = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets a value indicating whether the <see cref="DisplayDependent"/> object is resolved.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool DisplayDependentResolved
        {
            get
            {
                switch (this.DisplayDependent)
                {
                    case DefaultableBoolean.True:
                        return true;
                    case DefaultableBoolean.False:
                        return false;
                    default:
                        return true;
                }
            }
        }

        DefaultableBoolean displayDependent = DefaultableBoolean.Default;

        /// <summary>
        /// Indicates whether the tool tip should display on mouse hover.
        /// </summary>
        [LocalizedDescription("LD_ToolTipSettings_DisplayToolTip")]
        [LocalizedCategory("LC_Behavior")]
        public bool DisplayToolTip
        {
            get { return this.displayToolTip; }
            set
            {
                if (value != this.displayToolTip)
                {
                    this.displayToolTip = value;
                    NotifyPropChange(GanttViewPropertyIds.DisplayToolTip);
                }
            }
        }

        /// <summary>
        /// Checkes if property needs to be serialized.
        /// </summary>
        protected bool ShouldSerializeDisplayToolTip()
        {
            // Only false is saved, because true is the initial value and the value that
            // ResetDisplayToolTip restores.
            return !this.displayToolTip;
        }

        /// <summary>
        /// Resets the property to default value.
        /// </summary>
        public void ResetDisplayToolTip()
        {
            this.displayToolTip = true;
        }

        bool displayToolTip = true;

        #endregion

        #region Base Override Methods

        /// <summary>
        /// Returns if any properties are set and need to be serialized.
        /// </summary>
        /// <returns></returns>
        public bool ShouldSerialize()
        {
            // This saves the object when any single property differs from its default, including
            // the base Tag.
            return this.ShouldSerializeAppearance() ||
                    this.ShouldSerializeDisplayDependent() ||
                    this.ShouldSerializeDisplayPredecessor() ||
                    this.ShouldSerializeDisplayTaskDependencyType() ||
                    this.ShouldSerializeDisplayToolTip() ||
                    base.ShouldSerializeTag();
        }

        /// <summary>
        /// Resets all properties to default values.
        /// </summary>
        public void Reset()
        {
            // The reset methods assign fields directly, so they raise no NotifyPropChange calls.
            // The appearance is cleared in place rather than replaced.
            this.ResetAppearance();
            this.ResetDisplayDependent();
            this.ResetDisplayPredecessor();
            this.ResetDisplayTaskDependencyType();
            this.ResetDisplayToolTip();
            base.ResetTag();
        }

        /// <summary>
        /// For internal use only.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // An empty string keeps the property grid from showing the type name next to the
            // expandable entry.
            return string.Empty;
        }

        #endregion
    }
}
