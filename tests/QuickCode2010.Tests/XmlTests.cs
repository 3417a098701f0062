/*
 * Tests the XML persistence of QuickCode lists on AddIn: a save-then-read round trip, how a
 * version 1.2 file is interpreted, and refusal of a document with the wrong root. The Read helper
 * parses a string into an XmlDocument and passes it to a new AddIn's ReadQuickCodesFromXml.
 */
using System;
using System.IO;
using System.Xml;
using MiroVel.QuickCode2010;
using Xunit;

namespace QuickCode2010.Tests
{
    public class XmlTests
    {
        /// <summary>
        /// Entries in the returned array can be null for quickcodes the reader rejects, as the
        /// version test expects.
        /// </summary>
        private static QuickCode[] Read(string xml)
        {
            XmlDocument document = new XmlDocument();
            document.LoadXml(xml);
            return new AddIn().ReadQuickCodesFromXml(document);
        }

        [Fact]
        public void SavedQuickCodesReadBack()
        {
            AddIn addIn = new AddIn();
            QuickCode quickCode = new QuickCode("prop %%type%% %%name%%", "Property");
            quickCode.Priority = 70;
            quickCode.AddExpansion("CSharp", "public %%type%% %%name%%;\n%.");
            quickCode.AddExpansion("Basic", "Public %%name%% As %%type%%");
            addIn.QuickCodes.Add(quickCode);

            StringWriter text = new StringWriter();
            // Disposing the writer flushes it, so the StringWriter holds the whole document only
            // after the using block ends.
            using (XmlWriter writer = XmlWriter.Create(text))
                addIn.SaveQuickCodesToXml(writer);

            QuickCode read = Assert.Single(Read(text.ToString()));
            Assert.Equal("prop %%type%% %%name%%", read.Pattern);
            Assert.Equal("Property", read.Description);
            Assert.Equal(70, read.Priority);
            // Expansion languages are expected back in the order they were added.
            Assert.Equal(new[] { "CSharp", "Basic" }, read.ExpandedLanguageNames);
            Assert.Equal("public %%type%% %%name%%;\n%.", read.ExpansionForLanguage("CSharp"));
            Assert.Equal("Public %%name%% As %%type%%", read.ExpansionForLanguage("Basic"));
        }

        [Fact]
        public void Version1NamesAndMissingAttributes()
        {
            QuickCode[] read = Read("<quickcodes version='1.2'><quickcode><expansion language='C#'>a</expansion><expansion language='VB'>b</expansion><expansion language='Perl'>c</expansion></quickcode>"
                + "<quickcode pattern='x'/><quickcode pattern='bad %%' description='d'><expansion language='C#'>a</expansion></quickcode></quickcodes>");
            // Every quickcode element yields an entry, including the ones read as null.
            Assert.Equal(3, read.Length);
            // A missing pattern and description fall back to numbered defaults, and a missing
            // priority to 50.
            Assert.Equal("Pattern #1", read[0].Pattern);
            Assert.Equal("QuickCode #1", read[0].Description);
            Assert.Equal(50, read[0].Priority);
            // In a version 1.2 file, C# and VB become CSharp and Basic, while an unknown name such
            // as Perl passes through.
            Assert.Equal(new[] { "CSharp", "Basic", "Perl" }, read[0].ExpandedLanguageNames);
            // A quickcode with no expansion and one whose pattern ends in a lone %% both read as
            // null.
            Assert.Null(read[1]);
            Assert.Null(read[2]);

            QuickCode version3 = Assert.Single(Read("<quickcodes version='3.0'><quickcode pattern='p'><expansion language='C#'>a</expansion></quickcode></quickcodes>"));
            // Under version 3.0, language names are kept as written.
            Assert.Equal(new[] { "C#" }, version3.ExpandedLanguageNames);
        }

        [Fact]
        public void OtherRootIsRefused()
        {
            Assert.Throws<ApplicationException>(() => Read("<snippets><quickcode pattern='p'/></snippets>"));
        }
    }
}
