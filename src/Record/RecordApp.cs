using System;
using System.Windows.Forms;

namespace Record
{
    static class RecordApp
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Visual styles must be enabled before any form is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the message loop until the Record form closes.
            Application.Run(new Record());
        }
    }
}
