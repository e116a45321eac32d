using System;
using System.Windows.Forms;

namespace RalvaTra
{
    static class Program
    {
        /// <summary>
        /// With one argument, a matter id, opens the folders of that matter; otherwise the window
        /// that saves the printed document (PostScript on standard input) to a matter.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            if (args.Length == 1)
            {
                FrmAddFolder.strMetterID = args[0];
                FrmAddFolder frmAddFolder = new FrmAddFolder();
                frmAddFolder.FillFolders();
                Application.Run(frmAddFolder);
            }
            else
            {
                Application.Run(new SavePDfPrinterFile());
            }
        }
    }
}
