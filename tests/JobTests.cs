using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Excel = Microsoft.Office.Interop.Excel;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace TravelCharge.Tests
{
    /// <summary>One test a job, through the stand-in host and the panel's own controls.</summary>
    public class JobTests
    {
        /// <summary>
        /// Listed newest first, as the card file expects its blocks. The balances are 1000 and then
        /// 800, so the 12/03 ride is charged 1000 - 800 = 200. Its serial 0x12 is 18, which the
        /// schedule subject shows as [00000018].
        /// </summary>
        private static readonly string[] TwoRides =
        {
            Block.Ride(new DateTime(2026, 12, 3), 0x01, 0x02, 0x03, 0x04, 800, 0x12),
            Block.Ride(new DateTime(2026, 12, 2), 0x05, 0x06, 0x07, 0x08, 1000, 0x11),
        };

        /// <summary>
        /// Opens the host, puts the two rides on the reader and reads them once; the caller
        /// disposes the run. Each Establish reads PCSC_STUB_CARD afresh, so the card can go on
        /// after the window has opened.
        /// </summary>
        private static HostRun ReadTwoRides(WorkFolder folder, string host)
        {
            var run = new HostRun(host);
            folder.PutCard(Block.Idm, TwoRides);
            run.ShowPane();
            run.ReadCard();
            return run;
        }

        /// <summary>
        /// Outlook builds the pane at startup, before any ribbon click shows it.
        /// </summary>
        [Fact]
        public void OutlookStart_LoadsExplorerRibbonAndCreatesPane()
        {
            using (new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                Assert.Contains("onAction=\"ReadCard_OnClicked\"", run.Window.RibbonXml);
                Assert.IsType<UserControl_FelicaPanel>(run.Window.AddIn.CustomTaskPanes.Single().Control);
                // HostRun clears the static fields of Globals before each start, so finding the
                // loaded add-in here shows that this start stored it.
                Type globals = typeof(TravelCharge_Outlook.ThisAddIn).Assembly.GetType("TravelCharge_Outlook.Globals");
                Assert.Same(run.Window.AddIn, globals.GetProperty("ThisAddIn", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null));
            }
        }

        /// <summary>
        /// The Excel ribbon carries the Setting callback, spelled as in its XML. Once shown, the
        /// Excel pane offers the button that writes to cells and hides the schedule button.
        /// </summary>
        [Fact]
        public void ExcelStart_LoadsExcelRibbonAndPaneWithCellOutput()
        {
            using (new WorkFolder())
            using (var run = new HostRun("Excel"))
            {
                Assert.Contains("onAction=\"Setting_OnClicekd\"", run.Window.RibbonXml);
                run.ShowPane();
                Assert.True(run.Find<Button>("buttonOutputToCell_OnHistory").Visible);
                Assert.False(run.Find<Button>("buttonOutputToSchdule_OnHistoryTab").Visible);
            }
        }

        [Fact]
        public void CardRead_ShowsRidesInGridAndListsCard()
        {
            using (var folder = new WorkFolder())
            using (var run = ReadTwoRides(folder, "Outlook"))
            {
                Assert.Equal(2, run.Grid.Rows.Count);
                Assert.Equal("2026/12/03", run.Grid.Rows[0].Cells["UseDateTime"].Value);
                Assert.Equal(200, run.Grid.Rows[0].Cells["Charge"].Value);
                Assert.Equal(800, run.Grid.Rows[0].Cells["RemainingAmount"].Value);
                // A fresh folder starts with auto-save off (one click turns it on in the later
                // tests), yet the card just read is still listed on the card tab.
                Assert.Equal(Block.Idm, run.Find<ListView>("listViewForCardHistory_OnCardTab").Items[0].Text);

                // Selecting the card just read, not yet saved, shows its rides once.
                run.SelectCard(Block.Idm);
                Assert.Equal(2, run.Grid.Rows.Count);
            }
        }

        [Fact]
        public void CardRead_WithoutReader_WarnsInLog()
        {
            using (new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                run.ShowPane();
                run.ReadCard();
                Assert.Contains("リーダが一台も接続されていません", run.Log);
                Assert.Empty(run.Grid.Rows);
            }
        }

        /// <summary>
        /// ClickRow(0) makes the newest ride the current row. With no station table imported,
        /// stations show as their hex codes, so the location reads 0x02 to 0x04. The appointment is
        /// both saved and displayed, and it is one and the same object.
        /// </summary>
        [Fact]
        public void ScheduleOutput_SavesAppointmentOfClickedRow()
        {
            using (var folder = new WorkFolder())
            using (var run = ReadTwoRides(folder, "Outlook"))
            {
                run.ClickRow(0);
                run.Click("buttonOutputToSchdule_OnHistoryTab");

                var item = (Outlook._AppointmentItem)run.Window.OutlookApplication.SavedItems.Single();
                Assert.Equal("旅費清算 交通系カード [00000018]", item.Subject);
                Assert.Equal("入:0x02 => 出:0x04", item.Location);
                Assert.Equal(new DateTime(2026, 12, 3), item.Start);
                Assert.Same(item, run.Window.OutlookApplication.DisplayedItems.Single());
            }
        }

        /// <summary>
        /// The mail body holds a table cell for each ride date. The clipboard button then puts the
        /// very same HTML text on the clipboard.
        /// </summary>
        [Fact]
        public void MailAndClipboard_CarryHtmlTableOfRows()
        {
            using (var folder = new WorkFolder())
            using (var run = ReadTwoRides(folder, "Outlook"))
            {
                run.Click("button_MakeMailItem_HistoryTab");
                var mail = (Outlook._MailItem)run.Window.OutlookApplication.DisplayedItems.Single();
                Assert.Contains("<td>2026/12/03</td>", mail.HTMLBody);
                Assert.Contains("<td>2026/12/02</td>", mail.HTMLBody);

                run.Click("buttonOutputToClipboard_OnHistoryTab");
                Assert.Equal(mail.HTMLBody, Clipboard.GetText());
            }
        }

        /// <summary>
        /// Taking the keys as (row, column), the header fills row 2 from column 2 to column 11, and
        /// the rides fill rows 3 and 4, newest first. That gives 3 rows of 10 cells, the 30 values.
        /// The 1000 in row 4 is the older ride's balance.
        /// </summary>
        [Fact]
        public void ExcelOutput_WritesHeaderAndRowsFromSelectedCell()
        {
            using (var folder = new WorkFolder())
            using (var run = ReadTwoRides(folder, "Excel"))
            {
                run.Click("buttonOutputToCell_OnHistory");

                var sheet = run.Window.ExcelApplication.ActiveSheet;
                Assert.Equal("申請済", sheet.Values[Tuple.Create(2, 2)]);
                Assert.Equal("プライベート", sheet.Values[Tuple.Create(2, 11)]);
                Assert.Equal("2026/12/03", sheet.Values[Tuple.Create(3, 3)]);
                Assert.Equal(1000, sheet.Values[Tuple.Create(4, 10)]);
                Assert.Equal(30, sheet.Values.Count);
            }
        }

        /// <summary>
        /// Ticking a box saves the card file at once, even with auto-save left off. A second run in
        /// the same folder then shows the flag read back from that file.
        /// </summary>
        [Fact]
        public void GridCheckBox_SavesFlagToCardFileAndItComesBackFromTheFile()
        {
            using (var folder = new WorkFolder())
            {
                using (var run = ReadTwoRides(folder, "Outlook"))
                {
                    // Row 1 is the older ride, from 12/02, and it is the only one flagged.
                    run.TickCheckBox(1, "Private");
                    string saved = File.ReadAllText(Path.Combine(folder.CardDataFolder, Block.Idm + ".xml"));
                    Assert.Contains("<Private>true</Private>", saved);
                }

                using (var run = new HostRun("Outlook"))
                {
                    run.ShowPane();
                    run.SelectCard(Block.Idm);
                    Assert.Equal(false, run.Grid.Rows[0].Cells["Private"].Value);
                    Assert.Equal(true, run.Grid.Rows[1].Cells["Private"].Value);

                    // A newer ride has pushed the flagged one off the card: the merge brings it back from the file.
                    folder.PutCard(Block.Idm, Block.Ride(new DateTime(2026, 12, 4), 0x01, 0x02, 0x03, 0x04, 600, 0x13), TwoRides[0]);
                    // Click sets this radio button. In this mode a read joins the card's rides
                    // with the file's, so 12/04 and 12/03 come from the card and the flagged 12/02
                    // comes from the file, in that order.
                    run.Click("radioButtonCardDataAndHistoryData_OnSettingTab");
                    run.ReadCard();
                    Assert.Equal(new object[] { false, false, true }, run.Grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Private"].Value));
                }
            }
        }

        [Fact]
        public void CardTab_ListsSavedCardAtStartThenSelectsRenamesAndDeletesIt()
        {
            using (var folder = new WorkFolder())
            {
                using (var run = new HostRun("Outlook"))
                {
                    folder.PutCard(Block.Idm, TwoRides);
                    run.ShowPane();
                    // One click turns auto-save on, so this read writes the card file that the
                    // next run lists.
                    run.Click("checkBoxAutoSaveCardHistory_OnSettingTab");
                    run.ReadCard();
                }
                // With no card file named, the second run has no reader, so its card list can only
                // come from the saved file.
                Environment.SetEnvironmentVariable("PCSC_STUB_CARD", null);
                string cardFile = Path.Combine(folder.CardDataFolder, Block.Idm + ".xml");

                using (var run = new HostRun("Outlook"))
                {
                    run.ShowPane();
                    run.SelectCard(Block.Idm);
                    Assert.Equal(2, run.Grid.Rows.Count);
                    Assert.Equal("2026/12/02", run.Grid.Rows[1].Cells["UseDateTime"].Value);

                    // Setting the text is enough to rename the card: the file gets the NickName
                    // with no further step.
                    run.Find<TextBox>("textBox_CardName_OnCardTab").Text = "出張用";
                    Assert.Contains("<NickName>出張用</NickName>", File.ReadAllText(cardFile));

                    // Delete removes both the file and the card's entry in the list.
                    run.Click("buttonDeleteCardData_OnCardTab");
                    Assert.False(File.Exists(cardFile));
                    Assert.Empty(run.Find<ListView>("listViewForCardHistory_OnCardTab").Items);
                }
            }
        }

        /// <summary>
        /// Repeats the same flow within one run, with auto-save on from the start: a saved card is
        /// renamed, read again and ticked. Then two more cards are read, whose IDms differ only in
        /// their first byte.
        /// </summary>
        [Fact]
        public void CardTab_CardSavedByReadIsRenamedShownAndTickedFromItsFile()
        {
            const string otherIdm = "02-2E-3A-4B-5C-6D-7E-8F", unsavedIdm = "03-2E-3A-4B-5C-6D-7E-8F";
            using (var folder = new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                string cardFile = Path.Combine(folder.CardDataFolder, Block.Idm + ".xml");
                folder.PutCard(Block.Idm, TwoRides);
                run.ShowPane();
                run.Click("checkBoxAutoSaveCardHistory_OnSettingTab");
                run.ReadCard();

                run.SelectCard(Block.Idm);
                run.Find<TextBox>("textBox_CardName_OnCardTab").Text = "出張用";
                Assert.Contains("<NickName>出張用</NickName>", File.ReadAllText(cardFile));

                // A newer ride read and saved is shown on the card tab, and a tick keeps it in the file.
                folder.PutCard(Block.Idm, new[] { Block.Ride(new DateTime(2026, 12, 4), 0x01, 0x02, 0x03, 0x04, 600, 0x13) }.Concat(TwoRides).ToArray());
                run.ReadCard();
                run.SelectCard(Block.Idm);
                Assert.Equal(3, run.Grid.Rows.Count);
                run.TickCheckBox(0, "Private");
                // Row 0 is the 12/04 ride, read after the file was first saved, and its tick still
                // reaches the file.
                Assert.Contains("<HistoryIndex>19</HistoryIndex>", File.ReadAllText(cardFile));

                // Another card read while this one is selected is saved without this one's name.
                folder.PutCard(otherIdm, TwoRides);
                // otherIdm is read while Block.Idm is still selected on the card tab. Its new file
                // must not pick up the selected card's name, and selecting Block.Idm again still
                // shows the tick from its file.
                run.ReadCard();
                Assert.DoesNotContain("出張用", File.ReadAllText(Path.Combine(folder.CardDataFolder, otherIdm + ".xml")));
                run.SelectCard(Block.Idm);
                Assert.Equal(true, run.Grid.Rows[0].Cells["Private"].Value);

                // A card read without saving shows none of another card's rides once that card was shown.
                run.Click("checkBoxAutoSaveCardHistory_OnSettingTab");
                folder.PutCard(unsavedIdm, TwoRides[0]);
                run.ReadCard();
                run.SelectCard(Block.Idm);
                run.SelectCard(unsavedIdm);
                Assert.Empty(run.Grid.Rows);
                // Renaming a card that has no file must not log the rename error. The Pump lets
                // any queued work run before the log is read.
                run.Find<TextBox>("textBox_CardName_OnCardTab").Text = "私用";
                HostRun.Pump(50);
                Assert.DoesNotContain("名前変更でエラー", run.Log);
            }
        }

        /// <summary>
        /// HostRun.Dispose closes the window and disposes the pane, and that writes the settings
        /// file, so the file is checked between the two runs. The second run's pane then restores
        /// both choices at load.
        /// </summary>
        [Fact]
        public void Settings_WrittenWhenPaneIsDisposedAndReadAtNextLoad()
        {
            using (var folder = new WorkFolder())
            {
                using (var run = new HostRun("Excel"))
                {
                    run.ShowPane();
                    run.Click("radioButtonCardDataAndHistoryData_OnSettingTab");
                    run.Click("checkBoxAutoSaveCardHistory_OnSettingTab");
                }
                Assert.Contains("<AutoSaveCardHistory>true</AutoSaveCardHistory>", File.ReadAllText(folder.SettingFile));

                using (var run = new HostRun("Excel"))
                {
                    run.ShowPane();
                    Assert.True(run.Find<RadioButton>("radioButtonCardDataAndHistoryData_OnSettingTab").Checked);
                    Assert.True(run.Find<CheckBox>("checkBoxAutoSaveCardHistory_OnSettingTab").Checked);
                    // The restore does not also turn on the other station-data choice.
                    Assert.False(run.Find<RadioButton>("radioButtonUseStationCodeTable_OnSettingTab").Checked);
                }
            }
        }

        /// <summary>
        /// The pane starts hidden, and the ribbon's ReadCard button shows it inside the host
        /// window. Setting works as a toggle: the first click adds the Log and Setting pages, and a
        /// second click takes them off again, leaving two pages.
        /// </summary>
        [Fact]
        public void Ribbon_SettingTogglesTabsInformationOpensAboutBoxReadCardShowsPane()
        {
            using (new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                var pane = run.Window.AddIn.CustomTaskPanes.Single();
                Assert.False(pane.Visible);
                run.Click("ReadCard");
                Assert.True(pane.Visible);
                Assert.Same(run.Window, pane.Control.Parent);

                var tabs = run.Find<TabControl>("tabControlForCardReader");
                Assert.Equal(new[] { "tabPage1_Histroy", "tabPage3_Card" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                run.Click("Setting");
                Assert.Equal(new[] { "tabPage1_Histroy", "tabPage2_Log", "tabPage3_Card", "tabPage4_Setting" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                run.Click("Setting");
                Assert.Equal(2, tabs.TabPages.Count);

                run.Click("Information");
                // Information opens the about box as a form of its own; it is closed here so that
                // no form outlives the test.
                var about = Application.OpenForms.OfType<TravelCharge_AboutBox.AboutBox_TravelCharge>().Single();
                Assert.Contains("旅費精算アドイン", about.Controls.Find("labelProductName", true).Single().Text);
                about.Close();
            }
        }

        /// <summary>
        /// RightClickRow(1) picks the older ride, whose stations show as the hex codes 0x06 and
        /// 0x08 because no station table is loaded. The log line then proves that the menu item's
        /// click reached row 1.
        /// </summary>
        [Fact]
        public void RouteSearch_MenuGivesAddressForRowStations()
        {
            using (var folder = new WorkFolder())
            using (var run = ReadTwoRides(folder, "Outlook"))
            {
                run.RightClickRow(1);
                Assert.Contains("入場駅:0x06 出場駅:0x08", run.Log);

                var menu = run.Grid.ContextMenuStrip.Items.Cast<ToolStripItem>().Select(i => i.Text).ToList();
                run.Grid.ContextMenuStrip.Items[0].PerformClick();
                HostRun.PumpUntil(() => run.Log.Contains("コンテキストメニュー" + menu[0] + "が押されました。1行目で押されました。"));
                // Each menu item's text selects its route search. The first gives a transit
                // directions address, and the second a transit search whose query begins with from
                // and to.
                var address = new MenuItemForGridView().GetSearchAddress(menu[0], "0x06", "0x08");
                Assert.Equal("https://www.google.com/maps/dir/?api=1&origin=0x06&destination=0x08&travelmode=transit", address);
                Assert.StartsWith("https://transit.yahoo.co.jp/search/result?from=0x06&to=0x08", new MenuItemForGridView().GetSearchAddress(menu[1], "0x06", "0x08"));
            }
        }

        [Fact]
        public void ReaderCheck_ListsReaderName()
        {
            using (var folder = new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                folder.PutCard(Block.Idm, TwoRides);
                run.ShowPane();
                run.Click("buttonCheckReaders_OnLogTab");
                HostRun.PumpUntil(() => run.Find<ComboBox>("comboBoxReaderNames_OnLogTab").Items.Count > 0);
                Assert.Equal("Stand-in FeliCa Reader 0", run.Find<ComboBox>("comboBoxReaderNames_OnLogTab").Items[0]);
                Assert.True(run.Find<CheckBox>("checkBoxReaderCheck_OnLogTab").Checked);
            }
        }

        [Fact]
        public void StationData_ImportedNamesInRowsShortNamesWhenChosenClearRemovesFiles()
        {
            using (var folder = new WorkFolder())
            using (var run = new HostRun("Outlook"))
            {
                string xlsx = StationTable.Write(folder.Path);
                folder.PutCard(Block.Idm, TwoRides);
                run.ShowPane();
                run.Click("radioButtonUseStationCodeTable_OnSettingTab");
                // The file dialog is modal, so the timer that fills it in must be armed before the
                // click that opens it. The timer's ticks then run inside the dialog's own message
                // loop.
                run.ChooseFileInNextDialog(xlsx);
                run.Click("buttonImportStationCodeExcel_OnSettingTab");
                // The import ends asynchronously, and its success line in the log marks when the
                // station data is ready.
                HostRun.PumpUntil(() => run.Log.Contains("駅名データの確保に成功しました。"));

                run.ReadCard();
                var row = run.Grid.Rows[0].Cells;
                Assert.Equal(new object[] { "東日本旅客鉄道(JR東日本）", "東京", "東京地下鉄（東京メトロ）", "銀座" },
                    new[] { row["InCompanyName"].Value, row["InStationName"].Value, row["OutCompanyName"].Value, row["OutStationName"].Value });

                // The abbreviated company names take effect from the next read, which is why the
                // card is read a second time.
                run.Click("checkBoxUsingAbbrCompanyName_OnSettingTab");
                run.ReadCard();
                row = run.Grid.Rows[0].Cells;
                Assert.Equal(new object[] { "JR東日本", "東京メトロ" }, new[] { row["InCompanyName"].Value, row["OutCompanyName"].Value });

                string stationFolder = Path.Combine(folder.Path, @"C:\ProgramData\ZaltaDor\TravelCharge\StationData");
                // The import leaves four files in the station data folder. The clear button
                // removes all of them and unticks the OK-state box.
                Assert.Equal(4, Directory.GetFiles(stationFolder).Length);
                run.Click("buttonClearStationCodeExcel_OnSettingTab");
                Assert.Empty(Directory.GetFiles(stationFolder));
                Assert.False(run.Find<CheckBox>("checkBoxShowOKStateForStationCodeUse_OnSettingTab").Checked);
            }
        }
    }
}
