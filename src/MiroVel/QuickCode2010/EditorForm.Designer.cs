using System.Drawing;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    partial class EditorForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.patternLabel = new Label();
            this.patternTextBox = new TextBox();
            this.descriptionLabel = new Label();
            this.descriptionTextBox = new TextBox();
            this.priorityLabel = new Label();
            this.priorityNumericUpDown = new NumericUpDown();
            this.languageLabel = new Label();
            this.languageComboBox = new ComboBox();
            this.expansionTextBox = new TextBox();
            this.OKButton = new Button();
            this.cancelButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.priorityNumericUpDown)).BeginInit();
            this.SuspendLayout();
            this.patternLabel.AutoSize = true;
            this.patternLabel.Location = new Point(6, 9);
            this.patternLabel.Text = "&Pattern:";
            this.patternTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.patternTextBox.Location = new Point(80, 6);
            this.patternTextBox.Size = new Size(439, 21);
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new Point(6, 36);
            this.descriptionLabel.Text = "&Description:";
            this.descriptionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.descriptionTextBox.Location = new Point(80, 33);
            this.descriptionTextBox.Size = new Size(439, 21);
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new Point(6, 63);
            this.priorityLabel.Text = "P&riority:";
            this.priorityNumericUpDown.Location = new Point(80, 60);
            this.priorityNumericUpDown.Maximum = int.MaxValue;
            this.priorityNumericUpDown.Minimum = int.MinValue;
            this.priorityNumericUpDown.Size = new Size(80, 21);
            this.languageLabel.AutoSize = true;
            this.languageLabel.Location = new Point(180, 63);
            this.languageLabel.Text = "&Language:";
            this.languageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.languageComboBox.Location = new Point(250, 60);
            this.languageComboBox.Size = new Size(160, 21);
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            this.expansionTextBox.AcceptsReturn = true;
            this.expansionTextBox.AcceptsTab = true;
            this.expansionTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.expansionTextBox.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.expansionTextBox.Location = new Point(3, 87);
            this.expansionTextBox.Multiline = true;
            this.expansionTextBox.ScrollBars = ScrollBars.Both;
            this.expansionTextBox.Size = new Size(516, 241);
            this.expansionTextBox.WordWrap = false;
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.Location = new Point(363, 334);
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.Text = "OK";
            this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
            this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(444, 334);
            this.cancelButton.Size = new Size(75, 23);
            this.cancelButton.Text = "Cancel";
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(521, 361);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.expansionTextBox);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.languageLabel);
            this.Controls.Add(this.priorityNumericUpDown);
            this.Controls.Add(this.priorityLabel);
            this.Controls.Add(this.descriptionTextBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.patternTextBox);
            this.Controls.Add(this.patternLabel);
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Edit QuickCode";
            ((System.ComponentModel.ISupportInitialize)(this.priorityNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Label patternLabel;
        private TextBox patternTextBox;
        private Label descriptionLabel;
        private TextBox descriptionTextBox;
        private Label priorityLabel;
        private NumericUpDown priorityNumericUpDown;
        private Label languageLabel;
        private ComboBox languageComboBox;
        private TextBox expansionTextBox;
        private Button OKButton;
        private Button cancelButton;
    }
}
