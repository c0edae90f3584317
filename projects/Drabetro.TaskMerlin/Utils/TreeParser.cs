using System;

namespace Drabetro.TaskMerlin.Utils
{
     public class TreeParser
    {
        /// <summary>
        /// Tokens are either category tokens ("Agendas") or Cpt tokens ("+188(34)")
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static bool IsTokenText(string content)
        {
            if (content.Length == 0)
            {
                return true;
            }
            return (content[0] == '+');
        }


        /// <summary>
        /// If its a first level token, returns it raw.  Otherwise,
        /// it strips off the +.
        /// </summary>
        /// <param name="content"></param>
        /// <param name="stripPlus"></param>
        /// <returns></returns>
        public static string GetCategoryID(string content, bool stripPlus)
        {
            if (content.Length == 0)
            {
                return string.Empty;
            }
            string token = string.Empty;

            int i=0;
            if (stripPlus && IsTokenText(content)){
                i = 1;
            }
            while (i < content.Length)
            {
                if (content[i] == '(')
                {
                    break;
                }
                token += content[i];
                i++;
            }
            return token;
        }
        /// <summary>
        /// Returns only the first level 
        /// string "8(+3(1,2,-,4),+5,+2(8(+1),+2))"
        /// returns   "+3(1,2,-,4),+5,+2(8(+1),+2)"
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetChildTokens(string content)
        {
            if (content.Length == 0)
            {
                return string.Empty;
            }
            string childTokens = string.Empty;

            int i = 0;
            int level = 0;
            while (i < content.Length)
            {
                if (content[i] == ')')
                {
                    level--;
                }
                if (level >= 1)
                {
                    childTokens += content[i];
                }
                if (content[i] == '(')
                {
                    level++;
                }                
                i++;
            }
            return childTokens;
        }
        /// <summary>
        /// Gets the first token by itself
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string GetToken(string content)
        {
            if (content.Length == 0)
            {
                return string.Empty;
            }
            string token = string.Empty;

            int i = 0;
            int level = 0;
            while (i < content.Length)
            {
                if (content[i] == '(')
                {
                    level++;
                }
                if (content[i] == ')')
                {
                    level--;
                }
                if (content[i] == ',' && level==0)
                {
                    break;
                }
                token += content[i];
                i++;
            }
            return token;
        }

        /// <summary>
        /// Strips off the first token from the parent
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string StripToken(string content)
        {
            /// Its like a pop
            string ret = string.Empty;

            string token = GetToken(content);
            if (content.Length > (token.Length+1))
            {
                ret = content.Substring(token.Length + 1);
            }
            return ret;
        }

        /// <summary>
        /// Returns the child token tree of findToken within content; null if not found
        /// </summary>
        /// <param name="findToken"></param>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string FindToken(string findToken, string content)
        {
            string node = null;

            /// Zero length?
            if (content.Length == 0)
            {
                return null;
            }
            string topCategory = string.Empty;

            /// Check this as a first-level token
            topCategory = GetCategoryID(content, false);

            if (findToken == topCategory)
            {
                node = GetToken(content);
                return node;
            }

            /// For each child leaf, recurse
            string childTokens = GetChildTokens(content);
            string childToken = GetToken(childTokens);

            // The loop ends on an empty child token, so children are scanned in order until the
            // list is used up.
            while (childToken != string.Empty)
            {
                node = FindToken(findToken, childToken);
                
                /// Found it?
                if (node != null)
                {
                    return node;
                }

                /// Trim off child Categories
                if (childTokens.Length > (childToken.Length + 1))
                {
                    childTokens = childTokens.Substring(childToken.Length + 1);
                }
                else
                {
                    childTokens = string.Empty;
                }
                                
                /// Get the next sibling
                childToken = GetToken(childTokens);
            }
            return node;
        }
        /// <summary>
        /// Joins two trees in string format. parts are delimited by a comma.
        /// If the separator is set, it uses the hard separator, ",-," to
        /// indicate that the previous value must be saved first, before
        /// the new value can be written in
        /// </summary>
        /// <param name="tree1"></param>
        /// <param name="tree2"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string JoinTrees(string tree1, string tree2, bool separator)
        {
            string catID = string.Empty;
            if (tree1 == string.Empty)
            {
                if (tree2 == string.Empty)
                { 
                    catID = string.Empty;
                }
                else
                {
                    catID= tree2;
                }
            }
            else if (tree2 == string.Empty)
            {
                catID= tree1;
            }
            else
            {
                if (separator)
                {
                    catID= tree1 + ",-," + tree2;
                }
                else
                {
                    catID = tree1 + "," + tree2;
                }
            }
            return catID;
        }
    }
}
