/*
 * Declares three marker attributes with no behavior of their own: two for classes, methods and
 * fields, where the second also allows parameters, and one for assemblies that stores a single
 * string.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field)]
    public class ObfuscateAttribute : Attribute
    {
        public ObfuscateAttribute()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Field |AttributeTargets.Parameter)]
    public class DoNotObfuscateAttribute : Attribute
    {
        public DoNotObfuscateAttribute()
        {
        }
    }  
    
    /// <summary>
    /// AllowMultiple lets one assembly carry several instances, each holding its own string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple=true)]
    public class ObfuscateBlockAttribute : Attribute
    {
        #region Data Members

        string M_BlockString;
        
        #endregion

        /// <summary>
        /// The string is only kept in a private field; the attribute exposes no member to read it
        /// back.
        /// </summary>
        public ObfuscateBlockAttribute(string blockString)
        {
            M_BlockString = blockString;
        }
    }
}
