using System.Drawing;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    partial class ExceptionForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.messageTextBox = new TextBox();
            this.OKButton = new Button();
            this.SuspendLayout();
            this.messageTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.messageTextBox.Location = new Point(3, 3);
            this.messageTextBox.Multiline = true;
            this.messageTextBox.ReadOnly = true;
            this.messageTextBox.ScrollBars = ScrollBars.Both;
            this.messageTextBox.Size = new Size(516, 325);
            this.messageTextBox.WordWrap = false;
            this.OKButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new Point(444, 334);
            this.OKButton.Size = new Size(75, 23);
            this.OKButton.Text = "OK";
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.OKButton;
            this.ClientSize = new Size(521, 361);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.messageTextBox);
            this.MinimizeBox = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TextBox messageTextBox;
        private Button OKButton;
    }
}
