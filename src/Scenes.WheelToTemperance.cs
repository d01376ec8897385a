/*
 * Builds the pictures for several cards, each on a fresh W by H picture. Each picture is painted
 * back to front: a gradient background first, then shapes made by joining, intersecting and
 * subtracting masks, which are filled, outlined or stamped with small sprites, so a later call
 * covers an earlier one wherever they overlap. CatHead returns a tuple whose first item is used as
 * an x position, which places a crown, a brow dot or face dots over the head it drew. Pony and the
 * hanging figure are drawn on separate pictures and pasted at 0,0, and the hanging figure is
 * turned before it is pasted.
 */
using System;

namespace KittyTarot
{
    // Card pictures, each drawn on a W by H grid.

    internal static partial class Scenes
    {
        // The wheel of fortune, with a cat on top and the four creatures in the corners.
        private static Picture Wheel()
        {
            Picture p = new Picture(W, H);
            // The last two stops share one colour, so the blend happens only over the first 0.22
            // of the range and the rest stays flat.
            p.Gradient(
                (0f, 0xbadcfaffu),
                (0.22f, 0xe2f1ffffu),
                (1f, 0xe2f1ffffu));

            Sparkles(p, 0xffffffffu,
                (16, 2), (31, 1), (1, 24), (45, 22), (14, 63), (34, 63));

            // The snake going down on the left, head at the bottom.
            p.Blob(
                Line(3f, (12f, 27f), (6f, 30f), (4f, 36f), (7f, 42f), (3f, 47f), (5f, 51f))
                    .Or(Circle(5f, 53.5f, 2.6f)),
                0xb4e6c8ffu, 0x54385cffu, true);
            // The head circle spans roughly x 2.4 to 7.6 and y 50.9 to 56.1, so the eye dots on
            // row 53 fall inside it and the row 57 pair sits just below it.
            p.Dots(0x54385cffu, (4, 53), (7, 53));
            p.Dots(0xf496baffu, (5, 57), (6, 57));

            // The wheel, with a hub and eight spokes.
            p.Blob(Circle(24.5f, 41.5f, 17.5f), 0xffe8a0ffu, 0x54385cffu, false);
            // The hub circle is kept as a mask because every spoke in the loop is clipped to its
            // inside, less its outline.
            Mask seal = Circle(24.5f, 41.5f, 7.6f);
            p.Blob(seal, 0xffc4daffu, 0x54385cffu, true);
            for (int i = 0; i < 8; i++)
            {
                // Angles step by a quarter of pi, so there are eight spokes 45 degrees apart; i =
                // 2 gives dx = 0 and dy = 1, a spoke from the centre down to (24.5, 48.5), whose
                // length of 7 stays under the 7.6 radius.
                double a = i * Math.PI / 4;
                float dx = (float)Math.Cos(a), dy = (float)Math.Sin(a);
                p.Fill(Line(1f, (24.5f, 41.5f), (24.5f + dx * 7f, 41.5f + dy * 7f))
                           .And(seal.Minus(seal.Edge(false))), 0xf496baffu);
            }
            // The small centre circle goes on after the spokes so it covers the point where they
            // all meet.
            p.Blob(Circle(24.5f, 41.5f, 2.4f), 0xf6c86effu, 0x54385cffu, true);

            // T, A, R, O around the rim, clockwise from the top.
            TarotFont.Draw(p, "T", 22, 26, 0x54385cffu);
            // The letters sit on the rim around the centre (24.5, 41.5): the rim starts at 41.5 −
            // 17.5 = 24 at the top, where T is placed at row 26.
            TarotFont.Draw(p, "A", 35, 38, 0x54385cffu);
            TarotFont.Draw(p, "R", 22, 51, 0x54385cffu);
            TarotFont.Draw(p, "O", 10, 38, 0x54385cffu);

            // Hearts between the letters.
            Hearts(p, 0xf496baffu, (14, 31), (31, 31), (14, 49), (31, 49));

            // The sword and its crossguard.
            p.Blob(Line(2f, (35f, 7f), (35f, 20f)), 0xffffffffu, 0x54385cffu, true);
            // The guard spans x 32 to 38 on rows 17 and 18, across the blade near its lower end at
            // row 20.
            p.Blob(Rect(32, 17, 38, 18), 0xf6c86effu, 0x54385cffu, true);

            // A cat sitting on top of the wheel.
            p.Blob(Ellipse(17f, 13f, 31f, 23f), 0xbadcfaffu, 0x54385cffu, true);
            // The head box (rows 5 to 15) overlaps the top of the body ellipse (rows 13 to 23),
            // and drawing it second puts the head in front.
            CatHead(p, 18, 5, 30, 15, 0xbadcfaffu, Eyes.Open,
                    0xffe8a0ffu, 0, 0);
            p.Blob(Ellipse(31f, 17f, 35f, 21f), 0xbadcfaffu, 0x54385cffu, true);

            // A head and two paws climbing up the right side.
            p.Blob(Ellipse(41f, 46f, 49f, 54f), 0xffc8a6ffu, 0x54385cffu, true);
            p.Blob(Ellipse(39f, 46f, 42f, 52f), 0xf0a078ffu, 0x54385cffu, true);
            p.Blob(Ellipse(48f, 46f, 51f, 52f), 0xf0a078ffu, 0x54385cffu, true);
            // The two eye dots at x 43 and 47 are symmetric about x 45, the centre of the head
            // ellipse, which also holds the third dot.
            p.Dots(0x54385cffu, (43, 49), (47, 49), (45, 51));
            p.Dots(0xf496baffu, (45, 53));
            p.Blob(Ellipse(34f, 52f, 38f, 56f), 0xffc8a6ffu, 0x54385cffu, true);
            p.Blob(Ellipse(42f, 54f, 46f, 58f), 0xffc8a6ffu, 0x54385cffu, true);

            // The corner creatures come last, so they lie over the sky and the wheel.
            FourCreatures(p);
            return p;
        }

