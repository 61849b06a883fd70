using System.IO;
using Microsoft.Office.Interop.Excel;

namespace WingChecker.Tests
{
    /// <summary>
    /// A small line plan: levels A to C on ribs 1 and 2, a stabilo line on rib 3 and two brake lines.
    /// Columns: name, expected length (mm), rib, then from E every second column a step of the hierarchy.
    /// </summary>
    internal static class LinePlan
    {
        /// <summary>
        /// Entries are name, expected length (double), rib (int), then two hierarchy steps. The
        /// last step is the main line that the loader reports.
        /// </summary>
        public static readonly object[][] Lines =
        {
            new object[] { "A01", 7000.0, 1, "AM1", "A1" },
            new object[] { "A02", 6950.0, 2, "AM1", "A1" },
            new object[] { "B01", 6900.0, 1, "BM1", "B1" },
            new object[] { "B02", 6850.0, 2, "BM1", "B1" },
            new object[] { "C01", 7100.0, 1, "CM1", "C1" },
            new object[] { "C02", 7050.0, 2, "CM1", "C1" },
            new object[] { "S2", 6000.0, 3, "STM", "S" },
            new object[] { "F01", 7500.0, 1, "FM1", "F1" },
            new object[] { "F02", 7450.0, 2, "FM1", "F1" },
        };

        public static void Fill(Worksheet sheet, object[][] lines = null)
        {
            // Without lines, the default plan is written.
            lines = lines ?? Lines;
            // WriteFile without the hierarchy leaves the sheet under its default name.
            sheet.Name = "LineHierarchy";
            sheet.Cells[1, 1].Value = "Name";
            // The data starts at row 2, under the header. Columns D and F stay empty: the steps
            // sit in E and G.
            for (int row = 0; row < lines.Length; row++)
            {
                sheet.Cells[row + 2, 1].Value = lines[row][0];
                sheet.Cells[row + 2, 2].Value = lines[row][1];
                sheet.Cells[row + 2, 3].Value = lines[row][2];
                sheet.Cells[row + 2, 5].Value = lines[row][3];
                sheet.Cells[row + 2, 7].Value = lines[row][4];
            }
        }

        /// <summary>Writes the line plan as an .xlsx file, as a designer hands it on.</summary>
        public static string WriteFile(bool withLineHierarchy = true, object[][] lines = null)
        {
            // A random name, so that tests never share a file.
            var path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + "_WingX.xlsx");
            var workbook = new Application().Workbooks.Add();
            if (withLineHierarchy)
            {
                Fill(workbook.ActiveSheet, lines);
            }
            workbook.SaveAs(path);
            return path;
        }
    }
}
