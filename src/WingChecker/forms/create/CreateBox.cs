using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using log4net;
using Microsoft.Office.Interop.Excel;
using WingChecker.sources.helpers;
using WingChecker.sources.loaders;

namespace WingChecker.forms.create
{
    /// <summary>
    /// Makes a check workbook from a wing's line plan: the 'Measuring', 'Evaluation', hidden 'LineHierarchy'
    /// and hidden 'helper' (trim setup) sheets of the active workbook.
    /// </summary>
    public partial class CreateBox : Form
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private LineplanLoader _lineplanLoader;

        public CreateBox()
        {
            InitializeComponent();
        }

        private void SelectFileButton_Click(object sender, EventArgs e)
        {
            var filepath = FileHelper.GetFilePathWithFileDialog();
            if (filepath != null)
            {
                filePathTextBox.Text = filepath;
            }
        }

        private void LoadDataButton_Click(object sender, EventArgs e)
        {
            var lineplanLoader = new LineplanLoader();
            try
            {
                lineplanLoader.LoadFromFile(filePathTextBox.Text);
            }
            catch (Exception)
            {
                // The loader has told the user what went wrong.
                return;
            }

            _lineplanLoader = lineplanLoader;
            wingNameTextBox.Text = Path.GetFileNameWithoutExtension(filePathTextBox.Text);

            var mainLines = _lineplanLoader.GetUniqueMainLineNamesIncludingStabilo();
            trimSetupGridView.RowCount = _lineplanLoader.GetNumberOfUniqueMainLines();
            for (int i = 0; i < mainLines.Count; i++)
            {
                trimSetupGridView.Rows[i].HeaderCell.Value = mainLines[i];
            }
            createButton.Enabled = true;
        }

        private void CreateButton_Click(object sender, EventArgs e)
        {
            _log.Info("Creating check workbook.");

            WriteTrimSetup(SheetHelper.GetOrCreateSheet("helper"));
            SheetHelper.AddSheetsToActiveWorkbook(new List<string> { "Evaluation", "Measuring" });
            new MeasuringSheetHelper(SheetHelper.GetWorksheetByName("Measuring")).PrepareSheet(wingNameTextBox.Text, _lineplanLoader.GetLines());
            Close();
        }

        /// <summary>
        /// Writes the trim setup as Trimmer reads it: the option names in row 1 from column B, the main lines
        /// in column A from row 2, the length changes (mm) between; an empty cell counts as 0.
        /// </summary>
        private void WriteTrimSetup(Worksheet helperSheet)
        {
            _log.Debug("Writing trim setup to 'helper' sheet.");
            foreach (DataGridViewColumn column in trimSetupGridView.Columns)
            {
                helperSheet.Cells[1, column.Index + 2].Value = column.HeaderText;
            }
            foreach (DataGridViewRow row in trimSetupGridView.Rows)
            {
                helperSheet.Cells[row.Index + 2, 1].Value = row.HeaderCell.Value;
                foreach (DataGridViewCell cell in row.Cells)
                {
                    helperSheet.Cells[row.Index + 2, cell.ColumnIndex + 2].Value = Convert.ToDouble(cell.Value ?? 0.0);
                }
            }
            helperSheet.Visible = XlSheetVisibility.xlSheetHidden;
        }
    }
}
