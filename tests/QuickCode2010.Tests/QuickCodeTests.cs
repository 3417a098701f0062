/*
 * Tests the quickcode model without the host: matching a line to a pattern, refusing a bad
 * pattern, picking the highest-priority matches for a language and expanding arguments with case
 * options. Values gives the quickcode an expansion that joins every argument with '|', so
 * splitting the expanded text yields the values read from the line.
 */
using System;
using MiroVel.QuickCode2010;
using Xunit;

namespace QuickCode2010.Tests
{
    public class QuickCodeTests
    {
        private static QuickCode Make(string pattern, int priority, string language, string expansion)
        {
            QuickCode quickCode = new QuickCode(pattern, "d");
            quickCode.Priority = priority;
            quickCode.AddExpansion(language, expansion);
            return quickCode;
        }

        /// <summary>The values a line gives, read back through an expansion that lists every argument</summary>
        private static string[] Values(string pattern, string line)
        {
            QuickCode quickCode = new QuickCode(pattern, "d");
            string[] names = Array.ConvertAll(quickCode.Arguments, argument => "%%" + argument.Name + "%%");
            quickCode.AddExpansion("L", string.Join("|", names));
            QuickCodeMatch match = quickCode.Match(line);
            return match == null ? null : match.Expand("L").Split('|');
        }

        [Fact]
        public void LineMatchesPatternWithArguments()
        {
            Assert.Equal(new[] { "int", "Count" }, Values("prop %%type%% %%name%%", "prop int Count"));
            // Literal words match regardless of case, and any run of spaces or tabs counts as one
            // separator.
            Assert.Equal(new[] { "int", "Count" }, Values("prop %%type%% %%name%%", "PROP \t int   Count"));
            Assert.Equal(new[] { "List<int>", "Items" }, Values("prop %%type%% %%name%%", "prop List<int> Items"));
            Assert.Null(Values("prop %%type%% %%name%%", "prop int"));
            // A literal has to match a whole word, and the pattern has to start the line.
            Assert.Null(Values("prop %%type%% %%name%%", "property int Count"));
            Assert.Null(Values("prop %%type%% %%name%%", "x prop int Count"));

            Assert.Equal(new[] { "i", "10" }, Values("for %%var%% %%max?%%", "for i 10"));
            Assert.Equal(new[] { "i", "" }, Values("for %%var%% %%max?%%", "for i"));
            // An optional argument directly before "(" matches an empty value.
            Assert.Equal(new[] { "", "a" }, Values("x%%opt?%%(%%a%%)", "x(a)"));
        }

        [Fact]
        public void UnclosedArgumentIsRefused()
        {
            QuickCode quickCode = new QuickCode("prop %%type%%", "d");
            Assert.Throws<ArgumentException>(() => quickCode.Pattern = "prop %%type");
            // A refused pattern leaves the old pattern and its one argument in place.
            Assert.Equal("prop %%type%%", quickCode.Pattern);
            Assert.Single(quickCode.Arguments);
        }

        [Fact]
        public void MatchesKeepsExpandedQuickCodesOfHighestPriority()
        {
            QuickCodeList list = new QuickCodeList();
            QuickCode low = Make("p %%a%%", 10, "CSharp", "low");
            QuickCode high = Make("p %%b%%", 60, "CSharp", "high");
            QuickCode highToo = Make("p %%c%%", 60, "CSharp", "high too");
            QuickCode otherLanguage = Make("p %%d%%", 90, "Basic", "vb");
            list.Add(low);
            list.Add(high);
            list.Add(otherLanguage);
            list.Add(highToo);

            // Only the two CSharp matches of priority 60 remain, in the order added; the quickcode
            // of priority 90 has no CSharp expansion and is left out.
            Assert.Equal(new[] { high, highToo }, Array.ConvertAll(list.Matches("p x", "CSharp"), m => m.QuickCode));
            Assert.Equal(otherLanguage, Assert.Single(list.Matches("p x", "Basic")).QuickCode);
            Assert.Empty(list.Matches("q x", "CSharp"));
        }

        [Fact]
        public void ExpandReplacesArgumentsWithCasing()
        {
            QuickCode quickCode = Make("p %%name%%", 50, "CSharp", "%%name%% %%name:u%% %%name:l%% %%name:U%% %%name:L%%");
            // :u upper-cases the first letter, :l lower-cases it, :U and :L change every letter,
            // and the plain name stays as typed.
            Assert.Equal("fooBar FooBar fooBar FOOBAR foobar", quickCode.Expand("CSharp", new[] { "fooBar" }));
            Assert.Equal("FooBar FooBar fooBar FOOBAR foobar", quickCode.Expand("CSharp", new[] { "FooBar" }));
            // No expansion for the language gives null.
            Assert.Null(quickCode.Expand("Basic", new[] { "x" }));
        }
    }
}
