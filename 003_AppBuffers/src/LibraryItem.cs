/*
 * Holds one filter session as a list view row. The columns are the session name from the stored
 * record, the start time, the scanned and accepted counts, and the elapsed time. RecordView raises
 * the two counters under a lock on this object, and RefreshItem rewrites the count and elapsed
 * columns from them.
 */
using App.Localization;
using System;
using System.Windows.Forms;

namespace App.Buffers
{
    public class LibraryItem
    {
        private LineRecord record;
        private ListViewItem listItem;
        private int scannedCount;
        private int acceptedCount;
        /// <summary>
        /// Set when the object is created, before the constructor body runs. Elapsed time is
        /// measured from this point.
        /// </summary>
        private DateTime startTime = DateTime.Now;

        public LibraryItem(LineRecord filterParam)
        {
            // Keeps the result of Clone rather than the caller's record.
            record = filterParam.Clone();
            listItem = new ListViewItem(this.GetSessionName());
            listItem.SubItems.Add(this.GetStartTimeText());
            listItem.SubItems.Add(StringResources.GetString9());
            listItem.SubItems.Add(this.GetElapsedText());
            listItem.ImageIndex = 10;
        }

        public string GetStartTimeText()
        {
            return startTime.ToLongTimeString();
        }

        public string GetSessionName()
        {
            return record.FormatRecord();
        }

        public string GetElapsedText()
        {
            // Whole milliseconds divided by 1000, so 2345.9 ms shows as 2.345 before the suffix.
            return ((int)(DateTime.Now - startTime).TotalMilliseconds / 1000d).ToString() + StringResources.GetString31();
        }

        public LineRecord Record()
        {
            return record;
        }

        public ListViewItem ListItem()
        {
            return listItem;
        }

        internal void RefreshItem()
        {
            ListItem().SubItems[2].Text = ScannedCount().ToString() + StringResources.GetString32() + AcceptedCount().ToString() + StringResources.GetString33();
            ListItem().SubItems[3].Text = this.GetElapsedText();
        }

        public int ScannedCount()
        {
            return scannedCount;
        }

        public void SetScannedCount(int value)
        {
            scannedCount = value;
        }

        public int AcceptedCount()
        {
            return acceptedCount;
        }

        public void SetAcceptedCount(int value)
        {
            acceptedCount = value;
        }
    }
}
