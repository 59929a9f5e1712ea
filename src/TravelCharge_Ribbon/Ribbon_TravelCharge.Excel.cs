/*
 * Ribbon callback class that Office reaches through COM. GetCustomUI returns ribbon XML read from
 * the assembly's embedded resources, Ribbon_Load stores the ribbon UI object, and the click
 * handlers act on a user control and an ApplicationBase given to the constructor and on a task
 * pane given through SetData. The card button binds the pane to the first window caption it sees
 * and toggles the pane only from that window.
 */
using System;
using System.Linq;
using Office = Microsoft.Office.Core;
using _Excel = Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.Office.Tools;
using System.Windows.Forms;
using TravelCharge_AppSelect;
using System.Diagnostics;
using System.Reflection;
using System.IO;

namespace TravelCharge_Ribbon
{
    [ComVisible(true)]
    public partial class Ribbon_TravelCharge : Office.IRibbonExtensibility
    {
        /// <summary>
        /// Stored by Ribbon_Load and not read anywhere else in this class.
        /// </summary>
        private Office.IRibbonUI ribbon;
        /// <summary>
        /// Caption of the window the pane is bound to; an empty string means not bound yet.
        /// </summary>
        private string stickedBook = string.Empty;

        private TravelCharge.UserControl_FelicaPanel _myUserControl;
        private TravelCharge_AppSelect.ApplicationBase _appBase;
        
        public Ribbon_TravelCharge(TravelCharge.UserControl_FelicaPanel myUserControl, TravelCharge_AppSelect.ApplicationBase appBase)
        {
            _myUserControl = myUserControl;
            _appBase = appBase;
        }

        /// <summary>
        /// タスクペインクラス
        /// </summary>
        /// <param name="myPane"></param>
        public void SetData(CustomTaskPane myPane)
        {
            // This must run before ReadCard_OnClicked, because a null pane makes that handler
            // throw, and the exception is only logged.
            _myPane = myPane;
        }

        /// <summary>
        /// カードリードボタンを押したら
        /// </summary>
        /// <param name="control"></param>
        public void ReadCard_OnClicked(Office.IRibbonControl control)
        {
            try
            {
                // Binding happens on the first click. If GetCaption returns empty because of an
                // error, the pane stays unbound and the next click tries again.
                if (stickedBook == string.Empty)
                {
                    stickedBook = _appBase.GetCaption();
                }

                // The caption is read again on every click. If the pane is bound to "Book1 -
                // Excel" and the click comes from another window, or the title has changed since
                // binding, the message shows and nothing is toggled.
                if (stickedBook != _appBase.GetCaption())
                {
                    MessageBox.Show("このパネルは別のWindowに割り当てられています。");
                    return;
                }

                // ペインが非表示の場合
                if (_myPane.Visible == false)
                {
                    // Each permitted click flips visibility, so two clicks return the pane to its
                    // earlier state.
                    _myPane.Visible = true;
                }
                else
                {
                    _myPane.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // Every failure here is swallowed, and the user sees nothing.
                Debug.WriteLine(ex.Message);
                return;
            }
        }

        /// <summary>
        /// 個人の設定
        /// </summary>
        /// <param name="control"></param>
        /// <param name="pressed"></param>
        public void Setting_OnClicekd(Office.IRibbonControl control, bool pressed)
        {
            // A null user control makes the setting toggle a logged no-op.
            if (_myUserControl == null)
            {
                Debug.WriteLine("_myUserControl is null.");
                return;
            }

            // Only the control whose Id is "Setting" acts, and its pressed state is passed
            // straight through to show or hide the setting tab pages.
            if (control.Id == "Setting")
            {
                _myUserControl.SetSettingTabPages(pressed);
            }
        }

        /// <summary>
        /// インフォメーションボタンを押したら
        /// </summary>
        /// <param name="control"></param>
        public void ClickInformationButton(Office.IRibbonControl control)
        {
            // Each click creates a new about box instance.
            TravelCharge_AboutBox.AboutBox_TravelCharge ac = new TravelCharge_AboutBox.AboutBox_TravelCharge();
            ac.Show();
        }

        #region /* リボン用 */

        /// <summary>
        /// リボン上にアドインを追加するメソッド
        /// </summary>
        /// <param name="ribbonID"></param>
        /// <returns></returns>
        public string GetCustomUI(string ribbonID)
        {
            // Outlook IDs get markup only for "Microsoft.Outlook.Explorer". Any ID containing
            // "Excel" gets the Excel markup, and every other case returns null, so that ribbon
            // gets no custom UI.
            if (ribbonID.Contains("Outlook"))
            {
                switch (ribbonID)
                {
                    case "Microsoft.Outlook.Explorer":
                        return GetResourceText("TravelCharge.Ribbon_TravelCharge.xml");
                    default:
                        break;
                }
            }
            else if(ribbonID.Contains("Excel"))
            {
                return GetResourceText("TravelCharge_Excel.Ribbon_TravelCharge.xml");
            }
            return null;
        }

        public void Ribbon_Load(Office.IRibbonUI ribbonUI)
        {
            this.ribbon = ribbonUI;
        }

        /// <summary>
        /// 独自タブのxmlを呼び出すメソッド
        /// </summary>
        /// <param name="resourceName"></param>
        /// <returns></returns>
        private static string GetResourceText(string resourceName)
        {
            // The resource name is matched case-insensitively against this assembly's manifest
            // resources. The first match is read in full, and no match gives null, which
            // GetCustomUI returns unchanged.
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();

            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    // The using block disposes the reader, which also closes the resource stream.
                    using (StreamReader sr = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (sr != null)
                        {
                            return sr.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }

        #endregion
    }
}
