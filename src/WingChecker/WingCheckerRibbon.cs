/*
 * Drives the WingChecker tab of the Excel ribbon. On load, the Print and Trim settings buttons are
 * disabled. Evaluate finds the Evaluation and Measuring sheets, clears Evaluation if the user
 * agrees, loads the lineplan and runs the Executor. Only when that run passes does it store the
 * wing name, build the EvaluationSheetHelper and enable Print and Trim settings, whose handlers
 * read those stored fields. Switch view toggles the font size of the Measuring sheet's first
 * column between a large and a normal size.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using log4net;
using Microsoft.CSharp;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Ribbon;
using WingChecker.forms;
using WingChecker.forms.create;
using WingChecker.forms.currentTrimSettings;
using WingChecker.sources;
using WingChecker.sources.constants;
using WingChecker.sources.executor;
using WingChecker.sources.helpers;
using WingChecker.sources.loaders;
using Button = System.Windows.Forms.Button;
using Constants = WingChecker.sources.Constants;
using MessageBox = System.Windows.Forms.MessageBox;
using Range = Microsoft.Office.Interop.Excel.Range;
using Worksheet = Microsoft.Office.Interop.Excel.Worksheet;

namespace WingChecker
{
    public partial class WingCheckerRibbon : RibbonBase
    {
        private static readonly ILog _log =
            LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// These fields are shared across handlers and are assigned by the Evaluate and Switch view
        /// clicks; Print and Trim settings read them afterwards.
        /// </summary>
        private Worksheet _evaluationWorksheet;
        private LineplanLoader _lineplanLoader = null;
        private Worksheet _measuringWorksheet;
        /// <summary>
        /// Assigned only after a passing evaluation, and dereferenced by TrimSettingsButton_Click,
        /// so that button must stay disabled until then.
        /// </summary>
        private EvaluationSheetHelper _evaluationSheetHelper;
        private string _wingName = null;

        public WingCheckerRibbon() : base(Globals.Factory.GetRibbonFactory())
        {
            InitializeComponent();
        }

        private void WingCheckerRibbon_Load(object sender, RibbonUIEventArgs e)
        {
            _log.Info("Loading ribbon." +
                     $"WingChecker version {Assembly.GetExecutingAssembly().GetName().Version.ToString()}.");

            // Both buttons start disabled because their handlers depend on worksheet, loader and
            // helper fields that only a passing evaluation fills in.
            PrintButton.Enabled = false;
            _log.Debug("Print button disabled.");

            TrimSettingsButton.Enabled = false;
            _log.Debug("Trim settings button disabled.");
        }

        private void CreateCheckFileButton_Click(object _, RibbonControlEventArgs e)
        {
            _log.Info("Create workbook button clicked. Opening form.");
            var createCheckFileForm = new CreateBox();
            createCheckFileForm.ShowDialog();
        }

        private void SwitchViewButton_Click(object _, RibbonControlEventArgs e)
        {
            _log.Info("Button 'Switch view' clicked.");

            // If the sheet is missing, the handler only logs and returns; the user sees no
            // message.
            if (SheetHelper.SheetNameExists("Measuring"))
            {
                _measuringWorksheet = SheetHelper.GetWorksheetByName("Measuring");
            }

            else
            {
                _log.Error("'Measuring' sheet not found. Could not execute 'Switch view'.");
                return;
            }

            _log.Debug("Unlocking 'Measuring' worksheet.");
            // The sheet is unprotected for the font and width edits and protected again at the end
            // of the handler.
            _measuringWorksheet.Unprotect(Constants.WorkbookProtectionPassword);

            // The handler toggles based on A2 alone. If A2 is at 11, the whole range A2:A500 goes
            // to 150; if A2 is 150 or larger, the range goes back to 11.
            if (_measuringWorksheet.Range["A2"].Font.Size < 150)
            {
                _log.Debug("Changing font size to large.");
                _measuringWorksheet.Range["A2:A500"].Font.Size = 150;
            }

            else
            {
                _log.Debug("Changing font size to small.");
                _measuringWorksheet.Range["A2:A500"].Font.Size = 11;
            }

            // Column A is auto-fitted so its width follows the new font size.
            _measuringWorksheet.Range["A:A"].Columns.AutoFit();

            _measuringWorksheet.Protect(Constants.WorkbookProtectionPassword);
        }

        private void EvaluationButton_Click(object _, RibbonControlEventArgs e)
        {
            _log.Info("Button 'Evaluation' clicked.");

            _log.Info("Checking if both required sheets exist.");
            // Both sheets are required. If either is missing, the user gets an error box and the
            // exception aborts the click.
            if (SheetHelper.SheetNameExists("Evaluation") && SheetHelper.SheetNameExists("Measuring"))
            {
                _log.Debug("Required sheets found.");
                _evaluationWorksheet = SheetHelper.GetWorksheetByName("Evaluation");
                _measuringWorksheet = SheetHelper.GetWorksheetByName("Measuring");
            }

            else
            {
                var message = "Required sheets not found.";
                _log.Error(message);

                MessageBox.Show($"{message} Contact support.", "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);

                throw new Exception(message);
            }

            // A value in B4 is taken as a sign of earlier results. After a Yes, the sheet is
            // unprotected and A1:DD500 is cleared before the run.
            if (_evaluationWorksheet.Range["B4"].Value != null)
            {
                var response = MessageBox.Show(
                    "This will re-evaluate your measurements and delete all existing data from 'Evaluation' sheet. " + 
                    "\n\nAre you sure you want to continue?",
                    "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                if (response == DialogResult.Yes)
                {
                    _evaluationWorksheet.Unprotect(Constants.WorkbookProtectionPassword);
                    _evaluationWorksheet.Range["A1:DD500"].Clear();
                    _log.Info("Sheet 'Evaluation' filled but re-evaluate request submitted. " + 
                             "Clearing data from sheet 'Evaluation'.");
                }

                // A YesNo box returns only Yes or No, so every response goes through one of these
                // two branches.
                if (response == DialogResult.No)
                {
                    _log.Info("Sheet 'Evaluation' filled but re-evaluate request submitted. " +
                             "User did not agree with clearing data. Exiting.");
                    return;
                }
            }

            // A new loader is created on each evaluation, replacing the one that a later Trim
            // settings form would receive.
            _lineplanLoader = new LineplanLoader();
            _lineplanLoader.LoadDataFromSheet();

            var executor = new Executor(_measuringWorksheet, _evaluationWorksheet, _lineplanLoader.GetLines());
            // If Run returns false, nothing below runs, and the button states and helper are left
            // as they were.
            var pass = executor.Run();

            if (pass)
            {
                // Getting the name of the wing
                _wingName = _measuringWorksheet.Range[MeasuringHotFields.wingNamePosition].Value;
                _log.Info($"Wing name found: '{_wingName}'.");

                _evaluationSheetHelper = new EvaluationSheetHelper(_evaluationWorksheet, _wingName, _lineplanLoader.GetLines());
                _evaluationSheetHelper.PrepareSheet();
                
                PrintButton.Enabled = _evaluationWorksheet != null;
                TrimSettingsButton.Enabled = true;
            }
        }

        private void AboutButton_Click(object _, RibbonControlEventArgs e)
        {
            _log.Info("About button clicked. Showing message.");
            var about = new AboutBox();
            about.ShowDialog();
        }

        private void PrintButton_Click(object sender, RibbonControlEventArgs e)
        {
            _log.Info("Printing report button clicked. Preparing.");

            // Page setup is changed with printer communication off, and communication is turned
            // back on before printing.
            Globals.ThisAddIn.Application.PrintCommunication = false;

            _evaluationWorksheet.PageSetup.PaperSize = XlPaperSize.xlPaperA4;
            _evaluationWorksheet.PageSetup.Orientation = XlPageOrientation.xlLandscape;
            _evaluationWorksheet.PageSetup.FitToPagesWide = 1;
            // Setting FitToPagesTall to false fits the report to one page wide with as many pages
            // tall as needed.
            _evaluationWorksheet.PageSetup.FitToPagesTall = false;
            _evaluationWorksheet.PageSetup.RightFooter =
                "&I Automatically generated on &D at &T " +
                "by WingChecker VSTO - developed by Jane Doe " +
                "for Example Distribution Ltd. &I";

            Globals.ThisAddIn.Application.PrintCommunication = true;

            var lastFilledCell = SheetHelper.GetLastFilledCell(_evaluationWorksheet);
            // The print range runs from the first header cell to the last header's column at the
            // row of the last filled cell. For example, a last header in column H and a last
            // filled row of 42 give a range that ends at H42.
            var lastRange = $"{SheetHelper.GetExcelColumnName(_evaluationWorksheet.Range[EvaluationHotFields.lastHeaderPosition].Column)}{lastFilledCell.Row}";

            _evaluationWorksheet.Range[$"{EvaluationHotFields.firstHeaderPosition}:{lastRange}"].PrintOutEx();
            _log.Debug("Report successfully printed.");
        }

        private void TrimSettingsButton_Click(object sender, RibbonControlEventArgs e)
        {
            _log.Info("Trim settings button clicked. Showing form.");

            // The form gets the current loader and the helper's hot fields, both of which come
            // from the last passing evaluation.
            var currentTrimForm = new CurrentTrimForm(_lineplanLoader, _evaluationSheetHelper._evaluationHotFields);
            currentTrimForm.ShowDialog();
        }
    }
}
