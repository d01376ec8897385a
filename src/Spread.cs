using System.Linq;

namespace KittyTarot
{
    /// <summary>
    /// A card's place in a spread, in pixels from the spread's top-left corner.
    /// </summary>
    internal sealed class Position
    {
        public readonly string Name;
        public readonly int X;
        public readonly int Y;

        public Position(string name, int x, int y)
        {
            Name = name;
            X = x;
            Y = y;
        }
    }

    /// <summary>
    /// An arrangement of cards, with the size it takes up on the table.
    /// </summary>
    internal sealed class Spread
    {
        public readonly string Id;
        public readonly string Title;
        public readonly Position[] Positions;
        public readonly int Width;
        public readonly int Height;

        public Spread(string id, string title, params Position[] positions)
        {
            Id = id;
            Title = title;
            Positions = positions;
            foreach (Position position in positions)
            {
                Width = System.Math.Max(Width, position.X + CardFaces.Width);
                Height = System.Math.Max(Height, position.Y + CardFaces.Height);
            }
        }

        public int Count => Positions.Length;
    }

    internal static class Spreads
    {
        /// <summary>
        /// The space between cards in a spread, in pixels.
        /// </summary>
        public const int Gap = 14;

        private const int Step = CardFaces.Width + Gap;

        public static readonly Spread Three = new Spread("three", "Past, present, future",
            new Position("Past", 0, 0),
            new Position("Present", Step, 0),
            new Position("Future", 2 * Step, 0));

        public static readonly Spread[] All = { Three };

        public static Spread Find(string id) => All.FirstOrDefault(spread => spread.Id == id);
    }
}
