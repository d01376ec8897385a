using System;

namespace KittyTarot
{
    // Draws whole cards from Deck + Palette: a painted scene in the window if the card has one
    // (Scenes.Of), else a placeholder on the suit's sky.
    internal static class CardFaces
    {
        public const int Width = 70;
        public const int Height = 120;

        // The picture window.
        private const int WindowLeft = 9;
        private const int WindowTop = 17;
        private const int WindowRight = 60;   // inclusive
        private const int WindowBottom = 90;  // inclusive

        // Where a 50x72 picture (scene or placeholder) goes, and its size: the window inset
        // by one pixel on each side.
        public const int PictureX = 10;
        public const int PictureY = 18;
        public const int PictureWidth = 50;
        public const int PictureHeight = 72;

        public static Picture Face(int card)
        {
            int suit = Deck.Suit(card);
            Picture face = Base(Palette.Band(suit), Palette.White, Palette.Cream, out Mask[] rings);
            string numeral = Deck.Numeral(card);
            // With no numeral, a width of 5 centres the heart and places the paws as if it were
            // text; nx is then (70 - 5) / 2 = 32.
            int nw = numeral != null ? TarotFont.Width(numeral) : 5;
            int nx = (Width - nw) / 2;
            if (numeral != null)
            {
                TarotFont.Draw(face, numeral, nx, 9, Palette.Ink);
            }
            else
            {
                face.Stamp(Sprites.Heart5, nx, 10, Palette.Ribbon(suit));
            }
            face.Stamp(Sprites.PawSmall, nx - 11, 9, Palette.Pink3);
            face.Stamp(Sprites.PawSmall, nx + nw + 4, 9, Palette.Pink3);

            // The window: a dark frame, the picture inside its eroded mask.
            Mask window = Mask.RoundedRect(Width, Height, WindowLeft, WindowTop, WindowRight,
                WindowBottom, 3f);
            face.Fill(window, Palette.Ink);
            Picture scene = Scenes.Of(card) ?? Placeholder(card);
            // The eroded mask keeps the picture one pixel inside the dark window fill, which is
            // why PictureX/Y are WindowLeft/Top + 1.
            face.Paste(scene, PictureX, PictureY, window.Erode(false));

            Ribbon(face, Deck.RibbonLines(card), Palette.Ribbon(suit), Palette.RibbonShade(suit));
            return face;
        }

        // Has this card a painted scene of its own?
        public static bool HasPicture(int card)
        {
            return Scenes.Has(card);
        }

        // The deck-back: the same frame as a face in other colours, with a pattern in the field.
        public static Picture Back()
        {
            Picture back = Base(Palette.Lav3, Palette.White, Palette.Pink1, out Mask[] rings);
            // Dots where both diagonals are multiples of 6, giving a diagonal lattice: (0,0),
            // (3,3), (6,0) and so on, kept to the inner field.
            back.Fill(
                rings[7].And(Mask.Of(Width, Height, (int x, int y) => (x + y) % 6 == 0 && (x - y) % 6 == 0)),
                Palette.Pink2);
            // Centred on (34.5, 59.5), the card's exact middle, so the half-turn copy below leaves
            // the medallion whole.
            back.Blob(Mask.Circle(Width, Height, 34.5f, 59.5f, 14.5f), Palette.Lav2, Palette.Ink, false);
            Mask ring = Mask.Circle(Width, Height, 34.5f, 59.5f, 11.5f).Edge(false);
            back.Fill(ring.And(Mask.Of(Width, Height, (int x, int y) => (x + y) % 3 == 0)), Palette.White);
            Picture heart = Sprite(Sprites.Heart8, Sprites.Two(Palette.Pink3, Palette.Ink));
            back.Paste(heart, 31, 51);
            back.Paste(heart.QuarterTurn(false), 24, 56);
            back.Paste(heart.QuarterTurn(true), 40, 56);
            back.Stamp(Sprites.PawBig, 30, 17, Sprites.Two(Palette.Pink3, Palette.Ink));
            Picture moon = Moon();
            back.Paste(moon, 10, 10);
            // Places the mirrored moon at 51..59, ten pixels from the right edge, matching the
            // left moon's ten from the left.
            back.Paste(moon.Mirrored(), WindowRight - moon.Width, 10);
            foreach (var s in new[] { (20, 24), (47, 25), (13, 36), (54, 39), (33, 33) })
            {
                back.Stamp(Sprites.Spark3, s.Item1, s.Item2, Palette.White);
            }
            // The lower rows repeat the upper ones turned half round.
            for (int y = Height / 2; y < Height; y++)
            {
                for (int x = 0; x < Width; x++)
                {
                    back[x, y] = back[Width - 1 - x, Height - 1 - y];
                }
            }
            // Stamped after the half-turn copy so the gem is neither rotated nor duplicated.
            back.Stamp(Sprites.Gem4, 33, 58,
                (char letter) => letter == 'w' ? Palette.White : Palette.Butter3);
            return back;
        }

