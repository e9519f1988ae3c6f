namespace Sellerix.Types.Structs
{
    /// <summary>
    /// A calendar date without time; its text form is "dd.MM.yyyy", for example "31.12.2025".
    /// </summary>
    public struct Date
    {
        public byte Day { get; }

        public byte Month { get; }

        public short Year { get; }

        public Date(byte day, byte month, short year)
        {
            Day = day;
            Month = month;
            Year = year;
        }

        /// <summary>
        /// Reads the text that ToString gives.
        /// </summary>
        public Date(string value)
        {
            var parts = value.Split('.');
            Day = byte.Parse(parts[0]);
            Month = byte.Parse(parts[1]);
            Year = short.Parse(parts[2]);
        }

        public override string ToString() => $"{Day:00}.{Month:00}.{Year:0000}";
    }
}
