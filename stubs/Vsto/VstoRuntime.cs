// Stand-in for the VSTO runtime (Microsoft.Office.Tools*, Microsoft.VisualStudio.Tools.Applications.Runtime),
// which no registry serves: only what the two ThisAddIn starts and TravelCharge_Outlook.Globals call, and
// the few entry points through which the stand-in host (stubs/OfficeHost) does Office's part. It is
// compiled into the add-in's assembly because it uses the add-in's embedded Office types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using Microsoft.Office.Core;

namespace Microsoft.Office.Tools
{
    public abstract class AddInBase
    {
        private readonly object _hostApplication;

        protected AddInBase(object hostApplication)
        {
            _hostApplication = hostApplication;
            CustomTaskPanes = new CustomTaskPaneCollection();
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public CustomTaskPaneCollection CustomTaskPanes { get; private set; }

        protected T GetHostItem<T>()
        {
            return (T)_hostApplication;
        }

        protected virtual void Initialize()
        {
        }

        protected virtual IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        /// <summary>The host loads the add-in: it is initialized and asked for its ribbon, before Startup.
        /// The ribbon is typed object: another assembly can't name the add-in's embedded interface.</summary>
        public object Load()
        {
            Initialize();
            return CreateRibbonExtensibilityObject();
        }

        public void RaiseStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public void RaiseShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }
    }

    public class CustomTaskPane
    {
        private bool _visible;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public event EventHandler VisibleChanged;

        public UserControl Control { get; private set; }
        public string Title { get; private set; }
        public MsoCTPDockPosition DockPosition { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                if (_visible == value) return;
                _visible = value;
                VisibleChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>What Office hands to a ribbon callback: the control's id. Office's object, kept here for
    /// the stand-in host because the add-in's embedded IRibbonControl can't be named from another assembly.</summary>
    public class HostRibbonControl : IRibbonControl
    {
        public HostRibbonControl(string id) { Id = id; }

        public string Id { get; private set; }
    }

    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> _panes = new List<CustomTaskPane>();

        public CustomTaskPane Add(UserControl control, string title)
        {
            var pane = new CustomTaskPane(control, title);
            _panes.Add(pane);
            return pane;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator() { return _panes.GetEnumerator(); }

        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list)
        {
        }
    }

    public class Factory
    {
        public Microsoft.Office.Tools.Ribbon.RibbonFactory GetRibbonFactory()
        {
            return new Microsoft.Office.Tools.Ribbon.RibbonFactory();
        }
    }

    public abstract class OutlookAddInBase : Microsoft.Office.Tools.AddInBase
    {
        protected OutlookAddInBase(object hostApplication) : base(hostApplication)
        {
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    /// <summary>Marks the class that the host starts.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int number)
        {
        }
    }
}
