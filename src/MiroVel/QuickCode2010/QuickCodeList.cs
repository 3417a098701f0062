/*
 * Keeps quickcodes in the order added. Matches returns those that fit a line and language, at the
 * highest priority found among them.
 */
using System.Collections.Generic;

namespace MiroVel.QuickCode2010
{
    /// <summary>The quickcodes, in the order they were added</summary>
    public class QuickCodeList
    {
        private List<QuickCode> quickCodes = new List<QuickCode>();

        public void Add(QuickCode quickCode)
        {
            quickCodes.Add(quickCode);
        }

        public void Remove(QuickCode quickCode)
        {
            quickCodes.Remove(quickCode);
        }

        public IEnumerable<QuickCode> Values
        {
            get
            {
                return quickCodes;
            }
        }

        /// <summary>The quickcodes that match the line and have an expansion for the language, of the highest priority among them</summary>
        public QuickCodeMatch[] Matches(string line, string language)
        {
            List<QuickCodeMatch> result = new List<QuickCodeMatch>();
            // This is the highest priority among matches so far. Starting at int.MinValue lets the
            // first match of any priority in.
            int priority = int.MinValue;
            foreach (QuickCode quickCode in quickCodes)
            {
                // Lower-priority quickcodes are skipped before the regex runs, since they could
                // not enter the result.
                if (quickCode.ExpansionForLanguage(language) == null || quickCode.Priority < priority)
                    continue;
                QuickCodeMatch match = quickCode.Match(line);
                if (match == null)
                    continue;
                // Example: matches with priorities 50, 70, 70 give [a], then [b] after the clear,
                // then [b, c]. Ties keep list order.
                if (quickCode.Priority > priority)
                {
                    result.Clear();
                    priority = quickCode.Priority;
                }
                result.Add(match);
            }
            // The array is empty when nothing matches.
            return result.ToArray();
        }
    }
}
