using System;
using System.Collections.Generic;
using _Excel = Microsoft.Office.Interop.Excel;
using System.Windows.Forms;




using SFCcardParser;

namespace TravelCharge_AppSelect
{
    /// <summary>
    /// Base for host-specific output; the host object is held untyped in _appHandle and each
    /// subclass casts it to its own application type.
    /// </summary>
    public abstract class ApplicationBase
    {
        public Object _appHandle;

        /// <summary>
        /// 読み込み結果をスケジュールに出力するメソッド
        /// </summary>
        /// <param name="textInOutStation"></param>
        /// <param name="textBody"></param>
        /// <param name="textIndex"></param>
        public abstract void Outlook_OutputToSchdule(DateTime useDate, String textInOutStation, String textBody, String textIndex);

        /// <summary>
        /// Html形式メールを作成する
        /// </summary>
        /// <param name="htmlRes"></param>
        public abstract void Outlook_MakeMailItem(String htmlRes);

        /// <summary>
        /// Excel上に読み込み結果を出力するメソッド
        /// </summary>
        /// <param name="listShowdata"></param>
        public abstract void Excel_OutputToSelcetedCell(List<ShowData090F> listShowdata);

        /// <summary>
        /// Excel上のタイトル文を返すメソッド
        /// </summary>
        /// <returns></returns>
        public abstract string GetCaption();

        /// <summary>
        /// ハンドルセット
        /// </summary>
        /// <param name="appHandle"></param>
        public void SetHandle(Object appHandle)
        {
            // Must be called before any abstract member that uses the handle, since subclasses
            // cast _appHandle without a null check.
            _appHandle = appHandle;
        }
    }
}
