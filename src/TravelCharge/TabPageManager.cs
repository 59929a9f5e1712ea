using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TravelCharge
{
    /// <summary>
    /// TabPageの表示非表示制御。インデックスはデザイナーでのページの順番。
    /// 再表示したページは元の位置に戻る。
    /// </summary>
    public class TabPageManager
    {
        private readonly TabControl _tabControl;

        /// <summary>
        /// デザイナーでの順番のページ
        /// </summary>
        private readonly List<TabPage> _pages = new List<TabPage>();

        /// <summary>
        /// Pages are recorded in their current order. Build this while every page is shown, or a
        /// hidden page is never recorded.
        /// </summary>
        public TabPageManager(TabControl tabControl)
        {
            _tabControl = tabControl;
            foreach (TabPage page in tabControl.TabPages)
            {
                _pages.Add(page);
            }
        }

        public void ChangeTabPageVisible(int index, bool visible)
        {
            // An index outside the recorded pages throws ArgumentOutOfRangeException.
            TabPage page = _pages[index];
            // The call does nothing when the page is already in the requested state, so a page is
            // never inserted twice.
            if (visible == _tabControl.TabPages.Contains(page))
            {
                return;
            }

            if (!visible)
            {
                _tabControl.TabPages.Remove(page);
                return;
            }

            // 元の位置 = 前にあるページのうち表示中のものの数
            int position = 0;
            // For example, with pages 0 to 3 and page 1 hidden, showing page 2 counts only page 0
            // and inserts it at 1.
            for (int i = 0; i < index; i++)
            {
                if (_tabControl.TabPages.Contains(_pages[i]))
                {
                    position++;
                }
            }
            _tabControl.TabPages.Insert(position, page);
        }
    }
}
