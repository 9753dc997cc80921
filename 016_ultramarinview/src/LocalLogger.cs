using System;
using System.Text;
using System.Windows.Forms;

namespace ultramarinview
{
    /// <summary>
    /// The application's log, kept in memory: each line gets a time stamp, and F11 copies the
    /// whole log to the clipboard.
    /// </summary>
    public static class LocalLogger
    {
        private static readonly StringBuilder m_MemLog = new StringBuilder();

        public static void log(string p_Message)
        {
            lock (m_MemLog)
            {
                m_MemLog.Append(DateTime.Now.ToString("HH:mm:ss.fff")).Append(' ').Append(p_Message).Append(Environment.NewLine);
            }
        }

        public static string getMemLog()
        {
            lock (m_MemLog)
            {
                return m_MemLog.ToString();
            }
        }

        public static void copyMemLogIntoClipBoard()
        {
            Clipboard.SetText(getMemLog());
        }
    }
}
