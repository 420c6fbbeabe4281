using System;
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
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form1());
        }
    }
}
