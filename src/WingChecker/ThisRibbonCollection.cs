using System.CodeDom.Compiler;
using System.Diagnostics;
using Microsoft.Office.Tools.Ribbon;

namespace WingChecker {
    [GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "17.0.0.0")]
    [DebuggerNonUserCode]
    internal sealed class ThisRibbonCollection : RibbonCollectionBase {
        internal ThisRibbonCollection(RibbonFactory factory) : base(factory) {
        }

        internal WingCheckerRibbon WingCheckerRibbon
        {
            get { return GetRibbon<WingCheckerRibbon>(); }
        }
    }
}
