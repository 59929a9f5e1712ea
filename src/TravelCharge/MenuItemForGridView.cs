using System;
using System.Collections.Generic;

namespace TravelCharge
{
    /// <summary>
    /// GridViewの右クリックメニュー（経路検索）。メニュー項目1つが検索サイト1つ。
    /// </summary>
    public class MenuItemForGridView
    {
        private const string MenuGoogleMaps = "Google Maps で経路検索";
        private const string MenuYahooTransit = "Yahoo! 路線情報で経路検索";

        /// <summary>
        /// The list order is the menu order. A new site needs a constant here and a case in
        /// GetSearchAddress.
        /// </summary>
        public List<string> GetMenuList()
        {
            return new List<string> { MenuGoogleMaps, MenuYahooTransit };
        }

        /// <summary>
        /// メニュー項目のサイトで、入場駅から出場駅までの経路検索のアドレスを返す。
        /// 知らないメニュー項目のときは空文字列。
        /// </summary>
        public string GetSearchAddress(string menuText, string entryStation, string exitStation)
        {
            // Escaped so that spaces, '&' or Japanese station names cannot break the query string.
            string from = Uri.EscapeDataString(entryStation);
            string to = Uri.EscapeDataString(exitStation);

            // The match is on the exact, case-sensitive menu text.
            switch (menuText)
            {
                case MenuGoogleMaps:
                    return "https://www.google.com/maps/dir/?api=1&origin=" + from + "&destination=" + to + "&travelmode=transit";
                case MenuYahooTransit:
                    return "https://transit.yahoo.co.jp/search/result?from=" + from + "&to=" + to;
                default:
                    return string.Empty;
            }
        }
    }
}