        // The four creatures in the corners, each on its own cloud.
        private static void FourCreatures(Picture p)
        {
            // A cat, with a halo.
            Cloud(p, 0xffffffffu, 0xd6c4f7ffu, (2f, 12f, 3.0f), (7f, 11f, 3.5f), (11f, 13f, 2.5f));
            // Key pairs each letter of the sprite with a colour, so each corner sprite gets its
            // colours here.
            p.Stamp(Sprites.TinyCat, 1, 3, Key(
                ('k', 0x54385cffu), ('e', 0xffc4daffu), ('w', 0xffffffffu),
                ('b', 0xffc4daffu), ('n', 0xd66e9cffu)));
            // Taking a one-row inner ellipse out of the outer one leaves a thin ring for the halo
            // above the cat.
            p.Fill(Ellipse(1f, 0f, 9f, 2f).Minus(Ellipse(3f, 1f, 7f, 1f)), 0xffe8a0ffu);

            // A bird.
            Cloud(p, 0xffffffffu, 0xd6c4f7ffu, (39f, 12f, 2.5f), (43f, 11f, 3.5f), (48f, 12f, 3.0f));
            p.Stamp(Sprites.TinyBird, 39, 3, Key(
                ('k', 0x54385cffu), ('b', 0xbadcfaffu), ('B', 0x8cb8e8ffu), ('y', 0xf6c86effu)));

            // A calf.
            Cloud(p, 0xffffffffu, 0xd6c4f7ffu, (2f, 71f, 3.5f), (7f, 70f, 4f), (12f, 72f, 3));
            p.Stamp(Sprites.TinyCalf, 1, 62, Key(
                ('k', 0x54385cffu), ('y', 0xffe8a0ffu), ('w', 0xffffffffu), ('p', 0xffc4daffu)));

            // A lion.
            Cloud(p, 0xffffffffu, 0xd6c4f7ffu, (38f, 72f, 3f), (43f, 70f, 4f), (48f, 71f, 3.5f));
            p.Stamp(Sprites.TinyLion, 38, 60, Key(
                ('k', 0x54385cffu), ('o', 0xffc8a6ffu), ('y', 0xffe8a0ffu), ('n', 0xd66e9cffu)));
        }

