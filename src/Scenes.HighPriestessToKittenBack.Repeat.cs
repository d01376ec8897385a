/*
 * Paints the High Priestess, Empress, Emperor and Hierophant cards as cat pictures. Each scene
 * starts a new W×H Picture with a vertical gradient, then paints background, figure, head and
 * props in order, so later calls cover earlier ones. Shapes are regions from Rect, Ellipse,
 * Circle, Poly, Line and Where, combined with Or, And and Minus, then painted with Fill or with
 * Blob, which also takes the dark outline colour. CatHead returns a centre x, and crowns and brow
 * marks are placed from it, so they must be drawn after the head. Pillar, CrossedKeys and
 * KittenBack paint props onto the picture they are given.
 */
using System;

namespace KittyTarot
{
    internal static partial class Scenes
    {
        // ------------------------------------------------------------------ II. The High Priestess

        private static Picture HighPriestess()
        {
            var p = new Picture(W, H);
            // Three colour stops give a two-part blend, changing colour halfway down.
            p.Gradient((0.0f, 0xB098E4FFu), (0.5f, 0xD6C4F7FFu), (1.0f, 0xBADCFAFFu));
            Sparkles(p, 0xFFFFFFFFu, (13, 2), (35, 4));

            // the veil, patterned with pomegranates
            var veil = Rect(10, 8, 39, 58);
            p.Fill(veil, 0xFFE4EEFFu);
            // Stamps a staggered grid of pomegranates every 8 pixels on rows 11, 19 … 51. The x
            // start shifts by 4 on alternate rows: y=11 gives 11/8=1 and starts at x=16, while
            // y=19 gives 2 and starts at x=12.
            for (int y = 11; y < 58; y += 8)
                for (int x = 12 + ((y / 8) % 2) * 4; x < 39; x += 8)
                    p.Stamp(Sprites.Pomegranate, x, y, Key(('k', 0xD66E9CFFu), ('r', 0xF496BAFFu), ('m', 0x7EC4A0FFu)));
            // Repaints rows 8–9 after the stamps, so the veil keeps a solid top band even where a
            // pomegranate reached it.
            p.Fill(Rect(10, 8, 39, 9), 0xFFC4DAFFu);

            // Lays the floor below the veil, then draws its top row as a darker horizon.
            p.Fill(Where((_, y) => y >= 58), 0xBADCFAFFu);
            p.Fill(Where((_, y) => y == 58), 0x8CB8E8FFu);
            // Each tuple is (x, y, length) for a short darker dash on the floor.
            foreach (var (gx, gy, len) in new[] { (3, 62, 5), (40, 63, 6), (12, 67, 4), (33, 68, 5) })
                p.Run(gx, gy, len, 0x8CB8E8FFu);

            // The left pillar is dark with a light letter and the right one is white with a dark
            // letter.
            Pillar(p, 1, 0x8C6896FFu, 0x54385CFFu, 0xD6C4F7FFu, "B");
            Pillar(p, 40, 0xFFFFFFFFu, 0xD6C4F7FFu, 0x8C6896FFu, "J");

            // The robe is an ellipse for the shoulders joined to a trapezoid for the skirt.
            var robe = Ellipse(13, 14, 37, 40).Or(Poly((15, 33), (35, 33), (40, 66), (10, 66)));
            p.Blob(robe, 0xBADCFAFFu, 0x54385CFFu);
            // Removing the outline pixels and then the slightly smaller copies of both shapes
            // leaves a thin shaded band just inside the outline.
            var inner = robe.Minus(robe.Edge());
            p.Fill(inner.Minus(Ellipse(14, 15, 36, 39)).Minus(Poly((16, 34), (34, 34), (38, 66), (12, 66))), 0x8CB8E8FFu);
            p.Blob(Poly((22, 36), (28, 36), (33, 67), (17, 67)), 0xFFFFFFFFu, 0x54385CFFu);
            p.Fill(Line(1, (25, 39), (25, 66)), 0xF0E8FFFFu);

            // Only the head's centre x is kept; the moon crown is placed 6 pixels left of it.
            int hx = CatHead(p, centerX: 16, top: 20, eyeY: 34, width: 35, fur: 0x8C6896FFu, eyes: Eyes.Iris, muzzleFur: 0xFFE8A0FFu).cx;
            p.Stamp(Sprites.MoonCrown, hx - 6, 9, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('w', 0xFFFFFFFFu)));

