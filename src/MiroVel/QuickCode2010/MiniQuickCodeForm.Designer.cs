using System.Drawing;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    partial class MiniQuickCodeForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lineLabel = new Label();
            this.listView = new ListView();
            this.patternColumn = new ColumnHeader();
            this.descriptionColumn = new ColumnHeader();
            this.previewTextBox = new TextBox();
            this.OKButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.lineLabel.AutoSize = true;
            this.lineLabel.Location = new Point(6, 6);
            this.listView.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.listView.Columns.AddRange(new ColumnHeader[] {
            this.patternColumn,
            this.descriptionColumn});
            this.listView.FullRowSelect = true;
            this.listView.HideSelection = false;
            this.listView.Location = new Point(3, 24);
            this.listView.MultiSelect = false;
            this.listView.Size = new Size(516, 120);
            this.listView.View = View.Details;
            this.listView.SelectedIndexChanged += new System.EventHandler(this.listView_SelectedIndexChanged);
            this.patternColumn.Text = "Pattern";
            this.patternColumn.Width = 200;
            this.descriptionColumn.Text = "Description";
            this.descriptionColumn.Width = 290;
            this.previewTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.previewTextBox.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.previewTextBox.Location = new Point(3, 150);
            this.previewTextBox.Multiline = true;
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.Size = new Size(516, 178);
            this.previewTextBox.TabStop = false;
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(363, 334);
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.Text = "&Insert";
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(444, 334);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(521, 361);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.previewTextBox);
            this.Controls.Add(this.listView);
            this.Controls.Add(this.lineLabel);
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Choose QuickCode";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label lineLabel;
        private ListView listView;
        private ColumnHeader patternColumn;
        private ColumnHeader descriptionColumn;
        private TextBox previewTextBox;
        private Button OKButton;
        private Button cancelButton;
    }
}
