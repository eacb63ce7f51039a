namespace App.Buffers
{
    public partial class RecordView
    {
        /// <summary>
        /// True when the filter's segment, field and component hold its value. With the second
        /// condition on, the same segment and field must also hold the second value at its component.
        /// </summary>
        private bool IsMatch(char[] src)
        {
            return Holds(src, filter.Value(), filter.GetComponent())
                && (!filter.HasSecondCondition() || Holds(src, filter.SecondValue(), filter.GetSecondComponent()));
        }

        /// <summary>
        /// The message is parsed only when the value occurs in it. A segment's name is its first
        /// member, so field n is member n; components count from 1. An empty value holds nowhere.
        /// </summary>
        private bool Holds(char[] src, string value, int component)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            OffsetList offsets = FindOffsets(src, value.ToCharArray());
            ItemNavigator tree = null;
            for (int i = 0; i < offsets.Count(); i++)
            {
                if (tree == null)
                {
                    tree = new ItemNavigator(new RecordTree(src));
                    tree.Path(new Pipeline(tree));
                }
                Pipeline path = FindMatch(tree, offsets.GetItem(i));
                if (path != null && path.Segment().Name() == filter.GetCode()
                    && path.Segment().Members().IndexOf(path.Field()) == filter.GetField()
                    && path.Repetition().Members().IndexOf(path.Component()) + 1 == component)
                {
                    return true;
                }
            }
            return false;
        }
    }
}
