using System;

namespace Drabetro.TaskMerlin.Utils
{
    /// <summary>
    /// Grab info from command line arguments.
    /// </summary>
    public class CommandLine
    {
        /// <summary>
        /// Gets the value of an option from the command line arguments.  Comparison
        /// is case-insensitive.  If there are multiple entries in the list of so-called
        /// command-line option arguments that start with the given string, the first one
        /// that matches is returned.  In this way, you can make command line option args
        /// that are not strictly unambiguous, but will still be useful to applications.
        /// </summary>
        /// <param name="cmdLineArgs">Array of command-line arguments from Main function.</param>
        /// <param name="option">Option to look for, such as: /server=</param>
        /// <param name="defaultValue">Value to return if the option is not found.</param>
        /// <returns>The value of the option, without the leading option text; otherwise, the default value.</returns>
        public static string GetOption(string[] cmdLineArgs, string option, string defaultValue)
        {
            foreach (string arg in cmdLineArgs)
            {
                // Prefix match, so an argument like /server=abc matches option /server= and yields
                // abc; the first matching argument wins and later ones are ignored. The length
                // check keeps Substring from throwing on arguments shorter than the option.
                if (arg.Length >= option.Length && arg.Substring(0, option.Length).ToLower() == option.ToLower())
                    return arg.Substring(option.Length);
            }
            // An empty argument array, or no match, returns the default unchanged, which may
            // itself be null.
            return defaultValue;
        }

        /// <summary>
        /// Determines if a given flag exists in a list of command-line arguments.  Comparison
        /// is case-insensitive.
        /// </summary>
        /// <param name="cmdLineArgs">Array of command-line arguments from Main function.</param>
        /// <param name="flag">Argument to look for.</param>
        /// <returns>true if the flag is found.</returns>
        public static bool GetFlag(string[] cmdLineArgs, string flag)
        {
            foreach (string arg in cmdLineArgs)
            {
                // Whole-string match, unlike GetOption, so a flag given with a trailing value does
                // not count.
                if (arg.ToLower() == flag.ToLower())
                    return true;
            }
            return false;
        }
    }
}
