using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Sellerix.ByteParser;
using Sellerix.ByteParser.DataTypes;
using Sellerix.Types.Interfaces;
using Sellerix.Types.Structs;

namespace Sellerix.ByteParser.Example
{
    /// <summary>
    /// A small data object: Note is optional and left out while it is null; Title is required.
    /// </summary>
    public class Book : IBaseDTO
    {
        [DataMember(Order = 0, IsRequired = true)] public string Title { get; set; } = "";
        [DataMember(Order = 1)] public int Pages { get; set; }
        [DataMember(Order = 2)] public string? Note { get; set; }
        [DataMember(Order = 3)] public Date Published { get; set; }
    }

    public static class Program
    {
        public static void Main()
        {
            Show(new Book { Title = "Byte by byte", Pages = 320, Published = new Date(1, 3, 2024) });
            Show(new[] { 1, 2, 3 });
            Show(new Dictionary<string, int> { { "apples", 3 }, { "pears", 5 } });
            Show((42, "answer"));
            Show(new Date(31, 12, 2025));

            // One row: the handlers come from the registry; "-" stands for the column's default.
            var description = new[] { typeof(int), typeof(string), typeof(Date), typeof(int?) }
                .Select(BaseLibrary.GetValue).ToList();
            var row = Methods.ToByteArray(description, new[] { "7", "seven", "07.07.2007", "-" }, out _);
            var values = Methods.ToObjects(description, row);
            Console.WriteLine($"row: {Hex(row)}");
            Console.WriteLine($"  -> {string.Join(" | ", values.Select((value, i) => description[i].ToViewString(value)))}");
        }

        private static void Show<T>(T value)
        {
            var bytes = value.ToBytes();
            var back = bytes.ToDataType<T>();
            Console.WriteLine($"{typeof(T).Name}: {Hex(bytes)}");
            Console.WriteLine($"  -> {back.ToViewString().Replace("\r\n", "; ")}");
        }

        private static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", " ");
    }
}
