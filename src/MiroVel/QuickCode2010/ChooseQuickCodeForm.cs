/*
 * Fills a single-select list with each quickcode that has an expansion for the given language, one
 * row per quickcode showing its pattern and description. The quickcode itself rides in the row's
 * Tag, which SelectedQuickCode reads back. OK starts disabled and follows the selection, and
 * double-clicking a selected row closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

using AddIn = QuickCode2010.AddIn;

namespace MiroVel.QuickCode2010
{
    /// <summary>Lets the user choose one of the quickcodes that have an expansion for the language</summary>
    public partial class ChooseQuickCodeForm : Form
    {
        public ChooseQuickCodeForm(AddIn addIn, string languageName)
        {
            InitializeComponent();

            foreach (QuickCode quickCode in addIn.QuickCodes.Values)
            {
                // Quickcodes without an expansion for this language are left out, so the list
                // holds only ones that can be expanded here.
                if (quickCode.ExpansionForLanguage(languageName) != null)
                {
                    ListViewItem item = listView.Items.Add(quickCode.Pattern);
                    item.SubItems.Add(quickCode.Description);
                    item.Tag = quickCode;
                }
            }
        }

        /// <summary>The chosen quickcode, or null</summary>
        public QuickCode SelectedQuickCode
        {
            get
            {
                // MultiSelect is false, so Count is 0 or 1, and 0 gives null.
                return listView.SelectedItems.Count == 1 ? (QuickCode)listView.SelectedItems[0].Tag : null;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            OKButton.Enabled = SelectedQuickCode != null;
        }

        private void listView_DoubleClick(object sender, EventArgs e)
        {
            // With no row selected, the dialog stays open. Setting DialogResult on a modal form
            // closes it.
            if (SelectedQuickCode != null)
                DialogResult = DialogResult.OK;
        }
    }
}
