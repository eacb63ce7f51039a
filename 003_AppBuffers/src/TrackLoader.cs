/*
 * Keeps a most-recent-first history of up to ten filters in app settings. Each entry sits under a
 * key made of a resource prefix plus its index, 0 to 9.
 */
using App.Localization;
using System;
using System.Collections.Generic;

namespace App.Buffers
{
    public class TrackLoader
    {
        private const int HistorySize = 10;

        public static List<LineRecord> LoadHistory()
        {
            List<LineRecord> filterList = new List<LineRecord>();

            for (int i = 0; i < HistorySize; i++)
            {
                string item = ConfigStore.GetAppSetting(StringResources.GetString34() + i.ToString());
                // Stops at the first missing key, so a gap hides any later entries.
                if (item == null)
                {
                    break;
                }
                // An entry that fails to parse is skipped, and the loop goes on.
                try
                {
                    filterList.Add(new LineRecord(item));
                }
                catch { }
            }
            return filterList;
        }

        public static List<LineRecord> AddToHistory(LineRecord filter)
        {
            List<LineRecord> filterList = new List<LineRecord>(HistorySize);
            filterList.Add(filter);
            List<LineRecord> list = LoadHistory();
            int i = 1;
            foreach (LineRecord item in list)
            {
                // i counts the entries kept, the new filter included, which caps the list at ten.
                if (i >= HistorySize)
                {
                    break;
                }
                // Drops older entries whose Summary equals the new filter's, so adding B to A, B,
                // C saves B, A, C.
                if (item.Summary().Equals(filter.Summary()) == false)
                {
                    filterList.Add(item);
                    i++;
                }
            }

            int index = 0;
            foreach (LineRecord item in filterList)
            {
                ConfigStore.SetConfigValue(StringResources.GetString34() + index.ToString(), item.FormatDelimited());
                index++;
            }

            return filterList;
        }
    }
}
