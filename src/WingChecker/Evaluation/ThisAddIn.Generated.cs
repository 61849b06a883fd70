using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Excel;
using Microsoft.Office.Tools.Ribbon;

namespace WingChecker.Evaluation
{
    /// <summary>
    /// The half of ThisAddIn that VSTO generates: the host creates the add-in with its application,
    /// starts it and takes its ribbons.
    /// </summary>
    public partial class ThisAddIn : AddInBase
    {
        internal Microsoft.Office.Interop.Excel.Application Application;

        public ThisAddIn(ApplicationFactory factory, Microsoft.Office.Interop.Excel.Application application)
        {
            Globals.Factory = factory;
            Application = application;
            Globals.ThisAddIn = this;
        }

        public override void FinishInitialization()
        {
            InternalStartup();
            base.FinishInitialization();
        }

        public override RibbonBase[] CreateRibbonObjects()
        {
            return new RibbonBase[] { Globals.Ribbons.WingCheckerRibbon };
        }
    }
}
