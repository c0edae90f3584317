namespace Infragistics.Shared 
{
    using System;
    using System.Resources;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Infragistics-specific string resource manager class that provides helper methods for
    /// accessing strings and objects from the assembly's resource file. SR means 'string
    /// and resource' and helps with loading strings using resx and avoids having to hard
    /// code strings in the source code
    /// </summary>
    internal sealed class SR
    {
	    // a single instance of this class shared by all loaded assemblies
	    private static SR loader;

	    // our list of the ResourceManagers for the resources categories
	    private ResourceManager[] resources;

	    /// <summary>
	    /// BaseResourceName may list several resource bases separated by ';'. Empty entries are
	    /// skipped, and each of the rest gets a ResourceManager in list order.
	    /// </summary>
	    private SR()
	    {
		    string resFiles = AssemblyRef.BaseResourceName;
		    string[] files = resFiles.Split(';');

		    int count = 0;

		    foreach (string file in files)
		    {
			    // Counted first so the array has exactly one slot for each non-empty name.
			    if ( file != null && file.Length > 0 )
				    count ++;
		    }

		    this.resources = new ResourceManager[count];

            // Resources are loaded from the assembly that holds SR, which is the same assembly as
            // AssemblyRef.
            Assembly assembly = this.GetType().Assembly;
		    {
			    int index = 0;

			    foreach (string file in files)
			    {
				    if ( file != null && file.Length > 0 )
					    this.resources[index++] = new ResourceManager( file, assembly );
			    }
		    }
	    }

	    /// <summary>
	    /// Double-checked locking creates one loader per process. The second null check stops two
	    /// threads that both passed the first check from each building one.
	    /// </summary>
	    private static SR GetLoader()
	    {
		    if (SR.loader == null)
		    {
			    Type typeFromHandle = typeof(SR);
               // The lock object is the SR type itself, so other code that locks on typeof(SR)
               // will wait on this.
               System.Threading.Monitor.Enter(typeFromHandle);
			    try
			    {
				    if (SR.loader == null)
				    {
					    SR.loader = new SR();
				    }
			    }
			    finally
			    {
				    System.Threading.Monitor.Exit(typeFromHandle);
			    }
		    }
		    return SR.loader;
	    }

	    #region GetString


        /// <summary>
        /// Returns the localized resource string for the specified name using the current UI culture.
        /// </summary>
        /// <param name="name">The name of the string in the resx file.</param>
        /// <returns>The localized string</returns>
	    public static string GetString( string name )
	    {
		    // A null culture makes ResourceManager use the current UI culture.
		    return GetString( null as CultureInfo, name );
	    }

        /// <summary>
        /// Returns the localized resource string for the specified name, formatting it with the specified
        /// arguments using the current UI culture.
        /// </summary>
        /// <param name="name">The name of the string in the resx file. </param>
        /// <param name="args">An Object array that contains zero or more objects to format.</param>
        /// <returns>The localized string</returns>
	    public static string GetString( string name, params object[] args )
	    {
		    return GetString( null as CultureInfo, name, args ); 
	    }

        /// <summary>
        /// Returns the localized resource string for the specified name and culture.
        /// </summary>
        /// <param name="culture">The culture for which to get the resource</param>
        /// <param name="name">The name of the string in the resx file. </param>
        /// <returns>The localized string</returns>
	    public static string GetString( CultureInfo culture, string name )
	    {
		    return GetString( culture, name, null );
	    }

		/// <summary>
		/// Returns the localized resource string for the specified name, formatting it with the specified
		/// arguments using the specified culture.
		/// </summary>
		/// <param name="culture">If null, the current UI culture will be used.</param>
		/// <param name="name">The name of the string in the resx file. </param>
		/// <param name="args">An Object array that contains zero or more objects to format.</param>
		/// <returns>The localized string</returns>
	    public static string GetString( CultureInfo culture, string name, params object[] args )
	    {
		    return GetStringHelper( true, culture, name, args );
	    }

	    /// <summary>
	    /// Customized strings take priority over the resx strings when they are allowed. A missing
	    /// name yields an empty string, never null.
	    /// </summary>
	    private static string GetStringHelper(bool allowCustomizedStrings, CultureInfo culture, string name, params object[] args)
	    {
            string s = null;

            // The uncustomized overloads skip the customizer, so they always return the text from
            // the resource files.
            if (allowCustomizedStrings)
                s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (s == null)
            {
                SR sR = GetLoader();

                if (sR == null)
                {
                    return string.Empty;
                }

                s = sR.GetString(name, culture);

                if (s == null)
                {
                    s = string.Empty;
                }
            }
            // Formatting is skipped unless there is at least one argument and the string is longer
            // than 2 characters. For example, "{0}" is 3 characters and gets formatted, while "ab"
            // is returned as is.
            if ((args != null) && (args.Length > 0) && s.Length > 2)
            {
                try
                {
                    // A null provider formats with the current culture, not the culture the string
                    // was looked up in.
                    s = string.Format(null, s, args);
                }
                catch
                {
                }
            }
            return s;
	    }

        /// <summary>
        /// Returns a localized string for the specified name from the any of the localization resource
        /// files using the specified culture.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        private string GetString(string name, CultureInfo culture)
        {
            // The first resource file that has the name wins, so earlier entries in
            // BaseResourceName override later ones.
            foreach (ResourceManager sR in this.resources)
            {
                string s = sR.GetString(name, culture);
                if (s != null)
                    return s;
            }
            return null;
        }

	    #endregion // GetString

        #region GetUncustomizedString
        /// <summary>
        /// Returns the uncustomized string for the specified name using the current UI culture.
        /// </summary>
        /// <param name="name">The name of the string.</param>
        /// <returns>The localized string</returns>
        public static string GetUncustomizedString(string name)
        {
            return GetUncustomizedString(null as CultureInfo, name);
        }

        /// <summary>
        /// Returns the uncustomized resource string for the specified name, formatting it with the specified
        /// arguments using the current UI culture.
        /// </summary>
        /// <param name="name">The name of the string in the resx file. </param>
        /// <param name="args">An Object array that contains zero or more objects to format.</param>
        /// <returns>The localized string</returns>
        public static string GetUncustomizedString(string name, params object[] args)
        {
            return GetUncustomizedString(null as CultureInfo, name, args);
        }

        /// <summary>
        /// Returns the uncustomized resource string for the specified name and culture.
        /// </summary>
        /// <param name="culture">The culture.</param>
        /// <param name="name">The name of the string in the resx file. </param>
        /// <returns>The localized string</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, null);
        }

        /// <summary>
        /// Returns the uncustomized resource string for the specified name, formatting it with the specified
        /// arguments using the specified culture.
        /// </summary>
        /// <param name="culture">If null, the current UI culture will be used.</param>
        /// <param name="name">The name of the string in the resx file. </param>
        /// <param name="args">An Object array that contains zero or more objects to format.</param>
        /// <returns>The localized string</returns>
        public static string GetUncustomizedString(CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }
        #endregion //GetUncustomizedString

	    #region GetObject

        /// <summary>
        /// Returns the localized resource objet for the specified name and culture.
        /// </summary>
        /// <param name="name">The name of the object in the resx file. </param>
        /// <returns>The localized object</returns>
	    public static object GetObject( string name )
	    {
		    return GetObject( null as CultureInfo, name );
	    }

        /// <summary>
        /// Returns the localized resource object for the specified name and culture.
        /// </summary>
        /// <param name="culture">The culture for which to get the resource</param>
        /// <param name="name">The name of the object in the resx file. </param>
        /// <returns>The localized object</returns>
	    public static object GetObject( CultureInfo culture, string name  )
	    {
		    // Objects bypass the customizer and come only from the resource files. A missing name
		    // returns null.
		    SR sR = GetLoader();
		    if (sR == null)
		    {
			    return null;
		    }
		    return sR.GetObject( name, culture );
	    }

        /// <summary>
        /// Returns a localized object for the specified name from the any of the localization resource
        /// files using the specified culture.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        private object GetObject(string name, CultureInfo culture)
        {
            foreach (ResourceManager sR in this.resources)
            {
                object o = sR.GetObject(name, culture);
                if (o != null)
                    return o;
            }
            return null;
        }

	    #endregion // GetObject

    } // class SR
}// namespace Infragistics.Shared

namespace Infragistics.Shared 
{
	using System;
	using System.ComponentModel;

	#region LocalizedCategoryAttribute

	/// <summary>
	/// General purpose localized category attribute. Can be used on any assembly.
	/// </summary>
	[AttributeUsage( System.AttributeTargets.All, AllowMultiple = false, Inherited = true )]
	internal sealed class LocalizedCategoryAttribute : System.ComponentModel.CategoryAttribute
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="category">The name of the category.</param>
		public LocalizedCategoryAttribute( string category )
			: base( category )
		{
		}

		/// <summary>
		/// Returns an uncustomized string from the assembly's string table where the name is the value parameter.
		/// </summary>
		/// <param name="value">The name of the string in the string table and the value in all cultures.</param>
		/// <returns>The uncustomized string.</returns>
        protected override string GetLocalizedString(string value)
		{
			// Categories use the uncustomized text, so a string customizer cannot change designer
			// categories.
			return SR.GetUncustomizedString( null as System.Globalization.CultureInfo, value );
		}
	}

	#endregion // LocalizedCategoryAttribute
}
