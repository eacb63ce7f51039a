using System;
using System.Windows.Forms;

namespace App
{
    /// <summary>
    /// The sender's main window.
    /// </summary>
    internal class MainForm : Form
    {
        /// <summary>
        /// The views that a change asks to render again.
        /// </summary>
        [Flags]
        internal enum UiFlags
        {
            None = 0,
            List = 1,
            Message = 2,
            Status = 4,
            All = List | Message | Status,
        }

        /// <summary>
        /// Puts status texts into the open window's status bar from any thread.
        /// </summary>
        internal static class StatusUpdater
        {
            internal static void SetBusyText(string text)
            {
                SetText(text);
            }

            internal static void SetReadyText(string text)
            {
                SetText(text);
            }

            private static void SetText(string text)
            {
                MainForm form = current;
                if (form == null || !form.IsHandleCreated)
                {
                    return;
                }
                form.BeginInvoke((MethodInvoker)delegate { form.tsStatus.Text = text; });
            }
        }

        private static MainForm current;

        private StatusStrip ssMain;
        private ToolStripStatusLabel tsStatus;

        public MainForm(string[] args)
        {
            InitializeComponent();
            current = this;
        }

        private void InitializeComponent()
        {
            this.ssMain = new StatusStrip();
            this.tsStatus = new ToolStripStatusLabel();
            this.ssMain.SuspendLayout();
            this.SuspendLayout();
            this.ssMain.Items.AddRange(new ToolStripItem[] { this.tsStatus });
            this.ssMain.Name = "ssMain";
            this.tsStatus.Name = "tsStatus";
            this.tsStatus.Spring = true;
            this.tsStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.ClientSize = new System.Drawing.Size(800, 600);
            this.Controls.Add(this.ssMain);
            this.Name = "MainForm";
            this.Text = new AboutDialog().GetTitle();
            this.ssMain.ResumeLayout(false);
            this.ssMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
