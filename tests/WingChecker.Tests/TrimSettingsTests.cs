/*
 * Evaluates a measured workbook, opens the trim settings dialog from the ribbon and checks its
 * dropdowns and how they line up with their labels. It then generates the trim options below the
 * evaluation and writes picks into the option cells. Each pick must shift the deviations of every
 * line of that main line and side, and a new pick must first undo the previous one.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WingChecker.forms.currentTrimSettings;
using Xunit;

namespace WingChecker.Tests
{
    public class TrimSettingsTests
    {
        [Fact]
        public void PickedTrimOptionMovesEveryLineOfThatMainLineAndSide()
        {
            var ribbon = CheckWorkbook.CreateMeasured();
            CheckWorkbook.Evaluate(ribbon);
            // a helper sheet that lists AS before AS+
            var helper = AddInHost.Sheet("helper");
            for (int row = 1; row <= 5; row++)
            {
                // Swaps the two cells of each row through a temporary value.
                var asPlus = helper.Cells[row, 2].Value;
                helper.Cells[row, 2].Value = helper.Cells[row, 3].Value;
                helper.Cells[row, 3].Value = asPlus;
            }

            // This is set inside the dialog handler and checked only after Handle returns.
            List<string> namesLevelWithDropdown = null;
            var titles = Dialogs.Handle(() => ribbon.TrimSettingsButton.PerformClick(), form =>
            {
                var comboBoxes = Dialogs.Descendants(form).OfType<ComboBox>().ToList();
                Assert.Equal(new[] { "A1", "B1", "C1", "S" }, comboBoxes.Select(c => c.Name));
                Assert.All(comboBoxes, c => Assert.Equal("DL", c.SelectedItem));
                // Maps each label's text to its vertical middle; a repeated label text would make
                // ToDictionary throw.
                var names = Dialogs.Descendants(form).OfType<Label>().ToDictionary(l => l.Text, l => l.Top + l.Height / 2);
                // A dropdown counts only when the middle of the label bearing its name lies
                // between the dropdown's top and bottom.
                namesLevelWithDropdown = comboBoxes.Where(c => names[c.Name] >= c.Top && names[c.Name] <= c.Bottom).Select(c => c.Name).ToList();
                ((Button)CheckWorkbook.Find(form, "generateButton")).PerformClick();
            });

            // The trim settings dialog is the only form that opens.
            Assert.Equal(new[] { "Trim settings" }, titles);
            Assert.Equal(new[] { "A1", "B1", "C1", "S" }, namesLevelWithDropdown);
            var evaluation = AddInHost.Sheet("Evaluation");
            // Options below the evaluation (row 24 on): A1 at rows 25-26, B1 at 28-29, C1 at 31-32, the stabilo after them.
            Assert.Equal(new object[] { "A1", "DL (0 mm)", "C1", "S" }, new[] { "X25", "X26", "X31", "X34" }.Select(c => evaluation.Range[c].Value));

            evaluation.Range["X26"].Value = "AS (+5 mm)";       // A1 right, from DL (0 mm)
            // A1 right moves by 5 on both ribs, from 1 to 6, while A1 left stays at 1.
            Assert.Equal(new[] { 6.0, 6.0, 1.0, 1.0 }, new[] { "W13", "X13", "V13", "U13" }.Select(c => (double)evaluation.Range[c].Value));

            evaluation.Range["R29"].Value = "AS+ (+8 mm)";      // B1 left
            // B1 left goes from 0 to 8 on both ribs; B1 right (W14) stays at 0.
            Assert.Equal(new[] { 8.0, 8.0, 0.0 }, new[] { "V14", "U14", "W14" }.Select(c => (double)evaluation.Range[c].Value));
            evaluation.Range["R29"].Value = "SL (-4 mm)";       // the previous pick is undone first
            // The result is −4 rather than 8 − 4 = 4: the +8 is taken back to 0 and then −4 is
            // applied.
            Assert.Equal(new[] { -4.0, -4.0, 0.0 }, new[] { "V14", "U14", "W14" }.Select(c => (double)evaluation.Range[c].Value));
            evaluation.Range["R29"].Value = null;               // a cleared option changes nothing
            Assert.Equal(-4.0, evaluation.Range["V14"].Value);

            evaluation.Range["X26:AA26"].Value = "AS+ (+10 mm)"; // picked in the merged option cell, Excel's target
            // A1 right goes from 6 back to 1 and then up by 10 to 11; A1 left is unchanged.
            Assert.Equal(new[] { 11.0, 11.0, 1.0 }, new[] { "W13", "X13", "V13" }.Select(c => (double)evaluation.Range[c].Value));
        }
    }
}
