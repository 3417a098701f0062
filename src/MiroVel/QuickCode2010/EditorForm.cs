/*
 * Copies a quickcode into the controls and edits a working copy of its expansions, keyed by
 * language name. The language box lists the add-in's languages plus any language the quickcode
 * expands that is not among them. Switching language saves the text box under the old language
 * before loading the new one. The quickcode is written only in OKButton_Click.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using AddIn = QuickCode2010.AddIn;

namespace MiroVel.QuickCode2010
{
    /// <summary>Edits a quickcode's pattern, description, priority and expansions. Only OK changes the quickcode.</summary>
    public partial class EditorForm : Form
    {
        private QuickCode quickCode;
        /// <summary>
        /// Ignores case like the quickcode's own table, so "CSharp" and "csharp" share one entry.
        /// </summary>
        private Dictionary<string, string> expansions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The language whose text is in the expansion box. It is null until the first selection,
        /// so StoreExpansion then saves nothing.
        /// </summary>
        private string language;

        public EditorForm(AddIn addIn, QuickCode quickCode)
        {
            InitializeComponent();

            this.quickCode = quickCode;
            patternTextBox.Text = quickCode.Pattern;
            descriptionTextBox.Text = quickCode.Description;
            // The designer gives the control the full int range, so any priority fits.
            priorityNumericUpDown.Value = quickCode.Priority;

            foreach (string name in addIn.LanguageNames)
                languageComboBox.Items.Add(name);
            foreach (string name in quickCode.ExpandedLanguageNames)
            {
                expansions[name] = quickCode.ExpansionForLanguage(name);
                // FindStringExact ignores case, so a language differing only in case is not listed
                // twice.
                if (languageComboBox.FindStringExact(name) < 0)
                    languageComboBox.Items.Add(name);
            }

            // Start at the quickcode's first expanded language
            foreach (string name in expansions.Keys)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, which loads that expansion.
                // The break stops at the first key enumerated.
                languageComboBox.SelectedIndex = languageComboBox.FindStringExact(name);
                break;
            }
            // With no expansions, the first listed language is shown. With no languages at all,
            // nothing is selected.
            if (languageComboBox.SelectedIndex < 0 && languageComboBox.Items.Count > 0)
                languageComboBox.SelectedIndex = 0;
        }

        private void StoreExpansion()
        {
            if (language != null)
                expansions[language] = expansionTextBox.Text;
        }

        private void languageComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            StoreExpansion();
            language = (string)languageComboBox.SelectedItem;
            string expansion;
            // A language without an expansion starts with empty text.
            expansionTextBox.Text = expansions.TryGetValue(language, out expansion) ? expansion : "";
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs first because the setter throws ArgumentException on an unclosed %%. Then
                // nothing else has been changed yet.
                quickCode.Pattern = patternTextBox.Text;
            }
            catch (ArgumentException ex)
            {
                // The dialog stays open so the pattern can be corrected
                MessageBox.Show(this, ex.Message, "QuickCode Editor", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            quickCode.Description = descriptionTextBox.Text;
            // The cast cannot overflow because the control's range is int.MinValue to
            // int.MaxValue.
            quickCode.Priority = (int)priorityNumericUpDown.Value;

            // An emptied expansion is removed
            StoreExpansion();
            // Example: clearing the C# text removes that expansion, and untouched expansions are
            // written back unchanged.
            foreach (KeyValuePair<string, string> expansion in expansions)
            {
                if (expansion.Value.Length == 0)
                    quickCode.RemoveExpansion(expansion.Key);
                else
                    quickCode.AddExpansion(expansion.Key, expansion.Value);
            }
            // OKButton has no DialogResult of its own, so only this line closes the dialog.
            DialogResult = DialogResult.OK;
        }
    }
}
