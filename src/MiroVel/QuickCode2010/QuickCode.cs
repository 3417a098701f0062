using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace MiroVel.QuickCode2010
{
    /// <summary>A pattern that a line is matched against, with its expansion for each language</summary>
    public class QuickCode
    {
        private string pattern;
        private QuickCodeParameter[] arguments;
        private Regex regex;
        // Language names are registry key names, which ignore case
        private Dictionary<string, string> expansions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public QuickCode(string pattern, string description)
        {
            Pattern = pattern;
            Description = description;
            Priority = 50;
        }

        /// <summary>Literal text with arguments %%name%%, optional ones %%name?%%</summary>
        /// <exception cref="ArgumentException">A %% is not closed; the pattern stays as it was.</exception>
        public string Pattern
        {
            get
            {
                return pattern;
            }
            set
            {
                List<QuickCodeParameter> parsed = new List<QuickCodeParameter>();
                StringBuilder builder = new StringBuilder("^");
                int position = 0;
                while (true)
                {
                    int start = value.IndexOf("%%", position);
                    if (start < 0)
                        start = value.Length;

                    // Literal text ignores case, and a run of whitespace matches any run of whitespace
                    string[] words = Regex.Split(value.Substring(position, start - position), @"\s+");
                    for (int i = 0; i < words.Length; i++)
                        words[i] = Regex.Escape(words[i]);
                    builder.Append(string.Join(@"\s+", words));
                    if (start == value.Length)
                        break;

                    int end = value.IndexOf("%%", start + 2);
                    if (end < 0)
                        throw new ArgumentException("The pattern has a '%%' that is not closed: " + value);
                    string name = value.Substring(start + 2, end - start - 2);
                    bool isOptional = name.EndsWith("?");
                    if (!isOptional)
                        builder.Append("(.+?)");
                    else if (builder.ToString().EndsWith(@"\s+"))
                    {
                        // An optional argument that takes nothing takes the whitespace before it too
                        builder.Length -= @"\s+".Length;
                        builder.Append(@"(?:\s+(.*?))?");
                    }
                    else
                        builder.Append("(.*?)");
                    parsed.Add(new QuickCodeParameter(isOptional ? name.Substring(0, name.Length - 1) : name, isOptional));
                    position = end + 2;
                }
                builder.Append("$");

                regex = new Regex(builder.ToString(), RegexOptions.IgnoreCase | RegexOptions.Singleline);
                arguments = parsed.ToArray();
                pattern = value;
            }
        }

        public string Description { get; set; }

        public int Priority { get; set; }

        /// <summary>The arguments in pattern order</summary>
        public QuickCodeParameter[] Arguments
        {
            get
            {
                return arguments;
            }
        }

        public IEnumerable<string> ExpandedLanguageNames
        {
            get
            {
                return expansions.Keys;
            }
        }

        public void AddExpansion(string language, string expansion)
        {
            expansions[language] = expansion;
        }

        public void RemoveExpansion(string language)
        {
            expansions.Remove(language);
        }

        /// <summary>The expansion for the language, or null when there is none</summary>
        public string ExpansionForLanguage(string language)
        {
            string expansion;
            return expansions.TryGetValue(language, out expansion) ? expansion : null;
        }

        /// <summary>Match a trimmed line against the pattern; null when it does not match</summary>
        public QuickCodeMatch Match(string line)
        {
            Match match = regex.Match(line);
            if (!match.Success)
                return null;

            // An optional argument that took nothing gives ""
            string[] values = new string[arguments.Length];
            for (int i = 0; i < values.Length; i++)
                values[i] = match.Groups[i + 1].Value;
            return new QuickCodeMatch(this, values);
        }

        /// <summary>
        /// The expansion for the language with each %%name%% replaced by that argument's value;
        /// %%name:u%% and %%name:l%% change the case of the first letter, %%name:U%% and %%name:L%%
        /// of the whole value. Null when there is no expansion for the language.
        /// </summary>
        public string Expand(string language, string[] argumentValues)
        {
            string expansion = ExpansionForLanguage(language);
            if (expansion == null)
                return null;

            return Regex.Replace(expansion, "%%([^%:]+)(?::([ulUL]))?%%", delegate(Match match)
            {
                int i = Array.FindIndex(arguments, delegate(QuickCodeParameter argument) { return argument.Name == match.Groups[1].Value; });
                if (i < 0)
                    return match.Value;

                string value = argumentValues[i];
                switch (match.Groups[2].Value)
                {
                    case "u":
                        return value.Length == 0 ? value : char.ToUpper(value[0]) + value.Substring(1);
                    case "l":
                        return value.Length == 0 ? value : char.ToLower(value[0]) + value.Substring(1);
                    case "U":
                        return value.ToUpper();
                    case "L":
                        return value.ToLower();
                }
                return value;
            });
        }
    }
}
