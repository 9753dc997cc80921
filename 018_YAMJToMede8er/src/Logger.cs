/*
 * Lets code post log text without knowing who displays it. Each event is raised with a null
 * sender, and when no handler is subscribed the calls do nothing.
 */
using System;

namespace YAMJ_To_Mede8er
{
    /// <summary>
    /// The processing log: each Write raises NewLogMessage with the text, Clear raises LogCleared.
    /// </summary>
    public static class Logger
    {
        public delegate void NewLogMessageHandler(object sender, LoggerEventArgs e);

        public static event NewLogMessageHandler NewLogMessage;
        public static event EventHandler LogCleared;

        public static void Write(string message)
        {
            NewLogMessage?.Invoke(null, new LoggerEventArgs(message));
        }

        public static void WriteLine(string message)
        {
            // Only Environment.NewLine is appended, so a handler gets the line and its ending as a
            // single message.
            Write(message + Environment.NewLine);
        }

        public static void Clear()
        {
            LogCleared?.Invoke(null, EventArgs.Empty);
        }
    }

    public class LoggerEventArgs : EventArgs
    {
        public LoggerEventArgs(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
