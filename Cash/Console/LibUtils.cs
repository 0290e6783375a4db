using System;
using System.Collections.Generic;

namespace Cash
{
    // LibUtils
    //===========================================================================
    // The script keywords (_TRUE_, _FALSE_, _NULL_) and the values the library
    // functions receive for them.
    //===========================================================================
    public static class LibUtils
    {
        private static readonly Dictionary<String, String> mKeyWords = new Dictionary<String, String>(StringComparer.OrdinalIgnoreCase)
        {
            { "_TRUE_", "true" },
            { "_FALSE_", "false" },
            { "_NULL_", "NULL" }
        };

        public static Boolean IsLibKeyWord(String aValue)
        {
            return aValue != null && mKeyWords.ContainsKey(aValue);
        }

        // LibKeyWordToStrValue - a value that is no keyword comes back unchanged
        public static String LibKeyWordToStrValue(String aValue)
        {
            return IsLibKeyWord(aValue) ? mKeyWords[aValue] : aValue;
        }
    }
}
