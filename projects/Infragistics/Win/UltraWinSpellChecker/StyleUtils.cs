/*
 * Provides the style helpers for the spell checker's two custom app-styling properties, keyed by
 * the CustomProperty enum. A flat info array with six slots per property is the single source for
 * both the property definitions given to the styling framework and the cached name list, so the
 * enum order must match that array. Value lookups go through the component's role: first its
 * per-property cache, then the role's stored style value resolved against the control and default
 * values.
 */
namespace Infragistics.Win.UltraWinSpellChecker
{
    using System;
    using System.Drawing;
    using Infragistics.Win.AppStyling;
    using Infragistics.Win.AppStyling.Definitions;
    using Infragistics.Win.AppStyling.Runtime;
    using Infragistics.Win.Misc;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Collections;
	using Infragistics.Shared;

    /// <summary>
    /// Utility class for the StyleUtils for the UltraWinSpellChecker
    /// </summary>
    internal sealed class StyleUtils
    {
        // When a new property is defined must make sure
        // it's added to the CustomProperty enum of 
        // GetCustomPropertiesInfo below.
        // --
        internal enum CustomProperty
        {
            // Property names.
            // --
            UnderlineSpellingErrorColor,
            UnderlineSpellingErrorStyle,

            /// <summary>
            /// The role sizes its property cache as LastValue + 1, so this must name the last
            /// member.
            /// </summary>
            LastValue = UnderlineSpellingErrorStyle,
        }

        /// <summary>
        /// Built on the first call to GetCustomPropertyNames and reused afterwards, which avoids
        /// rebuilding the info array and repeating its resource string lookups.
        /// </summary>
        private static string[] cachedCustomPropertyNames = null;

        #region Constructor

        // Hidden constructor since all of the members on this
        // class are static.
        //
        private StyleUtils() { }

        #endregion // Constructor

        /// <summary>
        /// Gets the resolution order from the spell checker's component role.
        /// </summary>
        internal static ResolutionOrderInfo GetResolutionOrder(UltraSpellChecker spellChecker)
        {
            return spellChecker.ComponentRole.GetResolutionOrderInfo();
        }

        /// <summary>
        /// The enum's integer value is also the slot index the role's cache uses.
        /// </summary>
        internal static bool GetCachedPropertyVal(UltraSpellChecker spellChecker, CustomProperty prop, out object val)
        {
            return GetCachedPropertyVal(spellChecker, (int)prop, out val);
        }

        /// <summary>
        /// internal version of the method that takes an integer for the property id.
        /// </summary>
        private static bool GetCachedPropertyVal(UltraSpellChecker spellChecker, int prop, out object val)
        {
            ComponentRole role = GetComponentRole(spellChecker);

            val = null;

            // With no spell checker or no role nothing is cached, so the caller gets false and val
            // stays null.
            if (role != null)
                return role.GetCachedProperty(prop, ref val);

            return false;
        }

        /// <summary>
        /// Returns the cached value when the role has one; otherwise the value is resolved and
        /// cached. The cache is emptied only through DirtyCachedPropertyVals.
        /// </summary>
        internal static object GetCachedPropertyVal(UltraSpellChecker spellChecker, CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            object val;
            if (!GetCachedPropertyVal(spellChecker, prop, out val))
                val = CachePropertyValue(spellChecker, prop, controlVal, defVal, resolveVal);
            return val;
        }

