using System;
using System.Windows.Forms;

namespace ultramarinview
{
    static class Program
    {
        /// <summary>
        /// Checks the installation, opens the main window and, once it is shown, the start page, or
        /// the file named in args[0] once the browser has started.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            new FileManager(null).ApplicationIntegrityCheck();
            MainForm form = new MainForm();
            FileManager fileManager = new FileManager(form);
            form.setFileManager(fileManager);
            if (args.Length > 0)
            {
                fileManager.memorize_displayFileAsLateRunningTaskNotObstructingWebViewStartup(args[0]);
            }
            form.Shown += (sender, e) => fileManager.displayStartseite();
            Application.Run(form);
        }
    }
}
