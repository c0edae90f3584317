/*
 * Serializable filter data: a parentheses flag plus template and query strings, defaulting to
 * false and empty.
 */
using System;

namespace Drabetro.TaskMerlin
{
    [Serializable]
    public class PermissionsFilter
    {
        public bool HasParentheses = false;
        public string Template = string.Empty;
        public string Query = string.Empty;
    }
}
