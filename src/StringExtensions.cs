/*
 * Adds a string extension that upper-cases the first character and keeps the rest, rejecting null
 * and empty input with exceptions.
 */
using System;
using System.Linq;

namespace TalkAndType
{
    public static class StringExtensions
    {
        public static string FirstCharToUpper(this string input)
        {
            if (input == null) throw new ArgumentNullException("input");
            if (input == "") throw new ArgumentException("input cannot be empty", "input");
            return input.First().ToString().ToUpper() + input.Substring(1);
        }
    }
}
