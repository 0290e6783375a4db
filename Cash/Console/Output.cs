using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Cash
{
    // Output
    //===========================================================================
    // The search patterns of a library function: each id names a regular
    // expression looked for in the function's output.
    //===========================================================================
    public class Output
    {
        private Dictionary<String, Regex> mSearchPatterns = new Dictionary<String, Regex>();

        public List<String> SearchPatternIds { get { return mSearchPatterns.Keys.ToList(); } }

        // AddSearchPattern - an invalid expression throws ArgumentException
        public void AddSearchPattern(String aId, String aPattern)
        {
            mSearchPatterns[aId] = new Regex(aPattern);
        }

        // Process - the value found for each id: the first group of the expression, or the whole match
        // when it has no group.  A pattern that is not found throws FormatException with its id.
        public Dictionary<String, String> Process(String aBuffer)
        {
            Dictionary<String, String> result = new Dictionary<String, String>();

            foreach (KeyValuePair<String, Regex> pattern in mSearchPatterns)
            {
                Match match = pattern.Value.Match(aBuffer ?? "");
                if (!match.Success)
                {
                    throw new FormatException(pattern.Key);
                }
                result[pattern.Key] = match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
            }

            return result;
        }
    }
}
