using System.Linq;
using Microsoft.Office.Tools;
using Microsoft.Office.Tools.Ribbon;

namespace OneKeyToolsPlus
{
    public partial class ThisAddIn : AddInBase
    {
        internal Microsoft.Office.Interop.PowerPoint.Application Application;

        protected override void Initialize()
        {
            this.Application = (Microsoft.Office.Interop.PowerPoint.Application)this.HostApplication;
            Globals.ThisAddIn = this;
        }

        protected override RibbonBase[] CreateRibbonObjects()
        {
            return new RibbonBase[] { new Ribbon1() };
        }
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn { get; set; }
        internal static ThisRibbonCollection Ribbons { get; } = new ThisRibbonCollection();
    }

    internal sealed partial class ThisRibbonCollection
    {
        internal Ribbon1 Ribbon1 => Globals.ThisAddIn.RibbonObjects.OfType<Ribbon1>().FirstOrDefault();
    }
}
