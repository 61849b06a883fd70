using System.Drawing;
using System.IO;
using System.Linq;
using ClosedXML.Excel;
using WingChecker.sources;
using Xunit;

namespace WingChecker.Tests
{
    public class EvaluateTests
    {
        [Fact]
        public void FillsDeviationsAndStatus()
        {
            var ribbon = CheckWorkbook.CreateMeasured();

            // An empty result, as against the "Warning" that the tests below get back.
            Assert.Empty(CheckWorkbook.Evaluate(ribbon));

            var evaluation = AddInHost.Sheet("Evaluation");
            // measured − expected − offset (2 mm, the B lines'), right of the middle column W for the right side
            Assert.Equal(1.0, evaluation.Range["W13"].Value, 6);   // A01 right, rib 1
            Assert.Equal(1.0, evaluation.Range["V13"].Value, 6);   // A01 left, rib 1
            Assert.Equal(0.0, evaluation.Range["X14"].Value, 6);   // B02 right, rib 2
            Assert.Equal(-1.0, evaluation.Range["U15"].Value, 6);  // C02 left, rib 2
            // The stabilo line sits on the row of its level B, in the next column out.
            Assert.Equal(0.0, evaluation.Range["Y14"].Value, 6);   // stabilo S2 right, rib 3, at its level B
            Assert.Equal(13.0, evaluation.Range["W16"].Value, 6);  // F01 right, brake line row
            Assert.Equal(new object[] { 10.0, 50.0, 10.0, 10.0, 4.0, 4.0 }, new[] { "P2", "P3", "P4", "P5", "P6", "P7" }.Select(c => evaluation.Range[c].Value));
            Assert.Equal(new object[] { "OK", "OK", "check", "OK", "OK", "OK", "check" },
                new[] { "AA2", "AA3", "AA4", "AA5", "AA6", "AA7", "B7" }.Select(c => evaluation.Range[c].Value));
            Assert.Equal((1.0, -1.0, 2.0), ((double)evaluation.Range["AJ3"].Value, (double)evaluation.Range["AJ4"].Value, (double)evaluation.Range["AJ5"].Value));
            Assert.True(ribbon.PrintButton.Enabled && ribbon.TrimSettingsButton.Enabled);

            // the pitch tolerances are formatted at the pitch table, whatever the number of main lines
            var path = Path.GetTempFileName() + ".xlsx";
            AddInHost.Application.ActiveWorkbook.SaveAs(path);
            Assert.Contains(new XLWorkbook(path).Worksheet("Evaluation").ConditionalFormats,
                format => format.Ranges.Any(r => r.RangeAddress.ToString() == "AB20:AB22"));
        }

        [Fact]
        public void SameLevelShiftsKeepTheRibIdsAndTheBrakeLinesInTheMainTable()
        {
            // a second A and B line on rib 1: each of the two levels takes one more row
            var ribbon = CheckWorkbook.CreateMeasured(LinePlan.Lines.Concat(new[]
            {
                new object[] { "AA01", 7010.0, 1, "AM1", "A1" },
                new object[] { "BB01", 6910.0, 1, "BM1", "B1" },
            }).ToArray());

            Assert.Empty(CheckWorkbook.Evaluate(ribbon));

            var evaluation = AddInHost.Sheet("Evaluation");
            Assert.Equal(new object[] { 2.0, 1.0, 1.0, 2.0 }, new[] { "U12", "V12", "W12", "X12" }.Select(c => evaluation.Range[c].Value));
            Assert.Equal(1.0, evaluation.Range["W14"].Value, 6);   // AA01 right, below A01
            // A and B each take one more row, so the stabilo moves from 14 down to B's first row,
            // 15.
            Assert.Null(evaluation.Range["Y14"].Value);
            Assert.Equal(0.0, evaluation.Range["Y15"].Value, 6);   // stabilo S2 right, rib 3, on its level B's first row
            // The brake line row goes from 16 to 18, two rows lower, one for each grown level.
            Assert.Equal(13.0, evaluation.Range["W18"].Value, 6);  // F01 right, brake line row
            // the main table's background goes one row behind the brake lines, the other line data follows it
            Assert.Null(evaluation.Range["W19"].Value);
            Assert.Equal("Formatting rules:", evaluation.Range["B21"].Value);
        }