            // A white strip with gold ends and rolled gold tips, dotted with writing; the two paw
            // ellipses drawn after it cover its middle.
            p.Blob(Rect(18, 45, 32, 49), 0xFFF9F2FFu, 0x54385CFFu);
            p.Fill(Rect(18, 45, 19, 49).Or(Rect(31, 45, 32, 49)), 0xFFE8A0FFu);
            p.Blob(Rect(17, 44, 19, W), 0xFFE8A0FFu, 0x54385CFFu);
            p.Blob(Rect(31, 44, 33, W), 0xFFE8A0FFu, 0x54385CFFu);
            p.Dots(0x8C6896FFu, (22, 47), (23, 47), (24, 47), (26, 47), (27, 47));
            p.Blob(Ellipse(19, 43, 23, 47), 0x8C6896FFu, 0x54385CFFu);
            p.Blob(Ellipse(27, 43, 31, 47), 0x8C6896FFu, 0x54385CFFu);
            // The crescent is a low ellipse minus a higher one, leaving only the lower curve.
            var smile = Ellipse(15, 56, 35, 68).Minus(Ellipse(13, 51, 37, 64));
            p.Blob(smile, 0xFFE8A0FFu, 0x54385CFFu, fill: false);

            p.Stamp(Sprites.Spark3, 6, 64, 0xFFFFFFFFu);
            p.Stamp(Sprites.Spark3, 42, 60, 0xFFFFFFFFu);
            return p;
        }

        // A pillar with its capital, and a letter on it when one is given.
        private static void Pillar(Picture p, int left, uint fill, uint shade, uint letter, string text)
        {
            // The shaft runs from y=6 to the bottom, with a shade column one pixel inside its
            // right edge.
            p.Blob(Rect(left, 6, left + 8, H), fill, 0x54385CFFu, fill: false);
            p.Fill(Rect(left + 7, 7, left + 7, 71), shade);
            // The capital is one pixel wider than the shaft on each side and spans rows 2–6, with
            // a shade line on row 5.
            p.Blob(Rect(left - 1, 2, left + 9, 6), fill, 0x54385CFFu, fill: false);
            p.Fill(Rect(left, 5, left + 8, 5), shade);
            // An empty text skips the letter, which lets the Hierophant pass "" and 0u.
            if (text.Length > 0)
                TarotFont.Draw(p, text, left + 2, 18, letter);
        }

        // ------------------------------------------------------------------- III. The Empress

