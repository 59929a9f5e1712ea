// Stand-in Office host: does Office's part for the add-in and no more. It creates the stand-in host
// application, the host's ThisAddIn, asks it for its ribbon, builds a row of buttons from the ribbon XML
// that call the named callbacks, raises Startup, and docks the task pane in the window while it is
// visible. Closing the window raises Shutdown and disposes the task pane's control.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Microsoft.Office.Tools;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OfficeHost
{
    public class HostWindow : Form
    {
        private readonly FlowLayoutPanel _ribbonBar = new FlowLayoutPanel { Name = "ribbonBar", Dock = DockStyle.Top, Height = 40 };

        public HostWindow(string hostName)
        {
            Text = hostName + " (stand-in host)";
            ClientSize = new Size(1560, 560);
            Controls.Add(_ribbonBar);

            string ribbonId;
            if (hostName == "Outlook")
            {
                OutlookApplication = new Outlook.Application();
                AddIn = new TravelCharge_Outlook.ThisAddIn(new Microsoft.Office.Tools.Outlook.Factory(), OutlookApplication);
                ribbonId = "Microsoft.Outlook.Explorer";
            }
            else if (hostName == "Excel")
            {
                ExcelApplication = new Excel.Application();
                ExcelApplication.ActiveSheet.Cells[2, 2].Select();
                AddIn = new TravelCharge_Excel.ThisAddIn(ExcelApplication);
                ribbonId = "Microsoft.Excel.Workbook";
            }
            else
            {
                throw new ArgumentException("The host is Outlook or Excel: " + hostName);
            }

            Ribbon = AddIn.Load();
            // This is called once with one ID. Outlook would also ask for each inspector ribbon ID
            // as those windows open.
            RibbonXml = ((dynamic)Ribbon).GetCustomUI(ribbonId);
            BuildRibbon(XDocument.Parse(RibbonXml).Root);

            AddIn.RaiseStartup();
            foreach (CustomTaskPane pane in AddIn.CustomTaskPanes)
            {
                pane.VisibleChanged += (sender, e) => DockPane(pane);
            }
        }

        public Outlook.Application OutlookApplication { get; private set; }
        public Excel.Application ExcelApplication { get; private set; }
        public AddInBase AddIn { get; private set; }
        public object Ribbon { get; private set; }
        public string RibbonXml { get; private set; }

        private void BuildRibbon(XElement customUI)
        {
            CallBack((string)customUI.Attribute("onLoad"), new HostRibbonUI());

            foreach (XElement element in customUI.Descendants())
            {
                string id = (string)element.Attribute("id");
                string onAction = (string)element.Attribute("onAction");
                var control = new HostRibbonControl(id);
                // Only button and toggleButton become controls; Office would also render tabs,
                // groups and other control types.
                if (element.Name.LocalName == "button")
                {
                    var button = new Button { Name = id, Text = (string)element.Attribute("label"), AutoSize = true };
                    button.Click += (sender, e) => CallBack(onAction, control);
                    _ribbonBar.Controls.Add(button);
                }
                else if (element.Name.LocalName == "toggleButton")
                {
                    var toggle = new CheckBox { Name = id, Text = (string)element.Attribute("label"), Appearance = Appearance.Button, AutoSize = true };
                    toggle.CheckedChanged += (sender, e) => CallBack(onAction, control, toggle.Checked);
                    _ribbonBar.Controls.Add(toggle);
                }
            }
        }

        private void CallBack(string name, params object[] arguments)
        {
            Ribbon.GetType().GetMethod(name).Invoke(Ribbon, arguments);
        }

        private void DockPane(CustomTaskPane pane)
        {
            if (!pane.Visible)
            {
                Controls.Remove(pane.Control);
                return;
            }
            // The add-in's embedded MsoCTPDockPosition can't be named from here, so it is read by name.
            switch ((string)((dynamic)pane).DockPosition.ToString())
            {
                case "msoCTPDockPositionLeft": pane.Control.Dock = DockStyle.Left; break;
                case "msoCTPDockPositionTop": pane.Control.Dock = DockStyle.Top; break;
                case "msoCTPDockPositionRight": pane.Control.Dock = DockStyle.Right; break;
                case "msoCTPDockPositionBottom": pane.Control.Dock = DockStyle.Bottom; break;
                default: pane.Control.Dock = DockStyle.Fill; break;
            }
            Controls.Add(pane.Control);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            AddIn.RaiseShutdown();
            foreach (CustomTaskPane pane in AddIn.CustomTaskPanes)
            {
                pane.Control.Dispose();
            }
            if (ExcelApplication != null)
            {
                foreach (var cell in ExcelApplication.ActiveSheet.Values.OrderBy(c => c.Key.Item1).ThenBy(c => c.Key.Item2))
                {
                    Console.WriteLine("[Excel] R" + cell.Key.Item1 + "C" + cell.Key.Item2 + ": " + cell.Value);
                }
            }
            base.OnFormClosed(e);
        }

        private class HostRibbonUI : IRibbonUI
        {
        }
    }
}
