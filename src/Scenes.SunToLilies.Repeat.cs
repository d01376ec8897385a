/*
 * Paints a handful of fixed scenes, each into a new Picture of the same size, by layering shapes
 * from back to front: every later Fill, Blob, Stamp or Paste paints over what is already there, so
 * the order of calls decides what shows. Shapes are regions built with Circle, Ellipse, Poly,
 * Line, Rect and Where, then combined with Or, And, Minus and Edge before painting. Roses and
 * Lilies stamp the same flower sprite in two colourings. CatHead draws a whole kitty face and
 * returns the middle of its eye line, which Judgement uses to anchor a stem to the mouth.
 */
using System;
using UnityEngine;

namespace KittyTarot
{
    internal static partial class Scenes
    {
        private static Picture Sun()
        {
            var p = new Picture(W, H);
            p.Gradient((0.00f, 0xFFF8D6FF), (0.45f, 0xE2F1FFFF), (1.00f, 0xE2F1FFFF));

            // rays
            for (var i = 0; i < 16; i++)
            {
                // Sixteen rays spaced π/8 apart around the sun's centre (25,13); even i get length
                // 15 and odd i 12.5, so long and short rays alternate. Each starts at radius 10.5,
                // just outside the 9.5 sun. For example, i = 4 gives a = π/2, dx = 0, dy = 1, so
                // the ray runs from (25,23.5) to (25,28).
                var a = i * Math.PI / 8;
                float dx = (float)Math.Cos(a), dy = (float)Math.Sin(a);
                var outer = (i % 2 == 0 ? 15f : 12.5f);
                p.Fill(Line(1.6f,
                    (25f + dx * 10.5f, 13f + dy * 10.5f),
                    (25f + dx * outer, 13f + dy * outer)), 0xF6C86EFF);
            }
            // the sun
            p.Blob(Circle(25f, 13f, 9.5f), 0xFFE8A0FF, 0x54385CFF, false);
            // A smaller circle up and left of the sun's centre, in the same colour as the
            // gradient's first stop.
            p.Fill(Circle(23f, 11f, 4.5f), 0xFFF8D6FF);
            p.Dots(0x54385CFF, (20, 12), (21, 11), (22, 12), (28, 12), (29, 11), (30, 12), (23, 16), (M, 17), (25, 17), (26, 17), (27, 16));
            p.Dots(0xF496BAFF, (18, L), (19, L), (31, L), (32, L));

            // flowers in the front
            foreach (var (x, y) in new[] { (3, 33), (47, 31) })
            {
                p.Fill(Rect(x, y, x, 42), 0x58A480FF);
                var g = Circle(x, y, 3.6f);
                p.Blob(g, 0xFFE8A0FF, 0x54385CFF);
                // Checkerboard pixels (px + py even) inside the flower head, with its edge taken
                // out so the outline from the Blob above survives.
                p.Fill(g.And(Where((px, py) => (px + py) % 2 == 0)).Minus(g.Edge()), 0xF6C86EFF);
                p.Blob(Circle(x, y, 1.6f), 0xF0A078FF, 0x54385CFF);
            }

            // hills
            var far = Rect(-1, 40, W, W);
            p.Blob(far, 0xF0E8FFFF, 0x54385CFF, false);
            // Pattern inside the far hill: all of row 45, then vertical marks above it at x where
            // (x + 2) % 6 == 0 (4, 10, 16…) and below it at (x + 5) % 6 == 0 (1, 7, 13…), so the
            // marks alternate like bricks.
            p.Fill(far.Minus(far.Edge()).And(Where((x, y) => y == 45 || (y < 45 && (x + 2) % 6 == 0) || (y > 45 && (x + 5) % 6 == 0))), 0xD6C4F7FF);
            p.Fill(Where((_, y) => y >= 51), 0xB4E6C8FF);
            p.Run(0, 51, W, 0x7EC4A0FF);
            GroundBits(p, new[] { (4, 66), (44, 64) }, new[] { (8, 69), (42, 69), (M, 69) });

            // Pasted after the hills and ground, so it covers them.
            p.Paste(Pony(0xFFE8A0FF), 0, 5);

            // the path
            p.Blob(Line(2f, (13f, 45f), (9f, 9f)), 0xF0A078FF, 0x54385CFF);
            var near = Poly((9f, 10f), (-1f, 7f), (1f, 12f), (-1f, 17f), (10f, 18f));
            p.Blob(near, 0xF496BAFF, 0x54385CFF);
            // One lighter stripe, row 13 only, inside the pink shape and clear of its outline.
            p.Fill(near.Minus(near.Edge()).And(Where((_, y) => y == 13)), 0xFFC4DAFF);

            // a small kitty
            p.Stamp(Sprites.Kitten, L, 28, Key(('k', 0x54385CFF), ('w', 0xFFC8A7FF), ('p', 0xFFC4DAFF), ('R', 0xD66E9CFF), ('P', 0xF496BAFF), ('m', 0x7EC4A0FF), ('y', 0xF6C86EFF)));
            // Drawn after the stamp so these dots sit on top of the kitten sprite.
            p.Dots(0xF0A078FF, (19, 31), (21, 31), (20, 32)); // nose
            p.Blob(Ellipse(10f, 38f, 14f, 42f), 0xFFC8A7FF, 0x54385CFF);

            Hearts(p, 0xF496BAFF, (40, 17), (3, 23));
            return p;
        }