        private static Picture Empress()
        {
            var p = new Picture(W, H);
            p.Gradient((0.0f, 0xFFF8D6FFu), (0.35f, 0xFFE2CEFFu), (1.0f, 0xFFE2CEFFu));

            // hills on either side
            foreach (var (l, t, r, b) in new[] { (-3, 14, 7, 50), (4, 20, 13, 50), (37, 22, 45, 50), (44, 12, 54, 50) })
            {
                var hill = Ellipse(l, t, r, b);
                p.Fill(hill, 0x7EC4A0FFu);
                // Edge(true) gives each hill a darker rim over its fill.
                p.Fill(hill.Edge(true), 0x58A480FFu);
            }

            // the gate, with a lighter pattern and darker posts
            var gate = Rect(39, 26, 45, W);
            p.Fill(gate, 0xBADCFAFFu);
            // Keeps the gate pixels where (x*3 + y/3) % 5 == 0, giving a slanted lattice of white.
            p.Fill(gate.And(Where((x, y) => (x * 3 + y / 3) % 5 == 0)), 0xFFFFFFFFu);
            // Only the rim pixels on columns 39 and 45 are darkened, which makes the two posts.
            p.Fill(gate.Edge(true).And(Where((x, _) => x == 39 || x == 45)), 0x8CB8E8FFu);

            p.Fill(Where((_, y) => y >= 46), 0xB4E6C8FFu);
            p.Run(0, 46, W, 0x7EC4A0FFu);

            var drift = Ellipse(33, 46, 52, 52);
            p.Fill(drift, 0xBADCFAFFu);
            p.Fill(drift.Edge(true), 0x8CB8E8FFu);

            p.Dots(0xFFFFFFFFu, (38, 48), (41, 49), (44, 48), (47, 50));

            // her gown
            var gown = Ellipse(10, 27, 40, 54);
            p.Blob(gown, 0xFFC4DAFFu, 0x54385CFFu);
            p.Dots(0xF496BAFFu, (14, 36), (20, 31), (30, 31), (36, 36), (12, 45), (38, 45));

            var bodice = Ellipse(13, 31, 37, 58);
            p.Blob(bodice, 0xFFF9F2FFu, 0x54385CFFu);
            // Rows(y => y >= 53) limits the shading to the bodice interior from row 53 down.
            p.Fill(bodice.Minus(bodice.Edge()).Rows(y => y >= 53), 0xFFE2CEFFu);

            var collar = Circle(20, 36, 3.5f).Or(Circle(25, 37, 3.5f)).Or(Circle(30, 36, 3.5f)).Or(Circle(25, 34, 5));
            p.Blob(collar, 0xFFFFFFFFu, 0x54385CFFu);

            int hx = CatHead(p, centerX: 16, top: 18, eyeY: 34, width: 33, fur: 0xFFF9F2FFu, eyes: Eyes.Sleepy, muzzleFur: 0xFFE8A0FFu).cx;
            // Each bead is a white pixel with a lavender pixel under it for shadow.
            foreach (var (cx, cy) in new[] { (20, 40), (22, 41), (24, 41), (26, 41), (28, 41), (30, 40) })
            {
                p[cx, cy] = 0xFFFFFFFFu;
                p[cx, cy + 1] = 0xD6C4F7FFu;
            }

            // a crown of seven stars arcing round her head
            for (int i = 0; i < 7; i++)
            {
                // i = 0..6 spans π·1.12 to π·1.88, the upper half of an ellipse around the head.
                // At i=3 the angle is exactly 1.5π, so the star sits at (hx, 22−14) = (hx, 8). At
                // i=0, cos ≈ −0.93 and sin ≈ −0.37, giving (hx−14, 17).
                double angle = Math.PI * (1.12 + i * 0.76 / 6);
                int sx = hx + (int)Math.Round(15 * Math.Cos(angle));
                int sy = 22 + (int)Math.Round(14 * Math.Sin(angle));
                // The stamp is offset up and left by one, and its centre pixel is then set white.
                p.Stamp(Sprites.Spark3, sx - 1, sy - 1, 0xF6C86EFFu);
                p[sx, sy] = 0xFFFFFFFFu;
            }

            // her sceptre and the paw that holds it
            p.Blob(Line(2, (39, 21), (37, 47)), 0xF6C86EFFu, 0x54385CFFu);
            p.Blob(Circle(39.5f, 19.5f, 2.6f), 0xFFE8A0FFu, 0x54385CFFu);
            p[39, 19] = 0xFFFFFFFFu;
            p.Blob(Ellipse(34, 37, 39, 42), 0xFFF9F2FFu, 0x54385CFFu);

            // her lap and front paws
            var lap = Ellipse(5, 52, 45, 63);
            p.Blob(lap, 0xF496BAFFu, 0x54385CFFu);
            // Lightens the lap interior only on rows up to 54, its upper part.
            p.Fill(lap.Minus(lap.Edge()).Rows(y => y <= 54), 0xFFC4DAFFu);
            p.Blob(Ellipse(19, 51, 24, 55), 0xFFF9F2FFu, 0x54385CFFu);
            p.Blob(Ellipse(26, 51, 31, 55), 0xFFF9F2FFu, 0x54385CFFu);

            // the heart-shaped shield with the sign of Venus
            var shield = Circle(6.5f, 52, 4.2f).Or(Circle(13.5f, 52, 4.2f)).Or(Poly((2.4f, 53.5f), (17.6f, 53.5f), (10, 62)));
            p.Blob(shield, 0xF496BAFFu, 0x54385CFFu, fill: false);
            p.Fill(shield.Minus(shield.Edge()).And(Where((_, y) => y <= W)), 0xFFC4DAFFu);
            // The ring between radii 1.1 and 2.2 forms the circle of the Venus sign; the next line
            // adds its cross below, a stroke from 55 to 59 with a bar on row 57.
            p.Fill(Circle(10, 53, 2.2f).Minus(Circle(10, 53, 1.1f)), 0xFFFFFFFFu);
            p.Fill(Rect(10, 55, 10, 59).Or(Rect(9, 57, 11, 57)), 0xFFFFFFFFu);

            // a field of wheat along the bottom
            p.Fill(Where((_, y) => y >= 63), 0xB4E6C8FFu);
            for (int x = 1; x < W; x += 3)
            {
                // The expression parses as 61 + (x*7)%4, so the ear tops step through 64, 61, 62,
                // 63 for x = 1, 4, 7, 10 and then repeat.
                int top = 61 + x * 7 % 4;
                // The stalk starts 3 below the ear top, and the ear ellipse painted next covers
                // its upper end.
                p.Fill(Rect(x, top + 3, x, H), 0xF6C86EFFu);
                p.Fill(Ellipse(x - 1, top, x + 1, top + 4), 0xFFE8A0FFu);
                p[x, top + 1] = 0xF6C86EFFu;
            }

            return p;
        }

