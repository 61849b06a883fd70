// Stand-in for the VSTO runtime's add-in base (Microsoft.Office.Tools), Microsoft.Office.Tools.Excel's
// ApplicationFactory and Microsoft.Office.Core's RibbonControlSize: what a host calls to start an add-in,
// shut it down and take its ribbons.
using System;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        public event EventHandler Startup;

        public event EventHandler Shutdown;

        /// <summary>Called by the host once it created the add-in; raises Startup.</summary>
        public virtual void FinishInitialization() => Startup?.Invoke(this, EventArgs.Empty);

        /// <summary>Called by the host when it closes; raises Shutdown.</summary>
        public virtual void OnShutdown() => Shutdown?.Invoke(this, EventArgs.Empty);

        /// <summary>The ribbons that the host shows for the add-in.</summary>
        public virtual RibbonBase[] CreateRibbonObjects() => new RibbonBase[0];
    }
}

namespace Microsoft.Office.Tools.Excel
{
    public class ApplicationFactory
    {
        private readonly RibbonFactory _ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory() => _ribbonFactory;
    }
}

namespace Microsoft.Office.Core
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }
}
