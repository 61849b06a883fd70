using System.Collections.Generic;
using System.Linq;
using Microsoft.Office.Interop.Excel;
using WingChecker.sources.constants;
using WingChecker.sources.enums;
using WingChecker.sources.loaders;
using WingChecker.sources.trimmer;
using Xunit;

namespace WingChecker.Tests
{
    public class CreateWorkbookTests
    {
        [Fact]
        public void CreatesMeasuringSheetHiddenLinePlanAndTrimSetup()
        {
            var ribbon = AddInHost.CreateRibbon();

            // Except keeps every title outside these two, so any further message, such as an
            // error, fails the test.
            Assert.Empty(CheckWorkbook.Create(ribbon, LinePlan.WriteFile()).Except(new[] { "Create workbook", "Open" }));

            var measuring = AddInHost.Sheet("Measuring");
            Assert.EndsWith("_WingX", (string)measuring.Range["A1"].Value);
            // The Measuring sheet holds two rows per line, one for L and one for R, from row 2
            // down. Casting Laser to double requires a laser value in every row.
            var rows = Enumerable.Range(2, LinePlan.Lines.Length * 2)
                .Select(row => (Name: (string)measuring.Cells[row, 1].Value, Laser: (double)measuring.Cells[row, 2].Value, Expected: (double?)measuring.Cells[row, 3].Value))
                .ToList();
            // An empty cell after the last expected row shows that no extra lines were written.
            Assert.Null(measuring.Cells[rows.Count + 2, 1].Value);
            foreach (var line in LinePlan.Lines)
            {
                var right = rows.Single(r => r.Name == (string)line[0] + "R");
                Assert.Equal((double)line[1], right.Expected);
                Assert.InRange(right.Laser, (double)line[1] - 10, (double)line[1] + 10);
                Assert.Contains(rows, r => r.Name == (string)line[0] + "L");
            }

            Assert.Equal(XlSheetVisibility.xlSheetHidden, AddInHost.Sheet("LineHierarchy").Visible);
            Assert.Equal(XlSheetVisibility.xlSheetVisible, AddInHost.Sheet("Evaluation").Visible);
            var loader = new LineplanLoader();
            loader.LoadDataFromSheet();
            var trimmer = new Trimmer(AddInHost.Sheet("Evaluation"), AddInHost.Sheet("helper"), loader.GetLines(), new EvaluationHotFields());
            Assert.Equal(XlSheetVisibility.xlSheetHidden, AddInHost.Sheet("helper").Visible);
            // Each unique main line gets four trims: AS+, AS, DL and SL.
            Assert.Equal(4 * loader.GetNumberOfUniqueMainLines(), trimmer._trimSetup.Count);
            // These are A1's lengths from CheckWorkbook.Trims, {10, 5, null, -5}. The null DL cell
            // comes back as 0.
            Assert.Equal(new (TrimId, string, double)[] { (TrimId.ASPlus, "AS+", 10), (TrimId.AS, "AS", 5), (TrimId.DL, "DL", 0), (TrimId.SL, "SL", -5) },
                trimmer._trimSetup.Where(t => t.LineName == "A1").Select(t => (t.TrimId, t.TrimIdShortName, t.TrimLength)));
            // C1 has no entry in Trims, so all four of its lengths default to 0.
            Assert.All(trimmer._trimSetup.Where(t => t.LineName == "C1"), t => Assert.Equal(0, t.TrimLength));
        }

        [Fact]
        public void FileWithoutLineHierarchyShowsTheErrorAndAddsNoSheet()
        {
            var ribbon = AddInHost.CreateRibbon();
            var workbook = AddInHost.Application.ActiveWorkbook;

            var titles = CheckWorkbook.Create(ribbon, LinePlan.WriteFile(withLineHierarchy: false));

            Assert.Contains("Error", titles);
            Assert.Same(workbook, AddInHost.Application.ActiveWorkbook);
            // The failed creation leaves only the workbook's first sheet.
            Assert.Equal(new List<string> { "Sheet1" }, workbook.Worksheets.Cast<Worksheet>().Select(s => s.Name).ToList());
        }
    }
}
