/*
 * Paints the pictures for three major arcana cards, the number and court cards of the suits, and
 * the helpers they share, each by layering shapes onto a Picture of size W by H. Shapes are masks
 * built with Poly, Ellipse, Circle, Rect, Line and Where and combined with Or, And, Minus and
 * Edge. Each call paints over what is already there, so the order of calls decides what lies in
 * front. Court draws CourtBackground, which starts with SuitSky, and then a figure chosen by rank.
 * Every switch on suit handles 0, 1 and 2 and sends any other value to its default branch.
 */
using System;
using UnityEngine;

namespace KittyTarot
{
    static partial class Scenes
    {
        /// <summary>
        /// Draws a cup whose top-left lies near (x, y); tilted swaps the bowl for a slanted polygon
        /// and moves the handle from the right (x + 8.5) to the left (x + 1). The handle is painted
        /// first, so the cup painted after it covers the handle's inner half.
        /// </summary>
        static void Teacup(Picture p, int x, int y, bool tilted)
        {
            var cup = tilted
                ? Poly((x, y + 1), (x + 8, y - 1), (x + 9, y + 3), (x + 6, y + 7), (x + 2, y + 7))
                : Ellipse(x, y - 2, x + 8, y + 7).And(Where((px, py) => py >= y + 1));
            // A circle of radius 1.8 minus one of radius 0.6 leaves a ring about one pixel thick
            // for the handle.
            p.Blob(Circle(x + (tilted ? 1 : 8.5f), y + 3.5f, 1.8f)
                       .Minus(Circle(x + (tilted ? 1 : 8.5f), y + 3.5f, 0.6f)), 0xBADCFAFF, 0x54385CFFu);
            p.Blob(cup, 0xBADCFAFF, 0x54385CFFu);
            p.Dots(0xF496BAFF, (x + 3, y + 3), (x + 5, y + 3), (x + 4, y + 4));
        }

