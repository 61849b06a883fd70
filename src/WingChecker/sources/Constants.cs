using System;
using Microsoft.Office.Interop.Excel;

namespace WingChecker.sources
{
    public static class Constants
    {
        // The add-in is valid until this date (UTC).
        public static readonly DateTime ValidationDeadline = new DateTime(2024, 12, 31, 23, 59, 59, DateTimeKind.Utc);

        public static readonly XlBorderWeight ThinBorder = XlBorderWeight.xlThin;
        public static readonly XlBorderWeight ThickBorder = XlBorderWeight.xlThick;

        // Width of the columns of the 'Evaluation' sheet.
        public static readonly double ColumnWidth = 4.5;

        public static readonly string WorkbookProtectionPassword = "WingChecker";
    }
}
