/*
 * Shows the add-in's quickcodes in a list, with the expansion of the selected one for the language
 * chosen in the combo box, and lets the user create, edit and delete quickcodes. The AddIn
 * property has to be set first: it fills the language box, and the list, save and button methods
 * all read the add-in's quickcodes or file name. After an accepted change the buttons call
 * UpdateList to rebuild the list and then Save to write the quickcodes to disk.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;

using AddIn = QuickCode2010.AddIn;

namespace MiroVel.QuickCode2010
{
    /// <summary>The QuickCode Editor tool window: lists the quickcodes and creates, edits and deletes them</summary>
    public partial class QuickCodeToolWindowControl : UserControl
    {
        private AddIn addIn;

        public QuickCodeToolWindowControl()
        {
            InitializeComponent();
        }

        /// <summary>Set by the add-in when it creates the tool window</summary>
        public AddIn AddIn
        {
            get
            {
                return addIn;
            }
            set
            {
                addIn = value;
                // Cleared first so that setting the add-in again does not list its languages
                // twice.
                languageComboBox.Items.Clear();
                foreach (string name in addIn.LanguageNames)
                    languageComboBox.Items.Add(name);
            }
        }

        public void SetLanguage(string name)
        {
            // FindStringExact gives -1 for a name not in the box, which leaves no language
            // selected, and then no expansion is shown.
            languageComboBox.SelectedIndex = languageComboBox.FindStringExact(name);
        }

        /// <summary>Refill the list and select the quickcode; null selects nothing</summary>
        public void UpdateList(QuickCode selected)
        {
            listView.BeginUpdate();
            listView.Items.Clear();
            foreach (QuickCode quickCode in addIn.QuickCodes.Values)
            {
                ListViewItem item = listView.Items.Add(quickCode.Pattern);
                item.SubItems.Add(quickCode.Description);
                item.Tag = quickCode;
                item.Selected = quickCode == selected;
            }
            listView.EndUpdate();
            // Refreshes the expansion and the Edit and Delete buttons for the new selection, which
            // is empty when selected is null or not among the add-in's quickcodes.
            UpdateExpansion();
        }

        /// <summary>Write the quickcodes to the add-in's quickcode file</summary>
        public void Save()
        {
            // The folder may not exist on the first save; CreateDirectory does nothing when it
            // already does.
            Directory.CreateDirectory(Path.GetDirectoryName(addIn.QuickCodeFileName));
            XmlWriterSettings settings = new XmlWriterSettings();
            settings.Indent = true;
            using (XmlWriter writer = XmlWriter.Create(addIn.QuickCodeFileName, settings))
                addIn.SaveQuickCodesToXml(writer);
        }

        private QuickCode SelectedQuickCode
        {
            get
            {
                // Zero or several selected items give null, which UpdateExpansion turns into
                // disabled Edit and Delete buttons.
                return listView.SelectedItems.Count == 1 ? (QuickCode)listView.SelectedItems[0].Tag : null;
            }
        }

        private void UpdateExpansion()
        {
            QuickCode quickCode = SelectedQuickCode;
            string expansion = quickCode == null || languageComboBox.SelectedItem == null ? null : quickCode.ExpansionForLanguage((string)languageComboBox.SelectedItem);
            expansionTextBox.Text = expansion == null ? "" : expansion;
            editButton.Enabled = deleteButton.Enabled = quickCode != null;
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateExpansion();
        }

        private void newButton_Click(object sender, EventArgs e)
        {
            QuickCode quickCode = new QuickCode("<Pattern>", "<Description>");
            using (EditorForm dlg = new EditorForm(addIn, quickCode))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // The new quickcode joins the collection only after OK; on cancel it is
                    // dropped.
                    addIn.QuickCodes.Add(quickCode);
                    UpdateList(quickCode);
                    Save();
                }
            }
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            QuickCode quickCode = SelectedQuickCode;
            using (EditorForm dlg = new EditorForm(addIn, quickCode))
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    UpdateList(quickCode);
                    Save();
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            // Delete is enabled only while exactly one item is selected, so SelectedQuickCode is
            // not null here.
            addIn.QuickCodes.Remove(SelectedQuickCode);
            UpdateList(null);
            Save();
        }
    }
}
