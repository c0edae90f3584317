/*
 * An internal List<string> subclass with no added members.
 */
using System.Collections.Generic;


namespace Drabetro.TaskMerlin
{
    internal class StringList : List<string>
    {
        public StringList()
        {
        }
    }
}
