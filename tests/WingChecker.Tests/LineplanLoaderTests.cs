/*
 * Checks that the line plan loader, reading the sheet that LinePlan.Fill writes into the active
 * workbook, returns each plan row as a left and a right line and gives each one its level, main
 * line id, rib and stabilo flag.
 */
using System.Linq;
using WingChecker.sources.enums;
using WingChecker.sources.loaders;
using Xunit;

namespace WingChecker.Tests
{
    public class LineplanLoaderTests
    {
        [Fact]
        public void LoadsLevelSideMainLineAndRibOfEachLine()
        {
            AddInHost.CreateRibbon();
            LinePlan.Fill(AddInHost.Application.ActiveWorkbook.ActiveSheet);

            var loader = new LineplanLoader();
            loader.LoadDataFromSheet();
            var lines = loader.GetLines();

            // Nine plan rows give eighteen loaded lines, and each name appears exactly once per
            // side.
            Assert.Equal(LinePlan.Lines.Length * 2, lines.Count);
            Assert.All(LinePlan.Lines, row => Assert.Equal(new[] { Side.Left, Side.Right },
                lines.Where(ld => ld.Name == (string)row[0]).Select(ld => ld.Side).OrderBy(s => s).ToArray()));

            var b01 = lines.First(ld => ld.Name == "B01");
            Assert.Equal((LineLevel.B, "B1", 1, false), (b01.LineLevel, b01.MainLineId, b01.RibId, b01.Stabilo));
            var stabilo = lines.First(ld => ld.Name == "S2");
            // The stabilo line S2 sits at level B and keeps S as its main line id.
            Assert.Equal((LineLevel.B, "S", 3, true), (stabilo.LineLevel, stabilo.MainLineId, stabilo.RibId, stabilo.Stabilo));
            var brake = lines.First(ld => ld.Name == "F02");
            // A brake line has no rib id, even though the plan gives F02 rib 2.
            Assert.Equal((LineLevel.F, "F1", null, 7450.0), (brake.LineLevel, brake.MainLineId, brake.RibId, brake.ExpectedLength));

            // The brake main line F1 is not in this list, and the stabilo S comes after A1 to C1.
            Assert.Equal(new[] { "A1", "B1", "C1", "S" }, loader.GetUniqueMainLineNamesIncludingStabilo());
        }
    }
}
