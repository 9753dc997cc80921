/*
 * Runs a .NET executable from this program's own folder inside the current process, defaulting to
 * MarcEdit.exe unless the first argument names another file, and shows a message box if that
 * fails.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace RunAsX86
{
    class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            string m_exePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string m_newPath = Path.Combine(m_exePath, "MarcEdit.exe");

            if (args.Length != 0)
            {
                // Only args[0] is used; Path.Combine returns it unchanged when it is a rooted
                // path, so the folder is then ignored.
                m_newPath = Path.Combine(m_exePath, args[0]);
            }
            
            try
            {
                AppDomain.CurrentDomain.ExecuteAssembly(m_newPath);
            }
            catch
            {
                // Catches both load failures and exceptions that the launched program's entry
                // point throws.
                MessageBox.Show("Error occurred running: " + m_newPath);
            }

            return;
        }
    }
}
