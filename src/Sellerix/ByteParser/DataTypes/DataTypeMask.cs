using System;
using System.Collections;
using System.IO;

namespace Sellerix.ByteParser.DataTypes
{
    public class DataTypeMask
    {
        /// <summary>
        /// Чтение битов
        /// </summary>
        /// <param name="span">Куда положить прочитанные биты</param>
        public static void ReadMask(BinaryReader reader, Span<bool> span)
        {
            bool condition = true;
            int length = 0;
            byte mask = reader.ReadByte();
            int bitPosition = 0;
            while (condition)
            {
                if ((mask & 0x01) == 0) condition = false;
                length++;
                mask >>= 1;
                bitPosition++;
                if (bitPosition > 8 && condition)
                {
                    mask = reader.ReadByte();
                    bitPosition = 0;
                }
            }

            var j = 0;
            if (bitPosition != 8)
            {
                var count = Math.Min(span.Length, 8 - length % 8);
                for (; j < count; j++)
                {
                    span[j] = (mask & 0x01) == 0x01;
                    mask >>= 1;
                }
            }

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
                    var def = 8 - ((numberOfBytes + 1) % 8);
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