        /// <summary>
        /// The judge card: a striped curtain, a bar and two pillars, a floor, the robed figure,
        /// then the sword on the left and the scales on the right.
        /// </summary>
        private static Picture Justice()
        {
            Picture p = new Picture(W, H);

            p.Gradient((0f, 0xffe8a0ffu), (0.15f, 0xfff8d6ffu), (1f, 0xfff8d6ffu));

            // A striped curtain behind her.
            Mask glass = Rect(8, 9, 41, H);
            p.Fill(glass, 0xb098e4ffu);
            // With x % 6, every sixth column gets the dark stripe (13, 19, ...) and, two columns
            // on, the light one (9, 15, ...), with the base colour in between.
            p.Fill(glass.And(Where((x, y) => x % 6 == 1)), 0x846ec4ffu);
            p.Fill(glass.And(Where((x, y) => x % 6 == 3)), 0xd6c4f7ffu);

            // A bar across the top, then two pillars.
            p.Blob(Rect(6, 7, 43, 9), 0xf6c86effu, 0x54385cffu, true);
            Pillar(p, 0, 0xf0e8ffffu, 0xd6c4f7ffu, 0, "");
            Pillar(p, 41, 0xf0e8ffffu, 0xd6c4f7ffu, 0, "");

            // The floor.
            p.Blob(Rect(-1, 63, W, 73), 0xd6c4f7ffu, 0x54385cffu, false);
            p.Fill(Rect(0, 64, 49, 64), 0xf0e8ffffu);

            // The dress, belled, darker at the top.
            Mask skirt = Ellipse(12, 31, 38, 47)
                         .Or(Poly((13, 39), (37, 39), (40, 67), (10, 67)));
            p.Blob(skirt, 0xd66e9cffu, 0x54385cffu, true);
            // The bodice is the inside of the skirt, kept within a slightly wider ellipse and cut
            // off at row 40; the next fill darkens only that last row as a seam.
            Mask top = skirt.Minus(skirt.Edge(false))
                            .And(Ellipse(10, 29, 40, 45))
                            .And(Where((x, y) => y <= 40));
            p.Fill(top, 0x7ec4a0ffu);
            p.Fill(top.And(Where((x, y) => y == 40)), 0x58a480ffu);

            // A white collar and a line down her front.
            p.Blob(Poly((21, 33), (29, 33), (25, 42)), 0xffffffffu, 0x54385cffu, true);
            // The line starts at row 44, below the collar (33 to 42) and the clasp (40 to 43).
            p.Fill(Line(1f, (25f, 44f), (25f, 66f)), 0xf496baffu);

            // A band along the hem.
            p.Fill(skirt.Minus(skirt.Edge(false)).And(Where((x, y) => y >= 64 && y <= 65)), 0xf6c86effu);

            // A clasp at the waist, then her head and her crown.
            p.Blob(Rect(23, 40, 27, 43), 0xffe8a0ffu, 0x54385cffu, true);
            // The crown's left edge is placed 5 columns left of the x that CatHead returns.
            int headX = CatHead(p, 17, 20, 33, 34, 0x8c6896ffu, Eyes.Iris,
                            0xffe8a0ffu, 0, 0xffffffffu).Item1;
            p.Stamp(Sprites.Crown, headX - 5, 14, Key(
                ('k', 0x54385cffu), ('y', 0xffe8a0ffu), ('Y', 0xf6c86effu),
                ('r', 0xf496baffu), ('b', 0xbadcfaffu)));

            // The sword held up on the left, the scales on the right.
            p.Blob(Line(2f, (8f, 6f), (8f, 32f)), 0xffffffffu, 0x54385cffu, true);
            p.Blob(Line(2f, (5.0f, 32f), (11, 32)), 0xf6c86effu, 0x54385cffu, true);
            p.Blob(Line(4.5f, (15f, 43f), (9.5f, 37f)), 0xd66e9cffu, 0x54385cffu, true);
            p.Blob(Ellipse(6, 33, 11, 38), 0xffffffffu, 0x54385cffu, true);
            p.Blob(Line(1.8f, (40f, 27f), (40f, 47f)).Or(Line(1.8f, (34f, 30f), (46, 30f))),
                   0xf6c86effu, 0x54385cffu, true);
            p.Blob(Circle(40f, 26f, 1.6f), 0xffe8a0ffu, 0x54385cffu, true);
            // Each pan hangs from one end of the crossbar at x 34 or 46: two strings spread 2.5
            // each way down to row 37, a heart sits between them, and only rows 37 to 40 of the
            // ellipse are kept as the bowl. For sx = 34 the strings end at 31.5 and 36.5, and the
            // bowl spans x 30 to 38.
            foreach (int sx in new[] { 34, 46 })
            {
                p.Fill(Line(1f, (sx, 31f), (sx - 2.5f, 37f))
                        .Or(Line(1f, (sx, 31f), (sx + 2.5f, 37f))), 0x8c6896ffu);
                p.Stamp(Sprites.Heart5, sx - 2, 33, 0xf496baffu);
                p.Blob(Ellipse(sx - 4, 36, sx + 4, 40).And(Where((px, py) => py >= 37)),
                       0xffe8a0ffu, 0x54385cffu, true);
            }
            p.Blob(Line(4.5f, (34f, 48f), (38f, 47f)), 0xd66e9cffu, 0x54385cffu, true);
            // The paw ellipse (rows 44 to 49) covers the lower end of the scale's upright, which
            // stops at row 47.
            p.Blob(Ellipse(37f, 44f, 42f, 49f), 0xffffffffu, 0x54385cffu, true);
            return p;
        }