        /// <summary>
        /// Builds the card from back to front: sky, sparkles, horns, pedestal, the pink cat with
        /// its flame, the head with its horns, then the chains and two kittens, so each layer
        /// covers the ones before it.
        /// </summary>
        static Picture Devil()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0x8C6896FF), (0.6f, 0x846EC4FF), (1f, 0x846EC4FF));

            Sparkles(p, 0xD6C4F7FF, (5, 5), (44, 8), (3, 40), (46, 38));

            // The polygon is only the left horn; Mirror adds a matching right horn.
            var horn = Poly((21, 34), (14, 22), (6, 14), (2, 18), (3, 24), (1, 30), (5, 33), (4, 38),
                            (10, 37), (14, 40), (20, 39));
            var horns = horn.Or(Mirror(horn));
            p.Fill(horns, 0xB098E4FF);
            // A rim, so the horns show against the sky.
            p.Fill(horns.Edge(), 0x8C6896FF);

            // Each tuple gives a strand's start and end point, for example (19, 35) to (2, 25).
            // And(horns) clips each strand and its mirror to the inside of the horns, so no strand
            // spills onto the sky.
            foreach (var (sx, sy, ax, ay) in new[] { (19f, 33, 6f, 15f), (19f, 35, 2f, 25f), (19f, 37, 6f, 34f) })
            {
                var strand = Line(1f, (sx, sy), (ax, ay));
                p.Fill(strand.Or(Mirror(strand)).And(horns), 0x846EC4FF);
            }

            // The pedestal.
            var pedestal = Rect(15, 48, 34, 65);
            p.Blob(pedestal, 0xB098E4FF, 0x54385CFFu);
            // Lightens the pedestal's face inside its outline, and the next Fill adds a darker
            // strip from x 31 to 33 down its right side.
            p.Fill(Rect(16, 49, 33, 64), 0xD6C4F7FF);
            p.Fill(Rect(31, 51, 33, 64), 0x846EC4FF);

            // Ring for the chains: radius 2.3 minus radius 0.9, centred on the pedestal at (24.5,
            // 57).
            p.Blob(Circle(24.5f, 57, 2.3f).Minus(Circle(24.5f, 57, 0.9f)), 0xF6C86EFF, 0x54385CFFu);
            // One fur colour is reused for every part of the cat's body, so changing it recolours
            // the whole figure.
            var fur = 0xF496BAFF;
            p.Blob(Line(2.6f, (18, 47), (12, 48), (9.5f, 44), (10, 40)), fur, 0x54385CFFu);
            p.Blob(Poly((7.5f, 41), (10, 36.5f), (12.5f, 41)), fur, 0x54385CFFu);
            p.Blob(Ellipse(15, 29, 34, 50), fur, 0x54385CFFu);
            // The belly is filled after the body so it sits inside the body's outline.
            p.Fill(Ellipse(20, 35, 29, 49), 0xFFC4DAFF);
            p.Blob(Line(4, (17, 36), (11, 28)), fur, 0x54385CFFu);
            // The raised paw; the Fill and Dots that follow add a light pad and four toe marks.
            p.Blob(Ellipse(7, 22, 14, 30), fur, 0x54385CFFu);
            p.Fill(Rect(9, 27, 12, 28), 0xFFE4EEFF);
            p.Dots(0xFFE4EEFF, (8, 25), (10, 24), (11, 24), (13, 25));
            // A stick from y 23 to 37, with a flame drawn over its top and a paler inner flame
            // inside that.
            p.Blob(Line(2, (39, 23), (39, 37)), 0xF0A078FF, 0x54385CFFu);
            p.Blob(Circle(39, 19, 3.6f).Or(Poly((35.5f, 19), (36.5f, 11), (38.5f, 15), (40.5f, 10), (42.5f, 19))), 0xFFC8A6FF, 0x54385CFFu);
            p.Fill(Circle(39, 19.5f, 1.8f).Or(Poly((37.8f, 19), (39, 14.5f), (40.2f, 19))), 0xFFE8A0FF);
            p.Blob(Line(4, (32, 37), (37, 34)), fur, 0x54385CFFu);
            p.Blob(Ellipse(36, 31, 41, 36), fur, 0x54385CFFu);
            // CatHead returns a point (kx, ky) that the eye light and both horns are placed from,
            // so moving the head moves them with it.
            var (kx, ky) = CatHead(p, 17, 16, 33, 30, fur, Scenes.Eyes.Iris, 0xFFE8A0FF, 0, 0);
            p[kx + 2, ky + 5] = 0xFFFFFFFF; // The light in its eye.
            p.Stamp(Sprites.Horn, kx - 4, 11, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FF)));
            // The right horn is the same sprite mirrored, turned into a picture through
            // CardFaces.Sprite and pasted at kx + 1.
            p.Paste(CardFaces.Sprite(Sprites.Horn, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FF))).Mirrored(), kx + 1, 11);

            // Two chains run outward from the ring. The checkerboard test (px + py) % 2 alternates
            // gold and pale pixels: (23, 58) sums to 81, which is odd, so it gets the pale colour.
            var shine = Line(1, (23, 58), (16, 61), (8, 60)).Or(Line(1, (26, 58), (33, 61), (41, 60)));
            p.Fill(shine.And(Where((px, py) => (px + py) % 2 == 0)), 0xF6C86EFF);
            p.Fill(shine.And(Where((px, py) => (px + py) % 2 == 1)), 0xF0E8FFFF);

            ChainedKitten(p, 8, 52, 0xFFFFFFFF, true);
            ChainedKitten(p, 41, 52, 0xFFF9F2FF, false);
            return p;
        }

        /// <summary>
        /// c is the kitten's centre column and top is the top of its head. dir is -1 with a flame
        /// tail and +1 otherwise, so the kitten at c 8 has its tail tip near x 1 and the one at c
        /// 41 near x 48, both pointing outward.
        /// </summary>
        static void ChainedKitten(Picture p, int c, int top, uint fur, bool flameTail)
        {
            int dir = flameTail ? -1 : 1;
            p.Blob(Line(2.4f, (c + dir * 5, top + 16), (c + dir * 7.5f, top + 12), (c + dir * 7, top + 8)), fur, 0x54385CFFu);
            if (flameTail)
                p.Blob(Circle(c + dir * 7, top + 7, 1.8f).Or(Poly((c + dir * 7 - 1.7f, top + 7), (c + dir * 7, top + 3), (c + dir * 7 + 1.7f, top + 7))), 0xFFC8A6FF, 0x54385CFFu);
            else
                foreach (var (dx, dy) in new[] { (0f, 6f), (-1.5f, 4.5f), (1.5f, 4.5f), (0f, 3f) })
                    p.Blob(Circle(c + dir * 7 + dx, top + dy, 1.2f), 0xB098E4FF, 0x54385CFFu);
            p.Blob(Ellipse(c - 6, top + 8, c + 6, top + 21), fur, 0x54385CFFu);
            p.Blob(Ellipse(c - 4, top + 17, c - 1, top + 20).Or(Ellipse(c + 1, top + 17, c + 4, top + 20)), fur, 0x54385CFFu);

            // A one-row gold band at top + 9. It is drawn before the head, so the head paints over
            // any part of it that the two share.
            p.Fill(Rect(c - 4, top + 9, c + 4, top + 9), 0xF6C86EFF);
            CatHead(p, c - 5, top, c + 5, top + 9, fur, Scenes.Eyes.Open, 0xFFE8A0FF, 0, 0);
            // Two small triangles at c ± 2.5 rise three pixels above the head's top.
            p.Blob(Poly((c - 2.5f, top + 0.5f), (c - 2.5f, top - 3), (c - 0.5f, top)).Or(Poly((c + 2.5f, top + 0.5f), (c + 2.5f, top - 3), (c + 0.5f, top))), 0xFFE8A0FF, 0x54385CFFu);
        }

        // ───── VIII Strength ─────
        static Picture Strength()
        {
            var p = new Picture(W, H);
            // The stops at 0.7 and 1 share a colour, so the lowest part of the sky is flat.
            p.Gradient((0f, 0xF0E8FFFF), (0.3f, 0xFFE4EEFF), (0.55f, 0xFFE2CEFF), (0.7f, 0xFFF8D6FF), (1f, 0xFFF8D6FF));

            // Grass and rolling hills, as in the Rider-Waite.
            var hills = Ellipse(-27, 43, 25, 75).Or(Ellipse(23, 45, 77, 79));
            // Both ellipses reach past the picture's sides, so only their rounded tops show as
            // hills.
            p.Fill(hills, 0xD6C4F7FF);
            p.Fill(hills.Edge(), 0xB098E4FF);
            // Grass covers every row from 52 down, over the hills' lower parts, and the Run draws
            // a darker line along row 52 across the full width.
            p.Fill(Where((x, y) => y >= 52), 0xB4E6C8FF);
            p.Run(0, 52, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (6, 58), (12, 64), (41, 61), (34, 66), (21, 66), (44, 55) }, new[] { (8, 62), (39, 64), (43, 59) });

            var robe = Ellipse(28, 44, 53, 63);
            p.Blob(robe, 0xFFC8A6FF, 0x54385CFFu);
            // Shades only the robe's inside below row 58, leaving its outline untouched.
            p.Fill(robe.Minus(robe.Edge()).Rows(y => y > 58), 0xF0A078FF);
            // Subtracting the robe keeps only the part of the stole that shows outside it.
            var stole = Line(2, (43f, 47), (44f, 43), (43f, 40)).Minus(robe);
            p.Blob(stole, 0xF0A078FF, 0x54385CFFu);

            p.Stamp(Sprites.Heart7, 39, 34, Sprites.Two(0xF496BAFF, 0x54385CFFu));
            // Builds a scalloped mane from twelve circles of radius 3 set 30 degrees apart on a
            // circle of radius 11 around (25, 43). For example i = 3 gives a = π/2 and a centre at
            // (25, 54).
            var loop = Ellipse(14, 32, 36, 54);
            for (int i = 0; i < 12; i++)
            {
                double a = i * Math.PI / 6;
                float cx = 25 + 11 * (float)Math.Cos(a), cy = 43 + 11 * (float)Math.Sin(a);
                loop = loop.Or(Ellipse(cx - 3, cy - 3, cx + 3, cy + 3));
            }
            p.Blob(loop, 0xFFC8A6FF, 0x54385CFFu);
            // The mane minus three erosions of itself leaves a band a few pixels deep inside its
            // border. The outline is removed and only rows below 46 are kept, so only the lower
            // mane is shaded.
            p.Fill(loop.Minus(loop.Erode(false).Erode(false).Erode(false)).Minus(loop.Edge(false)).Rows(y => y > 46), 0xF0A078FF);

            // Ears at x 19 and 31, each with a pink inner patch; they are drawn before the face so
            // the face covers their lower parts.
            foreach (int fx in new[] { 19, 31 })
            {
                p.Blob(Ellipse(fx - 3, 33, fx + 3, 39), 0xFFE8A0FF, 0x54385CFFu);
                p.Fill(Ellipse(fx - 1, 35, fx + 1, 37), 0xFFC4DAFF);
            }

            p.Blob(Ellipse(18, 36, 32, 50), 0xFFE8A0FF, 0x54385CFFu);
            p.Fill(Ellipse(21, 43, 29, 49), 0xFFF9F2FF);
            // Dark dots for the eyes, then a pink nose, a dark mouth and pink cheeks.
            p.Dots(0x54385CFFu, (20, 41), (22, 41), (21, 42), (28, 41), (30, 41), (29, 42));
            p.Dots(0xD66E9CFF, (24, 44), (25, 44), (26, 44), (25, 45));
            p.Dots(0x54385CFFu, (23, 46), (25, 46), (27, 46), (24, 47), (26, 47));
            p.Dots(0xFFC4DAFF, (19, 44), (20, 44), (30, 44), (31, 44));

            // Two front paws at x 14 and 28, each with two dark toe lines.
            foreach (int kx in new[] { 14, 28 })
            {
                p.Blob(Ellipse(kx, 51, kx + 8, 57), 0xFFE8A0FF, 0x54385CFFu);
                p.Dots(0x54385CFFu, (kx + 3, 55), (kx + 3, 56), (kx + 5, 55), (kx + 5, 56));
            }
            p.Stamp(Sprites.Kitten, 19, 18, Sprites.KittenColour);
            p.Stamp(Sprites.Infinity, 21, 10, 0x846EC4FF);

            Sparkles(p, 0xFFFFFFFF, (8, 12), (39, 9), (41, 23), (6, 30));
            Hearts(p, 0xF496BAFF, (9, 21), (36, 16));
            return p;
        }

        // ───── XVII The Star ─────
        static Picture Star()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0x846EC4FF), (0.28f, 0xB098E4FF), (0.52f, 0xD6C4F7FF), (0.72f, 0xFFC4DAFF), (1f, 0xFFC4DAFF));

            Sparkles(p, 0xFFFFFFFF, (6, 7), (39, 6), (5, 25), (41, 27), (10, 37), (36, 39));
            Hearts(p, 0xFFC4DAFF, (15, 30), (31, 31));

            // Small stars scattered through the air.
            p.Dots(0xF0E8FFFF, (13, 11), (34, 13), (23, 5), (43, 17), (4, 17), (19, 40), (28, 41));

            // The Star itself.
            var star = Mask.Star(W, H, 24.5f, 18.5f, 12, 6, 8);
            // Two smaller stars with the same centre (24.5, 18.5) are filled inside the big one.
            // Each has the star's rim subtracted, so the outline stays whole.
            p.Blob(star, 0xFFE8A0FF, 0x54385CFFu, false);
            p.Fill(Mask.Star(W, H, 24.5f, 18.5f, 6, 3.2f, 8).Minus(star.Edge(false)), 0xFFF8D6FF);
            p.Fill(Mask.Star(W, H, 24.5f, 18.5f, 3, 1.6f, 8).Minus(star.Edge(false)), 0xFFFFFFFF);

            // Like the hills in Strength, these ellipses reach past the edges, so only their tops
            // show.
            var hind = Ellipse(-17, 43, 21, 65).Or(Ellipse(13, 45, 63, 67));
            p.Fill(hind, 0xD6C4F7FF);
            p.Fill(hind.Edge(), 0xB098E4FF);

            // The pool, with its ripples.
            var water = Ellipse(-11, 51, 37, 83);
            // The pool's ellipse reaches past the bottom and left edges; Edge gives it a darker
            // shore line.
            p.Fill(water, 0xBADCFAFF);
            p.Fill(water.Edge(), 0x8CB8E8FF);

            // Each tuple is a ripple's start x, row and length in pixels.
            foreach (var (rx, ry, rl) in new[] { (7, 57, 4), (16, 60, 5), (6, 64, 3), (22, 65, 4), (12, 67, 3) })
                p.Run(rx, ry, rl, 0x8CB8E8FF);

            p.Stamp(Sprites.Spark3, 13, 54, 0xFFE8A0FF);
            // The green bank is drawn after the pool, so it covers the pool's right side.
            p.Blob(Ellipse(25, 50, 75, 89), 0xB4E6C8FF, 0x7EC4A0FFu);

            GroundBits(p, new[] { (36, 61), (43, 65), (30, 66) }, new[] { (41, 58), (33, 63) });
            p.Stamp(Sprites.CatBack, 26, 40, Sprites.CatBackColour);
            return p;
        }

        // ───── The Minor Arcana ─────
        static void SuitSky(Picture p, int suit)
        {
            // Three gradient stops per suit, taken from the palette's top, middle and bottom sky
            // colours.
            p.Gradient((0f, Palette.SkyTop(suit)), (0.55f, Palette.SkyMiddle(suit)), (1f, Palette.SkyBottom(suit)));
        }

        /// <summary>
        /// n is passed on unchanged; suit 3 or any other unlisted value draws a pentacles card.
        /// </summary>
        static Picture NumberCard(int suit, int n)
        {
            switch (suit)
            {
                case 0: return WandsCard(n);
                case 1: return CupsCard(n);
                case 2: return SwordsCard(n);
                default: return PentaclesCard(n);
            }
        }

        /// <summary>
        /// Subtracts an offset for each sprite from (cx, cy) before stamping, so callers pass the
        /// pip's position rather than its top-left corner. Key maps each sprite letter to a colour.
        /// </summary>
        static void Pip(Picture p, int suit, int cx, int cy)
        {
            switch (suit)
            {
                case 0:
                    p.Stamp(Sprites.PipWand, cx - 3, cy - 6, Key(('k', 0x54385CFFu), ('P', 0xF496BAFF), ('b', 0xF0A078FF), ('m', 0x7EC4A0FFu)));
                    break;
                case 1:
                    p.Stamp(Sprites.PipCup, cx - 5, cy - 4, Key(('k', 0x54385CFFu), ('T', 0xFFC8A6FF), ('w', 0xFFFFFFFF), ('P', 0xF496BAFF), ('b', 0xBADCFAFF)));
                    break;
                case 2:
                    p.Stamp(Sprites.PipSword, cx - 3, cy - 7, Key(('k', 0x54385CFFu), ('w', 0xFFFFFFFF), ('y', 0xF6C86EFF), ('P', 0xF496BAFF), ('p', 0xF496BAFF)));
                    break;
                default:
                    p.Stamp(Sprites.PipCoin, cx - 4, cy - 4, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FF), ('w', 0xFFFFFFFF)));
                    break;
            }
        }

        // ───── Court cards ─────
        static Picture Court(int suit, int rank)
        {
            // The background is drawn first so the figure lies over it. Rank 11 draws Page, 12
            // Knight and 13 Throne with true; 14 or any other rank draws Throne with false.
            var p = new Picture(W, H);
            CourtBackground(p, suit);
            switch (rank)
            {
                case 11: Page(p, suit); break;
                case 12: Knight(p, suit); break;
                case 13: Throne(p, suit, true); break;
                default: Throne(p, suit, false); break;
            }
            return p;
        }

        static void CourtBackground(Picture p, int suit)
        {
            SuitSky(p, suit);
            switch (suit)
            {
                case 0:
                    Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                    foreach (int hx in new[] { 6, 41 })
                        p.Fill(Poly((hx - 4, 50), (hx, 44), (hx + 4, 50)), 0xF0A078FF);
                    // The two ellipses overlap at the middle and run past the bottom, making a
                    // pair of peach hills.
                    var hills = Ellipse(-25, 48, 30, 90).Or(Ellipse(18, 50, 75, 90));
                    p.Fill(hills, 0xFFC8A6FF);
                    p.Fill(hills.Edge(), 0xF0A078FF);
                    break;
                case 1:
                    Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                    // A green mound is cut off at row 47, where the water begins, so it sits on
                    // the waterline.
                    p.Fill(Ellipse(36, 42, 52, 52).And(Where((x, y) => y <= 47)), 0x7EC4A0FFu);
                    p.Fill(Where((x, y) => y >= 47), 0xBADCFAFF);
                    p.Run(0, 47, W, 0x8CB8E8FF);
                    foreach (var (rx, ry, rl) in new[] { (2, 52, 5), (40, 54, 6), (6, 62, 4), (41, 64, 5), (18, 69, 6) })
                        p.Run(rx, ry, rl, 0x8CB8E8FF);
                    break;
                case 2:
                    Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (2f, 10f, 3.5f), (7f, 9f, 4f), (11f, 11f, 3f));
                    Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (38f, 16f, 3f), (43f, 14f, 4f), (48f, 16f, 3.5f));
                    p.Dots(0x8C6896FF, (15, 6), (16, 7), (17, 6), (32, 4), (33, 5), (34, 4));
                    // One wide ellipse makes a single hill across the whole width.
                    var hill = Ellipse(-20, 50, 70, 100);
                    p.Fill(hill, 0xD6C4F7FF);
                    p.Fill(hill.Edge(), 0xB098E4FF);
                    break;
                default:
                    Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                    // A small square with a pink triangle above it, then grass from row 48 down.
                    p.Blob(Rect(38, 41, 45, 48), 0xFFE2CEFF, 0x8C6896FF);
                    p.Fill(Poly((37, 41.5f), (41.5f, 37), (46, 41.5f)), 0xF496BAFF);
                    p.Fill(Where((x, y) => y >= 48), 0xB4E6C8FF);
                    p.Run(0, 48, W, 0x7EC4A0FFu);
                    GroundBits(p, new[] { (3, 52), (44, 54) }, new[] { (6, 56), (40, 58), (2, 66), (45, 67) });
                    break;
            }
        }

        // The suit symbol she holds, in front of her body.
        static void Held(Picture p, int suit, int x, int y, int length = 22)
        {
            switch (suit)
            {
                case 0:
                    p.Blob(Line(2, (x, y + 4), (x, y + length)), 0xF0A078FF, 0x54385CFFu);
                    p.Fill(Ellipse(x + 2, y + 9, x + 4, y + 10).Or(Ellipse(x - 4, y + 14, x - 2, y + 15)),
                           0x7EC4A0FFu);
                    p.Stamp(Sprites.Heart7, x - 3, y, Sprites.Two(0xF496BAFF, 0x54385CFFu));
                    break;
                case 1:
                    p.Stamp(Sprites.PipCup, x - 5, y - 4, Key(('k', 0x54385CFFu), ('T', 0xFFC8A6FF), ('w', 0xFFFFFFFF), ('P', 0xF496BAFF), ('b', 0xBADCFAFF)));
                    break;
                case 2:
                    var haft = Rect(x - 1, y + 3, x + 1, y + length - 6).Or(
                        Poly((x - 1, y + 3.5f), (x, y), (x + 1, y + 3.5f)));
                    p.Blob(haft, 0xFFFFFFFF, 0x54385CFFu);
                    p.Blob(Rect(x - 4, y + length - 6, x + 4, y + length - 5), 0xF6C86EFF, 0x54385CFFu);
                    p.Blob(Rect(x - 1, y + length - 4, x + 1, y + length), 0xF496BAFF, 0x54385CFFu);
                    break;
                default:
                    p.Blob(Circle(x, y, 5.6f), 0xFFE8A0FF, 0x54385CFFu);
                    // A five-pointed white star centred half a pixel below the coin's centre.
                    p.Fill(Mask.Star(W, H, x, y + 0.5f, 3.8f, 1.6f, 5), 0xFFFFFFFF);
                    break;
            }
        }

        // A court kitten's fur, by suit.
        static uint CourtFur(int suit)
        {
            // Suit 3 and any unlisted value share the default colour.
            switch (suit)
            {
                case 2: return 0xFFFFFFFF;
                case 1: return 0xF0E8FFFF;
                case 0: return 0xFFC8A6FF;
                default: return 0xFFF8D6FF;
            }
        }
    }
}
