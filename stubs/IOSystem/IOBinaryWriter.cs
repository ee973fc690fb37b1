// Stand-in for the IOSystem library, which can't be had: written from the calls of MiveTix.
using System;
using System.IO;

namespace IOSystem
{
    /// <summary>State of the last binary write.</summary>
    public static class IOBinaryWriter
    {
        /// <summary>True when the last write failed because the disk was full.</summary>
        public static bool IsLastErrorDiskFull { get; private set; }

        /// <summary>Records the outcome of a write: null when it succeeded, else the exception it threw.</summary>
        internal static void SetLastError(Exception Error)
        {
            // ERROR_HANDLE_DISK_FULL (39) and ERROR_DISK_FULL (112) in the HRESULT's low word.
            int Code = (Error as IOException)?.HResult & 0xFFFF ?? 0;
            IsLastErrorDiskFull = Code == 39 || Code == 112;
        }
    }
}
