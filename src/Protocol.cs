/*
 * Defines the single-byte control codes used to frame and acknowledge messages, each parsed from a
 * hexadecimal string at type initialization.
 */
namespace IR6500Com
{
    class Protocol
    {
        /// <summary>
        /// Parses hex digits into a byte; non-hex text throws FormatException and values above FF
        /// throw OverflowException.
        /// </summary>
        public static byte HexCharToByte(string hexChar) { return byte.Parse(hexChar, System.Globalization.NumberStyles.HexNumber); }

        public static byte STX = byte.Parse("02", System.Globalization.NumberStyles.HexNumber);
        public static byte ETX = byte.Parse("03", System.Globalization.NumberStyles.HexNumber);
        public static byte EOT = byte.Parse("04", System.Globalization.NumberStyles.HexNumber);
        public static byte ENQ = byte.Parse("05", System.Globalization.NumberStyles.HexNumber);
        public static byte ACK = byte.Parse("06", System.Globalization.NumberStyles.HexNumber);
        /// <summary>
        /// The "15" is hexadecimal, so NAK is 21 decimal.
        /// </summary>
        public static byte NAK = byte.Parse("15", System.Globalization.NumberStyles.HexNumber);
    }
}
