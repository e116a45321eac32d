using System;
using System.Windows.Forms;

namespace RalvaTra
{
    static class Program
    {
        /// <summary>
        /// Opens the window that saves the printed document (PostScript on standard input) to a matter.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new SavePDfPrinterFile());
        }
    }
}
