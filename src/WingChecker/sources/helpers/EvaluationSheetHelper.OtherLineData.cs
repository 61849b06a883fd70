/*
 * Writes a summary block below the main table of the Evaluation worksheet through Excel interop.
 * It holds a header row of main line positions, then one row per line level. Each cell in those
 * rows is an AVERAGE formula over the main table cells of lines sharing side, level and main line
 * id. A pitch table beside them averages each level across all sides. The block starts on the row
 * after _evaluationHotFields.lastMainTableCellPosition, so that value must be set first, and the
 * block's first and last rows are written back into _evaluationHotFields. Level F and stabilo
 * lines are left out of every average.
 */
using System;
using System.Collections.Generic;
using Excel = Microsoft.Office.Interop.Excel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using WingChecker.sources.Line;
using WingChecker.sources.enums;
using log4net;
using WingChecker.sources.constants;
using Microsoft.Office.Interop.Excel;

namespace WingChecker.sources.helpers
{
    public partial class EvaluationSheetHelper
    {

        /// <summary>
        /// The averages are formulas pointing at each line's MainTablePosition, so they follow
        /// later edits to the main table cells instead of holding fixed values.
        /// </summary>
        private void AddOtherLineData()
        {
            _log.Info("Adding other measurement data to 'Evaluation' sheet.");

            _log.Debug("General styling");
            _evaluationHotFields.firstOtherLineDataRow = _worksheet.Range[_evaluationHotFields.lastMainTableCellPosition].Row + 1;
            int countLevels = _lines.Where(ld => ld.LineLevel != LineLevel.F && !ld.Stabilo).Select(t => t.LineLevel).Distinct().Count();
            int rowsCount = 2 + countLevels; // Row for Main line name and data row and one row for each level
            // Example: three distinct levels give rowsCount 5, so a block starting at row 40 ends
            // at row 45 and spans six rows inclusive.
            _evaluationHotFields.lastOtherLineDataRow = _evaluationHotFields.firstOtherLineDataRow + rowsCount;

            string firstCellPosition = "A" + _evaluationHotFields.firstOtherLineDataRow;
            // The block's right edge is the column of the last header cell, turned back into
            // letters so the range reads A<first>:<col><last>.
            string lastCellPosition = SheetHelper.GetExcelColumnName(_worksheet.Range[EvaluationHotFields.lastHeaderPosition].Column) + _evaluationHotFields.lastOtherLineDataRow;
            string rangeString = firstCellPosition + ":" + lastCellPosition;
            _worksheet.Range[rangeString].Interior.Color = Excel.XlRgbColor.rgbWhite;

            // Set borders around the range outer border standard border (thin) 
            _formattingHelper.FormatRange(_worksheet, firstCellPosition, "AV" + _worksheet.Range[firstCellPosition].Row, borderWeight: Constants.ThinBorder);
            // With the previous call this puts thin borders on the block's first row (to column
            // AV) and its last row; the next statement thickens only the last row's bottom edge.
            _formattingHelper.FormatRange(_worksheet, "A" + _worksheet.Range[lastCellPosition].Row, lastCellPosition, borderWeight: Constants.ThinBorder);

            // Add true bottom border of the range
            _worksheet.Range[("A" + _worksheet.Range[lastCellPosition].Row + ":" + lastCellPosition)].Borders[XlBordersIndex.xlEdgeBottom].Weight = Constants.ThickBorder;

            _log.Info("Adding real main line values.");
            // Data rows start two rows below the block's first row. The row just above (Row - 1)
            // takes the position numbers, and each level's averages go (int)level rows below this
            // anchor cell in the middle column.
            Excel.Range mainLineDataRange = _worksheet.Cells[_evaluationHotFields.firstOtherLineDataRow + 2, EvaluationHotFields.mainTableMiddleColumn];

            // Move through all lines without Family 'F' and  Stabilo
            List<LineData> mainSheetLinesWithoutAF = _lines.Where(ld => ld.LineLevel != LineLevel.F && !ld.Stabilo).ToList();
            int maxColumn = 0;
            int maxRow = 0;
            // Each distinct side, level and main line id combination writes one averaged cell.
            foreach (Side side in Enum.GetValues(typeof(Side)))
            {
                List<LineData> sideLines = mainSheetLinesWithoutAF.Where(ld => ld.Side == side).ToList();
                foreach (LineLevel level in Enum.GetValues(typeof(LineLevel)))
                {
                    List<LineData> levelLines = sideLines.Where(ld => ld.LineLevel == level).ToList();
                    List<string> mainPositions = levelLines.Select(ld => ld.MainLineId).Distinct().ToList();
                    foreach (string mainLineId in mainPositions)
                    {
                        // The id is read as one leading character plus a number, e.g. "A3" gives
                        // position 3; a remainder that is not an integer makes int.Parse throw and
                        // stops the method.
                        int mainLinePosition = int.Parse(mainLineId.Substring(1));
                        maxColumn = Math.Max(maxColumn, mainLinePosition);

                        // Create formula from all element with same position and level
                        string formula = "=AVERAGE(";
                        // This list always has at least one line because mainLineId came from
                        // levelLines, so the formula never ends up as an empty AVERAGE(); e.g.
                        // positions B5 and B9 give =AVERAGE(B5,B9).
                        List<LineData> helperLevelLines = levelLines.Where(ld => ld.MainLineId == mainLineId).ToList();
                        foreach (LineData line in helperLevelLines)
                        {
                            formula += line.MainTablePosition + ",";
                        }
                        formula = formula.TrimEnd(',');
                        formula += ")";

                        // Add the formula result to the Evaluation sheet
                        int rowIndex = mainLineDataRange.Row + (int)level;
                        // Side 0 is mirrored left of the middle column and other sides go right.
                        // Position 3 lands at middle - 3 on side 0 and at middle + 2 otherwise, so
                        // both position 1 cells sit next to each other around the middle.
                        int columnIndex = mainLineDataRange.Column + (side == 0 ? -mainLinePosition : mainLinePosition - 1);
                        maxRow = Math.Max(maxRow, rowIndex);
                        _worksheet.Cells[rowIndex, columnIndex].Formula = formula;
                        // The colour comes from the first line of the whole level on this side,
                        // not from this main line id's group.
                        _worksheet.Cells[rowIndex, columnIndex].Interior.Color = new FormattingHelper().GetColorFromLine(levelLines.First());
                        _worksheet.Cells[rowIndex, columnIndex].NumberFormat = "0";
                        _worksheet.Cells[rowIndex, columnIndex].HorizontalAlignment = XlHAlign.xlHAlignCenter;

                        // Add main line name above average value
                        _worksheet.Cells[mainLineDataRange.Row - 1, columnIndex].Value = mainLinePosition;
                        // The header row is shared by all levels, so this cell is rewritten with
                        // the same number for every level that has this position.
                        _worksheet.Cells[mainLineDataRange.Row - 1, columnIndex].Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Constants.ThinBorder;

                        // Add left border
                        if (columnIndex == mainLineDataRange.Column)
                        {
                            // Only position 1 on a non-zero side starts exactly at the middle
                            // column, so this draws the dividing edge between the two sides'
                            // headers.
                            _worksheet.Cells[mainLineDataRange.Row - 1, columnIndex].Borders[Excel.XlBordersIndex.xlEdgeLeft].Weight = Constants.ThinBorder;
                        }

                        // Edit the main positions style
                        _worksheet.Cells[mainLineDataRange.Row - 1, columnIndex].Font.Bold = true;
                        _worksheet.Cells[mainLineDataRange.Row - 1, columnIndex].HorizontalAlignment = XlHAlign.xlHAlignCenter;
                    }
                }
            }

            // Creating the pitch table
            _log.Info("Adding pitch table.");
            // The pitch table sits five columns right of the middle column on the same data rows,
            // two columns wide, with its "Pitch" header on the row above.
            Excel.Range firstPitchCell = _worksheet.Cells[mainLineDataRange.Row, mainLineDataRange.Column + 5];
            string rangeStartCell = SheetHelper.GetExcelColumnName( firstPitchCell.Column) + (firstPitchCell.Row - 1);
            string rangeEndCell = SheetHelper.GetExcelColumnName( firstPitchCell.Column + 1) + (firstPitchCell.Row - 1);
            _formattingHelper.FormatRange(_worksheet, rangeStartCell, rangeEndCell, true, true); 
            _worksheet.Range[rangeStartCell].Value = "Pitch";
            _worksheet.Range[rangeStartCell].Borders[Excel.XlBordersIndex.xlEdgeBottom].Weight = Constants.ThinBorder;
            _worksheet.Range[rangeEndCell].Borders[XlBordersIndex.xlEdgeBottom].Weight = Constants.ThinBorder;

            // Insert all data in correct columns
            foreach (LineLevel level in Enum.GetValues(typeof(LineLevel)))
            {
                // Family F and S are not averaged
                if (level == LineLevel.F || level == LineLevel.S) {  continue; }

                // Unlike the per-position averages, this gathers the level's lines from every side
                // into a single average.
                List<LineData> helperForLevelLines = _lines.Where(ld => ld.LineLevel == level && ld.LineLevel != LineLevel.F && !ld.Stabilo).ToList();
                // Skipping a level with no lines avoids writing an AVERAGE formula with no
                // arguments.
                if (helperForLevelLines.Count == 0) continue;

                string formula = "=AVERAGE(";
                foreach (LineData line in helperForLevelLines)
                {
                    formula += line.MainTablePosition + ",";
                }
                formula = formula.TrimEnd(',');
                formula += ")";

                // Rows use the same (int)level offset as the main line averages, so each pitch
                // value lines up with its level's row.
                string startCell = SheetHelper.GetExcelColumnName(firstPitchCell.Column) + (firstPitchCell.Row + (int)level).ToString();
                string endCell = SheetHelper.GetExcelColumnName(firstPitchCell.Column + 1) + (firstPitchCell.Row + (int)level).ToString();

                // Both cells are formatted and coloured together, but the formula and integer
                // number format go only into the first cell.
                _formattingHelper.FormatRange(_worksheet, startCell, endCell, false, true, _formattingHelper.GetColorFromLine(helperForLevelLines.First()));
                _worksheet.Range[startCell].Formula = formula;
                _worksheet.Range[startCell].NumberFormat = "0";
            }
        }
    }
}
