/*
 * Paints four tarot scenes, each onto a fresh Picture, in back-to-front order: each Fill, Blob,
 * Stamp or Paste covers what earlier calls left, so the order of calls decides what overlaps what.
 * Shapes are Mask values combined with Or, And and Minus. A mask minus its Edge(false) pixels is
 * used again and again to keep patterns inside a shape's border. Shared helpers draw the repeated
 * figures: CatHead returns a coordinate pair that callers use to place a tiara, crown, head marks
 * and a beard, and Mirror reflects a mask across the picture's width for symmetric trees and
 * curves.
 */
using System;

namespace KittyTarot
{
    internal static partial class Scenes
    {
        // ------------------------------------------------------------------------------- IV The Hierophant

        private static Picture Hierophant()
        {
            var p = new Picture(W, H);
            // Each stop pairs a position from 0 to 1 with a colour; the first two stops share a
            // colour, so the upper 55 percent stays flat before it fades.
            p.Gradient((0f, 0xF0E8FFFF), (0.55f, 0xF0E8FFFF), (1f, 0xD6C4F7FF));
            Sparkles(p, 0xFFFFFFFF, (12, 3), (35, 4));

            Pillar(p, 0, 0xD6C4F7FF, 0xB098E4FF);
            Pillar(p, 41, 0xD6C4F7FF, 0xB098E4FF);

            // floor: a checked carpet
            var floor = Where((x, y) => y >= 58);
            p.Fill(floor, 0xD6C4F7FF);
            // Checker cells are 5 pixels wide and 4 tall, counted from row 58: x 0–4 in rows 58–61
            // gives 0+0, which is even, so it is lightened; x 5–9 gives 1 and keeps the darker
            // fill.
            p.Fill(floor.And(Where((x, y) => ((x / 5) + (y - 58) / 4) % 2 == 0)), 0xF0E8FFFF);
            p.Run(0, 58, W, 0xB098E4FF);

            // the robe
            var robe = Ellipse(12, 31, 38, 47).Or(Poly((13, 39), (37, 39), (41, 66), (9, 66)));
            p.Blob(robe, 0xD66E9CFF, 0x54385CFF);
            // The panel strokes are clipped to the robe minus its Edge(false) pixels, so they stay
            // inside the robe's border.
            p.Blob(Line(3, (21, 34), (19.5f, 66)).Or(Line(3, (29, 34), (30.5f, 66))).And(robe.Minus(robe.Edge(false))),
                   0xFFFFFFFF, 0x54385CFF);                                     // two white side panels
            foreach (var (x, y) in new[] { (19, 45), (29, 45), (19, 53), (29, 53) })
                p.Stamp(Sprites.Spark3, x, y, 0xF6C86EFF);                      // sparks on them

            // the hierophant's cat
            int hx = CatHead(p, 17, 20, 33, 34, 0xFFF9F2FF, Eyes.Iris, 0x8CB8E8FF, 0xB098E4FF, 0xD6C4F7FF).Item1;
            // The tiara is placed from the first value CatHead returns, five pixels left of it, at
            // row 8.
            p.Stamp(Sprites.Tiara, hx - 5, 8, Key(('k', 0x54385CFF), ('w', 0xFFFFFFFF), ('y', 0xFFE8A0FF), ('r', 0xF496BAFF), ('b', 0xBADCFAFF)));
            p.Blob(Line(5, (15, 41), (11.5f, 33)), 0xD66E9CFF, 0x54385CFF);     // front paw
            p.Blob(Ellipse(7, 25, 14, 33), 0xFFF9F2FF, 0x54385CFF);
            p.Fill(Rect(9, 30, 12, 31), 0xFFC4DAFF);
            p.Dots(0xFFC4DAFF, (8, 28), (10, 27), (11, 27), (13, 28));
            // A vertical shaft at x 40 with three crossbars that widen going down: 4, then 6, then
            // 8 pixels across.
            var cross = Line(2, (40, 11), (40, 60)).Or(Line(2, (38, 13), (42, 13)))
                         .Or(Line(2, (37, 17), (43, 17))).Or(Line(2, (36, 21), (44, 21)));
            p.Blob(cross, 0xF6C86EFF, 0x54385CFF);                              // the triple cross
            // Drawn after the cross, so this paw and the ellipse after it cover the shaft where
            // they meet.
            p.Blob(Line(5, (35, 41), (38.5f, 45)), 0xD66E9CFF, 0x54385CFF);     // the other paw
            p.Blob(Ellipse(37, 42, 42, 47), 0xFFF9F2FF, 0x54385CFF);

            // crossed keys
            CrossedKeys(p, 25, 64);

            KittenBack(p, 3, 57, 0xFFC8A6FF, 0xF496BAFF, 0xFFFFFFFF, false);
            KittenBack(p, 36, 57, 0xF0E8FFFF, 0xFFFFFFFF, 0xF6C86EFF, true);
            return p;
        }

