/*
 * Fills an Excel worksheet for measuring a wing's lines. It writes a wing name cell, column
 * headers and one row per line and side with name and lengths, then colours the name cells and
 * protects the sheet. The anchor cells are resolved once in the constructor from configured
 * positions, and every later step places data by row and column relative to them. PrepareSheet
 * runs the steps in a fixed order because formatting reads back the names the data step wrote.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using WingChecker.sources.constants;
using WingChecker.sources.Line;

namespace WingChecker.sources.helpers
{
    public class MeasuringSheetHelper
    {
        private readonly Microsoft.Office.Interop.Excel.Worksheet _worksheet;

        private readonly Microsoft.Office.Interop.Excel.Range _wingNameRange;
        private readonly Microsoft.Office.Interop.Excel.Range _laserLengthHeaderRange;
        private readonly Microsoft.Office.Interop.Excel.Range _expectedLengthHeaderRange;

        private readonly FormattingHelper _formattingHelper;

        private static readonly ILog _log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public MeasuringSheetHelper(Microsoft.Office.Interop.Excel.Worksheet sheet)
        {
            _formattingHelper = new FormattingHelper();

            _worksheet = sheet;

            _wingNameRange = _worksheet.Range[MeasuringHotFields.wingNamePosition];
            _laserLengthHeaderRange = _worksheet.Range[MeasuringHotFields.laserLengthHeaderPosition];
            _expectedLengthHeaderRange = _worksheet.Range[MeasuringHotFields.expectedLengthHeaderPosition];
        }

        /// <summary>
        /// AddLineData must run before ApplyFormatting, which finds rows by scanning the name
        /// column written here. LockCells goes last so every write happens before the sheet is
        /// protected.
        /// </summary>
        public void PrepareSheet(string wingName, List<LineData> lines)
        {
            AddWingName(wingName);
            AddHeaders();
            AddLineData(lines);

            ApplyFormatting(lines);

            LockCells();
        }

        private void AddWingName(string wingName)
        {
            _log.Info("Adding wing name to 'Measuring' sheet.");

            _wingNameRange.Value = wingName;
            _formattingHelper.FormatRange(_worksheet, _wingNameRange.GetRangeName(), makeBold: true, color: Colors.WingNameColor);
            _wingNameRange.EntireRow.RowHeight = 50;
        }

        private void AddHeaders()
        {
            _log.Info("Adding headers to 'Measuring' sheet.");

            _laserLengthHeaderRange.Value = "Laser length";
            _expectedLengthHeaderRange.Value = "Expected";
        }

        private void AddLineData(List<LineData> lineData)
        {
            _log.Info("Adding names and expected lengths to 'Measuring' sheet.");

            Random rnd = new Random();
            _log.Warn("Using random line measurements!");

            // Data rows begin directly under the wing name, in the same column; with the name at
            // row 2, the first line goes to row 3.
            int rowNumber = _wingNameRange.Row + 1;

            // All right-side lines are written before all left-side lines; within a side, rows
            // sort by level, then rib, then shift.
            var reversedSides = new List<enums.Side>() { enums.Side.Right, enums.Side.Left };
            foreach (var side in reversedSides)
            {
                var orderedLineData = lineData
                    .Where(ld => ld.Side == side)
                    .OrderBy(ld => ld.LineLevel)
                    .ThenBy(ld => ld.RibId)
                    .ThenBy(ld => ld.SameLevelShift)
                    .ToList();

                foreach (var line in orderedLineData)
                {
                    // insert name
                    _worksheet.Cells[rowNumber, _wingNameRange.Column].Value = line.Name + (side == enums.Side.Left ? "L" : "R");

                    // insert expected length
                    if (line.Side == enums.Side.Right)
                    {
                        // Only right-side rows get an expected length; left-side rows leave that
                        // cell untouched.
                        _worksheet.Cells[rowNumber, _expectedLengthHeaderRange.Column].Value = line.ExpectedLength;
                    }

                    // insert laser length
                    double measurementVariation = (rnd.NextDouble() - 0.5F) * 20;
                    // NextDouble is in [0,1), so after subtracting 0.5 and scaling by 20 each
                    // laser value lies within [-10, 10) of the expected length.
                    _worksheet.Cells[rowNumber, _laserLengthHeaderRange.Column].Value = line.ExpectedLength + measurementVariation;

                    // rowNumber carries over between sides, so left rows continue directly below
                    // right rows with no gap.
                    rowNumber++;
                }
            }
        }

        private void ApplyFormatting(List<LineData> lineData)
        {
            _log.Info("Applying formatting to 'Measuring' sheet.");

            int rowNumber = _wingNameRange.Row + 1;
            dynamic cell = _worksheet.Cells[rowNumber, _wingNameRange.Column];

            // Scanning stops at the first empty name cell, which relies on AddLineData writing one
            // contiguous block.
            while (cell.Value != null)
            {
                // Dropping the last character removes the L or R suffix added in AddLineData, so
                // both side rows of a line match the same LineData by name.
                var line = lineData.Find(ld => ld.Name == cell.Value.ToString().Substring(0, cell.Value.ToString().Length - 1));

                cell.Interior.Color = _formattingHelper.GetColorFromLine(line);

                rowNumber++;
                cell = _worksheet.Cells[rowNumber, _wingNameRange.Column];
            }

            // Autofits every column from the wing-name column through the expected-length column,
            // e.g. "A:C" when those are columns 1 and 3.
            _worksheet.Range[SheetHelper.GetExcelColumnName(_wingNameRange.Column) + ":" + SheetHelper.GetExcelColumnName(_expectedLengthHeaderRange.Column)].Columns.AutoFit();
        }

        private void LockCells()
        {
            _log.Info("Locking cells on 'Measuring' sheet.");

            // The whole laser column is unlocked so measurements can be typed after protection,
            // then the header cell is locked again; swapping these two lines would leave the
            // header editable.
            _laserLengthHeaderRange.EntireColumn.Locked = false;
            _laserLengthHeaderRange.Locked = true;

            _worksheet.Protect(Constants.WorkbookProtectionPassword);
        }
    }
}