        /// <summary>
        /// Substitutes resolveVal when val equals the not-set value. The first test compares
        /// references, so it passes unless defVal and resolveVal are the same object. For example,
        /// val Color.Empty with defVal Color.Empty and resolveVal null yields null.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            if ((defVal != resolveVal) &&
                object.Equals(val, defVal))
            {
                return resolveVal;
            }
            return val;
        }

        internal static object CachePropertyValue(UltraSpellChecker spellChecker, CustomProperty prop, object controlVal, object notSetVal, object fallbackVal)
        {
            ComponentRole role = GetComponentRole(spellChecker);

            if (role != null)
            {
                string propName = GetCustomPropertyName(prop);
                object val = null;
                // The role's stored style value is read only if the role defines this property;
                // otherwise null is passed on as the style value.
                if (role.HasProperty(propName))
                    val = role.GetProperty(GetCustomPropertyName(prop));
                return role.CachePropertyValue(val, controlVal, notSetVal, fallbackVal, (int)prop);
            }

            // Without a role nothing is cached, and the control value is resolved directly.
            return ResolveValueHelper(controlVal, notSetVal, fallbackVal);
        }

        /// <summary>
        /// Clears the role's cached values so the next GetCachedPropertyVal recomputes them; with
        /// no role it does nothing.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraSpellChecker spellChecker)
        {
            ComponentRole role = GetComponentRole(spellChecker);

            if (role != null)
                role.ClearCachedPropertyValues();
        }

        private static string[] GetCustomPropertyNames()
        {
            if (cachedCustomPropertyNames != null)
                return cachedCustomPropertyNames;

            object[] propInfoList = GetCustomPropertiesInfo();
            // Six info slots per property, so the current two properties give a 12-element array
            // and a 2-element name array.
            string[] propNames = new string[propInfoList.Length / 6];

            // The cached property info list contains the property counts
            // multipled by 6. We shouldn't do this, however we are running
            // out time to implement styling to Vista and do not want to 
            // change the cached list in case it might cause problems elsewhere.
            // --
            for (int i = 0; i < propInfoList.Length; i += 6)
                propNames[i / 6] = (string)propInfoList[i];

            return cachedCustomPropertyNames = propNames;
        }


        internal static string GetCustomPropertyName(CustomProperty prop)
        {
            string[] customProps = GetCustomPropertyNames();
            // Indexes by the enum's integer value, which is why the info array must follow enum
            // order; UnderlineSpellingErrorStyle (1) reads the name stored at info slot 6.
            return customProps[(int)prop];
        }

        private static object[] GetCustomPropertiesInfo()
        {
            // This must be sequenced in the same order as the 
            // actual enum StyleUtils.CustomProperty.
            return new object[] {
                #region UnderlineSpellingErrorColor

                "UnderlineSpellingErrorColor", 
				typeof(Color), Color.Empty, null, null, 
                
				SR.GetString("LD_AppStyling_UnderlineSpellingErrorColor"),

				#endregion Underline Error Color

				#region UnderlineSpellingErrorStyle

				"UnderlineSpellingErrorStyle", 
					typeof(UnderlineErrorsStyle), UnderlineErrorsStyle.Default, null, null, 
					SR.GetString("LD_AppStyling_UnderlineSpellingErrorStyle"),

                #endregion Underline Error Style
			};
        }

        /// <summary>
        /// Builds one AppStyleProperty per six-slot group, in enum order, for the component role
        /// definition.
        /// </summary>
        internal static AppStyleProperty[] GetCustomProperties()
        {
            object[] info = GetCustomPropertiesInfo();
            ArrayList properties = new ArrayList();

            for (int i = 0; i < info.Length; i += 6)
            {
                string name = (string)info[i];
                Type type = (Type)info[1 + i];
                object defVal = info[2 + i];
                AppStylePropertyConverter converter = 
                    (AppStylePropertyConverter)info[3 + i];
                ValueConstraint constraint = 
                    (ValueConstraint)info[4 + i];
                string desc = (string)info[5 + i];
                
                // Slots 3 and 4 are null for both properties, so neither gets a converter or a
                // constraint.
                AppStyleProperty prop = new AppStyleProperty(name, type, converter);
                prop.DefaultValue = defVal;
                prop.Constraint = constraint;
                prop.Description = desc;                
                properties.Add(prop);
            }            

            return (AppStyleProperty[])(properties.ToArray(typeof(AppStyleProperty)));  
        }

        /// <summary>
        /// Returns null when no spell checker is given, which the helpers above treat as having no
        /// role.
        /// </summary>
        internal static ComponentRole GetComponentRole(UltraSpellChecker spellChecker)
        {
            return spellChecker != null ? spellChecker.ComponentRole : null;
        }
    }
}
