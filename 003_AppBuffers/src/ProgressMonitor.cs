using System;
using System.Windows.Forms;

namespace App.Buffers
{
    /// <summary>
    /// A cursor type for using with the 'using' keyword that automatically
    /// unsets the cursor back to the default when disposed.
    /// </summary>
    public class ProgressMonitor : IDisposable
    {
        /// <summary>
        /// Import external API.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd,
            int Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressMonitor"/> class.
        /// </summary>
        public ProgressMonitor()
        {
            // Set the cursor
            SetWaitCursor(true);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        public void Dispose()
        {
            // Unset the cursor
            SetWaitCursor(false);
        }

        /// <summary>
        /// Gets a value indicating whether application is in wait mode.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if wait mode; otherwise, <c>false</c>.
        /// </value>
        public static bool IsWaitCursor()
        {
            // This is the application-wide flag, so it reports wait mode set by any monitor.
            return Application.UseWaitCursor;
        }

        /// <summary>
        /// Sets a value in wait mode.
        /// </summary>
        /// <value>
        /// <c>true</c> if the application should be in wait mode; otherwise, <c>false</c>.
        /// </value>
        public static void SetWaitCursor(bool value)
        {
            // There is no nesting count: disposing an inner monitor clears the wait cursor while
            // an outer one is still in scope. Setting an unchanged value returns without sending a
            // message.
            if (value == Application.UseWaitCursor)
            {
                // No change in state
                return;
            }
            else
            {
                // Set the UseWaitCursor property 
                Application.UseWaitCursor = value;

                // If we have an active form
                Form activeForm = Form.ActiveForm;
                // ActiveForm is null when no form of this application is active. In that case only
                // the flag changes and no message is sent.
                if (activeForm != null)
                {
                    // Get its handle and send a message to the form to change
                    // the cursor state.
                    SendMessage(activeForm.Handle, 0x20, activeForm.Handle, (IntPtr)1);
                }
            }
        }
    }

}
