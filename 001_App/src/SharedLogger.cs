using System;
using System.Text;

namespace App.Shared
{
    /// <summary>
    /// The suite's shared log: every line goes to the log file through Log. User-level events and
    /// errors are also handed to Shown, so that a window can show them in its status bar.
    /// </summary>
    public class Logger
    {
        private static readonly Logger instance = new Logger();

        /// <summary>
        /// Raised outside the lock for a user-level event or an error, on the thread that logged it.
        /// </summary>
        public event Notifier.MessageHandler Shown;

        private Logger()
        {
            Log.InitializeAtInfoLevel();
        }

        public static Logger Instance()
        {
            return instance;
        }

        /// <summary>
        /// A user-level event.
        /// </summary>
        public void LogEvent(string text)
        {
            this.Write(text, Alignment.Middle);
            this.Shown?.Invoke(text);
        }

        /// <summary>
        /// A detail line.
        /// </summary>
        public void LogDetail(string text)
        {
            this.Write(text, Alignment.Middle);
        }

        /// <summary>
        /// An error.
        /// </summary>
        public void LogError(string text, Exception exception)
        {
            this.Write(text + " " + exception.Message, Alignment.Left);
            this.Shown?.Invoke(text);
        }

        private void Write(string text, Alignment level)
        {
            lock (this)
            {
                Log.Write(text, level);
            }
        }
    }

    public static class Encodings
    {
        /// <summary>
        /// The encoding of HL7 text on the wire and in files, the one SocketConnection uses.
        /// </summary>
        public static Encoding Hl7()
        {
            return SocketConnection.Encoding;
        }
    }
}
