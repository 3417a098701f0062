/*
 * Shows one quickcode's arguments in an editable grid and keeps a live preview of its expansion
 * for one language. The grid runs in virtual mode: it reads and writes the argumentValues array
 * through two handlers, and each edit re-runs the expansion. The caller reads Expansion after the
 * dialog closes with OK.
 */
using System;
using System.Windows.Forms;

using EnvDTE;
using EnvDTE80;

namespace MiroVel.QuickCode2010
{
    public partial class InsertQuickCodeForm : Form
    {
        private QuickCode quickCode;
        private string languageName;
        /// <summary>
        /// One entry per quickcode argument, in the same order as the grid rows.
        /// </summary>
        private string[] argumentValues;
        /// <summary>
        /// Last result of quickCode.Expand. It keeps the "%." caret marker, which is stripped only
        /// for display.
        /// </summary>
        private string expansion;

        public InsertQuickCodeForm()
        {
            InitializeComponent();

            dataGridView.TopLeftHeaderCell.Value = "Argument:";
        }

        public InsertQuickCodeForm(QuickCode quickCode, string languageName)
            : this()
        {
            this.quickCode = quickCode;
            this.languageName = languageName;

            // RowCount must be set before Rows[i] is read in the loop below.
            dataGridView.RowCount = this.quickCode.Arguments.Length;

            argumentValues = new string[this.quickCode.Arguments.Length];
            int i = 0;
            foreach (QuickCodeParameter argument in this.quickCode.Arguments)
            {
                dataGridView.Rows[i].HeaderCell.Value = argument.Name;
                // Optional arguments start empty. Required ones start as "<Name>", so the first
                // preview already shows where each one goes.
                if (argument.IsOptional)
                    argumentValues[i] = "";
                else
                    argumentValues[i] = "<" + argument.Name + ">";
                i++;
            }
            dataGridView.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

            UpdateExpansion();
        }

        /// <summary>Expansion</summary>
        public string Expansion
        {
            get
            {
                return expansion;
            }
        }

        private void dataGridView_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            switch (e.ColumnIndex)
            {
                case 0:
                    // Column 0 is the grid's only column; row i shows argumentValues[i].
                    e.Value = argumentValues[e.RowIndex];
                    break;
                default:
                    System.Diagnostics.Debug.Assert(false, "Unknown column number");
                    break;
            }
        }

        private void dataGridView_CellValuePushed(object sender, DataGridViewCellValueEventArgs e)
        {
            // A cleared cell arrives as null and is stored as "", so Expand always gets strings.
            if ( e.Value == null )
                argumentValues[e.RowIndex] = "";
            else
                argumentValues[e.RowIndex] = (string)e.Value;
            UpdateExpansion();
        }

        private void UpdateExpansion()
        {
            expansion = quickCode.Expand(languageName, argumentValues);
            // The marker is removed from the preview only; Expansion keeps it so the caret can be
            // placed after insertion.
            expansionTextBox.Text = expansion.Replace("%.", "");
        }
    }
}
