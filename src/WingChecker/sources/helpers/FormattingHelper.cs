/*
 * Applies cell formatting to Excel worksheets through the Interop API, and maps line levels to
 * fill colours and letters. FormatRange does the actual merging, bolding, filling and bordering.
 * FormatLockedRange wraps it between unprotecting and reprotecting the sheet with the shared
 * password constant. MergeCellsByValue scans a row and calls FormatRange to merge each run of
 * equal adjacent values. A line with the Stabilo flag set always gets the S colour and letter,
 * whatever its level.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Drawing;
using WingChecker.sources.enums;
using WingChecker.sources.Line;

namespace WingChecker.sources.helpers
{
    public class FormattingHelper
    {
        public void FormatRange(Worksheet sheet, string rangeFrom, string rangeTo = null, bool makeBold = false, bool merge = false, Color? color = null, XlBorderWeight? borderWeight = null)
        {
            // With rangeTo null the target is the single cell rangeFrom; "A1" and "C1" give
            // "A1:C1".
            string rangeString = rangeTo != null ? $"{rangeFrom}:{rangeTo}" : rangeFrom;

            if (merge)
            {
                sheet.Range[rangeString].Merge();
                // Alignment, bold and fill go to rangeFrom only, which after a merge is the
                // visible cell. Merge and border use the whole range.
                sheet.Range[rangeFrom].Cells.HorizontalAlignment = XlHAlign.xlHAlignCenter;
                sheet.Range[rangeFrom].Cells.VerticalAlignment = XlVAlign.xlVAlignCenter;
            }
            if (makeBold)
            {
                sheet.Range[rangeFrom].Font.Bold = true;
            }
            if (color != null)
            {
                sheet.Range[rangeFrom].Interior.Color = color;
            }
            if (borderWeight != null)
            {
                // Type.Missing keeps the default line style, and the border goes round the outer
                // edge of the whole range.
                sheet.Range[rangeString].BorderAround2(Type.Missing, borderWeight.Value);
            }
        }

        public void FormatLockedRange(Worksheet sheet, string rangeStart, string rangeEnd, bool bold, bool merge, LineData line, XlBorderWeight? borderWeight = null)
        {
            // Protection is lifted for the edit and restored at the end with the same password
            // constant.
            sheet.Unprotect(Constants.WorkbookProtectionPassword);
            sheet.Range[$"{rangeStart}:{rangeEnd}"].Locked = false;

            if (line == null)
            {
                FormatRange(sheet, rangeStart, rangeEnd, bold, merge, null, borderWeight);
            }
            else
            {
                FormatRange(sheet, rangeStart, rangeEnd, bold, merge, GetColorFromLine(line), borderWeight);
            }

            // The cells are locked again so that the Protect call below covers them.
            sheet.Range[$"{rangeStart}:{rangeEnd}"].Locked = true;
            sheet.Protect(Constants.WorkbookProtectionPassword, true, true, false, false, true, true,
                                        true, false, false, false, false, false, false, false, false);
        }

        public Color GetColorFromLineLevel(LineLevel lineLevel)
        {
            switch (lineLevel)
            {
                case LineLevel.A: return Colors.ALineColor;
                case LineLevel.B: return Colors.BLineColor;
                case LineLevel.C: return Colors.CLineColor;
                case LineLevel.D: return Colors.DLineColor;
                case LineLevel.E: return Colors.ELineColor;
                case LineLevel.F: return Colors.FLineColor;
                case LineLevel.S: return Colors.SLineColor;
                // Any level not listed falls back to white.
                default: return Colors.White;
            }
        }

        public Color GetColorFromLine(LineData line)
        {
            // The Stabilo flag overrides the level.
            return line.Stabilo ? Colors.SLineColor : GetColorFromLineLevel(line.LineLevel);
        }

        public String GetLetterFromLineLevel(LineLevel lineLevel)
        {
            switch (lineLevel)
            {
                case LineLevel.A: return "A";
                case LineLevel.B: return "B";
                case LineLevel.C: return "C";
                case LineLevel.D: return "D";
                case LineLevel.E: return "E";
                case LineLevel.F: return "F";
                case LineLevel.S: return "S";
                default: return "Unknown";
            }
        }

        public String GetLetterFromLine(LineData line)
        {
            return line.Stabilo ? "S" : GetLetterFromLineLevel(line.LineLevel);
        }

        public void MergeCellsByValue(Worksheet worksheet, int rowIdx, int startColumn, int endColumn)
        {
            for (int colIdx = startColumn; colIdx <= endColumn; colIdx++)
            {
                var cellValue = worksheet.Range[SheetHelper.GetExcelColumnName(colIdx) + rowIdx.ToString()].Value;
                if (cellValue != null)
                {
                    int idx = colIdx;
                    var nextCellValue = worksheet.Range[SheetHelper.GetExcelColumnName(idx) + rowIdx.ToString()].Value;
                    // idx starts at colIdx, so the first comparison is the cell against itself.
                    // With "X","X","Y" in columns 2 to 4 of row 3, idx goes from 2 to 4 and stops
                    // at "Y".
                    while (nextCellValue != null && nextCellValue.ToString() == cellValue.ToString() && idx <= endColumn)
                    {
                        idx++;
                        nextCellValue = worksheet.Range[SheetHelper.GetExcelColumnName(idx) + rowIdx.ToString()].Value;
                    }
                    // Step back to the last matching column; in the example above, 3, so B3:C3 is
                    // merged.
                    idx = idx - 1;
                    // A run of one cell still goes through FormatRange, giving it bold and a thin
                    // border.
                    FormatRange(worksheet, SheetHelper.GetExcelColumnName(colIdx) + rowIdx.ToString(), SheetHelper.GetExcelColumnName(idx) + rowIdx.ToString(), true, true, null, Constants.ThinBorder);
                    // The loop's increment then resumes just past the run. Empty cells are skipped
                    // unformatted.
                    colIdx = idx;
                }
            }
        }
    }
}
