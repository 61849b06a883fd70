using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Tools.Excel;
using WingChecker.Evaluation;
using Xunit;

// The add-in's Globals are static: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WingChecker.Tests
{
    /// <summary>
    /// Behind the licence check, as the tests begin: the application with a new workbook,
    /// ThisAddIn created as the host creates it (not started), and its ribbon.
    /// </summary>
    internal static class AddInHost
    {
        public static Application Application => Globals.ThisAddIn.Application;

        public static WingCheckerRibbon CreateRibbon()
        {
            // The workbook is added before the add-in is created, so the add-in starts with an
            // ActiveWorkbook.
            var application = new Application();
            application.Workbooks.Add();
            // The instance is not kept; the ribbon is read back through Globals instead.
            new ThisAddIn(new ApplicationFactory(), application);
            return Globals.Ribbons.WingCheckerRibbon;
        }

        public static Worksheet Sheet(string name) => Application.ActiveWorkbook.Worksheets[name];
    }
}
