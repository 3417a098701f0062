using System.Drawing;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    partial class QuickCodeToolWindowControl
    {
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.languageComboBox = new ComboBox();
            this.listView = new ListView();
            this.patternColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.expansionTextBox = new TextBox();
            this.newButton = new Button();
            this.editButton = new Button();
            this.deleteButton = new Button();
            this.SuspendLayout();
            this.languageComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.Location = new Point(3, 3);
            this.languageComboBox.Size = new Size(294, 21);
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.Columns.AddRange(new ColumnHeader[] {
            this.patternColumn,
            this.descriptionColumn});
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new Point(3, 30);
            this.listView.MultiSelect = false;
            this.listView.Size = new Size(294, 200);
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.patternColumn.Text = "Pattern";
            this.patternColumn.Width = 140;
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 140;
            this.expansionTextBox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.expansionTextBox.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.expansionTextBox.Location = new Point(3, 236);
            this.expansionTextBox.Multiline = true;
            this.expansionTextBox.ReadOnly = true;
            this.expansionTextBox.Size = new Size(294, 132);
            this.expansionTextBox.TabStop = false;
            this.newButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.newButton.Location = new Point(3, 374);
            this.newButton.Size = new Size(75, 23);
            this.newButton.Text = "&New";
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            this.editButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.editButton.Enabled = false;
            this.editButton.Location = new Point(84, 374);
            this.editButton.Size = new Size(75, 23);
            this.editButton.Text = "&Edit";
            this.editButton.Click += new System.EventHandler(this.editButton_Click);
            this.deleteButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.deleteButton.Enabled = false;
            this.deleteButton.Location = new Point(165, 374);
            this.deleteButton.Size = new Size(75, 23);
            this.deleteButton.Text = "&Delete";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.editButton);
            this.Controls.Add(this.newButton);
            this.Controls.Add(this.expansionTextBox);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.languageComboBox);
            this.Size = new Size(300, 400);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComboBox languageComboBox;
        private ListView listView;
        private ColumnHeader patternColumn;
        private ColumnHeader descriptionColumn;
        private TextBox expansionTextBox;
        private Button newButton;
        private Button editButton;
        private Button deleteButton;
    }
}
