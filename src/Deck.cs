using System;
using System.Collections.Generic;
using System.Linq;

namespace KittyTarot
{
    /// <summary>
    /// The pack: twenty-two major cards, then fourteen to a suit - ace to ten, page, knight, queen, king - so that 0 is The Fool and 77 is the King of Pentacles.
    /// </summary>
    internal static class Deck
    {
        public const int Count = 78;
        public const int Majors = 22;
        public const int SuitSize = 14;
        public const int Wands = 0, Cups = 1, Swords = 2, Pentacles = 3;

        public const int RibbonLetters = 10;

        private static readonly string[] MajorNames =
        {
            "The Fool", "The Magician", "The High Priestess", "The Empress", "The Emperor", "The Hierophant", "The Lovers",
            "The Chariot", "Strength", "The Hermit", "Wheel of Fortune", "Justice", "The Hanged Man", "Death", "Temperance",
            "The Devil", "The Tower", "The Star", "The Moon", "The Sun", "Judgement", "The World",
        };

        /// <summary>
        /// Wands, Cups, Swords, Pentacles.
        /// </summary>
        private static readonly string[] SuitNames = { "Wands", "Cups", "Swords", "Pentacles" };

        private static readonly string[] RankNames =
        {
            "Ace", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Page", "Knight", "Queen", "King",
        };

        private static readonly string[] Roman =
        {
            "0", "I", "II", "III", "IV", "V", "VI", "VII", "VIII", "IX", "X", "XI", "XII", "XIII", "XIV", "XV", "XVI", "XVII", "XVIII", "XIX", "XX", "XXI",
        };

        public static bool IsMajor(int card) => card < Majors;

        /// <summary>
        /// 0 to 3: Wands, Cups, Swords, Pentacles. A major card has no suit.
        /// </summary>
        public static int Suit(int card) => IsMajor(card) ? -1 : (card - Majors) / SuitSize;

        /// <summary>
        /// Ace is 1 and the King is 14. A major card's rank is its own number.
        /// </summary>
        public static int Rank(int card) => IsMajor(card) ? card : (card - Majors) % SuitSize + 1;

        public static int Card(int suit, int rank) => Majors + suit * SuitSize + rank - 1;

        public static string Name(int card) => IsMajor(card) ? MajorNames[card] : RankNames[Rank(card) - 1] + " of " + SuitNames[Suit(card)];

        public static string SuitName(int suit) => SuitNames[suit];

        /// <summary>
        /// The Roman numeral of a major card, or of a suit card from two to ten; aces and court cards have none.
        /// </summary>
        public static string Numeral(int card)
        {
            int rank = Rank(card);
            if (IsMajor(card)) return Roman[rank];
            return rank >= 2 && rank <= 10 ? Roman[rank] : null;
        }

        /// <summary>
        /// The kind of card: "Major card" and the numeral for the Majors, "Suit, number" for the numbered cards and "Court card, suit" for the court cards.
        /// </summary>
        public static string Kind(int card)
        {
            if (IsMajor(card)) return "Major card " + Roman[card];
            int rank = Rank(card);
            return rank <= 10 ? $"{SuitNames[Suit(card)]}, {rank}" : "Court card, " + SuitNames[Suit(card)];
        }

        /// <summary>
        /// The lines of a card's ribbon: its name in capitals and, where the name runs to more than RibbonLetters characters, split over two lines.
        /// </summary>
        public static string[] RibbonLines(int card)
        {
            string name = Name(card).ToUpperInvariant();
            if (name.Length <= RibbonLetters) return new[] { name };
            string[] words = name.Split(' ');
            List<string> line = new List<string>();
            int at = 0;
            for (; at < words.Length && string.Join(" ", ConcatWith(line, words[at])).Length <= RibbonLetters; at++) line.Add(words[at]);
            if (line.Count == 0) line.Add(words[at++]);
            return new[] { string.Join(" ", line), string.Join(" ", words, at, words.Length - at) };
        }

        private static List<string> ConcatWith(List<string> list, string word)
        {
            List<string> copy = new List<string>(list);
            copy.Add(word);
            return copy;
        }

    }
}