        private static Picture HangedMan()
        {
            Picture p = new Picture(W, H);

            // Sky, and the ground at the bottom.
            p.Gradient((0f, 0xf0e8ffffu), (0.5f, 0xe2f1ffffu), (1f, 0xe2f1ffffu));
            Sparkles(p, 0xffffffffu, (11, 14), (37, 17), (5, 40), (42, 44), (13, 58));
            p.Fill(Where((x, y) => y >= 66), 0xb4e6c8ffu);
            // The first row of the ground gets a darker colour as its edge.
            p.Run(0, 66, W, 0x7ec4a0ffu);
            GroundBits(p, new[] { (4, 68), (40, 69) }, new[] { (10, 68), (30, 69), (45, 67) });

            // Two posts and a beam, with leaves along the wood.
            p.Blob(Rect(3, 5, 6, 67).Or(Rect(43, 5, 46, 67)).Or(Rect(3, 5, 46, 8)),
                   0xf0a078ffu, 0x54385cffu, true);
            // A one-row highlight along row 6, inside the top bar of the frame.
            p.Fill(Rect(4, 6, 45, 6), 0xffc8a6ffu);
            foreach (var (dx, dy) in new[] { (8, 2), (16, 2), (31, 2), (40, 2),
                                             (0, 20), (46, 27), (0, 43), (46, 50),
                                             (0, 58), (46, 12) })
            {
                // Each leaf is a 4 by 3 ellipse with a light pixel on its top row and a dark one
                // at its lower right; leaves at x 0 and 46 hang over the outer sides of the posts
                // (x 3 to 6 and 43 to 46).
                p.Fill(Ellipse(dx, dy, dx + 3, dy + 2), 0x7ec4a0ffu);
                p[dx + 1, dy] = 0xb4e6c8ffu;
                p[dx + 2, dy + 2] = 0x58a480ffu;
            }

            // A checkered halo with a rim.
            p.Fill(Circle(24.5f, 49f, 12.5f).And(Where((x, y) => (x + y) % 2 == 0)),
                   0xfff8d6ffu);
            p.Fill(Circle(24.5f, 49f, 12.5f).Minus(Circle(24.5f, 49f, 11.3f)), 0xffe8a0ffu);

            // The hanging cat, drawn on its own picture and then turned.
            Picture hang = new Picture(W, H);
            uint fur = 0xffe2ceffu;
            hang.Blob(Line(2.6f, (33f, 46f), (37f, 41f), (37f, 35f)),
                      fur, 0x54385cffu, true);                              // tail
            hang.Blob(Line(4f, (28f, 48f), (32f, 55f), (26f, 58f)),   // one leg
                      fur, 0x54385cffu, true);
            hang.Blob(Line(4f, (22.5f, 48f), (22.5f, 63f)),           // other
                      fur, 0x54385cffu, true);
            hang.Blob(Ellipse(20, 61, 25, 66), fur, 0x54385cffu, true);      // foot
            hang.Blob(Ellipse(16, 27, 33, 51), fur, 0x54385cffu, true);      // body
            hang.Fill(Ellipse(20, 33, 29, 49), 0xfff9f2ffu);
            // The two-pixel stripes at x 17–18 and 31–32 sit just inside the body's sides, which
            // span x 16 to 33.
            foreach (int row in new[] { 30, 34, 38 })                 // side stripes
            {
                hang.Run(17, row, 2, 0xffc8a6ffu);
                hang.Run(31, row, 2, 0xffc8a6ffu);
            }
            hang.Blob(Line(4f, (18f, 33f), (14f, 25f)), fur, 0x54385cffu, true);        // arms
            hang.Blob(Line(4f, (31f, 33f), (35f, 25f)), fur, 0x54385cffu, true);
            hang.Blob(Ellipse(11, 21, 16, 26), fur, 0x54385cffu, true);      // paws
            hang.Blob(Ellipse(33, 21, 38, 26), fur, 0x54385cffu, true);
            hang.Blob(Rect(18, 29, 31, 32), 0xbadcfaffu, 0x54385cffu, true); // scarf
            hang.Blob(Rect(27, 31, 30, 37), 0xbadcfaffu, 0x54385cffu, true); // its end
            // The head goes after the scarf so it covers the scarf's top edge; its returned x
            // centres the three dots below, two on row 17 and one between them on row 18.
            int hx = CatHead(hang, 16, 16, 32, 30, fur, Eyes.Happy,
                             0xffe8a0ffu, 0, 0).Item1;
            hang.Dots(0xffc8a6ffu, (hx - 1, 17), (hx + 1, 17), (hx, 18));
            p.Paste(hang.Turned(), 0, 0);
            return p;
        }

