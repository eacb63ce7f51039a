namespace App.Buffers
{
    using a;
    using App.Localization;
    using System;
    using System.Text;

    public class LineRecord
    {
        private const char FieldSeparator = '\t';
        private string code;
        private int level;
        private int position;
        public string label;
        private int depth;
        public string description;
        private bool enabled;
        private bool visible;

        public LineRecord()
        {
        }

        public LineRecord(string record)
        {
            this.ParseRecord(record);
        }
        
		/// <summary>
		/// Takes decimals so numeric UI values can be passed straight in. Level, position and depth
		/// are all kept as int.
		/// </summary>
		public void Load(string code, decimal level, decimal position, string label, decimal depth, string description, bool enabled, bool visible)
        {
            // If the code is rejected, the previous code stays, so the record can end up with a
            // null code.
            this.SetCode(code);
            this.SetLevel(level);
            // Casting decimal to int drops the fraction, so 2.9 becomes 2. A value outside the int
            // range throws OverflowException.
            this.SetPosition((int) position);
            this.label = label;
            this.SetDepth((int) depth);
            this.description = description;
            this.SetVisible(visible);
            this.SetEnabled(enabled);
        }

        public string GetCode()
        {
            return this.code;
        }

        public void SetCode(string value)
        {
            this.code = this.NormalizeCode(value, this.code);
        }

        public decimal GetLevel()
        {
            return (decimal) this.level;
        }

        public void SetLevel(decimal value)
        {
            // Truncates toward zero, the same way Load does for position and depth.
            this.level = (int) value;
        }

        public int GetPosition()
        {
            return this.position;
        }

        public void SetPosition(int value)
        {
            this.position = value;
        }

        public int GetDepth()
        {
            return this.depth;
        }

        public void SetDepth(int value)
        {
            this.depth = value;
        }

        private string NormalizeCode(string value, string fallback)
        {
            // Accepts only a three-character value whose first character is a letter, uppercased,
            // so "pid" becomes "PID". Anything else, including "PI" or "1AB", leaves the current
            // code unchanged. A null value throws here, and on a fresh record the fallback is
            // null.
            if ((value.Length == 3) && char.IsLetter(value.ToCharArray()[0]))
            {
                return value.ToUpper();
            }
            return fallback;
        }

        public string Summary()
        {
            return (this.code + StringResources.GetString10() + this.level.ToString() + StringResources.GetString10() + this.position.ToString() + StringResources.GetString35() + this.depth.ToString() + StringResources.GetString36() + this.label + StringResources.GetString35() + this.description + StringResources.GetString36() + this.IsEnabled().ToString() + StringResources.GetString35() + this.IsVisible().ToString());
        }

        public string FormatRecord()
        {
            StringBuilder builder = new StringBuilder();
            // The opening text depends on visibility. The depth and description part is added only
            // when the rule is enabled.
            builder.Append(this.IsVisible() ? StringResources.GetString38() : StringResources.GetString37());
            string str = this.code + StringResources.GetString39() + this.level.ToString() + StringResources.GetString10();
            builder.Append(str).Append(this.position).Append(StringResources.GetString40()).Append(this.label).Append(StringResources.GetString41());
            if (this.IsEnabled())
            {
                builder.Append(StringResources.GetString42()).Append(str + this.depth.ToString() + StringResources.GetString40() + this.description + StringResources.GetString41());
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return this.FormatRecord();
        }

        public string FormatDelimited()
        {
            return (this.code + StringResources.GetString43() + this.level.ToString() + StringResources.GetString43() + this.position.ToString() + StringResources.GetString43() + this.label + StringResources.GetString43() + this.depth.ToString() + StringResources.GetString43() + this.description + StringResources.GetString43() + (this.IsEnabled() ? StringResources.GetString45() : StringResources.GetString44()) + StringResources.GetString43() + (this.IsVisible() ? StringResources.GetString45() : StringResources.GetString44()));
        }

        public void ParseRecord(string record)
        {
            // Fields must come in the order FormatDelimited writes them: code, level, position,
            // label, depth, description, enabled, visible. Fewer than eight fields throws
            // IndexOutOfRangeException, and a non-numeric level, position or depth makes
            // decimal.Parse throw. A label or description that contains a tab shifts every later
            // field.
            string[] strArray = record.Split(new char[] { '\t' });
            // Enabled and visible are true only when the stored text equals the string
            // FormatDelimited writes for true. Any other text reads back as false.
            this.Load(strArray[0], decimal.Parse(strArray[1]), decimal.Parse(strArray[2]), strArray[3], decimal.Parse(strArray[4]), strArray[5], strArray[6].Equals(StringResources.GetString45()), strArray[7].Equals(StringResources.GetString45()));
        }

        public string RangeLabel()
        {
            // Uses only the first two entries of the split result for code and level. The split
            // runs twice, once for each entry.
            return (RangeSplitter.a(this.code, this.level)[0] + StringResources.GetString46() + RangeSplitter.a(this.code, this.level)[1] + StringResources.GetString47());
        }

        public string PositionLabel()
        {
            return this.FormatLookupLabel(this.position);
        }

        public string DepthLabel()
        {
            return this.FormatLookupLabel(this.depth);
        }

        private string FormatLookupLabel(int index)
        {
            // A negative position or depth means unset and shows as an empty label, without a
            // lookup.
            if (index < 0)
            {
                return string.Empty;
            }
            string key = RangeSplitter.a(this.code, this.level)[1];
            string name = LookupTable.a(key, index);
            // If the lookup finds no name, a fixed placeholder is shown instead, still followed by
            // the key and index.
            return (((string.IsNullOrEmpty(name) ? StringResources.GetString48() : name) + StringResources.GetString46() + key + StringResources.GetString10() + index.ToString() + StringResources.GetString47()));
        }

        public bool IsEnabled()
        {
            return this.enabled;
        }

        public void SetEnabled(bool value)
        {
            this.enabled = value;
        }

        public bool IsVisible()
        {
            return this.visible;
        }

        public void SetVisible(bool value)
        {
            this.visible = value;
        }

        public string Label()
        {
            return this.label;
        }

        public void SetLabel(string value)
        {
            this.label = value;
        }

        public string Description()
        {
            return this.description;
        }

        public void SetDescription(string value)
        {
            this.description = value;
        }

        internal LineRecord Clone()
        {
            // Shallow copy. The string fields are shared, and since strings are immutable, editing
            // the copy does not change the original.
            return (LineRecord) base.MemberwiseClone();
        }

        public RecordView Open(IChunkReader reader, LibraryItem item)
        {
            return new RecordView(this, reader, item);
        }
    }
}
