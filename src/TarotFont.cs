using System;
using System.Collections.Generic;

namespace KittyTarot
{
    /// <summary>
    /// The small pixel font the tarot window writes in: capitals seven pixels high, each character six pixels along.
    /// </summary>
    internal static class TarotFont
    {
        public const int Advance = 6;
        public const int CapHeight = 7;
        public const int LineHeight = 10;
        private const int Rows = 12;
        private const int TopRow = 3;

        /// <remarks>
        /// Each glyph is its code point, low byte first, then Rows bytes, one per row from the top.
        /// The heart (U+2665) is built at load from <see cref="Heart"/>.
        /// </remarks>
        private const string FontData = "IAAAAAAAAAAAAAAAAAAhAAAAAAgICAgIAAgAACIAAAAAFBQUAAAAAAAAIwAAAAAAFD4UFD4UAAAkAAAAAAg8ChwoHggAACUAAAAAIiIQCAQiIgAAJgAAAAAMEhI8EhIsAAAnAAAAAAgICAAAAAAAACgAAAAAEAgICAgIEAAAKQAAAAAECAgICAgEAAAqAAAAAAAIKhwqCAAAACsAAAAAAAgIPggIAAAALAAAAAAAAAAAAAgIBAAtAAAAAAAAAD4AAAAAAC4AAAAAAAAAAAAICAAALwAAAAAgIBAIBAICAAAwAAAAABwiMiomIhwAADEAAAAACAwICAgIPgAAMgAAAAAcIiAQCAQ+AAAzAAAAABwiIBggIhwAADQAAAAAJCQiPiAgIAAANQAAAAA+Ah4gICIcAAA2AAAAABwCAh4iIhwAADcAAAAAPiAgEAgICAAAOAAAAAAcIiIcIiIcAAA5AAAAABwiIjwgIhwAADoAAAAAAAgIAAAICAAAOwAAAAAACAgAAAgIBAA8AAAAAAAwDAIMMAAAAD0AAAAAAAA+AD4AAAAAPgAAAAAABhggGAYAAAA/AAAAABwiIBAIAAgAAEAAAAAAHDIqKjICHAAAQQAAAAAcIiIiPiIiAABCAAAAAB4iIh4iIh4AAEMAAAAAHCICAgIiHAAARAAAAAAeIiIiIiIeAABFAAAAAD4CAh4CAj4AAEYAAAAAPgICHgICAgAARwAAAAAcIgI6IiIcAABIAAAAACIiIj4iIiIAAEkAAAAAPggICAgIPgAASgAAAAAgICAgIiIcAABLAAAAACISCgYKEiIAAEwAAAAAAgICAgICPgAATQAAAAAiNioiIiIiAABOAAAAACIiJioyIiIAAE8AAAAAHCIiIiIiHAAAUAAAAAAeIiIeAgICAABRAAAAABwiIiIiIhwwAFIAAAAAHiIiHiIiIgAAUwAAAAAcIgIcICIcAABUAAAAAD4ICAgICAgAAFUAAAAAIiIiIiIiHAAAVgAAAAAiIiIiFBQIAABXAAAAACIiIiIqNiIAAFgAAAAAIiIUCBQiIgAAWQAAAAAiIhQICAgIAABaAAAAAD4gEAgEAj4AAFsAAAAAGAgICAgIGAAAXAAAAAACAgQIECAgAABdAAAAAAwICAgICAwAAF4AAAAACBQiAAAAAAAAXwAAAAAAAAAAAAA+AABgAAAABAgAAAAAAAAAAGEAAAAAAAA8IiIiPAAAYgAAAAACAh4iIiIeAABjAAAAAAAAHCICIhwAAGQAAAAAICA8IiIiPAAAZQAAAAAAABwiPgIcAABmAAAAABgkBB4EBAQAAGcAAAAAAAA8IiIiPCAcaAAAAAACAh4iIiIiAABpAAAAAAgADAgICD4AAGoAAAAAIAAwICAgICIcawAAAAACAiISDhIiAABsAAAAAAYEBAQEBDgAAG0AAAAAAAAeKioqKgAAbgAAAAAAAB4iIiIiAABvAAAAAAAAHCIiIhwAAHAAAAAAAAAeIiIiHgICcQAAAAAAADwiIiI8ICByAAAAAAAAGiYCAgIAAHMAAAAAAAA8AhwgHgAAdAAAAAAEBB4EBAQ4AAB1AAAAAAAAIiIiIjwAAHYAAAAAAAAiIiIUCAAAdwAAAAAAACIiKioUAAB4AAAAAAAAIhQIFCIAAHkAAAAAAAAiIiIiPCAcegAAAAAAAD4QCAQ+AAB7AAAAABAICAQICBAAAHwAAAAACAgICAgICAAAfQAAAAAECAgQCAgEAAB+AAAAAAAAJBoAAAAAALcAAAAACAAAAAAAAAAA";

        /// <summary>
        /// The heart, drawn into its glyph from the font's top row down.
        /// </summary>
        private static readonly string[] Heart =
        {
            "......",
            ".#.#..",
            "#####.",
            "#####.",
            ".###..",
            "..#...",
            "......",
        };

        private static Dictionary<int, byte[]> _glyphs;

        private static Dictionary<int, byte[]> Glyphs => _glyphs ?? (_glyphs = Load());

        private static Dictionary<int, byte[]> Load()
        {
            byte[] raw = Convert.FromBase64String(FontData);
            Dictionary<int, byte[]> glyphs = new Dictionary<int, byte[]>(97);
            for (int at = 0; at + 2 + Rows <= raw.Length; at += 2 + Rows)
            {
                int code = raw[at] | (raw[at + 1] << 8);
                byte[] rows = new byte[Rows];
                Array.Copy(raw, at + 2, rows, 0, Rows);
                glyphs[code] = rows;
            }
            byte[] heart = new byte[Rows];
            for (int y = 0; y < Heart.Length; y++)
                for (int x = 0; x < Heart[y].Length; x++)
                    if (Heart[y][x] == '#') heart[TopRow + y] |= (byte)(1 << (x + 1));
            glyphs['♥'] = heart;
            return glyphs;
        }

        /// <summary>
        /// How many pixels the words of a few characters stand.
        /// </summary>
        public static int Width(string text) => string.IsNullOrEmpty(text) ? 0 : text.Length * Advance - 1;

        /// <summary>
        /// Write the words of a few characters onto a picture. A character without a pattern of its own is drawn as a question mark.
        /// </summary>
        public static void Draw(Picture picture, string text, int x, int y, uint colour)
        {
            if (string.IsNullOrEmpty(text)) return;
            Dictionary<int, byte[]> glyphs = Glyphs;
            foreach (char character in text)
            {
                if (character != ' ' && (glyphs.TryGetValue(character, out byte[] rows) || glyphs.TryGetValue('?', out rows)))
                {
                    for (int row = 0; row < Rows; row++)
                    {
                        for (int bits = rows[row], sideways = 0; bits != 0 && sideways < 8; sideways++)
                        {
                            if ((bits & (1 << sideways)) != 0)
                                picture[x + sideways - 1, y + row - TopRow] = colour;
                        }
                    }
                }
                x += Advance;
            }
        }

        /// <summary>
        /// Draw a few characters onto a fresh picture, nine pixels high, for laying onto the table's words.
        /// </summary>
        public static Picture Render(string text, uint colour)
        {
            Picture picture = new Picture(Math.Max(1, Width(text)), 9);
            Draw(picture, text, 0, 0, colour);
            return picture;
        }
    }
}
