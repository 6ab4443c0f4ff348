/*
 * Starts the application: it sets visual styles and text rendering before any window exists, loads
 * zone data through Global.LoadZone, then runs the main window until it closes.
 */
namespace CompressData
{
    using System;
    using System.Windows.Forms;
    using CompressData.MyClass;

    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.LoadZone();
            Application.Run(new Index());
        }
    }
}
