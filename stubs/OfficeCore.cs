// Stand-in for office.dll's IRibbonUI, which Ribbon_Load receives from the host. The add-in's other
// Office types (IRibbonControl, IRibbonExtensibility, MsoCTPDockPosition) are its own embedded copies.
namespace Microsoft.Office.Core
{
    public interface IRibbonUI
    {
    }
}
