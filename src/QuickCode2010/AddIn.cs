/*
 * Connects to the IDE, registers four commands and expands quickcodes into text documents. In
 * setup mode OnConnection only registers the commands. In other modes it reads the editor
 * languages from the registry, hosts the editor tool window, hooks key presses and loads the
 * user's quickcode file. Tab at the end of a line, or the Replace command, matches the line's text
 * against QuickCodes and passes the chosen expansion to Expand. Expand replaces a text range
 * inside one undo step, fills in placeholders and moves the caret to the "%." marker. The XML read
 * and save methods share the "quickcodes" file format.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using Extensibility;
using EnvDTE;

using EnvDTE80;
using Microsoft.Win32;
using System.Resources;
using System.Collections.Generic;

namespace QuickCode2010
{
    /// <summary>The object for implementing an Add-in.</summary>
    /// <seealso class='IDTExtensibility2' />
    public partial class AddIn : IDTExtensibility2, IDTCommandTarget
    {
        /// <summary>Implements the constructor for the Add-in object. Place your initialization code within this method.</summary>
        public AddIn()
        {
        }

        /// <summary>
        /// Both are set at the start of OnConnection and used by every command afterwards.
        /// </summary>
        private DTE2 _applicationObject;
        private EnvDTE.AddIn _addInInstance;

        /// <summary>
        /// Filled from the XML file at connect time, added to by CreateQuickCodeFromSelection and
        /// searched by PerformQuickCode.
        /// </summary>
        public MiroVel.QuickCode2010.QuickCodeList QuickCodes = new MiroVel.QuickCode2010.QuickCodeList();

        /// <summary>The precise expiry date</summary>
        public static readonly DateTime ExpiryDate = new DateTime(2999, 1, 1);
        /// <summary>
        /// Set only when OnConnection runs outside setup mode; the QuickCodeEditor command
        /// activates this window.
        /// </summary>
        private Window toolWindow;
        private MiroVel.QuickCode2010.QuickCodeToolWindowControl toolWindowControl;

        /// <summary>
        /// Nodes that yield no quickcode come back as null from ReadQuickCodesFromXml and are
        /// skipped here. XML parse errors propagate to the caller.
        /// </summary>
        private void LoadQuickCodes(string filename)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(filename);

            MiroVel.QuickCode2010.QuickCode[] all = ReadQuickCodesFromXml(doc);
            foreach (MiroVel.QuickCode2010.QuickCode qc in all)
            {
                if (qc != null)
                    QuickCodes.Add(qc);
            }
        }

        ///<summary>Handle a non-fatal exception. Show it to the user</summary>
        public void HandleException(Exception ex, string caption)
        {
            // The using block disposes the dialog once the modal ShowDialog returns.
            using (MiroVel.QuickCode2010.ExceptionForm dlg = new MiroVel.QuickCode2010.ExceptionForm())
            {
                dlg.Text = caption;
                dlg.Exception = ex;
                dlg.ShowDialog();
            }
        }

        /// <summary>
        /// Kept in a field so the event source stays referenced for the add-in's lifetime; if it
        /// were only a local, it could be collected and BeforeKeyPress would stop being raised.
        /// </summary>
        private EnvDTE80.TextDocumentKeyPressEvents keyPressEvents;

        /// <summary>Implements the OnConnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being loaded.</summary>
        /// <param term='application'>Root object of the host application.</param>
        /// <param term='connectMode'>Describes how the Add-in is being loaded.</param>
        /// <param term='addInInst'>Object representing this Add-in.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnConnection(object application, ext_ConnectMode connectMode, object addInInst, ref Array custom)
        {
            try
            {
                _applicationObject = (DTE2)application;
                _addInInstance = (EnvDTE.AddIn)addInInst;
                // Setup mode only registers the commands. Languages, the tool window and the
                // quickcode list are set up in every other mode.
                if (connectMode == ext_ConnectMode.ext_cm_UISetup)
                {
                    object[] contextGUIDS = new object[] { };
                    Commands2 commands = (Commands2)_applicationObject.Commands;
                    string[,] names = { { "QuickCodeEditor", "QuickCode Editor" }, { "InsertQuickCode", "Insert QuickCode..." }, { "CreateQuickCode", "Create QuickCode from selection..." }, { "ReplaceQuickCode", "Replace QuickCode" } };
                    // Each row of names gives the command name in column 0 and, in column 1, the
                    // text used as both button text and tooltip.
                    for (int i = 0; i < names.GetLength(0); i++)
                        commands.AddNamedCommand2(_addInInstance, names[i, 0], names[i, 1], names[i, 1], true, 59, ref contextGUIDS, (int)vsCommandStatus.vsCommandStatusSupported + (int)vsCommandStatus.vsCommandStatusEnabled, (int)vsCommandStyle.vsCommandStylePictAndText, vsCommandControlType.vsCommandControlTypeButton);
                }
                else
                {
                    // Fills the languages dictionary before the tool window control is created and
                    // linked to this add-in.
                    ReadLanguages(_applicationObject);

                    object control = null;
                    // The control is created from its type name in this add-in's own assembly and
                    // handed back through the ref argument.
                    toolWindow = ((Windows2)_applicationObject.Windows).CreateToolWindow2(_addInInstance, GetType().Assembly.Location, "MiroVel.QuickCode2010.QuickCodeToolWindowControl", "QuickCode Editor", "{5B6C3A1E-2D47-4F8B-9C1A-7E3D2F4A6B80}", ref control);
                    toolWindowControl = (MiroVel.QuickCode2010.QuickCodeToolWindowControl)control;
                    // Gives the control its link back to this add-in before UpdateList runs.
                    toolWindowControl.AddIn = this;

                    // Passing null asks for key press events from all text documents, not just
                    // one.
                    keyPressEvents = ((Events2)_applicationObject.Events).get_TextDocumentKeyPressEvents(null);
                    keyPressEvents.BeforeKeyPress += new _dispTextDocumentKeyPressEvents_BeforeKeyPressEventHandler(BeforeKeyPress);

                    // With no file, the list simply stays empty.
                    if (File.Exists(QuickCodeFileName))
                        LoadQuickCodes(QuickCodeFileName);
                    toolWindowControl.UpdateList(null);
                }
            }
            catch (Exception ex)
            {
                // Errors are shown in a dialog instead of being thrown back to the host.
                HandleException(ex, "Error in OnConnection");
            }
        }

        /// <summary>Implements the OnDisconnection method of the IDTExtensibility2 interface. Receives notification that the Add-in is being unloaded.</summary>
        /// <param term='disconnectMode'>Describes how the Add-in is being unloaded.</param>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnDisconnection(Extensibility.ext_DisconnectMode disconnectMode, ref Array custom)
        {
        }

        /// <summary>Implements the OnAddInsUpdate method of the IDTExtensibility2 interface. Receives notification when the collection of Add-ins has changed.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />		
        public void OnAddInsUpdate(ref Array custom)
        {
        }

        /// <summary>Implements the OnStartupComplete method of the IDTExtensibility2 interface. Receives notification that the host application has completed loading.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnStartupComplete(ref Array custom)
        {
            try
            {
            }
            catch (Exception ex)
            {
                HandleException(ex, "Error in OnStartupComplete");
            }
        }

        /// <summary>Implements the OnBeginShutdown method of the IDTExtensibility2 interface. Receives notification that the host application is being unloaded.</summary>
        /// <param term='custom'>Array of parameters that are host application specific.</param>
        /// <seealso class='IDTExtensibility2' />
        public void OnBeginShutdown(ref Array custom)
        {
        }

        /// <summary>Implements the QueryStatus method of the IDTCommandTarget interface. This is called when the command's availability is updated</summary>
        /// <param term='commandName'>The name of the command to determine state for.</param>
        /// <param term='neededText'>Text that is needed for the command.</param>
        /// <param term='status'>The state of the command in the user interface.</param>
        /// <param term='commandText'>Text requested by the neededText parameter.</param>
        /// <seealso class='Exec' />
        public void QueryStatus(string commandName, vsCommandStatusTextWanted neededText, ref vsCommandStatus status, ref object commandText)
        {
            try
            {
                // Only plain status queries are answered; requests for name or status text leave
                // status unchanged.
                if (neededText == vsCommandStatusTextWanted.vsCommandStatusTextWantedNone)
                {
                    // Names arrive as "QuickCode2010.AddIn." plus the short names registered in
                    // OnConnection. Unknown names fall through and leave status untouched.
                    switch (commandName)
                    {
                        case "QuickCode2010.AddIn.QuickCodeEditor":
                            status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                            return;

                        case "QuickCode2010.AddIn.InsertQuickCode":
                            status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                            return;

                        case "QuickCode2010.AddIn.CreateQuickCode":
                            status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                            return;

                        case "QuickCode2010.AddIn.ReplaceQuickCode":
                            status = vsCommandStatus.vsCommandStatusEnabled | vsCommandStatus.vsCommandStatusSupported;
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "Error in QueryStatus");
            }
        }

        /// <summary>Implements the Exec method of the IDTCommandTarget interface. This is called when the command is invoked.</summary>
        /// <param term='commandName'>The name of the command to execute.</param>
        /// <param term='executeOption'>Describes how the command should be run.</param>
        /// <param term='varIn'>Parameters passed from the caller to the command handler.</param>
        /// <param term='varOut'>Parameters passed from the command handler to the caller.</param>
        /// <param term='handled'>Informs the caller if the command was handled or not.</param>
        /// <seealso class='Exec' />
        public void Exec(string commandName, vsCommandExecOption executeOption, ref object varIn, ref object varOut, ref bool handled)
        {
            try
            {
                // Stays false for unknown names and for non-default execute options, so the host
                // can route them elsewhere.
                handled = false;
                if (executeOption == vsCommandExecOption.vsCommandExecOptionDoDefault)
                {
                    switch (commandName)
                    {
                        case "QuickCode2010.AddIn.QuickCodeEditor":
                            toolWindow.Activate();
                            handled = true;
                            return;

                        case "QuickCode2010.AddIn.InsertQuickCode":
                            // When expired, IsExpired has already shown its message; the command
                            // still counts as handled.
                            if (!IsExpired())
                                ChooseAndInsertQuickCode();
                            handled = true;
                            return;

                        case "QuickCode2010.AddIn.CreateQuickCode":
                            if (!IsExpired())
                                CreateQuickCodeFromSelection();
                            handled = true;
                            return;

                        case "QuickCode2010.AddIn.ReplaceQuickCode":
                            if (!IsExpired())
                                ReplaceQuickCode();
                            handled = true;
                            return;
                    }
                }
            }
            catch (Exception ex)
            {
                HandleException(ex, "Error in Exec");
            }
        }

        /// <summary>
        /// Shows a warning box and returns true once today reaches ExpiryDate; otherwise it returns
        /// false without showing anything.
        /// </summary>
        public bool IsExpired()
        {
            if (DateTime.Today >= ExpiryDate)
            {
                MessageBox.Show(null, "This copy of QuickCode.NET 2010 expired on " + ExpiryDate.ToShortDateString() + "." + Environment.NewLine + Environment.NewLine + "See http://www.addin-vendor.example/Tools/QuickCode.aspx for more information.", "QuickCode.NET 2010 has expired", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return true;
            }

            return false;
       }

        private void ChooseAndInsertQuickCode()
        {
            // Inserting needs a writable text document whose language name is known, because that
            // name selects the expansion.
            if (
                _applicationObject.ActiveWindow.Type == vsWindowType.vsWindowTypeDocument
                && _applicationObject.ActiveDocument.Kind == Constants.vsDocumentKindText
                && !_applicationObject.ActiveDocument.ReadOnly
                && _applicationObject.ActiveDocument.Language != null
                && _applicationObject.ActiveDocument.Language != ""
                )
            {
                string languageName = _applicationObject.ActiveDocument.Language;
                // First dialog picks the quickcode; the second collects its arguments and builds
                // the expansion text.
                using (MiroVel.QuickCode2010.ChooseQuickCodeForm chooseForm = new MiroVel.QuickCode2010.ChooseQuickCodeForm(this, languageName))
                {
                    if (chooseForm.ShowDialog() == DialogResult.OK)
                    {
                        MiroVel.QuickCode2010.QuickCode quickCode = chooseForm.SelectedQuickCode;
                        using (MiroVel.QuickCode2010.InsertQuickCodeForm form = new MiroVel.QuickCode2010.InsertQuickCodeForm(quickCode, languageName))
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                TextSelection selection = (TextSelection)_applicationObject.ActiveDocument.Selection;
                                EditPoint endPoint = selection.ActivePoint.CreateEditPoint();
                                // startPoint is moved to the start of the line while endPoint stays at
                                // the caret.
                                EditPoint startPoint = endPoint.CreateEditPoint();
                                startPoint.StartOfLine();

                                // The trimmed text before the caret becomes the #LINE# value. That
                                // same range, from line start to caret, is what the expansion
                                // replaces.
                                string originalLine = startPoint.GetText(endPoint).Trim();

                                // Expand replaces the range from the start of the line up to the
                                // caret.
                                Expand(form.Expansion, selection, startPoint, endPoint, languageName, originalLine);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new quickcode from the selected whole lines with their shared indent removed,
        /// then opens the editor for it. The document may be read-only because its text is only
        /// read.
        /// </summary>
        private void CreateQuickCodeFromSelection()
        {
            if (
                _applicationObject.ActiveWindow.Type == vsWindowType.vsWindowTypeDocument
                && _applicationObject.ActiveDocument.Kind == Constants.vsDocumentKindText
                && _applicationObject.ActiveDocument.Language != null
                && _applicationObject.ActiveDocument.Language != ""
                )
            {
                /// Get selection, extend backwards and forwards
                TextSelection selection = (TextSelection)_applicationObject.ActiveDocument.Selection;
                // Puts the active end at the top of the selection, so that StartOfLine extends it
                // to the first column of the first line.
                if (selection.IsActiveEndGreater)
                    selection.SwapAnchor();
                selection.StartOfLine(vsStartOfLineOptions.vsStartOfLineOptionsFirstColumn, true);
                // Swaps again so the active end is at the bottom, then extends to the end of the
                // last line. The result covers only whole lines.
                selection.SwapAnchor();
                selection.EndOfLine(true);

                string text = selection.Text;
                if (text.Length == 0)
                {
                    MessageBox.Show(ToolWindowControl, "No text selected! Please select some text, then try again.", "Create QuickCode from selection", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    /////// Unindent
                    text = text.Replace("\r", "");
                    // Each tab becomes one space, so a tab counts as one indent column.
                    text = text.Replace('\t', ' ');

                    string[] lines = text.Split('\n');
                    // Get minimal indent
                    int indentation = -1;
                    foreach (string line in lines)
                    {
                        // Example: lines "    a" and "  b" give 4 and 2, so indentation is 2. An
                        // empty line gives 0, so any blank line leaves the whole text unindented.
                        int lindent = line.Length - line.TrimStart().Length;
                        if (indentation == -1 || lindent < indentation)
                            indentation = lindent;
                    }

                    // Unindent lines
                    for (int i = 0; i < lines.Length; i++)
                    {
                        // Safe for every line because indentation is the smallest leading run,
                        // which is never longer than any line.
                        lines[i] = lines[i].Substring(indentation).TrimEnd();
                    }
                    // Join lines
                    text = string.Join("\r\n", lines);

                    /// Create quickcode
                    MiroVel.QuickCode2010.QuickCode newQuickCode = new MiroVel.QuickCode2010.QuickCode("<Pattern>", "<Description>");
                    string language = _applicationObject.ActiveDocument.Language;
                    // The expansion is stored only for the active document's language; pattern and
                    // description start as placeholders for the user to replace in the editor.
                    newQuickCode.AddExpansion(language, text);

                    /// Show editor
                    using (MiroVel.QuickCode2010.EditorForm dlg = new MiroVel.QuickCode2010.EditorForm(this, newQuickCode))
                    {
                        // Only on OK is the quickcode added, listed with it selected, and saved
                        // through the tool window control.
                        if (dlg.ShowDialog(ToolWindowControl) == DialogResult.OK)
                        {
                            QuickCodes.Add(newQuickCode);
                            toolWindowControl.UpdateList(newQuickCode);
                            toolWindowControl.Save();
                        }
                    }
                }
            }
        }

        public MiroVel.QuickCode2010.QuickCodeToolWindowControl ToolWindowControl
        {
            get
            {
                return toolWindowControl;
            }
        }

        ///<summary>Replace 'startPoint' to 'endPoint' with 'expansion'</summary>
        protected void Expand(string expansion, TextSelection selection, EditPoint startPoint, EditPoint endPoint, string language, string originalLine)
        {
            // A null expansion means the chosen quickcode has no text for this language. The
            // document is then left unchanged.
            if (expansion == null)
            {
                MessageBox.Show(null, "No expansion for language '" + language + "'", "QuickCode.NET 2010", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                bool openedUndoContext;

                // An outer undo context that the caller opened is left for the caller to close.
                if (startPoint.DTE.UndoContext.IsOpen)
                {
                    /// UNDO context was already open
                    openedUndoContext = false;
                }
                else
                {
                    // Opened here only when no undo context is already open, so the replace, caret
                    // move and formatting undo as one step.
                    openedUndoContext = true;
                    selection.DTE.UndoContext.Open("QuickCode.NET 2010", false);
                }

                // Line breaks become a single "\n" before the marker's index is taken, so each
                // break adds exactly one character to cursor.
                expansion = expansion.Replace("\r\n", "\n");

                /// Expand user
                expansion = expansion.Replace("#USER#", Environment.UserName);
                /// Expand line
                expansion = expansion.Replace("#LINE#", originalLine);
                /// Expand date
                expansion = expansion.Replace("#DATE#", DateTime.Today.ToShortDateString());

                // The index is taken after all three placeholders are filled in. Example: "if
                // (%.)" gives 4, and the caret goes four characters past startPoint. -1 means no
                // marker.
                int cursor = expansion.IndexOf("%.");

                /// Insert expansion
                startPoint.ReplaceText(endPoint, expansion, (int)vsEPReplaceTextOptions.vsEPReplaceTextNormalizeNewlines);

                /// Set cursor
                if (cursor >= 0)
                {
                    // Moves the caret onto the first character of the marker without selecting
                    // anything.
                    selection.MoveToAbsoluteOffset(startPoint.AbsoluteCharOffset + cursor, false);
                }

                /// Reformat
                startPoint.SmartFormat(endPoint);

                // The marker is formatted once with the text and deleted at the caret; the range
                // is then formatted again without it.
                if (cursor >= 0)
                {
                    /// Delete cursor
                    selection.Delete("%.".Length);
                    /// Reformat again
                    startPoint.SmartFormat(endPoint);
                }

                // Closes only the context this method opened; an outer one is left to whoever
                // opened it.
                if (openedUndoContext)
                    selection.DTE.UndoContext.Close();
            }
        }

        /// <summary>
        /// Skipped during statement completion, so Tab keeps its normal role there. Tab at the end
        /// of a line runs PerformQuickCode.
        /// </summary>
        private void BeforeKeyPress(string keypress, TextSelection selection, bool inStatementCompletion, ref bool cancelKeypress)
        {
            if (!inStatementCompletion)
            {
                try
                {
                    /// Tab at the end of a line performs a quickcode
                    if (keypress == "\t" && selection.ActivePoint.AtEndOfLine)
                    {
                        // The key press is cancelled only when PerformQuickCode reports that
                        // matches were found; otherwise the tab is typed as usual.
                        if (PerformQuickCode(selection))
                            cancelKeypress = true;
                    }
                }
                catch (Exception ex)
                {
                    HandleException(ex, "Error in BeforeKeyPress");
                }
            }
        }

        /// <summary>
        /// Same document checks as inserting, then the caret's whole line is matched just as Tab
        /// does.
        /// </summary>
        private void ReplaceQuickCode()
        {
            if (
                _applicationObject.ActiveWindow.Type == vsWindowType.vsWindowTypeDocument
                && _applicationObject.ActiveDocument.Kind == Constants.vsDocumentKindText
                && !_applicationObject.ActiveDocument.ReadOnly
                && _applicationObject.ActiveDocument.Language != null
                && _applicationObject.ActiveDocument.Language != ""
                )
            {
                PerformQuickCode((TextSelection)_applicationObject.ActiveDocument.Selection);
            }
        }

        /// <summary>
        /// Matches the trimmed text of the caret's whole line against QuickCodes. It returns true
        /// once there is at least one match, even when the user then cancels the choice, and false
        /// for a blank line, no match or an expired copy.
        /// </summary>
        private bool PerformQuickCode(TextSelection selection)
        {
            EditPoint end = selection.ActivePoint.CreateEditPoint();
            EditPoint start = end.CreateEditPoint();
            start.StartOfLine();
            end.EndOfLine();

            // Unlike the insert path, the range runs to the end of the line, so text after the
            // caret is replaced too.
            string rest = start.GetText(end).Trim();
            if (rest.Length > 0)
            {
                string language = start.DTE.ActiveWindow.Document.Language;
                // Keeps the tool window's language in step with the document being expanded.
                ToolWindowControl.SetLanguage(language);

                MiroVel.QuickCode2010.QuickCodeMatch[] matches = QuickCodes.Matches(rest, language);

                if (matches.Length > 0)
                {
                    // Expiry is checked only after a match is found, so ordinary tabs never show
                    // the expired message.
                    if (IsExpired())
                        return false;

                    if (matches.Length == 1)
                    {
                        /// Perform quickcode
                        Expand(matches[0].Expand(language), selection, start, end, language, rest);
                        return true;
                    }

                    /// Find the match with the highest number of arguments
                    MiroVel.QuickCode2010.QuickCodeMatch match = matches[0];
                    // Keeps the first match with the most arguments and counts ties. Example:
                    // argument counts 2, 3, 1 pick the 3-argument match directly; 2, 3, 3 give
                    // maxArguments 3 and maxArgumentsCount 2, so the user chooses.
                    int maxArguments = match.QuickCode.Arguments.Length;
                    int maxArgumentsCount = 1;

                    for (int i = 1; i < matches.Length; i++)
                    {
                        if (matches[i].QuickCode.Arguments.Length > maxArguments)
                        {
                            match = matches[i];
                            maxArguments = matches[i].QuickCode.Arguments.Length;
                            maxArgumentsCount = 1;
                        }
                        else if (matches[i].QuickCode.Arguments.Length == maxArguments)
                        {
                            maxArgumentsCount++;
                        }
                    }

                    if (maxArgumentsCount > 1)
                    {
                        /// Find all matches with maxArguments
                        MiroVel.QuickCode2010.QuickCodeMatch[] bestMatches = new MiroVel.QuickCode2010.QuickCodeMatch[maxArgumentsCount];
                        int bestIndex = 0;
                        foreach (MiroVel.QuickCode2010.QuickCodeMatch m in matches)
                        {
                            if (m.QuickCode.Arguments.Length == maxArguments)
                                bestMatches[bestIndex++] = m;
                        }

                        /// Show mini editor
                        using (MiroVel.QuickCode2010.MiniQuickCodeForm frm = new MiroVel.QuickCode2010.MiniQuickCodeForm(bestMatches, rest, language))
                        {
                            if (frm.ShowDialog() == DialogResult.OK)
                            {
                                match = frm.SelectedMatch;
                            }
                            else
                            {
                                // Cancelling the mini form leaves the document unchanged but still
                                // returns true, so the tab is not typed.
                                match = null;
                            }
                        }
                    }

                    if (match != null)
                        /// Perform quickcode
                        Expand(match.Expand(language), selection, start, end, language, rest);
                    return true;
                }
            }
            return false;
        }

        ///<summary>Return the DTE2 object for calling other routines from VB-style COM code</summary>
        public DTE2 DTE()
        {
            // Exposes the host object set in OnConnection; it is null before that.
            return _applicationObject;
        }

        /// <summary>Languages that have a Text Editor page</summary>
        protected Dictionary<string, MiroVel.QuickCode2010.QuickCodeLanguage> languages = new Dictionary<string, MiroVel.QuickCode2010.QuickCodeLanguage>();

        /// <summary>Return the QuickCode language for the text language</summary>
        public MiroVel.QuickCode2010.QuickCodeLanguage LanguageByName(string name)
        {
            // Returns null for names that were not read from the registry or were filtered out.
            if (languages.ContainsKey(name))
                return languages[name];
            else
                return null;
        }

        /// <summary>Read the list of languages from the IDE registry</summary>
        protected void ReadLanguages(DTE2 dte)
        {
            // The Text Editor subkeys under the host's registry root give one name per editor.
            string registryPath = dte.RegistryRoot;
            RegistryKey textEditorKey = Registry.CurrentUser.OpenSubKey(registryPath + "\\Text Editor");
            string[] subKeys = textEditorKey.GetSubKeyNames();
            // Only the names are needed, so the key is closed right after they are read.
            textEditorKey.Close();
            List<string> subKeyList = new List<string>(subKeys);

            /// Remove known non-language keys 
            subKeyList.Remove("Disassembly");
            subKeyList.Remove("ENC");
            subKeyList.Remove("MDX");
            subKeyList.Remove("Memory");
            subKeyList.Remove("Printing");
            subKeyList.Remove("RDL Expression");
            subKeyList.Remove("Register");
            subKeyList.Remove("SQL RDL Expression");
            subKeyList.Remove("T-SQL7");
            subKeyList.Remove("T-SQL80");
            subKeyList.Remove("T-SQL90");
            subKeyList.Remove("XMLA");

            /// Build the languages array
            foreach (string name in subKeyList)
            {
                // Called once from OnConnection. A second call would throw on Add, because the
                // names would already be keys.
                languages.Add(name, new MiroVel.QuickCode2010.QuickCodeLanguage(name));
            }
        }

        /// <summary>Get the languages available</summary>
        public IEnumerable<MiroVel.QuickCode2010.QuickCodeLanguage> Languages
        {
            get
            {
                // Returns the dictionary's live collections, not copies.
                return languages.Values;
            }
        }

        /// <summary>Get the languages available</summary>
        public IEnumerable<string> LanguageNames
        {
            get
            {
                return languages.Keys;
            }
        }

        #region Saving / loading XML
        /// <summary>
        /// Writes one "quickcode" element per entry, with description, pattern and priority
        /// attributes and one CDATA "expansion" element per language that has text.
        /// </summary>
        public void SaveQuickCodesToXml(MiroVel.QuickCode2010.QuickCodeList quickCodes, XmlWriter writer)
        {
            writer.WriteStartDocument();
            writer.WriteStartElement("quickcodes");
            // ReadQuickCodesFromXml maps language names only for versions starting "1.", so this
            // "3.0" file is read back with the names unchanged.
            writer.WriteAttributeString("version", "3.0");

            foreach (MiroVel.QuickCode2010.QuickCode quickCode in quickCodes.Values)
            {
                /// Save this quickcode
                writer.WriteStartElement("quickcode");
                writer.WriteAttributeString("description", quickCode.Description);
                writer.WriteAttributeString("pattern", quickCode.Pattern);
                writer.WriteAttributeString("priority", quickCode.Priority.ToString());

                foreach (string name in quickCode.ExpandedLanguageNames)
                {
                    string expansion = quickCode.ExpansionForLanguage(name);
                    // The assert flags a missing expansion in debug builds; in all builds a null
                    // one is skipped and not written.
                    System.Diagnostics.Debug.Assert(expansion != null, "Expansion cannot be null");
                    if (expansion != null)
                    {
                        writer.WriteStartElement("expansion");
                        writer.WriteAttributeString("language", name);
                        // CDATA keeps the expansion text as written, without escaping markup
                        // characters.
                        writer.WriteCData(expansion);
                        writer.WriteEndElement();
                    }
                }
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
        }

        /// <summary>Save the current QuickCodes to a writer</summary>
        public void SaveQuickCodesToXml(XmlWriter writer)
        {
            SaveQuickCodesToXml(QuickCodes, writer);
        }

        ///<summary>Read QuickCodes from an XML document</summary>
        public MiroVel.QuickCode2010.QuickCode[] ReadQuickCodesFromXml(XmlDocument document)
        {
            // Any other root element rejects the whole document.
            if (document.DocumentElement.Name != "quickcodes")
                throw new ApplicationException("Quickcode file should start with element 'quickcodes'");

            string version = document.DocumentElement.Attributes["version"] != null ? document.DocumentElement.Attributes["version"].Value : null;

            bool version1 = false;
            // Version 1 files used "C#" and "VB", which are mapped below to the "CSharp" and
            // "Basic" language names.
            if (version != null && version.StartsWith("1."))
                version1 = true;

            XmlNodeList nodes = document.DocumentElement.SelectNodes("quickcode");

            /// Create result and iterate all nodes
            MiroVel.QuickCode2010.QuickCode[] result = new MiroVel.QuickCode2010.QuickCode[nodes.Count];

            for (int i = 0; i < result.Length; i++)
            {
                XmlNode node = nodes[i];

                // Missing attributes get defaults based on the 1-based position: the third node
                // with no description becomes "QuickCode #3". Priority defaults to 50. A
                // non-numeric priority throws from int.Parse, which sits outside the try.
                string description = node.Attributes["description"] == null ? "QuickCode #" + (i + 1).ToString() : node.Attributes["description"].Value;
                string pattern = node.Attributes["pattern"] == null ? "Pattern #" + (i + 1).ToString() : node.Attributes["pattern"].Value;
                int priority = node.Attributes["priority"] == null ? 50 : int.Parse(node.Attributes["priority"].Value);

                // If the constructor or AddExpansion throws, the empty catch leaves result[i]
                // null, and LoadQuickCodes skips that entry.
                try
                {
                    /// Try to create the quickcode
                    MiroVel.QuickCode2010.QuickCode quickCode = new MiroVel.QuickCode2010.QuickCode(pattern, description);
                    quickCode.Priority = priority;

                    // result[i] is set inside the loop below, so a node with no "expansion"
                    // elements stays null.
                    XmlNodeList expansions = node.SelectNodes("expansion");
                    foreach (XmlNode expansion in expansions)
                    {
                        // Expansion elements without a language attribute are ignored.
                        string language = expansion.Attributes["language"] == null ? null : expansion.Attributes["language"].Value;
                        if (language != null)
                        {
                            string value = expansion.InnerText;

                            if (version1)
                            {
                                switch (language)
                                {
                                    case "C#":
                                        language = "CSharp";
                                        break;
                                    case "VB":
                                        language = "Basic";
                                        break;
                                }
                            }

                            quickCode.AddExpansion(language, value);
                        }

                        /// Add:
                        result[i] = quickCode;
                    }
                }
                catch { }
            }

            // The array has one slot per "quickcode" node; skipped nodes leave null slots, which
            // callers must allow for.
            return result;
        }
        #endregion
    }
}
