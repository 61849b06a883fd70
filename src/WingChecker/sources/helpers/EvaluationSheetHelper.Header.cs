/*
 * Builds the header block of the 'Evaluation' sheet at fixed positions held in static
 * EvaluationHotFields members. It paints the header range white, writes the title and wing name,
 * and then fills a tolerance table and a status table row by row from one label list. After that
 * it adds the deviation table and the check date and checker entries, and finally draws a thick
 * border around each table. Cells are made through CreateCell and CreateHeaderCell, formatting
 * goes through _formattingHelper.FormatRange, and the instance's _evaluationHotFields receives the
 * entry positions worked out here.
 */
using System.Linq;
using WingChecker.sources.constants;

namespace WingChecker.sources.helpers
{
    public partial class EvaluationSheetHelper
    {
        /// <summary>
        /// Adds the header block of the 'Evaluation' sheet: wing information, tolerances, status,
        /// differences, check date and checker name. Sets the header's hot fields.
        /// </summary>
        private void AddHeader(string wingName)
        {
            _log.Info("Adding header to 'Evaluation' sheet.");
            // The whole header area is painted white first, so the cells that are formatted later
            // sit on a uniform background.
            _worksheet.Range[EvaluationHotFields.headerRange].Interior.Color = Colors.White;

            _log.Debug("Adding wing information.");
            var wingInfo = _worksheet.Range[EvaluationHotFields.firstInfoImagePosition];
            // The title is placed at the column and row of the first info image position.
            CreateHeaderCell(_worksheet, wingInfo.Column, wingInfo.Row, "WingChecker", true, 6, 2);
            _formattingHelper.FormatRange(_worksheet, EvaluationHotFields.wingNamePosition, null, true, true, Colors.WingNameColor, Constants.ThinBorder);
            _worksheet.Range[EvaluationHotFields.wingNamePosition].Value = wingName;
            AddHeaderEntries(EvaluationHotFields.serialNumberPosition, EvaluationHotFields.monthPosition,
                EvaluationHotFields.yearPosition, EvaluationHotFields.fullCheckStatusPosition);

            _log.Debug("Adding tolerance and status tables.");
            // labels, toleranceEntries and statusEntries are parallel arrays: index i of each
            // belongs to the same quantity, so all three must keep the same order and length.
            var labels = new[] { "Main lines", "Total length", "Brake lines", "Symmetry", "Pitch main line", "Pitch canopy" };
            var toleranceEntries = new[] { EvaluationHotFields.mainLineToleranceEntryPosition, EvaluationHotFields.totalLengthToleranceEntryPosition,
                EvaluationHotFields.brakeLineToleranceEntryPosition, EvaluationHotFields.symmetryToleranceEntryPosition,
                EvaluationHotFields.pitchMainLineToleranceEntryPosition, EvaluationHotFields.pitchCanopyToleranceEntryPosition };
            var statusEntries = new[] { EvaluationHotFields.mainLineStatusEntryPosition, EvaluationHotFields.totalLengthStatusEntryPosition,
                EvaluationHotFields.brakeLineStatusEntryPosition, EvaluationHotFields.symmetryStatusEntryPosition,
                EvaluationHotFields.pitchMainLineStatusEntryPosition, EvaluationHotFields.pitchCanopyStatusEntryPosition };
            var firstTolerance = _worksheet.Range[EvaluationHotFields.firstTolerancePosition];
            var firstStatus = _worksheet.Range[EvaluationHotFields.firstStatusPosition];
            for (int i = 0; i < labels.Length; i++)
            {
                var toleranceEntry = _worksheet.Range[toleranceEntries[i]];
                // The label starts in the tolerance table's first column on the entry's row and is
                // given the column distance to the entry. For example, a table starting in column
                // B (2) with its entry in F (6) gives 4.
                CreateCell(_worksheet, firstTolerance.Column, toleranceEntry.Row, labels[i], true, toleranceEntry.Column - firstTolerance.Column);
                AddHeaderEntries(toleranceEntries[i]);
                // The unit cell sits just right of the tolerance entry.
                CreateCell(_worksheet, toleranceEntry.Column + 1, toleranceEntry.Row, "mm", true, 2);

                var statusEntry = _worksheet.Range[statusEntries[i]];
                CreateCell(_worksheet, firstStatus.Column, statusEntry.Row, labels[i], true, statusEntry.Column - firstStatus.Column);
                // The status entry becomes a range running from the entry to the cell shifted 0
                // rows and 4 columns, so it spans five columns.
                AddHeaderEntries(statusEntries[i] + ":" + statusEntries[i].GetShiftedRangeName(_worksheet, 0, 4));
            }
            // The first status entry (main lines) is recorded as the first entry position.
            _evaluationHotFields.firstEntryPosition = statusEntries.First();

            _log.Debug("Adding difference table.");
            var difference = _worksheet.Range[EvaluationHotFields.firstDifferenceMainLinePosition];
            CreateHeaderCell(_worksheet, difference.Column, difference.Row, "Deviations", true, 7);
            var differenceLabels = new[] { "Maximum", "Minimum", "Total", "Brake asymmetry" };
            for (int i = 0; i < differenceLabels.Length; i++)
            {
                // Deviation rows start one row below the "Deviations" heading. With the heading at
                // J4, the rows are 5 to 8, each with its entry at M:N and "mm" in column O.
                int row = difference.Row + 1 + i;
                CreateCell(_worksheet, difference.Column, row, differenceLabels[i], true, 3);
                // The entry spans the columns 3 and 4 to the right of the table's first column,
                // for example "M5:N5".
                AddHeaderEntries((difference.Column + 3).GetExcelColumnName() + row + ":" + (difference.Column + 4).GetExcelColumnName() + row);
                CreateCell(_worksheet, difference.Column + 5, row, "mm", true, 2);
            }
            // Maximum, minimum and total are rows 1 to 3 below the heading, at column offset 3,
            // which matches the entry cells written above. No position is stored for the brake
            // asymmetry row.
            _evaluationHotFields.maxDifferenceEntryPosition = EvaluationHotFields.firstDifferenceMainLinePosition.GetShiftedRangeName(_worksheet, 1, 3);
            _evaluationHotFields.minDifferenceEntryPosition = EvaluationHotFields.firstDifferenceMainLinePosition.GetShiftedRangeName(_worksheet, 2, 3);
            _evaluationHotFields.totalDifferenceEntryPosition = EvaluationHotFields.firstDifferenceMainLinePosition.GetShiftedRangeName(_worksheet, 3, 3);

            _log.Debug("Adding check date and checker name.");
            foreach (var (label, position) in new[] { ("Check date", EvaluationHotFields.checkDateRange), ("Checker", EvaluationHotFields.checkerNameRange) })
            {
                var entry = _worksheet.Range[position];
                // Each label goes one row above its entry and is given width 6.
                CreateCell(_worksheet, entry.Column, entry.Row - 1, label, true, 6);
                AddHeaderEntries(position);
            }

            // The four tables are wing info, tolerance, status and deviations. The deviation
            // table's range ends at its last position shifted by 1.
            foreach (var table in new[] { EvaluationHotFields.firstWingInfoPosition + ":" + EvaluationHotFields.lastWingInfoPosition,
                EvaluationHotFields.toleranceRange, EvaluationHotFields.statusRange,
                EvaluationHotFields.firstDifferenceMainLinePosition + ":" + EvaluationHotFields.lastDifferenceMainLinePosition.GetShiftedRangeName(_worksheet, 1) })
            {
                // Only the border weight is passed here, so the thick border is laid over the
                // formatting the tables already have.
                _formattingHelper.FormatRange(_worksheet, table, borderWeight: Constants.ThickBorder);
            }
        }

        /// <summary>
        /// Formats header entry cells: merged, bold and with a thin border.
        /// </summary>
        private void AddHeaderEntries(params string[] positions)
        {
            foreach (var position in positions)
            {
                _formattingHelper.FormatRange(_worksheet, position, null, true, true, null, Constants.ThinBorder);
            }
        }
    }
}