        // The outline a face or a back is filled behind: a rectangle with rounded corners.
        public static Mask Shape(int width = Width, int height = Height, float radius = 6f)
        {
            return Mask.RoundedRect(width, height, 0, 0, width - 1, height - 1, radius);
        }

        // A dark outline, the band, a stitched ring, a dark rim and the inner field; each ring
        // is the one before it eroded once more.
        private static Picture Base(uint band, uint stitch, uint inner, out Mask[] rings)
        {
            Picture picture = new Picture(Width, Height);
            rings = new Mask[8];
            rings[0] = Shape();
            for (int i = 1; i < rings.Length; i++)
            {
                rings[i] = rings[i - 1].Erode(false);
            }
            // Rings are filled from outer to inner, each over the last, so each colour stays
            // visible only as a one-pixel band.
            picture.Fill(rings[0], Palette.Ink);
            picture.Fill(rings[1], band);
            // Integer halving of x + y gives two-pixel dashes along the diagonals, limited to ring
            // 3.
            picture.Fill(rings[3].Minus(rings[4])
                .And(Mask.Of(Width, Height, (int x, int y) => ((x + y) / 2) % 2 == 0)), stitch);
            picture.Fill(rings[6], Palette.Ink);
            picture.Fill(rings[7], inner);
            return picture;
        }

        // The name band: shaded flanges at either end, the body over them, each line in white
        // over a drop shadow.
        private static void Ribbon(Picture p, string[] lines, uint body, uint shade)
        {
            bool two = lines.Length > 1;
            // Two lines take rows 92..112 and one line rows 95..107.
            int top = two ? 92 : 95;
            int bottom = two ? 112 : 107;
            int fold = top + 3;
            // Caps the flange tip at 113: two lines give 114, which is clamped, and one line gives
            // 109.
            int tip = Math.Min(bottom + 2, 113);
            float mid = (fold + tip) / 2f;
            Mask left = Mask.Polygon(Width, Height, (0f, fold), (9f, fold), (9f, tip), (0f, tip), (3f, mid));
            Mask right = Mask.Polygon(Width, Height, (Width - 1, fold), (Width - 10, fold), (Width - 10, tip),
                (Width - 1, tip), (Width - 4, mid));
            p.Blob(left.Or(right), shade, Palette.Ink, false);
            p.Blob(Mask.Rect(Width, Height, 4, top, Width - 5, bottom), body, Palette.Ink, false);

            const int Lead = 9;
            int y = top + (two ? 2 : 3);
            foreach (string line in lines)
            {
                int lx = (Width - TarotFont.Width(line)) / 2;
                // The shadow is drawn first, one pixel lower, so the white text covers all of it
                // except its bottom edge.
                TarotFont.Draw(p, line, lx, y + 1, shade);
                TarotFont.Draw(p, line, lx, y, Palette.White);
                y += Lead;
            }
        }

        // Stand-in for a card without a scene: a paw on the suit's sky, with sparkles.
        private static Picture Placeholder(int card)
        {
            int suit = Deck.Suit(card);
            Picture p = new Picture(PictureWidth, PictureHeight);
            p.Gradient((0f, Palette.SkyTop(suit)), (0.55f, Palette.SkyMiddle(suit)),
                (1f, Palette.SkyBottom(suit)));
            p.Stamp(Sprites.PawBig, 20, 31, Sprites.Two(Palette.White, Palette.Ink2));
            foreach (var s in new[] { (8, 12), (39, 18), (11, 52), (37, 58) })
            {
                p.Stamp(Sprites.Spark3, s.Item1, s.Item2, Palette.White);
            }
            return p;
        }

        private static Picture Moon()
        {
            // Crescent: the full disc minus an ellipse shifted up and right. The part of that
            // ellipse outside the 9x9 grid has no effect.
            Mask moon = Mask.Ellipse(9, 9, 0f, 0f, 8f, 8f).Minus(Mask.Ellipse(9, 9, 3f, -1f, 10f, 6f));
            Picture p = new Picture(9, 9);
            p.Blob(moon, Palette.Butter2, Palette.Ink, false);
            return p;
        }

        // Rows of letters -> Picture, as wide as the longest row.
        public static Picture Sprite(string[] rows, Func<char, uint> colour)
        {
            int width = 0;
            foreach (string row in rows)
            {
                width = Math.Max(width, row.Length);
            }
            Picture frame = new Picture(width, rows.Length);
            frame.Stamp(rows, 0, 0, colour);
            return frame;
        }
    }
}
