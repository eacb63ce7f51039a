using System.Collections.Generic;

namespace App.Buffers
{
    /// <summary>
    /// A loaded file as a filter run sees it: the messages it keeps, and its ready flag.
    /// </summary>
    public interface IChunkReader
    {
        IList<char[]> GetChunks();

        void SetChunks(IList<char[]> value);

        void SetReady(bool value);
    }
}
