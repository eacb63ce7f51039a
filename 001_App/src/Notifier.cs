/*
 * Passes messages to subscribed handlers, or shows a message box when there are none, and writes
 * formatted messages to the log when the static Enabled flag is set. Constructing an instance
 * initializes logging through Log, so Log.Write has a registered logger. Handlers are added and
 * removed with a compare-and-swap loop, so concurrent subscribers don't lose each other's changes.
 */
using System;
using System.Threading;
using System.Windows.Forms;
namespace App
{
    public class Notifier
    {
        /// <summary>
        /// Static, so one switch controls logging for every instance.
        /// </summary>
        public static bool Enabled;

        private MessageHandler handler;

        public delegate void MessageHandler(string title);
        internal Notifier()
        {
            // Each new Notifier repeats Log's initialization: the settings are applied again and
            // Start is called again.
            Log.InitializeAtInfoLevel();
        }

        public void AddHandler(MessageHandler value)
        {
            MessageHandler previous;
            MessageHandler current = this.handler;
            do
            {
                previous = current;
                // The combined delegate is stored only if the field still holds what was read;
                // otherwise the loop retries with the newer value.
                current = Interlocked.CompareExchange(ref this.handler, (MessageHandler)Delegate.Combine(previous, value), previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        public void RemoveHandler(MessageHandler value)
        {
            MessageHandler previous;
            MessageHandler current = this.handler;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref this.handler, (MessageHandler)Delegate.Remove(previous, value), previous);
            }
            while (!ReferenceEquals(current, previous));
        }

        public void Notify(string text)
        {
            // The handler is copied to a local first, so a concurrent RemoveHandler cannot null it
            // between the check and the call.
            MessageHandler current = this.handler;
            if (current != null)
            {
                current(text);
            }
            else
            {
                MessageBox.Show(text, "Event", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        public void LogIfEnabled(string text)
        {
            if (Enabled)
            {
                try
                {
                    Log.Write(text, Alignment.Middle);
                }
                catch (Exception exception)
                {
                    MessageBox.Show(exception.Message);
                    MessageBox.Show(exception.StackTrace);
                }
            }
        }

        public void NotifyWithNumber(string text, string value, int number)
        {
            this.NotifyFormatted(text, new string[]
            {
                value,
                number.ToString()
            });
        }

        public void NotifyWithPair(string text, string first, string second)
        {
            this.NotifyFormatted(text, new string[]
            {
                first,
                second
            });
        }

        public void NotifyWithValue(string text, string value)
        {
            this.NotifyFormatted(text, new string[]
            {
                value
            });
        }

        public void NotifyWithCount(string text, int count)
        {
            this.NotifyFormatted(text, new string[]
            {
                count.ToString()
            });
        }

        /// <summary>
        /// Replaces %0%, %1% and so on in index order: "Loaded %0% of %1%" with ["3", "5"] gives
        /// "Loaded 3 of 5". The result is only logged, and only if Enabled; no handler is called.
        /// </summary>
        public void NotifyFormatted(string text, string[] values)
        {
            string formatted = text;
            for (int i = 0; i < values.Length; i++)
            {
                formatted = formatted.Replace("%" + i.ToString() + "%", values[i]);
            }
            this.LogIfEnabled(formatted);
        }
    }
}
