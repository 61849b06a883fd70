/*
 * Stops the add-in after a fixed UTC deadline. Validate compares the current UTC time with
 * Constants.ValidationDeadline and, once it is past, logs the error, shows a message box and
 * throws.
 */
using System;
using log4net;
using WingChecker.sources.licence;
using System.Reflection;
using System.Windows.Forms;

namespace WingChecker.sources.licence
{
    public class LicenceValidator
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public void Validate()
        {
            _log.Info("Validating WingChecker VSTO Add-in.");

            System.DateTime validDeadline = Constants.ValidationDeadline;

            // The comparison is strict, so the deadline instant itself still passes.
            if (System.DateTime.UtcNow > validDeadline)
            {
                string errorMsg = "Add-in somehow not validated.";
                _log.Error(errorMsg);
                MessageBox.Show(errorMsg + " Contact support!", "Validation error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The exception reaches the caller only after the user dismisses the message box.
                throw new Exception(errorMsg);
            }
            _log.Info("WingChecker add-in successfully validated.");
            _log.Warn("Running in DEBUG mode.");
        }
    }
}