        private static Picture Judgement()
        {
            var p = new Picture(W, H);
            p.Gradient((0.00f, 0xF0E8FFFF), (0.40f, 0xE2F1FFFF), (1.00f, 0xE2F1FFFF));

            // a big cloud
            var cloud = Poly((-2f, 52f), (6f, 38f), (12f, 44f), (20f, 34f), (28f, 44f), (36f, 36f), (44f, 44f), (52f, 38f), (52f, 52f));
            p.Fill(cloud, 0xFFFFFFFF);
            // x / 3 % 2 groups as (x / 3) % 2, adding 0 or 1 for every three columns. So the lower
            // shading starts at row 44 for x = 0..2, at row 45 for x = 3..5, and so on, which
            // gives a stepped edge.
            p.Fill(cloud.And(Where((x, y) => y >= 44 + x / 3 % 2)), 0xF0E8FFFF);
            p.Fill(cloud.Edge(true), 0xD6C4F7FF);
            var bottom = Where((_, y) => y >= W);
            p.Fill(bottom, 0xBADCFAFF);
            p.Run(0, W, W, 0x8CB8E8FF);

            // Extra runs in the same colour as the run drawn just above, scattered over the lower
            // area.
            foreach (var (x, y, r) in new[] { (2, 55, 4), (40, 56, 5), (20, 69, 6), (44, 68, 4), (5, 70, 3) })
                p.Run(x, y, r, 0x8CB8E8FF);

            var arms = Poly((22f, 14f), (15f, 7f), (8f, 4f), (5f, 7f), (7f, 11f), (5f, 15f), (9f, 18f), (15f, 18f), (20f, 19f));
            // The arm polygon joined with Mirror(arms), outlined as one region so the pair shares
            // a single outline.
            p.Blob(arms.Or(Mirror(arms)), 0xFFFFFFFF, 0x54385CFF);
            p.Blob(Poly((21f, 15f), (29f, 15f), (31f, 24f), (19f, 24f)), 0xFFC4DAFF, 0x54385CFF);

            // the kitty, just the head in this scene
            var (nx, ny) = CatHead(p, 19, 5, 31, 16, 0xFFF8D6FF, Eyes.Happy);

            // Drawn after the head, so these puffs cover whatever of the head and arms they
            // overlap.
            Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF,
                (3f, 24f, 4f), (10f, 22f, 4.5f), (17f, 25f, 4f), (25f, 23f, 5f), (33f, 25f, 4f), (40f, 22f, 4.5f), (47f, 24f, 4f));

            // reaching down from the kitty's mouth
            var stem = Line(2f, (nx - 2f, ny + 5f), (12f, 30f))
                .Or(Poly((13f, 28f), (7f, 34f), (11f, 36f), (15f, 31f)));
            // The stem starts from the point CatHead returned. With head bounds 19..31 by 5..16,
            // that point is (25,10), so the line runs from (23,15) down to (12,30).
            p.Blob(stem, 0xF6C86EFF, 0x54385CFF);
            var pot = Rect(9, 31, 16, 38);
            // The stem is cut out of the pot so the stem, painted first, stays visible across it.
            p.Blob(pot.Minus(stem), 0xFFFFFFFF, 0x54385CFF);
            // A cross of two rectangles on the pot, also cut around the stem.
            p.Fill(Rect(12, 33, 13, 37).Or(Rect(10, 34, 15, R)).Minus(stem), 0xF496BAFF);

