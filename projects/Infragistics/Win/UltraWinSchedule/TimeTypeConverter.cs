using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinSchedule
{
    /// <summary>
    /// Time type converter.
    /// </summary>
    public class TimeTypeConverter : TypeConverter
    {

        /// <summary>
        /// CanConvertFrom override.
        /// </summary>
        /// <param name="context">A TypeDescriptionContext object that provides a format context.</param>
        /// <param name="sourceType">A Type that represents the type you wish to convert from.</param>
        /// <returns>A Boolean value.</returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
                return true;
            if (sourceType == typeof(DateTime))
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        /// CanConvertTo override.
        /// </summary>
        /// <param name="context">A TypeDescriptionContext object that provides a format context.</param>
        /// <param name="destinationType">A Type that represents the type you wish to convert to.</param>
        /// <returns>A Boolean value.</returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(System.ComponentModel.TypeDescriptor))
                return true;
            if (destinationType == typeof(string))
                return true;
            if (destinationType == typeof(DateTime))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// ConvertFrom override.
        /// </summary>
        /// <param name="context">The TypeDescription object that provides a format context.</param>
        /// <param name="culture">A CultureInfo object that specifies a culture as the target culture.</param>
        /// <param name="value">The Object to convert.</param>
        /// <returns>The converted object.</returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // Text that is not a date gives null instead of an exception; other parse failures are
            // wrapped with the value and its type.
            if (value is string)
            {
                try
                {
                    DateTime time;
                    try
                    {
                        time = DateTime.Parse((string)value);
                    }
                    catch (FormatException)
                    {
                        return null;
                    }

                    return time;
                }
                catch (Exception ex)
                {
                    throw new Exception(SR.GetString("LER_Exception_380", new object[] { value, value.GetType() }), ex);
                }
            }
            else
            {
                if (value is DateTime)
                    return ((DateTime)value).ToString("t");
                else
                    return base.ConvertFrom(context, culture, value);
            }
        }

        /// <summary>
        /// ConvertTo override.
        /// </summary>
        /// <param name="context">A TypeDescriptionContext object that provides a format context.</param>
        /// <param name="culture">A CultureInfo object that specifies a culture as the target culture.</param>
        /// <param name="value">The Object to convert.</param>
        /// <param name="destinationType">A Type that represents the type you wish to convert to.</param>
        /// <returns>An Object.</returns>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == null)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_28"));

            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                if (value is DateTime)
                {
                    // Designer serialization rebuilds the value from its ticks, so date and time
                    // both persist, not only the time of day.
                    ConstructorInfo info = value.GetType().GetConstructor(new Type[] { typeof(long) });
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { ((DateTime)value).Ticks });
                }
                else if (value is string)
                {
                    try
                    {
                        DateTime time = DateTime.Parse((string)value);
                        ConstructorInfo info = typeof(DateTime).GetConstructor(new Type[] { typeof(long) });
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { time.Ticks });
                    }
                    catch (FormatException)
                    {
                        // Unparsable text serializes as null instead of failing the designer.
                        return null;
                    }
                }
            }
            else if (destinationType == typeof(DateTime) && value is string)
            {
                try
                {
                    DateTime time = DateTime.Parse((string)value);
                    return time;
                }
                catch (FormatException)
                {
                    return null;
                }
            }
            else if (destinationType == typeof(string) && value is DateTime)
            {
                // The "t" format keeps only the short time, so the date part is dropped on
                // display.
                return ((DateTime)value).ToString("t");
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

       
    }
}
