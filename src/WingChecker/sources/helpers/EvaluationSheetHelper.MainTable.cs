/*
 * Fills the main table of the 'Evaluation' sheet with one cell per line, holding its length
 * deviation (measured minus expected minus a computed offset). The table is mirrored around a
 * middle column: right-side ribs run rightwards from it and left-side ribs leftwards. Rows are
 * stacked by line level, stabilo lines reuse the rows of their level, and brake (F) lines fill one
 * row below all others. Each placed cell's address is stored in the line's MainTablePosition,
 * which the later colouring and level-number steps read back, so placement has to run before them.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using log4net;
using Microsoft.Office.Interop.Excel;
using WingChecker.sources.constants;
using WingChecker.sources.enums;
using WingChecker.sources.helpers;
using WingChecker.sources.Line;

#endregion

namespace WingChecker.sources.helpers
{
    public partial class EvaluationSheetHelper
    {
        private void AddMainEvaluationTable()
        {
            _log.Info("Adding main evaluation table to 'Evaluation' sheet.");
            // basic styling
            _log.Debug("Adding basic styling.");
            // Counts distinct levels, F and stabilo ones included. The initial table bottom is the
            // last header shifted by 5 plus this count, so 4 levels give a shift of 9; it is moved
            // further down later if the brake row reaches it.
            Int32 lineLevelsCount = _lines.Select(t => t.LineLevel).Distinct().Count();
            _evaluationHotFields.lastMainTableCellPosition = EvaluationHotFields.lastHeaderPosition.GetShiftedRange(_worksheet, 5 + lineLevelsCount).GetRangeName();
            _worksheet.Range[EvaluationHotFields.firstMainTableCell + ":" + _evaluationHotFields.lastMainTableCellPosition]
                          .Interior.Color = XlRgbColor.rgbWhite;
            // Cell in the table's first row under the last header's column; the range from the
            // first table cell to it gets the thick top edge.
            var rightBeforeVerticalBorder = _worksheet.Range[EvaluationHotFields.lastHeaderPosition].Column.GetExcelColumnName() +
                                            _worksheet.Range[EvaluationHotFields.firstMainTableCell].Row;
            _formattingHelper.FormatRange(_worksheet, EvaluationHotFields.firstMainTableCell, rightBeforeVerticalBorder);
            _worksheet.Range[EvaluationHotFields.firstMainTableCell + ":" + rightBeforeVerticalBorder].Borders[XlBordersIndex.xlEdgeTop].Weight =
                Constants.ThickBorder;
            // add ribIds
            _log.Debug("Adding rib ids.");
            // Rib ids of all non-brake lines, distinct and ascending; brake lines are placed by
            // index instead, further down.
            var ribIds = _lines.Where(ld => ld.LineLevel != LineLevel.F).Select(ld => ld.RibId).Distinct().OrderBy(ld => ld).ToList();
            for (Int32 i = 0; i < ribIds.Count; i++)
            {
                // Each rib id is written twice, mirrored around the middle column: with middle
                // column 20 and ids 1, 2, 3 the right side uses columns 20, 21, 22 and the left
                // side 19, 18, 17.
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn + i].Value = ribIds[i];
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn - i - 1].Value = ribIds[i];
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn + i].Font.Bold = true;
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn - i - 1].Font.Bold = true;
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn + i].Borders[XlBordersIndex.xlEdgeBottom]
                          .Weight = Constants.ThinBorder;
                _worksheet.Cells[EvaluationHotFields.ribIdRow, EvaluationHotFields.mainTableMiddleColumn - i - 1]
                          .Borders[XlBordersIndex.xlEdgeBottom].Weight = Constants.ThinBorder;
            }

            // Centres every cell of the rib id row, including the deviation columns above it and
            // the headers.
            _worksheet.Rows[EvaluationHotFields.ribIdRow].EntireRow.HorizontalAlignment = XlHAlign.xlHAlignCenter;
            // add main table measurements
            Double offset = ComputeHelper.ComputeOffset(_lines);
            _log.Debug("Computed offset: " + Math.Round(offset, 2) + ".");
            _log.Debug("Adding main line measurements.");
            // shiftedFromLine is the first row of the level being filled; it starts one row below
            // the rib ids and grows level by level.
            Int32 baseShiftedRow = EvaluationHotFields.ribIdRow + 1;
            Int32 shiftedFromLine = baseShiftedRow;
            // First row of each level, kept so the stabilo pass can put its lines on the rows of
            // their level.
            var levelFirstRows = new Dictionary<LineLevel, Int32>();
            // Levels go in enum order (A to E, then S and the rest); F is skipped because brake
            // lines get their own row after all others.
            foreach (LineLevel lineLevel in Enum.GetValues(typeof(LineLevel)))
                if (lineLevel != LineLevel.F)
                {
                    Int32 maxSameLevelShift = 0;
                    levelFirstRows[lineLevel] = shiftedFromLine;
                    foreach (var pair in ribIds.Select((value, i) => new {i, value}))
                    {
                        Int32? ribId = pair.value;
                        Int32 i = pair.i;
                        // Only non-stabilo lines of this level and rib; ribs without any are
                        // skipped and their cells stay empty.
                        List<LineData> lines = _lines.Where(ld => ld.LineLevel == lineLevel && ld.RibId == ribId && !ld.Stabilo).ToList();
                        if (lines.Count == 0) continue;

                        var rightSide = lines.Where(ld => ld.Side == Side.Right);
                        var leftSide = lines.Where(ld => ld.Side == Side.Left);
                        // Right and left lines are paired by position j, so the left side needs at
                        // least as many lines as the right; ElementAt throws when it has fewer.
                        for (Int32 j = 0; j < rightSide.Count(); j++)
                        {
                            LineData lineRightSide = rightSide.ElementAt(j);
                            // Deviation is measured minus expected minus the shared offset, e.g.
                            // measured 5012, expected 5000 and offset 4 give 8.
                            lineRightSide.LengthDeviation = (Double) lineRightSide.MeasuredLength - lineRightSide.ExpectedLength - offset;
                            // Lines of the same level and rib are stacked down by SameLevelShift:
                            // shift 0 is the level's first row, shift 1 the next.
                            Int32 currentShiftedRow = shiftedFromLine + lineRightSide.SameLevelShift;
                            Int32 currentShiftedColumn = EvaluationHotFields.mainTableMiddleColumn + i;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].Value = lineRightSide.LengthDeviation;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                            // The address stored here is read back by the colouring and
                            // level-number steps below.
                            lineRightSide.MainTablePosition = SheetHelper.GetRangeName(_worksheet.Cells[currentShiftedRow, currentShiftedColumn]);

                            LineData lineLeftSide = leftSide.ElementAt(j);
                            lineLeftSide.LengthDeviation = (Double) lineLeftSide.MeasuredLength - lineLeftSide.ExpectedLength - offset;
                            currentShiftedColumn = EvaluationHotFields.mainTableMiddleColumn - i - 1;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].Value = lineLeftSide.LengthDeviation;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                            lineLeftSide.MainTablePosition = SheetHelper.GetRangeName(_worksheet.Cells[currentShiftedRow, currentShiftedColumn]);
                            // Only right-side shifts count toward the height of the level.
                            maxSameLevelShift = Math.Max(lineRightSide.SameLevelShift, maxSameLevelShift);
                        }
                    }

                    // The next level starts below this one: one row if any line, stabilo included,
                    // has this level, plus the largest shift, so A lines with a largest shift of 2
                    // use three rows. A level with no lines adds nothing and leaves no empty row.
                    shiftedFromLine += Convert.ToInt32(_lines.Any(ld => ld.LineLevel == lineLevel)) + maxSameLevelShift;
                }

            _log.Debug("Adding stabilo measurements.");
            foreach (LineLevel lineLevel in Enum.GetValues(typeof(LineLevel)))
                if (lineLevel != LineLevel.F)
                {
                    foreach (var pair in ribIds.Select((value, i) => new {i, value}))
                    {
                        Int32? ribId = pair.value;
                        Int32 i = pair.i;
                        List<LineData> lines = _lines.Where(ld => ld.LineLevel == lineLevel && ld.RibId == ribId && ld.Stabilo).ToList();
                        if (lines.Count == 0) continue;

                        var rightSide = lines.Where(ld => ld.Side == Side.Right);
                        var leftSide = lines.Where(ld => ld.Side == Side.Left);
                        for (Int32 j = 0; j < rightSide.Count(); j++)
                        {
                            LineData lineRightSide = rightSide.ElementAt(j);
                            lineRightSide.LengthDeviation = (Double) lineRightSide.MeasuredLength - lineRightSide.ExpectedLength - offset;
                            // Stabilo lines add no rows: they go to the recorded first row of
                            // their level plus their shift, in the same rib columns, and leave
                            // shiftedFromLine unchanged.
                            Int32 currentShiftedRow = levelFirstRows[lineRightSide.LineLevel] + lineRightSide.SameLevelShift;
                            Int32 currentShiftedColumn = EvaluationHotFields.mainTableMiddleColumn + i;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].Value = lineRightSide.LengthDeviation;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                            lineRightSide.MainTablePosition = SheetHelper.GetRangeName(_worksheet.Cells[currentShiftedRow, currentShiftedColumn]);

                            LineData lineLeftSide = leftSide.ElementAt(j);
                            lineLeftSide.LengthDeviation = (Double) lineLeftSide.MeasuredLength - lineLeftSide.ExpectedLength - offset;
                            currentShiftedColumn = EvaluationHotFields.mainTableMiddleColumn - i - 1;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].Value = lineLeftSide.LengthDeviation;
                            _worksheet.Cells[currentShiftedRow, currentShiftedColumn].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                            lineLeftSide.MainTablePosition = SheetHelper.GetRangeName(_worksheet.Cells[currentShiftedRow, currentShiftedColumn]);
                        }
                    }
                }

            _log.Debug("Adding brake measurements.");
            foreach (Side side in Enum.GetValues(typeof(Side)))
            {
                // Brake lines of one side, in list order; the i-th one goes to column middle+i on
                // the right or middle-i-1 on the left, not by rib id.
                List<LineData> lines = _lines.Where(ld => ld.LineLevel == LineLevel.F && ld.Side == side).ToList();
                foreach (var pair in lines.Select((value, i) => new {i, value}))
                {
                    LineData line = pair.value;
                    Int32 i = pair.i;
                    line.LengthDeviation = (Double) line.MeasuredLength - line.ExpectedLength - offset;
                    // All brake lines share the row right after the last level, which is where the
                    // main loop left shiftedFromLine.
                    Int32 currentShiftedRow = shiftedFromLine;
                    Int32 currentShiftedColumn = EvaluationHotFields.mainTableMiddleColumn + (side == Side.Right ? i : -i - 1);
                    _worksheet.Cells[currentShiftedRow, currentShiftedColumn].Value = line.LengthDeviation;
                    _worksheet.Cells[currentShiftedRow, currentShiftedColumn].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    line.MainTablePosition = SheetHelper.GetRangeName(_worksheet.Cells[currentShiftedRow, currentShiftedColumn]);
                }
            }

            _log.Debug("Format main table with color by line level.");
            foreach (LineData lineData in _lines)
            {
                // Needs a MainTablePosition on every line from the passes above; the "0" format
                // shows deviations as whole numbers.
                _worksheet.Range[lineData.MainTablePosition].Interior.Color = _formattingHelper.GetColorFromLine(lineData);
                _worksheet.Range[lineData.MainTablePosition].NumberFormat = "0";
            }

            // prolong background behind last row
            if (shiftedFromLine >= _worksheet.Range[_evaluationHotFields.lastMainTableCellPosition].Row)
                _evaluationHotFields.lastMainTableCellPosition = _evaluationHotFields.lastMainTableCellPosition.
                                                                    GetShiftedRangeName(_worksheet,
                                                                        shiftedFromLine - _worksheet.Range[
                                                                                      _evaluationHotFields.lastMainTableCellPosition].Row + 1);
            // After the check above the table bottom lies at least one row below the brake row,
            // e.g. bottom 30 and brake row 32 move it down to 33; that bottom row, from column A
            // on, is painted white and given a thin bottom edge.
            var leftMostColumn = "A" + _worksheet.Range[_evaluationHotFields.lastMainTableCellPosition].Row;
            _worksheet.Range[leftMostColumn + ":" + _evaluationHotFields.lastMainTableCellPosition].Interior.Color = XlRgbColor.rgbWhite;
            _worksheet.Range[leftMostColumn + ":" + _evaluationHotFields.lastMainTableCellPosition].Borders[XlBordersIndex.xlEdgeBottom]
                      .Weight = Constants.ThinBorder;
            // add main line level numbers
            _log.Debug("Adding main line level numbers.");
            // Only A to D lines get a label in the row above the rib ids: MainLineId without its
            // first character, so "A3" gives "3", while an id of exactly "S" is written as is.
            // Later lines in the same column overwrite earlier labels.
            var levelsWithNumbers = _lines.Where(ld => ld.LineLevel == LineLevel.A || ld.LineLevel == LineLevel.B ||
                                                       ld.LineLevel == LineLevel.C || ld.LineLevel == LineLevel.D).ToList();
            foreach (LineData line in levelsWithNumbers)
            {
                Range cell = _worksheet.Range[line.MainTablePosition];
                _worksheet.Cells[EvaluationHotFields.ribIdRow - 1,
                                cell.Column].Value = line.MainLineId != "S" ? line.MainLineId.Substring(1) : line.MainLineId;
            }

            // merge same values below each other
            _log.Debug("Merging same main line level cells.");
            // Alerts are off while merging so Excel does not stop to ask about merging cells that
            // hold values; they are turned back on right after.
            Globals.ThisAddIn.Application.DisplayAlerts = false;
            // Equal labels are merged within each half separately, the left range ending at
            // middle-1 and the right one starting at the middle column.
            _formattingHelper.MergeCellsByValue(_worksheet, EvaluationHotFields.ribIdRow - 1, EvaluationHotFields.mainTableMiddleColumn - ribIds.Count - 1,
                                                EvaluationHotFields.mainTableMiddleColumn - 1);
            _formattingHelper.MergeCellsByValue(_worksheet, EvaluationHotFields.ribIdRow - 1, EvaluationHotFields.mainTableMiddleColumn,
                                                EvaluationHotFields.mainTableMiddleColumn + ribIds.Count);
            Globals.ThisAddIn.Application.DisplayAlerts = true;
            _log.Debug("Adding left/right side label.");
            // Side labels go in the row below the first table cell and meet at the middle: "Right
            // side" starts at the middle column, which gets the thin dividing left edge, and "Left
            // side" is right-aligned in the column before it.
            _worksheet.Cells[_worksheet.Range[EvaluationHotFields.firstMainTableCell].Row + 1,
                            EvaluationHotFields.mainTableMiddleColumn].Value = "Right side";
            _worksheet.Cells[_worksheet.Range[EvaluationHotFields.firstMainTableCell].Row + 1,
                               EvaluationHotFields.mainTableMiddleColumn].Borders[XlBordersIndex.xlEdgeLeft].Weight =
                Constants.ThinBorder;
            _worksheet.Cells[_worksheet.Range[EvaluationHotFields.firstMainTableCell].Row + 1,
                            EvaluationHotFields.mainTableMiddleColumn - 1].Value = "Left side";
            _worksheet.Cells[_worksheet.Range[EvaluationHotFields.firstMainTableCell].Row + 1,
                               EvaluationHotFields.mainTableMiddleColumn - 1].HorizontalAlignment = XlHAlign.xlHAlignRight;
        }
    }
}