            // three on the ground
            foreach (var (x, y, c) in new[] { (2, 52, 0xB098E4FF), (18, 55, 0xFFC4DAFF), (34, 52, 0xFFC8A7FF) })
            {
                // For each entry, two thick lines angled out from the base, then two small
                // ellipses at their upper ends. The head spans x + 2..x + 12 by y − 5..y + 3, so
                // for (2,52) it covers 4..14 by 47..55.
                p.Blob(Line(2.6f, (x + 3f, y + 3f), (x - 0.5f, y - 3f)).Or(Line(2.6f, (x + 11f, y + 3f), (x + 14.5f, y - 3f))), c, 0x54385CFF);
                p.Blob(Ellipse(x - 3, y - 7, x + 1, y - 3).Or(Ellipse(x + 13, y - 7, x + 17, y - 3)), c, 0x54385CFF);
                CatHead(p, x + 2, y - 5, x + 12, y + 3, c, Eyes.Happy);

                var pot2 = Rect(x, y + 4, x + L, y + 13);
                p.Blob(pot2, 0xFFC8A7FF, 0x54385CFF);
                // A one-pixel band on row y + 5 across the pot.
                p.Fill(Rect(x + 1, y + 5, x + 13, y + 5), 0xF0A078FF);
                p.Blob(Poly((x + 0f, y + 4f), (x - 3f, y + 1f), (x - 1f, y + 4f)).Or(Poly((x + L, y + 4f), (x + 17f, y + 1f), (x + 15f, y + 4f))), 0xFFE2CEFF, 0x54385CFF);
            }
            return p;
        }

        private static Picture World()
        {
            var p = new Picture(W, H);
            p.Gradient((0.0f, 0xE2F1FFFF), (0.50f, 0xF0E8FFFF), (1.0f, 0xE2F1FFFF));

            Sparkles(p, 0xFFFFFFFF, (15, 3), (34, 2), (2, 34), (46, 36), (L, 66), (R, 67));
            FourCreatures(p);

            // and a path to go
            var path = Ellipse(8f, 9f, 41f, 63f).Minus(Ellipse(13f, 14f, 36f, 58f));
            p.Blob(path, 0x7EC4A0FF, 0x54385CFF);
            // Two speckle patterns inside the ring, clear of its outline. The second is painted
            // later, so it wins on pixels that match both.
            p.Fill(path.Minus(path.Edge()).And(Where((x, y) => (x * 3 + y * 2) % 7 == 0)), 0xB4E6C8FF);
            p.Fill(path.Minus(path.Edge()).And(Where((x, y) => (x * 5 + y * 3) % 11 == 0)), 0x58A480FF);

            // flowers along the sides
            foreach (var (fx, fy) in new[] { (9, 25), (39, 27), (10, 46), (38, 44), (17, 59), (31, 58) })
                p.Stamp(Sprites.Flower, fx - 1, fy - 1, c => c == 'y' ? 0xF6C86EFF : 0xF496BAFF);
            // ends of the path
            foreach (var q in new[] { 8, 61 })
            {
                p.Blob(Poly((24.5f, q + 1.5f), (19f, (float)(q - 1)), (19f, (float)(q + 4))).Or(Poly((24.5f, q + 1.5f), (30f, (float)(q - 1)), (30f, (float)(q + 4)))), 0xF496BAFF, 0x54385CFF);
                p.Blob(Circle(24.5f, q + 1.5f, 1.6f), 0xD66E9CFF, 0x54385CFF);
            }

            // a kitty cat with a paw out
            const uint cr = 0xFFFFFFFF;
            p.Blob(Line(3.4f, (23.5f, 43f), (23.5f, 54f)), cr, 0x54385CFF);
            p.Blob(Ellipse(21f, 53f, 25f, 56f), cr, 0x54385CFF);
            p.Blob(Line(3.4f, (27f, 43f), (30f, 48f), (33f, 46f)), cr, 0x54385CFF);
            var body = Ellipse(20f, 28f, 30f, 45f);
            p.Blob(body, cr, 0x54385CFF);
            // A diagonal band clipped to the body's interior, so the outline stays.
            p.Fill(body.Minus(body.Edge()).And(Line(3f, (20f, 31f), (30f, 43f))), 0xB098E4FF);
            p.Fill(body.Minus(body.Edge()).And(Ellipse(25f, 36f, 31f, 45f)), 0xFFC8A7FF);
            p.Blob(Line(3f, (21f, 33f), (17.5f, 30.5f)), cr, 0x54385CFF);
            p.Blob(Ellipse(14f, 27f, 18f, 31f), cr, 0x54385CFF);
            p.Blob(Line(3f, (29f, 36f), (32.5f, 38.5f)), cr, 0x54385CFF);
            p.Blob(Ellipse(31f, 37f, 35f, 41f), cr, 0x54385CFF);

            // its head
            var head = Ellipse(19f, 18f, 31f, 29f);
            // Ears get their own colour; the two patches below are clipped to head.Erode().
            CatHead(p, 19, 18, 31, 29, cr, Eyes.Happy, ears: 0xFFC8A7FF);
            p.Fill(Ellipse(18f, 17f, 23f, 21f).And(head.Erode()), 0xFFC8A7FF);
            p.Fill(Ellipse(27f, 17f, 32f, 21f).And(head.Erode()), 0x8C6896FF);
            p.Blob(Line(2f, (16f, 28f), (16f, 23f)).Or(Line(2f, (33f, 40f), (34f, 47f))), 0xF0A078FF, 0x54385CFF);
            p.Stamp(Sprites.Heart5, L, 19, 0xF496BAFF);
            // The heart sprite rendered separately, passed through Turned(), and pasted at
            // (32,47).
            p.Paste(CardFaces.Sprite(Sprites.Heart5, c => 0xF496BAFF).Turned(), 32, 47);
            return p;
        }

