/*
 * Reads a FeliCa card's history through a PC/SC reader into HistoryInOutStation records, can merge
 * them with the card's saved XML file and save them, and shows them in the history grid for export
 * to Excel or Outlook through the host's ApplicationBase. SetDataToGridView_OnHistorytab copies
 * each record's AdditionalUserData into _listShowdata, which is the grid's DataSource, so grid row
 * n, _listShowdata[n] and _listHistory[n] describe one ride. _curCardID and _curCardName choose
 * the file that edits and saves write to. Settings load from setting.xml in Load and are saved on
 * Disposed. Helpers without _NoInvoke queue their UI change with BeginInvoke; the _NoInvoke ones
 * need the UI thread.
 */
using PCSC;
using PCSC.Iso7816;
using SFCcardParser;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace TravelCharge
{
    /// <summary>
    /// TravelChargeのメインUC
    /// </summary>
    public partial class UserControl_FelicaPanel : UserControl
    {
        /// <summary>
        /// 保存フォルダパス
        /// </summary>
        private string saveFilePathSetting = TravelCharge_CommonUtility.SettingFolderPath_Full;
        /// <summary>
        /// 保存フォルダパス
        /// </summary>
        private string saveFilePathCardData = TravelCharge_CommonUtility.CardDataPath_Full;
        /// <summary>
        /// 保存フォルダパス
        /// </summary>
        private string saveFilePathStationData = TravelCharge_CommonUtility.StationDataPath_Full;

        /// <summary>
        /// TabPageごとの表示非表示制御
        /// </summary>
        TabPageManager tabPageManager;

        /// <summary>
        /// フェリカヒストリー
        /// </summary>
        private List<HistoryInOutStation> _listHistory = new List<HistoryInOutStation>();

        /// <summary>
        /// 表示用データ
        /// </summary>
        private List<ShowData090F> _listShowdata = new List<ShowData090F>();

        /// <summary>
        /// カードID
        /// </summary>
        private string _curCardID = string.Empty;

        /// <summary>
        /// カード名
        /// </summary>
        private string _curCardName = string.Empty;

        /// <summary>
        /// 駅情報
        /// </summary>
        private StationsData _stations = null;

        /// <summary>
        /// GridViewの選択
        /// </summary>
        private int _grdViewSelectedIndex = -1;

        /// <summary>
        /// カード情報辞書
        /// </summary>
        private Dictionary<string, CardHistory> _cardsData = new Dictionary<string, CardHistory>();

        /// <summary>
        /// ApplicationBase
        /// フッタおよびリボンの値が使わえる
        /// </summary>
        TravelCharge_AppSelect.ApplicationBase _appbase;

        /// <summary>
        /// 設定データのロード
        /// </summary>
        private FelicaPanelSettingModel _setting = new FelicaPanelSettingModel();

        /// <summary>
        /// GridViewのクリックした列
        /// </summary>
        private int _grdViewSelectedIndex_clicked = -1;

        /// <summary>
        /// コンテキストメニューマクロ
        /// </summary>
        private ContextMenuStrip _grdViewContextMenu;

        /// <summary>
        /// コンテキストメニューの操作クラス
        /// </summary>
        private MenuItemForGridView _menuItemManager;

        /// <summary>
        /// ログ区切り線文字列
        /// </summary>
        private string _logBarsForLogSeparate = "-----------------------------------------------\r\n";
        /// <summary>
        /// ログ改行用文字列
        /// </summary>
        private string _logCarigeReturnForLog = "\r\n";
        /// <summary>
        /// リーダ情報で何も情報がないとき表示するメッセージ
        /// </summary>
        private string _warngin_noReadConnected = "Pasori等のリーダが一台も接続されていません。\r\nPCとの接続を確認してください\r\n";

        /// <summary>
        /// 選択しているリーダのインデックス
        /// </summary>
        private int _selectedIndex = -1;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="appbase">アプリベースクラス</param>
        public UserControl_FelicaPanel(TravelCharge_AppSelect.ApplicationBase appbase, string officeApplication, ImageList large, ImageList small)
        {
            //必須
            InitializeComponent();

            // The host object is kept for the export buttons, which call its
            // Excel_OutputToSelcetedCell, Outlook_OutputToSchdule and Outlook_MakeMailItem; no
            // other member of it is used here.
            _appbase = appbase;

            // The caller's image lists back both icon views. AddListViewItem gives every card
            // ImageIndex 0, so the first image in each list is the icon that every card shows.
            listViewForCardHistory_OnCardTab.LargeImageList = large;

            listViewForCardHistory_OnCardTab.SmallImageList = small;

            //大きいアイコンで表示
            listViewForCardHistory_OnCardTab.View = View.LargeIcon;

            //Outlook or Excel
            switch (officeApplication)
            {
                // "Outlook" shows the Outlook group and hides the Excel group, and "Excel" does
                // the reverse. Any other string matches neither case and leaves both groups as
                // InitializeComponent made them, visible and enabled.
                case "Outlook":
                    {
                        SetApplicationVisiblityAndEnable(true);
                        break;
                    }
                case "Excel":
                    {
                        SetApplicationVisiblityAndEnable(false);
                        break;
                    }
            }

            // TabPageManager gets the tab control after InitializeComponent has added its four
            // pages. It must exist before Load runs, because Load and SetSettingTabPages both call
            // it.
            tabPageManager = new TabPageManager(tabControlForCardReader);
        }

        /// <summary>
        /// Groupボックスの表示およびダブル入場用エキスプローラボタンの制御
        /// </summary>
        /// <param name="visAndEnable">
        /// trueの際 ... Outlook用の表示と Excel用の隠し
        /// falseの際 ... Outlook用の隠しと Excel用の表示
        /// </param>
        private void SetApplicationVisiblityAndEnable(bool visAndEnable)
        {
            // Each Outlook button is switched together with its group box, so its Visible and its
            // Enabled both follow the flag.
            groupBoxOutlook_OnHistoryTab.Visible = visAndEnable;
            groupBoxOutlook_OnHistoryTab.Enabled = visAndEnable;
            buttonOutputToSchdule_OnHistoryTab.Visible = visAndEnable;
            buttonOutputToSchdule_OnHistoryTab.Enabled = visAndEnable;
            buttonOutputToClipboard_OnHistoryTab.Visible = visAndEnable;
            buttonOutputToClipboard_OnHistoryTab.Enabled = visAndEnable;
            button_MakeMailItem_HistoryTab.Visible = visAndEnable;
            button_MakeMailItem_HistoryTab.Enabled = visAndEnable;

            // The Excel side takes the opposite value, so after the call exactly one of the two
            // export groups is usable.
            groupBoxExcel_OnHistoryTab.Enabled = !visAndEnable;
            groupBoxExcel_OnHistoryTab.Visible = !visAndEnable;
            buttonOutputToCell_OnHistory.Enabled = !visAndEnable;
            buttonOutputToCell_OnHistory.Visible = !visAndEnable;

            //FomatToRegisterダブル入力用
            buttonOutputToExcelFomat_OnHistoryTab.Enabled = false;
            // The format button is hidden and disabled whatever the flag is, and
            // InitializeComponent wires no Click handler to it.
            buttonOutputToExcelFomat_OnHistoryTab.Visible = false;
        }

        /// <summary>
        /// ロードイベント
        /// </summary>
        private void UserControl_FelicaPanel_Load(object sender, EventArgs e)
        {
            //ログ初期化部＋初期化済みLog文章
            textBoxForLog_OnLogTab.Text += _logBarsForLogSeparate;
            // Load runs on the UI thread and appends to the log text directly. These lines
            // therefore appear before any text that the helpers queue with BeginInvoke during
            // Load, because that queued work only runs once Load returns.
            textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 UserControl_FelicaPanel_Load() 開始\r\n";

            //TravelChargeデフォルトでLog get Settingタブは表示しない
            tabPageManager.ChangeTabPageVisible(0, true);
            // The indexes follow the order in which InitializeComponent adds the pages: 0 history,
            // 1 Log, 2 card, 3 settings. The Log and settings pages start hidden until
            // SetSettingTabPages shows them.
            tabPageManager.ChangeTabPageVisible(1, false);
            tabPageManager.ChangeTabPageVisible(2, true);
            tabPageManager.ChangeTabPageVisible(3, false);

            // Only one row can be selected at a time; the right-click and click handlers each
            // track a single row index.
            dataGridViewForCardData_OnHistoryTab.MultiSelect = false;

            _grdViewContextMenu = new System.Windows.Forms.ContextMenuStrip();

            _menuItemManager = new MenuItemForGridView();
            // The menu names come from MenuItemForGridView. The clicked item's Text is what
            // ContextMenuGrdView_Click hands back to GetSearchAddress, so that text is the key
            // linking a menu entry to its search.
            var menuNames = _menuItemManager.GetMenuList();
            foreach (var menuName in menuNames)
            {
                // Every item uses ContextMenuGrdView_Click as its click handler, and no image is
                // given.
                _grdViewContextMenu.Items.Add(menuName, null, ContextMenuGrdView_Click);
            }

            //データグリッドビューにコンテキストメニュー追加
            dataGridViewForCardData_OnHistoryTab.ContextMenuStrip = _grdViewContextMenu;

            //パス確認
            CheckDataFolder();

            //設定読み込み
            LoadSetting();

            //設定状態を反映
            if (_setting != null)
            {
                // Setting Checked raises the CheckedChanged handlers, which write the same values
                // back to _setting. A true value checks the radio and unchecks its partner in the
                // same group box. A false value on a radio that is already unchecked changes
                // nothing, so the designer defaults, card data only and no station data, stay
                // selected.
                radioButtonCardDataAndHistoryData_OnSettingTab.Checked = _setting.UseCardHistory;
                radioButtonUseStationCodeTable_OnSettingTab.Checked = _setting.UsingStationAndCompanyName;
                checkBoxAutoSaveCardHistory_OnSettingTab.Checked = _setting.AutoSaveCardHistory;

                //カードリーダと履歴グループの動き制御
                UpDateCardReaderAndHistoryGroupBoxItems_OnSettingTab();
                //駅名グループの動き制御
                UpDateStationDataGroupBoxItems_OnSettingTab();

                //省略名使用
                UpdatecheckBoxUsingAbbrCompanyName();
            }

            //駅情報のロード
            //設定によっては使わない
            if (_setting.UsingStationAndCompanyName)
            {
                //非同期駅情報
                // This starts on the UI thread and is not awaited, so Load carries on at once; the
                // load resumes on the UI thread, which alone sets the log, the OK check box and
                // _stations. Card data may appear before station names are ready.
                LoadStationData_NoInvoke();
            }


            //FeliCa過去履歴のロード
            if (LoadCardDataDict(saveFilePathCardData))
            {
                // LoadCardDataDict returns false at the first file that fails. Cards read before
                // that failure stay in _cardsData and in the list view.
                textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 カードデータのロードに成功しました。\r\n";
            }
            else
            {
                textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 カードデータのロードに失敗しました。\r\n";
            }


            //ログ初期化部＋初期化済みLog文章
            textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 UserControl_FelicaPanel_Load() 終了\r\n";

            // The save handler is attached only at the end of Load, so setting.xml is written on
            // dispose only when Load got this far.
            this.Disposed += UserControl_FelicaPanel_Disposed;
        }

        /// <summary>
        /// 必要なフォルダのチェック
        /// なければ作成
        /// </summary>
        private void CheckDataFolder()
        {
            // Each folder is checked in turn. An exception ends the remaining checks and is logged.
            try
            {
                // Each CheckAndMake call reports a bool that only chooses the log line; a false
                // result does not stop the checks that follow. The program data folder is checked
                // before the setting, card and station folders.
                if (TravelCharge_CommonUtility.CheckAndMakeProgramDataFolder())
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダの確認OK or 作成成功\r\n";
                }
                else
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダの作成に失敗しました。\r\n";
                }

                if (TravelCharge_CommonUtility.CheckAndMakeSettingDataFolder())
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・設定の確認OK or 作成成功\r\n";
                }
                else
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・設定の作成に失敗しました。\r\n";
                }

                if (TravelCharge_CommonUtility.CheckAndMakeCardDataFolder())
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・カードの確認OK or 作成成功\r\n";
                }
                else
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・カードの作成に失敗しました。\r\n";
                }

                if (TravelCharge_CommonUtility.CheckAndMakeStationFolder())
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・駅データの確認OK or 作成成功\r\n";
                }
                else
                {
                    textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダ・駅データの作成に失敗しました。\r\n";
                }
            }
            catch (Exception ex)
            {
                var err = ex.Message;
                // Only the exception message is logged. Folders not yet reached stay unchecked,
                // and Load goes on to LoadSetting regardless.
                textBoxForLog_OnLogTab.Text += GetYMDTime() + "初期化 データフォルダの確認でエラーが発生しました。" + err + "\r\n";
                return;
            }
            




        }

        /// <summary>
        /// 設定情報の読み込み
        /// </summary>
        private void LoadSetting()
        {
            try
            {
                // The file sits in the setting folder that CheckDataFolder checks just before Load
                // calls this method.
                string xmlPath = Path.Combine(saveFilePathSetting, "setting.xml");
                // Deserialize's result replaces _setting outright. On an exception the catch
                // leaves _setting as it was, which is the default model from the field
                // initializer, so Load still has values to show.
                _setting = SFCcardParser.SerializeUtil.Deserialize<FelicaPanelSettingModel>(xmlPath);
            }
            catch (Exception ex)
            {
                var error = ex.Message;
                return;
            }
            
        }

        /// <summary>
        /// UserControl_FelicaPanelの終了時のイベント
        /// </summary>
        private void UserControl_FelicaPanel_Disposed(object sender, EventArgs e)
        {
            try
            {
                //設定情報を保存
                string xmlPath = Path.Combine(saveFilePathSetting, "setting.xml");
                // Writes whatever _setting holds at dispose; the settings tab handlers have kept
                // it equal to the controls. Any failure is dropped and nothing is logged.
                SerializeUtil.Serialize<FelicaPanelSettingModel>(xmlPath, _setting);
            }
            catch (Exception ex)
            {
                var error = ex.Message;
                return;
            }
            
        }

        

        /// <summary>
        /// 過去の履歴データの読み込むメソッド。データを１つの辞書にしてロードする
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private bool LoadCardDataDict(string folderPath)
        {
            try
            {
                // GetFileNames yields names that get ".xml" appended below. Each name is therefore
                // a card ID, the form in which the saves in this control write files, and it
                // becomes the dictionary key.
                var fileNames = SFCardUtil.GetFileNames(folderPath);

                foreach (var item in fileNames)
                {
                    //XMLデシリアライズ
                    string xmlPath = Path.Combine(folderPath, item + ".xml");
                    // The file is read in full into a CardHistory, whose NickName labels the list
                    // view item.
                    CardHistory cardHistory = SFCcardParser.SerializeUtil.Deserialize<CardHistory>(xmlPath);

                    // Dictionary.Add throws on a key that is already present. Like a file that
                    // fails to deserialize, this ends the loop, and the method returns false with
                    // the earlier entries kept.
                    _cardsData.Add(item, cardHistory);

                    //カードリーダのリストビューの追加
                    AddListViewItem(listViewForCardHistory_OnCardTab, item, cardHistory.NickName);
                }

            }
            catch (Exception ex)
            {
                string ERR = ex.Message;
                return false;
            }

            // True only when every file name was loaded without an exception.
            return true;
        }

        /// <summary>
        /// ログタブと設定タブのTabPageの表示非表示を制御する
        /// </summary>
        /// <param name="visible"></param>
        public void SetSettingTabPages(bool visible)
        {
            // Shows or hides the Log and settings pages together; the history and card pages are
            // left as they are.
            tabPageManager.ChangeTabPageVisible(1, visible);
            tabPageManager.ChangeTabPageVisible(3, visible);

        }


        #region GrdiviewContextMenuStript
        /// <summary>
        /// 右クリックでメニューを発行し制御する
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuGrdView_Click(object sender, EventArgs e)
        {
            // Only the items built in Load carry this handler, so sender is always a
            // ToolStripMenuItem.
            ToolStripMenuItem menuItem = (ToolStripMenuItem)sender;

            // _grdViewSelectedIndex comes from CellContextMenuStripNeeded on the last right-click
            // over a data row. It is -1 until such a click happens.
            var messageInLog = "コンテキストメニュー" + menuItem.Text + "が押されました。" + _grdViewSelectedIndex.ToString() + "行目で押されました。";
            SetTextToLog(textBoxForLog_OnLogTab, messageInLog);

            try
            {
                // The address is built from the menu text and the row's entry and exit station
                // names, and Process.Start opens it with the shell. An index of -1, or one past
                // the end of _listShowdata, throws inside the try and is only logged.
                Process.Start(_menuItemManager.GetSearchAddress(menuItem.Text, _listShowdata[_grdViewSelectedIndex].InStationName, _listShowdata[_grdViewSelectedIndex].OutStationName));
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, ex.Message);
            }


        }

        /// <summary>
        /// データグリッドビューで行ヘッダが右クリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewForCardData_OnHistoryTab_CellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            //行の番号が0以上の時（ヘッダを含まない時）
            if (e.RowIndex >= 0)
            {
                // Right-clicks on the column header row carry RowIndex -1 and leave the previous
                // index in place.
                _grdViewSelectedIndex = e.RowIndex;
                SetTextToLog(textBoxForLog_OnLogTab, "DataGridViewが右クリックされました。CellContextMenuStripNeeded関数 行数:" + _grdViewSelectedIndex.ToString() + "行目");

                // The grid's DataSource is _listShowdata, so grid row n is _listShowdata[n]. This
                // text is only logged; the route search itself happens on the menu click.
                var strMs = "入場駅:" + _listShowdata[_grdViewSelectedIndex].InStationName + " 出場駅:" + _listShowdata[_grdViewSelectedIndex].OutStationName + " 年月日:" + _listShowdata[_grdViewSelectedIndex].UseDateTime;

                SetTextToLog(textBoxForLog_OnLogTab, " ルート検索　→" + strMs);
            }

        }

        #endregion


        #region 右下Listview
        /// <summary>
        /// 右下ListViewで項目を選択した際にイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listViewForCardHistory_OnCardTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the old item is deselected, with nothing
            // selected. That call is ignored, and the following call does the work.
            if (listViewForCardHistory_OnCardTab.SelectedItems.Count == 0)
            {
                return;
            }

            //表示
            textBox_CardName_OnCardTab.Text = string.Empty;


            // The list view allows several selections, but only the first selected item is used.
            ListViewItem item = this.listViewForCardHistory_OnCardTab.SelectedItems[0];

            SetTextToLog(textBoxForLog_OnLogTab, "リストビューの項目を選択しました。  カードUID: " + item.Text);



            //カードID
            textBox_ID_OnCardTab.Text = item.Text;

            //表示
            try
            {
                if (_cardsData.ContainsKey(item.Text))
                {
                    // _curCardName is set before the text box. The TextChanged raised by the next
                    // line then finds the text equal to _curCardName and does not save again. A
                    // card not in _cardsData keeps the previous _curCardName here while the name
                    // box stays empty.
                    _curCardName = _cardsData[item.Text].NickName;
                    textBox_CardName_OnCardTab.Text = _curCardName;
                    
                }
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "カード選択でエラーが発生しました。" + ex.ToString());
            }

            //取得用変数にセット
            string curCardName_TEMP = _curCardName;
            // _listHistory holds the rides of this card, the one shown until now.
            string shownCardID = _curCardID;
            // From here on, edits, saves and exports refer to this card; shownCardID still names
            // the card whose rides _listHistory holds.
            _curCardID = item.Text;

            
            //２Fへ表示するデータ
            try
            {
                // The rebuild below appends to _listShowdata, so it is cleared for every card.
                if (_listShowdata != null)
                {
                    if (_listShowdata.Count != 0)
                    {
                        _listShowdata.Clear();
                    }
                }

                // Only a card held in _cardsData replaces _listHistory with its saved history.
                if (_cardsData.ContainsKey(item.Text))
                {
                    if (_listHistory != null)
                    {
                        if (_listHistory.Count != 0)
                        {
                            // The old rides are cleared before the saved ones are parsed. If
                            // parsing then throws, _listHistory stays empty and the grid shows
                            // nothing for this card.
                            _listHistory.Clear();
                        }
                    }

                    //ファイルから読み込む
                    List<HistoryInOutStation> _listHistory_TEMP = new List<HistoryInOutStation>();
                    // Each saved entry keeps its raw bytes as the string RawDataForSave_DashType.
                    // GetBytes_ByParsing turns it back into bytes for a new HistoryInOutStation,
                    // and the Application and Private flags are copied across from the saved
                    // entry.
                    foreach (var item2 in _cardsData[_curCardID].HistoryList)
                    {
                        //何も足りない情報はないので推定利用駅はtrueをいれる
                        var histFromFile = new HistoryInOutStation(SFCardUtil.GetBytes_ByParsing(item2.RawDataForSave_DashType), true);
                        histFromFile.AdditionalUserData.Application = item2.Application;
                        histFromFile.AdditionalUserData.Private = item2.Private;
                        _listHistory_TEMP.Add(histFromFile);

                    }

                    // The new list replaces _listHistory only after every entry has parsed, so a
                    // failure part-way leaves the cleared list rather than a partial one.
                    _listHistory = _listHistory_TEMP;

                }
                else if (item.Text != shownCardID)
                {
                    // A card read and not saved has no rides left to show once another card was
                    // shown, and none of that card's may be shown or saved under this one.
                    _listHistory.Clear();
                }

                SetTextToLog(textBoxForLog_OnLogTab, "カード選択後、DataGridViewへのデータ作成に成功しました。");

            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "カード選択後、データのGridViewへの設定でエラーが発生しました。" + ex.ToString());
            }


            //DataGridViewの要素を作成する
            SetDataToGridView_OnHistorytab(curCardName_TEMP, false);

            // InitializeComponent disables the three source radios, so they only show where the
            // rows came from; this one marks file history only.
            SetRadioButton(radioButton_FileHistory, true);
        }

        /// <summary>
        /// カード名入力ボックスの内容が変更された際にイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <remarks>
        /// エンター押下で呼ばれる文字数制限で無性に呼ばれる
        /// </remarks>
        private void textBox_CardName_OnCardTab_TextChanged(object sender, EventArgs e)
        {
            //空白は無効
            if (textBox_CardName_OnCardTab.Text.Length == 0)
            {
                // An empty box never saves. Clearing the text, as the selection handler does
                // before filling it, therefore keeps the stored name.
                return;
            }
            //内部が変更がないときもなし
            if (textBox_CardName_OnCardTab.Text == _curCardName)
            {
                // Equal text means code set the current name, as the selection handler does, so
                // nothing is saved.
                return;
            }
            //選択されていないとき無効
            if (listViewForCardHistory_OnCardTab.SelectedItems.Count == 0)
            {
                // Without a selected card there is no key to store the new name under.
                return;
            }

            // TextChanged fires on every change, so every keystroke that passes these checks
            // renames the card and rewrites its file.
            _curCardName = textBox_CardName_OnCardTab.Text;
            ListViewItem item = this.listViewForCardHistory_OnCardTab.SelectedItems[0];

            //名前変更してデータを内部変更
            try
            {
                if (_cardsData.ContainsKey(item.Text))
                {
                    // Only a card held in _cardsData gets the name stored and saved. For a card
                    // that was read but not saved, only _curCardName changes, and the next save of
                    // that card uses it.
                    _cardsData[item.Text].NickName = _curCardName;

                    //ファイル作成
                    string pathTemp = Path.Combine(saveFilePathCardData, item.Text + ".xml");

                    // Save reports a bool that only chooses the log line; exceptions from it go to
                    // the catch below.
                    bool resultSave = _cardsData[item.Text].Save(pathTemp);

                    if (resultSave)
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "カードの名前変更を保存しました");
                    }
                    else
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "カードの名前変更の保存に失敗しました");
                    }
                }
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "カードの名前変更でエラーが発生しました。" + ex.ToString());
            }

        }

        /// <summary>
        /// 選択データの削除ボタンがクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteCardData_OnCardTab_Click(object sender, EventArgs e)
        {
            // Nothing is deleted when no card is selected.
            if (listViewForCardHistory_OnCardTab.SelectedItems.Count == 0)
            {
                return;
            }


            ListViewItem item = this.listViewForCardHistory_OnCardTab.SelectedItems[0];

            //リストビューからデータを削除し、内部辞書からも削除する
            SetTextToLog(textBoxForLog_OnLogTab, "リストビューの項目を削除します  カードUID: " + item.Text);

            try
            {
                // File.Delete raises no error when the file does not exist, so a card that was
                // listed but never saved is still removed from the list. A locked or protected
                // file throws, and then neither _cardsData nor the list view changes.
                System.IO.File.Delete(Path.Combine(saveFilePathCardData, item.Text + ".xml"));
                SetTextToLog(textBoxForLog_OnLogTab, "過去データの削除に成功しました。  カードUID: " + item.Text);

                //ファイル削除と同時に、オンメモリのデータも削除する
                if (_cardsData.ContainsKey(item.Text))
                {
                    if (_cardsData.Remove(item.Text))
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "過去データファイルの削除に成功しました。  カードUID: " + item.Text);
                    }
                    else
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "過去データファイルの削除に失敗しました。  カードUID: " + item.Text);
                    }
                }

                // The list view item is removed last, after the file and the dictionary entry, so
                // a failure in either step leaves the card listed. The grid and _listHistory are
                // not touched.
                listViewForCardHistory_OnCardTab.Items.Remove(item);

            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "過去データの削除でエラーが発生しました。" + ex.ToString());
            }





        }

        /// <summary>
        /// チェックボックスがチェックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxChangeListviewType_OnCardTab_CheckedChanged(object sender, EventArgs e)
        {
            //リストビューのタイトルを表示切替
            if (checkBoxChangeListviewType_OnCardTab.Checked)
            {
                // Details shows the UID and name columns defined in InitializeComponent, filled
                // from each item's two sub-items. LargeIcon shows only the icon and the UID text.
                listViewForCardHistory_OnCardTab.View = System.Windows.Forms.View.Details;
            }
            else
            {
                listViewForCardHistory_OnCardTab.View = System.Windows.Forms.View.LargeIcon;
            }

        }
        #endregion


        #region HistoryTab Click event
        /// <summary>
        /// 選択セルへ出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOutputToCell_OnHistory_Click(object sender, EventArgs e)
        {
            try
            {

                // The whole of _listShowdata goes to the host, so the output is exactly what the
                // grid shows. The list is empty when no card has been read or selected.
                _appbase.Excel_OutputToSelcetedCell(_listShowdata);
                SetTextToLog(textBoxForLog_OnLogTab, $" 選択セルへ出力する");
            }
            catch (Exception ex)
            {
                // Errors from the host go to a message box, not to the log.
                MessageBox.Show("The following error occurred: " + ex.Message);
            }



        }

        /// <summary>
        /// DataGridViewのセルをクリックしたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewForCardData_OnHistoryTab_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // Clicks on the header row carry RowIndex -1 and keep the row that was clicked
                // before.
                _grdViewSelectedIndex_clicked = e.RowIndex;
            }
        }

        /// <summary>
        /// スケジュールへ出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOutputToSchdule_OnHistoryTab_Click(object sender, EventArgs e)
        {
            try
            {
                // The index is -1 until a data cell is clicked, and the button does nothing until
                // then. A new read does not reset the index, so an index beyond the current rows
                // throws and ends in the message box.
                if (_grdViewSelectedIndex_clicked != -1)
                {
                    // The text comes from _listShowdata, while the ID and date come from
                    // _listHistory at the same index, so the two lists must stay in step row for
                    // row.
                    var allMessage = "入場駅:" + _listShowdata[_grdViewSelectedIndex_clicked].InStationName +
                    " 出場駅:" + _listShowdata[_grdViewSelectedIndex_clicked].OutStationName +
                    " 年月日:" + _listShowdata[_grdViewSelectedIndex_clicked].UseDateTime +
                    " 運賃:" + _listShowdata[_grdViewSelectedIndex_clicked].Charge;

                    var title = "入:" + _listShowdata[_grdViewSelectedIndex_clicked].InStationName + " => 出:" + _listShowdata[_grdViewSelectedIndex_clicked].OutStationName;
                    // HistoryIndex is written with at least eight digits, zero padded; for
                    // example, 42 becomes "00000042".
                    var logID = _listHistory[_grdViewSelectedIndex_clicked].HistoryIndex.ToString("D8");
                    var useDate = _listHistory[_grdViewSelectedIndex_clicked].UseDate;
                    SetTextToLog(textBoxForLog_OnLogTab, " 入出場駅（スケジュールへ出力）　→" + allMessage);


                    // The ride's date, the station title, the full text and the eight-digit ID are
                    // handed to the host's Outlook_OutputToSchdule.
                    _appbase.Outlook_OutputToSchdule(useDate, title, allMessage, logID);

                    SetTextToLog(textBoxForLog_OnLogTab, $" スケジュールへ出力する　→" + allMessage);
                }



            }
            catch (Exception ex)
            {

                MessageBox.Show("The following error occurred: " + ex.Message);
            }


        }

        /// <summary>
        /// クリップボードに出力
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOutputToClipboard_OnHistoryTab_Click(object sender, EventArgs e)
        {
            try
            {
                // HtmlOutput.MakeHtml builds one HTML string from every row in _listShowdata.
                string cpHTML = HtmlOutput.MakeHtml(_listShowdata);
                // Clipboard.SetText with a single argument stores the string in the Unicode text
                // format. Clipboard access needs the STA UI thread, which is where this handler
                // runs.
                Clipboard.SetText(cpHTML);

                SetTextToLog(textBoxForLog_OnLogTab, $" クリップボードへ出力");
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error occurred: " + ex.Message + "in HTML output to Clipboard");
            }
            
        }


        /// <summary>
        /// メールアイテムを作る
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_MakeMailItem_HistoryTab_Click(object sender, EventArgs e)
        {
            try
            {
                string html = HtmlOutput.MakeHtml(_listShowdata);

                // The same HTML the clipboard button makes goes to the host's
                // Outlook_MakeMailItem.
                _appbase.Outlook_MakeMailItem(html);

                SetTextToLog(textBoxForLog_OnLogTab, $" クリップボードへ出力");
            }
            catch (Exception ex)
            {
                MessageBox.Show("The following error occurred: " + ex.Message + "in HTML output to Mail Item Making.");
            }
            
        }



        #endregion


        #region 内部処理
        /// <summary>
        /// Felica貫通部 パース
        /// </summary>
        /// <param name="data"></param>
        private void parse_tag(byte[] data)
        {
            try
            {
                textBoxForLog_OnLogTab.BeginInvoke(new MethodInvoker(() =>
                {
                    // 18 bytes are logged: the 16 bytes of a history block followed by the two
                    // status bytes, the layout that CutExtraBuffer_BySW1SW2 checks. The bytes are
                    // read when the queued call runs, after the caller has moved on.
                    textBoxForLog_OnLogTab.Text += "Suica履歴データ：" + BitConverter.ToString(data, 0, 18) + "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }

        /// <summary>
        /// FelicaのUID
        /// </summary>
        /// <param name="data"></param>
        private void parse_tag_UID(byte[] data)
        {
            try
            {
                textBoxForLog_OnLogTab.BeginInvoke(new MethodInvoker(() =>
                {
                    // The first 10 bytes of the reply buffer are logged, whatever the reply length
                    // was.
                    textBoxForLog_OnLogTab.Text += "UIDデータ：" + BitConverter.ToString(data, 0, 10) + "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }


        /// <summary>
        /// 接続しているRFIDリーダが見つかったかどうかを判定する
        /// </summary>
        /// <param name="readerNames"></param>
        /// <returns>
        /// false ... リーダが見つかった
        /// true ... リーダが見つからなかった（処理が失敗した）
        /// </returns>
        private bool NoReaderFound(ICollection<string> readerNames, TextBox txtBox)
        {
            // A null list and an empty list are handled the same way: the warning is queued
            // between blank lines, and true tells the caller to stop.
            if (readerNames == null)
            {
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    txtBox.Text += _logCarigeReturnForLog;
                    txtBox.Text += _warngin_noReadConnected;
                    txtBox.Text += _logCarigeReturnForLog;
                }));

                return true;
            }

            if (readerNames.Count == 0)
            {
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    txtBox.Text += _logCarigeReturnForLog;
                    txtBox.Text += _warngin_noReadConnected;
                    txtBox.Text += _logCarigeReturnForLog;
                }));

                return true;
            }

            //ログに書き込む
            this._selectedIndex = 0;
            SetLineBreakOnLog(txtBox);

            // Reaching here means at least one reader exists. _selectedIndex has just been set to
            // 0, and ChooseRfidReader reads it, so the first reader found is the one used.
            return false;
        }

        /// <summary>
        ///  ATR情報の各バイトを16進2桁と
        /// " "(半角スペース)区切りにした文字列を返す。
        /// </summary>
        /// <param name="arr"></param>
        /// <returns></returns>
        private string NoBarATR(byte[] arr)
        {
            // A null ATR gives an empty string.
            if (arr == null)
            {
                return string.Empty;
            }

            var atr = string.Empty;
            foreach (var item in arr)
            {
                // Each byte becomes two upper-case hex digits followed by a space: { 0x3B, 0x8F }
                // gives "3B 8F ", and the trailing space is kept.
                atr += string.Format("{0:X2}", item) + " ";
            }

            return atr;
        }

        /// <summary>
        /// SW1とSW2の区切りである[90][00]を検知して、余分なバッファを削除する。
        /// 0x00-0x0Fのデータが取れたことを確認して返す。
        /// </summary>
        /// <param name="data"></param>
        /// <returns>
        ///  成功 ... 0x00-0x0Fのデータ
        ///  失敗 ... null
        /// </returns>
        private byte[] CutExtraBuffer_BySW1SW2(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // The 16-byte result starts zeroed and is filled only when the status check passes.
            byte[] arr = new byte[16];
            for (int i = 0; i < arr.Length; i++)
            {
                arr[i] = 0;
            }

            // data must hold at least 18 bytes; both callers pass a 256-byte receive buffer. A
            // reply of 16 data bytes followed by status 90 00 gives those 16 bytes. A two-byte
            // error reply such as 6A 82 sits at the start, leaves bytes 16 and 17 zero in a fresh
            // buffer, and gives null.
            if (data[16] == 0x90 && data[17] == 0x00)
            {
                for (int i = 0; i < arr.Length; i++)
                {
                    arr[i] = data[i];
                }
            }
            else
            {
                return null;
            }

            return arr;
        }

        /// <summary>
        /// 現在時刻 + ログを作成して、
        /// 非同期でログ文を作成する
        /// </summary>
        /// <param name="text"></param>
        private void SetTextToLog(TextBox txtBox, string text)
        {
            // The append runs later on the UI thread, so this can be called from the import task.
            // The timestamp is taken when the queued call runs, not when this method is called.
            try
            {
                // BeginInvoke throws when no window handle exists yet; the catch then drops the
                // message without a trace.
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    txtBox.Text += GetYMDTime() + text + "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }



        }

        /// <summary>
        /// 現在時刻 + ログを作成して、
        /// 同期でログ文を作成する。
        /// </summary>
        /// <param name="text"></param>
        private void SetTextToLog_NoInvoke(TextBox txtBox, string text)
        {
            // Writes at once, so it must run on the UI thread. Its text can appear ahead of
            // earlier messages that SetTextToLog has queued but not yet run.
            try
            {
                var time = GetYMDTime();

                txtBox.Text += time + text + "\r\n";
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }



        }

        /// <summary>
        /// テキストボックスの常設時間の文字列バージョン
        /// </summary>
        /// <returns></returns>
        private string GetYMDTime()
        {
            // The stamp is the year, month and day as eight digits, a space, then the unpadded
            // hour, minutes, seconds and milliseconds joined by colons, and finally ": ".
            return DateTime.Now.ToString(@"yyyyMMdd H:mm:ss:fff") + ": ";
        }

        /// <summary>
        /// ログテキストボックスにバーで区切りのための文字列設定
        /// </summary>
        private void SetLogBarsOnLog(TextBox txtBox)
        {
            try
            {
                // Queued like SetTextToLog, so the bar keeps its order among the other queued log
                // lines.
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    txtBox.Text += _logBarsForLogSeparate;
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            

        }

        /// <summary>
        /// ログテキストボックスに改行のための文字列設定
        /// </summary>
        private void SetLineBreakOnLog(TextBox txtBox)
        {
            try
            {
                // The blank line is queued too, so it keeps its place among the queued messages.
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    txtBox.Text += "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            


        }

        /// <summary>
        /// チェックボックスをチェック非同期
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="check"></param>
        private void SetCheckBox(CheckBox checkBox, bool check)
        {
            try
            {
                // Setting Checked raises the check box's CheckedChanged handler, here later on the
                // UI thread.
                checkBox.BeginInvoke(new MethodInvoker(() =>
                {
                    checkBox.Checked = check;
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            

        }

        /// <summary>
        /// チェックボックスをチェック　通常
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="check"></param>
        private void SetCheckBox_NoInvoke(CheckBox checkBox, bool check)
        {
            try
            {
                // Setting Checked here raises CheckedChanged at once, on the calling thread.
                checkBox.Checked = check;
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }

        /// <summary>
        /// カード Listビューに項目追加
        /// </summary>
        /// <param name="listView"></param>
        /// <param name="itemText"></param>
        private void AddListViewItem(ListView listView, string itemText, string cardName)
        {
            try
            {
                // The whole add is queued, so the items from LoadCardDataDict appear after Load
                // returns.
                listView.BeginInvoke(new MethodInvoker(() =>
                {
                    // An item with the same text is a card that is already listed. The queued call
                    // returns without adding a copy and without updating the shown name.
                    for (int i = 0; i < listView.Items.Count; i++)
                    {
                        if (listView.Items[i].Text == itemText)
                        {
                            return;
                        }
                    }

                    //項目for ListviewPanel
                    var item = new ListViewItem(new string[] { itemText, cardName });

                    //カードID
                    item.Text = itemText;

                    //カードの画像
                    item.ImageIndex = 0;

                    //項目を追加
                    listViewForCardHistory_OnCardTab.Items.Add(item);
                }));

            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }


        /// <summary>
        /// RadioButtonをチェック非同期
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="check"></param>
        private void SetRadioButton(RadioButton radioButton, bool check)
        {
            try
            {
                // Checking one radio unchecks the others in its container; all three source radios
                // sit on the history tab page.
                radioButton.BeginInvoke(new MethodInvoker(() =>
                {
                    radioButton.Checked = check;
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
        }

        /// <summary>
        /// RadioButtonをチェック 同期
        /// </summary>
        /// <param name="checkBox"></param>
        /// <param name="check"></param>
        private void SetRadioButton_NoInvoke(RadioButton radioButton, bool check)
        {
            try
            {
                // Sets the radio at once, so it needs the UI thread.
                radioButton.Checked = check;
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }

        /// <summary>
        /// 駅データを読み込む。ロード状況によっては問題がある。
        /// </summary>
        /// <returns></returns>
        private async Task<bool> LoadStationData_NoInvoke()
        {
            try
            {
                Tuple<bool, StationsData> tpStation = null;


                // A loaded _stations is kept, so a call after a successful load neither reads
                // files nor logs anything.
                if (_stations == null)
                {
                    // LoadXmlsAsync returns a flag together with the data, and only a true flag
                    // makes the data current.
                    tpStation = await SFStationUtil.LoadXmlsAsync(saveFilePathStationData);
                    
                    //作成の成功
                    if (tpStation.Item1)
                    {
                        _stations = tpStation.Item2;
                        SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "駅名データの読み込みに成功しました。\r\n");
                        // The disabled OK check box in the station group shows that station data
                        // is ready.
                        SetCheckBox_NoInvoke(checkBoxShowOKStateForStationCodeUse_OnSettingTab, true);
                    }
                    else  //作成の失敗
                    {
                        SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "辞書の読み込みに失敗しました。\r\n");
                        SetCheckBox_NoInvoke(checkBoxShowOKStateForStationCodeUse_OnSettingTab, false);
                    }

                }
            }
            catch (Exception ex)
            {
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "辞書の読み込みでエラーが発生しました。\r\n" + ex.Message + "\r\n");
                // Every path returns true, so callers learn the outcome from the log and the OK
                // check box, not from the result.
                return true;
            }

            return true;
        }

        /// <summary>
        /// 駅データを読み込む。ロード状況によっては問題がある。
        /// </summary>
        /// <returns></returns>
        private async Task<bool> LoadStationData()
        {
            // The same steps as LoadStationData_NoInvoke, except that logging and the check box go
            // through BeginInvoke. This lets it work when the await resumes on a thread pool
            // thread, as it does inside the import task.
            try
            {
                Tuple<bool, StationsData> tpStation = null;
                

                // The import handler sets _stations to null just before calling, so this check
                // lets the new files be read.
                if (_stations == null)
                {
                    

                    tpStation = await SFStationUtil.LoadXmlsAsync(saveFilePathStationData);
                    //作成の成功
                    if (tpStation.Item1)
                    {
                        _stations = tpStation.Item2;
                        SetTextToLog(textBoxForLog_OnLogTab, "駅名データの読み込みに成功しました。\r\n");
                        SetCheckBox(checkBoxShowOKStateForStationCodeUse_OnSettingTab, true);
                    }
                    else  //作成の失敗
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "駅名データの読み込みに失敗しました。\r\n");
                        SetCheckBox(checkBoxShowOKStateForStationCodeUse_OnSettingTab, false);
                    }

                }
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "駅名データの読み込みでエラーが発生しました。\r\n" + ex.Message + "\r\n");
                return true;
            }

            return true;
        }


        /// <summary>
        /// ダウンロードフォルダを検索してかえす。
        /// 失敗した場合はデスクトップフォルダを返す
        /// </summary>
        /// <returns></returns>
        private string GetDownloadPath()
        {
            // An exception leaves this empty, and the import handler then opens the dialog at the
            // drive root.
            var downloadPath = string.Empty;
            try
            {
                var pathDeskSp = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
                // Personal is the user's documents folder.
                var pathDocSp = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

                var pathLoc = pathDeskSp.Replace("Desktop", "");

                // Built the same way as pathLoc, so the two are equal and the first Contains test
                // below is always true.
                string userFolderLoc = pathDeskSp.Replace("Desktop", "");

                // Only the literal text MyDocuments is removed; a documents path that lacks it
                // stays whole.
                string docFolderLoc = pathDocSp.Replace("MyDocuments", "");

                if (pathLoc.Contains(userFolderLoc) && docFolderLoc.Contains(userFolderLoc))
                {
                    downloadPath = pathLoc;
                    var tempPathForDownload = pathLoc + "Downloads\\";


                    if (Directory.Exists(tempPathForDownload))
                    {
                        //Download folderはまだ一時的なものであり、移行する可能性がある。
                        downloadPath = pathLoc + "Downloads\\";
                    }
                    else
                    {
                        // This falls back to the desktop folder when there is no Downloads
                        // folder.
                        downloadPath = pathDeskSp;
                    }
                }
                else
                {
                    downloadPath = pathDeskSp;
                }

            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
            }
            

            // The result ends with a separator when it is the Downloads folder and has none when
            // it is the desktop.
            return downloadPath;
        }


        /// <summary>
        /// 読み取りボタンクリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void ButtonCardRead_OnHistoryTab_Click(object sender, EventArgs e)
        {
            //Card ID のクリア
            try
            {
                // An empty _curCardID marks that no UID has been read yet; the check after the
                // reader code relies on this.
                _curCardID = string.Empty;


                if (_listHistory != null)
                {
                    if (_listHistory.Count != 0)
                    {
                        // The previous card's rides are dropped so that the block reads append to
                        // an empty list.
                        _listHistory.Clear();
                    }
                }

                if (_listShowdata != null)
                {
                    if (_listShowdata.Count != 0)
                    {
                        // SetDataToGridView_OnHistorytab needs _listShowdata cleared before it
                        // appends the new rows, and this clear provides that.
                        _listShowdata.Clear();
                    }
                }

                SetCheckBox(checkBoxReaderCheck_OnLogTab, false);

                // The unbinding is queued and runs at the first await below, when the UI thread
                // gets control back.
                dataGridViewForCardData_OnHistoryTab.BeginInvoke(new MethodInvoker(() =>
                {
                    dataGridViewForCardData_OnHistoryTab.DataSource = null;

                }));
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "リストとDatagridViewのクリア。\r\n" + ex.Message + "\r\n");
            }


            SetTextToLog(textBoxForLog_OnLogTab, "Suicaカード 読み取り関数開始");

            try
            {
                // Opens a system-scope PC/SC context, which is released when the using ends.
                var contextFactory = ContextFactory.Instance;
                using (ISCardContext context = contextFactory.Establish(SCardScope.System))
                {
                    // GetReaders lists the names of the attached readers.
                    var readerNames = context.GetReaders();

                    //リーダー検索
                    if (NoReaderFound(readerNames, textBoxForLog_OnLogTab))
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "Suicaカード 読み取り関数終了\r\n");

                        SetLogBarsOnLog(textBoxForLog_OnLogTab);

                        return;
                    }

                    // ChooseRfidReader returns the name at _selectedIndex, which NoReaderFound has
                    // just set to 0.
                    var readerName = ChooseRfidReader(readerNames);

                    if (readerName == string.Empty)
                    {
                        SetTextToLog(textBoxForLog_OnLogTab, "Suicaカード 読み取り関数終了\r\n");

                        SetLogBarsOnLog(textBoxForLog_OnLogTab);

                        return;
                    }

                    // The reader check box on the Log tab shows that a reader was picked for this
                    // read.
                    SetCheckBox(checkBoxReaderCheck_OnLogTab, true);


                    CommandApdu retrieveUIDapdu;
                    CommandApdu selectFileAPDU;
                    CommandApdu readBinaryAPDU;


                    byte[] receiveBuffer;

                    // The UID exchange uses its own connection. That connection is closed before
                    // the file read opens a second one to the same reader.
                    using (var rfidReader = context.ConnectReader(readerName, SCardShareMode.Shared, SCardProtocol.Any))
                    {
                        // Class FF with GET DATA and P1 and P2 both 00 is the PC/SC reader command
                        // that asks for the card's identifier. Le 0 lets the reply be any length
                        // up to 256 bytes.
                        retrieveUIDapdu = new CommandApdu(IsoCase.Case2Short, rfidReader.Protocol)
                        {
                            CLA = 0xFF,
                            Instruction = InstructionCode.GetData,
                            P1 = 0x00,
                            P2 = 0x00,
                            Le = 0
                        };

                        // The transaction holds the card for this exchange and, with Leave, ends
                        // without resetting or ejecting it.
                        using (rfidReader.Transaction(SCardReaderDisposition.Leave))
                        {
                            SetTextToLog(textBoxForLog_OnLogTab, "Retrieving the UID .... ");

                            var sendPci = SCardPCI.GetPci(rfidReader.Protocol);
                            var receivePci = new SCardPCI(); // IO returned protocol control information.

                            receiveBuffer = new byte[256];
                            var command = retrieveUIDapdu.ToArray();

                            // Transmit returns how many bytes it wrote into receiveBuffer; the
                            // rest of the 256 bytes stay zero.
                            var bytesReceived = rfidReader.Transmit(
                                sendPci,
                                command,
                                command.Length,
                                receivePci,
                                receiveBuffer,
                                receiveBuffer.Length);

                            // ResponseApdu reads only the received bytes, taking the last two as
                            // SW1 and SW2 and the rest as data.
                            var responseApdu =
                                new ResponseApdu(receiveBuffer, bytesReceived, IsoCase.Case2Short, rfidReader.Protocol);

                            // The await hands the UI thread back for 10 ms, so queued log lines
                            // and the grid unbinding can run. The handler then resumes on the UI
                            // thread.
                            await Task.Delay(10);

                            WriteResponseApduToLog(responseApdu, textBoxForLog_OnLogTab);
                            //貫通処理          
                            parse_tag_UID(receiveBuffer);

                            var uid = string.Empty;
                            // HasData is false when the reply holds only the status bytes.
                            // _curCardID then stays empty, and the read ends without listing a
                            // card.
                            if (responseApdu.HasData)
                            {
                                uid += "Uid: " + BitConverter.ToString(responseApdu.GetData());

                                // The UID bytes in hyphenated hex, for example { 0x01, 0x2E, 0xA0
                                // } giving "01-2E-A0", become the card ID, the _cardsData key and
                                // the base of the saved file name.
                                _curCardID = BitConverter.ToString(responseApdu.GetData());
                            }
                            else
                            {
                                uid += "Uid: No uid received";
                            }

                            SetTextToLog(textBoxForLog_OnLogTab, uid);
                            SetLineBreakOnLog(textBoxForLog_OnLogTab);
                        }

                    }

                    //ファイル選択
                    using (var rfidReader = context.ConnectReader(readerName, SCardShareMode.Shared, SCardProtocol.Any))
                    {
                        // These two bytes are sent as the SELECT FILE command data.
                        byte[] cmdData = new byte[] { 0x0F, 0x09 };

                        // Case 4 carries the two bytes above as data and also expects a reply.
                        selectFileAPDU = new CommandApdu(IsoCase.Case4Short, rfidReader.Protocol)
                        {
                            CLA = 0xFF,
                            Instruction = InstructionCode.SelectFile,
                            P1 = 0x00,
                            P2 = 0x01,
                            Data = cmdData,
                            Le = 0
                        };

                        using (rfidReader.Transaction(SCardReaderDisposition.Leave))
                        {
                            SetTextToLog(textBoxForLog_OnLogTab, "SelectFile ....");

                            var sendPci = SCardPCI.GetPci(rfidReader.Protocol);
                            var receivePci = new SCardPCI();

                            receiveBuffer = new byte[256];
                            var command = selectFileAPDU.ToArray();

                            var bytesReceived = rfidReader.Transmit(
                                sendPci,
                                command,
                                command.Length,
                                receivePci,
                                receiveBuffer,
                                receiveBuffer.Length);

                            var responseApdu =
                                new ResponseApdu(receiveBuffer, bytesReceived, IsoCase.Case2Short, rfidReader.Protocol);

                            // A 50 ms pause after the select, which again lets queued UI work run.
                            await Task.Delay(50);

                            WriteResponseApduToLog(responseApdu, textBoxForLog_OnLogTab);

                            // Twenty blocks are requested whatever the card holds. A block that
                            // fails the status check is skipped, and the loop carries on.
                            for (int i = 0; i < 20; i++)
                            {
                                //以下、履歴
                                readBinaryAPDU = new CommandApdu(IsoCase.Case2Short, rfidReader.Protocol);
                                readBinaryAPDU.CLA = 0xFF;
                                readBinaryAPDU.Instruction = InstructionCode.ReadBinary;
                                readBinaryAPDU.P1 = 0x00;
                                // The block number goes in P2, so blocks 0 to 19 are read in
                                // order, and _listHistory keeps that order.
                                readBinaryAPDU.P2 = (byte)i;
                                readBinaryAPDU.Le = 0;

                                SetTextToLog(textBoxForLog_OnLogTab, "Read Binary ....");

                                // A new buffer for each block: a short error reply leaves no bytes
                                // of the block before in it, and the queued log of that block still
                                // reads its own bytes.
                                receiveBuffer = new byte[256];
                                var commandBinary = readBinaryAPDU.ToArray();

                                // Sent with the protocol information set up for the select, inside
                                // the same transaction.
                                var bytesReceived2 = rfidReader.Transmit(
                                    sendPci,
                                    commandBinary,
                                    commandBinary.Length,
                                    receivePci,
                                    receiveBuffer,
                                    receiveBuffer.Length);

                                var responseApdu2 =
                                    new ResponseApdu(receiveBuffer, bytesReceived2, IsoCase.Case2Extended, rfidReader.Protocol);

                                await Task.Delay(10);

                                WriteResponseApduToLog(responseApdu2, textBoxForLog_OnLogTab);
                                //貫通処理
                                parse_tag(receiveBuffer);

                                //履歴データはここで切り取られる。
                                byte[] formatedHistoryData = CutExtraBuffer_BySW1SW2(receiveBuffer);

                                //基本情報取得
                                if (formatedHistoryData != null)
                                {
                                    HistoryInOutStation histTemp = new HistoryInOutStation(formatedHistoryData, true);

                                    // A block judged to be initial data is kept out of
                                    // _listHistory, but WriteHistoryInOutStationToLog still logs
                                    // its fields.
                                    if (histTemp.IsInitialData())
                                    {
                                        SetTextToLog(textBoxForLog_OnLogTab, "初期化されていないデータです。");
                                    }
                                    else
                                    {
                                        _listHistory.Add(histTemp);
                                    }


                                    //ログ整形
                                    WriteHistoryInOutStationToLog(histTemp, textBoxForLog_OnLogTab);
                                }


                                SetLineBreakOnLog(textBoxForLog_OnLogTab);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the reader work. Before the UID is read, _curCardID stays
                // empty and the read ends below; after it, the steps below run with the blocks
                // gathered so far.
                SetTextToLog(textBoxForLog_OnLogTab, "カードの読み込み関数でエラーが発生しました。\r\n" + ex.Message + "\r\n");
            }

            // With no card ID read, as with no card on the reader, there is no card to list or save.
            if (_curCardID == string.Empty)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "Suicaカード 読み取り関数終了\r\n");

                SetLogBarsOnLog(textBoxForLog_OnLogTab);

                return;
            }

            //履歴データ カードデータとファイル履歴の統合
            // >> 履歴データをリストからDataGridViewへ転送 
            var curCardName_TEMP = string.Empty;
            try
            {
                // The saves below name the card just read: its saved nickname, or none for a card
                // not held in _cardsData, never the name of the card selected before the read.
                _curCardName = _cardsData.ContainsKey(_curCardID) ? _cardsData[_curCardID].NickName : string.Empty;

                // The merge with the saved file runs only when the setting asks for card plus past
                // history and _cardsData holds this card. _cardsData gains entries in
                // LoadCardDataDict and whenever a card's file is saved.
                if (radioButtonCardDataAndHistoryData_OnSettingTab.Checked)
                {
                    if (_cardsData.ContainsKey(_curCardID))
                    {
                        // Marks the grid's source as card plus file history.
                        SetRadioButton(radioButton_CardAndHistory, true);

                        //ファイルから読み込む
                        List<HistoryInOutStation> _listHistoryFromFile = new List<HistoryInOutStation>();
                        // The same rebuild as in the card tab's selection handler: the raw text
                        // becomes bytes, and the two flags come from the saved entry.
                        foreach (var item in _cardsData[_curCardID].HistoryList)
                        {
                            //何も足りない情報はないので推定利用駅はtrueをいれる
                            var histFromFile = new HistoryInOutStation(SFCardUtil.GetBytes_ByParsing(item.RawDataForSave_DashType), true);
                            histFromFile.AdditionalUserData.Application = item.Application;
                            histFromFile.AdditionalUserData.Private = item.Private;
                            _listHistoryFromFile.Add(histFromFile);

                        }


                        //カードデータとファイルデータのマージ
                        var pairMergeCardHist = SFCardUtil.MergeListsWithoutOverlapping(_listHistory, _listHistoryFromFile);


                        if (pairMergeCardHist.Item1)
                        {
                            SetTextToLog(textBoxForLog_OnLogTab, "カードデータとファイルデータのマージに成功しました。");

                            //重複削除
                            if (pairMergeCardHist.Item2)
                            {
                                SetTextToLog(textBoxForLog_OnLogTab, "重複データを削除しました。");
                            }
                            else
                            {
                                SetTextToLog(textBoxForLog_OnLogTab, "重複データは有りませんでした。");
                            }
                        }
                        else
                        {
                            SetTextToLog(textBoxForLog_OnLogTab, "カードデータとファイルデータのマージに失敗しました。");
                        }

                        // Only this branch sets the name passed to the list view; elsewhere it
                        // stays empty. An item that is already listed keeps its name, because
                        // AddListViewItem skips known IDs.
                        curCardName_TEMP = _cardsData[_curCardID].NickName;
                    }
                    else
                    {
                        // The setting asks for past history, but _cardsData holds no file for this
                        // card, so only the card's own blocks are shown.
                        SetRadioButton(radioButton_CardRead, true);
                    }
                }
                else
                {
                    //カードのみ
                    SetRadioButton(radioButton_CardRead, true);
                }

            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "カードデータと履歴データ（ファイル）のデータマージでエラーが発生しました。\r\n" + ex.Message + "\r\n");
            }

            
            //自動保存
            try
            {
                // The check box mirrors _setting.AutoSaveCardHistory through its handler.
                if (checkBoxAutoSaveCardHistory_OnSettingTab.Checked)
                {
                    CardHistory cardHistory = new CardHistory();
                    // GetCardHistoryForSave fills cardHistory from the name, ID and rides. On a
                    // false result the file is left alone.
                    if (cardHistory.GetCardHistoryForSave(string.Empty, _curCardName, _curCardID, _listHistory))
                    {
                        var savePathTemp = Path.Combine(saveFilePathCardData, _curCardID + ".xml");
                        // The file is named after the card ID and sits in the card data folder.
                        SerializeUtil.Serialize<CardHistory>(savePathTemp, cardHistory);
                        // The card tab shows, renames and saves the card from _cardsData, which now
                        // holds what the file holds.
                        _cardsData[_curCardID] = cardHistory;

                        SetTextToLog(textBoxForLog_OnLogTab, savePathTemp + "にてファイルを保存しました。");
                    }
                }
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "カードの自動保存に失敗しました。\r\n" + ex.Message + "\r\n");
            }
            



            //ここでDataGridViewへ設定する
            SetDataToGridView_OnHistorytab(curCardName_TEMP);

            SetTextToLog(textBoxForLog_OnLogTab, "Suicaカード 読み取り関数終了");

            SetLogBarsOnLog(textBoxForLog_OnLogTab);
        }

        /// <summary>
        /// DataGridViewにHistoryから得た表示データをセットする
        /// </summary>
        /// <param name="cardNickName">カードの識別名</param>
        /// <param name="addListView">カードリーダのリストビューに表示するかどうかの選択。ファイル読み込みの場合はfalseを指定する</param>
        private void SetDataToGridView_OnHistorytab(string cardNickName, bool addListView = true)
        {
            try
            {
                //乗車駅Formatとして表示する
                if (_listHistory != null)
                {
                    // This method only appends to _listShowdata and never clears it, so callers
                    // clear _listShowdata before calling it. Otherwise the previous rows stay in
                    // front of the new ones.
                    if (_listHistory.Count != 0)
                    {
                        //リストの表示用データを算出
                        SFCardUtil.CalcEachCharge(_listHistory);
                        //画面表示用の地名を取得
                        SFStationUtil.SetShowData090F(_stations, _listHistory, _setting.UsingAbbrCompanyName);

                        for (int i = 0; i < _listHistory.Count; i++)
                        {
                            // Each record's AdditionalUserData becomes the grid row at the same
                            // index.
                            _listShowdata.Add(_listHistory[i].AdditionalUserData);
                        }
                    }
                }

                //カードリーダのリストビューに表示するかどうか
                if (addListView)
                {
                    //Fellicaの項目をリストビューへの追加
                    AddListViewItem(listViewForCardHistory_OnCardTab, _curCardID, cardNickName);
                }

                //GridViewにデータを表示
                dataGridViewForCardData_OnHistoryTab.BeginInvoke(new MethodInvoker(() =>
                {
                    // A List<T> raises no change events, so the grid is unbound and then bound
                    // again to the same list to show its new contents.
                    dataGridViewForCardData_OnHistoryTab.DataSource = null;

                    dataGridViewForCardData_OnHistoryTab.ClearSelection();

                    dataGridViewForCardData_OnHistoryTab.DataSource = _listShowdata;

                    // Binding selects the first cell, and this second ClearSelection removes that
                    // selection so no row looks chosen.
                    dataGridViewForCardData_OnHistoryTab.ClearSelection();

                    //左上のHeader幅を調整
                    dataGridViewForCardData_OnHistoryTab.Refresh();
                }));

                // Logged as soon as the rebind is queued, which is before the grid actually shows
                // the rows.
                SetTextToLog(textBoxForLog_OnLogTab, "DataGridViewのデータ設定に成功しました。");
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "駅名辞書の使用と利用金額、表示データの設定でエラーが発生しました。\r\n" + ex.Message + "\r\n");
            }

        }


        /// <summary>
        /// responseApduからログへ書き込む
        ///  SW1, SW2: NULL ... "" or " "
        /// </summary>
        /// <param name="responseApdu"></param>
        /// <param name="txtBox"></param>
        private void WriteResponseApduToLog(ResponseApdu responseApdu, TextBox txtBox)
        {
            try
            {
                // A null response only assigns the log text to itself, so nothing is added.
                if (responseApdu == null)
                {
                    txtBox.BeginInvoke(new MethodInvoker(() =>
                    {
                        txtBox.Text = txtBox.Text ?? "";
                    }));

                    return;
                }

                txtBox.BeginInvoke(new MethodInvoker(() =>
                {

                    // SW1 and SW2 print as decimal numbers, so status 90 00 shows as "SW1: 144,
                    // SW2: 0".
                    txtBox.Text += "SW1: " + responseApdu.SW1.ToString() +
                         ", SW2: " + responseApdu.SW2.ToString() +
                         "\r\nLength: " + responseApdu.Length.ToString() + "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }
            
        }

        /// <summary>
        /// ログ部分
        /// </summary>
        /// <param name="history"></param>
        /// <param name="txtBox"></param>
        private void WriteHistoryInOutStationToLog(HistoryInOutStation history, TextBox txtBox)
        {
            try
            {
                if (history == null)
                {
                    return;
                }


                // The properties are read when the queued call runs on the UI thread. The
                // remaining amount is padded to four digits, so 850 prints as 0850.
                txtBox.BeginInvoke(new MethodInvoker(() =>
                {
                    //利用年月
                    txtBox.Text += history.UseDate_ShowName + ":" + history.UseDate.ToString(@"yyyy/MM/dd") + " ";
                    //入場エリアコード
                    txtBox.Text += history.AreaCodeIn_ShowName + ":" + history.AreaCodeInByte_Hex + " ";
                    //入場路線コード
                    txtBox.Text += history.StationCodeIn_Line_ShowName + ":" + history.StationCodeIn_Line_Hex + " ";
                    //入場駅コード
                    txtBox.Text += history.StationCodeIn_Station_ShowName + ":" + history.StationCodeIn_Station_Hex + " ";
                    //出場エリアコード
                    txtBox.Text += history.AreaCodeOut_ShowName + ":" + history.AreaCodeOutByte_Hex + " ";

                    //出場路線コード
                    txtBox.Text += history.StationCodeOut_Line_ShowName + ":" + history.StationCodeOut_Line_Hex + " ";
                    //出場駅コード
                    txtBox.Text += history.StationCodeOut_Station_ShowName + ":" + history.StationCodeOut_Station_Hex + " ";

                    //残額
                    txtBox.Text += history.RemainingAmount_ShowName + ":" + history.RemainingAmount.ToString("0000") + " ";

                    txtBox.Text += "\r\n";
                }));
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;
                return;
            }

        }


        /// <summary>
        /// リーダを選択し名前を返す関数
        /// </summary>
        /// <param name="readerNames"></param>
        /// <returns></returns>
        public string ChooseRfidReader(IList<string> readerNames)
        {
            // Public, but it reads _selectedIndex, which only NoReaderFound sets; if it is called
            // before that, the index is still -1 and it returns null.
            SetTextToLog(textBoxForLog_OnLogTab, "Available readers: ");

            try
            {
                // Every reader name is logged together with its position.
                for (var i = 0; i < readerNames.Count; i++)
                {
                    var textInReaders = "ReaderID: " + i.ToString() + " ,Reader Name:" + readerNames[i] + "\r\n";

                    SetTextToLog(textBoxForLog_OnLogTab, textInReaders);
                }

                SetTextToLog(textBoxForLog_OnLogTab, "Which reader is an RFID reader? \r\n");

                //最初にみつけたリーダに接続する
                int choice = this._selectedIndex;

                // With _selectedIndex at 0 and at least one reader, this returns the first
                // reader's name.
                if (choice >= 0 && choice <= readerNames.Count)
                {
                    SetLineBreakOnLog(textBoxForLog_OnLogTab);

                    return readerNames[choice];
                }

            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, "Readerの選択でエラーが発生しました。内容:" + ex.Message);
            }

            // Reached after an index that fails the test or after an exception; the caller gets
            // null.
            SetTextToLog(textBoxForLog_OnLogTab, "An invalid number has been entered.\r\n");

            return null;
        }


        /// <summary>
        /// データグリッドビューのSell編集コミットのイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewForCardData_OnHistoryTab_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // The sender is the history grid, the only grid wired to this handler.
            System.Windows.Forms.DataGridView dgv = (System.Windows.Forms.DataGridView)sender;

            //check data
            if (dgv.IsCurrentCellDirty)
            {
                // For checkboxes to commit data as soon as they are clicked.
                dgv.CommitEdit(DataGridViewDataErrorContexts.Commit);

                // CommitEdit raises CellValueChanged right away, so a checkbox click has already
                // saved the card file before this line logs.
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "GridViewにてCurrenCellChanged");
            }
        }

        /// <summary>
        /// GridViewのセルが値が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dataGridViewForCardData_OnHistoryTab_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Runs for every committed cell change; only the Application and Private columns
                // go on to change data and save.
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "GridViewにてEdit Or Clickしました。");

                //1列目が適用済みのコラムかどうか
                if (dataGridViewForCardData_OnHistoryTab.Columns[e.ColumnIndex].Name == "Application")
                {
                    // The column names match the ShowData090F property names because the grid
                    // generates its columns from the bound list.
                    DataGridViewCheckBoxCell cbc = (DataGridViewCheckBoxCell)dataGridViewForCardData_OnHistoryTab.Rows[e.RowIndex].Cells["Application"];

                    //チェックボックスの値を取り出してリストの属性値を変更
                    _listHistory[e.RowIndex].AdditionalUserData.Application = (bool)cbc.Value;

                    //表示用データに関しても値を変更しておく
                    _listShowdata[e.RowIndex].Application = (bool)cbc.Value;

                    // The same row index is written in both lists, which is correct only while the
                    // lists stay in step.
                    SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "申請済みを変更しました。" + e.RowIndex.ToString() + "行目");
                }
                else if (dataGridViewForCardData_OnHistoryTab.Columns[e.ColumnIndex].Name == "Private")
                {
                    //10列目
                    DataGridViewCheckBoxCell cbc = (DataGridViewCheckBoxCell)dataGridViewForCardData_OnHistoryTab.Rows[e.RowIndex].Cells["Private"];

                    //チェックボックスの値を取り出してリストの属性値を変更
                    _listHistory[e.RowIndex].AdditionalUserData.Private = (bool)cbc.Value;

                    //表示用データに関しても値を変更しておく
                    _listShowdata[e.RowIndex].Private = (bool)cbc.Value;

                    SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "プライベートを変更しました。" + e.RowIndex.ToString() + "行目");
                }
                else
                {
                    //変更項目がない
                    return;
                }


                //保存処理
                CardHistory cardHistory = new CardHistory();
                // Saves all of _listHistory under _curCardID, so after selecting a saved card, or
                // after a read, the file written is that card's file.
                if (cardHistory.GetCardHistoryForSave(string.Empty, _curCardName, _curCardID, _listHistory))
                {
                    var savePathTemp = Path.Combine(saveFilePathCardData, _curCardID + ".xml");
                    SerializeUtil.Serialize<CardHistory>(savePathTemp, cardHistory);
                    // _cardsData gets the object that was just written, so the card tab shows and
                    // renames what the file holds.
                    _cardsData[_curCardID] = cardHistory;

                    SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, savePathTemp + "にてファイルを保存しました。");
                }


                //保存して HTML作成の際に;値がうまく取れない。Update()関数で解消できるか試す
                dataGridViewForCardData_OnHistoryTab.Update();

            }
            catch (Exception ex)
            {
                // Only a fixed failure line is logged; the exception text is not.
                var ERR = ex.Message; 
                
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "ファイル保存でエラーが発生しました。");
                
            }
        }

        /// <summary>
        /// GridViewからの値が変更されたとき
        /// </summary>
        /// <param name="columnIndex"></param>
        /// <param name="rowIndex"></param>
        private void CellEditAndSave(int columnIndex, int rowIndex)
        {
            // Column 0 stands for Application and column 9 for Private. The history record takes
            // the grid row's value only when the two differ, and otherwise nothing is saved.
            try
            {
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "GridViewにてEdit Or Clickしました。");

                //1列目が適用済みのコラムかどうか
                if (columnIndex == 0)
                {
                    if (_listHistory[rowIndex].AdditionalUserData.Application != _listShowdata[rowIndex].Application)
                    {
                        _listHistory[rowIndex].AdditionalUserData.Application = _listShowdata[rowIndex].Application;
                    }
                    else
                    {
                        return;
                    }
                }
                //10列目 が プライベートの列
                else if (columnIndex == 9)//Private
                {
                    if (_listHistory[rowIndex].AdditionalUserData.Private != _listShowdata[rowIndex].Private)
                    {
                        _listHistory[rowIndex].AdditionalUserData.Private = _listShowdata[rowIndex].Private;
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    //変更項目がない
                    return;
                }


                //保存処理
                CardHistory cardHistory = new CardHistory();
                // Saving follows the same steps as the cell-change handler.
                if (cardHistory.GetCardHistoryForSave(string.Empty, _curCardName, _curCardID, _listHistory))
                {
                    var savePathTemp = Path.Combine(saveFilePathCardData, _curCardID + ".xml");
                    SerializeUtil.Serialize<CardHistory>(savePathTemp, cardHistory);
                    _cardsData[_curCardID] = cardHistory;

                    SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, savePathTemp + "にてファイルを保存しました。");
                }
            }
            catch (Exception ex)
            {

                var ERR = ex.Message;

                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "ファイル保存でエラーが発生しました。");

            }
        }

        /// <summary>
        /// 表示用データの全てを確認して一つでも変更が合った場合、保存する
        /// </summary>
        private void SaveCardData()
        {
            // Walks every grid row and copies any Application or Private value that differs into
            // _listHistory at the same index, so _listHistory must be at least as long as
            // _listShowdata.
            try
            {
                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "GridViewにて値がEditされました。");
                //最後にGridViewの要素と比較して違う部分を更新する
                var changedExist = false;
                for (int i = 0; i < _listShowdata.Count; i++)
                {
                    if (_listHistory[i].AdditionalUserData.Application != _listShowdata[i].Application)
                    {
                        _listHistory[i].AdditionalUserData.Application = _listShowdata[i].Application;

                        // Several changed rows still lead to a single save: changes on rows 2 and
                        // 5 set the flag twice but write the file once.
                        changedExist = true;
                    }

                    if (_listHistory[i].AdditionalUserData.Private != _listShowdata[i].Private)
                    {
                        _listHistory[i].AdditionalUserData.Private = _listShowdata[i].Private;

                        changedExist = true;
                    }
                }


                //変更があるとき　保存処理
                if (!changedExist)
                {
                    // When nothing differs, no file is written.
                    return;
                }

                CardHistory cardHistory = new CardHistory();
                if (cardHistory.GetCardHistoryForSave(string.Empty, _curCardName, _curCardID, _listHistory))
                {
                    var savePathTemp = Path.Combine(saveFilePathCardData, _curCardID + ".xml");
                    SerializeUtil.Serialize<CardHistory>(savePathTemp, cardHistory);
                    _cardsData[_curCardID] = cardHistory;

                    SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, savePathTemp + "にてファイルを保存しました。");
                }
            }
            catch (Exception ex)
            {
                var ERR = ex.Message;

                SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "ファイル保存でエラーが発生しました。");

            }

        }


        

        /// <summary>
        /// タブが変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tabControlForCardReader_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Logged on every tab change, including changes made by code.
            SetTextToLog(textBoxForLog_OnLogTab, "タブが変更された");

            try
            {
                //グリッドビューが好転していときに、選択状態をクリアにするため
                dataGridViewForCardData_OnHistoryTab.ClearSelection();

                //左上のHeader幅を調整
                dataGridViewForCardData_OnHistoryTab.Refresh();
            }
            catch (Exception ex)
            {
                // Errors here are ignored.
                var ERR = ex.Message;
                return;
            }
            
        }
        #endregion

        #region Log Button
        /// <summary>
        /// カードリーダ接続チェック ボタンがクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCheckReaders_OnLogTab_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a new block of log text with a bar.
                SetLogBarsOnLog(textBoxForLog_OnLogTab);

                SetTextToLog(textBoxForLog_OnLogTab, "リーダーのチェック関数を開始します。\r\n\r\n");
                // The check box is cleared first and is set again only after the reader status has
                // been read.
                SetCheckBox(checkBoxReaderCheck_OnLogTab, false);

                // Uses its own PC/SC context, separate from any read, and disposes it when the
                // using ends.
                using (var ctx = ContextFactory.Instance.Establish(SCardScope.System))
                {
                    #region - リーダー確認
                    var readerNames = ctx.GetReaders();

                    // When no reader is found, the warning from NoReaderFound is the last log
                    // line, with no closing message or bar.
                    if (NoReaderFound(readerNames, textBoxForLog_OnLogTab))
                    {
                        return;
                    }
                    #endregion

                    // Direct share mode connects to the reader itself, so its status can be read
                    // with no card present. The first reader listed is the one checked.
                    using (var reader = ctx.ConnectReader(readerNames[0], SCardShareMode.Direct, SCardProtocol.Unset))
                    {
                        // GetStatus supplies the names, protocol, state and ATR that are logged
                        // below.
                        var status = reader.GetStatus();
                        SetTextToLog(textBoxForLog_OnLogTab, "Reader names: {" + string.Join(", ", status.GetReaderNames()) + "}\r\n");
                        SetTextToLog(textBoxForLog_OnLogTab, "Protocol: {" + status.Protocol + "}\r\n");
                        SetTextToLog(textBoxForLog_OnLogTab, "State: {" + status.State + "}\r\n");
                        // A null ATR is replaced by an empty array, so the line shows nothing
                        // between the braces; NoBarATR handles null by itself.
                        SetTextToLog(textBoxForLog_OnLogTab, "ATR: { " + BitConverter.ToString(status.GetAtr() ?? new byte[0]) + "}\r\n");
                        SetTextToLog(textBoxForLog_OnLogTab, "ATR: { " + NoBarATR(status.GetAtr()) + "}\r\n");

                        comboBoxReaderNames_OnLogTab.BeginInvoke(new MethodInvoker(() =>
                        {
                            // The names are appended to whatever the combo box already holds.
                            comboBoxReaderNames_OnLogTab.Items.AddRange(status.GetReaderNames());
                        }));

                        //チェックボックスをチェック状態へ
                        SetCheckBox(checkBoxReaderCheck_OnLogTab, true);
                    }
                }


                SetTextToLog(textBoxForLog_OnLogTab, "リーダーのチェック関数を終了します。\r\n\r\n");
                SetLogBarsOnLog(textBoxForLog_OnLogTab);
            }
            catch (Exception ex)
            {
                // Any failure ends the check without a log line, and the reader check box stays
                // unchecked.
                var ERR = ex.Message;
                return;
            }
            

        }
        #endregion

        #region Settingからイベント

        /// <summary>
        /// 一番初めに検出されたカードリーダを使用する
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxFirstDetectedReader_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // InitializeComponent makes this check box checked and disabled, and attaches the
            // handler only after Checked is set, so no click reaches this handler.
            _setting.UseFirstDetectedCardReader = checkBoxFirstDetectedReader_OnSettingTab.Checked;
            //制御も転送
            UpDateCardReaderAndHistoryGroupBoxItems_OnSettingTab();

        }


        /// <summary>
        /// カードリーダ選択のコンボボックス選択が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxChoiseCardReader_OnSettingTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen name is kept in _setting and written to setting.xml on dispose.
            _setting.CardReaderName = comboBoxChoiseCardReader_OnSettingTab.SelectedItem.ToString();
        }

        /// <summary>
        /// 現在のカードデータのみ
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonOnlyCardData_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // Clicking one radio of the pair raises both this handler and its partner's. Both set
            // the same UseCardHistory, so the order in which they run does not matter.
            if (radioButtonOnlyCardData_OnSettingTab.Checked)
            {
                _setting.UseCardHistory = false;
            }
            else
            {
                _setting.UseCardHistory = true;
            }

            //制御も転送
            UpDateCardReaderAndHistoryGroupBoxItems_OnSettingTab();


        }

        /// <summary>
        /// 現在のカード履歴＋過去履歴
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonCardDataAndHistoryData_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // The mirror of the card-only handler.
            if (radioButtonCardDataAndHistoryData_OnSettingTab.Checked)
            {
                _setting.UseCardHistory = true;
            }
            else
            {
                _setting.UseCardHistory = false;
            }

            //制御も転送
            UpDateCardReaderAndHistoryGroupBoxItems_OnSettingTab();

        }




        /// <summary>
        /// カードリーダと履歴グループの動き制御
        /// </summary>
        private void UpDateCardReaderAndHistoryGroupBoxItems_OnSettingTab()
        {
            // The reader combo box is usable only when the first detected reader is not to be
            // used.
            if (_setting.UseFirstDetectedCardReader == false)
            {
                comboBoxChoiseCardReader_OnSettingTab.Enabled = true;
            }
            else
            {
                comboBoxChoiseCardReader_OnSettingTab.Enabled = false;
            }
            
            // The maximum count field is usable only when past history is on.
            if (_setting.UseCardHistory)
            {
                numericUpDownMaxRecordData_OnSettingTab.Enabled = true;
            }
            else
            {
                numericUpDownMaxRecordData_OnSettingTab.Enabled = false;
            }

        }


        /// <summary>
        /// 駅名データを使用する
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonUseStationCodeTable_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            if (radioButtonUseStationCodeTable_OnSettingTab.Checked)
            {
                _setting.UsingStationAndCompanyName = true;
            }
            else
            {
                _setting.UsingStationAndCompanyName = false;
            }
            // Enables or disables the station buttons to match the new value.
            UpDateStationDataGroupBoxItems_OnSettingTab();
        }

        /// <summary>
        /// 駅名データを使用しない
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void radioButtonNotUseStationCodeTable_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // Both station radios read radioButtonUseStationCodeTable_OnSettingTab, so whichever
            // of the pair fires first, both write the same value.
            if (radioButtonUseStationCodeTable_OnSettingTab.Checked)
            {
                _setting.UsingStationAndCompanyName = true;
            }
            else
            {
                _setting.UsingStationAndCompanyName = false;
            }
            UpDateStationDataGroupBoxItems_OnSettingTab();
        }

        /// <summary>
        /// 自動保存にする
        /// のコントロール操作が変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxAutoSaveCardHistory_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // The value is stored at once and saved with the rest on dispose.
            if (checkBoxAutoSaveCardHistory_OnSettingTab.Checked)
            {
                _setting.AutoSaveCardHistory = true;
            }
            else
            {
                _setting.AutoSaveCardHistory = false;
            }
        }

        /// <summary>
        /// 省略名使用のチェックボックスが変更されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBoxUsingAbbrCompanyName_OnSettingTab_CheckedChanged(object sender, EventArgs e)
        {
            // Stored at once; SetDataToGridView_OnHistorytab reads it the next time the rows are
            // rebuilt.
            _setting.UsingAbbrCompanyName = checkBoxUsingAbbrCompanyName_OnSettingTab.Checked;
        }

        /// <summary>
        /// 省略名チェックボックスの更新
        /// </summary>
        private void UpdatecheckBoxUsingAbbrCompanyName()
        {
            // Setting Checked raises the handler above, which writes the same value back.
            checkBoxUsingAbbrCompanyName_OnSettingTab.Checked = _setting.UsingAbbrCompanyName;
            return;
        }


        /// <summary>
        /// 駅情報制御
        /// </summary>
        private void UpDateStationDataGroupBoxItems_OnSettingTab()
        {
            // The OK check box is left as it is. It is disabled in InitializeComponent and set
            // only by the station loaders and the clear button.
            if (_setting.UsingStationAndCompanyName)
            {
                checkBoxUsingAbbrCompanyName_OnSettingTab.Enabled = true;
                buttonDownLoadStationExcel_OnSettingTab.Enabled = true;
                buttonImportStationCodeExcel_OnSettingTab.Enabled = true;
                buttonClearStationCodeExcel_OnSettingTab.Enabled = true;
            }
            else
            {
                checkBoxUsingAbbrCompanyName_OnSettingTab.Enabled = false;
                buttonDownLoadStationExcel_OnSettingTab.Enabled = false;
                buttonImportStationCodeExcel_OnSettingTab.Enabled = false;
                buttonClearStationCodeExcel_OnSettingTab.Enabled = false;
            }

        }


        /// <summary>
        /// エクセルをダウンロードボタンがクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDownLoadStationExcel_OnSettingTab_Click(object sender, EventArgs e)
        {
            //公開されているフリーソフトから駅情報をダウンロードしてくる
            SetTextToLog(textBoxForLog_OnLogTab, "駅名データをダウンロードするサイトを開きます。");

            var aboutURL = @"http://www.stationdata.example/index.php";
            
            try
            {
                // Process.Start with an address string opens it through the shell in the default
                // browser; a failure is logged.
                Process.Start(aboutURL);

                SetTextToLog(textBoxForLog_OnLogTab, aboutURL + " 標準のブラウザでを開きました。");
            }
            catch (Exception ex)
            {
                SetTextToLog(textBoxForLog_OnLogTab, ex.Message);
            }
        }

        /// <summary>
        /// StationCode.xlsx（エクセル）を読み込むボタンが押されたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonImportStationCodeExcel_OnSettingTab_Click(object sender, EventArgs e)
        {
            try
            {
                //ダウンロードフォルダを探す
                var pathTemp = GetDownloadPath();

                var ofd = new System.Windows.Forms.OpenFileDialog();
                //初期表示するファイル名を設定する。
                ofd.FileName = "StationCode.xlsx";

                // An empty path, which comes from an exception in GetDownloadPath, falls back to
                // the drive root.
                if (string.Empty == pathTemp)
                {
                    ofd.InitialDirectory = "C:\\";
                }
                else
                {
                    ofd.InitialDirectory = pathTemp;
                }

                ofd.Filter = "XLSXファイル(*.xlsx)|*.xlsx";
                ofd.FilterIndex = 2;
                ofd.Title = "開くファイルを選択してください";
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                ofd.RestoreDirectory = true;
                //存在しないファイルの名前が指定されたとき警告を表示する
                ofd.CheckFileExists = true;
                //存在しないパスが指定されたとき警告を表示する
                ofd.CheckPathExists = true;

                // Nothing further happens after a cancelled dialog.
                if (ofd.ShowDialog() == DialogResult.OK)
                {
                    SetTextToLog(textBoxForLog_OnLogTab, ofd.FileName + " 駅名データのファイルを読み込みます。");
                    

                    System.Diagnostics.Stopwatch swReadExcel = new System.Diagnostics.Stopwatch();
                    bool resConvert = false;

                    // The task is not awaited, so the handler returns at once while the conversion
                    // and reload run on a thread pool thread. Inside the task, only
                    // BeginInvoke-based helpers and LoadStationData touch the UI.
                    Task.Run(async () =>
                    {
                        swReadExcel.Start(); //ストップウォッチを開始する
                        
                        // SaveXmlsAsync converts the chosen workbook into files in the station
                        // folder and reports success as a bool.
                        resConvert = await SFStationUtil.SaveXmlsAsync(ofd.FileName, saveFilePathStationData);

                        swReadExcel.Stop();  //ストップウォッチを止める
                

                        var resMess = string.Empty;
                        if (resConvert)
                        {
                            resMess = "駅名データのエクセルの変換に成功しました。";
                        }
                        else
                        {
                            resMess = "駅名データのエクセルの変換に失敗しました。";
                        }
                        SetTextToLog(textBoxForLog_OnLogTab, resMess);
                        // The stopwatch covers only the conversion; 1520 elapsed milliseconds logs
                        // as 変換時間は1520msec です。
                        SetTextToLog(textBoxForLog_OnLogTab, "変換時間は" + swReadExcel.ElapsedMilliseconds.ToString() + "msec です。");


                        //ここまで来ていったん成功して、エクセルの読み込みまで終ってると判断すする
                        //一度非同期で読み込んでしまいます。コンフィグにおける読み込み操作
                        // The data loaded before this import is let go, so the load reads the new files.
                        _stations = null;
                        // The reload runs whatever the conversion result was and reads whatever
                        // files the station folder now holds.
                        await LoadStationData();

                        // This message follows the conversion result, not the outcome of the
                        // reload.
                        if (resConvert)
                        {
                            resMess =  "駅名データの確保に成功しました。";
                        }
                        else
                        {
                            resMess = "駅名データの確保に失敗しました。";
                        }                       


                        SetTextToLog(textBoxForLog_OnLogTab, resMess);
                    });

                    
                }

                //フォームの作成時、チェックが付いていてDBの読み込みが出来ている
                //だめーな場合、チェックボックスの状態が不完全で変換に失敗・読み込みに失敗ではすまない状態になる。
                checkBoxShowOKStateForStationCodeUse_OnSettingTab.Update();
            }
            catch (Exception ex)
            {
                // Errors from building or showing the dialog are logged here; errors inside the
                // task are not caught by this catch.
                SetTextToLog(textBoxForLog_OnLogTab, ex.Message);
            }

        }

        /// <summary>
        /// 駅名データのクリアボタンをクリックされたとき
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClearStationCodeExcel_OnSettingTab_Click(object sender, EventArgs e)
        {
            // Runs on the UI thread, so the direct log write is used.
            SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, "駅名データのファイルを削除します。");

            //駅名データ本体を削除する
            var resultDel = SFStationUtil.DeleteStationsDataXml(saveFilePathStationData);

            var res = string.Empty;
            // The in-memory data is dropped only after the files have been deleted.
            if (resultDel)
            {
                res = "駅名データファイルの削除とデータの開放に成功しました。";
                // The OK indicator goes off at once.
                SetCheckBox_NoInvoke(checkBoxShowOKStateForStationCodeUse_OnSettingTab, false);

                //登録していた情報を解放する
                try
                {
                    // Each area's station list is emptied before the reference is dropped. When
                    // nothing was loaded, _stations is null, the first Clear throws, and the catch
                    // ignores it.
                    _stations.Area0.Stations.Clear();
                    _stations.Area1.Stations.Clear();
                    _stations.Area2.Stations.Clear();
                    _stations.Area3.Stations.Clear();
                    _stations = null;
                }
                catch(Exception ex)
                {
                    var ERR = ex.Message;
                }
                finally
                {
                    // The finally leaves _stations null whether or not the clears succeeded, so a
                    // later load reads the folder again.
                    _stations = null;

                }
            }
            else
            {
                // A failed delete keeps the loaded data and the OK state.
                res = "駅名データファイルの削除に失敗しました。";
            }

            SetTextToLog_NoInvoke(textBoxForLog_OnLogTab, res);
        }


        #endregion




    }
}
