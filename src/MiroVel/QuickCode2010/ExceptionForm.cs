/*
 * Shows an exception in a read-only box. The box gets the exception's message, a blank line, then
 * its full ToString text. Setting Exception refills the box each time.
 */
using System;
using System.Windows.Forms;

namespace MiroVel.QuickCode2010
{
    /// <summary>Shows a non-fatal exception to the user. The caller sets Text.</summary>
    public partial class ExceptionForm : Form
    {
        private Exception exception;

        public ExceptionForm()
        {
            InitializeComponent();
        }

        public Exception Exception
        {
            get
            {
                return exception;
            }
            set
            {
                exception = value;
                messageTextBox.Text = exception.Message + Environment.NewLine + Environment.NewLine + exception.ToString();
            }
        }
    }
}