        private static Picture Death()
        {
            Picture p = new Picture(W, H);

            // Evening sky.
            p.Gradient((0f, 0xb098e4ffu), (0.35f, 0xffc4daffu), (0.62f, 0xffe2ceffu), (1f, 0xffe2ceffu));
            Sparkles(p, 0xffffffffu, (27, 3), (43, 9), (21, 13));

            // The sun sets.
            Sun(p, 44.5f, 52f, 5.5f);

            // Two towers in the distance.
            foreach (int wx in new[] { 37, 47 })
            {
                // Each tower is a 4-wide rectangle from row 43 to row 56 with a triangle roof; for
                // wx = 37 the peak is at (38.5, 38).
                p.Blob(Rect(wx, 43, wx + 3, 56).Or(
                       Poly((wx - 0.5f, 43.5f), (wx + 1.5f, 38f), (wx + 3.5f, 43.5f))),
                       0xb098e4ffu, 0x54385cffu, true);
            }

            // The ground.
            p.Fill(Where((x, y) => y >= 55), 0x7ec4a0ffu);
            p.Run(0, 55, W, 0x58a480ffu);

            // Flowers in the grass.
            foreach (var (fx, fy) in new[] { (3, 62), (40, 60), (45, 67), (21, 67), (33, 64) })
            {
                // The letter y becomes gold, and any other letter the stamp passes in becomes
                // white.
                p.Stamp(Sprites.Flower, fx, fy, ch => ch == 'y' ? 0xf6c86effu : 0xffffffffu);
            }

            // The pole and its banner with the rose.
            p.Blob(Line(2f, (12f, 2f), (12f, 40f)), 0xf0a078ffu, 0x54385cffu, true);
            // The fifth point at (2, 10) lies inside the left side, which runs at x −1, so the
            // banner gets a notch cut into its left end.
            Mask heart = Poly((-1, 3), (11, 3), (11, 17), (-1, 17), (2, 10));
            p.Blob(heart, 0x8c6896ffu, 0x54385cffu, true);
            p.Stamp(Sprites.Rose, 3, 7, Key(('k', 0x54385cffu), ('w', 0xffffffffu), ('y', 0xf6c86effu)));

            // The pony.
            p.Paste(Pony(0xffc4daffu), 0, 0);

            // The saddle cloth.
            Mask chair = Rect(13, 36, 27, 44);
            p.Blob(chair, 0x8c6896ffu, 0x54385cffu, true);
            // On the cloth's inside, only row 43 at even x is filled, which gives a row of white
            // dots.
            p.Fill(chair.Minus(chair.Edge(false)).And(Where((x, y) => y == 43 && x % 2 == 0)), 0xffffffffu);

            // And the rider in a dark hood.
            p.Blob(Ellipse(14, 26, 26, 41), 0x8c6896ffu, 0x54385cffu, true);
            foreach (int stripe in new[] { 31, 34, 37 })
            {
                p.Run(18, stripe, 5, 0xffffffffu);
            }
            p.Blob(Ellipse(13, 14, 27, 31), 0x8c6896ffu, 0x54385cffu, true);
            // The face box sits inside the hood ellipse (x 13 to 27, rows 14 to 31), which is
            // drawn just before it.
            CatHead(p, 15, 18, 25, 27, 0xffffffffu, Eyes.Open, 0xffe8a0ffu, 0x8c6896ffu, 0);
            p.Blob(Ellipse(10, 31, 14, 35), 0xffffffffu, 0x54385cffu, true);
            p.Blob(Ellipse(22, 37, 26, 41), 0xffffffffu, 0x54385cffu, true);
            return p;
        }

