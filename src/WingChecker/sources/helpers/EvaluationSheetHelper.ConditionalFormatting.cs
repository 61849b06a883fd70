/*
 * Builds the Excel conditional-formatting rules that mark out-of-tolerance values on the
 * evaluation worksheet through Interop. It first clears every rule on the sheet. It then finds the
 * block of cells covered by `_lines` and adds mirrored-column symmetry rules, a main-line
 * magnitude rule, per-column pitch spread rules, a canopy spread rule and text-driven status
 * colours. Tolerances are written into the formulas as absolute cell references, so editing a
 * tolerance cell re-evaluates the sheet without running this code again. It reads `_worksheet`,
 * `_lines` and `_evaluationHotFields`, which must already be filled, and finishes by adding the
 * legend.
 */
using System;
using System.Linq;
using ExcelInterop = Microsoft.Office.Interop.Excel;
using WingChecker.sources.constants;

namespace WingChecker.sources.helpers
{
    public partial class EvaluationSheetHelper
    {
        /// <summary>
        /// Registers formatting rules only and writes no cell values; every rule reads whatever the
        /// cells hold when Excel evaluates it.
        /// </summary>
        private void AddConditionalFormatting()
        {
            // Clearing first keeps repeated runs from stacking duplicate rules on the same cells.
            _worksheet.Cells.FormatConditions.Delete();

            _log.Info("Adding conditional formatting.");

            string firstOtherLinePosition = string.Empty;
            string lastOtherLinePosition = string.Empty;

            // The four extremes give the bounding rectangle of all line cells; an empty `_lines`
            // makes `Min` and `Max` throw `InvalidOperationException`.
            int minRow = _lines.Select(line => GetLineRow(line)).Min();
            int maxRow = _lines.Select(line => GetLineRow(line)).Max();
            int minColumn = _lines.Select(line => GetLineColumn(line)).Min();
            int maxColumn = _lines.Select(line => GetLineColumn(line)).Max();

            // Column letters followed by the row number, e.g. column name C with row 10 gives C10,
            // as an A1 address of the block's top-left corner.
            firstOtherLinePosition = SheetHelper.GetExcelColumnName(minColumn) + minRow;
            lastOtherLinePosition = SheetHelper.GetExcelColumnName(maxColumn) + maxRow;

            // Element 0 goes after the first $ and element 1 after the second, giving an absolute
            // address such as $col$row, so every formatted cell points at the same tolerance cell.
            string symmetryTolerance = "$" + EvaluationHotFields.symmetryToleranceEntryPosition[0] + "$" + EvaluationHotFields.symmetryToleranceEntryPosition[1];
            string mainLineTolerance = "$" + EvaluationHotFields.mainLineToleranceEntryPosition[0] + "$" + EvaluationHotFields.mainLineToleranceEntryPosition[1];

            // Converts the corner addresses back to numeric columns so the loop below can step
            // them.
            int firstColumn = _worksheet.Range[firstOtherLinePosition].Column;
            int lastColumn = _worksheet.Range[lastOtherLinePosition].Column;

            string condition;

            // conditions of symmetry check for other lines
            for (; firstColumn < lastColumn; firstColumn++, lastColumn--)
            {
                string firstColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[firstOtherLinePosition].Row;
                string secondColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[lastOtherLinePosition].Row;
                string symetricalCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[firstOtherLinePosition].Row;

                // References carry no $, so Excel shifts them row by row over the range. A cell is
                // flagged only when it is non-blank, differs from its mirror by more than the
                // symmetry tolerance, and its own absolute value exceeds the main-line tolerance.
                condition = "=AND(IF(ISBLANK(" + firstColumnCell + "),FALSE,ABS(" + firstColumnCell + "-" + symetricalCell + ") > " + symmetryTolerance  +
                        "), " + $"ABS({firstColumnCell})>{mainLineTolerance})";

				// The rule covers the whole left column from the block's top row to its bottom
				// row.
				ExcelInterop.FormatCondition asymetricalCell = _worksheet.Range[firstColumnCell + ":" + secondColumnCell].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
                asymetricalCell.Font.Bold = true;
                asymetricalCell.Font.Underline = ExcelInterop.XlUnderlineStyle.xlUnderlineStyleDouble;
                asymetricalCell.Interior.Color = Colors.StatusWrong;

                // Rebuilds the addresses for the right-hand column so the same test runs from that
                // side, comparing it against the left column.
                symetricalCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[firstOtherLinePosition].Row;
                secondColumnCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[lastOtherLinePosition].Row;
                firstColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[firstOtherLinePosition].Row;

                condition = "=AND(IF(ISBLANK(" + symetricalCell + "),FALSE,ABS(" + symetricalCell + "-" + firstColumnCell + ") > " + symmetryTolerance  +
                        "), " + $"ABS({symetricalCell})>{mainLineTolerance})";

				ExcelInterop.FormatCondition symetricalCell2 = _worksheet.Range[symetricalCell + ":" + secondColumnCell].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
                symetricalCell2.Font.Bold = true;
                symetricalCell2.Font.Underline = ExcelInterop.XlUnderlineStyle.xlUnderlineStyleDouble;
                symetricalCell2.Interior.Color = Colors.StatusWrong;
            }

            // The relative top-left reference shifts per cell, so every cell in the block is
            // compared with the main-line tolerance on its own. This rule sets only a fill, not
            // the font.
            condition = "=ABS(" + firstOtherLinePosition + ")>" + mainLineTolerance;
            ExcelInterop.FormatCondition firstOtherLineCell = _worksheet.Range[firstOtherLinePosition + ":" + lastOtherLinePosition].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            firstOtherLineCell.Interior.Color = Colors.StatusWrong;

            // The first loop moved both indices toward the middle, so they are reset before the
            // second pass.
            firstColumn = _worksheet.Range[firstOtherLinePosition].Column;
            lastColumn = _worksheet.Range[lastOtherLinePosition].Column;

            // conditions of symmetry check for other lines - result
            for (; firstColumn < lastColumn; firstColumn++, lastColumn--)
            {
                string firstColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[firstOtherLinePosition].Row;
                string secondColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[lastOtherLinePosition].Row;
                string symetricalCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[firstOtherLinePosition].Row;

                condition = "=IF(ISBLANK(" + firstColumnCell + "),FALSE,ABS(" + firstColumnCell + "-" + symetricalCell + ") > " + symmetryTolerance + ")";

				ExcelInterop.FormatCondition asymetricalCell = _worksheet.Range[firstColumnCell + ":" + secondColumnCell].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
                asymetricalCell.Font.Bold = true;
                asymetricalCell.Font.Underline = ExcelInterop.XlUnderlineStyle.xlUnderlineStyleDouble;

                symetricalCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[firstOtherLinePosition].Row;
                secondColumnCell = SheetHelper.GetExcelColumnName(lastColumn) + _worksheet.Range[lastOtherLinePosition].Row;
                firstColumnCell = SheetHelper.GetExcelColumnName(firstColumn) + _worksheet.Range[firstOtherLinePosition].Row;

                condition = "=IF(ISBLANK(" + symetricalCell + "),FALSE,ABS(" + symetricalCell + "-" + firstColumnCell + ") > " + symmetryTolerance + ")";

				ExcelInterop.FormatCondition symetricalCell2 = _worksheet.Range[symetricalCell + ":" + secondColumnCell].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
                symetricalCell2.Font.Bold = true;
                symetricalCell2.Font.Underline = ExcelInterop.XlUnderlineStyle.xlUnderlineStyleDouble;
            }

            string pitchMainLineTolerance = "$" + EvaluationHotFields.pitchMainLineToleranceEntryPosition[0] + "$" + EvaluationHotFields.pitchMainLineToleranceEntryPosition[1];

            // Starts two rows below the first other-line data row in the middle column and walks
            // left while the neighbouring cell has a value, to find the first filled column of
            // that row.
            ExcelInterop.Range startPitchCell = _worksheet.Cells[_evaluationHotFields.firstOtherLineDataRow + 2, EvaluationHotFields.mainTableMiddleColumn];

            while (_worksheet.Cells[startPitchCell.Row, startPitchCell.Column - 1].Value != null)
            {
                startPitchCell = _worksheet.Cells[startPitchCell.Row, startPitchCell.Column - 1];
            }

            // Same walk to the right to find the last filled column.
            ExcelInterop.Range endPitchCell = _worksheet.Cells[_evaluationHotFields.firstOtherLineDataRow + 2, EvaluationHotFields.mainTableMiddleColumn];

            while (_worksheet.Cells[endPitchCell.Row, endPitchCell.Column + 1].Value != null)
            {
                endPitchCell = _worksheet.Cells[endPitchCell.Row, endPitchCell.Column + 1];
            }

            // Column-driven loop; `startPitchCell` is advanced at the end of each pass, and its
            // row is what the canopy step reads afterwards.
            for (int column = startPitchCell.Column; column <= endPitchCell.Column; column++)
            {
                int row = startPitchCell.Row;

                // Extends down while the next cell has a value. If the cell below the start is
                // empty, the range is the single start cell.
                while (_worksheet.Cells[row + 1, column].Value != null)
                {
                    row++;
                }

                string firstPosition = "$" + SheetHelper.GetExcelColumnName(column) + "$" + (_evaluationHotFields.firstOtherLineDataRow + 2);
                string secondPosition = "$" + SheetHelper.GetExcelColumnName(column) + "$" + (row).ToString();
                string area = firstPosition + ":" + secondPosition;

                // The range is fully absolute, so every cell in the column shows the same result.
                // The whole column turns red when its max-minus-min spread exceeds the pitch
                // main-line tolerance; e.g. values 1.0 to 1.4 with tolerance 0.3 give 0.4 and mark
                // all of them.
                condition = "= (MAX(" + area + ") - MIN(" + area + ")) > " + pitchMainLineTolerance;

				ExcelInterop.FormatCondition pitch = _worksheet.Range[area].FormatConditions.Add(
                    ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
                pitch.Interior.Color = Colors.StatusWrong;

                startPitchCell = _worksheet.Cells[startPitchCell.Row, startPitchCell.Column + 1];
            }

            string pitchCanopyTolerance = "$" + EvaluationHotFields.pitchCanopyToleranceEntryPosition[0] + "$" + EvaluationHotFields.pitchCanopyToleranceEntryPosition[1];

            // The canopy column sits five columns right of the middle column, on the same start
            // row as the pitch rows.
            startPitchCell = _worksheet.Cells[startPitchCell.Row, EvaluationHotFields.mainTableMiddleColumn + 5];
            endPitchCell = _worksheet.Cells[startPitchCell.Row, startPitchCell.Column + 1];

            int canopyRow = startPitchCell.Row;

            // Same downward walk as for pitch, bounding the canopy column at its last filled cell.
            while (_worksheet.Cells[canopyRow + 1, startPitchCell.Column].Value != null)
            {
                canopyRow++;
            }

            string canopyFirstPosition = "$" + SheetHelper.GetExcelColumnName(startPitchCell.Column) + "$" + (_evaluationHotFields.firstOtherLineDataRow + 2);
            string canopySecondPosition = "$" + SheetHelper.GetExcelColumnName(startPitchCell.Column) + "$" + (canopyRow).ToString();
            string canopyArea = canopyFirstPosition + ":" + canopySecondPosition;

            // Same spread test as pitch, checked against the canopy tolerance cell.
            condition = "= (MAX(" + canopyArea + ") - MIN(" + canopyArea + ")) > " + pitchCanopyTolerance;

            ExcelInterop.FormatCondition canopyPitch = _worksheet.Range[canopyArea].FormatConditions.Add(
                ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            canopyPitch.Interior.Color = Colors.StatusWrong;

            string firstEntryPosition = _evaluationHotFields.firstEntryPosition + ":" + SheetHelper.GetExcelColumnName(_worksheet.Range[_evaluationHotFields.firstEntryPosition].Column) +
                _worksheet.Range[EvaluationHotFields.lastStatusPosition].Row;

            // Status range runs from the first status address down to the last status row, in the
            // column of the first entry.
            string firstStatusPosition = EvaluationHotFields.firstStatusPosition + ":" +
                SheetHelper.GetExcelColumnName(_worksheet.Range[_evaluationHotFields.firstEntryPosition].Column) + _worksheet.Range[EvaluationHotFields.lastStatusPosition].Row;

			// The $ prefix pins the entry column and leaves its row relative, so each status row
			// tests the entry in its own row. SEARCH is case-insensitive and errors when the text
			// is absent, which ISNUMBER turns into FALSE.
			condition = $"=ISNUMBER(SEARCH(\"OK\", ${_evaluationHotFields.firstEntryPosition}))";
            ExcelInterop.FormatCondition statusOK = _worksheet.Range[firstStatusPosition].FormatConditions.Add(
                ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            statusOK.Interior.Color = Colors.StatusOK;

			// Text containing "check" anywhere in the entry colours the status red; text
			// containing both words matches both rules.
			condition = $"=ISNUMBER(SEARCH(\"check\", ${_evaluationHotFields.firstEntryPosition}))";
            ExcelInterop.FormatCondition statusNotOk = _worksheet.Range[firstStatusPosition].FormatConditions.Add(
                ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            statusNotOk.Interior.Color = Colors.StatusWrong;

            // Same OK and check colouring applied to the single full-check status cell, which
            // tests its own text.
            condition = $"=ISNUMBER(SEARCH(\"OK\", ${EvaluationHotFields.fullCheckStatusPosition}))";
            ExcelInterop.FormatCondition fullCheckStatusOK = _worksheet.Range[EvaluationHotFields.fullCheckStatusPosition].FormatConditions.Add(
                ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            fullCheckStatusOK.Interior.Color = Colors.StatusOK;

            condition = $"=ISNUMBER(SEARCH(\"check\", ${EvaluationHotFields.fullCheckStatusPosition}))";
            ExcelInterop.FormatCondition fullCheckStatusNotOk = _worksheet.Range[EvaluationHotFields.fullCheckStatusPosition].FormatConditions.Add(
                ExcelInterop.XlFormatConditionType.xlExpression, ExcelInterop.XlFormatConditionOperator.xlEqual, condition);
            fullCheckStatusNotOk.Interior.Color = Colors.StatusWrong;

            // The legend is added only after all rules exist.
            AddFormattingLegend();
        }
    }
}
