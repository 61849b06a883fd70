/*
 * Builds a color legend next to the main evaluation table. A two-cell "Legend" title comes first,
 * then one two-cell colored row per line level, each holding that level's letter. Levels used by
 * at least one line come first in enum order, skipping F, S and Undefined. S and then F are always
 * added last, whether or not any line uses them.
 */
using Microsoft.Office.Interop.Excel;
using System;
using System.Linq;
using WingChecker.sources.constants;
using WingChecker.sources.enums;
using WingChecker.sources.Line;
using Range = Microsoft.Office.Interop.Excel.Range;

namespace WingChecker.sources.helpers
{
	/// <summary>
	/// Helper class for creating the evaluation sheet of the workbook.
	/// </summary>
	public partial class EvaluationSheetHelper
	{
		/// <summary>
		/// Adds a level legend for the main table.
		/// </summary>
		private void AddMainEvaluationTableLegend()
		{
			_log.Info("Adding line level color legend.");
			// The legend takes the two columns ending just left of the last header column. For
			// example, a last header in column J (10) puts the legend in columns H and I.
			var firstNameColumn = _worksheet.Range[EvaluationHotFields.lastHeaderPosition].Column - 2;
			// The title row sits two rows below the first main table cell.
			var secondaryTableTitle = SheetHelper.GetExcelColumnName(firstNameColumn) + (_worksheet.Range[EvaluationHotFields.firstMainTableCell].Row + 2);
			var backCell = _worksheet.Range[secondaryTableTitle];
			// Add secondary table title and format it over two cells.
			var secondaryTableTitleEnd = SheetHelper.GetShiftedRangeName(secondaryTableTitle, _worksheet, 0, 1);
			_formattingHelper.FormatRange(_worksheet, secondaryTableTitle, secondaryTableTitleEnd, true, true);
			_worksheet.Range[secondaryTableTitle + ":" + secondaryTableTitleEnd].Borders[XlBordersIndex.xlEdgeBottom].Weight = Constants.ThinBorder;
			_worksheet.Range[secondaryTableTitle].Value = "Legend";

			var colorLegendLevelValues = (LineLevel[]) Enum.GetValues(typeof(LineLevel));
			var i = 1;
			foreach (LineLevel lineLevel in colorLegendLevelValues)
			{
				if (lineLevel == LineLevel.F || lineLevel == LineLevel.S || lineLevel == LineLevel.Undefined)
				{
					continue;
				}
				// Levels that no line uses get no row. Since i only grows when a row is written,
				// the rows stay contiguous with no gaps.
				if (!_lines.Any(ld => ld.LineLevel == lineLevel))
				{
					continue;
				}
				// i starts at 1, so the first level row lands directly under the title.
				var topLeftCell = SheetHelper.GetExcelColumnName(backCell.Column) + (backCell.Row + i);
				var bottomRightCell = SheetHelper.GetExcelColumnName(backCell.Column + 1) + (backCell.Row + i);
				_formattingHelper.FormatRange(_worksheet, topLeftCell, bottomRightCell, false, true, _formattingHelper.GetColorFromLineLevel(lineLevel));
				_worksheet.Range[topLeftCell].Value = _formattingHelper.GetLetterFromLineLevel(lineLevel);
				i++;
			}

			// S is placed on the row after the last level row.
			var sTopLeftCell = SheetHelper.GetExcelColumnName(backCell.Column) + (backCell.Row + i);
			var sBottomRightCell = SheetHelper.GetExcelColumnName(backCell.Column + 1) + (backCell.Row + i);
			_formattingHelper.FormatRange(_worksheet, sTopLeftCell, sBottomRightCell, false, true, _formattingHelper.GetColorFromLineLevel(LineLevel.S));
			_worksheet.Range[sTopLeftCell].Value = _formattingHelper.GetLetterFromLineLevel(LineLevel.S);
			i++;

			var fTopLeftCell = SheetHelper.GetExcelColumnName(backCell.Column) + (backCell.Row + i);
			var fBottomRightCell = SheetHelper.GetExcelColumnName(backCell.Column + 1) + (backCell.Row + i);
			_formattingHelper.FormatRange(_worksheet, fTopLeftCell, fBottomRightCell, false, true,
				_formattingHelper.GetColorFromLineLevel(LineLevel.F));
			_worksheet.Range[fTopLeftCell].Value = _formattingHelper.GetLetterFromLineLevel(LineLevel.F);
			i++;
		}
	}
}