        // A white pony whose mane and tail take the given colour.
        private static Picture Pony(uint mane)
        {
            Picture p = new Picture(W, H);
            uint hide = 0xffffffffu;

            // Tail first, standing behind.
            p.Blob(Line(3.6f, (7, 40), (2.5f, 46), (2.5f, 54)), mane, 0x54385cffu, true);
            // Legs.
            foreach (int lx in new[] { 8, 14, 23, 29 })
            {
                // Each leg is 4 wide from row 47 to row 61, and the two middle columns of rows 59
                // and 60 get a lighter band.
                p.Blob(Rect(lx, 47, lx + 3, 61), hide, 0x54385cffu, true);
                p.Fill(Rect(lx + 1, 59, lx + 2, 60), 0xd6c4f7ffu);
            }
            // Body, head and neck.
            p.Blob(Ellipse(5, 35, 34, 52), hide, 0x54385cffu, true);
            p.Blob(
                Poly((26, 45), (29, 30), (37, 28), (36, 46))
                .Or(Ellipse(29, 21, 41, 33)).Or(Ellipse(36, 25, 45, 35)),
                hide, 0x54385cffu, true);
            p.Blob(Poly((31.5f, 25f), (32.5f, 17f), (35.5f, 23f)), hide, 0x54385cffu, true);
            // Mane on top.
            Mask m = Circle(31, 22, 2.4f).Or(Circle(29.5f, 26, 2.4f))
                         .Or(Circle(28.5f, 30, 2.4f)).Or(Circle(27.5f, 34, 2.4f))
                         .Or(Circle(27, 38, 2.2f));
            p.Blob(m, mane, 0x54385cffu, true);
            // An eye with a glint, a nostril and the mouth.
            p.Fill(Rect(38, 27, 39, 28), 0x54385cffu);
            // The top-left pixel of the 2 by 2 eye is turned white for the glint.
            p[38, 27] = 0xffffffffu;
            p.Dots(0x54385cffu, (43, 30));
            p.Dots(0xffc4daffu, (40, 31), (41, 31));
            return p;
        }

