/*
 * Supplies a Windows-1251 Encoding for Silverlight: GetEncoding returns it for code page 1251 and
 * throws NotSupportedException for any other code page. Each byte maps to exactly one char and
 * back, so the count methods return their input unchanged. GetBytes and GetChars convert element
 * by element through GetByte and GetChar, which split values into three ranges.
 */
using System;
using System.Text;

namespace telmeVia.ShowReport
{
    /// <summary>
    /// Кодировки, которых нет в Silverlight (в нем есть только UTF-8 и UTF-16): Windows-1251 для файлов из 1С и Excel.
    /// </summary>
    public static class EncodingCustom
    {
        public static Encoding GetEncoding(int codePage)
        {
            // A new instance is created on every call.
            if (codePage == Windows1251Encoding.CodePageNumber)
                return new Windows1251Encoding();

            throw new NotSupportedException(string.Format("Кодировка {0} не поддерживается.", codePage));
        }

        /// <summary>
        /// Windows-1251: байты 0x00-0x7F - ASCII, 0xC0-0xFF - А..я подряд, 0x80-0xBF - по таблице.
        /// </summary>
        private sealed class Windows1251Encoding : Encoding
        {
            public const int CodePageNumber = 1251;

            /// <summary>
            /// Holds 64 characters, indexed by byte minus 0x80, so their order must match byte
            /// positions 0x80 to 0xBF exactly.
            /// </summary>
            private const string CharsFrom80ToBF =
                "\u0402\u0403\u201A\u0453\u201E\u2026\u2020\u2021\u20AC\u2030\u0409\u2039\u040A\u040C\u040B\u040F" +
                "\u0452\u2018\u2019\u201C\u201D\u2022\u2013\u2014\u0098\u2122\u0459\u203A\u045A\u045C\u045B\u045F" +
                "\u00A0\u040E\u045E\u0408\u00A4\u0490\u00A6\u00A7\u0401\u00A9\u0404\u00AB\u00AC\u00AD\u00AE\u0407" +
                "\u00B0\u00B1\u0406\u0456\u0491\u00B5\u00B6\u00B7\u0451\u2116\u0454\u00BB\u0458\u0405\u0455\u0457";

            private const char FirstCyrillicChar = '\u0410';

            private const byte UnknownCharByte = (byte)'?';

            public override int GetByteCount(char[] chars, int index, int count)
            {
                // One byte per char, so a surrogate pair counts as two bytes.
                return count;
            }

            public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
            {
                for (int i = 0; i < charCount; i++)
                {
                    // Bounds are not checked here; the destination array must have charCount slots
                    // starting at byteIndex, or the indexer throws.
                    bytes[byteIndex + i] = GetByte(chars[charIndex + i]);
                }
                return charCount;
            }

            public override int GetCharCount(byte[] bytes, int index, int count)
            {
                return count;
            }

            public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
            {
                for (int i = 0; i < byteCount; i++)
                {
                    chars[charIndex + i] = GetChar(bytes[byteIndex + i]);
                }
                return byteCount;
            }

            public override int GetMaxByteCount(int charCount)
            {
                return charCount;
            }

            public override int GetMaxCharCount(int byteCount)
            {
                return byteCount;
            }

            private static char GetChar(byte b)
            {
                if (b < 0x80)
                    return (char)b;
                if (b < 0xC0)
                    return CharsFrom80ToBF[b - 0x80];
                // For example, byte 0xC1 gives 0x410 + 1 = U+0411.
                return (char)(FirstCyrillicChar + (b - 0xC0));
            }

            private static byte GetByte(char c)
            {
                if (c < 0x80)
                    return (byte)c;
                // Chars from U+0410 to U+044F map onto bytes 0xC0 to 0xFF; for example, U+044F
                // gives 0xC0 + 0x3F = 0xFF.
                if (c >= FirstCyrillicChar && c < FirstCyrillicChar + 0x40)
                    return (byte)(0xC0 + (c - FirstCyrillicChar));
                // Any char outside the three ranges becomes '?', so decoding the result will not
                // restore that char.
                int index = CharsFrom80ToBF.IndexOf(c);
                return index < 0 ? UnknownCharByte : (byte)(0x80 + index);
            }
        }
    }
}
