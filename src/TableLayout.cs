using System;
using System.Linq;

namespace KittyTarot
{
    // Every position the table is drawn at, worked out once for a spread and kept with it.
    internal sealed class TableLayout
    {
        // How much space the table keeps from its edges, how tall its writing is, and how thick the
        // pile of cards is drawn.
        public const int Inset = 14, TitleHeight = 12, PileDepth = 3;

        // How far the deck and the cut piles stand apart, how far the labels stand clear of the
        // cards, and how far the second line of a label stands below the first.
        public const int DeckGap = 18, LabelGap = 5, LabelLine = 10;

        // How high the outside edges of the hand stand above its middle, and how far a card lifts
        // when it is hovered or picked.
        public const int FanArc = 8, HoverLift = 6, PickLift = 16;

        public readonly Spread Spread;
        public readonly int Width, Height;
        public readonly int TitleY;

        // Where the deck, each slot and each cut pile sit, as (X, Y).
        public readonly (int X, int Y) Deck;
        public readonly (int X, int Y)[] Slots, CutPiles;
        public readonly int LabelY;

        // Where the spread starts and the top of every card in it.
        public readonly int SpreadX, Top;

        public TableLayout(Spread spread)
        {
            Spread = spread;
            TitleY = Inset - 1;
            Top = Inset + TitleHeight;

            // The deck keeps the left column and the spread and the cut piles stand to its right.
            Deck = (Inset, Top);
            SpreadX = 105;
            Slots = spread.Positions.Select(p => (SpreadX + p.X, Top + p.Y)).ToArray();

            // At least 238 wide, so the three cut piles always fit and their centring offset is
            // never negative.
            int spreadWidth = Math.Max(spread.Width, 238);
            // Three piles 84 apart, centred in the spread. At a width of 300 the offset is (300 -
            // 238) / 2 = 31, so they stand at SpreadX + 31, 115 and 199.
            CutPiles = Enumerable.Range(0, 3).Select(i => (SpreadX + (spreadWidth - 238) / 2 + i * 84, Top)).ToArray();

            // Two lines of writing stand clear of every card, so the widest labels still fit.
            LabelY = Top + spread.Height + LabelGap;
            Width = SpreadX + spreadWidth + Inset;
            Height = LabelY + LabelLine + 7 + 2 + Inset - 1;
        }

        // Where the hand spreads out from.
        public (float X, float Y) SpreadMiddle
        {
            // Width - Inset - SpreadX equals spreadWidth, so this is the spread's middle, 224 for
            // a width of 238.
            get { return (SpreadX + (Width - Inset - SpreadX) / 2f, Top + 60f); }
        }

        // Where one card of a hand of that many stands. Each fans over the width of the table and
        // lifts at its outside edges.
        public (float X, float Y) FanPos(int i, int n)
        {
            // A single card sits in the middle, and the guard keeps n - 1 from dividing by zero.
            // With five cards, the ends get arc 1 and stand at Top + 12, and the middle stands at
            // Top + 4.
            float x = Inset, space = Width - 2 * Inset - CardFaces.Width, pivot = n > 1 ? i / (float)(n - 1) : .5f;
            float step = 2 * pivot - 1, arc = step * step;
            return (x + pivot * space, Top + 4 + FanArc * arc);
        }

        // How many edges of thickness a pile of that many cards is drawn with.
        public static int Edges(int cards) { return cards > 1 ? Math.Min(PileDepth, (cards + 11) / 12) : 0; }
    }
}
