/*
 * Builds the Three through Ten of Swords and the Two of Wands pictures, plus the lookup that
 * returns a wands picture for a card number. Each picture method creates a fresh W by H Picture,
 * paints it back to front and returns it, so the order of calls is the stacking order: a later
 * shape covers an earlier one. Shapes are Mask values combined with Or, And and Minus, and Where
 * clips them by coordinate. Fill paints a mask in one colour, and Blob takes a mask and two
 * colours. A mask minus its own Edge is used as the inner area to stripe or shade. Some cat
 * helpers return a tuple whose first item is the x used to place later details.
 */
namespace KittyTarot
{
    internal static partial class Scenes
    {
        private static Picture ThreeOfSwords()
        {
            uint[] night = { 0xb098e4ff, 0xd6c4f7ff, 0xf0e8ffff };
            Picture p = new Picture(W, H);
            // Gradient takes (fraction of height, colour) stops, so the middle colour lands 40% of
            // the way down.
            p.Gradient((0f, night[0]), (0.4f, night[1]), (1f, night[2]));
            // the rain clouds along the top
            Scenes.ShadedCloud(p, 0xf0e8ffff, 0xb098e4ff, 0xd6c4f7ff,
                (3f, 3f, 5f), (12f, 1f, 6f), (21f, 3f, 5f), (30f, 1f, 6f), (39f, 3f, 5f), (47f, 2f, 5f));
            // rain
            foreach ((int X, int Y) drop in new[] {
                (5, 13), (45, 15), (3, 29), (47, 33), (7, 45), (43, 47), (17, 12), (34, 13), (45, 60), (30, 64) })
                p.Dots(0x8cb8e8ff,
                    (drop.X, drop.Y), (drop.X, drop.Y + 1), (drop.X - 1, drop.Y + 2));
            // The swords go in before the heart so the heart covers their lower parts.
            ThreeSwords(p);
            // The two circles of radius 8.5, centred at x 17.5 and 31.5, form the lobes, and the
            // triangle from row 31.5 down to (24.5, 50) forms the point.
            Mask heart = Circle(17.5f, 28f, 8.5f).Or(Circle(31.5f, 28f, 8.5f))
                                                .Or(Poly((9.6f, 31.5f), (39.4f, 31.5f), (24.5f, 50f)));
            p.Blob(heart, 0xf496baff, 0x54385cff);
            // Subtracting the edge keeps the shading off the heart's rim.
            Mask shaded = heart.Minus(heart.Edge(false));
            p.Fill(shaded.And(Where((x, y) => y >= 42)), 0xd66e9cff);  // the lower part, in shadow
            p.Fill(Circle(13.5f, 24.5f, 2f), 0xffe4eeff);              // a highlight at the top left
            // the swords again, drawn over the heart down to row 25
            Picture swords = new Picture(W, H);
            ThreeSwords(swords);
            // The swords are drawn again on a separate picture, and only its rows 0 to 25 are
            // pasted, so the blades show in front of the top of the heart but stay behind it lower
            // down.
            p.Paste(swords, 0, 0, Where((x, y) => y <= 25));
            // Two three-pixel arcs centred at x 18 and x 30 and a four-pixel mouth between them at
            // x 23 to 26.
            p.Dots(0x54385cff, (17, 33), (18, 34), (19, 33), (29, 33), (30, 34), (31, 33), (23, 37), (24, 36), (25, 36), (26, 37));
            p.Dots(0xffe4eeff, (15, 36), (16, 36), (32, 36), (33, 36));
            p.Blob(Rect(31, 40, 35, 42), 0xfff9f2ff, 0x8c6896ff);
            // a sleeping cat
            int cat = CatHead(p, 3, 61, 15, 74, 0xffffffff, Scenes.Eyes.Sleepy, 0xffe8a0ff).Item1;
            // The first item returned by CatHead is the x that anchors the body, which spans cat+6
            // to cat+11 across rows 67 to 73.
            p.Blob(Ellipse(cat + 6, 67f, cat + 11, 73f), 0xffffffff, 0x54385cff);
            return p;
        }
        private static Picture FourOfSwords()
        {
            uint[] night = { 0xf0e8ffff, 0xd6c4f7ff };
            Picture p = new Picture(W, H);
            // sky, with a few dashes of cloud about it
            p.Fill(night[0]);
            // Rows with y % 9 == 4 become full lines, and single columns every 12 pixels shift by
            // 6 in alternate nine-row bands: for rows 0 to 3 they sit at x 0, 12 and so on, and
            // for rows 4 to 12 at x 6, 18 and so on.
            p.Fill(Where((x, y) => y % 9 == 4 || (x + (y + 5) / 9 % 2 * 6) % 12 == 0), night[1]);
            // the tomb, with its shaded side
            Mask monument = Rect(4, 9, 17, 28).Or(Circle(10.5f, 9f, 7f));
            p.Blob(monument, 0xbadcfaff, 0x54385cff);
            Mask shaded = monument.Minus(monument.Edge(false));
            // The shaded area is cut into 5 by 5 cells, and the cell index (x+1)/5 + (y+2)/5,
            // taken mod 3, picks a colour: 0 here, 1 on the next line, and 2 keeps the body
            // colour.
            p.Fill(shaded.And(Where((x, y) => ((x + 1) / 5 + (y + 2) / 5) % 3 == 0)), 0xffc4daff);
            p.Fill(shaded.And(Where((x, y) => ((x + 1) / 5 + (y + 2) / 5) % 3 == 1)), 0xffe8a0ff);
            // Painted last, so the grid lines at x 4, 9, … and y 3, 8, … sit over every cell
            // colour.
            p.Fill(shaded.And(Where((x, y) => (x + 1) % 5 == 0 || (y + 2) % 5 == 0)), 0x8c6896ff);
            // three swords hanging point down
            foreach (int x in new[] { 26, 34, 42 })
                Sword(p, x, 30f, x, 5f);
            // the floor and the bier
            p.Fill(Where((x, y) => y >= 63), 0xb098e4ff);
            // Painted after the floor fill so that its top row, 63, carries the darker line across
            // the full width W.
            p.Run(0, 63, W, 0x846ec4ff);
            p.Blob(Rect(4, 50, 45, 63), 0xd6c4f7ff, 0x54385cff);
            // A one-row highlight on row 51, one pixel inside the bier's top edge.
            p.Fill(Rect(5, 51, 44, 51), 0xf0e8ffff);
            Sword(p, 10f, 57f, 40f, 57f);                   // laid flat along the bier
            // the cat, curled asleep
            p.Blob(Ellipse(3f, 41f, 22f, 51f), 0xffc4daff, 0x54385cff);
            p.Blob(Line(2.6f, (40f, 47f), (44f, 45f), (44f, 40f)), 0xffffffff, 0x54385cff);   // the tail
            Mask roof = Ellipse(14f, 38f, 43f, 50f);
            p.Blob(roof, 0xffffffff, 0x54385cff);
            // Taking the interior keeps the shading of the right half off the outline.
            Mask roofInside = roof.Minus(roof.Edge(false));
            Mask shade = roofInside.And(Where((x, y) => x >= 27));
            p.Fill(shade, 0xbadcfaff);                            // the right side in shadow
            // Columns 27 and 28 get a lighter strip where the shade begins.
            p.Fill(shade.And(Where((x, y) => x <= 28)), 0xe2f1ffff);
            // Keeping x + 2y on multiples of 6 makes diagonal hatching: going down one row moves
            // each mark two pixels left, for example (34, 40) and then (32, 41).
            p.Fill(shade.And(Where((x, y) => x > 30 && (x + y * 2) % 6 == 0)), 0x8cb8e8ff);
            // The head goes in after the body and tail so it overlaps them.
            CatHead(p, 7, 36, 21, 48, 0xffffffff, Scenes.Eyes.Sleepy, 0xffe8a0ff);
            p.Blob(Ellipse(19f, 45f, 24f, 50f).Or(Ellipse(23f, 46f, 28f, 50f)), 0xffffffff, 0x54385cff);
            // Two seven-pixel marks, each a three-pixel top row and bottom row joined by a centre
            // pixel, stepping up and to the right.
            foreach (var (x0, y0)in new[] { (23, 35), (29, 32) })
                p.Dots(0x846ec4ff, (x0, y0), (x0 + 1, y0), (x0 + 2, y0), (x0 + 1, y0 + 1), (x0, y0 + 2), (x0 + 1, y0 + 2), (x0 + 2, y0 + 2));
            return p;
        }
        private static Picture FiveOfSwords()
        {
            uint[] night = { 0xb098e4ff, 0xd6c4f7ff, 0xf0e8ffff };
            Picture p = new Picture(W, H);
            // The last two stops share a colour, so the bottom 40% is flat.
            p.Gradient((0f, night[0]), (0.35f, night[1]), (0.6f, night[2]), (1f, night[2]));
            // two clouds over the water
            ShadedCloud(p, 0xd6c4f7ff, 0x846ec4ff, 0xb098e4ff, (22f, 5f, 3.5f), (28f, 3f, 4.5f), (35f, 6f, 4f), (41f, 4f, 3f));
            ShadedCloud(p, 0xd6c4f7ff, 0x846ec4ff, 0xb098e4ff, (31f, 17f, 3f), (37f, 15f, 4.5f), (44f, 17f, 4f), (50f, 15f, 3f));
            Mask dragonfly = Poly((26f, 41f), (34f, 33f), (40f, 38f), (47f, 31f), (53f, 37f), (53f, 41f));
            // The polygon is filled first and its Edge(true) is painted over it in the darker
            // colour.
            p.Fill(dragonfly, 0xd6c4f7ff); p.Fill(dragonfly.Edge(true), 0x846ec4ff);
            p.Fill(Where((x, y) => y >= 40), 0xbadcfaff); p.Run(0, 40, W, 0x8cb8e8ff);
            Waves(p, 0x8cb8e8ff, (30, 43, 5), (41, 46, 6), (26, 47, 4));
            // The ground fill from row 50 covers the water below it, so the water is rows 40 to
            // 49.
            p.Fill(Where((x, y) => y >= 50), 0xfff8d6ff); p.Run(0, 50, W, 0xf6c86eff);
            // two cats walking off
            FarCat(p, 36, 33, 0xd6c4f7ff, false);
            FarCat(p, 45, 37, 0xffe2ceff, true);
            SmallCat(p, 16, 36, 0xffffffff, Scenes.Eyes.Happy);
            // The white ellipse comes after both swords, so it sits over their lower ends near (7,
            // 55) and (10, 56).
            Sword(p, 1, 15, 7, 55); Sword(p, 6, 12, 10, 56); p.Blob(Ellipse(6f, 51f, 11f, 56f), 0xffffffff, 0x54385cff);
            p.Blob(Line(2.6f, (21f, 49f), (26f, 43f)), 0xffffffff, 0x54385cff);
            Sword(p, 27, 66, 26, 40);
            // This ellipse likewise covers the upper end of the sword drawn just before it.
            p.Blob(Ellipse(24f, 39f, 29f, 44f), 0xffffffff, 0x54385cff);
            // the swords left lying on the ground
            Sword(p, 32, 61, 48, 59);
            Sword(p, 47, 68, 31, 66);
            return p;
        }
        private static Picture SixOfSwords()
        {
            uint[] sky = { 0xd6c4f7ff, 0xf0e8ffff, 0xf0e8ffff };
            Picture p = new Picture(W, H);
            p.Gradient((0f, sky[0]), (0.3f, sky[1]), (1f, sky[2]));
            Sparkles(p, 0xffffffff, (6, 5), (30, 8));
            // the far shore
            Mask shadow = Ellipse(-8f, 15f, 30f, 40f).Or(Ellipse(22f, 17f, 60f, 40f)).And(Scenes.Where((x, y) => y < 25));
            p.Fill(shadow, 0xb4e6c8ff); p.Fill(shadow.Edge(true), 0x7ec4a0ff);
            foreach (var (cx, cy)in new[] { (8f, 15f), (13f, 14f), (36f, 16f), (42f, 15f) })
                p.Blob(Circle(cx, cy, 2.6f), 0x7ec4a0ff, 0x58a480ff);
            p.Fill(Where((x, y) => y >= 25), 0xbadcfaff); p.Run(0, 25, W, 0x8cb8e8ff);
            Waves(p, 0x8cb8e8ff, (30, 29, 5), (40, 33, 6), (33, 37, 4), (43, 41, 5), (28, 44, 4), (4, 31, 5), (36, 66, 6), (40, 70, 5), (6, 68, 4));
            // The key maps each letter of the sprite to a colour, with 'P' and 'p' both pink, and
            // Turned is applied to the result.
            Picture sword = CardFaces.Sprite(Sprites.PipSword, Key(('k', 0x54385cffu), ('w', 0xffffffff),
                                                                    ('y', 0xf6c86eff), ('P', 0xf496baff), ('p', 0xf496baff))).Turned();
            // Six copies in two staggered rows: x 2, 8, 14 on row 37 and x 5, 11, 17 on row 41, 3
            // pixels apart.
            foreach (int x in new[] { 2, 8, 14 })
                p.Paste(sword, x, 37);
            foreach (int x in new[] { 5, 11, 17 })
                p.Paste(sword, x, 41);
            // the sleeping passenger
            int catX = LittleCat(p, 30, 35, 0xf0e8ffff, Scenes.Eyes.Sleepy).Item1;
            // The ellipse is placed from the returned x, spanning catX−6 to catX+6, and its
            // interior gets pink with diagonal dots wherever (x + y) % 4 == 0.
            Mask head = Ellipse(catX - 6, 43f, catX + 6, 56f);
            p.Fill(head.Minus(head.Edge(false)), 0xffc4daff);
            p.Fill(head.Minus(head.Edge(false)).And(Where((x, y) => (x + y) % 4 == 0)), 0xf496baff);
            // the ferry cat, standing
            SmallCat(p, 41, 28, 0xffffffff, Scenes.Eyes.Open);
            // the pole
            p.Blob(Line(2f, (48f, 10f), (47f, 66f)), 0xf0a078ff, 0x54385cff);
            p.Blob(Ellipse(45f, 39f, 49f, 43f), 0xffffffff, 0x54385cff);
            // the boat
            Mask prow = Poly((-1f, 50f), (50f, 50f), (45f, 62f), (5f, 62f));
            p.Blob(prow, 0xf0a078ff, 0x54385cff, false);
            Mask prowInside = prow.Minus(prow.Edge(false));
            // Single-row stripes on rows 51 and 56 inside the outline.
            p.Fill(prowInside.And(Where((x, y) => y == 51)), 0xffc8a6ff); p.Fill(prowInside.And(Where((x, y) => y == 56)), 0xd67c60ff);
            // A 38-pixel run from x 6 on row 63, just under the hull's bottom edge at row 62.
            p.Run(6, 63, 38, 0xe2f1ffff);
            return p;
        }
        private static Picture SevenOfSwords()
        {
            uint[] sky = { 0xd6c4f7ff, 0xf0e8ffff, 0xfff8d6ff };
            Picture p = new Picture(W, H);
            p.Gradient((0f, sky[0]), (0.45f, sky[1]), (1f, sky[2]));
            p.Fill(Where((x, y) => y >= 40), 0xfff8d6ff); p.Run(0, 40, W, 0xf6c86eff);
            GroundBits(p, new[] { (31, 57), (3, 68) }, new[] { (40, 70), (30, 68) });
            // the tents, each with a flag on its pole
            foreach (var (x, baseY, body, shade)in new[] { (32, 42, 0xffe4eeff, 0xf496baff), (39, 46, 0xfff8d6ff, 0xf6c86eff) })
            {
                // For the first tent (x 32, base 42), the triangle runs from (32, 34) up to (37,
                // 24) and back to (42, 34) over a body filling rows 34 to 42.
                Mask peak = Poly((x, baseY - 8), (x + 5, baseY - 18), (x + 10, baseY - 8)).Or(Rect(x, baseY - 8, x + 10, baseY));
                p.Blob(peak, body, 0x8c6896ff);
                // (px − x) % 3 == 2 marks columns x+2, x+5 and x+8.
                p.Fill(peak.Minus(peak.Edge(false)).And(Where((px, py) => (px - x) % 3 == 2)), shade); // the folds
                p.Fill(Rect(x + 4, baseY - 4, x + 6, baseY - 1), 0x8c6896ff);                       // the opening
                // The pole runs at x+5 from baseY−22 to baseY−18, ending at the apex, and the flag
                // polygon then extends 4 pixels to its right.
                p.Fill(Rect(x + 5, baseY - 22, x + 5, baseY - 18), 0x8c6896ff);
                p.Fill(Poly((x + 5.5f, baseY - 22.5f), (x + 9.5f, baseY - 21f), (x + 5.5f, baseY - 19.5f)), shade);
            }
            // Drawn after the tents, so these two swords stand in front of them.
            Sword(p, 36f, 67f, 36f, 49f);
            Sword(p, 45f, 70f, 45f, 52f);
            // x % 8 == 6 holds for 14 and 22, which end at 29, while 10, 18 and 26 reach 24, so
            // the heights alternate; the shorter two are drawn first and covered where the others
            // cross.
            foreach (int x in new[] { 14, 22, 10, 18, 26 })
                Sword(p, x, 52f, x, x % 8 == 6 ? 29 : 24);
            // the sack, and the cat walking off with it
            Mask sack = Poly((8f, 42f), (29f, 42f), (27f, 57f), (10f, 57f));
            p.Blob(sack, 0xffc8a6ff, 0x54385cff);
            Mask sackInside = sack.Minus(sack.Edge(false));
            // Every third row inside the outline gets the darker stripe, and row 43, just under
            // the top edge at 42, gets a highlight.
            p.Fill(sackInside.And(Where((x, y) => y % 3 == 0)), 0xf0a078ff);
            p.Fill(sackInside.And(Where((x, y) => y == 43)), 0xffe2ceff);
            // Pasted last, and mirrored, so the cat stands over the sack.
            p.Paste(WalkingCat(0xffffffff, Scenes.Eyes.Happy).Mirrored(), 5, 38);
            return p;
        }
        private static Picture EightOfSwords()
        {
            uint[] sky = { 0xd6c4f7ff, 0xf0e8ffff };
            Picture p = new Picture(W, H);
            // The last two stops share a colour, so the bottom half is flat.
            p.Gradient((0f, sky[0]), (0.5f, sky[1]), (1f, sky[1]));
            Cloud(p, 0xffffffff, 0xb098e4ff, (20f, 6f, 2.5f), (24f, 4f, 3.5f), (29f, 6f, 2.5f));
            p.Fill(Where((x, y) => y >= 56), 0xd6c4f7ff);
            p.Run(0, 56, W, 0xb098e4ff);
            foreach (var (x0, y0, x1, y1)in new[] { (3, 63, 15, 67), (30, 65, 46, 70) })
            {
                Mask g = Ellipse(x0, y0, x1, y1);
                // Each ellipse gets its Edge(false) painted over it in a darker tone.
                p.Fill(g, 0xbadcfaff); p.Fill(g.Edge(false), 0x8cb8e8ff);
            }
            // the swords standing around her
            foreach (var (x, y0)in new[] { (2, 30), (7, 20), (12, 28), (16, 14), (33, 16), (37, 28), (42, 20), (47, 30) })
                Sword(p, x, 60f, x, y0);
            // her, sitting in the middle of it, bound and blindfolded
            var (hx, topY) = SmallCat(p, 25, 38, 0xffffffff, Scenes.Eyes.Sleepy, false);
            Blindfold(p, hx - 6, 38, hx + 6, 48, topY, 0x846ec4ff);
            Mask cloak = Ellipse(hx - 7, 46f, hx + 7, 60f);
            // Only rows 51 and 52 inside the ellipse are painted, giving a band that the bow below
            // is centred on at row 51.5.
            p.Fill(cloak.Minus(cloak.Edge(false)).And(Where((x, y) => y == 51 || y == 52)), 0xf496baff);
            // Two triangles meeting at (hx, 51.5), each opening 4 pixels outward.
            p.Blob(Poly((hx, 51.5f), (hx - 4, 49f), (hx - 4, 54f)).Or(Poly((hx, 51.5f), (hx + 4, 49f), (hx + 4, 54f))),
                   0xf496baff, 0x54385cff);                  // the bow of the binding
            p.Dots(0xd66e9cff, (hx, 51), (hx, 52));                // the knot
            return p;
        }
        private static Picture NineOfSwords()
        {
            uint[] night = { 0x8c6896ff, 0x846ec4ff };
            Picture p = new Picture(W, H);
            p.Gradient((0f, night[0]), (0.6f, night[1]), (1f, night[1]));
            // the blades on the wall, pointing alternately left and right
            for (int i = 0; i < 9; i++)
            {
                // Nine blades 4 rows apart, on rows 3 to 35, with even i running from x 3 to 46
                // and odd i reversed, so the ends alternate.
                int y = 3 + i * 4;
                if (i % 2 == 0) Sword(p, 3, y, 46, y); else Sword(p, 46, y, 3, y);
            }
            // Starting at x −1 pushes the post's left side past the picture edge.
            p.Blob(Rect(-1, 43, 4, 73), 0xf0a078ff, 0x54385cff, false);   // the bedpost
            // her, sitting up in bed
            p.Blob(Ellipse(4f, 47f, 26f, 64f), 0xffffffff, 0x54385cff);
            int hx = SmallCat(p, 19, 44, 0xffffffff, Scenes.Eyes.Open).Item1;
            p.Dots(0xbadcfaff, (hx + 9, 43), (hx + 9, 44), (hx + 10, 44));
            // the bed and the quilt
            Mask bed = Rect(4, 60, W, 73).Or(Ellipse(8f, 55f, 62f, 75f));
            p.Blob(bed, 0xffc4daff, 0x54385cff, false);
            // Here the interior is cut with Edge(true), while other shapes use Edge(false).
            Mask bedInside = bed.Minus(bed.Edge(true));
            // 7 by 7 checks: cells whose x/7 + y/7 is even take the lighter colour.
            p.Fill(bedInside.And(Where((x, y) => (x / 7 + y / 7) % 2 == 0)), 0xf0e8ffff);
            // flowers stamped on the quilt
            for (int y0 = 58; y0 < H; y0 += 7)
                for (int x0 = 9 + (int)(y0 / 7 % 2) * 7; x0 < W; x0 += 14)
                {
                    // A flower is stamped only where both its corner pixel and the one 2 pixels
                    // down and right lie inside the quilt.
                    if (!bedInside[x0, y0] || !bedInside[x0 + 2, y0 + 2]) continue;
                    // Sprite letter 'y' gets yellow and every other letter gets pink.
                    p.Stamp(Sprites.Flower, x0, y0, letter => letter == 'y' ? 0xf6c86eff : 0xd66e9cff);
                }
            // her paws on the quilt
            p.Blob(Ellipse(hx - 7, 54f, hx - 2, 58f).Or(Ellipse(hx + 2, 54f, hx + 7, 58f)), 0xffffffff, 0x54385cff);
            return p;
        }
        private static Picture TenOfSwords()
        {
            uint[] sky = { 0x8c6896ff, 0x846ec4ff, 0xb098e4ff, 0xffc4daff, 0xffe8a0ff };
            Picture p = new Picture(W, H);
            // Six stops, with the last two sharing a colour, so the part below 72% is flat.
            p.Gradient((0f, sky[0]), (0.3f, sky[1]), (0.5f, sky[2]), (0.62f, sky[3]), (0.72f, sky[4]), (1f, sky[4]));
            p.Dots(0xf0e8ffff, (4, 4), (13, 9), (24, 3), (35, 8), (45, 5), (8, 16), (41, 15));
            Mask ridge = Poly((-2f, 52f), (8f, 43f), (16f, 48f), (26f, 41f), (36f, 48f), (44f, 44f), (52f, 49f), (52f, 53f), (-2f, 53f));
            p.Fill(ridge, 0xb098e4ff); p.Fill(ridge.Edge(true), 0x846ec4ff);
            // The ground fill from row 52 covers the ridge polygon's bottom row.
            p.Fill(Where((x, y) => y >= 52), 0xd6c4f7ff); p.Run(0, 52, W, 0xb098e4ff);
            // ten swords stood in the ground in a row
            for (int i = 0; i < 10; i++)
            {
                // The −1 for i > 4 gives x 3, 8, 13, 18, 23 and then 27, 32, 37, 42, 47, so the
                // middle gap is 4 pixels rather than 5 and the row ends 2 pixels from each side.
                // Even i reach row 22 and odd i reach row 29.
                int x = 3 + i * 5 - (i > 4 ? 1 : 0);
                Sword(p, x, 60f, x, i % 2 == 0 ? 22 : 29);
            }
            // the cat, flopped on its back
            FloppedCat(p, 25, 55, 0xffffffff);
            p.Dots(0xf496baff, (25, 64));
            return p;
        }
        /// <summary>
        /// Numbers 2 to 9 select their own picture; any other value, including 1 or 10, falls
        /// through to the Ten of Wands. Each call builds a new picture.
        /// </summary>
        private static Picture WandsCard(int n) => n switch {
            2 => TwoOfWands(),
            3 => ThreeOfWands(),
            4 => FourOfWands(),
            5 => FiveOfWands(),
            6 => SixOfWands(),
            7 => SevenOfWands(),
            8 => EightOfWands(),
            9 => NineOfWands(),
            _ => TenOfWands(),
        };
        private static Picture TwoOfWands()
        {
            Picture p = new Picture(W, H);
            SuitSky(p, 0);
            Sparkles(p, 0xffffffff, (16, 5), (30, 9));
            // the sea and the headland
            p.Fill(Where((x, y) => y >= 34), 0xbadcfaff);
            // The headland ellipse is clipped above row 34, so it ends where the sea fill begins,
            // and the horizon line is drawn after it on that row.
            Mask head = Ellipse(26f, 27f, 62f, 41f).And(Where((x, y) => y < 34));
            p.Fill(head, 0xb4e6c8ff); p.Fill(head.Edge(true), 0x7ec4a0ff);
            p.Run(0, 34, W, 0x8cb8e8ff);
            Waves(p, 0x8cb8e8ff, (2, 38, 5), (38, 39, 6), (9, 43, 4), (42, 44, 5));
            Held(p, 0, 5, 14, 40); Held(p, 0, 42, 9, 44);
            // him, facing out toward the sea
            p.Blob(Ellipse(14f, 32f, 36f, 56f), 0xd67c60ff, 0x54385cff); // his cloak
            SittingCat(p, 25, 21, 0xffc8a6ff, Scenes.Eyes.Open, 0xfff9f2ff);
            p.Blob(Line(3.4f, (33, 41), (38, 39)), 0xffc8a6ff, 0x54385cff);          // his arm
            p.Blob(Ellipse(39f, 36f, 44f, 41f), 0xffc8a6ff, 0x54385cff);   // his paw
            p.Blob(Line(3.4f, (17, 41), (13, 42)), 0xffc8a6ff, 0x54385cff); // his other arm

            // the globe in his paw
            p.Blob(Circle(11f, 35.5f, 5.4f), 0xbadcfaff, 0x54385cff);
            p.Dots(0x7ec4a0ff, (8, 34), (9, 34), (9, 35), (8, 35), (13, 36), (13, 37), (12, 37), (14, 37));
            p.Dots(0x7ec4a0ff, (11, 32), (12, 32), (12, 33));
            p.Blob(Ellipse(9f, 40f, 14f, 44f), 0xffc8a6ff, 0x54385cff);                    // the paw holding it

            // the battlements, with flowers below them
            Mask edge = Rect(-1, 51, W, 73); for (int x = -3; x < W; x += 10) edge = edge.Or(Rect(x, 46, x + 5, 51));
            p.Blob(edge, 0xf0e8ffff, 0x54385cff, false);
            Mask edgeInside = edge.Minus(edge.Edge(false));
            // Mortar rows sit at 58 and 65, and the vertical joints shift 4 pixels per course.
            // Rows 53 to 58 use x % 8 == 0, rows 59 to 65 use x 4, 12 and so on, and from row 66
            // the offset of 8 brings the joints back to x 0, 8.
            p.Fill(edgeInside.And(Where((x, y) => y == 58 || y == 65 || (y > 52 && (x + (y > 58 ? 4 : 0) + (y > 65 ? 4 : 0)) % 8 == 0))), 0xd6c4f7ff); // the brickwork
            // The flowers go in after the brickwork so they sit on top of it.
            Roses(p, (20, 60)); Lilies(p, (27, 60));
            return p;
        }
    }
}
