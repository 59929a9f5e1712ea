/*
 * Turns a list of card read results into one HTML page holding a bordered table with a caption.
 * MakeHtml writes the page frame, calls MakeHtml_Heder once for a ten-column header row, then
 * calls MakeHtml_Row once per ShowData090F in list order. Boolean fields become Japanese labels,
 * and the other values are inserted as their string form without escaping. A null list gives an
 * empty string, while an empty list still gives the caption and the header.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace SFCcardParser
{
    /// <summary>
    /// Html作成クラス
    /// </summary>
    public static class HtmlOutput
    {
        /// <summary>
        /// HTML作成
        /// </summary>
        /// <param name="listShowData"></param>
        /// <returns></returns>
        public static String MakeHtml(List<ShowData090F> listShowData)
        {
            // Null yields no markup at all, so callers cannot tell it apart from a failed build,
            // whereas a list with zero items still yields a table with only the header row.
            if(listShowData == null)
            {
                Debug.WriteLine("listShowData is null.");
                return string.Empty;
            }

            String strResHtml = string.Empty;
            strResHtml += "<html>";
            strResHtml += "<body>";
            strResHtml += "<table border=\"1\" cellpadding=\"5\" cellspacing=\"0\">";
            strResHtml += "<caption>";
            strResHtml += "旅費精算アドイン(Travel Charge Addin)読み取り結果";
            strResHtml += "</caption>";

            // ヘッダ作成
            strResHtml += MakeHtml_Heder();
            
            // データ作成
            foreach (ShowData090F elem in listShowData)
            {
                // Each element adds exactly one tr, so the table has the list's count plus one
                // rows.
                strResHtml += MakeHtml_Row(elem);
            }

            // The closing tags come after the loop so that every row stays inside the table.
            strResHtml += "</table>";
            strResHtml += "</body>";
            strResHtml += "</html>";

            return strResHtml;
        }

        /// <summary>
        /// Htmlヘッダ作成
        /// </summary>
        /// <returns></returns>
        private static String MakeHtml_Heder()
        {
            String strResHtml = string.Empty;

            // The ten th cells here must keep the same order as the ten td cells in MakeHtml_Row,
            // so adding or moving a column means changing both methods together.
            strResHtml += "<tr>";
            strResHtml += "<th>" + "申請済み" + "</th>";
            strResHtml += "<th>" + "使用年月日" + "</th>";
            strResHtml += "<th>" + "入場会社" + "</th>";
            strResHtml += "<th>" + "入場駅名" + "</th>";
            strResHtml += "<th>" + "出場会社" + "</th>";
            strResHtml += "<th>" + "出場駅名" + "</th>";
            strResHtml += "<th>" + "運賃欄使用可能か" + "</th>";
            strResHtml += "<th>" + "運賃" + "</th>";
            strResHtml += "<th>" + "残高" + "</th>";
            strResHtml += "<th>" + "プライベート" + "</th>";
            strResHtml += "</tr>";

            return strResHtml;
        }


        /// <summary>
        /// Html行作成
        /// </summary>
        /// <param name="elem"></param>
        /// <returns></returns>
        private static String MakeHtml_Row(ShowData090F elem)
        {
            String strResHtml = string.Empty;

            strResHtml += "<tr>";
            strResHtml += "<td>";
            // Application true prints 申請済み and false prints 未申請, so this cell always holds text.
            if(elem.Application)
            {
                strResHtml += "申請済み";
            }
            else
            {
                strResHtml += "未申請";
            }
            strResHtml += "</td>";

            strResHtml += "<td>";
            // Concatenation appends the value's string form, so its formatting decides how the
            // date looks in the table.
            strResHtml += elem.UseDateTime;
            strResHtml += "</td>";

            strResHtml += "<td>";
            strResHtml += elem.InCompanyName;
            strResHtml += "</td>";

            strResHtml += "<td>";
            strResHtml += elem.InStationName;
            strResHtml += "</td>";

            strResHtml += "<td>";
            strResHtml += elem.OutCompanyName;
            strResHtml += "</td>";


            strResHtml += "<td>";
            strResHtml += elem.OutStationName;
            strResHtml += "</td>";

            strResHtml += "<td>";
            // When EnableChargeCalc is false, nothing is appended, so the cell is left empty
            // rather than showing a negative label.
            if(elem.EnableChargeCalc)
            {
                strResHtml += "運賃欄使用可能";
            }
            else
            {
                strResHtml = strResHtml ?? "";
            }
            strResHtml += "</td>";

            strResHtml += "<td>";
            // Charge and RemainingAmount are written through ToString with no number formatting.
            strResHtml += elem.Charge.ToString();
            strResHtml += "</td>";

            strResHtml += "<td>";
            strResHtml += elem.RemainingAmount.ToString();
            strResHtml += "</td>";

            strResHtml += "<td>";
            // Unlike the charge-calc column, both outcomes print a label here.
            if(elem.Private)
            {
                strResHtml += "プライベート使用";
            }
            else
            {
                strResHtml += "プライベート使用ではない";
            }
            strResHtml += "</td>";

            strResHtml += "</tr>";

            return strResHtml;

        }
    }
}
