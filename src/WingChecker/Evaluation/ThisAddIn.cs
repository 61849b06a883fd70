/*
 * On add-in startup, constructs a LicenceValidator and calls Validate; the shutdown handler does
 * nothing, and a log4net logger is created for this type.
 */
using System.Reflection;
using log4net;
using WingChecker.sources.licence;

namespace WingChecker.Evaluation
{
    public partial class ThisAddIn
    {
        private static readonly ILog _log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            new LicenceValidator().Validate();
        }

        private void ThisAddIn_Shutdown(object sender, System.EventArgs e)
        { }
    }
}
