// Example host: does what Excel does for WingChecker. It opens the workbook (or makes a new one), creates the
// add-in as VSTO does, starts it, shows its ribbon and the cells, and on close saves the workbook and quits Excel.
using System;
using System.IO;
using Microsoft.Office.Tools.Excel;
using WingChecker.Evaluation;
using Excel = Microsoft.Office.Interop.Excel;
using Forms = System.Windows.Forms;

namespace ExcelHost
{
    public static class Program
    {
        /// <summary>
        /// Excel's COM interop and the WinForms message loop both need a single-threaded apartment.
        /// </summary>
        [STAThread]
        public static int Main(string[] args)
        {
            // A relative path resolves against the current directory, and with no argument the
            // host uses "book.xlsx".
            var path = Path.GetFullPath(args.Length > 0 ? args[0] : "book.xlsx");
            var application = new Excel.Application();
            if (File.Exists(path))
            {
                application.Workbooks.Open(path);
            }
            else
            {
                application.Workbooks.Add();
            }

            var addIn = new ThisAddIn(new ApplicationFactory(), application);
            try
            {
                addIn.FinishInitialization();
            }
            catch (Exception e)
            {
                // The add-in's own message box has told the user why.
                Console.Error.WriteLine($"WingChecker did not start: {e.Message}");
                // Quit Excel before returning so a failed start leaves no Excel process running.
                application.Quit();
                return 1;
            }

            var ribbon = addIn.CreateRibbonObjects()[0];
            ribbon.PerformLoad();
            Forms.Application.Run(new HostWindow(application, ribbon, path));
            // The add-in shuts down before Excel quits, while the workbook is still open.
            addIn.OnShutdown();
            application.Quit();
            return 0;
        }
    }
}
