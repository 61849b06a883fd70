/*
 * Static helpers for an Excel add-in that create, find and delete worksheets in the application's
 * active workbook, turn 1-based column numbers into letter names, and shift cell ranges. Several
 * are extension methods on int, string and Range. GetOrCreateSheet checks names with
 * SheetNameExists before looking a sheet up or adding one. The locked-range writers wrap each
 * change in an unprotect and protect pair that uses the same shared password and protection flags,
 * so the sheet is protected again after each successful write.
 */
using log4net;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace WingChecker.sources.helpers
{
    public static class SheetHelper
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Adds sheets in list order. If one name fails, the exception leaves the loop, and the
        /// sheets added before it stay in the workbook.
        /// </summary>
        public static void AddSheetsToActiveWorkbook(List<string> sheets)
        {
            foreach (var sheet in sheets)
            {
                AddSheetToActiveWorkbook(sheet);
            }
        }

        public static void AddSheetToActiveWorkbook(string sheetName)
        {
            _log.Debug($"Adding sheet '{sheetName}' to active workbook.");
            try
            {
                // Worksheets.Add() with no arguments inserts the new sheet before the active
                // sheet. The sheet keeps Excel's default name until it is renamed below.
                Worksheet newSheet = (Worksheet)Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets.Add();
                // Excel rejects a name that is already in use or otherwise invalid by throwing,
                // which is handled by the catch below.
                newSheet.Name = sheetName;
            }
            catch(Exception ex)
            {
                var msg = $"Could not add '{sheetName}' sheet to active woorkbook." +
                    $"Error: {ex.Message}";
                // Logs the error and then rethrows, so callers such as GetOrCreateSheet see the
                // failure.
                _log.Error(msg);
                throw ex;
            }
        }

        public static void RemoveSheetByName(string sheetName)
        {
            // The name lookup throws when no sheet has that name. RemoveSheetByNameIfExists checks
            // for the sheet first.
            GetWorksheetByName(sheetName).Delete();
            _log.Warn($"Removed sheet '{sheetName}'.");
        }

        public static void RemoveSheetByNameIfExists(string sheetName)
        {
            if (SheetNameExists(sheetName))
            {
                RemoveSheetByName(sheetName);
            }
        }

        public static Worksheet GetWorksheetByName(string sheetName)
        {
            // The Worksheets indexer throws for an unknown name rather than returning null.
            return (Worksheet)Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets[sheetName];
        }

        /// <summary>
        /// Converts a 1-based column number to letters in base 26 with no zero digit. For example,
        /// with 28 the remainder 27 % 26 = 1 gives 'B' and the number becomes 27 / 26 = 1. That 1
        /// then gives 'A' and the number becomes 0, so the result is "AB". An input of zero or
        /// below returns an empty string.
        /// </summary>
        public static string GetExcelColumnName(this int columnNumber)
        {
            string columnName = "";

            while (columnNumber > 0)
            {
                int modulo = (columnNumber - 1) % 26;
                columnName = Convert.ToChar('A' + modulo) + columnName;
                columnNumber = (columnNumber - modulo) / 26;
            }

            return columnName;
        }

        public static bool SheetNameExists(string sheetName)
        {
            foreach (Worksheet sheet in Globals.ThisAddIn.Application.ActiveWorkbook.Worksheets)
            {
                // The match is case-sensitive string equality, so "Data" does not match "data".
                if (sheet.Name.Equals(sheetName))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// In both branches the sheet is fetched again by name, so a failed rename in
        /// AddSheetToActiveWorkbook throws instead of returning an unnamed sheet.
        /// </summary>
        public static Worksheet GetOrCreateSheet(string sheetName)
        {
            if(SheetNameExists(sheetName))
            {
                return GetWorksheetByName(sheetName);
            }
            else
            {
                AddSheetToActiveWorkbook(sheetName);
                return GetWorksheetByName(sheetName);
            }
        }

        /// <summary>
        /// Returns only the single cell at the range's top-left corner, moved by the given offsets.
        /// The size of the original range is not kept.
        /// </summary>
        public static Range GetShiftedRange(this Range range, Worksheet sheet, int shiftRow, int shiftColumn)
        {
            return sheet.Cells[range.Row + shiftRow, range.Column + shiftColumn];
        }

        public static Range GetShiftedRange(this string rangeName, Worksheet sheet, int shiftRow, int shiftColumn = 0)
        {
            // Resolves an A1-style address on the given sheet. For example, "B3" shifted by 2 rows
            // gives row 5, column 2.
            var range = sheet.Range[rangeName];
            return sheet.Cells[range.Row + shiftRow, range.Column + shiftColumn];
        }

        public static string GetShiftedRangeName(this string rangeName, Worksheet sheet, int shiftRow, int shiftColumn = 0)
        {
            // "B3" with shiftRow 2 yields "B5" by way of GetRangeName.
            return GetRangeName(GetShiftedRange(rangeName, sheet, shiftRow, shiftColumn));
        }

        public static string GetRangeName(this Range range)
        {
            // Builds a relative address with no dollar signs from the top-left cell. For example,
            // column 28 and row 4 give "AB4".
            return GetExcelColumnName(range.Column) + range.Row.ToString();
        }

        public static void AddValueToLockedRange<T>(Worksheet worksheet, Range range, T value)
        {
            // The sheet must be unprotected before Locked or the cell contents can change.
            worksheet.Unprotect(Constants.WorkbookProtectionPassword);
            range.Locked = false;
            range.Value = value;
            range.Locked = true;
            // The positional protection flags match those used by every method in this class, so
            // each call restores the same permissions.
            worksheet.Protect(Constants.WorkbookProtectionPassword, true, true, false, false, true, true, true, false, false, false, false, false, false, false, false);
        }

        public static void AddFormulaToLockedRange(Worksheet worksheet, Range range, string value)
        {
            worksheet.Unprotect(Constants.WorkbookProtectionPassword);
            range.Locked = false;
            range.Formula = value;
            range.Locked = true;
            worksheet.Protect(Constants.WorkbookProtectionPassword, true, true, false, false, true, true, true, false, false, false, false, false, false, false, false);
        }

        public static void AddValidationToLockedRange(Range range, string items, string preselectedValue = null)
        {
            range.Worksheet.Unprotect(Constants.WorkbookProtectionPassword);
            range.Locked = false;
            range.Validation.Add(XlDVType.xlValidateList,
                            XlDVAlertStyle.xlValidAlertStop,
                            XlFormatConditionOperator.xlBetween,
                            items);
            // Value2 is written only when a preselection is given. Otherwise the existing contents
            // stay.
            if (preselectedValue != null)
                range.Value2 = preselectedValue;
            range.Locked = false;
            range.Worksheet.Protect(Constants.WorkbookProtectionPassword, true, true, false, false, true, true, true, false, false, false, false, false, false, false, false);
        }

        public static Range GetLastFilledCell(Worksheet worksheet)
        {
            worksheet.Unprotect(Constants.WorkbookProtectionPassword);
            // xlCellTypeLastCell returns the bottom-right cell of the used area, which can include
            // cells that were only formatted. The sheet is unprotected for the call and protected
            // again before returning.
            Range range = worksheet.Columns.SpecialCells(XlCellType.xlCellTypeLastCell); 
            worksheet.Protect(Constants.WorkbookProtectionPassword, true, true, false, false, true, true, true, false, false, false, false, false, false, false, false);
            return range;
        }
    }
}
