using System.Collections.Generic;

namespace SFCcardParser
{
    /// <summary>
    /// Builds the HTML mail body listing card trips; each ShowData090F becomes one table row under
    /// a fixed header.
    /// </summary>
    public static  class HtmlOutput
    {
        public static string MakeHtml(List<ShowData090F> listShowData)
        {
            // A null list yields an empty body rather than an empty table.
            if (listShowData == null) return string.Empty;
            string back = string.Empty;
            back += "<html>";
            back += "<body>";
            back += "<table border=\"1\" cellpadding=\"5\" cellspacing=\"0\">";

            back += "<caption>";
            back += "旅費精算アドイン(Travel Charge Addin)読み取り結果";
            back += "</caption>";

            // ヘッダ作成
            back += MakeHtml_Heder();

            // 行   foreach
            foreach (ShowData090F item in listShowData)
            {
                // Field values are appended as-is without HTML escaping, so station or company
                // names containing markup characters end up in the markup.
                back += MakeHtml_Row(item);
            }


            back += "</table>";
            back += "</body>";
            back += "</html>";

            return back;
        }

        /// <summary>
        /// Column order here must match the cell order written in MakeHtml_Row, or values land
        /// under the wrong heading.
        /// </summary>
        private static string MakeHtml_Heder()
        {
            string back = string.Empty;
            back += "<tr>" +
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

            return back;
        }

        private static string MakeHtml_Row(ShowData090F elem)
        {
            string back = string.Empty;
            back += "<tr>";

            // 使用年月日　入場・出場会社名　入場・出場駅略称　運賃欄使用可否　運賃　残額　プライベート
            back += "<td>";
            // Claimed status and the private flag are written as text in both states, so every row
            // fills all ten cells.
            if (elem.Application) back += "申請済み";
            else back += "未申請";
            back += "</td>";

            back += "<td>";
            back += elem.UseDateTime;
            back += "</td>";

            back += "<td>";
            back += elem.InCompanyName;
            back += "</td>";

            back += "<td>";
            back += elem.InStationName;
            back += "</td>";

            back += "<td>";
            back += elem.OutCompanyName;
            back += "</td>";

            back += "<td>";
            back += elem.OutStationName;
            back += "</td>";

            back += "<td>";
            // When EnableChargeCalc is false the cell is left empty, which still keeps the column
            // count aligned.
            if (elem.EnableChargeCalc) back += "運賃欄使用可能";
            else back += "";
            back += "</td>";

            back += "<td>";
            back += elem.Charge.ToString();
            back += "</td>";

            back += "<td>";
            back += elem.RemainingAmount.ToString();
            back += "</td>";

            back += "<td>";
            if (elem.Private) back += "プライベート使用";
            else back += "プライベート使用ではない";
            back += "</td>";
            back += "</tr>";
            return back;
        }
    }
}
