/*
 * Unit tests that pin the card-history rules: decoding of 16-byte history, gate and card-type
 * blocks, charge calculation and merging over record lists, station-table save, load and search,
 * and the tab, Excel, HTML and ribbon output pieces. Records are built from Block helper strings
 * and parsed through HistoryInOutStation. Station tests share one table that StationTable.Write
 * puts in a throwaway temp folder; LoadedTable saves it to per-area XML files and loads it back,
 * and HistoryListTests reuses it for name lookup.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SFCcardParser;
using TravelCharge_AppSelect;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;

namespace TravelCharge.Tests
{
    /// <summary>The rules that the jobs rest on.</summary>
    public class RecordTests
    {
        /// <summary>
        /// Turns a Block-built dash string into bytes and decodes it; every test here passes true
        /// as the second argument.
        /// </summary>
        private static HistoryInOutStation Station(string block)
        {
            return new HistoryInOutStation(Block.Bytes(block), true);
        }

        [Fact]
        public void HistoryInOutStation_GateRide_DecodesEveryField()
        {
            // The line and station values passed in must come back unchanged, both as bytes and as
            // "0x"-prefixed two-digit upper-case hex, so 0x0A reads back as "0x0A".
            var ride = Station(Block.Ride(new DateTime(2021, 1, 28), 0x25, 0x0A, 0xE3, 0x31, 10000, 0x01A2B3, 0x60));

            Assert.Equal(0x16, ride.DeviceCode);
            Assert.True(ride.IsAutomaticGate_Usage);
            Assert.Equal(new DateTime(2021, 1, 28), ride.UseDate);
            Assert.Equal(new object[] { (byte)0x25, (byte)0x0A, (byte)0xE3, (byte)0x31 },
                new object[] { ride.StationCodeIn_Line, ride.StationCodeIn_Station, ride.StationCodeOut_Line, ride.StationCodeOut_Station });
            Assert.Equal(new[] { "0x25", "0x0A", "0xE3", "0x31" },
                new[] { ride.StationCodeIn_Line_Hex, ride.StationCodeIn_Station_Hex, ride.StationCodeOut_Line_Hex, ride.StationCodeOut_Station_Hex });
            Assert.Equal(10000, ride.RemainingAmount);
            Assert.Equal(0x01A2B3, ride.HistoryIndex);
            Assert.Equal(new object[] { (byte)1, (byte)2, "0x01", "0x02" },
                new object[] { ride.AreaCodeIn_Raw, ride.AreaCodeOut_Raw, ride.AreaCodeInByte_Hex, ride.AreaCodeOutByte_Hex });
            // A ride filled with real values must not count as initial data; only the blank block
            // below does.
            Assert.False(ride.IsInitialData());
        }

        [Fact]
        public void HistoryInOutStation_Purchase_IsNoGateRide()
        {
            // A purchase block decodes with the merchandising device code, so it is not treated as
            // a gate ride even though its balance still decodes.
            var purchase = Station(Block.Purchase(new DateTime(2026, 12, 1), 500, 7));
            Assert.Equal(SFCardUtil.Device_MerchandisingAndTaxi1, purchase.DeviceCode);
            Assert.False(purchase.IsAutomaticGate_Usage);
            Assert.Equal(500, purchase.RemainingAmount);
        }

        [Fact]
        public void HistoryInOutStation_BlankBlockIsInitialData_ShortBlockIsInitError()
        {
            // Sixteen zero bytes are a valid but empty record: IniError stays false, yet
            // ErrorMessage is still filled in.
            var blank = new HistoryInOutStation(new byte[16], true);
            Assert.True(blank.IsInitialData());
            Assert.False(blank.IniError);
            Assert.NotEmpty(blank.ErrorMessage);

            // Fewer than sixteen bytes or a null array is reported through IniError rather than by
            // throwing.
            Assert.True(new HistoryInOutStation(new byte[15], true).IniError);
            Assert.True(new HistoryInOutStation(null, true).IniError);
        }

        [Fact]
        public void CardHistoryElem_KeepsRawBytesAndFlagsThatParsingReadsBack()
        {
            string block = Block.Ride(new DateTime(2026, 12, 3), 1, 2, 3, 4, 800, 0x12);
            var ride = Station(block);
            // Flags set on AdditionalUserData must travel into the saved element; Application was
            // never set, so it stays false.
            ride.AdditionalUserData.Private = true;

            CardHistoryElem saved = ride.GetCardHistoryElem();
            Assert.Equal(0x12, saved.HistoryIndex);
            Assert.True(saved.Private);
            Assert.False(saved.Application);
            // The dash-separated raw string written for saving must parse back to exactly the
            // original sixteen bytes.
            Assert.Equal(Block.Bytes(block), SFCardUtil.GetBytes_ByParsing(saved.RawDataForSave_DashType));
        }

        [Fact]
        public void GetBytesByParsing_NeedsSixteenParts_IsValidUidNeedsEightHexPairs()
        {
            Assert.Null(SFCardUtil.GetBytes_ByParsing("01-02-03"));
            // A part that is not a hex pair becomes zero instead of failing the whole parse, so
            // sixteen "ZZ" parts give sixteen zero bytes, while a wrong part count (three here)
            // gives null.
            Assert.Equal(new byte[16], SFCardUtil.GetBytes_ByParsing(string.Join("-", Enumerable.Repeat("ZZ", 16))));

            Assert.True(SFCardUtil.IsValidUID(Block.Idm));
            // A UID needs eight pairs, and each one must be valid hex: seven pairs fail, and so
            // does a pair containing "G".
            Assert.False(SFCardUtil.IsValidUID("01-2E-3A-4B-5C-6D-7E"));
            Assert.False(SFCardUtil.IsValidUID("01-2E-3A-4B-5C-6D-7E-8G"));
        }

        [Fact]
        public void HistoryInOutGate_DecodesGateRecord()
        {
            var gate = new HistoryInOutGate(new byte[] { 0xA2, 0x00, 0x25, 0x0A, 0x12, 0x34, 0x2A, 0x3C, 0x08, 0x45, 0x10, 0x27, 0x00, 0x00, 0x01, 0x02 }, true);

            // The assertions below pin each field decoded from this fixed gate record.
            Assert.Equal(new[] { "0x01", "0x02", "0x02" }, new[] { gate.InOut, gate.InOutCard, gate.InOutType });
            Assert.Equal(0x250A, gate.StationCodeUnit);
            Assert.Equal(0x1234, gate.GateDeviceCode);
            Assert.Equal(new DateTime(2021, 1, 28), gate.UseDate);
            Assert.Equal(new TimeSpan(8, 45, 0), gate.PayTime);
            Assert.Equal(10000, gate.RemainingAmount);
            Assert.Equal(0x102u, gate.StationOrTarin);
        }

        [Fact]
        public void CardType_DecodesTypeAreaAndBalance()
        {
            var card = new CardType(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0x23, 0, 0, 0xE8, 0x03, 0, 0, 0 });
            Assert.True(card.Parse());
            Assert.Equal("0x02", card.CardTypePureData_Hex);
            Assert.Equal(SFCardUtil.GetCardTypeName_008B(2), card.CardTypePureData);
            Assert.Equal("その他地域私鉄/バス", card.LastPaymentArea);
            Assert.Equal(1000, card.RemainingAmount);
        }
    }

    public class HistoryListTests
    {
        private static HistoryInOutStation Ride(int serial, int balance, byte inStation = 2, byte outStation = 4)
        {
            // The serial doubles as the day in December 2026, so it must stay within 1 to 31 to
            // form a valid date.
            return new HistoryInOutStation(Block.Bytes(Block.Ride(new DateTime(2026, 12, serial), 0x01, inStation, 0x03, outStation, balance, serial)), true);
        }

        [Fact]
        public void CalcEachCharge_SortsNewestFirstAndChargesOnlyAcrossCloseSerials()
        {
            // Serials 1, 5 and 4 with balances 2000, 1000 and 1200 sort to 5, 4, 1. Record 5 gets
            // 1200 − 1000 = 200 because serial 4 directly precedes it. Record 4 gets 0 because the
            // gap down to serial 1 disables the calculation. Record 1 has nothing older to compare
            // with.
            var list = new List<HistoryInOutStation> { Ride(1, 2000), Ride(5, 1000), Ride(4, 1200) };
            Assert.True(SFCardUtil.CalcEachCharge(list));

            Assert.Equal(new[] { 5, 4, 1 }, list.Select(h => h.HistoryIndex));
            Assert.Equal(new[] { 200, 0, 0 }, list.Select(h => h.AdditionalUserData.Charge));
            Assert.Equal(new[] { true, false, false }, list.Select(h => h.AdditionalUserData.EnableChargeCalc));
            Assert.Equal(new[] { "2026/12/05", "2026/12/04", "2026/12/01" }, list.Select(h => h.AdditionalUserData.UseDateTime));
            // An empty list yields false instead of an empty result.
            Assert.False(SFCardUtil.CalcEachCharge(new List<HistoryInOutStation>()));
        }

        [Fact]
        public void MergeListsWithoutOverlapping_AddsOnlyNewSerialsAndReportsOverlap()
        {
            var card = new List<HistoryInOutStation> { Ride(3, 800), Ride(2, 1000) };
            // Serial 2 is already on the card, so only serial 1 is appended. The order stays
            // newest first, and Item2 reports that an overlap was found.
            var merged = SFCardUtil.MergeListsWithoutOverlapping(card, new List<HistoryInOutStation> { Ride(2, 1000), Ride(1, 1200) });
            Assert.Equal(Tuple.Create(true, true), merged);
            Assert.Equal(new[] { 3, 2, 1 }, card.Select(h => h.HistoryIndex));

            // A list sharing no serial with the card reports no overlap in Item2.
            Assert.False(SFCardUtil.MergeListsWithoutOverlapping(card, new List<HistoryInOutStation> { Ride(9, 10) }).Item2);
        }

        [Fact]
        public void SetShowData090F_WithoutTableShowsCodes()
        {
            var ride = Ride(3, 800);
            var purchase = new HistoryInOutStation(Block.Bytes(Block.Purchase(new DateTime(2026, 12, 4), 500, 4)), true);
            SFStationUtil.SetShowData090F(null, new List<HistoryInOutStation> { ride, purchase }, false);

            var row = ride.AdditionalUserData;
            // With no station table, names fall back to hex codes of the line and station bytes.
            Assert.Equal(new[] { "0x00", "0x02", "0x00", "0x04" }, new[] { row.InCompanyName, row.InStationName, row.OutCompanyName, row.OutStationName });
            // A purchase has no exit station, so its exit name is left empty.
            Assert.Equal("", purchase.AdditionalUserData.OutStationName);
        }

        [Fact]
        public void SetShowData090F_WithTableShowsNamesShortWhenChosenAndLeavesUnknownStations()
        {
            StationsData table = StationUtilTests.LoadedTable();
            var known = Ride(3, 800);
            var unknown = Ride(2, 1000, outStation: 0x77);
            // The final true selects the short company names seen in the assertion below.
            SFStationUtil.SetShowData090F(table, new List<HistoryInOutStation> { known, unknown }, true);

            Assert.Equal(new[] { "JR東日本", "東京", "東京メトロ", "銀座" },
                new[] { known.AdditionalUserData.InCompanyName, known.AdditionalUserData.InStationName, known.AdditionalUserData.OutCompanyName, known.AdditionalUserData.OutStationName });
            // The ride whose exit station 0x77 is absent from the table is left with an empty
            // entry station name as well.
            Assert.Equal("", unknown.AdditionalUserData.InStationName);
        }

        [Fact]
        public void CardHistory_KeepsAtMostTheLimitAndClampsTheLimit()
        {
            // For i from 1 to 25, the modulo and +1 give serials 2 to 26, which keeps every day
            // within 1 to 28, and balances of 100 to 2500.
            var list = Enumerable.Range(1, 25).Select(i => Ride(i % 28 + 1, 100 * i)).ToList();
            var history = new CardHistory { LimitNumOfFileHistory_UserSet = 5 };
            // A limit of 5 is raised to 20, and a limit of 1001 further down is also brought back
            // to 20.
            history.ValidateLimitHistoryNum();
            Assert.Equal(20, history.LimitNumOfFileHistory_UserSet);

            Assert.True(history.GetCardHistoryForSave("", "通勤", Block.Idm, list));
            Assert.Equal(20, history.HistoryList.Count);
            // The saved list keeps the first 20 records in input order, so position 19 matches
            // input 19.
            Assert.Equal(list[19].HistoryIndex, history.HistoryList[19].HistoryIndex);

            history.LimitNumOfFileHistory_UserSet = 1001;
            history.ValidateLimitHistoryNum();
            Assert.Equal(20, history.LimitNumOfFileHistory_UserSet);
            // A null history list cannot be saved and yields false.
            Assert.False(history.GetCardHistoryForSave("", "", Block.Idm, null));
        }
    }

    public class StationUtilTests
    {
        internal static StationsData LoadedTable()
        {
            // A fresh GUID-named folder keeps each run's files apart from the others.
            string folder = Path.Combine(Path.GetTempPath(), "travelcharge-stations-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Assert.True(SFStationUtil.SaveXmlsAsync(StationTable.Write(folder), folder).Result);
            var loaded = SFStationUtil.LoadXmlsAsync(folder).Result;
            // The folder is deleted before the load result is checked; the returned table is still
            // used afterwards, so it does not depend on the files.
            Directory.Delete(folder, true);
            Assert.True(loaded.Item1);
            return loaded.Item2;
        }

        [Fact]
        public void SaveLoadAndSearch_ReadEveryRowOfTheSheetIntoItsArea()
        {
            StationsData table = LoadedTable();

            // The counts follow StationTable.Rows: two rows in area 0, one in area 1 and none in
            // area 3.
            Assert.Equal(2, table.Area0.Stations.Count);
            Assert.Single(table.Area1.Stations);
            Assert.Empty(table.Area3.Stations);
            Assert.Equal("銀座", SFStationUtil.SearchIndexByStIndexAndStLineIndex(table, 0, 0x04, 0x03).Station);
            Assert.Null(SFStationUtil.SearchIndexByStIndexAndStLineIndex(table, 0, 0x04, 0x01));
            // A partial name match returns row indices within the area: "銀" matches only row 1 of
            // area 0, after 東京 at row 0.
            Assert.Equal(new[] { 1 }, SFStationUtil.SearchIndexByName(table, 0, "銀"));
            Assert.Null(SFStationUtil.SearchIndexByStNameAndStLine(table, 0, "銀座", "山手"));
            Assert.Equal("名鉄名古屋", table.SearchStation(1, 0x01, 0x02).Station);
        }

        [Fact]
        public void LoadFailsWhenAnAreaFileIsMissing_DeleteRemovesTheFiles()
        {
            string folder = Path.Combine(Path.GetTempPath(), "travelcharge-stations-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                Assert.True(SFStationUtil.SaveXmlsAsync(StationTable.Write(folder), folder).Result);
                File.Delete(Path.Combine(folder, "Stations_AreaCode2.xml"));
                // Removing a single area file is enough to make the whole load return (false,
                // null).
                Assert.Equal(Tuple.Create(false, (StationsData)null), SFStationUtil.LoadXmlsAsync(folder).Result);

                Assert.True(SFStationUtil.DeleteStationsDataXml(folder));
                // Deletion removes only the generated XML files and leaves the source workbook in
                // place.
                Assert.Equal(new[] { "StationCode.xlsx" }, Directory.GetFiles(folder).Select(Path.GetFileName));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }

    public class PanelPartTests
    {
        [Fact]
        public void TabPageManager_ShownPageReturnsToItsDesignerPlace()
        {
            using (var tabs = new TabControl())
            {
                foreach (string name in new[] { "A", "B", "C", "D" }) tabs.TabPages.Add(new TabPage { Name = name });
                var manager = new TravelCharge.TabPageManager(tabs);

                // Indices are designer positions, so this hides B and then D.
                manager.ChangeTabPageVisible(1, false);
                manager.ChangeTabPageVisible(3, false);
                Assert.Equal("AC", string.Concat(tabs.TabPages.Cast<TabPage>().Select(p => p.Name)));
                // The pages are shown again in reverse order, and page 1 twice. They still return
                // to designer order with no duplicate page.
                manager.ChangeTabPageVisible(3, true);
                manager.ChangeTabPageVisible(1, true);
                manager.ChangeTabPageVisible(1, true);
                Assert.Equal("ABCD", string.Concat(tabs.TabPages.Cast<TabPage>().Select(p => p.Name)));
            }
        }

        [Fact]
        public void ExcelOutput_StartsAtTopLeftOfSelectionWhereverItIs()
        {
            var excel = new Excel.Application();
            // Output must start from this selected cell rather than from A1.
            excel.ActiveSheet.Cells[12, 15].Select();
            var output = new ApplicationExcel();
            output.SetHandle(excel);
            output.Excel_OutputToSelcetedCell(new List<ShowData090F> { new ShowData090F { Charge = 170 } });

            // The first value lands on the selected cell, and the charge lands one row down and
            // seven columns to the right of it.
            Assert.Equal("申請済", excel.ActiveSheet.Values[Tuple.Create(12, 15)]);
            Assert.Equal(170, excel.ActiveSheet.Values[Tuple.Create(13, 22)]);
            // Writing the output leaves the selection's column where it was.
            Assert.Equal(15, excel.Selection.Column);
        }

        [Fact]
        public void HtmlOutput_WritesEachFlagAsTextAndNothingForNoList()
        {
            // A null list produces an empty string, not an empty table.
            Assert.Equal(string.Empty, HtmlOutput.MakeHtml(null));
            string html = HtmlOutput.MakeHtml(new List<ShowData090F> { new ShowData090F { Application = true, Charge = 170 } });
            Assert.Contains("<td>申請済み</td><td></td>", html);
            // Each boolean flag is written as text, and a false flag may produce either an empty
            // cell or a negative phrase.
            Assert.Contains("<td></td><td>170</td><td>0</td><td>プライベート使用ではない</td></tr>", html);
        }

        [Fact]
        public void Ribbon_GivesOutlookXmlOnlyToExplorerAndExcelXmlToAnyExcelWindow()
        {
            var ribbon = new TravelCharge_Ribbon.Ribbon_TravelCharge(null, null);
            // The mail-read window gets no custom UI; only the explorer window and Excel windows
            // receive ribbon XML.
            Assert.Null(ribbon.GetCustomUI("Microsoft.Outlook.Mail.Read"));
            Assert.Contains("customUI", ribbon.GetCustomUI("Microsoft.Outlook.Explorer"));
            Assert.Contains("customUI", ribbon.GetCustomUI("Microsoft.Excel.Workbook"));
        }
    }
}
