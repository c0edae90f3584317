namespace Infragistics.Shared {
    using System;
    using System.Resources;
    using System.Threading;
    using System.Globalization;
    using System.Reflection;

    /// <summary>
    /// Looks up localized strings and objects across one or more resource sets held in this
    /// assembly.
    /// </summary>
    internal sealed class SR {
        // The static loader object is created once so GetString can be static.
        private static SR loader = null;
        private ResourceManager[] resources = null;

        // Constructors are not guaranteed to be called once.  So we initialize
        // our instance in the static GetLoader method.
        private SR() {
			// Several base names may be joined with semicolons; each non-empty one becomes its own
			// resource manager, searched in order.
			string baseName = "Infragistics.Win.UltraWinSpellChecker.strings";

			if (baseName != null)
			{
				string[] baseNames = baseName.Split(';'); // multiple names are semi-colon delimited (eg. string1;string2;string3)
				int nonEmptyNames = 0;

				foreach (string name in baseNames)
					if (name != null && name.Length > 0)
						nonEmptyNames++;

				// Sized to the non-empty names only, so empty entries such as those from a
				// trailing semicolon leave no null slots.
				this.resources = new ResourceManager[nonEmptyNames];

				if (nonEmptyNames > 0)
				{
					Assembly assembly = this.GetType().Assembly;

					// The index i walks every split entry while j only advances for kept ones,
					// keeping the array dense.
					for (int i = 0, j = 0; i < baseNames.Length; i++)
						if (baseNames[i] != null && baseNames[i].Length > 0)
							this.resources[j++] = new ResourceManager(baseNames[i], assembly);
				}
			}
        }

        /// <summary>
        /// Thread-safe lazy initialization for a loader
        /// </summary>
        private static SR GetLoader() {
            // Double-checked locking: the outer test skips the lock once loaded, and the inner
            // test stops two threads that both saw null from each building a loader.
            if (loader == null) {
                System.Type type = typeof(SR);
                System.Threading.Monitor.Enter(type);
                try {
                    if (loader == null) {
                        loader = new SR();
                    }
                }
                finally {
                    System.Threading.Monitor.Exit(type);
                }
            }
            return loader;
        }

		/// <summary>
        /// Retrieves the requested string from the resource. 
        /// </summary>
        /// <param name="name">The name of string to be retrived.</param>
        public static string GetString(string name) {
            return GetString((System.Globalization.CultureInfo)null, name);
        }

        /// <summary>
        /// Retrieves the string with the name parameter and localizes it with the args object parameters.
        /// </summary>
        /// <param name="name">The name of a string to retrieve.</param>
        /// <param name="args">The list of objects to localize the string.</param>
        public static string GetString(string name, params object[] args) {
            return GetString((System.Globalization.CultureInfo)null, name, args);
        }

		/// <summary>
		/// Retrieves the specified string for a specific culture
		/// </summary>
        public static string GetString(System.Globalization.CultureInfo culture, string name) {
            return GetString(culture, name, null);
        }

		/// <summary>
		/// Retrieves the specified string for a specific culture, using the specified arguments.
		/// </summary>
        public static string GetString(System.Globalization.CultureInfo culture, string name, params object[] args) {
            return GetStringHelper(true, culture, name, args);
        }

		/// <summary>
		/// Retrieves the requested string from the resource.
		/// </summary>
		/// <param name="allowCustomizedStrings">Indicates whether to use customized strings when getting the string.</param>
		/// <param name="culture">The CultureInfo instance to use when retrieveing the string.</param>
		/// <param name="name">The name of string to retrive.</param>
		/// <param name="args">The object arguments to use when format the string.</param>
        private static string GetStringHelper(bool allowCustomizedStrings, System.Globalization.CultureInfo culture, string name, params object[] args) {
            string s = null;

            // A customizer string, when present, takes precedence over the resource value, and it
            // is still formatted with the args below.
            if (allowCustomizedStrings)
                s = global::ResourceCustomizerLocator.Customizer.GetCustomizedString(name);

            if (s == null) {
                SR loader = GetLoader();
                // A missing resource yields an empty string rather than null, so callers can
                // always use the result.
                if (loader == null)
                    return string.Empty;
                s = loader.GetString(name, culture);
                if (s == null)
                    s = string.Empty;
            }
            // Formatting is skipped without args, and also for strings of two characters or fewer,
            // which cannot hold a placeholder such as "{0}".
            if (args != null && args.Length > 0 && s.Length > 2) {

                // In rare cases this can throw - one such example we
                // encountered is when the App changes the UI culture to a sub-culture (in our cases GB)
                // that VS doesn't support - but we should be safe since for such cases the operation
                // inside the try block should simply throw.
                //
                try
                {
                    // A format failure is swallowed and the unformatted text is returned instead
                    // of throwing.
                    s = string.Format(null, s, args);
                }
                catch
                {
                }
            }
            return s;
        }

        private string GetString(string name, System.Globalization.CultureInfo culture) {
            // First match wins, so earlier base names shadow later ones for the same key.
            foreach (ResourceManager res in this.resources)
            {
                string candidate;
                if ((candidate = res.GetString(name, culture)) != null)
                    return candidate;
            }

            return null;
        }

		/// <summary>
		/// Retrieves the requested string from the resource.
		/// If there's an available customized string returned by the configured customizer
		/// it will be ignored and the uncustomized string will be returned
		/// </summary>
		/// <param name="name">The name of string to retrive.</param>
        public static string GetUncustomizedString(string name) {
            return GetUncustomizedString((System.Globalization.CultureInfo)null, name);
        }

		/// <summary>
		/// Retrieves the requested string from the resource.
		/// If there's an available customized string returned by the configured customizer
		/// it will be ignored and the uncustomized string will be returned
		/// </summary>
		/// <param name="name">The name of string to retrive.</param>
		/// <param name="args">The object arguments to use when format the string.</param>
        public static string GetUncustomizedString(string name, params object[] args) {
            return GetUncustomizedString((System.Globalization.CultureInfo)null, name, args);
        }

        /// <summary>
        /// Retrieves the specified string for a specific culture
        /// </summary>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name)
        {
            return GetUncustomizedString(culture, name, null);
        }

        /// <summary>
        /// Retrieves the specified string for a specific culture, using the specified arguments.
        /// If there's an available customized string returned by the configured customizer
        /// it will be ignored and the uncustomized string will be returned
        /// </summary>
        public static string GetUncustomizedString(System.Globalization.CultureInfo culture, string name, params object[] args)
        {
            return GetStringHelper(false, culture, name, args);
        }

		/// <summary>
		/// Retrieve the object from the resource.
		/// </summary>
		/// <param name="name">The name of object to get.</param>
        public static object GetObject(string name) {
            return GetObject((System.Globalization.CultureInfo)null, name);
        }

        /// <summary>
        /// Never consults the customizer; objects come only from the resource sets.
        /// </summary>
        public static object GetObject(System.Globalization.CultureInfo culture, string name) {
            SR loader = GetLoader();
            if (loader == null)
                return null;
            return loader.GetObject(name, culture);
        }

        private object GetObject(string name, System.Globalization.CultureInfo culture)
        {
            foreach (ResourceManager res in this.resources)
            {
                object candidate;
				if ((candidate = res.GetObject(name, culture)) != null)
                    return candidate;
            }
            return null;
        }
    }
}
