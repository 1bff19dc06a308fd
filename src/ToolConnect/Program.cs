using System;
using System.Windows.Forms;

namespace ToolConnect
{
    static class Program
    {
        /// <summary>
        /// The main entry point of ToolConnect: it opens the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Form_main());
        }
    }
}
