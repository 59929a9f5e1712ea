using System.Drawing;
using System.Windows.Forms;

using Microsoft.Office.Core;
using Microsoft.Office.Tools;

using TravelCharge;
using TravelCharge_AppSelect;
using TravelCharge_Ribbon;

namespace TravelCharge_Excel
{
    public partial class ThisAddIn
    {
        private ApplicationExcel _appExcel;
        private UserControl_FelicaPanel _felicaPanel;
        private Ribbon_TravelCharge _ribbon;
        private CustomTaskPane _myPane;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            // Only from here on can the shared ApplicationExcel read captions and cells.
            _appExcel.SetHandle(this.Application);

            _myPane = this.CustomTaskPanes.Add(_felicaPanel, "旅費精算");
            _myPane.DockPosition = MsoCTPDockPosition.msoCTPDockPositionBottom;

            // The ribbon has no pane until this call, so a ribbon click that arrives earlier
            // changes nothing.
            _ribbon.SetData(_myPane);
        }

        /// <summary>
        /// リボンはStartupより先に作られるので、パネルもここで作る
        /// </summary>
        protected override IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            _appExcel = new ApplicationExcel();
            // The panel and the ribbon share this one instance, so the handle set at Startup
            // reaches both.
            _felicaPanel = new UserControl_FelicaPanel(_appExcel, "Excel", CreateCardImageList(64), CreateCardImageList(16));
            _ribbon = new Ribbon_TravelCharge(_felicaPanel, _appExcel);
            return _ribbon;
        }

        /// <summary>
        /// カード一覧の画像（ImageIndex 0）は空白の仮画像
        /// </summary>
        private static ImageList CreateCardImageList(int size)
        {
            var imageList = new ImageList { ImageSize = new Size(size, size) };
            imageList.Images.Add(new Bitmap(size, size));
            return imageList;
        }

        #region VSTO で生成されたコード

        private void InternalStartup()
        {
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
        }

        #endregion
    }
}
