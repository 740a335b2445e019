using System;
using System.Text;

namespace EVKitGUILibrary
{
    /// <summary>
    /// Collects communication log text. bufMsg only buffers; logMsg buffers and then flushes:
    /// Log becomes the text buffered since the last flush and LogUpdated is raised.
    /// </summary>
    public class Logger
    {
        public enum LogAction { bufMsg, logMsg }

        public event EventHandler LogUpdated;

        private readonly StringBuilder buffer = new StringBuilder();

        /// <summary>
        /// The text of the last flush only, so a listener appending it never repeats older text.
        /// </summary>
        public string Log { get; private set; } = "";

        public void LogMessage(string msg, LogAction action)
        {
            buffer.Append(msg);
            if (action == LogAction.logMsg)
            {
                // A flushed chunk always ends its line, so the next one starts on a new line.
                if (buffer.Length > 0 && buffer[buffer.Length - 1] != '\n')
                    buffer.Append(Environment.NewLine);
                Log = buffer.ToString();
                buffer.Clear();
                LogUpdated?.Invoke(this, EventArgs.Empty);
            }
        }

        public void LogMessage_TimeStamp(string msg, LogAction action)
        {
            LogMessage(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + msg, action);
        }
    }
}
