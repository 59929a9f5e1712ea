namespace TravelCharge
{
    partial class UserControl_FelicaPanel
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tabControlForCardReader = new System.Windows.Forms.TabControl();
            this.tabPage1_Histroy = new System.Windows.Forms.TabPage();
            this.radioButton_FileHistory = new System.Windows.Forms.RadioButton();
            this.radioButton_CardAndHistory = new System.Windows.Forms.RadioButton();
            this.radioButton_CardRead = new System.Windows.Forms.RadioButton();
            this.dataGridViewForCardData_OnHistoryTab = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel_OnHistoryTab = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxExcel_OnHistoryTab = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_InExcelExportGroup = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOutputToExcelFomat_OnHistoryTab = new System.Windows.Forms.Button();
            this.buttonOutputToCell_OnHistory = new System.Windows.Forms.Button();
            this.groupBoxOutlook_OnHistoryTab = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel_InOutlookExportGroup = new System.Windows.Forms.TableLayoutPanel();
            this.buttonOutputToSchdule_OnHistoryTab = new System.Windows.Forms.Button();
            this.buttonOutputToClipboard_OnHistoryTab = new System.Windows.Forms.Button();
            this.button_MakeMailItem_HistoryTab = new System.Windows.Forms.Button();
            this.buttonCardRead_OnHistoryTab = new System.Windows.Forms.Button();
            this.tabPage2_Log = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel_OnLogTab = new System.Windows.Forms.TableLayoutPanel();
            this.textBoxForLog_OnLogTab = new System.Windows.Forms.TextBox();
            this.panelLeft_OnLogTab = new System.Windows.Forms.Panel();
            this.buttonCheckReaders_OnLogTab = new System.Windows.Forms.Button();
            this.checkBoxReaderCheck_OnLogTab = new System.Windows.Forms.CheckBox();
            this.comboBoxReaderNames_OnLogTab = new System.Windows.Forms.ComboBox();
            this.tabPage3_Card = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel_OnCardTab = new System.Windows.Forms.TableLayoutPanel();
            this.listViewForCardHistory_OnCardTab = new System.Windows.Forms.ListView();
            this.columnHeader_01_UID = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_02_CardName = new System.Windows.Forms.ColumnHeader();
            this.tableLayoutPanelEachData_OnCardTab = new System.Windows.Forms.TableLayoutPanel();
            this.label_ID_OnCardTab = new System.Windows.Forms.Label();
            this.label_NickName_OnCardTab = new System.Windows.Forms.Label();
            this.label_Icon_OnCardTab = new System.Windows.Forms.Label();
            this.textBox_ID_OnCardTab = new System.Windows.Forms.TextBox();
            this.textBox_CardName_OnCardTab = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxChangeListviewType_OnCardTab = new System.Windows.Forms.CheckBox();
            this.buttonDeleteCardData_OnCardTab = new System.Windows.Forms.Button();
            this.tabPage4_Setting = new System.Windows.Forms.TabPage();
            this.tableLayoutPanelSetting = new System.Windows.Forms.TableLayoutPanel();
            this.groupBoxCardReader = new System.Windows.Forms.GroupBox();
            this.checkBoxAutoSaveCardHistory_OnSettingTab = new System.Windows.Forms.CheckBox();
            this.comboBoxChoiseCardReader_OnSettingTab = new System.Windows.Forms.ComboBox();
            this.checkBoxFirstDetectedReader_OnSettingTab = new System.Windows.Forms.CheckBox();
            this.radioButtonCardDataAndHistoryData_OnSettingTab = new System.Windows.Forms.RadioButton();
            this.labelShowMaxRecordData_OnSettingTab = new System.Windows.Forms.Label();
            this.numericUpDownMaxRecordData_OnSettingTab = new System.Windows.Forms.NumericUpDown();
            this.radioButtonOnlyCardData_OnSettingTab = new System.Windows.Forms.RadioButton();
            this.groupBoxStationData = new System.Windows.Forms.GroupBox();
            this.checkBox_OpenDownLoading_OnSettingTab = new System.Windows.Forms.CheckBox();
            this.checkBoxUsingAbbrCompanyName_OnSettingTab = new System.Windows.Forms.CheckBox();
            this.buttonClearStationCodeExcel_OnSettingTab = new System.Windows.Forms.Button();
            this.buttonDownLoadStationExcel_OnSettingTab = new System.Windows.Forms.Button();
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab = new System.Windows.Forms.CheckBox();
            this.buttonImportStationCodeExcel_OnSettingTab = new System.Windows.Forms.Button();
            this.radioButtonNotUseStationCodeTable_OnSettingTab = new System.Windows.Forms.RadioButton();
            this.radioButtonUseStationCodeTable_OnSettingTab = new System.Windows.Forms.RadioButton();
            this.imageList_listViewForCardHistory_OnCardTab = new System.Windows.Forms.ImageList(this.components);
            this.tabControlForCardReader.SuspendLayout();
            this.tabPage1_Histroy.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForCardData_OnHistoryTab)).BeginInit();
            this.tableLayoutPanel_OnHistoryTab.SuspendLayout();
            this.groupBoxExcel_OnHistoryTab.SuspendLayout();
            this.tableLayoutPanel_InExcelExportGroup.SuspendLayout();
            this.groupBoxOutlook_OnHistoryTab.SuspendLayout();
            this.tableLayoutPanel_InOutlookExportGroup.SuspendLayout();
            this.tabPage2_Log.SuspendLayout();
            this.tableLayoutPanel_OnLogTab.SuspendLayout();
            this.panelLeft_OnLogTab.SuspendLayout();
            this.tabPage3_Card.SuspendLayout();
            this.tableLayoutPanel_OnCardTab.SuspendLayout();
            this.tableLayoutPanelEachData_OnCardTab.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage4_Setting.SuspendLayout();
            this.tableLayoutPanelSetting.SuspendLayout();
            this.groupBoxCardReader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRecordData_OnSettingTab)).BeginInit();
            this.groupBoxStationData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControlForCardReader
            // 
            this.tabControlForCardReader.Controls.Add(this.tabPage1_Histroy);
            this.tabControlForCardReader.Controls.Add(this.tabPage2_Log);
            this.tabControlForCardReader.Controls.Add(this.tabPage3_Card);
            this.tabControlForCardReader.Controls.Add(this.tabPage4_Setting);
            this.tabControlForCardReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlForCardReader.Location = new System.Drawing.Point(0, 0);
            this.tabControlForCardReader.Name = "tabControlForCardReader";
            this.tabControlForCardReader.SelectedIndex = 0;
            this.tabControlForCardReader.Size = new System.Drawing.Size(1534, 460);
            this.tabControlForCardReader.TabIndex = 0;
            this.tabControlForCardReader.SelectedIndexChanged += new System.EventHandler(this.tabControlForCardReader_SelectedIndexChanged);
            // 
            // tabPage1_Histroy
            // 
            this.tabPage1_Histroy.Controls.Add(this.radioButton_FileHistory);
            this.tabPage1_Histroy.Controls.Add(this.radioButton_CardAndHistory);
            this.tabPage1_Histroy.Controls.Add(this.radioButton_CardRead);
            this.tabPage1_Histroy.Controls.Add(this.dataGridViewForCardData_OnHistoryTab);
            this.tabPage1_Histroy.Controls.Add(this.tableLayoutPanel_OnHistoryTab);
            this.tabPage1_Histroy.Location = new System.Drawing.Point(4, 28);
            this.tabPage1_Histroy.Name = "tabPage1_Histroy";
            this.tabPage1_Histroy.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1_Histroy.Size = new System.Drawing.Size(1526, 428);
            this.tabPage1_Histroy.TabIndex = 0;
            this.tabPage1_Histroy.Text = "カード履歴";
            this.tabPage1_Histroy.UseVisualStyleBackColor = true;
            // 
            // radioButton_FileHistory
            // 
            this.radioButton_FileHistory.AutoSize = true;
            this.radioButton_FileHistory.Enabled = false;
            this.radioButton_FileHistory.Location = new System.Drawing.Point(636, 6);
            this.radioButton_FileHistory.Name = "radioButton_FileHistory";
            this.radioButton_FileHistory.Size = new System.Drawing.Size(151, 22);
            this.radioButton_FileHistory.TabIndex = 15;
            this.radioButton_FileHistory.TabStop = true;
            this.radioButton_FileHistory.Text = "ファイル履歴のみ";
            this.radioButton_FileHistory.UseVisualStyleBackColor = true;
            // 
            // radioButton_CardAndHistory
            // 
            this.radioButton_CardAndHistory.AutoSize = true;
            this.radioButton_CardAndHistory.Enabled = false;
            this.radioButton_CardAndHistory.Location = new System.Drawing.Point(380, 6);
            this.radioButton_CardAndHistory.Name = "radioButton_CardAndHistory";
            this.radioButton_CardAndHistory.Size = new System.Drawing.Size(235, 22);
            this.radioButton_CardAndHistory.TabIndex = 14;
            this.radioButton_CardAndHistory.TabStop = true;
            this.radioButton_CardAndHistory.Text = "カード読み取りとファイル履歴";
            this.radioButton_CardAndHistory.UseVisualStyleBackColor = true;
            // 
            // radioButton_CardRead
            // 
            this.radioButton_CardRead.AutoSize = true;
            this.radioButton_CardRead.Enabled = false;
            this.radioButton_CardRead.Location = new System.Drawing.Point(206, 6);
            this.radioButton_CardRead.Name = "radioButton_CardRead";
            this.radioButton_CardRead.Size = new System.Drawing.Size(168, 22);
            this.radioButton_CardRead.TabIndex = 13;
            this.radioButton_CardRead.TabStop = true;
            this.radioButton_CardRead.Text = "カード読み取りのみ";
            this.radioButton_CardRead.UseVisualStyleBackColor = true;
            // 
            // dataGridViewForCardData_OnHistoryTab
            // 
            this.dataGridViewForCardData_OnHistoryTab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewForCardData_OnHistoryTab.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewForCardData_OnHistoryTab.Location = new System.Drawing.Point(202, 36);
            this.dataGridViewForCardData_OnHistoryTab.Margin = new System.Windows.Forms.Padding(5, 5, 5, 10);
            this.dataGridViewForCardData_OnHistoryTab.Name = "dataGridViewForCardData_OnHistoryTab";
            this.dataGridViewForCardData_OnHistoryTab.RowTemplate.Height = 27;
            this.dataGridViewForCardData_OnHistoryTab.Size = new System.Drawing.Size(1324, 391);
            this.dataGridViewForCardData_OnHistoryTab.TabIndex = 12;
            this.dataGridViewForCardData_OnHistoryTab.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewForCardData_OnHistoryTab_CellClick);
            this.dataGridViewForCardData_OnHistoryTab.CellContextMenuStripNeeded += new System.Windows.Forms.DataGridViewCellContextMenuStripNeededEventHandler(this.dataGridViewForCardData_OnHistoryTab_CellContextMenuStripNeeded);
            this.dataGridViewForCardData_OnHistoryTab.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewForCardData_OnHistoryTab_CellValueChanged);
            this.dataGridViewForCardData_OnHistoryTab.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridViewForCardData_OnHistoryTab_CurrentCellDirtyStateChanged);
            // 
            // tableLayoutPanel_OnHistoryTab
            // 
            this.tableLayoutPanel_OnHistoryTab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.tableLayoutPanel_OnHistoryTab.ColumnCount = 1;
            this.tableLayoutPanel_OnHistoryTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_OnHistoryTab.Controls.Add(this.groupBoxExcel_OnHistoryTab, 0, 2);
            this.tableLayoutPanel_OnHistoryTab.Controls.Add(this.groupBoxOutlook_OnHistoryTab, 0, 1);
            this.tableLayoutPanel_OnHistoryTab.Controls.Add(this.buttonCardRead_OnHistoryTab, 0, 0);
            this.tableLayoutPanel_OnHistoryTab.Location = new System.Drawing.Point(0, 3);
            this.tableLayoutPanel_OnHistoryTab.Name = "tableLayoutPanel_OnHistoryTab";
            this.tableLayoutPanel_OnHistoryTab.RowCount = 3;
            this.tableLayoutPanel_OnHistoryTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel_OnHistoryTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel_OnHistoryTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel_OnHistoryTab.Size = new System.Drawing.Size(200, 419);
            this.tableLayoutPanel_OnHistoryTab.TabIndex = 8;
            // 
            // groupBoxExcel_OnHistoryTab
            // 
            this.groupBoxExcel_OnHistoryTab.Controls.Add(this.tableLayoutPanel_InExcelExportGroup);
            this.groupBoxExcel_OnHistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxExcel_OnHistoryTab.Location = new System.Drawing.Point(3, 274);
            this.groupBoxExcel_OnHistoryTab.Name = "groupBoxExcel_OnHistoryTab";
            this.groupBoxExcel_OnHistoryTab.Size = new System.Drawing.Size(194, 142);
            this.groupBoxExcel_OnHistoryTab.TabIndex = 3;
            this.groupBoxExcel_OnHistoryTab.TabStop = false;
            this.groupBoxExcel_OnHistoryTab.Text = "Excel";
            // 
            // tableLayoutPanel_InExcelExportGroup
            // 
            this.tableLayoutPanel_InExcelExportGroup.ColumnCount = 1;
            this.tableLayoutPanel_InExcelExportGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_InExcelExportGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_InExcelExportGroup.Controls.Add(this.buttonOutputToExcelFomat_OnHistoryTab, 0, 1);
            this.tableLayoutPanel_InExcelExportGroup.Controls.Add(this.buttonOutputToCell_OnHistory, 0, 0);
            this.tableLayoutPanel_InExcelExportGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_InExcelExportGroup.Location = new System.Drawing.Point(3, 21);
            this.tableLayoutPanel_InExcelExportGroup.Name = "tableLayoutPanel_InExcelExportGroup";
            this.tableLayoutPanel_InExcelExportGroup.RowCount = 2;
            this.tableLayoutPanel_InExcelExportGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InExcelExportGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_InExcelExportGroup.Size = new System.Drawing.Size(188, 118);
            this.tableLayoutPanel_InExcelExportGroup.TabIndex = 0;
            // 
            // buttonOutputToExcelFomat_OnHistoryTab
            // 
            this.buttonOutputToExcelFomat_OnHistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOutputToExcelFomat_OnHistoryTab.Location = new System.Drawing.Point(3, 62);
            this.buttonOutputToExcelFomat_OnHistoryTab.Name = "buttonOutputToExcelFomat_OnHistoryTab";
            this.buttonOutputToExcelFomat_OnHistoryTab.Size = new System.Drawing.Size(182, 53);
            this.buttonOutputToExcelFomat_OnHistoryTab.TabIndex = 7;
            this.buttonOutputToExcelFomat_OnHistoryTab.Text = "フォーマットへ出力";
            this.buttonOutputToExcelFomat_OnHistoryTab.UseVisualStyleBackColor = true;
            // 
            // buttonOutputToCell_OnHistory
            // 
            this.buttonOutputToCell_OnHistory.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOutputToCell_OnHistory.Location = new System.Drawing.Point(3, 3);
            this.buttonOutputToCell_OnHistory.Name = "buttonOutputToCell_OnHistory";
            this.buttonOutputToCell_OnHistory.Size = new System.Drawing.Size(182, 53);
            this.buttonOutputToCell_OnHistory.TabIndex = 2;
            this.buttonOutputToCell_OnHistory.Text = "選択セルへ出力";
            this.buttonOutputToCell_OnHistory.UseVisualStyleBackColor = true;
            this.buttonOutputToCell_OnHistory.Click += new System.EventHandler(this.buttonOutputToCell_OnHistory_Click);
            // 
            // groupBoxOutlook_OnHistoryTab
            // 
            this.groupBoxOutlook_OnHistoryTab.Controls.Add(this.tableLayoutPanel_InOutlookExportGroup);
            this.groupBoxOutlook_OnHistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxOutlook_OnHistoryTab.Location = new System.Drawing.Point(3, 128);
            this.groupBoxOutlook_OnHistoryTab.Name = "groupBoxOutlook_OnHistoryTab";
            this.groupBoxOutlook_OnHistoryTab.Size = new System.Drawing.Size(194, 140);
            this.groupBoxOutlook_OnHistoryTab.TabIndex = 2;
            this.groupBoxOutlook_OnHistoryTab.TabStop = false;
            this.groupBoxOutlook_OnHistoryTab.Text = "Outlook";
            // 
            // tableLayoutPanel_InOutlookExportGroup
            // 
            this.tableLayoutPanel_InOutlookExportGroup.ColumnCount = 1;
            this.tableLayoutPanel_InOutlookExportGroup.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_InOutlookExportGroup.Controls.Add(this.buttonOutputToSchdule_OnHistoryTab, 0, 0);
            this.tableLayoutPanel_InOutlookExportGroup.Controls.Add(this.buttonOutputToClipboard_OnHistoryTab, 0, 1);
            this.tableLayoutPanel_InOutlookExportGroup.Controls.Add(this.button_MakeMailItem_HistoryTab, 0, 2);
            this.tableLayoutPanel_InOutlookExportGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_InOutlookExportGroup.Location = new System.Drawing.Point(3, 21);
            this.tableLayoutPanel_InOutlookExportGroup.Name = "tableLayoutPanel_InOutlookExportGroup";
            this.tableLayoutPanel_InOutlookExportGroup.RowCount = 3;
            this.tableLayoutPanel_InOutlookExportGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel_InOutlookExportGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33F));
            this.tableLayoutPanel_InOutlookExportGroup.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 34F));
            this.tableLayoutPanel_InOutlookExportGroup.Size = new System.Drawing.Size(188, 116);
            this.tableLayoutPanel_InOutlookExportGroup.TabIndex = 9;
            // 
            // buttonOutputToSchdule_OnHistoryTab
            // 
            this.buttonOutputToSchdule_OnHistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOutputToSchdule_OnHistoryTab.Location = new System.Drawing.Point(3, 3);
            this.buttonOutputToSchdule_OnHistoryTab.Name = "buttonOutputToSchdule_OnHistoryTab";
            this.buttonOutputToSchdule_OnHistoryTab.Size = new System.Drawing.Size(182, 32);
            this.buttonOutputToSchdule_OnHistoryTab.TabIndex = 3;
            this.buttonOutputToSchdule_OnHistoryTab.Text = "スケジュールへ出力";
            this.buttonOutputToSchdule_OnHistoryTab.UseVisualStyleBackColor = true;
            this.buttonOutputToSchdule_OnHistoryTab.Click += new System.EventHandler(this.buttonOutputToSchdule_OnHistoryTab_Click);
            // 
            // buttonOutputToClipboard_OnHistoryTab
            // 
            this.buttonOutputToClipboard_OnHistoryTab.Location = new System.Drawing.Point(3, 41);
            this.buttonOutputToClipboard_OnHistoryTab.Name = "buttonOutputToClipboard_OnHistoryTab";
            this.buttonOutputToClipboard_OnHistoryTab.Size = new System.Drawing.Size(182, 32);
            this.buttonOutputToClipboard_OnHistoryTab.TabIndex = 5;
            this.buttonOutputToClipboard_OnHistoryTab.Text = "クリップボード(HTML)";
            this.buttonOutputToClipboard_OnHistoryTab.UseVisualStyleBackColor = true;
            this.buttonOutputToClipboard_OnHistoryTab.Click += new System.EventHandler(this.buttonOutputToClipboard_OnHistoryTab_Click);
            // 
            // button_MakeMailItem_HistoryTab
            // 
            this.button_MakeMailItem_HistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button_MakeMailItem_HistoryTab.Location = new System.Drawing.Point(3, 79);
            this.button_MakeMailItem_HistoryTab.Name = "button_MakeMailItem_HistoryTab";
            this.button_MakeMailItem_HistoryTab.Size = new System.Drawing.Size(182, 34);
            this.button_MakeMailItem_HistoryTab.TabIndex = 6;
            this.button_MakeMailItem_HistoryTab.Text = "メールアイテム(HTML)";
            this.button_MakeMailItem_HistoryTab.UseVisualStyleBackColor = true;
            this.button_MakeMailItem_HistoryTab.Click += new System.EventHandler(this.button_MakeMailItem_HistoryTab_Click);
            // 
            // buttonCardRead_OnHistoryTab
            // 
            this.buttonCardRead_OnHistoryTab.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.buttonCardRead_OnHistoryTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCardRead_OnHistoryTab.Location = new System.Drawing.Point(3, 3);
            this.buttonCardRead_OnHistoryTab.Name = "buttonCardRead_OnHistoryTab";
            this.buttonCardRead_OnHistoryTab.Size = new System.Drawing.Size(194, 119);
            this.buttonCardRead_OnHistoryTab.TabIndex = 1;
            this.buttonCardRead_OnHistoryTab.Text = "カード読み込み";
            this.buttonCardRead_OnHistoryTab.UseVisualStyleBackColor = true;
            this.buttonCardRead_OnHistoryTab.Click += new System.EventHandler(this.ButtonCardRead_OnHistoryTab_Click);
            // 
            // tabPage2_Log
            // 
            this.tabPage2_Log.Controls.Add(this.tableLayoutPanel_OnLogTab);
            this.tabPage2_Log.Location = new System.Drawing.Point(4, 28);
            this.tabPage2_Log.Name = "tabPage2_Log";
            this.tabPage2_Log.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2_Log.Size = new System.Drawing.Size(1526, 428);
            this.tabPage2_Log.TabIndex = 1;
            this.tabPage2_Log.Text = "Log";
            this.tabPage2_Log.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel_OnLogTab
            // 
            this.tableLayoutPanel_OnLogTab.ColumnCount = 2;
            this.tableLayoutPanel_OnLogTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel_OnLogTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel_OnLogTab.Controls.Add(this.textBoxForLog_OnLogTab, 1, 0);
            this.tableLayoutPanel_OnLogTab.Controls.Add(this.panelLeft_OnLogTab, 0, 0);
            this.tableLayoutPanel_OnLogTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_OnLogTab.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel_OnLogTab.Name = "tableLayoutPanel_OnLogTab";
            this.tableLayoutPanel_OnLogTab.RowCount = 1;
            this.tableLayoutPanel_OnLogTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_OnLogTab.Size = new System.Drawing.Size(1520, 422);
            this.tableLayoutPanel_OnLogTab.TabIndex = 7;
            // 
            // textBoxForLog_OnLogTab
            // 
            this.textBoxForLog_OnLogTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxForLog_OnLogTab.Location = new System.Drawing.Point(203, 3);
            this.textBoxForLog_OnLogTab.Multiline = true;
            this.textBoxForLog_OnLogTab.Name = "textBoxForLog_OnLogTab";
            this.textBoxForLog_OnLogTab.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBoxForLog_OnLogTab.Size = new System.Drawing.Size(1314, 416);
            this.textBoxForLog_OnLogTab.TabIndex = 0;
            this.textBoxForLog_OnLogTab.Text = "\r\n\r\n読み取る際のログをここに書き込みます。\r\n\r\n1. Card Readerの状態\r\n\r\n2. Card IDm, PMm\r\n\r\n3. Felica の履歴 (生データと解析データ)\r\n\r\n4. データ解析チェック\r\n\r\n";
            // 
            // panelLeft_OnLogTab
            // 
            this.panelLeft_OnLogTab.AutoScroll = true;
            this.panelLeft_OnLogTab.Controls.Add(this.buttonCheckReaders_OnLogTab);
            this.panelLeft_OnLogTab.Controls.Add(this.checkBoxReaderCheck_OnLogTab);
            this.panelLeft_OnLogTab.Controls.Add(this.comboBoxReaderNames_OnLogTab);
            this.panelLeft_OnLogTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelLeft_OnLogTab.Location = new System.Drawing.Point(3, 3);
            this.panelLeft_OnLogTab.Name = "panelLeft_OnLogTab";
            this.panelLeft_OnLogTab.Size = new System.Drawing.Size(194, 416);
            this.panelLeft_OnLogTab.TabIndex = 8;
            // 
            // buttonCheckReaders_OnLogTab
            // 
            this.buttonCheckReaders_OnLogTab.Location = new System.Drawing.Point(3, 3);
            this.buttonCheckReaders_OnLogTab.Name = "buttonCheckReaders_OnLogTab";
            this.buttonCheckReaders_OnLogTab.Size = new System.Drawing.Size(188, 47);
            this.buttonCheckReaders_OnLogTab.TabIndex = 1;
            this.buttonCheckReaders_OnLogTab.Text = "Check card readers";
            this.buttonCheckReaders_OnLogTab.UseVisualStyleBackColor = true;
            this.buttonCheckReaders_OnLogTab.Click += new System.EventHandler(this.buttonCheckReaders_OnLogTab_Click);
            // 
            // checkBoxReaderCheck_OnLogTab
            // 
            this.checkBoxReaderCheck_OnLogTab.AutoSize = true;
            this.checkBoxReaderCheck_OnLogTab.Enabled = false;
            this.checkBoxReaderCheck_OnLogTab.Location = new System.Drawing.Point(25, 65);
            this.checkBoxReaderCheck_OnLogTab.Name = "checkBoxReaderCheck_OnLogTab";
            this.checkBoxReaderCheck_OnLogTab.Size = new System.Drawing.Size(144, 22);
            this.checkBoxReaderCheck_OnLogTab.TabIndex = 4;
            this.checkBoxReaderCheck_OnLogTab.Text = "リーダチェックOK";
            this.checkBoxReaderCheck_OnLogTab.UseVisualStyleBackColor = true;
            // 
            // comboBoxReaderNames_OnLogTab
            // 
            this.comboBoxReaderNames_OnLogTab.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxReaderNames_OnLogTab.FormattingEnabled = true;
            this.comboBoxReaderNames_OnLogTab.Location = new System.Drawing.Point(3, 106);
            this.comboBoxReaderNames_OnLogTab.Name = "comboBoxReaderNames_OnLogTab";
            this.comboBoxReaderNames_OnLogTab.Size = new System.Drawing.Size(188, 32);
            this.comboBoxReaderNames_OnLogTab.TabIndex = 2;
            // 
            // tabPage3_Card
            // 
            this.tabPage3_Card.Controls.Add(this.tableLayoutPanel_OnCardTab);
            this.tabPage3_Card.Location = new System.Drawing.Point(4, 28);
            this.tabPage3_Card.Name = "tabPage3_Card";
            this.tabPage3_Card.Size = new System.Drawing.Size(1526, 428);
            this.tabPage3_Card.TabIndex = 3;
            this.tabPage3_Card.Text = "カード";
            this.tabPage3_Card.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel_OnCardTab
            // 
            this.tableLayoutPanel_OnCardTab.ColumnCount = 2;
            this.tableLayoutPanel_OnCardTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 200F));
            this.tableLayoutPanel_OnCardTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_OnCardTab.Controls.Add(this.listViewForCardHistory_OnCardTab, 1, 0);
            this.tableLayoutPanel_OnCardTab.Controls.Add(this.tableLayoutPanelEachData_OnCardTab, 0, 0);
            this.tableLayoutPanel_OnCardTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_OnCardTab.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_OnCardTab.Name = "tableLayoutPanel_OnCardTab";
            this.tableLayoutPanel_OnCardTab.RowCount = 1;
            this.tableLayoutPanel_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_OnCardTab.Size = new System.Drawing.Size(1526, 428);
            this.tableLayoutPanel_OnCardTab.TabIndex = 0;
            // 
            // listViewForCardHistory_OnCardTab
            // 
            this.listViewForCardHistory_OnCardTab.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_01_UID,
            this.columnHeader_02_CardName});
            this.listViewForCardHistory_OnCardTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listViewForCardHistory_OnCardTab.Location = new System.Drawing.Point(208, 8);
            this.listViewForCardHistory_OnCardTab.Margin = new System.Windows.Forms.Padding(8);
            this.listViewForCardHistory_OnCardTab.Name = "listViewForCardHistory_OnCardTab";
            this.listViewForCardHistory_OnCardTab.Size = new System.Drawing.Size(1310, 412);
            this.listViewForCardHistory_OnCardTab.TabIndex = 0;
            this.listViewForCardHistory_OnCardTab.UseCompatibleStateImageBehavior = false;
            this.listViewForCardHistory_OnCardTab.SelectedIndexChanged += new System.EventHandler(this.listViewForCardHistory_OnCardTab_SelectedIndexChanged);
            // 
            // columnHeader_01_UID
            // 
            this.columnHeader_01_UID.Text = "UID(カードID)";
            this.columnHeader_01_UID.Width = 250;
            // 
            // columnHeader_02_CardName
            // 
            this.columnHeader_02_CardName.Text = "名前";
            this.columnHeader_02_CardName.Width = 300;
            // 
            // tableLayoutPanelEachData_OnCardTab
            // 
            this.tableLayoutPanelEachData_OnCardTab.ColumnCount = 1;
            this.tableLayoutPanelEachData_OnCardTab.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.label_ID_OnCardTab, 0, 0);
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.label_NickName_OnCardTab, 0, 2);
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.label_Icon_OnCardTab, 0, 4);
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.textBox_ID_OnCardTab, 0, 1);
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.textBox_CardName_OnCardTab, 0, 3);
            this.tableLayoutPanelEachData_OnCardTab.Controls.Add(this.groupBox1, 0, 5);
            this.tableLayoutPanelEachData_OnCardTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelEachData_OnCardTab.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanelEachData_OnCardTab.Name = "tableLayoutPanelEachData_OnCardTab";
            this.tableLayoutPanelEachData_OnCardTab.RowCount = 6;
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 5.052266F));
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25.26132F));
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 11.6144F));
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 23.2288F));
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7.614401F));
            this.tableLayoutPanelEachData_OnCardTab.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 27.2288F));
            this.tableLayoutPanelEachData_OnCardTab.Size = new System.Drawing.Size(194, 422);
            this.tableLayoutPanelEachData_OnCardTab.TabIndex = 1;
            // 
            // label_ID_OnCardTab
            // 
            this.label_ID_OnCardTab.AutoSize = true;
            this.label_ID_OnCardTab.Location = new System.Drawing.Point(3, 0);
            this.label_ID_OnCardTab.Name = "label_ID_OnCardTab";
            this.label_ID_OnCardTab.Size = new System.Drawing.Size(24, 18);
            this.label_ID_OnCardTab.TabIndex = 0;
            this.label_ID_OnCardTab.Text = "ID";
            // 
            // label_NickName_OnCardTab
            // 
            this.label_NickName_OnCardTab.AutoSize = true;
            this.label_NickName_OnCardTab.Location = new System.Drawing.Point(3, 127);
            this.label_NickName_OnCardTab.Name = "label_NickName_OnCardTab";
            this.label_NickName_OnCardTab.Size = new System.Drawing.Size(44, 18);
            this.label_NickName_OnCardTab.TabIndex = 1;
            this.label_NickName_OnCardTab.Text = "名前";
            // 
            // label_Icon_OnCardTab
            // 
            this.label_Icon_OnCardTab.AutoSize = true;
            this.label_Icon_OnCardTab.Location = new System.Drawing.Point(3, 274);
            this.label_Icon_OnCardTab.Name = "label_Icon_OnCardTab";
            this.label_Icon_OnCardTab.Size = new System.Drawing.Size(0, 18);
            this.label_Icon_OnCardTab.TabIndex = 2;
            this.label_Icon_OnCardTab.Visible = false;
            // 
            // textBox_ID_OnCardTab
            // 
            this.textBox_ID_OnCardTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_ID_OnCardTab.Enabled = false;
            this.textBox_ID_OnCardTab.Location = new System.Drawing.Point(7, 28);
            this.textBox_ID_OnCardTab.Margin = new System.Windows.Forms.Padding(7);
            this.textBox_ID_OnCardTab.Multiline = true;
            this.textBox_ID_OnCardTab.Name = "textBox_ID_OnCardTab";
            this.textBox_ID_OnCardTab.Size = new System.Drawing.Size(180, 92);
            this.textBox_ID_OnCardTab.TabIndex = 3;
            // 
            // textBox_CardName_OnCardTab
            // 
            this.textBox_CardName_OnCardTab.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox_CardName_OnCardTab.Location = new System.Drawing.Point(3, 179);
            this.textBox_CardName_OnCardTab.Multiline = true;
            this.textBox_CardName_OnCardTab.Name = "textBox_CardName_OnCardTab";
            this.textBox_CardName_OnCardTab.Size = new System.Drawing.Size(188, 92);
            this.textBox_CardName_OnCardTab.TabIndex = 4;
            this.textBox_CardName_OnCardTab.TextChanged += new System.EventHandler(this.textBox_CardName_OnCardTab_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxChangeListviewType_OnCardTab);
            this.groupBox1.Controls.Add(this.buttonDeleteCardData_OnCardTab);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 309);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(188, 110);
            this.groupBox1.TabIndex = 5;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "操作";
            // 
            // checkBoxChangeListviewType_OnCardTab
            // 
            this.checkBoxChangeListviewType_OnCardTab.AutoSize = true;
            this.checkBoxChangeListviewType_OnCardTab.Location = new System.Drawing.Point(12, 72);
            this.checkBoxChangeListviewType_OnCardTab.Name = "checkBoxChangeListviewType_OnCardTab";
            this.checkBoxChangeListviewType_OnCardTab.Size = new System.Drawing.Size(106, 22);
            this.checkBoxChangeListviewType_OnCardTab.TabIndex = 7;
            this.checkBoxChangeListviewType_OnCardTab.Text = "詳細表示";
            this.checkBoxChangeListviewType_OnCardTab.UseVisualStyleBackColor = true;
            this.checkBoxChangeListviewType_OnCardTab.CheckedChanged += new System.EventHandler(this.checkBoxChangeListviewType_OnCardTab_CheckedChanged);
            // 
            // buttonDeleteCardData_OnCardTab
            // 
            this.buttonDeleteCardData_OnCardTab.Location = new System.Drawing.Point(2, 20);
            this.buttonDeleteCardData_OnCardTab.Name = "buttonDeleteCardData_OnCardTab";
            this.buttonDeleteCardData_OnCardTab.Size = new System.Drawing.Size(184, 40);
            this.buttonDeleteCardData_OnCardTab.TabIndex = 6;
            this.buttonDeleteCardData_OnCardTab.Text = "選択データ削除";
            this.buttonDeleteCardData_OnCardTab.UseVisualStyleBackColor = true;
            this.buttonDeleteCardData_OnCardTab.Click += new System.EventHandler(this.buttonDeleteCardData_OnCardTab_Click);
            // 
            // tabPage4_Setting
            // 
            this.tabPage4_Setting.Controls.Add(this.tableLayoutPanelSetting);
            this.tabPage4_Setting.Location = new System.Drawing.Point(4, 28);
            this.tabPage4_Setting.Name = "tabPage4_Setting";
            this.tabPage4_Setting.Size = new System.Drawing.Size(1526, 428);
            this.tabPage4_Setting.TabIndex = 2;
            this.tabPage4_Setting.Text = "設定";
            this.tabPage4_Setting.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanelSetting
            // 
            this.tableLayoutPanelSetting.ColumnCount = 2;
            this.tableLayoutPanelSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSetting.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSetting.Controls.Add(this.groupBoxCardReader, 0, 0);
            this.tableLayoutPanelSetting.Controls.Add(this.groupBoxStationData, 0, 1);
            this.tableLayoutPanelSetting.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSetting.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelSetting.Name = "tableLayoutPanelSetting";
            this.tableLayoutPanelSetting.RowCount = 2;
            this.tableLayoutPanelSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSetting.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanelSetting.Size = new System.Drawing.Size(1526, 428);
            this.tableLayoutPanelSetting.TabIndex = 0;
            // 
            // groupBoxCardReader
            // 
            this.groupBoxCardReader.Controls.Add(this.checkBoxAutoSaveCardHistory_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.comboBoxChoiseCardReader_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.checkBoxFirstDetectedReader_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.radioButtonCardDataAndHistoryData_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.labelShowMaxRecordData_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.numericUpDownMaxRecordData_OnSettingTab);
            this.groupBoxCardReader.Controls.Add(this.radioButtonOnlyCardData_OnSettingTab);
            this.groupBoxCardReader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxCardReader.Location = new System.Drawing.Point(3, 3);
            this.groupBoxCardReader.Name = "groupBoxCardReader";
            this.groupBoxCardReader.Size = new System.Drawing.Size(757, 208);
            this.groupBoxCardReader.TabIndex = 0;
            this.groupBoxCardReader.TabStop = false;
            this.groupBoxCardReader.Text = "カードリーダーと過去履歴";
            // 
            // checkBoxAutoSaveCardHistory_OnSettingTab
            // 
            this.checkBoxAutoSaveCardHistory_OnSettingTab.AutoSize = true;
            this.checkBoxAutoSaveCardHistory_OnSettingTab.Location = new System.Drawing.Point(518, 120);
            this.checkBoxAutoSaveCardHistory_OnSettingTab.Name = "checkBoxAutoSaveCardHistory_OnSettingTab";
            this.checkBoxAutoSaveCardHistory_OnSettingTab.Size = new System.Drawing.Size(121, 22);
            this.checkBoxAutoSaveCardHistory_OnSettingTab.TabIndex = 7;
            this.checkBoxAutoSaveCardHistory_OnSettingTab.Text = "自動で保存";
            this.checkBoxAutoSaveCardHistory_OnSettingTab.UseVisualStyleBackColor = true;
            this.checkBoxAutoSaveCardHistory_OnSettingTab.CheckedChanged += new System.EventHandler(this.checkBoxAutoSaveCardHistory_OnSettingTab_CheckedChanged);
            // 
            // comboBoxChoiseCardReader_OnSettingTab
            // 
            this.comboBoxChoiseCardReader_OnSettingTab.Enabled = false;
            this.comboBoxChoiseCardReader_OnSettingTab.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.comboBoxChoiseCardReader_OnSettingTab.FormattingEnabled = true;
            this.comboBoxChoiseCardReader_OnSettingTab.Location = new System.Drawing.Point(404, 24);
            this.comboBoxChoiseCardReader_OnSettingTab.Name = "comboBoxChoiseCardReader_OnSettingTab";
            this.comboBoxChoiseCardReader_OnSettingTab.Size = new System.Drawing.Size(321, 32);
            this.comboBoxChoiseCardReader_OnSettingTab.TabIndex = 6;
            this.comboBoxChoiseCardReader_OnSettingTab.SelectedIndexChanged += new System.EventHandler(this.comboBoxChoiseCardReader_OnSettingTab_SelectedIndexChanged);
            // 
            // checkBoxFirstDetectedReader_OnSettingTab
            // 
            this.checkBoxFirstDetectedReader_OnSettingTab.AutoSize = true;
            this.checkBoxFirstDetectedReader_OnSettingTab.Checked = true;
            this.checkBoxFirstDetectedReader_OnSettingTab.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFirstDetectedReader_OnSettingTab.Enabled = false;
            this.checkBoxFirstDetectedReader_OnSettingTab.Location = new System.Drawing.Point(22, 30);
            this.checkBoxFirstDetectedReader_OnSettingTab.Name = "checkBoxFirstDetectedReader_OnSettingTab";
            this.checkBoxFirstDetectedReader_OnSettingTab.Size = new System.Drawing.Size(354, 22);
            this.checkBoxFirstDetectedReader_OnSettingTab.TabIndex = 5;
            this.checkBoxFirstDetectedReader_OnSettingTab.Text = "一番初めに検出されたカードリーダを使用する";
            this.checkBoxFirstDetectedReader_OnSettingTab.UseVisualStyleBackColor = true;
            this.checkBoxFirstDetectedReader_OnSettingTab.CheckedChanged += new System.EventHandler(this.checkBoxFirstDetectedReader_OnSettingTab_CheckedChanged);
            // 
            // radioButtonCardDataAndHistoryData_OnSettingTab
            // 
            this.radioButtonCardDataAndHistoryData_OnSettingTab.AutoSize = true;
            this.radioButtonCardDataAndHistoryData_OnSettingTab.Location = new System.Drawing.Point(19, 120);
            this.radioButtonCardDataAndHistoryData_OnSettingTab.Name = "radioButtonCardDataAndHistoryData_OnSettingTab";
            this.radioButtonCardDataAndHistoryData_OnSettingTab.Size = new System.Drawing.Size(280, 22);
            this.radioButtonCardDataAndHistoryData_OnSettingTab.TabIndex = 3;
            this.radioButtonCardDataAndHistoryData_OnSettingTab.Text = "現在のカード履歴　＋　過去履歴 ";
            this.radioButtonCardDataAndHistoryData_OnSettingTab.UseVisualStyleBackColor = true;
            this.radioButtonCardDataAndHistoryData_OnSettingTab.CheckedChanged += new System.EventHandler(this.radioButtonCardDataAndHistoryData_OnSettingTab_CheckedChanged);
            // 
            // labelShowMaxRecordData_OnSettingTab
            // 
            this.labelShowMaxRecordData_OnSettingTab.AutoSize = true;
            this.labelShowMaxRecordData_OnSettingTab.Location = new System.Drawing.Point(314, 122);
            this.labelShowMaxRecordData_OnSettingTab.Name = "labelShowMaxRecordData_OnSettingTab";
            this.labelShowMaxRecordData_OnSettingTab.Size = new System.Drawing.Size(80, 18);
            this.labelShowMaxRecordData_OnSettingTab.TabIndex = 2;
            this.labelShowMaxRecordData_OnSettingTab.Text = "最大件数";
            // 
            // numericUpDownMaxRecordData_OnSettingTab
            // 
            this.numericUpDownMaxRecordData_OnSettingTab.Location = new System.Drawing.Point(400, 120);
            this.numericUpDownMaxRecordData_OnSettingTab.Name = "numericUpDownMaxRecordData_OnSettingTab";
            this.numericUpDownMaxRecordData_OnSettingTab.Size = new System.Drawing.Size(80, 25);
            this.numericUpDownMaxRecordData_OnSettingTab.TabIndex = 1;
            this.numericUpDownMaxRecordData_OnSettingTab.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownMaxRecordData_OnSettingTab.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // radioButtonOnlyCardData_OnSettingTab
            // 
            this.radioButtonOnlyCardData_OnSettingTab.AutoSize = true;
            this.radioButtonOnlyCardData_OnSettingTab.Checked = true;
            this.radioButtonOnlyCardData_OnSettingTab.Location = new System.Drawing.Point(19, 74);
            this.radioButtonOnlyCardData_OnSettingTab.Name = "radioButtonOnlyCardData_OnSettingTab";
            this.radioButtonOnlyCardData_OnSettingTab.Size = new System.Drawing.Size(192, 22);
            this.radioButtonOnlyCardData_OnSettingTab.TabIndex = 2;
            this.radioButtonOnlyCardData_OnSettingTab.TabStop = true;
            this.radioButtonOnlyCardData_OnSettingTab.Text = "現在のカード履歴のみ";
            this.radioButtonOnlyCardData_OnSettingTab.UseVisualStyleBackColor = true;
            this.radioButtonOnlyCardData_OnSettingTab.CheckedChanged += new System.EventHandler(this.radioButtonOnlyCardData_OnSettingTab_CheckedChanged);
            // 
            // groupBoxStationData
            // 
            this.groupBoxStationData.Controls.Add(this.checkBox_OpenDownLoading_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.checkBoxUsingAbbrCompanyName_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.buttonClearStationCodeExcel_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.buttonDownLoadStationExcel_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.checkBoxShowOKStateForStationCodeUse_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.buttonImportStationCodeExcel_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.radioButtonNotUseStationCodeTable_OnSettingTab);
            this.groupBoxStationData.Controls.Add(this.radioButtonUseStationCodeTable_OnSettingTab);
            this.groupBoxStationData.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBoxStationData.Location = new System.Drawing.Point(3, 217);
            this.groupBoxStationData.Name = "groupBoxStationData";
            this.groupBoxStationData.Size = new System.Drawing.Size(757, 208);
            this.groupBoxStationData.TabIndex = 1;
            this.groupBoxStationData.TabStop = false;
            this.groupBoxStationData.Text = "駅名データ";
            // 
            // checkBox_OpenDownLoading_OnSettingTab
            // 
            this.checkBox_OpenDownLoading_OnSettingTab.AutoSize = true;
            this.checkBox_OpenDownLoading_OnSettingTab.Font = new System.Drawing.Font("MS UI Gothic", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.checkBox_OpenDownLoading_OnSettingTab.Location = new System.Drawing.Point(22, 166);
            this.checkBox_OpenDownLoading_OnSettingTab.Name = "checkBox_OpenDownLoading_OnSettingTab";
            this.checkBox_OpenDownLoading_OnSettingTab.Size = new System.Drawing.Size(194, 21);
            this.checkBox_OpenDownLoading_OnSettingTab.TabIndex = 7;
            this.checkBox_OpenDownLoading_OnSettingTab.Text = "表示と同時にダウンロード";
            this.checkBox_OpenDownLoading_OnSettingTab.UseVisualStyleBackColor = true;
            this.checkBox_OpenDownLoading_OnSettingTab.Visible = false;
            // 
            // checkBoxUsingAbbrCompanyName_OnSettingTab
            // 
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.AutoSize = true;
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.Location = new System.Drawing.Point(540, 72);
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.Name = "checkBoxUsingAbbrCompanyName_OnSettingTab";
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.Size = new System.Drawing.Size(185, 22);
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.TabIndex = 6;
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.Text = "省略駅名を使用する";
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.UseVisualStyleBackColor = true;
            this.checkBoxUsingAbbrCompanyName_OnSettingTab.CheckedChanged += new System.EventHandler(this.checkBoxUsingAbbrCompanyName_OnSettingTab_CheckedChanged);
            // 
            // buttonClearStationCodeExcel_OnSettingTab
            // 
            this.buttonClearStationCodeExcel_OnSettingTab.Location = new System.Drawing.Point(404, 109);
            this.buttonClearStationCodeExcel_OnSettingTab.Name = "buttonClearStationCodeExcel_OnSettingTab";
            this.buttonClearStationCodeExcel_OnSettingTab.Size = new System.Drawing.Size(179, 51);
            this.buttonClearStationCodeExcel_OnSettingTab.TabIndex = 5;
            this.buttonClearStationCodeExcel_OnSettingTab.Text = "駅名データのクリア";
            this.buttonClearStationCodeExcel_OnSettingTab.UseVisualStyleBackColor = true;
            this.buttonClearStationCodeExcel_OnSettingTab.Click += new System.EventHandler(this.buttonClearStationCodeExcel_OnSettingTab_Click);
            // 
            // buttonDownLoadStationExcel_OnSettingTab
            // 
            this.buttonDownLoadStationExcel_OnSettingTab.Location = new System.Drawing.Point(19, 109);
            this.buttonDownLoadStationExcel_OnSettingTab.Name = "buttonDownLoadStationExcel_OnSettingTab";
            this.buttonDownLoadStationExcel_OnSettingTab.Size = new System.Drawing.Size(190, 51);
            this.buttonDownLoadStationExcel_OnSettingTab.TabIndex = 4;
            this.buttonDownLoadStationExcel_OnSettingTab.Text = "エクセルのダウンロード";
            this.buttonDownLoadStationExcel_OnSettingTab.UseVisualStyleBackColor = true;
            this.buttonDownLoadStationExcel_OnSettingTab.Click += new System.EventHandler(this.buttonDownLoadStationExcel_OnSettingTab_Click);
            // 
            // checkBoxShowOKStateForStationCodeUse_OnSettingTab
            // 
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.AutoSize = true;
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.Enabled = false;
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.Location = new System.Drawing.Point(251, 72);
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.Name = "checkBoxShowOKStateForStationCodeUse_OnSettingTab";
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.Size = new System.Drawing.Size(250, 22);
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.TabIndex = 3;
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.Text = "利用可能(すでに読み込み済）";
            this.checkBoxShowOKStateForStationCodeUse_OnSettingTab.UseVisualStyleBackColor = true;
            // 
            // buttonImportStationCodeExcel_OnSettingTab
            // 
            this.buttonImportStationCodeExcel_OnSettingTab.Location = new System.Drawing.Point(215, 109);
            this.buttonImportStationCodeExcel_OnSettingTab.Name = "buttonImportStationCodeExcel_OnSettingTab";
            this.buttonImportStationCodeExcel_OnSettingTab.Size = new System.Drawing.Size(179, 51);
            this.buttonImportStationCodeExcel_OnSettingTab.TabIndex = 2;
            this.buttonImportStationCodeExcel_OnSettingTab.Text = "エクセルの変換と読込";
            this.buttonImportStationCodeExcel_OnSettingTab.UseVisualStyleBackColor = true;
            this.buttonImportStationCodeExcel_OnSettingTab.Click += new System.EventHandler(this.buttonImportStationCodeExcel_OnSettingTab_Click);
            // 
            // radioButtonNotUseStationCodeTable_OnSettingTab
            // 
            this.radioButtonNotUseStationCodeTable_OnSettingTab.AutoSize = true;
            this.radioButtonNotUseStationCodeTable_OnSettingTab.Checked = true;
            this.radioButtonNotUseStationCodeTable_OnSettingTab.Location = new System.Drawing.Point(22, 31);
            this.radioButtonNotUseStationCodeTable_OnSettingTab.Name = "radioButtonNotUseStationCodeTable_OnSettingTab";
            this.radioButtonNotUseStationCodeTable_OnSettingTab.Size = new System.Drawing.Size(204, 22);
            this.radioButtonNotUseStationCodeTable_OnSettingTab.TabIndex = 1;
            this.radioButtonNotUseStationCodeTable_OnSettingTab.TabStop = true;
            this.radioButtonNotUseStationCodeTable_OnSettingTab.Text = "駅名データを使用しない";
            this.radioButtonNotUseStationCodeTable_OnSettingTab.UseVisualStyleBackColor = true;
            this.radioButtonNotUseStationCodeTable_OnSettingTab.CheckedChanged += new System.EventHandler(this.radioButtonNotUseStationCodeTable_OnSettingTab_CheckedChanged);
            // 
            // radioButtonUseStationCodeTable_OnSettingTab
            // 
            this.radioButtonUseStationCodeTable_OnSettingTab.AutoSize = true;
            this.radioButtonUseStationCodeTable_OnSettingTab.Location = new System.Drawing.Point(22, 71);
            this.radioButtonUseStationCodeTable_OnSettingTab.Name = "radioButtonUseStationCodeTable_OnSettingTab";
            this.radioButtonUseStationCodeTable_OnSettingTab.Size = new System.Drawing.Size(190, 22);
            this.radioButtonUseStationCodeTable_OnSettingTab.TabIndex = 0;
            this.radioButtonUseStationCodeTable_OnSettingTab.Text = "駅名データを使用する";
            this.radioButtonUseStationCodeTable_OnSettingTab.UseVisualStyleBackColor = true;
            this.radioButtonUseStationCodeTable_OnSettingTab.CheckedChanged += new System.EventHandler(this.radioButtonUseStationCodeTable_OnSettingTab_CheckedChanged);
            // 
            // imageList_listViewForCardHistory_OnCardTab
            // 
            this.imageList_listViewForCardHistory_OnCardTab.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList_listViewForCardHistory_OnCardTab.ImageSize = new System.Drawing.Size(64, 64);
            this.imageList_listViewForCardHistory_OnCardTab.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // UserControl_FelicaPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControlForCardReader);
            this.DoubleBuffered = true;
            this.Name = "UserControl_FelicaPanel";
            this.Size = new System.Drawing.Size(1534, 460);
            this.Load += new System.EventHandler(this.UserControl_FelicaPanel_Load);
            this.tabControlForCardReader.ResumeLayout(false);
            this.tabPage1_Histroy.ResumeLayout(false);
            this.tabPage1_Histroy.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewForCardData_OnHistoryTab)).EndInit();
            this.tableLayoutPanel_OnHistoryTab.ResumeLayout(false);
            this.groupBoxExcel_OnHistoryTab.ResumeLayout(false);
            this.tableLayoutPanel_InExcelExportGroup.ResumeLayout(false);
            this.groupBoxOutlook_OnHistoryTab.ResumeLayout(false);
            this.tableLayoutPanel_InOutlookExportGroup.ResumeLayout(false);
            this.tabPage2_Log.ResumeLayout(false);
            this.tableLayoutPanel_OnLogTab.ResumeLayout(false);
            this.tableLayoutPanel_OnLogTab.PerformLayout();
            this.panelLeft_OnLogTab.ResumeLayout(false);
            this.panelLeft_OnLogTab.PerformLayout();
            this.tabPage3_Card.ResumeLayout(false);
            this.tableLayoutPanel_OnCardTab.ResumeLayout(false);
            this.tableLayoutPanelEachData_OnCardTab.ResumeLayout(false);
            this.tableLayoutPanelEachData_OnCardTab.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage4_Setting.ResumeLayout(false);
            this.tableLayoutPanelSetting.ResumeLayout(false);
            this.groupBoxCardReader.ResumeLayout(false);
            this.groupBoxCardReader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownMaxRecordData_OnSettingTab)).EndInit();
            this.groupBoxStationData.ResumeLayout(false);
            this.groupBoxStationData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControlForCardReader;
        private System.Windows.Forms.TabPage tabPage1_Histroy;
        private System.Windows.Forms.TabPage tabPage2_Log;
        private System.Windows.Forms.TabPage tabPage4_Setting;
        private System.Windows.Forms.TextBox textBoxForLog_OnLogTab;
        private System.Windows.Forms.ComboBox comboBoxReaderNames_OnLogTab;
        private System.Windows.Forms.Button buttonCheckReaders_OnLogTab;
        private System.Windows.Forms.Button buttonCardRead_OnHistoryTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSetting;
        private System.Windows.Forms.Button buttonOutputToCell_OnHistory;
        private System.Windows.Forms.Button buttonOutputToSchdule_OnHistoryTab;
        private System.Windows.Forms.GroupBox groupBoxCardReader;
        private System.Windows.Forms.RadioButton radioButtonNotUseStationCodeTable_OnSettingTab;
        private System.Windows.Forms.RadioButton radioButtonUseStationCodeTable_OnSettingTab;
        private System.Windows.Forms.Button buttonImportStationCodeExcel_OnSettingTab;
        private System.Windows.Forms.GroupBox groupBoxStationData;
        private System.Windows.Forms.CheckBox checkBoxShowOKStateForStationCodeUse_OnSettingTab;
        private System.Windows.Forms.Label labelShowMaxRecordData_OnSettingTab;
        private System.Windows.Forms.NumericUpDown numericUpDownMaxRecordData_OnSettingTab;
        private System.Windows.Forms.RadioButton radioButtonOnlyCardData_OnSettingTab;
        private System.Windows.Forms.RadioButton radioButtonCardDataAndHistoryData_OnSettingTab;
        private System.Windows.Forms.CheckBox checkBoxFirstDetectedReader_OnSettingTab;
        private System.Windows.Forms.ComboBox comboBoxChoiseCardReader_OnSettingTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_OnHistoryTab;
        private System.Windows.Forms.GroupBox groupBoxExcel_OnHistoryTab;
        private System.Windows.Forms.GroupBox groupBoxOutlook_OnHistoryTab;
        private System.Windows.Forms.Button buttonOutputToExcelFomat_OnHistoryTab;
        private System.Windows.Forms.Button buttonDownLoadStationExcel_OnSettingTab;
        private System.Windows.Forms.CheckBox checkBoxReaderCheck_OnLogTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InExcelExportGroup;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_InOutlookExportGroup;
        private System.Windows.Forms.Button buttonClearStationCodeExcel_OnSettingTab;
        private System.Windows.Forms.TabPage tabPage3_Card;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_OnCardTab;
        private System.Windows.Forms.Button buttonOutputToClipboard_OnHistoryTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_OnLogTab;
        private System.Windows.Forms.Panel panelLeft_OnLogTab;
        private System.Windows.Forms.ListView listViewForCardHistory_OnCardTab;
        private System.Windows.Forms.CheckBox checkBoxUsingAbbrCompanyName_OnSettingTab;
        private System.Windows.Forms.ImageList imageList_listViewForCardHistory_OnCardTab;
        private System.Windows.Forms.CheckBox checkBox_OpenDownLoading_OnSettingTab;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelEachData_OnCardTab;
        private System.Windows.Forms.Label label_ID_OnCardTab;
        private System.Windows.Forms.Label label_NickName_OnCardTab;
        private System.Windows.Forms.Label label_Icon_OnCardTab;
        private System.Windows.Forms.TextBox textBox_ID_OnCardTab;
        private System.Windows.Forms.TextBox textBox_CardName_OnCardTab;
        private System.Windows.Forms.DataGridView dataGridViewForCardData_OnHistoryTab;
        private System.Windows.Forms.RadioButton radioButton_CardRead;
        private System.Windows.Forms.RadioButton radioButton_CardAndHistory;
        private System.Windows.Forms.RadioButton radioButton_FileHistory;
        private System.Windows.Forms.ColumnHeader columnHeader_01_UID;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonDeleteCardData_OnCardTab;
        private System.Windows.Forms.CheckBox checkBoxChangeListviewType_OnCardTab;
        private System.Windows.Forms.ColumnHeader columnHeader_02_CardName;
        private System.Windows.Forms.CheckBox checkBoxAutoSaveCardHistory_OnSettingTab;
        private System.Windows.Forms.Button button_MakeMailItem_HistoryTab;
    }
}