        // ------------------------------------------------------------------- IV. The Emperor

        private static Picture Emperor()
        {
            var p = new Picture(W, H);
            p.Gradient((0.0f, 0xFFC8A6FFu), (0.4f, 0xFFE2CEFFu), (1.0f, 0xFFE2CEFFu));

            // mountains behind
            var mountains = Poly((-2, 52), (6, 34), (12, 40), (20, 30), (30, 42), (38, 32), (46, 40), (53, 30), (53, 52));
            p.Fill(mountains, 0xFFC8A6FFu);
            p.Fill(mountains.Edge(true), 0xF0A078FFu);
            p.Fill(Where((_, y) => y >= 52), 0xFFC8A6FFu);
            p.Run(0, 52, W, 0xF0A078FFu);

            // his throne, its back and side posts patterned in blocks
            var backrest = Rect(9, 17, 41, 66).Or(Rect(5, 12, 13, 66)).Or(Rect(37, 12, 45, 66));
            p.Blob(backrest, 0xD6C4F7FFu, 0x54385CFFu);
            var backInner = backrest.Minus(backrest.Edge());
            // A brick pattern: mortar lines on rows where y%7==4, and joints every 8 columns that
            // shift by 4 on alternate 7-row courses.
            p.Fill(backInner.And(Where((x, y) => y % 7 == 4 || (x + (y / 7) % 2 * 4) % 8 == 0)), 0xB098E4FFu);
            // Rows 13 and 18 are the first inner rows under the top edges of the posts (y=12) and
            // the back (y=17), so they give each a highlight.
            p.Fill(backInner.And(Where((_, y) => y == 13 || y == 18)), 0xF0E8FFFFu);

            // rams' heads on top of the posts
            foreach (int n in new[] { 3, 35 })
                p.Stamp(Sprites.Ram, n, 3, Key(('k', 0x54385CFFu), ('w', 0xFFFFFFFFu), ('f', 0xFFF9F2FFu), ('h', 0xFFE8A0FFu), ('e', 0x54385CFFu), ('n', 0xF496BAFFu)));

            // his robe
            var robe = Poly((25, 30), (40, 40), (42, 66), (8, 66), (10, 40));
            p.Blob(robe, 0xD66E9CFFu, 0x54385CFFu);
            // Lightens the hem, rows 61 and below of the robe interior.
            p.Fill(robe.Minus(robe.Edge()).Rows(y => y >= 61), 0xF496BAFFu);

            // his body, with a pale belly and a few tabby stripes
            var body = Ellipse(15, 34, 35, 64);
            p.Blob(body, 0xFFC8A6FFu, 0x54385CFFu);
            p.Fill(Ellipse(19, 40, 31, 62), 0xFFF9F2FFu);
            foreach (var (rx, ry) in new[] { (16, 44), (16, 50), (34, 44), (34, 50) })
                p.Run(rx, ry, 2, 0xF0A078FFu);

            int lcx = CatHead(p, centerX: 15, top: 20, eyeY: 35, width: 37, fur: 0xFFC8A6FFu, eyes: Eyes.Stern, muzzleFur: 0xFFE8A0FFu).cx;
            // Five brow pixels form a small V around the head's centre x.
            foreach (var (bx, by) in new[] { (lcx - 1, 21), (lcx + 1, 21), (lcx, 22), (lcx - 2, 23), (lcx + 2, 23) })
                p[bx, by] = 0xF0A078FFu;                          // markings on his brow
            p.Stamp(Sprites.Crown, lcx - 5, 11, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('Y', 0xF6C86EFFu), ('r', 0xF496BAFFu), ('b', 0xBADCFAFFu)));