        [Fact]
        public void EvaluateInAnotherWorkbookTakesItsSheetsLinePlanAndWingName()
        {
            var ribbon = CheckWorkbook.CreateMeasured();
            CheckWorkbook.Evaluate(ribbon);
            var first = AddInHost.Application.ActiveWorkbook;
            // The second workbook takes the same extra A line, so AA01 again lands at W14 below
            // A01.
            CheckWorkbook.CreateMeasured(LinePlan.Lines.Concat(new[] { new object[] { "AA01", 7010.0, 1, "AM1", "A1" } }).ToArray(), ribbon);

            Assert.Empty(CheckWorkbook.Evaluate(ribbon));

            var evaluation = AddInHost.Sheet("Evaluation");
            Assert.Equal(1.0, evaluation.Range["W14"].Value, 6);   // AA01 right, below A01
            Assert.Equal(AddInHost.Sheet("Measuring").Range["A1"].Value, evaluation.Range["B4"].Value);
            Assert.NotEqual(first.Worksheets["Measuring"].Range["A1"].Value, evaluation.Range["B4"].Value);
            // Evaluating the second workbook leaves the first one's sheet as it was.
            Assert.Equal(0.0, first.Worksheets["Evaluation"].Range["X14"].Value, 6);   // B02 right: the first stays evaluated
        }

        [Fact]
        public void MissingMeasurementWarnsAndLeavesEvaluationEmpty()
        {
            var ribbon = CheckWorkbook.CreateMeasured();
            // B01 left has no measurement.
            CheckWorkbook.Measure("B01L", null);

            Assert.Equal(new[] { "Warning" }, CheckWorkbook.Evaluate(ribbon));

            // Even the header (B4) stays empty: nothing is written when a value is missing.
            Assert.Null(AddInHost.Sheet("Evaluation").Range["B4"].Value);
            Assert.Null(AddInHost.Sheet("Evaluation").Range["W13"].Value);
            Assert.False(ribbon.PrintButton.Enabled);
        }

        [Fact]
        public void SecondEvaluateClearsOnlyWhenConfirmed()
        {
            var ribbon = CheckWorkbook.CreateMeasured();
            CheckWorkbook.Evaluate(ribbon);
            CheckWorkbook.Measure("A01R", 7000 + 13);

            Assert.Equal(new[] { "Warning" }, CheckWorkbook.Evaluate(ribbon, "No"));
            // "No" keeps the earlier result: 1.0, not the new measurement.
            Assert.Equal(1.0, AddInHost.Sheet("Evaluation").Range["W13"].Value, 6);

            Assert.Equal(new[] { "Warning" }, CheckWorkbook.Evaluate(ribbon, "Yes"));
            // 7013 − 7000 − 2 = 11.
            Assert.Equal(11.0, AddInHost.Sheet("Evaluation").Range["W13"].Value, 6);
        }

        [Fact]
        public void EnteredHeaderInputsTurnGreen()
        {
            var ribbon = CheckWorkbook.CreateMeasured();
            CheckWorkbook.Evaluate(ribbon);
            var evaluation = AddInHost.Sheet("Evaluation");
            // Interior.Color holds the OLE colour as a double, so the expected colour goes through
            // ColorTranslator.ToOle.
            double green = ColorTranslator.ToOle(Colors.StatusOK);

            foreach (var (cell, value) in new[] { ("B5", (object)"WX-1234"), ("B6", 12.0), ("E6", 2026.0), ("AO6", "Jane Doe") })
            {
                evaluation.Range[cell].Value = value;
                Assert.Equal(green, evaluation.Range[cell].Interior.Color);
            }
            evaluation.Range["AO4"].Value = "10.12.2026";
            // This text in AO4 leaves the cell without the green.
            Assert.NotEqual(green, evaluation.Range["AO4"].Interior.Color);
        }
    }
}
