using System.Globalization;

namespace Sellerix.Types.Structs
{
    /// <summary>
    /// A colour held as one ARGB int; its text form is "#AARRGGBB".
    /// </summary>
    public struct ColorType
    {
        public int Color { get; }

        public ColorType(int color)
        {
            Color = color;
        }

        /// <summary>
        /// Reads the text that ToString gives, with or without the leading '#'.
        /// </summary>
        public ColorType(string value)
        {
            Color = int.Parse(value.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
        }

        public override string ToString() => "#" + Color.ToString("X8", CultureInfo.InvariantCulture);
    }
}
