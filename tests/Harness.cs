using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using OfficeHost;
using Xunit;

// One host window at a time: the add-in keeps its data in the working folder and Outlook's Globals is static.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TravelCharge.Tests
{
    /// <summary>A fresh working folder, where the add-in makes its data folders, as on a new machine.</summary>
    internal sealed class WorkFolder : IDisposable
    {
        private readonly string _previous = Environment.CurrentDirectory;

        public WorkFolder()
        {
            Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "travelcharge-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path);
            Environment.CurrentDirectory = Path;
            Environment.SetEnvironmentVariable("PCSC_STUB_CARD", null);
        }

        public string Path { get; private set; }

        public string CardDataFolder { get { return System.IO.Path.Combine(Path, @"C:\ProgramData\ZaltaDor\TravelCharge\CardData"); } }
        public string SettingFile { get { return System.IO.Path.Combine(Path, @"C:\ProgramData\ZaltaDor\TravelCharge\Setting", "setting.xml"); } }

        /// <summary>Writes a card file for the stand-in reader and puts the card on it.</summary>
        public void PutCard(string idm, params string[] blocks)
        {
            string file = System.IO.Path.Combine(Path, "card.txt");
            File.WriteAllLines(file, new[] { idm }.Concat(blocks));
            Environment.SetEnvironmentVariable("PCSC_STUB_CARD", file);
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = _previous;
            Environment.SetEnvironmentVariable("PCSC_STUB_CARD", null);
            try { Directory.Delete(Path, true); } catch (IOException) { }
        }
    }

    /// <summary>The stand-in host's window with the add-in loaded, driven as a person would.</summary>
    internal sealed class HostRun : IDisposable
    {
        public HostRun(string host)
        {
            // Each run is a new Office process: Outlook's generated Globals starts empty.
            Type globals = typeof(TravelCharge_Outlook.ThisAddIn).Assembly.GetType("TravelCharge_Outlook.Globals");
            foreach (string field in new[] { "_ThisAddIn", "_factory" })
            {
                globals.GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
            Window = new HostWindow(host);
            Window.Show();
            Pump(100);
        }

        public HostWindow Window { get; private set; }

        public T Find<T>(string name) where T : Control
        {
            Control[] found = Window.Controls.Find(name, true);
            if (found.Length == 1) return (T)found[0];
            // A hidden tab page is out of the control tree; the designer's field still holds its controls.
            Control pane = Window.AddIn.CustomTaskPanes.Single().Control;
            return (T)pane.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(pane);
        }

        public string Log { get { return Find<TextBox>("textBoxForLog_OnLogTab").Text; } }

        public DataGridView Grid { get { return Find<DataGridView>("dataGridViewForCardData_OnHistoryTab"); } }

        /// <summary>The ribbon's card-read button shows the task pane, whose Load then runs; the ribbon's
        /// Setting button shows the Log tab, which takes the log only while it is in the tab control.</summary>
        public void ShowPane()
        {
            Click("ReadCard");
            Click("Setting");
            Pump(200);
        }

        /// <summary>Clicks a button or a toggle button, after bringing its tab page to the front.</summary>
        public void Click(string name)
        {
            var control = Find<ButtonBase>(name);
            var page = control.Parent;
            while (page != null && !(page is TabPage)) page = page.Parent;
            if (page != null) ((TabControl)page.Parent).SelectedTab = (TabPage)page;
            if (control is CheckBox) ((CheckBox)control).Checked = !((CheckBox)control).Checked;
            else if (control is RadioButton) ((RadioButton)control).Checked = true;
            else ((Button)control).PerformClick();
            Pump(50);
        }

        /// <summary>Reads the card on the stand-in reader with the panel's button, until the read ends.</summary>
        public void ReadCard()
        {
            int reads = CountOf(Log, "読み取り関数終了");
            Click("buttonCardRead_OnHistoryTab");
            PumpUntil(() => CountOf(Log, "読み取り関数終了") > reads);
            Pump(100);
        }

        /// <summary>Raises the grid's CellClick, as a click on a cell of the row does.</summary>
        public void ClickRow(int row)
        {
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid, new object[] { new DataGridViewCellEventArgs(1, row) });
            Pump(50);
        }

        /// <summary>Raises the grid's CellContextMenuStripNeeded, as a right click on the row does.</summary>
        public void RightClickRow(int row)
        {
            typeof(DataGridView).GetMethod("OnCellContextMenuStripNeeded", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Grid, new object[] { new DataGridViewCellContextMenuStripNeededEventArgs(1, row) });
            Pump(50);
        }

        /// <summary>Ticks a check-box cell as a click does (the cell is edited and goes dirty), then leaves it.</summary>
        public void TickCheckBox(int row, string column)
        {
            // Mono binds a List<T> read-only; the .NET Framework that the add-in runs on in Office lets
            // the cell be edited.
            Grid.Columns[column].ReadOnly = false;
            Grid.CurrentCell = Grid.Rows[row].Cells[column];
            Grid.BeginEdit(true);
            ((IDataGridViewEditingCell)Grid.CurrentCell).EditingCellFormattedValue = true;
            Grid.NotifyCurrentCellDirty(true);
            Grid.EndEdit();
            Pump(50);
        }

        /// <summary>Selects a card in the card tab's list.</summary>
        public void SelectCard(string idm)
        {
            var tabs = Find<TabControl>("tabControlForCardReader");
            tabs.SelectedTab = Find<TabPage>("tabPage3_Card");
            Pump(50);
            var list = Find<ListView>("listViewForCardHistory_OnCardTab");
            list.SelectedItems.Clear();
            list.Items.Cast<ListViewItem>().Single(i => i.Text == idm).Selected = true;
            Pump(200);
        }

        /// <summary>When the next file dialog opens, types the path into its file name box and opens it.</summary>
        public void ChooseFileInNextDialog(string path)
        {
            // Mono's file dialog hangs when the folder it remembers is gone, as an earlier test's work folder is.
            File.Delete(System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".mono", "mwf_config"));
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != Window && f.AcceptButton != null).ToList())
                {
                    var fileName = AllControls(form).OfType<ComboBox>().FirstOrDefault(c => c.Text == "StationCode.xlsx");
                    if (fileName == null) continue;
                    timer.Stop();
                    fileName.Text = path;
                    form.AcceptButton.PerformClick();
                }
            };
            timer.Start();
        }

        private static System.Collections.Generic.IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child)) yield return grandChild;
            }
        }

        public static void Pump(int milliseconds)
        {
            var watch = Stopwatch.StartNew();
            do
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(5);
            }
            while (watch.ElapsedMilliseconds < milliseconds);
        }

        public static void PumpUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Pump(20);
            }
        }

        private static int CountOf(string text, string part)
        {
            int count = 0;
            for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal)) count++;
            return count;
        }

        /// <summary>Closes the window as a person would: Shutdown is raised and the pane disposed.</summary>
        public void Dispose()
        {
            Window.Close();
            Window.Dispose();
            Pump(50);
        }
    }

    /// <summary>Blocks of the ride-history service 090F, as a card holds them.</summary>
    internal static class Block
    {
        public const string Idm = "01-2E-3A-4B-5C-6D-7E-8F";

        /// <summary>A ride through automatic gates: device 0x16, usage 0x01.</summary>
        public static string Ride(DateTime date, byte inLine, byte inStation, byte outLine, byte outStation, int balance, int serial, byte areas = 0)
        {
            return Make(0x16, 0x01, date, inLine, inStation, outLine, outStation, balance, serial, areas);
        }

        /// <summary>A purchase in a shop: device 0xC7, usage 0x46.</summary>
        public static string Purchase(DateTime date, int balance, int serial)
        {
            return Make(0xC7, 0x46, date, 0, 0, 0, 0, balance, serial, 0);
        }

        public static byte[] Bytes(string block)
        {
            return block.Split('-').Select(h => Convert.ToByte(h, 16)).ToArray();
        }

        public static string Make(byte device, byte usage, DateTime date, byte inLine, byte inStation, byte outLine, byte outStation, int balance, int serial, byte areas)
        {
            int ymd = ((date.Year - 2000) << 9) | (date.Month << 5) | date.Day;
            var bytes = new byte[]
            {
                device, usage, 0x00, 0x00, (byte)(ymd >> 8), (byte)ymd, inLine, inStation, outLine, outStation,
                (byte)balance, (byte)(balance >> 8), (byte)(serial >> 16), (byte)(serial >> 8), (byte)serial, areas,
            };
            return BitConverter.ToString(bytes);
        }
    }
}
