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
                        if (Trims.TryGetValue((string)row.HeaderCell.Value, out var lengths))
                        {
                            for (int i = 0; i < lengths.Length; i++)
                            {
                                row.Cells[i].Value = lengths[i];
                            }
                        }
                    }
                    var create = (Button)Find(form, "createButton");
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
    }
}