        private static void CrossedKeys(Picture p, int cx, int cy)
        {
            // For side -1 the bow sits up and to the right and the shaft runs down-left; with cx
            // 25 and cy 64 that is bow (30.5, 58.5) to tip (20, 69), with the bit at x 22. Side 1
            // mirrors it (bow x 19.5, bit x 28) and is drawn second, so it lies on top.
            foreach (var (side, col) in new[] { (-1, 0xF0E8FFFF), (1, 0xFFE8A0FF) })
            {
                float kx = cx - side * 5.5f, ky = cy - 5.5f;
                float tx = cx + side * 5f, ty = cy + 5f;
                var key = Line(2.4f, (kx, ky), (tx, ty)).Or(Circle(kx, ky, 2.8f))
                           .Or(Line(2.4f, (tx - side * 2, ty), (tx - side * 2, ty + 2.5f)));
                p.Blob(key, col, 0x54385CFF);
                // Filled after the Blob, so the key's fill cannot cover the dark hole in the bow.
                p.Fill(Circle(kx, ky, 0.9f), 0x54385CFF);
            }
        }

        private static void KittenBack(Picture p, int x, int y, uint fur, uint cape, uint dots, bool tailRight)
        {
            // side sets which way the tail curls; for a tail on the right it starts at the right
            // end of the body (x + 10).
            int side = tailRight ? 1 : -1;
            float tx = tailRight ? x + 10 : x;
            // The tail comes first so the back drawn next hides its root; it steps three pixels
            // sideways, then runs straight up.
            p.Blob(Line(2.6f, (tx, y + 15), (tx + side * 3, y + 12), (tx + side * 3, y + 8)), fur, 0x54385CFF);
            var back = Poly((x + 1f, y + 7), (x + 9, y + 7), (x + 12, y + 17), (x - 2f, y + 17));
            p.Blob(back, cape, 0x54385CFF);
            // Dots fall only on rows where py is a multiple of 3, with an offset that alternates:
            // at py 60, 2·py ≡ 0 mod 4, so px is 0, 4, 8…; at py 63, 2·py ≡ 2 mod 4, so px is 2,
            // 6, 10….
            p.Fill(back.Minus(back.Edge(false)).And(Where((px, py) => (px + py * 2) % 4 == 0 && py % 3 == 0)), dots);
            // The ears are drawn before the head ellipse, so the head covers their bases.
            p.Blob(Poly((x - 0.5f, y + 5), (x + 0.5f, y - 3), (x + 4.5f, y + 1))
                   .Or(Poly((x + 10.5f, y + 5), (x + 9.5f, y - 3), (x + 5.5f, y + 1))), fur, 0x54385CFF);
            p.Blob(Ellipse(x, y, x + 10, y + 9), fur, 0x54385CFF);
        }

        // ------------------------------------------------------------------------ VI The Lovers

