namespace TravelCharge_Excel
{
    /// <summary>
    /// What VSTO generates for an Excel add-in, only as far as the add-in uses it.
    /// </summary>
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        internal Microsoft.Office.Interop.Excel.Application Application;

        public ThisAddIn(object application) : base(application)
        {
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Excel.Application>();
            this.InternalStartup();
        }
    }
}