            // the sceptre and the paw that holds it
            p.Blob(Line(2, (12, 22), (12, 52)), 0xF6C86EFFu, 0x54385CFFu);
            // The sceptre head is a ring (outer circle minus a radius-1 hole) joined to a crossbar
            // on rows 21–22.
            p.Blob(Circle(12, 18.5f, 2.6f).Minus(Circle(12, 18.5f, 1)).Or(Rect(9, 21, 15, 22)), 0xF6C86EFFu, 0x54385CFFu);
            p.Blob(Ellipse(9, 42, 15, 48), 0xFFC8A6FFu, 0x54385CFFu);

            // the orb and the other paw
            p.Blob(Circle(38, 45, 3.5f), 0xFFE8A0FFu, 0x54385CFFu);
            // A small gold cap on top of the orb, with a one-pixel highlight.
            p.Blob(Rect(37, 40, 39, 42), 0xF6C86EFFu, 0x54385CFFu);
            p[37, 44] = 0xFFFFFFFFu;
            p.Blob(Ellipse(35, 47, 41, 52), 0xFFC8A6FFu, 0x54385CFFu);

            // his feet
            p.Blob(Ellipse(17, 60, 23, 65), 0xFFC8A6FFu, 0x54385CFFu);
            p.Blob(Ellipse(27, 60, 33, 65), 0xFFC8A6FFu, 0x54385CFFu);

