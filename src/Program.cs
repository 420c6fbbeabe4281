using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;

namespace telmeTia
{
    internal static class Program
    {
        /// <summary>
        /// The program starts with the main sales window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Written for a Turkish Windows: amounts are read and written with a decimal comma.
            var tr = new CultureInfo("tr-TR");
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.DefaultThreadCurrentUICulture = tr;
            Thread.CurrentThread.CurrentCulture = Thread.CurrentThread.CurrentUICulture = tr;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
