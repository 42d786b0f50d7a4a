namespace Alvotor.Utilities.Extensions
{
    /// <summary>
    /// Extensions to read and write the bits of a byte array.
    /// </summary>
    public static class ByteArrayExtensions
    {
        /// <summary>
        /// Gets one bit.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="byteIndex">The index of the byte.</param>
        /// <param name="bitIndex">The index of the bit in the byte, 0 being the least significant.</param>
        /// <returns>True if the bit is set, else false.</returns>
        public static bool GetBit(this byte[] data, int byteIndex, int bitIndex)
        {
            return (data[byteIndex] & (1 << bitIndex)) != 0;
        }

        /// <summary>
        /// Sets one bit.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="byteIndex">The index of the byte.</param>
        /// <param name="bitIndex">The index of the bit in the byte, 0 being the least significant.</param>
        /// <param name="value">The value of the bit.</param>
        public static void SetBit(this byte[] data, int byteIndex, int bitIndex, bool value)
        {
            if (value)
                data[byteIndex] |= (byte)(1 << bitIndex);
            else
                data[byteIndex] &= (byte)~(1 << bitIndex);
        }

        /// <summary>
        /// Gets a number from an inclusive range of bits.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="firstBit">The position (byte index * 8 + bit index) of the number's least significant bit.</param>
        /// <param name="lastBit">The position of the number's most significant bit.</param>
        /// <returns>The number.</returns>
        public static int GetBits(this byte[] data, int firstBit, int lastBit)
        {
            var value = 0;
            for (var bit = lastBit; bit >= firstBit; bit--)
                value = (value << 1) | (data.GetBit(bit / 8, bit % 8) ? 1 : 0);
            return value;
        }

        /// <summary>
        /// Sets a number into an inclusive range of bits, leaving the other bits as they are.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="firstBit">The position (byte index * 8 + bit index) of the number's least significant bit.</param>
        /// <param name="lastBit">The position of the number's most significant bit.</param>
        /// <param name="value">The number.</param>
        public static void SetBits(this byte[] data, int firstBit, int lastBit, int value)
        {
            for (var bit = firstBit; bit <= lastBit; bit++)
                data.SetBit(bit / 8, bit % 8, ((value >> (bit - firstBit)) & 1) != 0);
        }

        /// <summary>
        /// Gets a number from an inclusive range of bits.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="firstByte">The byte of the number's least significant bit.</param>
        /// <param name="firstBit">The index of that bit in its byte.</param>
        /// <param name="lastByte">The byte of the number's most significant bit.</param>
        /// <param name="lastBit">The index of that bit in its byte.</param>
        /// <returns>The number.</returns>
        public static int GetBits(this byte[] data, int firstByte, int firstBit, int lastByte, int lastBit)
        {
            return data.GetBits(firstByte * 8 + firstBit, lastByte * 8 + lastBit);
        }

        /// <summary>
        /// Sets a number into an inclusive range of bits, leaving the other bits as they are.
        /// </summary>
        /// <param name="data">The bytes.</param>
        /// <param name="firstByte">The byte of the number's least significant bit.</param>
        /// <param name="firstBit">The index of that bit in its byte.</param>
        /// <param name="lastByte">The byte of the number's most significant bit.</param>
        /// <param name="lastBit">The index of that bit in its byte.</param>
        /// <param name="value">The number.</param>
        public static void SetBits(this byte[] data, int firstByte, int firstBit, int lastByte, int lastBit, int value)
        {
            data.SetBits(firstByte * 8 + firstBit, lastByte * 8 + lastBit, value);
        }
    }
}
