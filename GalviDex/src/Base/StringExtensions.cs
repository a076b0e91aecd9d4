using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace GalviDex.Base
{
    public static class StringExtensions
    {
        public static int WordCount(string str)
        {
            return str.Split(new char[] { ' ', '.', '?' }, StringSplitOptions.RemoveEmptyEntries).Length;
        }

        /// <summary>
        /// Reverses the order of the char
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string Reverse(this string str)
        {
            char[] chars = str.ToCharArray();
            for (int i = 0; i < str.Length; i++)
            {
                chars[i] = str[str.Length - 1 - i];
            }
            return new string(chars);
        }

        /// <summary>
        /// Reverses the block of 2 chars within the source string. This is a slightly optimized version of less general:
        ///     return (x.Substring(0, 2) + x.Substring(2, 2))  // no reversal needed
        ///            + (x.Substring(6, 2) + x.Substring(4, 2)) // reversal needed
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ReverseByBytes(this string str)
        {
            char[] chars = str.ToCharArray();
            for (int i = 0; i < str.Length-1; i+=2)
            {
                chars[i]     = str[str.Length - 2 - i];
                chars[i + 1] = str[str.Length - 1 - i];
            }
            return new string(chars);
        }
        /// <summary>
        /// Combining 'Prefix' with list of names is sometimes done in the sorting expression: 
        /// "ORDER BY SortOrder;ProjectCode WHERE..." is transformed into
        /// "@ORDER BY itemKey.SortOrder;itemKey.ProjectCode  WHERE..."
        /// </summary>
        /// <param name="prefix"></param>
        /// <param name="names"></param>
        public static string[] PrefixNames(string prefix, string[] names)
        {
            string[] newNames = new string[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                newNames[i] = prefix + names[i];
            }
            return newNames;
        }

        public static int FindFirstDiff(this string s1, string s2)
        {
            for (int i = 0; i < s1.Length; i++)
            {
                if ((i == s2.Length) || (s1[i] != s2[i]))
                {
                    return i;
                }
            }
            return s1.Length;
        }

        public static bool EqualsIgnoringDiacriticsAndCase(this string str, string s2)
        {
            return String.Compare(str.ToUpper(), s2.ToUpper(), CultureInfo.InvariantCulture, CompareOptions.IgnoreNonSpace) == 0;
        }

        public static string ToHumanReadableQuery(this string query)
        {
            var fromInd = Math.Max(0, query.IndexOf("FROM"));
            if (fromInd + 30 <= query.Length)
            {
                return query.Substring(fromInd, 30);
            }
            else
            {
                return query.Substring(fromInd);
            }
        }

        /// <summary>
        /// Answer the subString of source strictly following 'before' leading up to 'after'.
        /// Trim the answer string if there are characters before the 'after' key string. 
        /// If 'after' is not specified (default case), it will be set to the endOfString.
        /// If 'after' is not found - ArgumentException is thrown.
        /// FASTER thatn Regex! http://stackoverflow.com/a/378415 
        /// (Operates as String::between(a) {--} extension in Ruby)
        /// </summary>
        /// <param name="source"></param>
        /// <param name="before"></param>
        /// <param name="after"></param>
        /// <returns>result string trimmed from both ends</returns>
        public static string GetTextBetween(this String source, String before, String after = "")
        {
            var substart = source.IndexOf(before);
            if (substart < 0)
            {
                throw new ArgumentException($"Starting string sequence '{before}' is not found within '{source}'", "before");
            }

            var start = substart + before.Length;
            var end   = String.IsNullOrEmpty(after) ? source.Length : source.IndexOf(after, start);
            if (end < 0)
            {
                throw new ArgumentException($"Terminating string sequence '{after}' is not found after starting '{before}' within '{source}'", "after");
            }
            else
            {
                return source.Substring(start, end - start).Trim();
            }
        }

        /// <summary>
        /// Answer the first space-delimited token following 'before', leading whitespaces skipped.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="before"></param>
        /// <returns></returns>
        public static string GetTokenAfter(this string source, String before)
        {
            var beforeInd = source.IndexOf(before);
            if (beforeInd < 0)
            {
                throw new ArgumentException($"Starting string sequence '{before}' is not found within '{source}'", "before");
            }
            var trimmed = source.Substring(beforeInd + before.Length).TrimStart();
            int ind = trimmed.IndexOf(" ");
            return trimmed.Substring(0, ind < 0 ? trimmed.Length : ind);
        }

        // Source: http://stackoverflow.com/a/244933
        public static string Replace(this string str, string oldValue, string newValue, StringComparison comparisonType)
        {
            var result = new StringBuilder();

            // Same as original .Replace's behaviour.
            if (String.IsNullOrEmpty(str)) return str;

            int lenValue = oldValue.Length;
            int startPos = 0;
            for (int indexValue = str.IndexOf(oldValue, comparisonType); indexValue != -1;  indexValue = str.IndexOf(oldValue, indexValue, comparisonType))
            { 
                result.Append(str.Substring(startPos, indexValue - startPos));
                result.Append(newValue);
                indexValue += oldValue.Length;
                startPos = indexValue;
            }
            result.Append(str.Substring(startPos));
            return result.ToString();
        }

        // WrapSquareBrackets && UnwrapSquareBrackets are idempotent:
        public static string WrapSquareBrackets(this string fieldName)
        {
            return !fieldName.StartsWith("[") ? "[" + fieldName + "]" : fieldName;
        }

        public static string UnwrapSquareBrackets(this string fieldName)
        {
            return !fieldName.StartsWith("[") ? fieldName : fieldName.Substring(1, fieldName.Length - 2);
        }

        public static string UnwrapQuotes(this string str)
        {
            return !str.StartsWith("'") || !str.EndsWith("'") ? str : str.Substring(1, str.Length - 2);
        }

        public static List<string> SplitToList(this string tokens)
        {
            return string.IsNullOrEmpty(tokens) ? new List<string>(0) :
                                                  tokens.Split(new char[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
                                                            .Select(token => token.UnwrapSquareBrackets()).ToList();
        }

        public static string TrimStart(this string str, string value, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            return (str != null && str.StartsWith(value, comparisonType)) ? str.Substring(value.Length) : str;
        }

        public static string TrimEnd(this string str, string value, StringComparison comparisonType = StringComparison.CurrentCulture)
        {
            return (str != null && str.EndsWith(value, comparisonType)) ? str.Remove(str.Length - value.Length) : str;
        }

        public static string Left(this string str, int len)
        {
            return str.Substring(0, Math.Min(len, str.Length));
        }
        public static string Right(this string str, int len)
        {
            return str.Length <= len ? str : str.Substring(str.Length - len);
        }

        public static bool EndsWithDigits(this string str, int numOfDigits)
        {
            return str.Length >= numOfDigits && Right(str, numOfDigits).All(char.IsDigit);
        }

        public static string Repeat(this char chr, int times)
        {
            return new String(chr, times);
        }

        public static string DebugStr(this bool b, string trueStr, string falseStr = "")
        {
            return b ? trueStr : falseStr;
        }

        public static string ToInvariantString(this float f)
        {
            return f.ToString(CultureInfo.InvariantCulture);
        }
    }
}
