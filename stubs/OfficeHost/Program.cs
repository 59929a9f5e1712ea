// Stand-in Office host's start: `OfficeHost Outlook` or `OfficeHost Excel`.
using System;
using System.Windows.Forms;

namespace OfficeHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.Run(new HostWindow(args.Length > 0 ? args[0] : "Outlook"));
        }
    }
}
