/*
 * Drives the add-in end to end through the Host class: each test writes a quickcode file and a C#
 * file into a fresh temporary folder, starts a Host on them, which connects the add-in, then
 * presses keys or clicks Tools menu items and checks the editor text, the add-in's quickcodes or
 * the saved file. Modal dialogs are answered by timers set up by Answer, which has to run before
 * the click that opens the dialog, because that click blocks until the dialog closes. Private
 * fields of forms and controls are reached by reflection through Field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MiroVel.QuickCode2010;
using VisualStudio;
using Xunit;

namespace QuickCode2010.Tests
{
    /// <summary>Each job through the stand-in for Visual Studio, as it joins the add-in</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Shared by most tests; TabAtEndOfLineExpandsIt shows its CSharp expansion turning "  prop
        /// int count" into "// prop int count" followed by "public int Count { get; set; }".
        /// </summary>
        private const string Property = "<quickcode pattern='prop %%type%% %%name%%' description='Property'><expansion language='CSharp'>// #LINE#\npublic %%type%% %%name:u%% { get; set; }%.</expansion></quickcode>";
        private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly List<Timer> timers = new List<Timer>();

        public JobTests()
        {
            // The tests rely on the add-in taking its QuickCodes.xml from
            // XDG_CONFIG_HOME/QuickCode2010; pointing that at the new temporary folder gives each
            // test its own file.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
            Directory.CreateDirectory(Path.Combine(folder, "QuickCode2010"));
        }

        public void Dispose()
        {
            // Timers whose dialog never opened are still running, so they are disposed before the
            // folder is deleted.
            timers.ForEach(timer => timer.Dispose());
            Directory.Delete(folder, true);
        }

        private string SavedFile
        {
            get { return File.ReadAllText(Path.Combine(folder, "QuickCode2010/QuickCodes.xml")); }
        }

        /// <summary>Saves the quickcodes, opens a .cs file with the caret at the offset and starts the host</summary>
        private Host Start(string quickCodes, string text, int caret)
        {
            // Wraps the given elements in a version 3.0 root;
            // ConnectAddsCommandsAndLoadsQuickCodes passes "<quickcode" to make the file
            // malformed.
            File.WriteAllText(Path.Combine(folder, "QuickCode2010/QuickCodes.xml"), "<quickcodes version='3.0'>" + quickCodes + "</quickcodes>");
            File.WriteAllText(Path.Combine(folder, "A.cs"), text);
            Host host = new Host(Path.Combine(folder, "A.cs"));
            // The caret is set after the Host is built, because its constructor selects offset 0
            // once the text is loaded.
            host.TextBox.Select(caret, 0);
            return host;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Answers the dialog whose type is named so once it is open</summary>
        private void Answer(string typeName, Action<Form> answer)
        {
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Polls every 100 ms because the dialog only exists once the blocked click or key
                // press has opened it; stopping first makes each Answer act only once.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName && f.Visible);
                if (form != null)
                {
                    timer.Stop();
                    answer(form);
                }
            };
            timers.Add(timer);
            timer.Start();
        }

        private static void Click(Form form, string button)
        {
            Field<Button>(form, button).PerformClick();
        }

        [Fact]
        public void ConnectAddsCommandsAndLoadsQuickCodes()
        {
            Host host = Start(Property, "", 0);
            Assert.Equal(new[] { "QuickCode Editor", "Insert QuickCode...", "Create QuickCode from selection...", "Replace QuickCode" }, host.Tools.DropDownItems.Cast<ToolStripItem>().Select(item => item.Text));
            Assert.Equal("prop %%type%% %%name%%", ((AddIn)host.AddIn).QuickCodes.Values.Single().Pattern);

            string message = null;
            Answer("ExceptionForm", form =>
            {
                message = form.Text + ": " + Field<TextBox>(form, "messageTextBox").Text;
                Click(form, "OKButton");
            });
            // Malformed XML: the add-in is expected to catch the error during OnConnection and
            // show it in an ExceptionForm, which the timer reads and closes.
            Start("<quickcode", "", 0);
            Assert.StartsWith("Error in OnConnection: ", message);
            Assert.Contains("XmlException", message);
        }

        [Fact]
        public void TabAtEndOfLineExpandsIt()
        {
            // Offset 18 is the end of "  prop int count" (2 for "{\n" plus its 16 characters), so
            // Tab there expands that line.
            Host host = Start(Property, "{\n  prop int count\n}", 18);
            host.Press("\t");
            Assert.Equal("{\n// prop int count\npublic int Count { get; set; }\n}", host.TextBox.Text);
            Assert.Equal(host.TextBox.Text.IndexOf("\n}"), host.TextBox.SelectionStart);

            // The line "{" matches no quickcode, so the Tab is not cancelled and goes into the
            // text.
            host.TextBox.Select(1, 0);
            host.Press("\t");
            Assert.StartsWith("{\t\n", host.TextBox.Text);
        }

        [Fact]
        public void TiedMatchesAreOfferedInMiniQuickCodeForm()
        {
            // Both patterns match "p x" and neither sets a priority, so the tie is offered in
            // MiniQuickCodeForm, where the second one is chosen.
            Host host = Start("<quickcode pattern='p %%a%%'><expansion language='CSharp'>one %%a%%</expansion></quickcode><quickcode pattern='p %%b%%'><expansion language='CSharp'>two %%b%%</expansion></quickcode>", "p x", 3);
            int offered = 0;
            Answer("MiniQuickCodeForm", form =>
            {
                ListView list = Field<ListView>(form, "listView");
                offered = list.Items.Count;
                list.Items[1].Selected = true;
                Click(form, "OKButton");
            });
            host.Press("\t");
            Assert.Equal(2, offered);
            Assert.Equal("two x", host.TextBox.Text);
        }

        [Fact]
        public void ReplaceQuickCodeExpandsCurrentLine()
        {
            // The caret at offset 4 is inside "prop", not at the line's end, yet the whole line is
            // expanded.
            Host host = Start(Property, "prop int count\n", 4);
            host.Tools.DropDownItems[3].PerformClick();
            Assert.Equal("// prop int count\npublic int Count { get; set; }\n", host.TextBox.Text);
        }

        [Fact]
        public void InsertQuickCodeExpandsTypedValuesAtCaret()
        {
            // Offset 1 is the end of line "a"; the expected text shows that line replaced, with
            // #LINE# giving "a".
            Host host = Start(Property, "a\nb", 1);
            Answer("ChooseQuickCodeForm", form =>
            {
                Field<ListView>(form, "listView").Items[0].Selected = true;
                Click(form, "OKButton");
            });
            Answer("InsertQuickCodeForm", form =>
            {
                DataGridView grid = Field<DataGridView>(form, "dataGridView");
                grid.Rows[0].Cells[0].Value = "int";
                grid.Rows[1].Cells[0].Value = "size";
                Click(form, "OKButton");
            });
            host.Tools.DropDownItems[1].PerformClick();
            Assert.Equal("// a\npublic int Size { get; set; }\nb", host.TextBox.Text);
        }

        [Fact]
        public void CreateQuickCodeFromSelectedLines()
        {
            Host host = Start("", "class A\n{\n    int a;\n      int b;\n}\n\n", 14);
            // The selection runs from "int a;" into the indent of the next line; the expected
            // expansion shows both whole lines taken, the 4 spaces shared by their indents removed
            // and the lines joined with \r\n.
            host.TextBox.Select(14, 10);
            string expansion = null;
            Answer("EditorForm", form =>
            {
                expansion = Field<TextBox>(form, "expansionTextBox").Text;
                Field<TextBox>(form, "patternTextBox").Text = "ab";
                Click(form, "OKButton");
            });
            host.Tools.DropDownItems[2].PerformClick();
            Assert.Equal("int a;\r\n  int b;", expansion);
            Assert.Equal("ab", ((AddIn)host.AddIn).QuickCodes.Values.Single().Pattern);
            Assert.Contains("pattern=\"ab\"", SavedFile);

            string caption = null;
            Answer("MessageBoxForm", form =>
            {
                caption = form.Text;
                form.Close();
            });
            // With no text selected, Create QuickCode from selection shows a message box under
            // this caption instead of the EditorForm.
            host.TextBox.Select(host.TextBox.Text.Length, 0);
            host.Tools.DropDownItems[2].PerformClick();
            Assert.Equal("Create QuickCode from selection", caption);
        }

        [Fact]
        public void QuickCodeEditorShowsAndDeletesQuickCodes()
        {
            Host host = Start(Property + "<quickcode pattern='other'><expansion language='CSharp'>x</expansion></quickcode>", "", 0);
            host.Tools.DropDownItems[0].PerformClick();
            Assert.True(host.ToolWindow.Visible);
            QuickCodeToolWindowControl control = (QuickCodeToolWindowControl)host.ToolWindow.Controls[0];
            ListView list = Field<ListView>(control, "listView");
            Assert.Equal(new[] { "prop %%type%% %%name%%", "other" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));

            list.Items[0].Selected = true;
            // Delete saves at once, so the file already lacks the deleted pattern.
            Field<Button>(control, "deleteButton").PerformClick();
            Assert.Equal(new[] { "other" }, list.Items.Cast<ListViewItem>().Select(item => item.Text));
            Assert.DoesNotContain("prop", SavedFile);
            // The tool window's FormClosing only hides it, so it is disposed here to release it.
            host.ToolWindow.Dispose();
        }
    }
}
