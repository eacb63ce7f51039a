using System;
using System.Windows.Forms;

namespace App.Buffers
{
    public class ControlHelper
    {
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        static extern int SendMessage(IntPtr hWnd, int wMsg, int wParam, int lParam);
        /// <summary>
        /// Static helpers only; no instances can be created.
        /// </summary>
        private ControlHelper() { }

        /// <summary>
        /// Adds the given extended list view styles.
        /// </summary>
        public static void AddStyles(Control control, PowerOfTwoValue styles)
        {
            // The +55 message reads the current style bits and the +54 message writes them back,
            // so existing styles are kept.
            PowerOfTwoValue curStyles = (PowerOfTwoValue)SendMessage(control.Handle, 0x1000 + 55, 0, 0);

            curStyles |= styles;
            SendMessage(control.Handle, 0x1000 + 54, 0, (Int32)curStyles);
        }

        /// <summary>
        /// Adds the two default extended list view styles.
        /// </summary>
        public static void EnableStyles(Control control)
        {
            PowerOfTwoValue curStyles = (PowerOfTwoValue)SendMessage(control.Handle, 0x1000 + 55, 0, 0);

            curStyles |= PowerOfTwoValue.DoubleBuffer | PowerOfTwoValue.BorderSelect;
            SendMessage(control.Handle, 0x1000 + 54, 0, (Int32)curStyles);
        }

        /// <summary>
        /// Removes the two default extended list view styles.
        /// </summary>
        public static void ClearStyles(Control control)
        {
            PowerOfTwoValue curStyles = (PowerOfTwoValue)SendMessage(control.Handle, 0x1000 + 55, 0, 0);

            // Subtracting the masked bit clears it only when it is set. Subtracting the bit itself
            // when absent would borrow from other bits; with 0b0101 and bit 0b0010, the mask is 0,
            // so nothing changes.
            curStyles -= (curStyles & PowerOfTwoValue.DoubleBuffer);
            curStyles -= (curStyles & PowerOfTwoValue.BorderSelect);
            SendMessage(control.Handle, 0x1000 + 54, 0, (Int32)curStyles);
        }

    }

    /// <summary>
    /// List view extended style bits.
    /// </summary>
    [Flags]
    public enum PowerOfTwoValue
    {
        BorderSelect = 0x8000,
        DoubleBuffer = 0x10000,
    }
}
