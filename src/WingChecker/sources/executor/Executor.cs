/*
 * Copies measured lengths from the measurement worksheet onto matching line objects and warns when
 * any line is left without one. Run calls FillMeasurementsToLines, which clears every line's
 * previous value, then walks the sheet rows and matches each row to a line by name and side.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WingChecker.sources.enums;
using WingChecker.sources.Line;
using MS_Excel = Microsoft.Office.Interop.Excel;

namespace WingChecker.sources.executor
{
    public class Executor
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly MS_Excel.Worksheet _measureSheet = null;
        private readonly MS_Excel.Worksheet _evaluationSheet = null;
        private readonly List<LineData> _lines = new List<LineData>();

        public Executor(MS_Excel.Worksheet measureSheet, MS_Excel.Worksheet evaluationSheet, List<LineData> lines)
        {
            _measureSheet = measureSheet;
            _evaluationSheet = evaluationSheet;
            _lines = lines;
        }

        /// <summary>
        /// Shows a warning dialog and returns false if any line still lacks a measurement after the
        /// fill; otherwise returns true.
        /// </summary>
        public bool Run()
        {
            _log.Info("Running executor.");


            if (FillMeasurementsToLines())
            {
                string message = "Some lines are missing measurements! Please check.";
                _log.Warn(message);
                MessageBox.Show(message, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        private bool FillMeasurementsToLines()
        {
            _log.Info("Adding measurements to lines.");
            // Clearing first makes lines absent from the current sheet end as null, so old values
            // cannot hide them.
            _lines.ForEach(ld => ld.MeasuredLength = null);

            // Reading starts at row 2, with the id in column 1 and the length in column 2; it
            // stops at the first row where either cell is empty.
            int currentRow = 2;
            var measurementId = _measureSheet.Cells[currentRow, 1].Value;
            var measurement = _measureSheet.Cells[currentRow, 2].Value;

            while ((measurementId != null) && (measurement != null))
            {
                // The last character of the id gives the side, so "A3R" becomes name "A3" on the
                // right; any other suffix counts as left.
                var id = measurementId.ToString().Substring(0, measurementId.ToString().Length - 1);
                var side = measurementId.ToString().EndsWith("R") ? Side.Right : Side.Left;
                LineData line = _lines.Find(ld => (ld.Name == id) && (ld.Side == side));

                if (line != null && measurement != null)
                {
                    line.MeasuredLength = measurement;
                }

                _log.Debug($"Line measurement for {measurementId}: {Math.Round(measurement, 2)}.");

                currentRow++;
                measurementId = _measureSheet.Cells[currentRow, 1].Value;
                measurement = _measureSheet.Cells[currentRow, 2].Value;
            }

            return _lines.Any(ld => !ld.MeasuredLength.HasValue);
        }
    }
}
