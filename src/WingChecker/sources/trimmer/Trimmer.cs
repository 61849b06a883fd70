/*
 * Builds trim selectors on an Excel evaluation sheet, one for each main line, and keeps line
 * length deviations in step with the user's choices. At construction the available trims are read
 * from a helper sheet grid into TrimSetup records, and the evaluation sheet's Change event is
 * hooked. AddTrimmingOptionsForAllMainLines then lays out a labelled block with a dropdown for
 * each main line id and side, and records each dropdown range as a TrimmerSheetPosition. When an
 * edit touches one of those ranges, the chosen label is matched back to a TrimSetup. Every line
 * with that main line id and side then has its LengthDeviation adjusted and rewritten to its main
 * table cell.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using log4net;
using Microsoft.Office.Interop.Excel;
using WingChecker.sources.constants;
using WingChecker.sources.enums;
using WingChecker.sources.helpers;
using WingChecker.sources.Line;

namespace WingChecker.sources.trimmer
{
    public class Trimmer
    {
        private readonly Worksheet _evaluationWorksheet;
        private readonly Worksheet _helperWorksheet;
        private readonly List<LineData> _lines;

        /// <summary>
        /// Holds every trim option read from the helper sheet, one entry per filled cell. It is
        /// rebuilt in the constructor and used both to fill the dropdowns and to resolve a chosen
        /// label.
        /// </summary>
        public List<TrimSetup> _trimSetup;
        /// <summary>
        /// Holds one entry per main line id and side that already has a dropdown. It stops
        /// duplicate blocks and is the list the Change handler scans.
        /// </summary>
        private readonly List<TrimmerSheetPosition> _trimmerPositions = new List<TrimmerSheetPosition>();
        private readonly FormattingHelper _formattingHelper = new FormattingHelper();

        private readonly EvaluationHotFields _evaluationHotFields;

        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public Trimmer(Worksheet evaluationWorksheet, Worksheet helperWorksheet, List<LineData> lines, EvaluationHotFields evaluationHotFields){
            _evaluationWorksheet = evaluationWorksheet;
            _helperWorksheet = helperWorksheet;
            _lines = lines;
            _evaluationHotFields = evaluationHotFields;
            LoadTrimSetupFromSheet();
            // Subscribing last means the setup list is already loaded before any edit can reach
            // ApplyTrimChange.
            _evaluationWorksheet.Change += Worksheet_Change;
        }

        private void LoadTrimSetupFromSheet(){
            _log.Info("Loading trim setup from 'helper' sheet.");

            _trimSetup = new List<TrimSetup>();

	        // In the helper sheet, row 1 holds trim ids from column 2, column 1 holds line names
	        // from row 2, and each inner cell is a trim length. Columns are read until row 2 is
	        // empty, and each column's rows until its first empty cell, so a gap ends that column
	        // early.
	        var col = 2;
	        while (_helperWorksheet.Cells[2, col].Value != null){
		        var row = 2;
		        while (_helperWorksheet.Cells[row, col].Value != null){
			        string trimId = _helperWorksheet.Cells[1, col].Value;
			        string lineName = _helperWorksheet.Cells[row, 1].Value;
			        double trimLength = _helperWorksheet.Cells[row, col].Value;

			        TrimId enumTrimId;
			        switch (trimId){
				        case "AS+":
					        enumTrimId = TrimId.ASPlus;
					        break;
				        case "AS":
					        enumTrimId = TrimId.AS;
					        break;
				        case "DL":
					        enumTrimId = TrimId.DL;
					        break;
				        // Any header other than AS+, AS or DL maps to SL, while the raw header
				        // text is still kept as the short name.
				        default:
					        enumTrimId = TrimId.SL;
					        break;
			        }

			        _trimSetup.Add(new TrimSetup(lineName, enumTrimId, trimId, trimLength));

			        row++;
		        }

		        col++;
	        }
        }

        public void AddTrimmingOptionsForAllMainLines(string startRange){
            _log.Info("Adding trimming options for all main lines.");
            // Level F lines never get a selector. Main lines are placed first so the stabilo block
            // can go two rows below whatever they filled.
            var lines = _lines.Where(ld => ld.LineLevel != LineLevel.F && !ld.Stabilo).ToList();
            AddTrimmingOptionsForAllMainLines(lines, startRange);

            _log.Info("Adding trimming options for all stabilo lines.");
            lines = _lines.Where(ld => ld.LineLevel != LineLevel.F && ld.Stabilo).ToList();
            var lastFilledCell = SheetHelper.GetLastFilledCell(_evaluationWorksheet);
            var shiftedRange = SheetHelper.GetShiftedRange(lastFilledCell, _evaluationWorksheet, 2, 0);
            var shiftedRangeName = SheetHelper.GetRangeName(shiftedRange);
            AddTrimmingOptionsForAllMainLines(lines, shiftedRangeName);
        }

        private void AddTrimmingOptionsForAllMainLines(List<LineData> lines, string startRange){
            // The anchor is the main table middle column on the start range's row, and blocks are
            // spread to the left and right of it.
            Range mainTableStartRange = _evaluationWorksheet.Range[
                SheetHelper.GetExcelColumnName(EvaluationHotFields.mainTableMiddleColumn) + _evaluationWorksheet.Range[startRange].Row];

            foreach (var line in lines){
                // Lines that share a main line id and side share one selector, so any later ones
                // are skipped.
                if (_trimmerPositions.Any(t => t.MainLineId == line.MainLineId && t.Side == line.Side)){
                    continue;
                }

                int row = 0;
                int col = 0;

                if (line.Stabilo){
                    row = mainTableStartRange.Row;
                    // Stabilo blocks share the anchor row: the right one starts one column past
                    // the middle and the left one five columns before it.
                    col = mainTableStartRange.Column + (line.Side == Side.Right ? 1 : -5);
                }
                else{
                    // Each line level takes three rows. The last character of MainLineId must be a
                    // digit n, or int.Parse throws, and it picks the slot at five columns per
                    // slot. For example, n = 2 gives middle + 6 on the right and middle - 10 on
                    // the left, and each block is four columns wide with a gap column.
                    row = mainTableStartRange.Row + 3 * (int) line.LineLevel + 1;
                    col = mainTableStartRange.Column;

                    if (line.Side == Side.Right){
                        col += 5 * (int.Parse(line.MainLineId[line.MainLineId.Length - 1].ToString()) - 1) + 1;
                    }
                    else{
                        col -= 5 * int.Parse(line.MainLineId[line.MainLineId.Length - 1].ToString());
                    }
                }

                Range masterRange = _evaluationWorksheet.Cells[row, col];

                CreateTrimingOptionsForMainLine(line, masterRange);
            }
        }

        private void CreateTrimingOptionsForMainLine(LineData line, Range masterRange){
            _log.Debug($"Adding trimming options for line '{line.MainLineId}'.");

            // The header spans the master cell and the three columns to its right, and it holds
            // the main line id.
            string firstEvaluationRangeName = SheetHelper.GetRangeName(masterRange);
            string secondEvaluationRangeName = SheetHelper.GetShiftedRangeName(firstEvaluationRangeName, _evaluationWorksheet, 0, 3);
            _formattingHelper.FormatLockedRange(_evaluationWorksheet, firstEvaluationRangeName, secondEvaluationRangeName, true, true, line);

            SheetHelper.AddValueToLockedRange(_evaluationWorksheet,
                _evaluationWorksheet.Range[firstEvaluationRangeName + ":" + secondEvaluationRangeName], line.MainLineId);

            //  trimming options are placed 1 row below the master range
            string firstTrimingOptionsRangeName = SheetHelper.GetRangeName(SheetHelper.GetShiftedRange(firstEvaluationRangeName, _evaluationWorksheet, 1, 0));
            string secondTrimingOptionsRangeName = SheetHelper.GetRangeName(SheetHelper.GetShiftedRange(firstEvaluationRangeName, _evaluationWorksheet, 1, 3));
            Range trimingOptions = _evaluationWorksheet.Range[firstTrimingOptionsRangeName + ":" + secondTrimingOptionsRangeName];
            _formattingHelper.FormatLockedRange(_evaluationWorksheet, firstTrimingOptionsRangeName, secondTrimingOptionsRangeName, false, true, null, Constants.ThinBorder);

            //  set validation and auto-suggest list
            List<string> validationOptions = new List<string>();
            // The suggestion comes from the first line with this main line id, whichever side it
            // is on. Labels read like 'DL (+5 mm)': the length is truncated to an int, so -3.7
            // shows as -3, positive values get a plus sign and zero shows as 0.
            var currentTrimBeforeCheck = _lines.First(ld => ld.MainLineId == line.MainLineId).TrimBeforeCheck;
            var suggestedValue = $"{currentTrimBeforeCheck.TrimIdShortName} ({((int)currentTrimBeforeCheck.TrimLength > 0 ? "+" : string.Empty)}{(int)currentTrimBeforeCheck.TrimLength} mm)";

            // All helper-sheet options for this line id become the comma-joined validation list,
            // in helper column order.
            var options = _trimSetup.Where(t => t.LineName == line.MainLineId).ToList();
            foreach (var option in options){
                validationOptions.Add($"{option.TrimIdShortName} ({((int)option.TrimLength > 0 ? "+" : string.Empty)}{(int)option.TrimLength} mm)");
            }

            SheetHelper.AddValidationToLockedRange(trimingOptions, string.Join(",", validationOptions), suggestedValue);

            //  add to internal trimmer positions list
            _log.Debug("Adding trimmer position to internal storage.");
            // The position is recorded only after the dropdown exists, so Worksheet_Change can
            // find it.
            _trimmerPositions.Add(new TrimmerSheetPosition(trimingOptions, line.Side, line.MainLineId));
        }

        private void Worksheet_Change(Range target){
            foreach (var trimmerSheetPosition in _trimmerPositions){
                // Application.Intersect returns null when the edit does not overlap this selector.
                var range = Globals.ThisAddIn.Application.Intersect(target, trimmerSheetPosition.Range);

                // The choice is read from the selector's top-left cell, and non-string values such
                // as a cleared cell are ignored.
                if (range != null && trimmerSheetPosition.Range.Cells[1, 1].Value2 is string newValue){
                    ApplyTrimChange(trimmerSheetPosition, newValue);
                }
            }
        }

        private void ApplyTrimChange(TrimmerSheetPosition trimmerSheetPosition, string newValue){
            _log.Info($"Applying trim change to line {trimmerSheetPosition.MainLineId}({(trimmerSheetPosition.Side == Side.Left ? "left" : "right")}). Selected: {newValue}.");

            var lines = _lines.Where(ld => ld.Side == trimmerSheetPosition.Side
                && ld.MainLineId == trimmerSheetPosition.MainLineId).ToList();

            // Options are matched by short name plus " (", so AS does not match an AS+ label.
            // First throws if no option for this line id matches the chosen text.
            foreach (var line in lines){
                //  remove current trim deviation
                if (line.TrimAfterCheck != null){
                    // Undoing the previous choice first keeps deviations from piling up. With a
                    // before length of 0, a previous +5 and a new -3, the deviation goes to base,
                    // then to base - 3.
                    line.LengthDeviation -= line.TrimAfterCheck.TrimLength - line.TrimBeforeCheck.TrimLength;
                }

                //  set new trim option
                line.TrimAfterCheck = _trimSetup.First(t => t.LineName == trimmerSheetPosition.MainLineId && newValue.StartsWith(t.TrimIdShortName + " ("));

                //  calculate deviations
                var trimDeviation = line.TrimAfterCheck.TrimLength - line.TrimBeforeCheck.TrimLength;
                line.LengthDeviation += trimDeviation;
                // The updated deviation is written to the line's own cell in the main table.
                SheetHelper.AddValueToLockedRange(_evaluationWorksheet, _evaluationWorksheet.Range[line.MainTablePosition], line.LengthDeviation);
            }
        }
    }

    /// <summary>
    /// Links a dropdown range on the evaluation sheet to the main line id and side whose lines it
    /// drives.
    /// </summary>
    public class TrimmerSheetPosition{
        public Range Range;
        public Side Side;
        public string MainLineId;

        public TrimmerSheetPosition(Range range, Side side, string mainLineId){
            Range = range;
            Side = side;
            MainLineId = mainLineId;
        }
    }

    /// <summary>
    /// Represents one helper-sheet cell: the line it applies to, the mapped TrimId, the raw header
    /// text used in labels and matching, and the trim length.
    /// </summary>
    public class TrimSetup{
        public string LineName;
        public TrimId TrimId;
        public string TrimIdShortName;
        public double TrimLength;

        public TrimSetup(string lineName, TrimId trimId, string trimIdShortName, double trimLength){
            LineName = lineName;
            TrimId = trimId;
            TrimIdShortName = trimIdShortName;
            TrimLength = trimLength;
        }
    }
}
