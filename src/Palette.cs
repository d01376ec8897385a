/*
 * Holds the opaque RGBA colours for the card art and maps a suit number to the tones of its band,
 * ribbon, ribbon shade and three sky stops. Every suit accessor goes through Pick, so 0 to 3
 * choose Wands, Cups, Swords and Pentacles, and any other value gets the major arcana tones.
 */
using UnityEngine;

namespace KittyTarot
{
    /// <summary>RGBA constants for the card art, in families of tones running from light to dark.</summary>
    internal static class Palette
    {
        /// <summary>
        /// Each value is 0xRRGGBBAA, and every constant here ends in FF, so all are fully opaque.
        /// </summary>
        public const uint Ink = 0x54385CFF, Ink2 = 0x8C6896FF;   // dark plum lines
        public const uint Cream = 0xFFF9F2FF, White = 0xFFFFFFFF;
        public const uint Pink1 = 0xFFE4EEFF, Pink2 = 0xFFC4DAFF, Pink3 = 0xF496BAFF, Pink4 = 0xD66E9CFF;
        public const uint Lav1 = 0xF0E8FFFF, Lav2 = 0xD6C4F7FF, Lav3 = 0xB098E4FF, Lav4 = 0x846EC4FF;
        public const uint Blue1 = 0xE2F1FFFF, Blue2 = 0xBADCFAFF, Blue3 = 0x8CB8E8FF, Blue4 = 0x6896D2FF;
        public const uint Mint1 = 0xE2F8ECFF, Mint2 = 0xB4E6C8FF, Mint3 = 0x7EC4A0FF, Mint4 = 0x58A480FF;
        public const uint Butter1 = 0xFFF8D6FF, Butter2 = 0xFFE8A0FF, Butter3 = 0xF6C86EFF;
        public const uint Peach1 = 0xFFE2CEFF, Peach2 = 0xFFC8A6FF, Peach3 = 0xF0A078FF, Peach4 = 0xD67C60FF;

        // Each suit reads through its own hue family: peach for Wands, blue for Cups,
        // lavender for Swords, mint for Pentacles; the major arcana use pinks.
        public static uint Band(int suit) { return Pick(suit, Pink2, Peach2, Blue2, Lav2, Mint2); }
        /// <summary>
        /// For a given suit, Band, Ribbon and RibbonShade step from tone 2 to tone 4 of the same
        /// family.
        /// </summary>
        public static uint Ribbon(int suit) { return Pick(suit, Pink3, Peach3, Blue3, Lav3, Mint3); }
        public static uint RibbonShade(int suit) { return Pick(suit, Pink4, Peach4, Blue4, Lav4, Mint4); }
        /// <summary>
        /// Only Wands and Pentacles open their sky in Butter1; the major arcana, Cups and Swords
        /// all start from Lav1.
        /// </summary>
        public static uint SkyTop(int suit) { return Pick(suit, Lav1, Butter1, Lav1, Lav1, Butter1); }
        public static uint SkyMiddle(int suit) { return Pick(suit, Pink1, Peach1, Blue1, Lav2, Mint1); }
        public static uint SkyBottom(int suit) { return Pick(suit, Pink2, Peach2, Blue2, Lav3, Mint2); }

        /// <summary>
        /// The arguments are in display order (major first), but the switch maps 0 to wands. For
        /// example, Pick(-1, …) or Pick(4, …) returns major.
        /// </summary>
        private static uint Pick(int suit, uint major, uint wands, uint cups, uint swords, uint pentacles)
        {
            switch (suit)
            {
                case 0: return wands;
                case 1: return cups;
                case 2: return swords;
                case 3: return pentacles;
                default: return major;
            }
        }
    }
}
