/*
 * Loads a line plan from an Excel workbook into a list of LineData records. LoadFromFile opens the
 * source file, copies its "LineHierarchy" sheet into the add-in's active workbook, hides that
 * sheet, and then calls LoadDataFromSheet. LoadDataFromSheet reads one line per row, works out its
 * level, hierarchy and main line id, and adds one right and one left entry for each new name.
 * PostProcessLines then pairs lines that share rib, level and side to set SameLevelShift. The
 * query methods read _lines, so they return nothing useful before a load, and no method here
 * clears the list.
 */
using log4net;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Office.Interop.Excel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WingChecker.sources.enums;
using WingChecker.sources.helpers;
using WingChecker.sources.Line;

namespace WingChecker.sources.loaders
{
    public class LineplanLoader
    {
        /// <summary>
        /// Public and also handed out by GetLines, so callers share this same list instance.
        /// </summary>
        public List<LineData> _lines = new List<LineData>();

        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void LoadFromFile(string filepath)
        {
            _log.Info("Loading data from '" + filepath + "'.");
            // The target workbook is captured before Open, which switches the active workbook, so
            // it can be reactivated afterwards.
            Microsoft.Office.Interop.Excel.Application app = Globals.ThisAddIn.Application;
            Workbook cleanedWorkbook = app.ActiveWorkbook;
            Workbook sourceWorkbook = null;

            try
            {
                _log.Debug("Opening source workbook '" + filepath + "'.");
                sourceWorkbook = app.Workbooks.Open(filepath);
                _log.Debug("Opening source sheet 'LineHierarchy'.");
                Worksheet sourceSheet = sourceWorkbook.Worksheets["LineHierarchy"];

                _log.Debug("Copying line hierarchy data to own workbook.");
                // Copy with a sheet argument places the copy before the target workbook's
                // currently active sheet.
                sourceSheet.Copy(cleanedWorkbook.ActiveSheet);

                _log.Info("Closing source file.");
                sourceWorkbook.Close(false);
                cleanedWorkbook.Activate();
            }
            catch (Exception e)
            {
                string text = "Something went wrong while reading source file.";
                _log.Error(text + " Error: " + e.Message);
                // The null-conditional covers a failure inside Open, when sourceWorkbook was never
                // assigned.
                sourceWorkbook?.Close(false);
                cleanedWorkbook.Activate();
                MessageBox.Show(text, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Rethrowing after the message box stops the load here, so the sheet is neither
                // hidden nor parsed.
                throw e;
            }

            SheetHelper.GetWorksheetByName("LineHierarchy").Visible = XlSheetVisibility.xlSheetHidden;
            _log.Debug("Sheet 'LineHierarchy' hidden.");

            LoadDataFromSheet();
        }

        public void LoadDataFromSheet()
        {
            _log.Info("Loading data from 'LineHierarchy' sheet.");
            Worksheet sheet = SheetHelper.GetWorksheetByName("LineHierarchy");

            try
            {
                // Row 1 is skipped as a header; reading stops at the first empty name cell, so a
                // blank row ends the list.
                int i = 2;
                while(sheet.Cells[i, InputColumns.NameColumn].Value != null)
                {
                    // RibId casts the cell value to int, so a non-numeric rib cell throws and
                    // lands in the catch below.
                    LineData line = new LineData()
                    {
                        Name = sheet.Cells[i, InputColumns.NameColumn].Value.ToString(),
                        ExpectedLength = sheet.Cells[i, InputColumns.LengthColumn].Value,
                        RibId = (int)sheet.Cells[i, InputColumns.RibColumn].Value
                    };

                    _log.Debug("Loading line '" + line.Name + "'.");

                    // Any 'S' anywhere in the name marks the line as stabilo.
                    line.Stabilo = line.Name.Contains("S");

                    // Hierarchy entries sit in every second column from column 5 (5, 7, 9, ...)
                    // and end at the first empty one.
                    int hierarchyColumnIndex = 5;
                    List<string> hierarchy = new List<string>();
                    while (sheet.Cells[i, hierarchyColumnIndex].Value != null)
                    {
                        hierarchy.Add(sheet.Cells[i, hierarchyColumnIndex].Value.ToString());
                        hierarchyColumnIndex += 2;
                    }
                    line.Hierarchy = hierarchy;
                    line.LineLevel = GetLineLevelFromName(line.Name);
                    if (line.LineLevel == LineLevel.Undefined)
                    {
                        if (line.Stabilo)
                        {
                            // For stabilo names the last character must be a digit, mapped to
                            // digit minus one, so a name ending in '2' gives enum value 1; a
                            // non-digit throws FormatException.
                            line.LineLevel = (LineLevel)(int.Parse(line.Name[line.Name.Length - 1].ToString()) - 1);
                        }
                        else
                        {
                            line.LineLevel = GetLineLevelFromHierarcy(line.Hierarchy);
                        }
                    }


                    line.MainLineId = GetMainLineId(line.Hierarchy);

                    // Only the first row with a given name is kept; later duplicates are silently
                    // ignored.
                    if (_lines.FindAll(ld => ld.Name == line.Name).Count == 0)
                    {
                        // Each name is stored twice, once per side, and F-level lines get a null
                        // RibId.
                        _lines.Add(new LineData
                        {
                            Side = Side.Right,
                            ExpectedLength = line.ExpectedLength,
                            Name = line.Name,
                            Hierarchy = line.Hierarchy,
                            LineLevel = line.LineLevel,
                            RibId = line.LineLevel == LineLevel.F ? null : line.RibId,
                            Stabilo = line.Stabilo,
                            MainLineId = line.MainLineId
                        });

                        _lines.Add(new LineData
                        {
                            Side = Side.Left,
                            ExpectedLength = line.ExpectedLength,
                            Name = line.Name,
                            Hierarchy = line.Hierarchy,
                            LineLevel = line.LineLevel,
                            RibId = line.LineLevel == LineLevel.F ? null : line.RibId,
                            Stabilo = line.Stabilo,
                            MainLineId = line.MainLineId
                        });
                    }

                    i++;
                }
                // Counting only right-side entries gives the number of distinct names.
                _log.Info("Loaded " + _lines.Where(ld => ld.Side == Side.Right).Count() + " lines.");
            }
            catch (Exception e)
            {
                string text = "Something went wrong while parsing input from 'LineHierarchy' sheet.";
                _log.Error(text + " Error: " + e.Message);
                MessageBox.Show(text, "Error",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                throw e;
            }

            // Runs only after every row parsed, because any failure above rethrows.
            PostProcessLines();
        }

        private void PostProcessLines()
        {
            _log.Info("Post-processing lines.");
            foreach (var line in _lines)
            {
                // The Stabilo test applies to the current line, not the candidate, so stabilo
                // lines never get a partner. Only the first match is used, and a line paired again
                // later overwrites its earlier shift. F-level lines all have a null RibId, so they
                // can match one another.
                LineData other = _lines.FirstOrDefault(ld => 
                    ld.RibId == line.RibId
                    && ld.LineLevel == line.LineLevel
                    && ld.Side == line.Side 
                    && line.Stabilo == false
                    && ld.Name != line.Name);

                if (other != null)
                {
                    line.SameLevelShift = GetLineLevelShiftFromName(line.Name);
                    other.SameLevelShift = GetLineLevelShiftFromName(other.Name);

                    // On a tie, the line whose name yields the lower LineLevel gets shift 0 and
                    // the other gets 1; equal levels leave both unchanged.
                    if (line.SameLevelShift == other.SameLevelShift)
                    {
                        var lvl1 = GetLineLevelFromName(line.Name);
                        var lvl2 = GetLineLevelFromName(other.Name);

                        if (lvl1 < lvl2)
                        {
                            line.SameLevelShift = 0;
                            other.SameLevelShift = 1;
                        }
                        else if (lvl1 > lvl2)
                        {
                            line.SameLevelShift = 1;
                            other.SameLevelShift = 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Counts repeats of the first letter found, checked in order A, B, C, D: "AA3" gives 1,
        /// "B1" gives 0, and "AB" counts only A and gives 0. A name without these letters gives 0.
        /// </summary>
        private int GetLineLevelShiftFromName(string lineName)
        {
            if (lineName.Contains('A'))
            {
                return lineName.Count(ln => ln == 'A') - 1;
            }
            else if (lineName.Contains('B'))
            {
                return lineName.Count(ln => ln == 'B') - 1;
            }
            else if (lineName.Contains('C'))
            {
                return lineName.Count(ln => ln == 'C') - 1;
            }
            else if (lineName.Contains('D'))
            {
                return lineName.Count(ln => ln == 'D') - 1;
            }
            return 0;
        }

        /// <summary>
        /// Checks which letters occur, not where they are, in order A to F, so "BA" returns A.
        /// </summary>
        private LineLevel GetLineLevelFromName(string lineName)
        {
            if (lineName.Contains('A'))
            {
                return LineLevel.A;
            }
            else if (lineName.Contains('B'))
            {
                return LineLevel.B;
            }
            else if (lineName.Contains('C'))
            {
                return LineLevel.C;
            }
            else if (lineName.Contains('D'))
            {
                return LineLevel.D;
            }
            else if (lineName.Contains('E'))
            {
                return LineLevel.E;
            }
            else if (lineName.Contains('F'))
            {
                return LineLevel.F;
            }
            return LineLevel.Undefined;
        }

        /// <summary>
        /// Walks from the last hierarchy entry backwards. An entry containing 'R' decides the level
        /// from its last digit minus one, e.g. "R3" gives enum value 2. Other entries count only if
        /// their letters give a defined level.
        /// </summary>
        private LineLevel GetLineLevelFromHierarcy(List<string> hierarchy)
        {
            for (int i = hierarchy.Count - 1; i >= 0; i--)
            {
                string hierPart = hierarchy[i];
                if (hierPart.Contains("R"))
                {
                    int idx = int.Parse(hierPart[hierPart.Length - 1].ToString()) - 1;
                    return (LineLevel)idx;
                }
                else
                {
                    LineLevel lvl = GetLineLevelFromName(hierPart);
                    if (lvl != LineLevel.Undefined)
                    {
                        return lvl;
                    }
                    continue;
                }
            }
            return LineLevel.Undefined;
        }

        /// <summary>
        /// Returns the entry of length 2 or less nearest the end of the hierarchy, or an empty
        /// string if there is none.
        /// </summary>
        private string GetMainLineId(List<string> hierarchy)
        {
            for (int i = hierarchy.Count - 1; i >= 0; i--)
            {
                string hierPart = hierarchy[i];
                if (hierPart.Length <= 2)
                {
                    return hierPart;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Returns the live list, so changes made by callers affect this loader.
        /// </summary>
        public List<LineData> GetLines()
        {
            return _lines;
        }

        /// <summary>
        /// Excludes F-level lines; Distinct collapses the right and left copies and any lines
        /// sharing a main line id.
        /// </summary>
        public List<string> GetUniqueMainLineNamesIncludingStabilo()
        {
            return _lines.Where(ld => ld.LineLevel != LineLevel.F).Select(ld => ld.MainLineId).Distinct().ToList();
        }

        public int GetNumberOfUniqueMainLines()
        {
            return GetUniqueMainLineNamesIncludingStabilo().Count();
        }
    }
}
