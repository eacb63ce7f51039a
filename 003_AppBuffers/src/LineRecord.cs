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
        private int field;
        private int component;
        public string value;
        private int secondComponent;
        public string secondValue;
        private bool secondCondition;
        private bool include;

        public LineRecord()
        {
        }

        public LineRecord(string record)
        {
            this.ParseRecord(record);
        }
        
		/// <summary>
		/// Takes decimals so numeric UI values can be passed straight in. Field and both components
		/// are all kept as int.
		/// </summary>
		public void Load(string code, decimal field, decimal component, string value, decimal secondComponent, string secondValue, bool secondCondition, bool include)
        {
            // If the code is rejected, the previous code stays, so the record can end up with a
            // null code.
            this.SetCode(code);
            this.SetField(field);
            // Casting decimal to int drops the fraction, so 2.9 becomes 2. A value outside the int
            // range throws OverflowException.
            this.SetComponent((int) component);
            this.value = value;
            this.SetSecondComponent((int) secondComponent);
            this.secondValue = secondValue;
            this.SetIncludes(include);
            this.SetSecondCondition(secondCondition);
        }

        public string GetCode()
        {
            return this.code;
        }

        public void SetCode(string value)
        {
            this.code = this.NormalizeCode(value, this.code);
        }

        public decimal GetField()
        {
            return this.field;
        }

        public void SetField(decimal value)
        {
            // Truncates toward zero, the same way Load does for both components.
            this.field = (int) value;
        }

        public int GetComponent()
        {
            return this.component;
        }

        public void SetComponent(int value)
        {
            this.component = value;
        }

        public int GetSecondComponent()
        {
            return this.secondComponent;
        }

        public void SetSecondComponent(int value)
        {
            this.secondComponent = value;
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
            return (this.code + StringResources.GetString10() + this.field.ToString() + StringResources.GetString10() + this.component.ToString() + StringResources.GetString35() + this.secondComponent.ToString() + StringResources.GetString36() + this.value + StringResources.GetString35() + this.secondValue + StringResources.GetString36() + this.HasSecondCondition().ToString() + StringResources.GetString35() + this.Includes().ToString());
        }

        public string FormatRecord()
        {
            StringBuilder builder = new StringBuilder();
            // The opening text depends on include. The second component and value part is added only
            // when the second condition is on.
            builder.Append(this.Includes() ? StringResources.GetString38() : StringResources.GetString37());
            string prefix = this.code + StringResources.GetString39() + this.field.ToString() + StringResources.GetString10();
            builder.Append(prefix).Append(this.component).Append(StringResources.GetString40()).Append(this.value).Append(StringResources.GetString41());
            if (this.HasSecondCondition())
            {
                builder.Append(StringResources.GetString42()).Append(prefix + this.secondComponent.ToString() + StringResources.GetString40() + this.secondValue + StringResources.GetString41());
            }
            return builder.ToString();
        }

        public override string ToString()
        {
            return this.FormatRecord();
        }

        public string FormatDelimited()
        {
            return (this.code + StringResources.GetString43() + this.field.ToString() + StringResources.GetString43() + this.component.ToString() + StringResources.GetString43() + this.value + StringResources.GetString43() + this.secondComponent.ToString() + StringResources.GetString43() + this.secondValue + StringResources.GetString43() + (this.HasSecondCondition() ? StringResources.GetString45() : StringResources.GetString44()) + StringResources.GetString43() + (this.Includes() ? StringResources.GetString45() : StringResources.GetString44()));
        }

        public void ParseRecord(string record)
        {
            // Fields must come in the order FormatDelimited writes them: code, field, component,
            // value, second component, second value, second condition, include. Fewer than eight
            // fields throws IndexOutOfRangeException, and a non-numeric field, component or second
            // component makes decimal.Parse throw. A value or second value that contains a tab
            // shifts every later field.
            string[] fields = record.Split(new char[] { FieldSeparator });
            // The second condition and include are true only when the stored text equals the
            // string FormatDelimited writes for true. Any other text reads back as false.
            this.Load(fields[0], decimal.Parse(fields[1]), decimal.Parse(fields[2]), fields[3], decimal.Parse(fields[4]), fields[5], fields[6].Equals(StringResources.GetString45()), fields[7].Equals(StringResources.GetString45()));
        }

        public string FieldLabel()
        {
            // Uses only the first two entries of the split result for code and field. The split
            // runs twice, once for each entry.
            return (RangeSplitter.GetField(this.code, this.field)[0] + StringResources.GetString46() + RangeSplitter.GetField(this.code, this.field)[1] + StringResources.GetString47());
        }

        public string ComponentLabel()
        {
            return this.FormatLookupLabel(this.component);
        }

        public string SecondComponentLabel()
        {
            return this.FormatLookupLabel(this.secondComponent);
        }

        private string FormatLookupLabel(int index)
        {
            // A negative component means unset and shows as an empty label, without a
            // lookup.
            if (index < 0)
            {
                return string.Empty;
            }
            string key = RangeSplitter.GetField(this.code, this.field)[1];
            string name = LookupTable.GetComponent(key, index);
            // If the lookup finds no name, a fixed placeholder is shown instead, still followed by
            // the key and index.
            return (((string.IsNullOrEmpty(name) ? StringResources.GetString48() : name) + StringResources.GetString46() + key + StringResources.GetString10() + index.ToString() + StringResources.GetString47()));
        }

        public bool HasSecondCondition()
        {
            return this.secondCondition;
        }

        public void SetSecondCondition(bool value)
        {
            this.secondCondition = value;
        }

        public bool Includes()
        {
            return this.include;
        }

        public void SetIncludes(bool value)
        {
            this.include = value;
        }

        public string Value()
        {
            return this.value;
        }

        public void SetValue(string value)
        {
            this.value = value;
        }

        public string SecondValue()
        {
            return this.secondValue;
        }

        public void SetSecondValue(string value)
        {
            this.secondValue = value;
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
