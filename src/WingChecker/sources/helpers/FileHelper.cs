/*
 * Lets the user pick an .xlsx file through a Windows Forms open dialog and logs the outcome with
 * log4net, returning the chosen path or null.
 */
using System.Reflection;
using log4net;
using Microsoft.Office.Interop.Excel;
using System.Windows.Forms;

namespace WingChecker.sources.helpers
{
    public static class FileHelper
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Opens a file dialog and returns the chosen filepath.
        /// </summary>
        /// <returns>The filepath of the chosen file.</returns>
        public static string GetFilePathWithFileDialog()
        {
            _log.Info("Opening file dialog.");

            string filepath;

            using (var fileDialog = new OpenFileDialog())
            {
                fileDialog.InitialDirectory = "c:\\";
                fileDialog.Filter = "Excel Files|*.xlsx";
                fileDialog.FilterIndex = 2;
                fileDialog.RestoreDirectory = true;

                // Any result other than OK, such as Cancel, leaves the using block, which disposes
                // the dialog, and falls through to the warning and a null return, so callers must
                // check for null.
                if (fileDialog.ShowDialog() == DialogResult.OK)
                {
                    filepath = fileDialog.FileName;
                    _log.Info($"Selected file '{filepath}'.");
                    return filepath;
                }
            }

            _log.Warn("File selection aborted.");
            return null;
        }
    }
}
