/*
 * Builds an HTML page holding one bordered table from a list of ShowData090F records. MakeHtml
 * writes the page and caption, then a header row from MakeHtml_Heder, then one row per record from
 * MakeHtml_Row in list order. The result is built by plain string concatenation, and record values
 * are inserted as they are.
 */
using System.Collections.Generic;

namespace SFCcardParser
{
    public static  class HtmlOutput
    {
        public static string MakeHtml(List<ShowData090F> listShowData)
        {
            // A null list gives an empty string rather than an empty table. An empty list still
            // yields the caption and header row.
            if (listShowData == null) return string.Empty;
            string strResHtml = string.Empty;
            strResHtml += "<html>";
            strResHtml += "<body>";
            strResHtml += "<table border=\"1\" cellpadding=\"5\" cellspacing=\"0\">";

            strResHtml += "<caption>";
            strResHtml += "旅費精算アドイン(Travel Charge Addin)読み取り結果";
            strResHtml += "</caption>";

            // ヘッダ作成
            strResHtml += MakeHtml_Heder();

            // 行   foreach
            foreach (ShowData090F item in listShowData)
            {
                strResHtml += MakeHtml_Row(item);
            }


            strResHtml += "</table>";
            strResHtml += "</body>";
            strResHtml += "</html>";

            return strResHtml;
        }

        /// <summary>
        /// The ten header cells must stay in the same order and count as the cells MakeHtml_Row
        /// writes, or the columns shift under the wrong headings.
        /// </summary>
        private static string MakeHtml_Heder()
        {
            string strResHtml = string.Empty;
            strResHtml += "<tr>" +
                "<th>" + "申請済み" + "</th>" +
                "<th>" + "使用年月日" + "</th>" +
                "<th>" + "入場会社" + "</th>" +
                "<th>" + "入場駅名" + "</th>" +
                "<th>" + "出場会社" + "</th>" +
                "<th>" + "出場駅名" + "</th>" +
                "<th>" + "運賃欄使用可能か" + "</th>" +
                "<th>" + "運賃" + "</th>" +
                "<th>" + "残高" + "</th>" +
                "<th>" + "プライベート" + "</th>" +
        "</tr>";

            return strResHtml;
        }

        private static string MakeHtml_Row(ShowData090F elem)
        {
            string strResHtml = string.Empty;
            strResHtml += "<tr>";

            // 使用年月日　入場・出場会社名　入場・出場駅略称　運賃欄使用可否　運賃　残額　プライベート
            strResHtml += "<td>";
            // Each boolean flag is turned into a fixed Japanese label, so the cell never shows
            // True or False.
            if (elem.Application) strResHtml += "申請済み";
            else strResHtml += "未申請";
            strResHtml += "</td>";

            strResHtml += "<td>";
            // UseDateTime is appended through its string conversion, so the date format is
            // whatever that type produces by default.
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
            // Unlike the other two flags, a false EnableChargeCalc leaves the cell empty instead
            // of writing a negative label.
            if (elem.EnableChargeCalc) strResHtml += "運賃欄使用可能";
            else strResHtml += "";
            strResHtml += "</td>";

            strResHtml += "<td>";
            // Charge and RemainingAmount use plain ToString(), so there is no currency symbol or
            // digit grouping.
            strResHtml += elem.Charge.ToString();
            strResHtml += "</td>";

            strResHtml += "<td>";
            strResHtml += elem.RemainingAmount.ToString();
            strResHtml += "</td>";

            strResHtml += "<td>";
            if (elem.Private) strResHtml += "プライベート使用";
            else strResHtml += "プライベート使用ではない";
            strResHtml += "</td>";
            strResHtml += "</tr>";
            return strResHtml;
        }
    }
}
