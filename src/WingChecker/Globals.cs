using Microsoft.Office.Tools.Excel;

namespace WingChecker
{
    /// <summary>
    /// VSTO's generated access to the add-in, its factory and its ribbons.
    /// </summary>
    internal sealed partial class Globals
    {
        internal static Evaluation.ThisAddIn ThisAddIn { get; set; }

        internal static ApplicationFactory Factory { get; set; }

        internal static ThisRibbonCollection Ribbons => new ThisRibbonCollection(Factory.GetRibbonFactory());
    }
}
