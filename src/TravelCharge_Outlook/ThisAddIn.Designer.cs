using System;
using System.Collections.Generic;
using Microsoft.Office.Tools.Outlook;

namespace TravelCharge_Outlook
{
    /// <summary>
    /// What VSTO generates for an Outlook add-in, only as far as the add-in and Globals use it.
    /// </summary>
    [Microsoft.VisualStudio.Tools.Applications.Runtime.StartupObject(0)]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        internal Microsoft.Office.Interop.Outlook.Application Application;

        public ThisAddIn(Factory factory, object application) : base(application)
        {
            Globals.Factory = factory;
        }

        protected override void Initialize()
        {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>();
            Globals.ThisAddIn = this;
            this.InternalStartup();
        }

        /// <summary>
        /// The add-in has no form regions.
        /// </summary>
        internal IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        internal FormRegionCollectionBase GetFormRegions(object windowOrInspector, Type type)
        {
            return (FormRegionCollectionBase)Activator.CreateInstance(type, GetFormRegions());
        }
    }

    internal sealed partial class Globals
    {
        private static ThisAddIn _ThisAddIn;
    }

    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
        {
        }
    }
}
