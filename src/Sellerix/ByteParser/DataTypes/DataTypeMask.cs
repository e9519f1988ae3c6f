/*
 * Encodes an array of boolean flags as a self-sizing bit mask and decodes it back, either into a
 * caller's span or into a new BitArray. The mask starts with a run of 1-bits, one for each extra
 * byte, ended by a 0-bit. The flags fill the rest of that byte and then the extra bytes, lowest
 * bit first. The readers take the byte count from that run, so no separate length is stored.
 */
using System;
using System.Collections;
using System.IO;

namespace Sellerix.ByteParser.DataTypes
{
    public class DataTypeMask
    {
        /// <summary>
        /// Writes the flags in the form that ReadMask reads: from the lowest bit of the first byte, a
        /// 1-bit for each byte that follows the byte holding the 0-bit, then that 0-bit, then the flags.
        /// Null writes nothing.
        /// </summary>
        public static void WriteMask(BinaryWriter writer, bool[]? mask)
        {
            if (mask == null) return;

            // The fewest following bytes that, with the rest of the byte holding the 0-bit, hold all flags.
            var following = 0;
            while ((8 - (following + 1) % 8) % 8 + following * 8 < mask.Length) following++;

            // Prefix bytes for following + 1 bits, plus the following bytes; e.g. 10 flags give
            // following 1 and 2 bytes: bit 0 set, bit 1 clear, flags in bits 2 to 11.
            var bytes = new byte[(following + 8) / 8 + following];
            for (var bit = 0; bit < following + 1 + mask.Length; bit++)
            {
                // Bits below following form the 1-bit run, bit number following stays 0, and each
                // later bit takes flag bit - following - 1.
                if (bit < following || (bit > following && mask[bit - following - 1]))
                    bytes[bit / 8] |= (byte)(1 << (bit % 8));
            }

            writer.Write(bytes);
        }

        /// <summary>
        /// Чтение битов
        /// </summary>
        /// <param name="span">Куда положить прочитанные биты</param>
        public static void ReadMask(BinaryReader reader, Span<bool> span)
        {
            bool condition = true;
            int length = 0;
            // Counts the prefix bits, the 0-bit included, into length, and reads another byte only
            // while the run of 1-bits goes past bit 7.
            byte mask = reader.ReadByte();
            int bitPosition = 0;
            while (condition)
            {
                if ((mask & 0x01) == 0) condition = false;
                length++;
                mask >>= 1;
                bitPosition++;
                if (bitPosition >= 8 && condition)
                {
                    mask = reader.ReadByte();
                    bitPosition = 0;
                }
            }

            var j = 0;
            // When the 0-bit was bit 7 nothing of the byte is left; otherwise its remaining 8 -
            // length % 8 bits are the first flags, e.g. length 2 leaves 6.
            if (bitPosition != 8)
            {
                var count = Math.Min(span.Length, 8 - length % 8);
                for (; j < count; j++)
                {
                    span[j] = (mask & 0x01) == 0x01;
                    mask >>= 1;
                }
            }

            // Reads exactly length - 1 more bytes, one per 1-bit of the run, so the stream ends
            // past the mask even when span holds fewer flags; bits beyond span are dropped.
            while (length-- > 1)
            {
                mask = reader.ReadByte();
                var count = Math.Min(8, span.Length - j);
                for (var i = 0; i < count; i++)
                {
                    span[j] = (mask & 0x01) == 0x01;
                    mask >>= 1;
                    j++;
                }
            }
        }
        
        /// <summary>
        /// Чтение битов
        /// </summary>
        public static BitArray ReadMask(BinaryReader reader)
        {
            // Unlike the span overload, the result length is rounded up to whole bytes: 10 written
            // flags come back as 14 bits, the last 4 false.
            byte numberOfBytes = 0;
            bool condition = true;
            BitArray? bits = null;
            var position = 0;
            while (condition)
            {
                var mask = new BitArray(reader.ReadBytes(1));

                for (var i = 0; i < mask.Count; i++)
                {
                    if (mask[i])
                    {
                        numberOfBytes++;
                        continue;
                    }

                    condition = false;
                    // def is the number of bits left in the current byte after the 0-bit, e.g. 6
                    // when the 0-bit sits at bit 1.
                    var def = (8 - (numberOfBytes + 1) % 8) % 8;
                    bits = new BitArray(numberOfBytes * 8 + def);
                    i++;
                    for (; i < mask.Count; i++)
                    {
                        bits[position++] = mask[i];
                    }

                    break;
                }
            }

            if (numberOfBytes > 0)
            {
                var bytes = new BitArray(reader.ReadBytes(numberOfBytes));
                // The lengths differ only when ReadBytes returned fewer bytes than the run
                // announced, as at the end of the stream.
                if (bytes.Length != (bits!.Length - position))
                    throw new Exception($"Different length, bits.Length={bytes.Length}, propertyHasValues={bits.Length - position}");

                var bytePosition = 0;
                while (position < bits.Length)
                {
                    bits[position] = bytes[bytePosition];
                    position++;
                    bytePosition++;
                }
            }

            return bits!;
        }
    }
}
