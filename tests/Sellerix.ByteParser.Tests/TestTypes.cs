using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.Extensions.Logging;
using Sellerix.ByteParser.DataTypes.Simple;
using Sellerix.Types.Interfaces;
using Sellerix.Types.Structs;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Sellerix.ByteParser.Tests
{
    public enum ByteEnum : byte { A = 1, B = 2 }

    public enum LongEnum : long { Big = long.MaxValue }

    public class Person : IBaseDTO
    {
        [DataMember(Order = 0)] public int Age { get; set; }
        [DataMember(Order = 1, IsRequired = true)] public string Name { get; set; }
        [DataMember(Order = 2)] public int? Score { get; set; }
    }

    /// <summary>A later version of Person with one property more.</summary>
    public class PersonV2 : IBaseDTO
    {
        [DataMember(Order = 0)] public int Age { get; set; }
        [DataMember(Order = 1, IsRequired = true)] public string Name { get; set; }
        [DataMember(Order = 2)] public int? Score { get; set; }
        [DataMember(Order = 3)] public string Extra { get; set; }
    }

    public class Gaps : IBaseDTO
    {
        [DataMember(Order = 0)] public int A { get; set; }
        [DataMember(Order = 2)] public string B { get; set; }
        [DataMember(Order = 5)] public Date C { get; set; }
    }

    public struct Point : IBaseDTO
    {
        [DataMember(Order = 0, IsRequired = true)] public int X { get; set; }
        [DataMember(Order = 1, IsRequired = true)] public string Label { get; set; }
    }

    /// <summary>A data object with more properties than the first 7 mask bytes hold.</summary>
    public class Wide : IBaseDTO
    {
        [DataMember(Order = 0)] public int P0 { get; set; }
        [DataMember(Order = 1)] public int P1 { get; set; }
        [DataMember(Order = 2)] public int P2 { get; set; }
        [DataMember(Order = 3)] public int P3 { get; set; }
        [DataMember(Order = 4)] public int P4 { get; set; }
        [DataMember(Order = 5)] public int P5 { get; set; }
        [DataMember(Order = 6)] public int P6 { get; set; }
        [DataMember(Order = 7)] public int P7 { get; set; }
        [DataMember(Order = 8)] public int P8 { get; set; }
        [DataMember(Order = 9)] public int P9 { get; set; }
        [DataMember(Order = 10)] public int P10 { get; set; }
        [DataMember(Order = 11)] public int P11 { get; set; }
        [DataMember(Order = 12)] public int P12 { get; set; }
        [DataMember(Order = 13)] public int P13 { get; set; }
        [DataMember(Order = 14)] public int P14 { get; set; }
        [DataMember(Order = 15)] public int P15 { get; set; }
        [DataMember(Order = 16)] public int P16 { get; set; }
        [DataMember(Order = 17)] public int P17 { get; set; }
        [DataMember(Order = 18)] public int P18 { get; set; }
        [DataMember(Order = 19)] public int P19 { get; set; }
        [DataMember(Order = 20)] public int P20 { get; set; }
        [DataMember(Order = 21)] public int P21 { get; set; }
        [DataMember(Order = 22)] public int P22 { get; set; }
        [DataMember(Order = 23)] public int P23 { get; set; }
        [DataMember(Order = 24)] public int P24 { get; set; }
        [DataMember(Order = 25)] public int P25 { get; set; }
        [DataMember(Order = 26)] public int P26 { get; set; }
        [DataMember(Order = 27)] public int P27 { get; set; }
        [DataMember(Order = 28)] public int P28 { get; set; }
        [DataMember(Order = 29)] public int P29 { get; set; }
        [DataMember(Order = 30)] public int P30 { get; set; }
        [DataMember(Order = 31)] public int P31 { get; set; }
        [DataMember(Order = 32)] public int P32 { get; set; }
        [DataMember(Order = 33)] public int P33 { get; set; }
        [DataMember(Order = 34)] public int P34 { get; set; }
        [DataMember(Order = 35)] public int P35 { get; set; }
        [DataMember(Order = 36)] public int P36 { get; set; }
        [DataMember(Order = 37)] public int P37 { get; set; }
        [DataMember(Order = 38)] public int P38 { get; set; }
        [DataMember(Order = 39)] public int P39 { get; set; }
        [DataMember(Order = 40)] public int P40 { get; set; }
        [DataMember(Order = 41)] public int P41 { get; set; }
        [DataMember(Order = 42)] public int P42 { get; set; }
        [DataMember(Order = 43)] public int P43 { get; set; }
        [DataMember(Order = 44)] public int P44 { get; set; }
        [DataMember(Order = 45)] public int P45 { get; set; }
        [DataMember(Order = 46)] public int P46 { get; set; }
        [DataMember(Order = 47)] public int P47 { get; set; }
        [DataMember(Order = 48)] public int P48 { get; set; }
        [DataMember(Order = 49)] public int P49 { get; set; }
        [DataMember(Order = 50)] public int P50 { get; set; }
        [DataMember(Order = 51)] public int P51 { get; set; }
        [DataMember(Order = 52)] public int P52 { get; set; }
        [DataMember(Order = 53)] public int P53 { get; set; }
        [DataMember(Order = 54)] public int P54 { get; set; }
        [DataMember(Order = 55)] public int P55 { get; set; }
        [DataMember(Order = 56)] public int P56 { get; set; }
        [DataMember(Order = 57)] public int P57 { get; set; }
        [DataMember(Order = 58)] public int P58 { get; set; }
        [DataMember(Order = 59)] public int P59 { get; set; }
    }

    public interface IShape : IBaseDTO
    {
    }

    public class Circle : IShape
    {
        [DataMember(Order = 0)] public double Radius { get; set; }
    }

    public abstract class Animal
    {
        public string Name { get; set; }
    }

    public class Dog : Animal
    {
        public virtual string Breed { get; set; }
    }

    public class Puppy : Dog
    {
        public override string Breed { get; set; }
        public int Weeks { get; set; }
    }

    public class Range<T> : IRange
    {
        public T From { get; set; }
        public T To { get; set; }
        public object FromO => From;
        public object ToO => To;
        public void Init(object from, object to) => (From, To) = ((T) from, (T) to);
        public override string ToString() => $"{From}:{To}";
    }

    public class Vector2<T> : IVector2
    {
        public T X { get; set; }
        public T Y { get; set; }
        public object Xpoint => X;
        public object Ypoint => Y;
        public void Init(object x, object y) => (X, Y) = ((T) x, (T) y);
    }

    /// <summary>A caller's handler for decimal, which the library has none for.</summary>
    public class DecimalDataType : ValueDataType<decimal>
    {
        public override byte Size => 16;
        protected override decimal Read(BinaryReader reader) => reader.ReadDecimal();
        public override void WriteData(BinaryWriter writer, decimal data) => writer.Write(data);
        public override decimal CustomParse(string value) => decimal.Parse(value);
    }

    /// <summary>Keeps the messages that reach it.</summary>
    public class ListLoggerProvider : ILoggerProvider, ILogger
    {
        public readonly List<string> Messages = new List<string>();
        public ILogger CreateLogger(string categoryName) => this;
        public IDisposable BeginScope<TState>(TState state) => null;
        public bool IsEnabled(LogLevel logLevel) => true;
        public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception exception, Func<TState, Exception, string> formatter)
            => Messages.Add(formatter(state, exception));
        public void Dispose() { }

        public static ListLoggerProvider Init()
        {
            var provider = new ListLoggerProvider();
            InternalLog.Init(provider);
            return provider;
        }
    }
}
