using System;

namespace App.Buffers
{
    /// <summary>
    /// Toolbar commands: Flag0 Add, Flag1 Save, Flag2 Select, Flag3 Exclude, Flag4 About.
    /// </summary>
    [Flags]
    internal enum FlagSet
    {
        Flag0 = 1,
        Flag1 = 2,
        Flag2 = 4,
        Flag3 = 8,
        Flag4 = 16
    }

    /// <summary>
    /// Readable enables the filter settings, Writable the filter criteria.
    /// </summary>
    [Flags]
    internal enum PageFlags
    {
        None = 0,
        Readable = 1,
        Writable = 2
    }
}
