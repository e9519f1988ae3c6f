/*
 * Reads and writes list-typed arrays one element at a time through ValueDataType, for element
 * types that a raw byte copy cannot take. The base class writes and reads the ushort count, so
 * ReadArray and WriteArray here handle only the elements that follow that prefix. Arrays of T take
 * a typed path; other IList values go through the indexer or an enumerator.
 */
using System;
using System.Collections;
using System.IO;

namespace Sellerix.ByteParser.DataTypes.Array
{
    public abstract class ArrayDataType<T, TA> : BaseArrayDataType<T, TA> where TA : IList
    {
        protected sealed override TA ReadArray(BinaryReader reader, ushort count)
        {
            var array = Create(count);

            if (array is T[] typedArray) ReadWithBlock(typedArray);
            else ReadWithLoop(array);

            void ReadWithBlock(T[] blockArray)
            {
                for (var index = 0; index < count; index++)
                {
                    blockArray[index] = ValueDataType.ReadData(reader);
                }
            }

            // Create(count) must return a list that already holds count slots, because setting
            // through the indexer replaces items rather than adding them.
            void ReadWithLoop(TA listArray)
            {
                for (var index = 0; index < count; index++)
                {
                    listArray[index] = ValueDataType.ReadData(reader);
                }
            }

            return array;
        }

        protected sealed override void WriteArray(BinaryWriter writer, TA data)
        {
            if (data is T[] typedArray) WriteWithBlock(typedArray);
            else WriteWithLoop();

            void WriteWithBlock(T[] array)
            {
                foreach (var item in array)
                {
                    ValueDataType.WriteData(writer, item);
                }
            }

            void WriteWithLoop()
            {
                var enumerator = data.GetEnumerator();

                try
                {
                    while (enumerator.MoveNext())
                    {
                        var item = (T)enumerator.Current;
                        ValueDataType.WriteData(writer, item);
                    }
                }
                finally
                {
                    (enumerator as IDisposable)?.Dispose();
                }
            }
        }
    }
}
