using System;

namespace TravelCharge
{
    /// <summary>
    /// パネルの設定。Setting\setting.xml に XML で保存する。
    /// 既定値は設定タブのデザイナーの状態に合わせる。
    /// </summary>
    public class FelicaPanelSettingModel
    {
        /// <summary>
        /// 現在のカード履歴＋過去履歴を使う
        /// </summary>
        public bool UseCardHistory { get; set; }

        /// <summary>
        /// 駅名データを使う
        /// </summary>
        public bool UsingStationAndCompanyName { get; set; }

        /// <summary>
        /// カード履歴を自動保存する
        /// </summary>
        public bool AutoSaveCardHistory { get; set; }

        /// <summary>
        /// 省略した会社名を使う
        /// </summary>
        public bool UsingAbbrCompanyName { get; set; }

        /// <summary>
        /// 最初に検出されたカードリーダを使う
        /// </summary>
        public bool UseFirstDetectedCardReader { get; set; }

        /// <summary>
        /// 選択したカードリーダ名
        /// </summary>
        public string CardReaderName { get; set; }

        public FelicaPanelSettingModel()
        {
            UseCardHistory = false;
            UsingStationAndCompanyName = false;
            AutoSaveCardHistory = false;
            UsingAbbrCompanyName = false;
            UseFirstDetectedCardReader = true;
            CardReaderName = string.Empty;
        }
    }
}