        private static Picture Lovers()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xFFF8D6FF), (0.30f, 0xE2F1FFFF), (0.65f, 0xFFE4EEFF), (1f, 0xFFE4EEFF));
            Sun(p, 25, 9, 9.5f);

            // the tree, mirrored
            var tree = Poly((21f, 15f), (15f, 8f), (7f, 3f), (2f, 5f), (3f, 9f), (6f, 12f), (4f, 15f), (8f, 18f), (12f, 18f), (17f, 21f), (21f, 20f));
            // The tree outline and its mirror are united first, so the branch lines below can be
            // clipped to both halves at once.
            var treeAndMirror = tree.Or(Mirror(tree));
            p.Blob(treeAndMirror, 0xFFFFFFFF, 0x54385CFF);
            foreach (var (a, y, c, d) in new[] { (19f, 15f, 6f, 7f), (19, 17, 7, 14), (19, 19, 11, 18) })
            {
                var ln = Line(1, (a, y), (c, d));
                // Each branch line and its mirror are clipped to the tree minus its Edge(false)
                // pixels, so they never cross its border.
                p.Fill(ln.Or(Mirror(ln)).And(treeAndMirror.Minus(treeAndMirror.Edge(false))), 0xD6C4F7FF);
            }

            p.Blob(Poly((21, 15), (29, 15), (31, 25), (19, 25)), 0xFFC4DAFF, 0x54385CFF);
            CatHead(p, 19, 6, 31, 17, 0xFFFFFFFF, Eyes.Happy);

            Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF,
                  (6, 26, 3.5f), (12, 24, 4.5f), (19, 26, 4), (25, 24, 5), (31, 26, 4), (38, 24, 4.5f), (44, 26, 3.5f));

            // the ground
            p.Fill(Where((x, y) => y >= 50), 0xB4E6C8FF);
            p.Run(0, 50, W, 0x7EC4A0FF);

            // the left tree, its fruit and the snake
            p.Blob(Rect(4, 36, 6, 52), 0xF0A078FF, 0x54385CFF);
            var leafy = Circle(4, 30, 7).Or(Circle(9, 34, 5)).Or(Circle(1, 37, 4.5f));
            p.Blob(leafy, 0x7EC4A0FF, 0x54385CFF);
            // Rect is inclusive (Rect(10, 42, 40, 42) is one row), so each fruit is 2×2 with a
            // white top-left pixel.
            foreach (var (x, y) in new[] { (2, 28), (7, 31), (3, 34), (6, 25) }) { p.Fill(Rect(x, y, x + 1, y + 1), 0xF496BAFF); p[x, y] = 0xFFFFFFFF; }
            p.Blob(Line(2.2f, (11, 27), (14, 30), (12, 33), (14, 35.5f)).Or(Circle(14.5f, 36.5f, 1.9f)), 0xB4E6C8FF, 0x54385CFF);
            p.Dots(0x54385CFF, (15, 36));
            p.Dots(0xF496BAFF, (15, 39));

            p.Blob(Rect(43, 36, 45, 52), 0xF0A078FF, 0x54385CFF);
            foreach (var (cx, cy) in new[] { (44f, 23f), (40f, 28f), (48f, 28f), (37f, 33f), (44f, 31f), (50f, 34f), (41f, 36f), (47f, 37f) })
            {
                var rose = Circle(cx, cy + 1.5f, 2.4f).Or(Poly((cx - 2.3f, cy + 1.5f), (cx, cy - 3.5f), (cx + 2.3f, cy + 1.5f)));
                p.Blob(rose, 0xFFC8A6FF, 0xD67C60FF);
                // A single pale pixel two rows below each rose's listed centre.
                p[(int)cx, (int)cy + 2] = 0xFFE8A0FF;
            }

            // two curves, mirrored; the left one crosses over the right
            var coatL = Line(2.6f, (19, 63), (28, 56), (22, 48), (25, 41), (21.5f, 37), (19.5f, 32.5f), (21, 29), (23.5f, 29), (25, 31.5f));
            p.Blob(coatL, 0xFFC4DAFF, 0x54385CFF);
            p.Blob(Mirror(coatL), 0xBADCFAFF, 0x54385CFF);
            // Redrawing only rows 49–55 of the left curve over the mirrored one makes it cross in
            // front there.
            p.Blob(coatL.And(Where((x, y) => y >= 49 && y <= 55)), 0xFFC4DAFF, 0x54385CFF);

            // the two lovers, sitting
            SittingCat(p, 11, 39, 0xFFC4DAFF, Eyes.Happy);
            SittingCat(p, 39, 39, 0xBADCFAFF, Eyes.Happy);

            GroundBits(p, new[] { (24, 66), (2, 69), (45, 68) }, new[] { (29, 69), (19, 69), (48, 63) });
            return p;
        }

        private static (int cx, int cy) SittingCat(Picture p, int c, int top, uint fur, Eyes eyes,
                                                   uint belly = 0)
        {
            var back = Ellipse(c - 9, top + 10, c + 9, top + 30);
            p.Blob(back, fur, 0x54385CFF);
            // A belly of 0 means no belly is filled, so the colour value 0 cannot be used as a
            // belly.
            if (belly != 0) p.Fill(Ellipse(c - 4, top + 15, c + 4, top + 29), belly);
            p.Blob(Ellipse(c - 6, top + 26, c - 1, top + 30), fur, 0x54385CFF);     // front paws
            p.Blob(Ellipse(c + 1, top + 26, c + 6, top + 30), fur, 0x54385CFF);
            // The head is drawn last, over the top of the body ellipse; the caller gets CatHead's
            // coordinate pair back.
            return CatHead(p, c - 8, top, c + 8, top + 14, fur, eyes);
        }

        /// <summary>
        /// Pixel x tests the source mask at W − 1 − x, so column 0 reads the last column and the
        /// shape flips left to right within the picture's width.
        /// </summary>
        private static Mask Mirror(Mask m) => Where((x, y) => m[W - 1 - x, y]);

        // ------------------------------------------------------------------------- VII The Chariot

        private static Picture Chariot()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xE2F1FFFF), (0.45f, 0xFFF8D6FF), (1f, 0xFFF8D6FF));

            // banners
            foreach (var (l, t, r) in new[] { (-1, 22, 8), (42, 26, 51) })
            {
                p.Blob(Rect(l, t, r, 60), 0xF0E8FFFF, 0xB098E4FF, false);
                // Two rows of stitches, at t + 6 and t + 14, offset by one column (x % 3 of 0,
                // then 1), so the marks are staggered.
                p.Fill(Where((x, y) => y == t + 6 && x > l && x < r && x % 3 == 0)
                        .Or(Where((x, y) => y == t + 14 && x > l && x < r && x % 3 == 1)), 0xB098E4FF);
                // A triangle one pixel wider than the banner on each side, with its apex 10 rows
                // above the top; for the left banner that is an apex at (3.5, 12) and a base from
                // −2 to 9.
                var point = Poly((l - 1, t + 0.5f), ((l + r) / 2f, t - 10), (r + 1, t + 0.5f));
                p.Blob(point, 0xF496BAFF, 0xD66E9CFF, false);
            }

            // the plains
            p.Fill(Where((x, y) => y >= 56), 0xB4E6C8FF);
            p.Run(0, 56, W, 0x7EC4A0FF);

            // the canopy posts
            p.Blob(Rect(9, 10, 10, 44).Or(Rect(39, 10, 40, 44)), 0xF6C86EFF, 0x54385CFF);

            // the starry canopy
            var roof = Rect(6, 4, 43, 11);
            // bx takes 8, 13, …, 38: seven circles on the roof's bottom edge make the scalloped
            // hem.
            for (int bx = 8; bx <= 41; bx += 5) roof = roof.Or(Circle(bx + 0.5f, 11f, 2.6f));
            p.Blob(roof, 0x8CB8E8FF, 0x54385CFF);
            // Stars fall where (5x + 3y) is a multiple of 11, kept inside the roof's border.
            p.Fill(roof.Minus(roof.Edge(false)).And(Where((x, y) => (x * 5 + y * 3) % 11 == 0)), 0xFFFFFFFF);
            // Minus the roof's Edge(false) pixels, so the band stays inside the border.
            p.Fill(Rect(6, 4, 43, 5).Minus(roof.Edge(false)), 0x6896D2FF);   // its top band

            // the charioteer's body
            var body = Ellipse(13, 32, 37, 50);
            p.Blob(body, 0xBADCFAFF, 0x54385CFF);
            p.Fill(body.Minus(body.Edge(false)).And(Rect(22, 34, 28, 50)), 0xE2F1FFFF);   // a stripe down the front
            // Each crescent is an ellipse minus a copy moved 2 right and 1 up.
            foreach (int x in new[] { 15, 30 })
                p.Blob(Ellipse(x, 33, x + 5, 38).Minus(Ellipse(x + 2, 32, x + 7, 37)),
                       0xFFE8A0FF, 0x54385CFF);                                  // two crescents

            var (cx, headY) = CatHead(p, 17, 19, 33, 33, 0xFFFFFFFF, Eyes.Open);
            // Three pixels in a small triangle near the top of the head, plus two pairs seven
            // columns either side of the head's centre.
            foreach (var (x, y) in new[] { (cx - 1, 20), (cx + 1, 20), (cx, 21),
                                           (cx - 7, headY + 1), (cx - 7, headY + 2), (cx + 7, headY + 1), (cx + 7, headY + 2) })
                p[x, y] = 0xD6C4F7FF;                                            // marks on its head
            p.Stamp(Sprites.Crown, cx - 5, 13, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF), ('Y', 0xF6C86EFF), ('r', 0xF496BAFF), ('b', 0xBADCFAFF)));

            // the wheels
            foreach (float wx in new[] { 6.5f, 43.5f })
            {
                var rim = Circle(wx, 49, 5.8f).Minus(Circle(wx, 49, 3.9f));
                var spokes = Line(1.2f, (wx - 4, 49), (wx + 4, 49))
                              .Or(Line(1.2f, (wx, 45), (wx, 53)))
                              .Or(Line(1.2f, (wx - 3, 46), (wx + 3, 52)))
                              .Or(Line(1.2f, (wx - 3, 52), (wx + 3, 46)));
                // Spokes are clipped to radius 4.2, so the rim drawn next (the ring from 3.9 to
                // 5.8) covers their ends.
                p.Fill(spokes.And(Circle(wx, 49, 4.2f)), 0xD67C60FF);
                p.Blob(rim, 0xF0A078FF, 0x54385CFF);
                p.Blob(Circle(wx, 49, 1.5f), 0xFFE8A0FF, 0x54385CFF);
            }

            // the car
            var car = Rect(9, 41, 41, 55);
            // The car comes after the wheels, so it hides their inner parts from x 9 inward.
            p.Blob(car, 0xFFE8A0FF, 0x54385CFF);
            p.Fill(Rect(10, 52, 40, 54), 0xF6C86EFF);                            // the base stripe
            p.Fill(Rect(10, 42, 40, 42), 0xFFF8D6FF);                            // a highlight along the top
            var wings = CardFaces.Sprite(Sprites.Wing, Sprites.Two(0xFFFFFFFF, 0x54385CFF));
            p.Paste(wings, 14, 45);
            p.Paste(wings.Mirrored(), 30, 45);                                    // the wing emblem
            p.Stamp(Sprites.Heart8, 21, 44, Sprites.Two(0xF496BAFF, 0x54385CFF));
            // These paws are drawn after the car, so they lie over its top edge at row 41.
            p.Blob(Ellipse(17, 38, 22, 43), 0xFFFFFFFF, 0x54385CFF);              // the cat's paws,
            p.Blob(Ellipse(28, 38, 33, 43), 0xFFFFFFFF, 0x54385CFF);              // resting on the car's edge

            // two sphinx cats pulling
            SphinxCat(p, 13, 54, 0x8C6896FF, Eyes.Iris);
            // The sphinxes come last, so their heads sit in front of the car's lower rows.
            SphinxCat(p, 37, 54, 0xFFFFFFFF, Eyes.Open);
            return p;
        }

        private static void SphinxCat(Picture p, int c, int top, uint fur, Eyes eyes)
        {
            // Body first, then paws and head, each covering the one before.
            p.Blob(Ellipse(c - 10, top + 7, c + 10, top + 18), fur, 0x54385CFF);     // body
            p.Blob(Ellipse(c - 7, top + 11, c - 2, top + 15), fur, 0x54385CFF);      // front paws
            p.Blob(Ellipse(c + 2, top + 11, c + 7, top + 15), fur, 0x54385CFF);
            CatHead(p, c - 6, top, c + 6, top + 10, fur, eyes);
        }

        // -------------------------------------------------------------------------- IX The Hermit

        private static Picture Hermit()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0x8C6896FF), (0.35f, 0x846EC4FF), (1f, 0x846EC4FF));
            Sparkles(p, 0xFFFFFFFF, (40, 4), (29, 10), (44, 19), (3, 6), (18, 3));
            p.Dots(0xF0E8FFFF, (11, 3), (24, 6), (35, 9), (6, 14), (47, 11), (20, 16), (45, 29), (2, 24));

            // the far slope
            var slope = Poly((-2f, 64), (5f, 52), (11, 57), (19, 49), (28, 58), (38, 48), (46, 55), (52, 51), (52, 66), (-2f, 66));
            p.Fill(slope, 0xB098E4FF);
            var tops = new[] { (5, 52), (19, 49), (38, 48), (52, 51) };
            // Snow caps: pixels within 4 columns of a peak and no more than 2 or 3 rows below it,
            // with (x + y) % 2 adding the extra row to make the snowline jagged; for peak (19,
            // 49), x 15–23 down to row 51 or 52.
            p.Fill(slope.And(Where((x, y) => Array.Exists(tops, t =>
                y <= t.Item2 + 2 + (x + y) % 2 && Math.Abs(x - t.Item1) <= 4))), 0xF0E8FFFF);
            // The Edge(true) outline is drawn after the snow, so it also frames the caps.
            p.Fill(slope.Edge(true), 0x846EC4FF);

            // the near hill
            var hill = Poly((-2f, 73), (-2f, 66), (10f, 62), (25f, 60), (40f, 62), (52f, 66), (52f, 73));
            p.Fill(hill, 0xFFFFFFFF);
            // Shades the hill's rows from 68 down, leaving its Edge(true) pixels for the line
            // drawn next.
            p.Fill(hill.Minus(hill.Edge(true)).Rows(y => y >= 68), 0xF0E8FFFF);
            p.Fill(hill.Edge(true), 0xD6C4F7FF);

            // the lantern's glow
            p.Fill(Circle(9, 37, 11.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xD6C4F7FF);
            // The glow steps inward: from 11.5 to 8.5 every other pixel is lavender, from 8.5 to 6
            // pixels alternate lavender and cream, and inside 6 it is solid cream.
            p.Fill(Circle(9, 37, 8.5f), 0xD6C4F7FF);
            p.Fill(Circle(9, 37, 8.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xFFF8D6FF);
            p.Fill(Circle(9, 37, 6), 0xFFF8D6FF);

            // his staff
            p.Blob(Line(2, (38, 21), (40, 64)), 0xF0A078FF, 0x54385CFF);

            // his cloak and hood
            var cloak = Poly((18f, 28), (32, 28), (38, 61), (12, 61)).Or(Ellipse(12, 56, 38, 65));
            p.Blob(cloak, 0xD6C4F7FF, 0x54385CFF);
            // Shades the cloak's right side (x ≥ 31) and its hem rows (y ≥ 62), inside its border.
            p.Fill(cloak.Minus(cloak.Edge(false)).And(Where((x, y) => x >= 31 || y >= 62)), 0xB098E4FF);
            // The hood comes after the cloak and before the cat head, so the head sits inside it.
            p.Blob(Ellipse(14, 15, 36, 38), 0xD6C4F7FF, 0x54385CFF);

            // his cat
            var (cx, headY) = CatHead(p, 18, 19, 32, 32, 0xFFF9F2FF, Eyes.Sleepy, 0xFFE8A0FF, 0xD6C4F7FF);
            // Drawn after the head, so the head cannot cover these shadow pixels from row 30 down.
            p.Fill(Ellipse(14, 15, 36, 38).Edge(false).Rows(y => y >= 30), 0x54385CFF);   // the hood's shadow
            // A triangle hanging from 5 to 14 rows below the head's second coordinate, centred on
            // the first.
            p.Blob(Poly((cx - 4f, headY + 5), (cx + 4, headY + 5), (cx, headY + 14)), 0xFFFFFFFF, 0x54385CFF); // his beard
            p.Blob(Line(4.5f, (18, 38), (12.5f, 32)), 0xD6C4F7FF, 0x54385CFF);   // his arm, holding up the lantern
            p.Blob(Ellipse(8, 28, 13, 33), 0xF0E8FFFF, 0x54385CFF);

            // the lantern
            p.Stamp(Sprites.Lantern, 5, 32, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF), ('w', 0xFFFFFFFF)));

            // his other paw, on the staff
            p.Blob(Ellipse(35, 40, 40, 45), 0xF0E8FFFF, 0x54385CFF);

            return p;
        }
    }
}
