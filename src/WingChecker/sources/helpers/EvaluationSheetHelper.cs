/*
 * Builds and lays out the 'Evaluation' worksheet for one wing and reacts to later edits on it. The
 * constructor keeps the sheet, wing name and line data, and hooks the sheet's Change event.
 * PrepareSheet then runs the layout steps in a fixed order: column widths, header, tables,
 * conditional formatting and signature, then cell locking, and finally activates the sheet. After
 * that, any edit that touches one of four header fields is colored with the OK status color.
 */
using Microsoft.Office.Interop.Excel;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using log4net;
using WingChecker.sources;
using WingChecker.sources.constants;
using WingChecker.sources.Line;

namespace WingChecker.sources.helpers
{
    /// <summary>
    /// Helper class for EvaluationSheet
    /// </summary>
    public partial class EvaluationSheetHelper
    {
        private readonly Worksheet _worksheet;
        private readonly List<LineData> _lines;
        private readonly string _wingName;
        public EvaluationHotFields _evaluationHotFields = new EvaluationHotFields();
        private readonly FormattingHelper _formattingHelper = new FormattingHelper();


        /// <summary>
        /// Initializes new instance of EvaluationSheetHelper class
        /// </summary>
        /// <param name="sheet"></param>
        /// <param name="wingName"></param>
        /// <param name="lines"></param>
        public EvaluationSheetHelper(Worksheet sheet, string wingName, List<LineData> lines)
        {
            _worksheet = sheet;
            _lines = lines;
            _wingName = wingName;
            // The subscription lives as long as this helper, so every later edit anywhere on the
            // sheet reaches Worksheet_Change, which then filters by address.
            _worksheet.Change += Worksheet_Change;
        }

        /// <summary>
        /// Fills up the 'Evaluation' sheet with all the data
        /// </summary>
        public void PrepareSheet()
        {
            _log.Info("Preparing 'Evaluation' worksheet.");
            GeneralFormatting();
            AddHeader(_wingName);
            AddHeaderParameters();
            AddMainEvaluationTable();
            AddMainEvaluationTableLegend();
            AddOtherLineData();
            AddHeaderData();
            AddConditionalFormatting();
            AddSignature();
            // Cell locking comes after every content and formatting step. Activation is last, so
            // the sheet is shown only once it is complete.
            LockCells();
            _worksheet.Activate();
        }

        /// <summary>
        /// Sets colum widths on 'Evaluation' sheet
        /// </summary>
        private void GeneralFormatting()
        {
            _log.Info("Applying general formatting to 'Evaluation' sheet.");
            _log.Debug("Change column widths.");
            // "A1:AV1" spans 48 columns (A–Z is 26, AA–AV is 22), and EntireColumn applies the
            // width to the whole of each column.
            _worksheet.Range["A1:AV1"].EntireColumn.ColumnWidth = Constants.ColumnWidth;
        }

        private void Worksheet_Change(Excel.Range target)
        {
            // These are the header entries whose edits get recolored: checker name, serial number,
            // year and month.
            List<string> cellRanges = new List<string>()
            {
                EvaluationHotFields.checkerNameRange,
                EvaluationHotFields.serialNumberPosition,
                EvaluationHotFields.yearPosition,
                EvaluationHotFields.monthPosition
            };
            foreach (string cell in cellRanges)
            {
                // Intersect yields null when the edit does not overlap the field, so the type test
                // filters out non-matches. On a match the whole edited range is colored, not just
                // the overlapping part.
                if (Globals.ThisAddIn.Application.Intersect(target, _worksheet.Range[cell]) is Excel.Range)
                {
                    ChangeInteriorColor(target);
                }
            }
        }

        private void ChangeInteriorColor(Excel.Range rng)
        {
            rng.Interior.Color = Colors.StatusOK;
        }

        private void AddHeaderParameters()
        {
            _log.Info($"Adding default tolerance values to header.");

            // Default tolerances are 10 for main lines, 50 for total length, 10 for brake lines
            // and 10 for symmetry. The two pitch tolerances default to 4.
            _worksheet.Range[EvaluationHotFields.mainLineToleranceEntryPosition].Value = 10;
            _worksheet.Range[EvaluationHotFields.totalLengthToleranceEntryPosition].Value = 50;
            _worksheet.Range[EvaluationHotFields.brakeLineToleranceEntryPosition].Value = 10;
            _worksheet.Range[EvaluationHotFields.symmetryToleranceEntryPosition].Value = 10;
            _worksheet.Range[EvaluationHotFields.pitchMainLineToleranceEntryPosition].Value = 4;
            _worksheet.Range[EvaluationHotFields.pitchCanopyToleranceEntryPosition].Value = 4;

        }
    }
}
