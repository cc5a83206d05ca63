namespace RelayTimer.Data
{
    /// <summary>
    /// Bit access in a byte; index 0 is the lowest bit.
    /// </summary>
    public static class ByteLib
    {
        public static byte GetBit(byte value, byte index)
        {
            return (byte)((value >> index) & 1);
        }

        public static byte SetBit(byte value, byte index, bool on)
        {
            if (on)
                return (byte)(value | (1 << index));
            else
                return (byte)(value & ~(1 << index));
        }
    }
}
