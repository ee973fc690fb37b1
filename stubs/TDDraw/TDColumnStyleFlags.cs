// Stand-in for the TDDraw library, which can't be had: written from the calls of MiveTix.
using System;

namespace TDDraw
{
    /// <summary>Column width style: Small, Medium and Long give a minimum width, Fixed keeps it whatever the content.</summary>
    [Flags]
    public enum TDColumnStyleFlags
    {
        None = 0,
        Small = 1,
        Medium = 2,
        Long = 4,
        Fixed = 8,
    }
}
