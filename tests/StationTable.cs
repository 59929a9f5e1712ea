/*
 * Writes a small XLSX station table with the same layout as the real source sheet, for the station
 * save and load tests.
 */
using System.IO;
using NPOI.XSSF.UserModel;

namespace TravelCharge.Tests
{
    /// <summary>A station table in the layout of StationCode.xlsx: two header rows, then one station a row.</summary>
    internal static class StationTable
    {
        /// <summary>
        /// Each row holds area, line and station-order codes, then company, line and station names
        /// and an empty note; the row order sets the per-area indices the searches return.
        /// </summary>
        public static readonly string[][] Rows =
        {
            new[] { "0", "01", "02", "東日本旅客鉄道(JR東日本）", "山手線", "東京", "" },
            new[] { "1", "01", "02", "名古屋鉄道（名鉄）", "名古屋本線", "名鉄名古屋", "" },
            new[] { "0", "03", "04", "東京地下鉄（東京メトロ）", "銀座線", "銀座", "" },
        };

        /// <summary>
        /// Writes the workbook into the given folder and returns its full path for SaveXmlsAsync.
        /// </summary>
        public static string Write(string folder)
        {
            string path = Path.Combine(folder, "StationCode.xlsx");
            var workbook = new XSSFWorkbook();
            var sheet = workbook.CreateSheet("StationCode");
            sheet.CreateRow(0).CreateCell(0).SetCellValue("駅コード");
            var header = sheet.CreateRow(1);
            string[] names = { "地区コード", "線区コード", "駅順コード", "会社名", "線区名", "駅名", "備考" };
            for (int i = 0; i < names.Length; i++) header.CreateCell(i).SetCellValue(names[i]);
            for (int r = 0; r < Rows.Length; r++)
            {
                // Station rows start at index 2, below the title row and the header row.
                var row = sheet.CreateRow(r + 2);
                for (int c = 0; c < Rows[r].Length; c++) row.CreateCell(c).SetCellValue(Rows[r][c]);
            }
            // The using block disposes the file stream once the workbook is written, so the file
            // is closed before it is read.
            using (var stream = File.Create(path)) workbook.Write(stream);
            return path;
        }
    }
}
