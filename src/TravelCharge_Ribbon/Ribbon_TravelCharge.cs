/*
 * Supplies the add-in's Office ribbon. GetCustomUI returns ribbon XML read from embedded
 * resources, chosen by ribbon ID. The callbacks show or hide the task pane, switch the panel's
 * settings tabs and open an about box. SetData must be called with the pane before
 * ReadCard_OnClicked. If it is not, that click fails on the null pane and the exception is caught.
 * The first read click binds the pane to the caption returned by the host's GetCaption. Later
 * clicks from a window with a different caption are refused with a message.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using TravelCharge;
using TravelCharge_AppSelect;

using Microsoft.Office.Core;
using Microsoft.Office.Tools;


namespace TravelCharge_Ribbon
{
    [ComVisible(true)]
    public partial class Ribbon_TravelCharge : Microsoft.Office.Core.IRibbonExtensibility
    {
        private IRibbonUI ribbon;
        private UserControl_FelicaPanel _myUserControl;
        private ApplicationBase _appBase;
        private CustomTaskPane _myPane;

        /// <summary>
        /// Caption of the window the pane is bound to; an empty string means it is not bound yet.
        /// If GetCaption returns empty, the value stays empty and every window passes the check.
        /// </summary>
        string stickedBook = string.Empty;

        public Ribbon_TravelCharge(UserControl_FelicaPanel myUserControl, ApplicationBase appBase)
        {
            _myUserControl = myUserControl;
            _appBase = appBase;
        }

        public void SetData(CustomTaskPane myPane)     // ThisAddin.cs
        {
            _myPane = myPane;
        }

        //  旅費精算ボタンが押されたかどうか
        public void ReadCard_OnClicked(IRibbonControl control)
        {
            try
            {
                if (stickedBook == string.Empty)
                {
                    stickedBook = _appBase.GetCaption();
                }

                if (stickedBook != _appBase.GetCaption())
                {
                    System.Windows.Forms.MessageBox.Show("このパネルは別のWindowに割り当てられています。");
                    return;
                }

                // The button shows a hidden pane and hides a shown one.
                if (_myPane.Visible == false)
                {
                    _myPane.Visible = true;
                }
                else
                {
                    _myPane.Visible = false;
                }
            }
            catch (System.Exception ex)
            {
                // The exception is swallowed and its message is kept only in a local variable, so
                // a failure such as a missing pane gives the user no feedback.
                string error = ex.Message;
            }
        }

        public void Setting_OnClicekd(IRibbonControl control, bool pressed)
        {
            if (_myUserControl == null) return;

            // Only the control whose Id is "Setting" acts, and its pressed state is passed
            // straight on as the on/off switch for the settings tabs.
            if (control.Id == "Setting")
            {
                _myUserControl.SetSettingTabPages(pressed);
            }
        }

        //  インフォメーションボタンが押されたかどうか
        public void ClickInformationButton(IRibbonControl control)
        {
            // A new about box is created on each click and shown modelessly, so repeated clicks
            // can open several at once.
            TravelCharge_AboutBox.AboutBox_TravelCharge aboutBox = new TravelCharge_AboutBox.AboutBox_TravelCharge();
            aboutBox.Show();
        }


        #region IRibbonExtensibility
        ////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        ///  IRibbonExtensibility 
        /// </summary>
        /// <param name="ribbonID"></param>
        /// <returns></returns>
        public string GetCustomUI(string ribbonID)
        {
            if ( ribbonID.Contains("Outlook") == true)
            {
                // Outlook ribbon IDs other than the Explorer fall through to the null return,
                // which gives those windows no custom ribbon.
                if (ribbonID == "Microsoft.Outlook.Explorer") return GetResourceText("TravelCharge.Ribbon_TravelCharge.xml");
            }
            else if (ribbonID.Contains("Excel") == true)
            {
              // Any ribbon ID containing "Excel" gets the Excel resource, whatever the window
              // type.
              return GetResourceText("TravelCharge_Excel.Ribbon_TravelCharge.xml");
            }

            return null;
        }
        //////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// Ribbon Load
        /// </summary>
        /// <param name="ribbonUI"></param>
        public void Ribbon_Load(IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }
        #endregion

        #region Helpers
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                // Resource names are compared ignoring case. The first match is read in full, and
                // if nothing matches the method returns null, which GetCustomUI passes on to
                // Office.
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
        #endregion

    }




}
