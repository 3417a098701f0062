/*
 * Lists the given matches of a line by pattern and description, with the line shown above them,
 * and preselects the first. The selected match is previewed as expanded for the language.
 * SelectedMatch returns the match stored in the selected row's Tag.
 */
using System;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    /// <summary>Lets the user choose which of several matches of a line is expanded</summary>
    public partial class MiniQuickCodeForm : Form
    {
        private string language;

        public MiniQuickCodeForm(QuickCodeMatch[] matches, string line, string language)
        {
            InitializeComponent();

            this.language = language;
            lineLabel.Text = line;
            foreach (QuickCodeMatch match in matches)
            {
                ListViewItem item = listView.Items.Add(match.QuickCode.Pattern);
                item.SubItems.Add(match.QuickCode.Description);
                item.Tag = match;
            }
            // Selecting the first row raises SelectedIndexChanged, which fills the preview. With
            // no matches, nothing is selected and the preview stays empty.
            if (listView.Items.Count > 0)
                listView.Items[0].Selected = true;
        }

        /// <summary>The chosen match, or null</summary>
        public QuickCodeMatch SelectedMatch
        {
            get
            {
                // MultiSelect is false, so Count is 0 or 1.
                return listView.SelectedItems.Count == 1 ? (QuickCodeMatch)listView.SelectedItems[0].Tag : null;
            }
        }

        private void listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            QuickCodeMatch match = SelectedMatch;
            OKButton.Enabled = match != null;
            // Each "%." in the expanded text is removed from the preview only. The match itself is
            // not changed.
            previewTextBox.Text = match == null ? "" : match.Expand(language).Replace("%.", "");
        }
    }
}
