/*
 * Excel implementation of ApplicationBase, whose _appHandle must already hold an Excel
 * Application, set through SetHandle, before Excel_OutputToSelcetedCell or GetCaption is called.
 * The output method finds the top-left corner of all selected areas, writes a ten-column header
 * there, and writes one row per ShowData090F beneath it. It then reselects the header's first
 * cell. GetCaption reads the Excel window title and returns an empty string on any failure. The
 * two Outlook methods do nothing in this class.
 */
using Microsoft.Office.Interop.Excel;
using SFCcardParser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using _Excel = Microsoft.Office.Interop.Excel;

namespace TravelCharge_AppSelect
{
    public class ApplicationExcel : ApplicationBase
    {
        /// <summary>
        /// Holds no state of its own; SetHandle must be called afterwards.
        /// </summary>
        public ApplicationExcel()
        {
        }

        /// <summary>
        /// 出力結果を予定表に登録するメソッド
        /// </summary>
        /// <param name="textInOutStation"></param>
        /// <param name="textBody"></param>
        /// <param name="textIndex"></param>
        public override void Outlook_OutputToSchdule(DateTime useDate, String textInOutStation, String textBody, String textIndex)
        {
            // 存在しません
        }


        /// <summary>
        /// 出力結果メール作成
        /// </summary>
        /// <param name="htmlRes"></param>
        public override void Outlook_MakeMailItem(String htmlRes)
        {
            // 存在しません
        }

        /// <summary>
        /// 出力結果（選択セルへ出力）
        /// </summary>
        /// <param name="listShowdata"></param>
        public override void Excel_OutputToSelcetedCell(List<ShowData090F> listShowdata)
        {
            // The cast fails if the handle is not an Excel Application, and a null handle fails on
            // the ActiveSheet access that follows.
            _Excel.Application objApplication = (_Excel.Application)_appHandle;
            Worksheet activesheet = objApplication.ActiveSheet;
            // Selection is late-bound, so it must be a cell range for Areas to exist; a multi-area
            // selection yields one Range per area.
            Areas eachSelectRange = objApplication.Selection.Areas;
            List<Range> listRange = new List<Range>();

            foreach (Range range in eachSelectRange)
            {
                // The areas are copied into a list so the minimum search below runs over plain
                // Range objects.
                listRange.Add(range);
            }

            // Start cell is the top-left of all selected areas.
            int indexStartColumn = int.MaxValue;
            // Column and Row give each area's first cell, and the two minimums are taken
            // separately, so areas B5:C6 and D3 give column 2 and row 3, which is start cell B3
            // even though B3 is not selected.
            int indexStartRow = int.MaxValue;
            foreach (Range elem in listRange)
            {
                if (elem.Column < indexStartColumn)
                {
                    indexStartColumn = elem.Column;
                }

                if (elem.Row < indexStartRow)
                {
                    indexStartRow = elem.Row;
                }
            }

            // ヘッダ部分を出力
            activesheet.Cells[indexStartRow, indexStartColumn] = "申請済";
            // The header is written before the null and empty checks, so it appears even when
            // there are no records, and the offsets 0 to 9 must match the data columns below.
            activesheet.Cells[indexStartRow, indexStartColumn + 1] = "使用年月日";
            activesheet.Cells[indexStartRow, indexStartColumn + 2] = "入場会社";
            activesheet.Cells[indexStartRow, indexStartColumn + 3] = "入場駅";
            activesheet.Cells[indexStartRow, indexStartColumn + 4] = "出場会社";
            activesheet.Cells[indexStartRow, indexStartColumn + 5] = "出場駅";
            activesheet.Cells[indexStartRow, indexStartColumn + 6] = "運賃欄が使用可能か";
            activesheet.Cells[indexStartRow, indexStartColumn + 7] = "運賃";
            activesheet.Cells[indexStartRow, indexStartColumn + 8] = "残額";
            activesheet.Cells[indexStartRow, indexStartColumn + 9] = "プライベート";

            // On null or empty input the method returns after the header, so the final cell
            // selection is skipped.
            if (listShowdata == null)
            {
                Debug.WriteLine("listShowdata is null.");
                return;
            }
            if(listShowdata.Count == 0)
            {
                Debug.WriteLine("listShowdata.Count is 0.");
                return;
            }

            // データ部分を出力
            for (int i = 0; i < listShowdata.Count; i++)
            {
                // Record i goes to row indexStartRow + i + 1; with start row 3, the first record
                // lands in row 4. Existing cell contents are overwritten, and booleans are stored
                // as raw values, not as the text labels that the HTML output uses.
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn] = listShowdata[i].Application;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 1] = listShowdata[i].UseDateTime;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 2] = listShowdata[i].InCompanyName;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 3] = listShowdata[i].InStationName;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 4] = listShowdata[i].OutCompanyName;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 5] = listShowdata[i].OutStationName;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 6] = listShowdata[i].EnableChargeCalc;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 7] = listShowdata[i].Charge;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 8] = listShowdata[i].RemainingAmount;
                activesheet.Cells[indexStartRow + i + 1, indexStartColumn + 9] = listShowdata[i].Private;

                
            }

            // セル選択
            activesheet.Cells[indexStartRow, indexStartColumn].Select();
            

        }

        /// <summary>
        /// アクティブシートのタイトルを返す
        /// </summary>
        /// <returns></returns>
        public override String GetCaption()
        {
            // This method needs the same Excel Application handle as the output method.
            _Excel.Application objApp = (_Excel.Application)_appHandle;
            String strRes = string.Empty;

            try
            {
                // Any exception, including one from a wrong or null handle, is logged and turned
                // into an empty string.
                strRes = objApp.Caption;
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                return string.Empty;
            }
            
            return strRes;
        }
    }
}