            Sparkles(p, 0xFFFFFFFFu, (17, 4), (24, 1), (31, 4));
            return p;
        }

        // ---------------------------------------------------------------- V. The Hierophant

        private static Picture Hierophant()
        {
            var p = new Picture(W, H);
            p.Gradient((0.0f, 0xF0E8FFFFu), (0.55f, 0xF0E8FFFFu), (1.0f, 0xD6C4F7FFu));
            Sparkles(p, 0xFFFFFFFFu, (12, 3), (35, 4));

            // twin pillars
            Pillar(p, 0, 0xD6C4F7FFu, 0xB098E4FFu, 0u, "");
            Pillar(p, 41, 0xD6C4F7FFu, 0xB098E4FFu, 0u, "");

            // the paved floor: checks of two shades
            var floor = Where((_, y) => y >= 58);
            p.Fill(floor, 0xD6C4F7FFu);
            // Checks are 5 pixels wide and 4 tall. For example x 0–4 on rows 58–61 gives
            // (0+0)%2==0 and is light, while x 5–9 on those rows is dark.
            p.Fill(floor.And(Where((x, y) => (x / 5 + (y - 58) / 4) % 2 == 0)), 0xF0E8FFFFu);
            p.Run(0, 58, W, 0xB098E4FFu);

            // his robe
            var chair = Ellipse(12, 31, 38, 47).Or(Poly((13, 39), (37, 39), (41, 66), (9, 66)));
            p.Blob(chair, 0xD66E9CFFu, 0x54385CFFu);

            // two white stripes down the robe
            p.Blob(Line(3, (21, 34), (19.5f, 66)).Or(Line(3, (29, 34), (30.5f, 66))).And(chair.Minus(chair.Edge())), 0xFFFFFFFFu, 0x54385CFFu);

            foreach (var (cx, cy) in new[] { (19, 45), (29, 45), (19, 53), (29, 53) })
                p.Stamp(Sprites.Spark3, cx, cy, 0xF6C86EFFu);

            // Positional call with two extra colours after the muzzle fur; as in the other scenes,
            // only cx is kept.
            int hx = CatHead(p, 17, 20, 33, 34, 0xFFF9F2FFu, Eyes.Iris, 0x8CB8E8FFu, 0xB098E4FFu, 0xD6C4F7FFu).cx;
            p.Stamp(Sprites.Tiara, hx - 5, 8, Key(('k', 0x54385CFFu), ('w', 0xFFFFFFFFu), ('y', 0xFFE8A0FFu), ('r', 0xF496BAFFu), ('b', 0xBADCFAFFu)));

            // the arm and paw raised in blessing
            p.Blob(Line(5, (15, 41), (11.5f, 33)), 0xD66E9CFFu, 0x54385CFFu);
            p.Blob(Ellipse(7, 25, 14, 33), 0xFFF9F2FFu, 0x54385CFFu);
            p.Fill(Rect(9, 30, 12, 31), 0xFFC4DAFFu);
            p.Dots(0xFFC4DAFFu, (8, 28), (10, 27), (11, 27), (13, 28));

            // the triple-barred staff, and the arm and paw that hold it
            var staff = Line(2, (40, 11), (40, 60)).Or(Line(2, (38, 13), (42, 13))).Or(Line(2, (37, 17), (43, 17))).Or(Line(2, (36, 21), (44, 21)));
            p.Blob(staff, 0xF6C86EFFu, 0x54385CFFu);
            p.Blob(Line(5, (35, 41), (38.5f, 45)), 0xD66E9CFFu, 0x54385CFFu);
            p.Blob(Ellipse(37, 42, 42, 47), 0xFFF9F2FFu, 0x54385CFFu);

            // the crossed keys, and two kittens seen from behind
            CrossedKeys(p, 25, 64);
            // The kittens' tails curl outward, on the left for the left kitten and on the right
            // for the right one.
            KittenBack(p, 3, 57, 0xFFC8A6FFu, 0xF496BAFFu, 0xFFFFFFFFu, tailRight: false);
            KittenBack(p, 36, 57, 0xF0E8FFFFu, 0xFFFFFFFFu, 0xF6C86EFFu, tailRight: true);

            return p;
        }

        // Two crossed keys, one of each metal, each with a dark hole in its bow.
        private static void CrossedKeys(Picture p, int cx, int cy)
        {
            // The light key is drawn first, so the gold key lies over it where they cross.
            foreach (var (side, metal) in new[] { (-1, 0xF0E8FFFFu), (1, 0xFFE8A0FFu) })
            {
                // Bow and bit mirror by side. For side −1 the bow is at (cx+5.5, cy−5.5) and the
                // shaft ends at (cx−5, cy+5), so the two shafts cross near (cx, cy).
                float kx = cx - side * 5.5f, ky = cy - 5.5f, wx = cx + side * 5f, wy = cy + 5;
                // The bit is a short downward stroke set 2 pixels from the shaft's end toward the
                // centre.
                var key = Line(2.4f, (kx, ky), (wx, wy)).Or(Circle(kx, ky, 2.8f)).Or(Line(2.4f, (wx - side * 2, wy), (wx - side * 2, wy + 2.5f)));
                p.Blob(key, metal, 0x54385CFFu);
                // A dark dot drawn last makes the hole in the bow.
                p.Fill(Circle(kx, ky, 0.9f), 0x54385CFFu);
            }
        }

        // A kitten seen from behind: a tail curling up on one side, a spotted cape, ears and head.
        private static void KittenBack(Picture p, int x, int y, uint fur, uint cape, uint dots, bool tailRight)
        {
            int tx = tailRight ? x + 10 : x;                          // the side the tail goes up
            // The tail is a thick polyline from its base at y+15, out 3 pixels to the side and
            // then up to y+8.
            p.Blob(Line(2.6f, (tx, y + 15), (tx + (tailRight ? 3 : -3), y + 12), (tx + (tailRight ? 3 : -3), y + 8)), fur, 0x54385CFFu);
            // The cape is a trapezoid from y+7 to y+17, widening from 8 to 14 pixels.
            var pelt = Poly((x + 1, y + 7), (x + 9, y + 7), (x + 12, y + 17), (x - 2, y + 17));
            p.Blob(pelt, cape, 0x54385CFFu);
            // Dots fall on rows where py%3==0, every 4th pixel, and the phase shifts with the row.
            // At py=60 they land on multiples of 4; at py=63, 126%4=2, so they land on x≡2 mod 4.
            p.Fill(pelt.Minus(pelt.Edge()).And(Where((px, py) => (px + py * 2) % 4 == 0 && py % 3 == 0)), dots);
            p.Blob(Poly((x - 0.5f, y + 5), (x + 0.5f, y - 3), (x + 4.5f, y + 1)).Or(Poly((x + 10.5f, y + 5), (x + 9.5f, y - 3), (x + 5.5f, y + 1))), fur, 0x54385CFFu);
            // The head comes last so it covers the ear bases and the top of the cape.
            p.Blob(Ellipse(x, y, x + 10, y + 9), fur, 0x54385CFFu);
        }
    }
}