        private static Picture Magician()
        {
            var p = new Picture(W, H);
            p.Fill(0xFFF8D6FF);
            // Atan2 plus π lies in 0..2π. Dividing by π/9 splits the circle around (25,22) into 18
            // wedges, and even-numbered wedges are filled, giving 9 rays. For example, at (25,12),
            // atan2(−10,0) = −π/2, which becomes π/2 and then 4.5, floor 4, even, so it is filled.
            // At (25,32) the value is 13.5, floor 13, so it is not filled.
            p.Fill(Where((x, y) => ((int)Math.Floor((Math.Atan2(y - 22.0, x - 25.0) + Math.PI) / (Math.PI / 9)) % 2) == 0), 0xFFE8A0FF);

            Sparkles(p, 0xFFFFFFFF, (2, 13), (41, 13), (45, 30), (3, 37));

            p.Stamp(Sprites.Infinity, 21, 3, 0x846EC4FF);

            var robe = Ellipse(14f, 27f, 36f, 60f);
            p.Blob(robe, 0xF496BAFF, 0x54385CFF);
            var under = robe.Minus(robe.Edge());
            // Only rows past 50 of the robe's interior, chosen by Rows.
            p.Fill(under.Rows(r => r > 50), 0xD66E9CFF);
            p.Fill(under.And(Poly((22f, 28f), (28f, 28f), (31f, 60f), (19f, 60f))), 0xFFFFFFFF);
            // Two thin lines clipped to the robe.
            p.Fill(Line(1f, (22f, 29f), (19.5f, 47f)).Or(Line(1f, (28f, 29f), (30.5f, 47f))).And(robe), 0x54385CFF);
            p.Blob(Ellipse(23.5f, 30f, 26.5f, 33f), 0xF6C86EFF, 0x54385CFF);

            // Drawn after the robe so the head overlaps its top.
            CatHead(p, 16, 15, 34, 30, 0xF0E8FFFF, Eyes.Open);

            p.Blob(Line(2.2f, (10.5f, 8f), (10.5f, 30f)), 0xFFFFFFFF, 0x54385CFF);
            p.Stamp(Sprites.Star9, 6, 1, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF), ('w', 0xFFFFFFFF)));
            p.Blob(Line(4.5f, (17f, 36f), (11f, 30f), (10.5f, 27f)), 0xF496BAFF, 0x54385CFF);
            p.Blob(Ellipse(8f, 22f, 13f, 27f), 0xF0E8FFFF, 0x54385CFF);
            p.Dots(0xD6C4F7FF, (9, 25), (11, 25));

            p.Blob(Line(4.5f, (33f, 36f), (37.5f, 43f)), 0xF496BAFF, 0x54385CFF);
            p.Blob(Ellipse(35f, 42f, 40f, 47f), 0xF0E8FFFF, 0x54385CFF);
            p.Dots(0xD6C4F7FF, (36, 45), (38, 45));

            // the table
            p.Blob(Rect(3, 53, 46, 63), 0xFFC8A7FF, 0x54385CFF);
            p.Fill(Rect(4, 59, 45, 62), 0xF0A078FF);
            p.Blob(Rect(1, 47, 48, 53), 0xFFE2CEFF, 0x54385CFF);
            // A ring made of one circle minus a smaller one with the same centre.
            p.Blob(Circle(11.5f, 46, 2.3f).Minus(Circle(11.5f, 46, 0.8f)), 0xBADCFAFF, 0x54385CFF);
            // Only the part of the ellipse at y >= 43.
            p.Blob(Ellipse(3f, 37f, 11f, 49f).And(Where((_, y) => y >= 43)), 0xBADCFAFF, 0x54385CFF);
            p.Blob(Ellipse(3f, 42f, 11f, 45f), 0xFFC8A7FF, 0x54385CFF);
            p.Dots(0xF496BAFF, (6, 47), (8, 47), (7, 48));

            // things on the table
            p.Blob(Ellipse(1f, 49f, 13f, 51f), 0x8CB8E8FF, 0x54385CFF);
            p.Blob(Line(2f, (14f, 52f), (21f, 48.5f)), 0xF0A078FF, 0x54385CFF);
            p.Stamp(Sprites.Heart7, 18, 43, Sprites.Two(0xF496BAFF, 0x54385CFF));
            p.Blob(Line(2.2f, (28f, 51f), (37f, 51f)), 0xFFFFFFFF, 0x54385CFF);
            p.Blob(Rect(26, 49, 27, 53), 0xB098E4FF, 0x54385CFF);
            p.Blob(Rect(23, W, 25, 52), 0xF0A078FF, 0x54385CFF);

            p.Blob(Circle(43.5f, 47.5f, 3.6f), 0xFFE8A0FF, 0x54385CFF);
            p.Stamp(Sprites.Spark3, 42, 46, 0xF6C86EFF);

            // the ground
            var ground = Where((_, y) => y >= 68);
            // The ground is a flat area from row 68 joined with eight overlapping circles, which
            // makes a bumpy top. Edge(true) then rims it.
            foreach (var (x, y) in new[] { (2f, 67f), (9f, 65f), (16f, 67f), (23f, 65f), (30f, 67f), (37f, 65f), (44f, 67f), (50f, 65f) })
                ground = ground.Or(Circle(x, y, 4.2f));
            p.Fill(ground, 0xB4E6C8FF);
            p.Fill(ground.Edge(true), 0x7EC4A0FF);

            // the flowers
            Roses(p, (3, 66), (17, 66), (31, 66), (44, 67));
            Lilies(p, (9, 64), (M, 64), (37, 64), (48, 65));
            // These circles are centred above row 0, so only their lower parts land in the
            // picture.
            var back = Circle(49f, -1f, 7f).Or(Circle(42f, -2f, 5f));
            p.Fill(back, 0xB4E6C8FF);
            p.Fill(back.Edge(true), 0x7EC4A0FF);
            Roses(p, (45, 1), (40, 0));
            Roses(p, (47, 4));
            return p;
        }

        private static void Roses(Picture p, params (int x, int y)[] at)
        {
            // 'y' pixels get the darker colour and every other character the lighter one.
            foreach (var (x, y) in at) p.Stamp(Sprites.Flower, x, y, c => c == 'y' ? 0xD66E9CFF : 0xF496BAFF);
        }

        private static void Lilies(Picture p, params (int x, int y)[] at)
        {
            // Same sprite as Roses, with different colours for 'y' and for the rest.
            foreach (var (x, y) in at) p.Stamp(Sprites.Flower, x, y, c => c == 'y' ? 0xF6C86EFF : 0xFFFFFFFF);
        }

        // One flat kitty head, looking at the camera. Returns the middle of its eye line
        // so we can put something there.
        private static (int x, int y) CatHead(Picture p, int left, int top, int right, int bottom, uint fur, Eyes eyes, uint iris = 0xFFE8A0FF, uint ears = 0u, uint muzzle = 0u)
        {
            // Integer division, so an odd left + right rounds down. Worked example with
            // (19,18,31,29): cx = 25, wide = 12, tall = 11.
            var cx = (left + right) / 2;
            var wide = right - left;
            var tall = bottom - top;

            // the ears, each with a pink one inside
            foreach (var side in new[] { -1, 1 })
            {
                // For that example the tips are at x = 18.5 and 31.5, the inner points at 20 and
                // 30 (reaching up to top − 5.5), and the bases at 25 ± 0.96. The ears are painted
                // before the head, so the head covers their bases.
                float tipX = cx + side * (wide / 2f + 0.5f);
                float inX = cx + side * (wide / 2f - 1f);
                float outX = cx + side * (wide * 0.08f);
                // An ears value of 0 means use the fur colour.
                p.Blob(Poly((tipX, top + tall * 0.4f), (inX, top - 5.5f), (outX, top + 1)), ears != 0 ? ears : fur, 0x54385CFF);
                p.Fill(Poly((tipX - side * 1.5f, top + 3), (inX - side * 0.3f, top - 3), (outX + side * 2.2f, top + 2)), 0xFFC4DAFF);
            }

            var head = Ellipse(left, top, right, bottom);
            p.Blob(head, fur, 0x54385CFF);

            // For the example, faceY = 18 + round(5.28) = 23, eyeX = round(2.4) = 2, left0 = 22
            // and right0 = 27.
            var faceY = top + (int)Math.Round(tall * 0.48f); // about where the line of the eyes is
            var eyeX = (int)Math.Round(wide * 0.2f);              // half the gap between them
            var left0 = cx - eyeX - 1;
            var right0 = cx + eyeX;

            // A muzzle of 0 skips the patch. Otherwise it is clipped to the head's interior so the
            // outline stays.
            if (muzzle != 0)
                p.Fill(head.Minus(head.Edge()).And(Ellipse(cx - 3, faceY + 1, cx + 3, bottom + 1)), muzzle);

            // There is no default case, so an Eyes value without a case draws no eyes, though the
            // nose, mouth and cheeks below are still drawn.
            switch (eyes)
            {
                case Eyes.Iris:
                    foreach (var x in new[] { cx - eyeX - 2, cx + eyeX })
                    {
                        // A 3×3 iris block with two dark pixels down its middle column and a white
                        // top-left pixel.
                        p.Fill(Rect(x, faceY, x + 2, faceY + 2), iris);
                        p.Dots(0x54385CFF, (x + 1, faceY + 1), (x + 1, faceY + 2));
                        p[x, faceY] = 0xFFFFFFFF;
                    }
                    break;
                case Eyes.Open:
                    foreach (var x in new[] { left0, right0 })
                    {
                        // A 2×3 dark block with a white top-left pixel.
                        p.Fill(Rect(x, faceY, x + 1, faceY + 2), 0x54385CFF);
                        p[x, faceY] = 0xFFFFFFFF;
                    }
                    break;
                case Eyes.Happy: // ^ ^
                    foreach (var x in new[] { left0 - 1, right0 })
                        p.Dots(0x54385CFF, (x, faceY + 1), (x + 1, faceY), (x + 2, faceY + 1));
                    break;
                case Eyes.Sleepy: // the u eyes
                    foreach (var x in new[] { left0 - 1, right0 })
                        p.Dots(0x54385CFF, (x, faceY + 1), (x + 1, faceY + 2), (x + 2, faceY + 1));
                    break;
                case Eyes.Stern: // straight dashes with the brows going down in
                    foreach (var x in new[] { left0, right0 })
                        p.Fill(Rect(x, faceY + 1, x + 1, faceY + 2), 0x54385CFF);
                    // The brows slope from their outer ends, one row above, in toward the dashes.
                    p.Dots(0x54385CFF, (left0 - 1, faceY - 1), (left0, faceY), (left0 + 1, faceY), (right0, faceY), (right0 + 1, faceY), (right0 + 2, faceY - 1));
                    break;
            }

            // a small nose and a smile
            var my = faceY + 3;
            // The nose sits three rows below the eye line. The two dark mouth pixels go one row
            // lower on either side, and the cheek dots go outside the eyes.
            p[cx, my] = 0xD66E9CFF;
            p.Dots(0x54385CFF, (cx - 1, my + 1), (cx + 1, my + 1));
            p.Dots(0xFFC4DAFF, (left0 - 3, my), (left0 - 2, my), (right0 + 3, my), (right0 + 4, my));
            // Returns (25,23) for the example, the point callers use to attach things to the face.
            return (cx, faceY);
        }
    }
}