        private static Picture Temperance()
        {
            Picture p = new Picture(W, H);

            // Mountains, with the sun coming up between them.
            p.Gradient((0f, 0xe2f1ffffu), (0.55f, 0xfff8d6ffu), (1f, 0xfff8d6ffu));
            Mask high = Poly((26, 58), (35, 46), (40, 50), (46, 44), (53, 50), (53, 58));
            p.Fill(high, 0xd6c4f7ffu);
            p.Fill(high.Edge(true), 0xb098e4ffu);
            // The sun circle spans rows about 44.8 to 51.2; subtracting the mountains and keeping
            // rows up to 49 leaves only the part above the dip at (40, 50).
            p.Fill(Circle(40.5f, 48f, 3.2f).Minus(high).And(Where((x, y) => y <= 49)), 0xffe8a0ffu);

            // The ground, the path to the mountains, and the pool.
            p.Fill(Where((x, y) => y >= 56), 0xb4e6c8ffu);
            p.Run(0, 56, W, 0x7ec4a0ffu);
            // The path widens from x 40–42 at row 50 to x 33–46 at row 72, and is kept only from
            // row 56 down, so it begins at the ground line.
            p.Fill(Poly((40, 50), (42, 50), (46, 72), (33, 72)).And(Where((x, y) => y >= 56)), 0xfff8d6ffu);
            // The ellipse starts at x −12, so only its right part falls on the picture.
            Mask near = Ellipse(-12, 58, 27, 82);
            p.Fill(near, 0xbadcfaffu);
            p.Fill(near.Edge(true), 0x8cb8e8ffu);
            p.Run(3, 66, 5, 0x8cb8e8ffu);
            p.Run(10, 69, 6, 0x8cb8e8ffu);

            // Wings.
            Mask half = Poly(
                (22, 30), (16, 18), (8, 10), (3, 12), (4, 18), (2, 24),
                (6, 30), (5, 36), (10, 39), (16, 38), (21, 36));
            // The second wing comes from mirroring the same outline, and the union is outlined as
            // one shape.
            Mask wing = half.Or(Mirror(half));
            p.Blob(wing, 0xffc4daffu, 0x54385cffu, true);
            // Feather strokes, trimmed to the wing so nothing pokes out.
            foreach (var s in new (float, float, float, float)[]
                     { (20, 28, 8, 15), (20, 31, 6, 26), (20, 34, 9, 36) })
            {
                Mask stroke = Line(1f, (s.Item1, s.Item2), (s.Item3, s.Item4));
                // Each stroke is mirrored as well, so both wings get the same three strokes.
                p.Fill(stroke.Or(Mirror(stroke)).And(wing.Minus(wing.Edge(false))), 0xf496baffu);
            }

            // The robe, shaded on the right, with the square on her chest.
            Mask dress = Ellipse(15, 26, 35, 40).Or(Poly((16, 33), (34, 33), (37, 63), (13, 63)));
            p.Blob(dress, 0xffffffffu, 0x54385cffu, true);
            p.Fill(dress.Minus(dress.Edge(false)).And(Where((x, y) => x >= 31 && y >= 36)), 0xf0e8ffffu);
            p.Blob(Rect(22, 45, 28, 51), 0xffffffffu, 0x54385cffu, true);
            p.Fill(Poly((25, 46), (27.5f, 50.5f), (22.5f, 50.5f)), 0xf6c86effu);
            // The x that CatHead returns places the brow dot on row 16.
            int ex = CatHead(p, 17, 13, 33, 27, 0xf0e8ffffu, Eyes.Sleepy,
                             0xffe8a0ffu, 0, 0).Item1;
            p.Blob(Circle(ex, 16, 1.4f), 0xffe8a0ffu, 0x54385cffu, true); // the dot on her brow

            // Her feet at the water's edge, flowers on the bank, her arms, and the pour.
            p.Blob(Ellipse(16, 61, 21, 65), 0xf0e8ffffu, 0x54385cffu, true);
            p.Blob(Ellipse(28, 61, 33, 65), 0xf0e8ffffu, 0x54385cffu, true);
            // The water line on row 64 runs from x 14 to 22, across the lower edge of the left
            // foot.
            p.Run(14, 64, 9, 0x8cb8e8ffu);
            foreach (var (tx, ty) in new[] { (36, 60), (44, 62), (40, 66), (47, 68) })
            {
                // The stem is filled before the flower is stamped on top; it runs down column tx +
                // 1 from row ty + 3 to ty + 6.
                p.Fill(Rect(tx + 1, ty + 3, tx + 1, ty + 6), 0x58a480ffu);
                p.Stamp(Sprites.Flower, tx, ty, ch => ch == 'y' ? 0xf6c86effu : 0xb098e4ffu);
            }
            p.Blob(Line(4f, (18f, 38f), (13, 36)), 0xffffffffu, 0x54385cffu, true);
            p.Blob(Line(4f, (33f, 38f), (38, 44)), 0xffffffffu, 0x54385cffu, true);
            // The stream runs from (14, 31) to (36, 44) and is outlined in blue, not in the dark
            // outline colour used elsewhere.
            Mask pour = Line(2.2f, (14, 31), (19, 29.5f), (24, 30.5f), (29, 34), (33, 38.5f), (36, 44));
            p.Blob(pour, 0xe2f1ffffu, 0x8cb8e8ffu, true);
            p.Dots(0xffffffffu, (19, 30), (25, 31), (30, 35), (34, 39));

            // The two cups.
            Teacup(p, 7, 30, true);
            Teacup(p, 34, 44, false);
            return p;
        }
    }
}
