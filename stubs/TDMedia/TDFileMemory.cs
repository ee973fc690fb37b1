// Stand-in for the TDMedia library, which can't be had: written from the calls of MiveTix.
using System;
using System.Runtime.InteropServices;

namespace TDMedia
{
    /// <summary>
    /// Media bytes in an unmanaged block (Marshal.AllocHGlobal) for the players. The length is kept
    /// in the 8 bytes before Memory, so a bare pointer can be read back (ReadPointer).
    /// </summary>
    public class TDFileMemory
    {
        public bool HasMemory { get { return Memory != IntPtr.Zero; } }
        public IntPtr Memory { get; private set; }
        public static TDFileMemory FromByteArray(byte[] ByteArray)
        {
            TDFileMemory Item = new TDFileMemory();
            if (ByteArray == null) return Item;
            IntPtr Block = Marshal.AllocHGlobal(ByteArray.Length + 8);
            Marshal.WriteInt64(Block, ByteArray.LongLength);
            Item.Memory = Block + 8;
            Marshal.Copy(ByteArray, 0, Item.Memory, ByteArray.Length);
            return Item;
        }
        public byte[] ToByteArray() { return ReadPointer(Memory); }
        internal static byte[] ReadPointer(IntPtr Memory)
        {
            if (Memory == IntPtr.Zero) return null;
            byte[] Array = new byte[Marshal.ReadInt64(Memory - 8)];
            Marshal.Copy(Memory, Array, 0, Array.Length);
            return Array;
        }
        ~TDFileMemory() { if (HasMemory) Marshal.FreeHGlobal(Memory - 8); }
    }
}
