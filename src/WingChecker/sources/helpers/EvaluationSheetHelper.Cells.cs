/*
 * Writes centred text cells into an Excel worksheet, optionally merging them into a larger block,
 * with a bold, size 14 variant for headers. It also turns a line level and a side into a localized
 * table part name.
 */
using System;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using WingChecker.sources.enums;
using WingChecker.sources.Line;
using WingChecker.sources.templates;
using System.Drawing;

namespace WingChecker.sources.helpers
{
    public partial class EvaluationSheetHelper
    {
        private void CreateCell(Worksheet ws, int x, int y, string value = "", bool isMerge = false, int rangeWidth = 1, int rangeHeight = 1)
        {
            // Cells is indexed row first, so y is the row and x the column.
            var cell = ws.Cells[y, x];

            cell.Value = value;
            cell.HorizontalAlignment = XlHAlign.xlHAlignCenter;

            if (isMerge)
            {
                // Merged range spans rangeHeight rows and rangeWidth columns from the cell; for
                // example, x=2, y=3, width 3, height 2 gives rows 3 to 4 and columns 2 to 4. The
                // value is written before merging, so it sits in the top-left cell.
                var range = ws.Range[cell, ws.Cells[y + rangeHeight - 1, x + rangeWidth - 1]];
                range.Merge();
            }
        }

        /// <summary>
        /// Same placement and merge rule as CreateCell, but the font is set to bold at size 14
        /// before the value is written.
        /// </summary>
        private void CreateHeaderCell(Worksheet ws, int x, int y, string value = "", bool isMerge = false, int rangeWidth = 1, int rangeHeight = 1)
        {
            var cell = ws.Cells[y, x];

            cell.Font.Bold = true;
            cell.Font.Size = 14;
            cell.Value = value;
            cell.HorizontalAlignment = XlHAlign.xlHAlignCenter;

            if (isMerge)
            {
                var range = ws.Range[cell, ws.Cells[y + rangeHeight - 1, x + rangeWidth - 1]];
                range.Merge();
            }
        }

        private string GetTablePartName(LineLevel currentLineLevel, bool isLeft)
        {
            string currentTablePartName;

            switch (currentLineLevel)
            {
                case LineLevel.B:
                    currentTablePartName = Localizations.GetName("B");
                    break;

                case LineLevel.C:
                    currentTablePartName = Localizations.GetName("C");
                    break;

                case LineLevel.D:
                    currentTablePartName = Localizations.GetName("D");
                    break;

                case LineLevel.Rib:
                    currentTablePartName = Localizations.GetName("Rib");
                    break;

                case LineLevel.TB:
                    currentTablePartName = Localizations.GetName("TB");
                    break;

                case LineLevel.TE:
                    currentTablePartName = Localizations.GetName("TE");
                    break;

                case LineLevel.TE_Wire:
                    currentTablePartName = Localizations.GetName("Diagonal");
                    break;

                // Levels outside these seven cases make the method throw instead of returning a
                // name.
                default:
                    throw new Exception($"{currentLineLevel} should not be handled at this point.");
            }

            // Every level that gets past the switch is in this array, so the localized left or
            // right plural word and an underscore are always prefixed, giving a result such as the
            // plural side word, then "_", then the localized level name.
            var side = new LineLevel[] { LineLevel.B, LineLevel.C, LineLevel.D, LineLevel.Rib, LineLevel.TB, LineLevel.TE, LineLevel.TE_Wire }.Contains(currentLineLevel)
                ? $"{Localizations.GetName(isLeft ? "Left_Plural" : "Right_Plural")}_"
                : "";

            return side + currentTablePartName;
        }

        /// <summary>
        /// Groups the localized caption texts for one table part: main line numbers for each side,
        /// starboard and port columns, maximum deviation and nominal length.
        /// </summary>
        private struct TablePartInformation
        {
            public string LeftMainLineNumberText, RightMainLineNumberText, StarboardColumnText, PortColumnText, MaximumDeviationText, NominalLengthText;
        }
    }
}
