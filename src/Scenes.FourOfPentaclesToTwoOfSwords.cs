/*
 * builds every card picture by painting, step by step, onto a fresh Picture of W by H, so later
 * steps cover earlier ones and the order of calls decides what shows. Each card layers a sky or
 * backdrop, ground, props, coins and cats, and cat helpers such as SittingCat hand back
 * coordinates that the paws, hats and held coins are placed from. The small helpers in the middle
 * tie every Mask to the same W by H grid, and patterns come from joining a shape with a Where rule
 * over x and y. AllDrawn maps card numbers to factories, Has and Of read Drawn, and SwordsCard
 * picks a swords drawing by number.
 */
using System;
using System.Collections.Generic;

namespace KittyTarot
{
    // The seventy-eight cards, each drawn on a fifty-by-seventy-two grid.
    internal static partial class Scenes
    {
        /// <summary>
        /// the pentacle count here is two coins on the ground, whatever Held adds, and one more at
        /// (bx, 19).
        /// </summary>
        private static Picture FourOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);
            Sparkles(p, 0xFFFFFFFFu, (6, 6), (43, 12));

            // the cottage
            Cottage(p, 1, 46, 0xFFE2CEFFu, 0xF496BAFFu);

            p.Blob(Rect(11, 31, 15, 46), 0xF0E8FFFFu, 0x8C6896FFu, true);
            p.Fill(Poly((10, 31.5f), (13, 26), (16, 31.5f)), 0xF496BAFFu);
            p[13, 36] = 0x8C6896FFu;

            // and the castle
            Castle(p, 36, 46);

