using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using WingChecker.forms.create;

namespace WingChecker.Tests
{
    /// <summary>
    /// Makes a check workbook through the ribbon's "Create workbook": picks the line plan in the file dialog,
    /// loads it, types the trim lengths (main line to AS+, AS, DL, SL; null leaves the cell empty) and creates.
    /// </summary>
    internal static class CheckWorkbook
    {
        public static readonly Dictionary<string, double?[]> Trims = new Dictionary<string, double?[]>
        {
            { "A1", new double?[] { 10, 5, null, -5 } },
            { "B1", new double?[] { 8, 4, 0, -4 } },
        };

        /// <returns>The titles of the dialogs and messages that the user met.</returns>
        public static List<string> Create(WingCheckerRibbon ribbon, string linePlanPath)
        {
            return Dialogs.Handle(() => ribbon.CreateCheckFileButton.PerformClick(), form =>
            {
                if (form is CreateBox)
                {
                    ((Button)Find(form, "selectFileButton")).PerformClick();
                    ((Button)Find(form, "loadDataButton")).PerformClick();
                    var grid = (DataGridView)Find(form, "trimSetupGridView");
                    foreach (DataGridViewRow row in grid.Rows)
                    {
                        // Rows whose main line is not in Trims keep the lengths the form gave
                        // them.
                        if (Trims.TryGetValue((string)row.HeaderCell.Value, out var lengths))
                        {
                            for (int i = 0; i < lengths.Length; i++)
                            {
                                // Cell i takes lengths[i], so the columns run AS+, AS, DL, SL in
                                // that order.
                                row.Cells[i].Value = lengths[i];
                            }
                        }
                    }
                    var create = (Button)Find(form, "createButton");
                    // A disabled Create button means the data did not load; closing the form lets
                    // Dialogs.Handle return instead of waiting on it.
                    if (create.Enabled)
                    {
                        create.PerformClick();
                    }
                    else
                    {
                        form.Close();
                    }
                }
                else if (form.Text == "Open")
                {
                    // The editable combo box is the file name field of the Open dialog, so typing
                    // the path there picks the line plan.
                    Dialogs.Descendants(form).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = linePlanPath;
                    Dialogs.Answer(form, "Open");
                }
                else
                {
                    form.Close();
                }
            });
        }

        public static Control Find(Form form, string name) => form.Controls.Find(name, true).First();

        /// <summary>
        /// Measured minus expected length of a line, such as "A01R": the B lines +2 mm (the offset), A +3, C +1,
        /// the stabilo and brake lines +2, but the right F01 +15, which violates the brake line tolerance.
        /// </summary>
        public static double Delta(string line) => line == "F01R" ? 15 : line[0] == 'A' ? 3 : line[0] == 'C' ? 1 : 2;

        /// <summary>
        /// A check workbook whose Measuring sheet holds the checker's lengths, expected length + Delta:
        /// in a new Excel, or with the ribbon given, in a new workbook of that ribbon's Excel.
        /// </summary>
        public static WingCheckerRibbon CreateMeasured(object[][] lines = null, WingCheckerRibbon ribbon = null)
        {
            if (ribbon == null)
            {
                ribbon = AddInHost.CreateRibbon();
                ribbon.PerformLoad();
            }
            else
            {
                AddInHost.Application.Workbooks.Add();
            }
            Create(ribbon, LinePlan.WriteFile(lines: lines));
            // Without lines given, the default line plan is written and measured.
            foreach (var line in lines ?? LinePlan.Lines)
            {
                foreach (var side in new[] { "L", "R" })
                {
                    // Each line is measured on both sides, e.g. "A01" with expected 500 gives 503
                    // for "A01L" and for "A01R".
                    Measure((string)line[0] + side, (double)line[1] + Delta((string)line[0] + side));
                }
            }
            return ribbon;
        }

        /// <summary>Types a measured length (null: none) into the Measuring sheet's row of the line.</summary>
        public static void Measure(string line, double? length)
        {
            var measuring = AddInHost.Sheet("Measuring");
            // Row 1 holds the title, so the lines start in row 2.
            int row = 2;
            while ((string)measuring.Cells[row, 1].Value != line)
            {
                row++;
            }
            measuring.Cells[row, 2].Value = length;
        }

        /// <summary>Clicks Evaluate; a question is answered with the button given, other messages are closed.</summary>
        public static List<string> Evaluate(WingCheckerRibbon ribbon, string answer = null) =>
            Dialogs.Handle(() => ribbon.EvaluationButton.PerformClick(), form =>
            {
                if (answer == null)
                {
                    form.Close();
                }
                else
                {
                    Dialogs.Answer(form, answer);
                }
            });
    }
}
