// Stand-in for the IOSystem library, which can't be had: written from the calls of MiveTix.
using System.Diagnostics;

namespace IOSystem
{
    /// <summary>Monotonic tick counters.</summary>
    public static class IOTime
    {
        public static long MilliTicks => (long)(Stopwatch.GetTimestamp() * (1000.0 / Stopwatch.Frequency));
        public static long NanoTicks => (long)(Stopwatch.GetTimestamp() * (1e9 / Stopwatch.Frequency));
    }
}