            // the ground, with tufts and flowers
            p.Fill(Where((x, y) => y >= 46), 0xB4E6C8FFu);
            // a darker line on row 46, the first row of the ground fill, drawn after the fill so
            // it stays on top as the grass edge.
            p.Run(0, 46, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (4, 56), (44, 60) }, new[] { (8, 64), (41, 67), (45, 52) });

            // the coins, two on the ground and the rest with the cat
            Coin(p, 20, 57);
            Coin(p, 30, 57);
            // the first item of SittingCat's result sets bx, and the held coins, both paws and the
            // top coin are placed from it, so moving the cat moves them with it.
            int bx = SittingCat(p, 25, 24, 0xFFF8D6FFu, Scenes.Eyes.Happy, 0xFFFFFFFFu).Item1;
            // Held runs before the two paws, so the paws at columns bx-8 to bx-3 and bx+3 to bx+8
            // are painted over whatever it draws.
            Held(p, 3, bx, 44, 22);
            p.Blob(Ellipse(bx - 8, 42, bx - 3, 47), 0xFFF8D6FFu, 0x54385CFFu, true);
            p.Blob(Ellipse(bx + 3, 42, bx + 8, 47), 0xFFF8D6FFu, 0x54385CFFu, true);
            // drawn last, so it sits over everything at that spot, cat included.
            Coin(p, bx, 19);

            return p;
        }

        /// <summary>
        /// fills a flat colour and a brick pattern where the other pentacle cards here call
        /// SuitSky, then adds a lit window, snow and two passing cats.
        /// </summary>
        private static Picture FiveOfPentacles()
        {
            Picture p = new Picture(W, H);

            // the background, and a pattern over it
            p.Fill(0xB098E4FFu);
            // mortar rows fall where y % 9 is 4, and (y + 5) / 9 % 2 shifts each band by six: for
            // y 0 to 3 joints sit at x 0, 12, 24, 36, 48, and for y 4 to 12 at x 6, 18, 30, 42.
            p.Fill(Where((x, y) => y % 9 == 4 || (x + (y + 5) / 9 % 2 * 6) % 12 == 0), 0x846EC4FFu);

            // a window, with a lattice inside it
            Mask window = Rect(11, 15, 39, 40).Or(Ellipse(11, 1, 39, 29));
            p.Blob(window, 0xFFF8D6FFu, 0x54385CFFu, true);
            // removing the window's Edge(false) cells keeps the lattice and coins' background off
            // those cells, so Blob's outline stays unbroken.
            Mask inside = window.Minus(window.Edge(false));
            // two sets of diagonals eight cells apart cross into diamonds: (4, 4) is on the first
            // set since 4 + 4 = 8, and (4, 12) on the second since 4 - 12 + 80 = 72.
            p.Fill(inside.And(Where((x, y) => (x + y) % 8 == 0 || (x - y + 80) % 8 == 0)), 0xFFE8A0FFu);

            // five coins in the window
            foreach ((int cx, int cy) in new[] { (25, 8), (18, 19), (32, 19), (18, 31), (32, 31) })
                Coin(p, cx, cy);

            // a sill under the window, and snow drifted on the ground
            p.Blob(Rect(9, 40, 41, 42), 0xFFFFFFFFu, 0x8C6896FFu, true);
            // the snow line wanders with x: at x 0 it starts on row 60, and at x 4 on row 61,
            // since 1.5 × sin 1.6 ≈ 1.4994 rounds to 1; the offset can never pass 1.5 either way.
            Mask drift = Where((x, y) => y >= 60 + (int)Math.Round(1.5 * Math.Sin(x * 0.4)));
            p.Fill(drift, 0xFFFFFFFFu);
            // the drift's Edge(true) cells are tinted blue after the white fill, giving the snow a
            // shaded top.
            p.Fill(drift.Edge(true), 0xBADCFAFFu);
            p.Dots(0xE2F1FFFFu, (6, 66), (7, 66), (30, 70), (31, 70), (44, 65), (45, 65), (18, 69));
            p.Dots(0xFFFFFFFFu, (3, 6), (7, 20), (4, 34), (44, 5), (46, 22), (43, 35), (47, 45),
                   (20, 46), (40, 48), (2, 46), (22, 52), (45, 55));

            // the first cat walking past
            p.Paste(WalkingCat(0xF0E8FFFFu, Scenes.Eyes.Open).Mirrored(), 24, 43);

            // a crutch, and the second cat
            Rod(p, 0xF0A078FFu, 26, 70, 26, 60);
            // the crossbar on row 60, columns 24 to 28, caps the upright that rises from row 70 to
            // row 60.
            Rod(p, 0xF0A078FFu, 24, 60, 28, 60);
            p.Blob(Ellipse(28, 46, 34, 50), 0x8CB8E8FFu, 0x54385CFFu, true);
            p.Dots(0xFFFFFFFFu, (31, 45));
            p.Paste(WalkingCat(0xFFF8D6FFu, Scenes.Eyes.Sleepy).Mirrored(), 1, 41);
            p.Blob(Ellipse(5, 44, 11, 48), 0xF496BAFFu, 0x54385CFFu, true);
            p.Dots(0xFFFFFFFFu, (8, 43));
            return p;
        }

        /// <summary>
        /// six coins in all: four in the sky, the one at (42, 40) and the one at (9, 63).
        /// </summary>
        private static Picture SixOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);

            // the ground
            p.Fill(Where((x, y) => y >= 51), 0xB4E6C8FFu);
            // a darker line on row 51, the top of the ground fill.
            p.Run(0, 51, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (22, 66), (27, 60) }, new[] { (24, 70), (20, 58), (30, 66) });

            // four coins in the sky
            foreach ((int cx, int cy) in new[] { (7, 10), (19, 7), (31, 7), (43, 10) })
                Coin(p, cx, cy);

            // the robe and the arms, and the cat above it
            p.Blob(Poly((16, 34), (34, 34), (38, 53), (12, 53)), 0xF496BAFFu, 0x54385CFFu, true);
            // both arms go down before SittingCat, so the cat is painted over their inner ends.
            p.Blob(Line(3, (18, 39), (11, 27)), 0xFFF8D6FFu, 0x54385CFFu, true);   // an arm
            p.Blob(Line(3, (32, 39), (38, 38)), 0xFFF8D6FFu, 0x54385CFFu, true);
            SittingCat(p, 25, 21, 0xFFF8D6FFu, Scenes.Eyes.Happy, 0xFFFFFFFFu);

            // the scales, held up in one paw
            p.Fill(Rect(4, 30, 16, 30).Or(Rect(10, 27, 10, 30)), 0x54385CFFu);
            // one pan at each end of the beam on row 30: two one-wide strings run from (x, 30)
            // down to x - 2 and x + 2 at row 36, and the pan hangs from row 36.5 to 39.4.
            foreach (int x in new[] { 4, 16 })
            {
                p.Fill(Line(1, (x, 30), (x - 2, 36)).Or(Line(1, (x, 30), (x + 2, 36))), 0x8C6896FFu);
                p.Blob(Poly((x - 3, 36.5f), (x + 3, 36.5f), (x + 1.5f, 39.4f), (x - 1.5f, 39.4f)),
                       0xF6C86EFFu, 0x54385CFFu, true);
            }
            // the paw is drawn after the beam and its post at x 10, rows 27 to 30, so it covers
            // their top.
            p.Blob(Ellipse(8, 23, 13, 28), 0xFFF8D6FFu, 0x54385CFFu, true);

            // a coin given out, and the paw giving it
            Coin(p, 42, 40);
            // the paw comes after the coin at (42, 40), so it overlaps the coin's left side.
            p.Blob(Ellipse(35, 35, 40, 40), 0xFFF8D6FFu, 0x54385CFFu, true);
            LittleCat(p, 41, W, 0xFFFFFFFFu, Scenes.Eyes.Open, true);

            // and a small cat below, with a coin
            LittleCat(p, 9, W, 0xFFE2CEFFu, Scenes.Eyes.Happy, false);
            Coin(p, 9, 63);
            // the two paws, at columns 2 to 6 and 12 to 16, are joined into one mask and drawn
            // after the coin at x 9 so they sit either side of it.
            p.Blob(Ellipse(2, 61, 6, 65).Or(Ellipse(12, 61, 16, 65)), 0xFFE2CEFFu, 0x54385CFFu, true);
            return p;
        }

        /// <summary>
        /// seven coins: six on the bush and one at the cat's feet.
        /// </summary>
        private static Picture SevenOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);
            Sparkles(p, 0xFFFFFFFFu, (36, 8), (45, 19));
            Cloud(p, 0xFFFFFFFFu, 0xB4E6C8FFu, (33, 16, 2.5f), (37, 14, 3.5f), (42, 16, 2.5f));
            p.Fill(Where((x, y) => y >= 56), 0xB4E6C8FFu);
            p.Run(0, 56, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (34, 68), (47, 60) }, new[] { (33, 61), (46, 69) });

            // the bush, with its coins
            Mask tree = Circle(6, 22, 8).Or(Circle(18, 21, 8)).Or(Circle(20, 34, 7))
                                        .Or(Circle(5, 36, 9)).Or(Circle(19, 48, 8))
                                        .Or(Circle(6, 52, 9)).Or(Circle(15, 60, 7))
                                        .Or(Rect(0, 22, 18, 62));
            // the bush is circles plus a rectangle from column 0 to 18, so its left side runs off
            // the grid edge.
            p.Blob(tree, 0x7EC4A0FFu, 0x58A480FFu, false);
            // the speckle rule (x * 3 + y * 2) % 7 == 0 lights cells such as (0, 0), (1, 2) and
            // (2, 4), and only inside the bush less its Edge(true) cells.
            p.Fill(tree.Minus(tree.Edge(true)).And(Where((x, y) => (x * 3 + y * 2) % 7 == 0)), 0xB4E6C8FFu);
            foreach ((int cx, int cy) in new[] { (7, 21), (19, 20), (21, 33), (8, 35), (20, 47), (8, 50) })
                Coin(p, cx, cy);

            // the cat, in a hat, with one coin at her feet
            Coin(p, 40, 65);
            // bx from SittingCat places the hat: a crown ellipse eight wide, a brim sixteen wide
            // on rows 27 to 29, and a band on row 26 drawn over both.
            int bx = SittingCat(p, 39, 27, 0xFFF8D6FFu, Scenes.Eyes.Sleepy, 0xFFFFFFFFu).Item1;
            p.Blob(Ellipse(bx - 4, 22, bx + 4, 28), 0xF6C86EFFu, 0x54385CFFu, true);
            p.Blob(Rect(bx - 8, 27, bx + 8, 29), 0xF6C86EFFu, 0x54385CFFu, true);
            p.Fill(Rect(bx - 3, 26, bx + 3, 26), 0xF496BAFFu);

            // the hoe, and the paw resting on it
            Rod(p, 0xF0A078FFu, 30, 44, 30, 66);
            // the blade is a quadrilateral on rows 64 to 68 at the handle's lower end, drawn
            // before the paw at rows 41 to 46.
            p.Blob(Poly((30, 64), (30, 68), (25, 68), (27, 64)), 0xD6C4F7FFu, 0x54385CFFu, true);
            p.Blob(Ellipse(27, 41, 33, 46), 0xFFF8D6FFu, 0x54385CFFu, true);
            return p;
        }

        /// <summary>
        /// eight coins: six on the wall, whatever Held paints, and one on the ground.
        /// </summary>
        private static Picture EightOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);
            Sparkles(p, 0xFFFFFFFFu, (21, 8), (45, 6));
            Cloud(p, 0xFFFFFFFFu, 0xB4E6C8FFu, (27, 13, 2.5f), (31, 11, 3.5f), (36, 13, 2.5f));
            p.Fill(Where((x, y) => y >= 62), 0xB4E6C8FFu);
            p.Run(0, 62, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (26, 67) }, new[] { (42, 68), (19, 66) });

            // the wall of her workshop, on the left
            Mask wall = Rect(2, -1, 16, 64);
            // the wall's top at row -1 lies above the grid, so it runs off the top edge.
            p.Blob(wall, 0xFFC8A6FFu, 0x54385CFFu, false);
            // two plank lines at columns 5 and 13, kept off the wall's Edge(true) cells.
            p.Fill(wall.Minus(wall.Edge(true)).And(Where((x, y) => x == 5 || x == 13)), 0xF0A078FFu);

            // six coins hung along it, an arm, and the cat
            for (int i = 0; i < 6; i++) Coin(p, 9, 6 + i * 10);
            p.Blob(Line(3, (41, 42), (45, 40)), 0xFFF8D6FFu, 0x54385CFFu, true);
            SittingCat(p, 34, 24, 0xFFF8D6FFu, Scenes.Eyes.Open, 0xFFFFFFFFu);

            // the bench
            p.Blob(Rect(21, 55, 23, 66).Or(Rect(45, 55, 47, 66)), 0xF0A078FFu, 0x54385CFFu, true);
            p.Blob(Rect(19, 51, 49, 54), 0xF0A078FFu, 0x54385CFFu, true);
            p.Fill(Rect(20, 52, 48, 52), 0xFFC8A6FFu);

            // the coin she is working on, held in her paws
            Held(p, 3, 29, 45, 22);
            p.Blob(Ellipse(32, 42, 37, 47), 0xFFF8D6FFu, 0x54385CFFu, true);

            // the mallet
            Rod(p, 0xF0A078FFu, 45, 40, 46, 31);
            p.Blob(Rect(43, 27, 49, 31), 0xD6C4F7FFu, 0x54385CFFu, true);
            p.Blob(Ellipse(42, 38, 47, 43), 0xFFF8D6FFu, 0x54385CFFu, true);

            // and the eighth coin, on the ground
            Coin(p, 34, 62);
            return p;
        }

        /// <summary>
        /// nine coins around a seated cat, inside vines on three sides.
        /// </summary>
        private static Picture NineOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);

            // the ground, and the vines around her
            p.Fill(Where((x, y) => y >= 58), 0xB4E6C8FFu);
            p.Run(0, 58, W, 0x7EC4A0FFu);
            GroundBits(p, new[] { (14, 67), (30, 68) }, new[] { (22, 68), (34, 66) });
            // && binds tighter than ||, so this is three regions: a wavy band across the top, a
            // strip on the right below row 10, and a strip on the left below row 38.
            Mask bush = Where((x, y) => y < 12 + 2.0 * Math.Sin(x * 0.7) ||
                                        y > 10 && x > 37 - 2.0 * Math.Sin(y * 0.6) ||
                                        y > 38 && x < 12 + 2.0 * Math.Sin(y * 0.6));
            p.Blob(bush, 0x7EC4A0FFu, 0x58A480FFu, false);
            p.Fill(bush.Minus(bush.Edge(true)).And(Where((x, y) => (x * 3 + y * 2) % 7 == 0)), 0xB4E6C8FFu);

            // the grapes, twenty-four of them, in eight little clusters
            foreach ((int gx, int gy) in new[] { (15, 14), (33, 15), (39, 25), (46, 37), (39, 49), (46, 61), (9, 52), (3, 66) })
                foreach ((float dx, float dy) in new[] { (0f, 0f), (3f, 0f), (1.5f, 2.6f) })
                    p.Blob(Circle(gx + dx, gy + dy, 1.6f), 0xB098E4FFu, 0x846EC4FFu, true);

            // nine coins, among the vines
            foreach ((int cx, int cy) in new[] { (8, 6), (25, 5), (42, 6), (44, 19), (44, 31), (44, 43), (44, 55), (6, 46), (6, 59) })
                Coin(p, cx, cy);

            // an arm, the cat's robe with flowers on it, and her head
            p.Blob(Line(3, (18, 43), (11, 38)), 0xFFF8D6FFu, 0x54385CFFu, true);
            // an ellipse for the body joined to a trapezoid widening from row 44 down to row 64.
            Mask cush = Ellipse(15, 32, 33, 52).Or(Poly((17, 44), (31, 44), (39, 64), (9, 64)));
            p.Blob(cush, 0xFFE8A0FFu, 0x54385CFFu, true);
            Mask cushInside = cush.Minus(cush.Edge(false));
            // a gold band along the robe's hem, rows 61 and below, kept off the cush's Edge(false)
            // cells.
            p.Fill(cushInside.And(Where((x, y) => y >= 61)), 0xF6C86EFFu);
            // the function gives white to sprite letter 'y' and pink to every other letter.
            foreach ((int dx, int dy) in new[] { (22, 39), (17, 46), (27, 47), (21, 53), (31, 55), (13, 57), (25, 58) })
                p.Stamp(Sprites.Flower, dx, dy, letter => letter == 'y' ? 0xFFFFFFFFu : 0xF496BAFFu);

            // the first item of CatHead's result sets the column of the flower stamped beside it.
            int by = CatHead(p, 16, 22, 32, 36, 0xFFF8D6FFu, Scenes.Eyes.Happy,
                             0xFFE8A0FFu, 0u, 0u).Item1;
            p.Stamp(Sprites.Flower, by + 4, 21, letter => letter == 'y' ? 0xF6C86EFFu : 0xF496BAFFu);

            // the little bird on her paw
            p.Stamp(Sprites.TinyBird, 4, 28, Key(('k', 0x54385CFFu), ('b', 0xBADCFAFFu),
                                                 ('B', 0x8CB8E8FFu), ('y', 0xF0A078FFu)));
            p.Blob(Ellipse(7, 35, 12, 39), 0xFFF8D6FFu, 0x54385CFFu, true);
            return p;
        }

        /// <summary>
        /// ten coins, set as mirrored pairs about column 25, under a stone arch that frames a
        /// castle on a hill.
        /// </summary>
        private static Picture TenOfPentacles()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 3);

            // the hill, and the castle on it
            Mask hill = Ellipse(6, 34, 44, 80);
            // the ellipse's bottom at 80 lies below the grid's last row, so the hill runs off the
            // bottom.
            p.Fill(hill, 0xB4E6C8FFu);
            p.Fill(hill.Edge(true), 0x7EC4A0FFu);
            Castle(p, 19, 35);

            // the archway, and the stone wall around it
            Mask tree = Ellipse(11, 14, 38, 60).Or(Rect(11, 37, 38, 57));
            // the stone is every cell above row 58 that lies outside the arch, so the hill and
            // castle show only through the opening.
            Mask bark = Where((x, y) => y < 58).Minus(tree);
            Blocks(p, bark, 0xF0E8FFFFu, 0xD6C4F7FFu);
            p.Fill(bark.Edge(true), 0x8C6896FFu);
            // the ground is refilled after the wall, covering the wall's lower rows and its
            // Edge(true) cells there.
            p.Fill(Where((x, y) => y >= 58), 0xB4E6C8FFu);
            p.Run(0, 58, W, 0x7EC4A0FFu);

            // the ten coins
            foreach ((int cx, int cy) in new[] { (20, 7), (30, 7), (11, 12), (39, 12), (5, 21), (45, 21),
                                                 (5, 31), (45, 31), (5, 41), (45, 41) })
                Coin(p, cx, cy);

            // two small cats on the hill, and the old cat in a robe below
            LittleCat(p, 22, 33, 0xFFE2CEFFu, Scenes.Eyes.Happy, false);
            LittleCat(p, 33, 33, 0xFFFFFFFFu, Scenes.Eyes.Happy, false);
            // cats, from SittingCat, centres the robe ellipse nine cells each way, and only rows
            // 56 to 66 inside its Edge(false) are filled.
            int cats = SittingCat(p, 9, 41, 0xD6C4F7FFu, Scenes.Eyes.Sleepy, 0xFFFFFFFFu).Item1;
            Mask child = Ellipse(cats - 9, 51, cats + 9, 71);
            Mask childInside = child.Minus(child.Edge(false)).And(Where((x, y) => y >= 56 && y <= 66));
            p.Fill(childInside, 0xF496BAFFu);
            // yellow speckles where (x * 5 + y * 3) % 11 == 0, such as (1, 2) or (4, 3), limited
            // to the robe band.
            p.Fill(childInside.And(Where((x, y) => (x * 5 + y * 3) % 11 == 0)), 0xFFE8A0FFu);
            Rod(p, 0xF0A078FFu, 20, 70, 20, 55);                       // a staff
            p.Blob(Ellipse(17, 55, 22, 60), 0xD6C4F7FFu, 0x54385CFFu, true);

            // and two dogs
            Puppy(p, 30, 56, 0xFFE2CEFFu, 0xF0A078FFu);
            Puppy(p, 42, 55, 0xFFFFFFFFu, 0xB098E4FFu);
            return p;
        }

        // --- the lookup -------------------------------------------------------------------
        private static Dictionary<int, Func<Picture>> AllDrawn()
        {
            // starts from the 22 entries of Majors and adds, per suit, an ace, nine number cards
            // and four courts: 22 + 4 × 14 = 78 entries.
            var d = Majors();
            for (int suit = 0; suit < 4; suit++)
            {
                // a C# for loop reuses one variable for every pass, so the lambdas copy suit, n
                // and rank into fresh locals; capturing the loop variables would leave every
                // lambda reading their final values.
                int s = suit;
                d[Deck.Card(s, 1)] = () => Ace(s);
                for (int n = 2; n <= 10; n++)
                {
                    int k = n;
                    d[Deck.Card(s, k)] = () => NumberCard(s, k);
                }
                for (int rank = 11; rank <= 14; rank++)
                {
                    int r = rank;
                    d[Deck.Card(s, r)] = () => Court(s, r);
                }
            }
            return d;
        }

        /// <summary>
        /// keys 0 to 21 map to method groups, so nothing is drawn until a factory is called.
        /// </summary>
        private static Dictionary<int, Func<Picture>> Majors() => new Dictionary<int, Func<Picture>>
        {
            [0] = Fool, [1] = Magician, [2] = HighPriestess, [3] = Empress, [4] = Emperor,
            [5] = Hierophant, [6] = Lovers, [7] = Chariot, [8] = Strength, [9] = Hermit, [10] = Wheel,
            [11] = Justice, [12] = HangedMan, [13] = Death, [14] = Temperance, [15] = Devil,
            [16] = Tower, [17] = Star, [18] = Moon, [19] = Sun, [20] = Judgement, [21] = World,
        };

        /// <summary>
        /// only asks whether a factory exists; nothing is drawn.
        /// </summary>
        public static bool Has(int card) => Drawn.ContainsKey(card);
        /// <summary>
        /// calls the factory on each lookup, so every call paints a new Picture; an unknown card
        /// gives null.
        /// </summary>
        public static Picture Of(int card) => Drawn.TryGetValue(card, out var f) ? f() : null;

        // --- small helpers, shared by the card files ---------------------------------------
        private static Mask Ellipse(float left, float top, float right, float bottom) =>
            Mask.Ellipse(W, H, left, top, right, bottom);

        private static Mask Circle(float cx, float cy, float radius) => Mask.Circle(W, H, cx, cy, radius);

        private static Mask Rect(int left, int top, int right, int bottom) =>
            Mask.Rect(W, H, left, top, right, bottom);

        /// <summary>
        /// float points allow half-cell positions, such as the 31.5 and 36.5 used in the cards.
        /// </summary>
        private static Mask Poly(params (float, float)[] points) => Mask.Polygon(W, H, points);

        private static Mask Line(float thickness, params (float, float)[] points) =>
            Mask.Line(W, H, thickness, points);

        /// <summary>
        /// builds a mask from a rule tested at each x and y of the grid.
        /// </summary>
        private static Mask Where(Func<int, int, bool> inside) => Mask.Of(W, H, inside);

        /// <summary>
        /// scans the pairs in order, so the first match wins when a letter repeats, and an
        /// unmatched letter gives 0.
        /// </summary>
        private static Func<char, uint> Key(params (char, uint)[] pairs) =>
            letter => { foreach (var (c, v) in pairs) if (c == letter) return v; return 0; };

        // a few twinkles; the colour goes in so the caller picks light or dark
        private static void Sparkles(Picture p, uint colour, params (int, int)[] at)
        {
            foreach ((int x, int y) in at) p.Stamp(Sprites.Spark3, x, y, colour);
        }

        /// <summary>
        /// stamps the Heart5 sprite in one colour at each point given.
        /// </summary>
        private static void Hearts(Picture p, uint colour, params (int, int)[] at)
        {
            foreach ((int x, int y) in at) p.Stamp(Sprites.Heart5, x, y, colour);
        }

        // tufts along a ground line, with a flower or two; the single letter 'y' picks out the centre
        // of each flower
        private static void GroundBits(Picture p, (int, int)[] tufts, (int, int)[] flowers)
        {
            // the tuft colour is fixed and only the spots vary.
            foreach ((int x, int y) in tufts) p.Stamp(Sprites.Tuft, x, y, 0x7EC4A0FFu);
            foreach ((int x, int y) in flowers)
                p.Stamp(Sprites.Flower, x, y, letter => letter == 'y' ? 0xF6C86EFFu : 0xF496BAFFu);
        }

        // ===============================================================================
        // the minor arcana
        // ===============================================================================
        private static Picture SwordsCard(int n)
        {
            // only 2 to 9 pick their own drawing; any other n, 10 included, draws the ten.
            switch (n)
            {
                case 2: return TwoOfSwords();
                case 3: return ThreeOfSwords();
                case 4: return FourOfSwords();
                case 5: return FiveOfSwords();
                case 6: return SixOfSwords();
                case 7: return SevenOfSwords();
                case 8: return EightOfSwords();
                case 9: return NineOfSwords();
                default: return TenOfSwords();
            }
        }

        /// <summary>
        /// the only backdrop on this card is a gradient and moon, and the cat sits on a bench by
        /// the sea with crossed swords.
        /// </summary>
        private static Picture TwoOfSwords()
        {
            Picture p = new Picture(W, H);
            // the top half shades from dark to light and the lower half keeps the light colour,
            // since the last two stops match.
            p.Gradient((0, 0xB098E4FFu), (.5f, 0xD6C4F7FFu), (1, 0xD6C4F7FFu));
            p.Dots(0xF0E8FFFFu, (5, 5), (15, 12), (28, 4), (22, 17), (46, 23), (3, 21));

            // the moon
            p.Blob(Circle(40, 10, 5.5f).Minus(Circle(42.5f, 8.5f, 4.8f)),
                   0xFFF8D6FFu, 0x54385CFFu, false);

            // the sea, and the far banks
            p.Fill(Where((x, y) => y >= 38), 0x8CB8E8FFu);
            p.Run(0, 38, W, 0x6896D2FFu);
            Waves(p, 0x6896D2FFu, (14, 42, 5), (34, 45, 5), (3, W, 4), (40, 52, 6));
            Mask bank = Ellipse(1, 34, 9, 48).Or(Ellipse(40, 32, 48, 48))
                                             .And(Where((x, y) => y <= 41));
            // And clipped both ellipses to rows 41 and above, so only their tops show against the
            // sea, whose line is at row 38.
            p.Blob(bank, 0xD6C4F7FFu, 0x846EC4FFu, true);

            // the near shore, and the bench on it
            p.Fill(Where((x, y) => y >= 60), 0xF0E8FFFFu);
            p.Run(0, 60, W, 0xB098E4FFu);
            // the bench on rows 54 to 63, with a light line along row 55.
            p.Blob(Rect(12, 54, 37, 63), 0xD6C4F7FFu, 0x54385CFFu, true);
            p.Fill(Rect(13, 55, 36, 55), 0xF0E8FFFFu);

            // the cat, blindfolded
            var (bx, by) = SittingCat(p, 25, 26, 0xFFFFFFFFu, Scenes.Eyes.Sleepy, 0u);
            // the band spans bx - 8 to bx + 8 and uses by, both from the SittingCat call just
            // above.
            Blindfold(p, bx - 8, 26, bx + 8, 40, by, 0x846EC4FFu);

            // two swords crossed, and the paws holding them
            Sword(p, 2, 28, 31, 57);
            Sword(p, 47, 28, 18, 57);
            p.Blob(Ellipse(26, 51, 31, 56), 0xFFFFFFFFu, 0x54385CFFu, true);
            p.Blob(Ellipse(18, 51, 23, 56), 0xFFFFFFFFu, 0x54385CFFu, true);
            return p;
        }

        /// <summary>
        /// the first sword is upright on column 24.5, and the other two mirror each other about
        /// that column: 39 and 10 lie 14.5 either side, 9 and 40 lie 15.5 either side.
        /// </summary>
        private static void ThreeSwords(Picture p)
        {
            // three swords, crossing
            Sword(p, 24.5f, 58, 24.5f, 7);
            Sword(p, 39, 56, 9, 13);
            Sword(p, 10, 56, 40, 13);
        }
    }
}
