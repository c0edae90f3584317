#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Misc;
using System.Drawing;
using System.Security.Permissions;

#endregion // Using directives

namespace Infragistics.Win.UltraWinSchedule.TimelineView.Design
{
    #region PrimaryIntervalPropertyGridWrapper class

    /// <summary>
    /// This class is not intended for direct usage.
    /// </summary>
    internal class PrimaryIntervalPropertyGridWrapper
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of PrimaryIntervalPropertyGridWrapper.
        /// </summary>
        /// <param name="dateTimeInterval">The interval that is wrapped.</param>
        public PrimaryIntervalPropertyGridWrapper(DateTimeInterval dateTimeInterval)
        {
            // The wrapper stores a reference, not a copy. Every property below reads and writes
            // the wrapped interval directly, so edits in the grid change that interval.
            this.dateTimeInterval = dateTimeInterval;
        }

        #endregion
        
        #region DateTimeInterval

        /// <summary>
        /// The wrapped interval.
        /// </summary>
        protected DateTimeInterval dateTimeInterval;

        #endregion //DateTimeInterval

        #region Interval

        /// <summary>
        /// Gets or sets the amount of time between each cell in the control's timeline. 
        /// </summary>
        [
        LocalizedCategory("LC_DateTimeInterval_Interval"),
        LocalizedDescription("LD_DateTimeInterval_Interval")
        ]
        public int Interval
        {
            get 
            { 
                return this.dateTimeInterval.Interval;
            }
            set
            {
                this.dateTimeInterval.Interval = value;
            }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeInterval()
        {
            // Zero is never persisted, and neither is the interval's own default value.
            int currentInterval = this.Interval;
            
            return currentInterval != this.dateTimeInterval.DefaultInterval && 
                   currentInterval != 0;
        }

        /// <summary>
        /// Resets the Interval property to its default value.
        /// </summary>
        public void ResetInterval()
        {
            this.dateTimeInterval.ResetInterval();
        }

        #endregion //Interval

        #region HeaderAppearance

        /// <summary>
        /// Gets or sets an object that allows you to control the formatting applied to the headers that represent this interval.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to control the formatting of the column header associated with the interval.</p>
        /// </remarks>
        /// <seealso cref="DateTimeInterval.HeaderAppearance"/>
        [LocalizedDescription("LD_DateTimeInterval_HeaderAppearance")]
        [LocalizedCategory("LC_DateTimeInterval_Header")]
        public Infragistics.Win.AppearanceBase HeaderAppearance
        {
            get { return this.dateTimeInterval.HeaderAppearance; }
            set { this.dateTimeInterval.HeaderAppearance = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeHeaderAppearance()
        {
            return this.dateTimeInterval.ShouldSerializeHeaderAppearance();
        }

        /// <summary>
        /// Resets the HeaderAppearance property to its default value.
        /// </summary>
        public void ResetHeaderAppearance()
        {
            this.dateTimeInterval.ResetHeaderAppearance();
        }

        #endregion //HeaderAppearance

        #region HeaderHotTrackingAppearance

        /// <summary>
        /// Gets or sets an object that allows you to control the formatting applied to the headers that represent this interval when they are in the hot tracking state.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to control the formatting of the column header when the user moves the mouse over the header.</p>
        /// </remarks>
        /// <seealso cref="DateTimeInterval.HeaderHotTrackingAppearance"/>
        [LocalizedCategory("LC_DateTimeInterval_Header")]
        [LocalizedDescription("LD_DateTimeInterval_HeaderHotTrackingAppearance")]
        public Infragistics.Win.AppearanceBase HeaderHotTrackingAppearance
        {
            get { return this.dateTimeInterval.HeaderHotTrackingAppearance; }
            set { this.dateTimeInterval.HeaderHotTrackingAppearance = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeHeaderHotTrackingAppearance()
        {
            return this.dateTimeInterval.ShouldSerializeHeaderHotTrackingAppearance();
        }

        /// <summary>
        /// Resets the HeaderHotTrackingAppearance property to its default value.
        /// </summary>
        public void ResetHeaderHotTrackingAppearance()
        {
            this.dateTimeInterval.ResetHeaderHotTrackingAppearance();
        }

        #endregion //HeaderHotTrackingAppearance

        #region HeaderTextFormat

        /// <summary>
        /// Gets or sets the string used to format the text displayed in the calendar header.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <see cref="DateTimeInterval.HeaderTextFormat"/> accepts the standard date and | or time format strings. <br />
        /// The default value of this property for the primary interval is DateTimePattern.ShortDate for DateIntervalUnits or 
        /// DateTimePattern.ShortTime for TimeIntervalUnits. Additionally, Months may be displayed as 'MMM?. <br />
        /// If the HeaderTextFormatStyle is set to ShowDateRange, <see cref="TimelineView"/> will append an additional pattern to the string 
        /// used to format the range (DateTimePattern.ShortDate for Months and DateIntervalUnits or DateTimePattern.ShortTime for TimeIntervalUnits).
        /// </p>
        /// </remarks>
        /// <seealso cref="DateTimeInterval.HeaderTextFormatStyle"/>
        [LocalizedCategory("LC_DateTimeInterval_Header")]
        [Editor(typeof(DateTimeFormatTypeEditor), typeof(UITypeEditor))]
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextFormat")]
        public string HeaderTextFormat
        {
            get { return this.dateTimeInterval.HeaderTextFormat; }
            set { this.dateTimeInterval.HeaderTextFormat = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeHeaderTextFormat()
        {
            return this.dateTimeInterval.ShouldSerializeHeaderTextFormat();
        }

        /// <summary>
        /// Resets the HeaderTextFormat property to its default value.
        /// </summary>
        public void ResetHeaderTextFormat()
        {
            this.dateTimeInterval.ResetHeaderTextFormat();
        }

        #endregion //HeaderTextFormat

        #region HeaderTextFormatStyle

        /// <summary>
        /// Gets or sets whether headers or labels for time-based intervals display a single date or a range of dates.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// Headers or labels for time-based intervals can display the date, the date range or the time range. Week and month-based intervals always display the date range.
        /// </p>
        /// </remarks>
        /// <seealso cref="DateTimeInterval.HeaderTextFormat"/>
        [LocalizedCategory("LC_DateTimeInterval_Header")]
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextFormatStyle")]
        public TimelineViewHeaderTextFormatStyle HeaderTextFormatStyle
        {
            get { return this.dateTimeInterval.HeaderTextFormatStyle; }
            set { this.dateTimeInterval.HeaderTextFormatStyle = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeHeaderTextFormatStyle()
        {
            return this.dateTimeInterval.ShouldSerializeHeaderTextFormatStyle();
        }

        /// <summary>
        /// Resets the HeaderTextFormatStyle property to its default value.
        /// </summary>
        public void ResetHeaderTextFormatStyle()
        {
            this.dateTimeInterval.ResetHeaderTextFormatStyle();
        }

        #endregion //HeaderTextFormatStyle

        #region HeaderTextOrientation

        /// <summary>
        /// Gets or sets the orientation of text displayed in the header.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// <see cref="DateTimeInterval.HeaderTextOrientation"/> can be used to change the orientation of the text displayed in each of the header 
        /// columns. For example, If a control is only displaying a two day range, you may want to set 
        /// <see cref="DateTimeInterval.HeaderTextOrientation"/> for the <see cref="TimelineControl.PrimaryInterval"/>, which represents
        /// the widths of each column, to Vertical, so that the day names can be shown vertically.
        /// </p>
        /// </remarks>
        [LocalizedCategory("LC_DateTimeInterval_Header")]
        [LocalizedDescription("LD_DateTimeInterval_HeaderTextOrientation")]
        public TextOrientationInfo HeaderTextOrientation
        {
            get { return this.dateTimeInterval.HeaderTextOrientation; }
            set { this.dateTimeInterval.HeaderTextOrientation = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeHeaderTextOrientation()
        {
            return this.dateTimeInterval.ShouldSerializeHeaderTextOrientation();
        }

        /// <summary>
        /// Resets the HeaderTextOrientation property to its default value.
        /// </summary>
        public void ResetHeaderTextOrientation()
        {
            this.dateTimeInterval.ResetHeaderTextOrientation();
        }

        #endregion //HeaderTextOrientation

        #region LabelAppearance

        /// <summary>
        /// Gets an object that allows you to control the formatting applied to the labels that represent this interval.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to control the formatting of an non-header label associated with the interval.</p>
        /// </remarks>
		/// <seealso cref="DateTimeInterval.LabelAppearance"/>
		/// <seealso cref="TimelineView"/>
		/// <seealso cref="DateTimeInterval.LabelToolTipText"/>
		/// <seealso cref="DateTimeInterval.LabelText"/>
		/// <seealso cref="AppearanceBase"/>
		[LocalizedCategory("LC_DateTimeInterval_Label")]
		[LocalizedDescription("LD_DateTimeInterval_LabelAppearance")]
        public Infragistics.Win.AppearanceBase LabelAppearance
        {
            get { return this.dateTimeInterval.LabelAppearance; }
            set { this.dateTimeInterval.LabelAppearance = value; }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeLabelAppearance()
        {
            return this.dateTimeInterval.ShouldSerializeLabelAppearance();
        }

        /// <summary>
        /// Resets the LabelAppearance property to its default value.
        /// </summary>
        public void ResetLabelAppearance()
        {
            this.dateTimeInterval.ResetLabelAppearance();
        }

        #endregion //LabelAppearance

        #region LabelText

        /// <summary>
        /// Gets or sets the value displayed in the label for the interval. This only applies to interval that are not the <see cref="TimelineControl.PrimaryInterval"/>.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_LabelText")]
        [LocalizedCategory("LC_DateTimeInterval_Label")]
        public string LabelText
        {
            get 
			{
                return this.dateTimeInterval.LabelText;
			}
            set
            {
                this.dateTimeInterval.LabelText = value;
            }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeLabelText()
        {
            return this.dateTimeInterval.ShouldSerializeLabelText();
        }

        /// <summary>
        /// Resets the LabelText property to its default value.
        /// </summary>
        public void ResetLabelText()
        {
            this.dateTimeInterval.ResetLabelText();
        }

        #endregion //LabelText

        #region LabelToolTipText

        /// <summary>
        /// Gets or sets the text which appears in the tooltip when the mouse hovers over the header of the interval.
        /// </summary>
        [LocalizedDescription("LD_DateTimeInterval_LabelToolTipText")]
        [LocalizedCategory("LC_DateTimeInterval_Label")]
        public string LabelToolTipText
        {
            get 
			{
                return this.dateTimeInterval.LabelToolTipText;
			}
            set
            {
                this.dateTimeInterval.LabelToolTipText = value;
            }
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeLabelToolTipText()
        {
            return this.dateTimeInterval.ShouldSerializeLabelToolTipText();
        }

        /// <summary>
        /// Resets the LabelToolTipText property to its default value.
        /// </summary>
        public void ResetLabelToolTipText()
        {
            this.dateTimeInterval.ResetLabelToolTipText();
        }

        #endregion //LabelToolTipText
    }
    #endregion //PrimaryIntervalPropertyGridWrapper class


    #region PrimaryIntervalPropertyGridWrapperDateInterval
    /// <summary>
    /// This class is not intended for direct usage.
    /// </summary>
    internal class PrimaryIntervalPropertyGridWrapperDateInterval : PrimaryIntervalPropertyGridWrapper
    {
        #region Constructor
        /// <summary>
        /// Creates an instance of PrimaryIntervalPropertyGridWrapperDateInterval.
        /// </summary>
        public PrimaryIntervalPropertyGridWrapperDateInterval(DateInterval dateInterval) 
            : base (dateInterval)
        {
        }

        #endregion //Constructor

        #region DateInterval

        /// <summary>
        /// Returns a strongely typed DateInterval.
        /// </summary>
        public DateInterval DateInterval
        {
            // Null when the wrapper was built around something other than a DateInterval; the
            // properties below would then throw.
            get { return this.dateTimeInterval as DateInterval; }
        }
        #endregion //DateInterval

        #region DateInterval Properties

        #region SynchronizingDate

        /// <summary>
        /// Determines when time-based Intervals begin.
        /// </summary>
        [ LocalizedCategory( "LC_DateTimeInterval_Interval" ), LocalizedDescription( "LD_DateInterval_SynchronizingDate" ) ]
        public DateTime SynchronizingDate
        {
            // Forwards to the wrapped DateInterval, so it requires a DateInterval to have been
            // passed to the constructor.
            get { return this.DateInterval.SynchronizingDate; }
            set { this.DateInterval.SynchronizingDate = value; }
        }

        /// <summary>
        /// Resets the SynchronizingDate property to its default value.
        /// </summary>
        public void ResetSynchronizingDate()
        {
            this.DateInterval.ResetSynchronizingDate();
        }

        /// <summary>
        /// Used by the VS serializer to determine if this property should be 
        /// persisted in code gen.
        /// </summary>
        /// <returns>True if the property should be serialized.</returns>
        protected bool ShouldSerializeSynchronizingDate()
        {
            return this.DateInterval.ShouldSerializeSynchronizingDate();
        }

		#endregion //SynchronizingDate

        #endregion //DateInterval Properties
    }
    #endregion //PrimaryIntervalPropertyGridWrapperDateInterval

    #region PrimaryIntervalPropertyGridWrapperTimeInterval
    
    /// <summary>
    /// This class is not intended for direct usage.
    /// </summary>
    internal class PrimaryIntervalPropertyGridWrapperTimeInterval : PrimaryIntervalPropertyGridWrapper
    {
        #region Constructor

        /// <summary>
        /// Creates an instance of PrimaryIntervalPropertyGridWrapperTimeInterval.
        /// </summary>
        /// <param name="timeInterval">The interval that is wrapped.</param>
        public PrimaryIntervalPropertyGridWrapperTimeInterval(TimeInterval timeInterval)
            : base (timeInterval)
        {
        }

        #endregion

        #region TimeInterval

        /// <summary>
        /// Returns a strongely typed TimeInterval.
        /// </summary>
        public TimeInterval TimeInterval
        {
            // Null unless the wrapped interval is a TimeInterval.
            get { return this.dateTimeInterval as TimeInterval; }
        }

        #endregion //TimeInterval
    }
    #endregion //PrimaryIntervalPropertyGridWrapperTimeInterval class


    #region DateTimeIntervalTypeConverter
    /// <summary>
    /// Provides a type converter to convert data values to and from a <see cref="DateTimeInterval"/>.
    /// </summary>
    public sealed class DateTimeIntervalTypeConverter : TypeConverter
    {
        #region Methods

        #region CanConvertTo
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">The context that describes the source for the value.</param>
        /// <param name="destinationType">The type to which to convert the object.</param>
        /// <returns>The method returns true if the <see cref="DateTimeIntervalTypeConverter"/> is able to convert the object to the specified type. </returns>
        /// <remarks>
        /// This converter method can convert the given object to various types. If the context or the destination type is unusable to the converter, the <see cref="TypeConverter.CanConvertTo"/> method returns false.
        /// </remarks>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            // Declares InstanceDescriptor support so the designer serializer can emit constructor
            // calls for intervals.
            if (destinationType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
		#endregion CanConvertTo

		#region ConvertTo
		/// <summary>
		/// Converts the given <see cref="DateTimeInterval"/> to another specified type.
		/// </summary>
		/// <param name="context">The context that describes current control instance for which the conversion is being performed.</param>
		/// <param name="culture">The culture which is being used.</param>
		/// <param name="value">The <see cref="DateTimeInterval"/> value that is being converted.</param>
		/// <param name="destinationType">The <see cref="Type"/> that the specified value needs to be converted to.</param>
		/// <returns>The converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
			// sanity check
            if (destinationType == null)
            {
                // The message comes from the localized resource; the exception is thrown before
                // any conversion is attempted.
                throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_13"));
            }

            // convert to string method
    		if (destinationType == typeof(string))
            {
				// if the value is a valid DateTimeInterval, return its ToString value
                if (value is DateTimeInterval)
                {
                    // Any DateTimeInterval, of either subclass, converts to its own ToString text.
                    return ((DateTimeInterval)value).ToString();
                }
            }
            // convert to InstanceDescriptor method
			else if (destinationType == typeof(InstanceDescriptor))
			{
				// if the given value is a TimeInterval
                if (value is TimeInterval)
                {
					// get the constructor
                    ConstructorInfo constructor = typeof(TimeInterval).GetConstructor(new Type[0]);
					
					// if valid, return a new InstanceDescriptor
                    if (constructor!=null)
                    {
                        // Checked TimeInterval first. A value that is neither subclass falls
                        // through to the base converter.
                        return new InstanceDescriptor(constructor, new object[0], false);
                    }
                }
				// otherwise, if the given value is a DateInterval
                else if (value is DateInterval)
                {
					// get the constructor
                    ConstructorInfo constructor = typeof(DateInterval).GetConstructor(new Type[0]);

					// if valid, return a new InstanceDescriptor
                    if (constructor != null)
                    {
						// Same pattern as for TimeInterval: a parameterless constructor and an
						// incomplete descriptor.
						return new InstanceDescriptor(constructor, new object[0], false);
                    }
                }
            }

			// return the base
            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion ConvertTo

        #endregion Methods
    }
    #endregion DateTimeIntervalTypeConverter  
  
    #region AdditionalIntervalsTypeConverter
	/// <summary>
	/// Provides a type converter to convert data values to and from a <see cref="DateTimeIntervalsCollection"/>.
	/// </summary>
	public sealed class AdditionalIntervalsTypeConverter : TypeConverter
    {
        #region Methods

        #region CanConvertTo
        /// <summary>
        /// Returns whether this converter can convert the object to the specified type, using the specified context.
        /// </summary>
        /// <param name="context">The context that describes the source for the value.</param>
        /// <param name="destinationType">The type to which to convert the object.</param>
        /// <returns>The method returns true if the <see cref="AdditionalIntervalsTypeConverter"/> is able to convert the object to the specified type. </returns>
        /// <remarks>
        /// This converter method can convert the given object to various types. If the context or the destination type is unusable to the converter, the <see cref="TypeConverter.CanConvertTo"/> method returns false.
        /// </remarks>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }
            return base.CanConvertTo(context, destinationType);
        }
        #endregion CanConvertTo

        #region ConvertTo
        /// <summary>
        /// Converts the given <see cref="DateTimeIntervalsCollection"/> to another specified type.
        /// </summary>
        /// <param name="context">The context that describes current control instance for which the conversion is being performed.</param>
        /// <param name="culture">The culture which is being used.</param>
        /// <param name="value">The <see cref="DateTimeIntervalsCollection"/> value that is being converted.</param>
        /// <param name="destinationType">The <see cref="Type"/> that the specified value needs to be converted to.</param>
        /// <returns>The converted value.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // sanity check
            if (destinationType == null)
            {
                throw new ArgumentNullException(Shared.SR.GetString("LE_V2_Exception_13"));
            }

            // convert to string method
            if (destinationType == typeof(string))
            {
                // if the value is a valid collection, return its count
                DateTimeIntervalsCollection addColl = value as DateTimeIntervalsCollection;
                if (addColl != null)
                {
                    // An empty collection shows localized default text. A non-empty one shows its
                    // count, e.g. "Count = 2", in fixed, non-localized wording.
                    if (addColl.Count <= 0)
                        return Shared.SR.GetString("AdditionalIntervalsTypeConverter_DefaultText");

                    return string.Format("Count = {0}", addColl.Count);
                }
                else
                    return string.Empty;
            }
            // return the base
            return base.ConvertTo(context, culture, value, destinationType);
        }
        #endregion ConvertTo

        #endregion Methods
    }
    #endregion AdditionalIntervalsTypeConverter  

    #region DateTimeFormatTypeEditor class

    /// <summary>
    /// Summary description for DateTimeFormatTypeEditor.
    /// </summary>
	[PermissionSet(SecurityAction.InheritanceDemand, Name = "FullTrust"),
	PermissionSet(SecurityAction.LinkDemand, Name = "FullTrust")]
    public class DateTimeFormatTypeEditor : UITypeEditor
    {
        #region Member Variables
        /// <summary>
        /// The kind of format list to offer. It stays DayOrWeek when the edited instance is neither
        /// a TimeInterval nor a DateInterval of months or years.
        /// </summary>
        private DateTimeFormat format = DateTimeFormat.DayOrWeek;
        /// <summary>
        /// Set on each edit. It is null when the instance is not an interval or a wrapper, and left
        /// unchanged when context is null.
        /// </summary>
        private string initialValue = string.Empty;

        /// <summary>
        /// Stored on the editor so the list box it creates can close the drop-down itself.
        /// </summary>
        private IWindowsFormsEditorService edSvc;
        private _DateTimeFormatsListBox lstDateTimeFormats;

        #endregion

		#region Base Class Overrides

		#region GetEditStyle

		/// <summary>
		/// Overridden. Gets <see cref="UITypeEditorEditStyle.DropDown"/> as the <see cref="UITypeEditorEditStyle"/>
		/// </summary>
		/// <param name="context">A type descriptor that furnishes additional information about a component.</param>
		/// <returns> <see cref="UITypeEditorEditStyle.DropDown"/></returns>
		public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			// The editor is shown as a drop-down list under the property grid entry.
			return UITypeEditorEditStyle.DropDown;
		}

		#endregion // GetEditStyle

		#region EditValue

		/// <summary>
        /// Edits the value of the specified object by selecting it from a drop-down list.
		/// </summary>
		/// <param name="context">A type descriptor that furnishes additional information about a component.</param>
		/// <param name="provider">A service provider object through which editing services may be obtained.</param>
        /// <param name="value">The object to edit</param>
        /// <returns>The object after the value has been edited</returns>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
			// get the editor service
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

			// support both intervals and their property grid wrappers
			TimeInterval ti;
			DateInterval di;
			// With a null context, format and initialValue keep whatever the previous edit on this
			// editor left.
			if (context != null)
			{
				ti = context.Instance as TimeInterval;
				if ( ti == null )
					ti = context.Instance as PrimaryIntervalPropertyGridWrapperTimeInterval != null ? ((PrimaryIntervalPropertyGridWrapperTimeInterval)context.Instance).TimeInterval : null;

				di = context.Instance as DateInterval;
				if ( di == null )
					di = context.Instance as PrimaryIntervalPropertyGridWrapperDateInterval != null ? ((PrimaryIntervalPropertyGridWrapperDateInterval)context.Instance).DateInterval : null;

				// Time intervals list time formats, month and year date intervals get their own
				// short lists, and every other date interval unit lists day or week formats.
				this.format = ti != null ? DateTimeFormat.Time : di != null && di.IntervalUnits == DateIntervalUnits.Months ? DateTimeFormat.Month : di != null && di.IntervalUnits == DateIntervalUnits.Years ? DateTimeFormat.Year : DateTimeFormat.DayOrWeek;
				this.initialValue = ti != null ? ti.HeaderTextFormat : di != null ? di.HeaderTextFormat : null;
			}

			// create an instance of the control
            _DateTimeFormatsListBox _formatsCtl = this.DateTimeFormatsListBox;

			// display it and wait for a user response.
            edSvc.DropDownControl(_formatsCtl);

			// get the selected string format
            _DateTimeFormatsListBox.ListItem li = _formatsCtl.SelectedItem as _DateTimeFormatsListBox.ListItem;
            // With no selection, or an empty value, the original value is returned, so
            // dismissing without a choice keeps the property.
            value = li == null || string.IsNullOrEmpty(li.Value) ? value : li.Value;

			// return the edited value
            return value;
        }
		
		#endregion // EditValue

		#endregion // Base Class Overrides

		#region Methods

        #region Properties

        #region DateTimeFormatsListBox
        /// <summary>
		/// Gets an instance of the <see cref="_DateTimeFormatsListBox"/>.
        /// </summary>
        private _DateTimeFormatsListBox DateTimeFormatsListBox
        {
            get
            {
				// create a new instance
                this.lstDateTimeFormats = new _DateTimeFormatsListBox(this.edSvc, this.format, this.initialValue);

				// set the border style
                this.lstDateTimeFormats.BorderStyle = BorderStyle.None;

                // set the default size
                this.lstDateTimeFormats.Size = new Size(360, 200);
                
				// return it
				return this.lstDateTimeFormats;
            }
        }
        #endregion DateTimeFormatsListBox

        #endregion Properties

        #endregion Methods

		#region _DateTimeFormatsListBox class
		/// <summary>
        /// Represents the UI which allows a user to select the desired date time format.
		/// </summary>
		internal class _DateTimeFormatsListBox : ListBox
		{
			#region Nested Data Members

			private IWindowsFormsEditorService edSvc;

			private DateTimeFormat formats = DateTimeFormat.DayOrWeek;

			/// <summary>
			/// True while Populate runs. OnClick reads it so that no click event during population
			/// closes the drop-down.
			/// </summary>
			private bool isPopulating;
			#endregion //Nested Data Members

			#region Constructor

			/// <summary>
            /// Initializes a new instance of the <see cref="_DateTimeFormatsListBox"/> class.
			/// </summary>
			/// <param name="edSvc">A reference to an IWindowsFormsEditorService that provides editing services.</param>
			/// <param name="formats">The kind of formats to list.</param>
			/// <param name="initialValue">The format that is initially selected.</param>
			public _DateTimeFormatsListBox(IWindowsFormsEditorService edSvc, DateTimeFormat formats, string initialValue)
			{
				this.edSvc = edSvc;

				this.formats = formats;

				// Must come before the initial selection, since setting Text selects a matching
				// item only once items exist.
				this.Populate();

				// An initial value that matches no listed item leaves nothing selected.
				if ( string.IsNullOrEmpty( initialValue ) == false )
					this.Text = initialValue;
			}

			#endregion //Constructor

			#region Base Class Overrides

			#region OnClick
			/// <summary>
			/// Overridden. Raises the <see cref="Control.Click"/> event.
			/// </summary>
			/// <param name="e">An EventArgs that contains the event data.</param>
			protected override void OnClick(EventArgs e)
			{
				// Any click outside population commits the current selection by closing the
				// drop-down.
				base.OnClick(e);

				// this method is also called while the control is being populated;
				// we don't want to close it then
				if ( this.isPopulating == false )
					this.edSvc.CloseDropDown();
			}
			#endregion OnClick

			#region OnKeyDown
			/// <summary>
			/// Raises the <see cref="Control.KeyDown"/> event.
			/// </summary>
			/// <param name="e">A KeyEventArgs that contains event data.</param>
			protected override void OnKeyDown(KeyEventArgs e)
			{
				base.OnKeyDown(e);

				// Enter commits the current selection; other keys keep normal list navigation.
				if (Keys.Return == e.KeyCode)
				{
					this.edSvc.CloseDropDown();
				}
			}
			#endregion OnKeyDown

			#endregion //Base Class Overrides


			#region Methods

			#region Properties

			#region Value

			/// <summary>
			/// Returns the value represented by the given selected <see cref="ListItem"/>.
			/// </summary>
			public string Value
			{
				get
				{
					ListItem item = this.SelectedItem as ListItem;

					if (null == item)
					{
						// No selection gives an empty string, not null.
						return string.Empty;
					}

					return item.Value;
				}
			}

			#endregion Value

			#endregion Properties

			#region Private methods

			#region Populate

			/// <summary>
			/// Populates the _DateTimeFormatsListBox.
			/// </summary>
			/// <returns>True if the pupluation was successful; false otherwise.</returns>
			private bool Populate()
			{
				try
				{
					this.isPopulating = true;
					// Items are cleared first, so calling Populate again rebuilds the list instead
					// of adding duplicates.
					this.Items.Clear();

					// get the current culture's date time format
					CultureInfo ci = CultureInfo.CurrentCulture;
					// Patterns and samples follow the current culture, so the list differs between
					// cultures.
					System.Globalization.DateTimeFormatInfo formatInfo = ci.DateTimeFormat;

					// get all the date/time patterns supported by the current culture
					string[] dateTimePatterns = formatInfo.GetAllDateTimePatterns();

					// set a date time to use as the sample
					DateTime sampleDateTime = DateTime.Today.AddHours(9);

					// create the string map
					System.Collections.Generic.Dictionary<string, object> map = new System.Collections.Generic.Dictionary<string, object>(dateTimePatterns.Length, StringComparer.InvariantCulture);

					switch( this.formats)
					{
						// Month and year intervals list only these fixed patterns and ignore the
						// culture's pattern list.
						case DateTimeFormat.Month:
							map.Add( "MMMMM", null );
							map.Add( "MMM", null );
							map.Add( "y", null );
							break;
						case DateTimeFormat.Year:
							map.Add( "yyyy", null );
							map.Add( "yy", null );
							break;
						case DateTimeFormat.Time:
						case DateTimeFormat.DayOrWeek:

							bool isTimeFormat = (this.formats == DateTimeFormat.Time );
							bool isNotTimeFormat = !isTimeFormat;

							// add generic time formats
							if ( isTimeFormat)
							{
								map.Add( "t", null );
								map.Add( "T", null );
								map.Add( "htt", null );
								map.Add( "HH", null );
							}
							else
							{
								map.Add( "d", null );
								map.Add( "D", null );
								map.Add( "ddd", null );
								map.Add( "dddd", null );
								map.Add( "M", null );
							}

							// iterate over each format to find the date/time patterns
							foreach (string curFormat in dateTimePatterns)
							{
								// Classifies a culture pattern as a time pattern only when it
								// starts with 'h' or 'H'. A date pattern that also contains a time
								// part, but starts with something else, is listed with the date
								// formats.
								bool hasTimeElement = curFormat.StartsWith( "h", StringComparison.InvariantCultureIgnoreCase );
								bool hasNoTimeElement = !(hasTimeElement);
								if ( hasTimeElement && isNotTimeFormat )
									continue;
								else if ( hasNoTimeElement && isTimeFormat )
									continue;

								// strip seconds from the time pattern so we just show hh:mm
								string temp = curFormat;
								// Same seconds stripping as DateTimeRange.Format. The ":s"
								// replacement must come first so the separator goes with the
								// seconds.
								temp = temp.Replace( ":s", string.Empty );
								temp = temp.Replace( "s", string.Empty );

								// add it to the map if it doesn't exist
								if (!map.ContainsKey(temp))
									map.Add(temp, null);
							}
							break;
					}

					// iterate over each of the keys and turn them into a ListItem
					foreach (var kvp in map)
					{
						// get the date format
						string curFormat = kvp.Key;

						// convert the DateTime "today" into a string using this format
						string testString = String.Empty;
						try
						{
							// Patterns that fail to format the sample are skipped, so only formats
							// that produce text reach the list.
							testString = sampleDateTime.ToString(curFormat);
						}
						catch // on invalid DateTime or FormatException, move to the next one
						{
							continue;
						}
						// format the display text (format: "{0} ({1})", {DateFormatString}, {SampleDateString}
						string displayText = string.Format("{0} ({1})", curFormat, testString);

						// create a new list item
						ListItem li = new ListItem(curFormat, displayText);

						// add the item
						this.Items.Add(li);
					}
				}
				finally
				{
					// Reset in finally, so an exception while populating cannot leave clicks
					// permanently unable to close the drop-down.
					this.isPopulating = false;
				}
				return true;
			}
			#endregion Populate
			#endregion //#region Private methods

			#region ListItem class
			/// <summary>
			/// Represents an item with our ListBox.
			/// </summary>
			internal class ListItem
			{
				private string value;
				private string text;

				/// <summary>
				/// Initializes a new instance of the ListItem class.
				/// </summary>
				/// <param name="value">The actual value of the item.</param>
				/// <param name="text">The text representation of the item.</param>
				internal ListItem(string value, string text)
				{
					this.value = value;
					this.text = text;
				}

				#region Value

				/// <summary>
				/// Gets the actual value of the item.
				/// </summary>
				internal string Value
				{
					get
					{
						// The raw format pattern, which is what EditValue returns to the property
						// grid.
						return this.value;
					}
				}

				#endregion Value

				#region Text

				/// <summary>
				/// Gets the text representation of the item.
				/// </summary>
				internal string Text
				{
					get
					{
						return this.text;
					}
				}

				#endregion Text

				#region ToString

				/// <summary>
				/// Returns a string representation of the instance.
				/// </summary>
				/// <returns>The text representation of the item.</returns>
				public override string ToString()
				{
					// ListBox displays items through ToString, so the list shows the pattern
					// together with its sample.
					return this.Text;
				}

				#endregion ToString
			}

			#endregion //ListItem

			#endregion //Methods
		}
		#endregion _DateTimeFormatsListBox class

		#region DateTimeFormat

		/// <summary>
		/// Chooses which family of formats the drop-down list offers.
		/// </summary>
		internal enum DateTimeFormat
		{
			Time,		// 0
			DayOrWeek,	// 1
			Month,		// 2
			Year,		// 3
		}

		#endregion DateTimeFormat
	}
	#endregion DateTimeFormatTypeEditor class
}
