// Stand-in for the Excel enumerations (Microsoft.Office.Interop.Excel) that the add-in uses, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlSheetVisibility { xlSheetHidden = 0, xlSheetVisible = -1 }

    public enum XlPaperSize { xlPaperA4 = 9 }

    public enum XlPageOrientation { xlPortrait = 1, xlLandscape = 2 }

    public enum XlCellType { xlCellTypeLastCell = 11 }

    public enum XlBorderWeight { xlThin = 2, xlThick = 4 }

    public enum XlBordersIndex { xlEdgeLeft = 7, xlEdgeTop = 8, xlEdgeBottom = 9 }

    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignRight = -4152 }

    public enum XlVAlign { xlVAlignCenter = -4108 }

    public enum XlUnderlineStyle { xlUnderlineStyleNone = -4142, xlUnderlineStyleDouble = -4119 }

    public enum XlRgbColor { rgbWhite = 16777215 }

    public enum XlDVType { xlValidateList = 3 }

    public enum XlDVAlertStyle { xlValidAlertStop = 1 }

    public enum XlFormatConditionType { xlExpression = 2 }

    public enum XlFormatConditionOperator { xlBetween = 1, xlEqual = 3 }
}
