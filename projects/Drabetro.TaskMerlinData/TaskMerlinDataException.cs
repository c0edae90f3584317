/*
 * Defines an exception type that any code can catch but only this assembly can construct.
 */
using System;

namespace Drabetro.TaskMerlin.Data
{
    public class TaskMerlinDataException : Exception
    {
        internal TaskMerlinDataException(string message) : base(message)
        {            
        }
        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        internal TaskMerlinDataException(string message, Exception ex) : base(message, ex)
        {
        }
    }
}
