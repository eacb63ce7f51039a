/*
 * Growable array of int offsets that supports only appending and reading by index.
 */
using System;

namespace App.Buffers
{
    [System.Reflection.DefaultMember("Item")]
    public class OffsetList
    {
        private static readonly Int32 InitialCapacity = 50;
        private Int32[] items = new Int32[InitialCapacity];
        private Int32 capacity = InitialCapacity;

        private int count;

        public void Add(int value)
        {
            // Doubles when full: the 51st Add grows 50 slots to 100, copying the first count
            // values.
            if (count >= capacity)
            {
                Int32[] temp = new Int32[capacity * 2];
                Array.Copy(items, temp, count);
                items = temp;
                capacity = items.Length;
            }
            items[count] = value;
            count++;
        }

        public int Count()
        {
            return count;
        }

        public int GetItem(int index)
        {
            // Reads the backing array directly, so only indexes below Count() hold added values.
            return items[index];
        }
    }
}
