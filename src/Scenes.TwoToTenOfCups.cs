/*
 * Paints the nine numbered cups scenes, and the cat figures they share, onto a W by H canvas. Each
 * card method builds a new Picture, paints a sky or gradient, and then lays shapes back to front,
 * relying on later fills covering earlier ones. Shapes are masks from Ellipse, Circle, Rect, Poly,
 * Line and Where, combined with Or, And and Minus before they are filled or blobbed. LittleCat
 * returns its head's result, and NineOfCups reads the first value of SittingCat's returned pair to
 * centre the shapes it paints over the cat.
 */
using System;

namespace KittyTarot;

internal static partial class Scenes
{
    // Hearts above the two cats' touching paws.
    private static Picture TwoOfCups()
    {
        var p = new Picture(W, H);
        SuitSky(p, Cups);
        Sparkles(p, 0xFFFFFFFFu, (5, 8), (44, 6), (7, 28), (43, 30));

        // Two rolling hills.
        var hills = Ellipse(-12f, 40f, 34f, 80f).Or(Ellipse(18f, 43f, 64f, 80f));
        p.Fill(hills, 0xB4E6C8FFu);
        p.Fill(hills.Edge(true), 0x7EC4A0FFu);
        Cottage(p, 21, 43, 0xFFE2CEFFu, 0xF496BAFFu);
        GroundBits(p, [(23, 62), (27, 68)], [(22, 67), (26, 58)]);

        // A wing on each side.
        var wing = CardFaces.Sprite(Sprites.Wing, Sprites.Two(0xFFFFFFFFu, 0x54385CFFu));
        // Both wings come from one sprite; the right one is mirrored and pasted at x 33 so the
        // pair frames the scene.
        p.Paste(wing, 10, 12);
        p.Paste(wing.Mirrored(), 33, 12);

        // The halo, and the bead at its root.
        var halo = Circle(21.5f, 13f, 3.8f).Or(Circle(27.5f, 13f, 3.8f))
            .Or(Poly((18f, 14.5f), (31f, 14.5f), (24.5f, 22f)));
        // The two circles and the downward triangle are merged first so they are blobbed as one
        // shape with one outline; the small pale circle drawn next sits on top of it.
        p.Blob(halo, 0xF496BAFFu, 0x54385CFFu);
        p.Fill(Circle(20.5f, 12f, 1.1f), 0xFFE4EEFFu);

        // The two cats, paws meeting at the cups.
        SittingCat(p, 10, 37, 0xF0E8FFFFu, Eyes.Happy, 0xFFFFFFFFu);
        SittingCat(p, 39, 37, 0xFFE2CEFFu, Eyes.Happy, 0xFFFFFFFFu);
        // The cups are pasted before the paws so the paw ovals on the next lines lie over the
        // cups' outer sides.
        p.Paste(CupPicture(), 14, 47);
        p.Paste(CupPicture().Mirrored(), 25, 47);
        p.Blob(Ellipse(14f, 53f, 19f, 57f), 0xF0E8FFFFu, 0x54385CFFu);   // left paw  14..19
        p.Blob(Ellipse(30f, 53f, 35f, 57f), 0xFFE2CEFFu, 0x54385CFFu);   // right paw 30..35
        Hearts(p, 0xF496BAFFu, (22, 41));
        return p;
    }

    // Three cats under two hearts, a cup and bubbles at their feet.
    private static Picture ThreeOfCups()
    {
        var p = new Picture(W, H);
        SuitSky(p, Cups);
        Sparkles(p, 0xFFFFFFFFu, (4, 6), (45, 8), (15, 16), (34, 14));
        Hearts(p, 0xF496BAFFu, (14, 26), (32, 24));

        // Ground fills every row from 58 down, then a darker run repaints row 58 itself as the
        // ground's top line.
        p.Fill(Where((x, y) => y >= 58), 0xB4E6C8FFu);
        p.Run(0, 58, W, 0x7EC4A0FFu);
        GroundBits(p, [(2, 61), (46, 62)], [(16, 60), (33, 61)]);

        // The two at the sides, then the one in the middle, a little higher.
        foreach (var (c, top, fur) in new[]
        {
            (8, 48, 0xF0E8FFFFu), (42, 48, 0xFFFFFFFFu), (25, 44, 0xBADCFAFFu),
        })
        {
            // The cup pip sits ten rows above each cat's top. For the middle cat, top 44 gives 34,
            // so the fur-coloured ovals span x 16 to 20 and 29 to 33 over rows 35 to 39, either
            // side of the cup and drawn after it.
            int ear = top - 10;
            SmallCat(p, c, top, fur, Eyes.Happy);
            Pip(p, Cups, c, ear);
            p.Blob(Ellipse(c - 9, ear + 1, c - 5, ear + 5).Or(Ellipse(c + 4, ear + 1, c + 8, ear + 5)),
                fur, 0x54385CFFu);
        }

        // A cup on the ground.
        p.Blob(Ellipse(14f, 64f, 20f, 69f), 0xF0A078FFu, 0x54385CFFu);
        // A one-pixel-wide, two-row mark at x 17 above the oval cup.
        p.Fill(Rect(17, 62, 17, 63), 0x58A480FFu);

        // Bubbles beside it.
        foreach (var (x, y) in new[] { (31f, 65f), (33.5f, 65f), (36f, 65f), (32f, 67.5f), (35f, 67.5f), (33.5f, 70f) })
        {
            // Six circles in rows of three, two and one make a small pile, each with its own
            // outline.
            p.Blob(Circle(x, y, 1.5f), 0xB098E4FFu, 0x54385CFFu);
        }
        return p;
    }

    // A stern cat sitting under a cloud, cups around it.
    private static Picture FourOfCups()
    {
        var p = new Picture(W, H);
        SuitSky(p, Cups);
        Sparkles(p, 0xFFFFFFFFu, (22, 5), (5, 46));

        // A post, and the cloud above.
        p.Blob(Rect(38, 26, 43, 58), 0xF0A078FFu, 0x54385CFFu);
        // A darker two-pixel strip inside the post's right side; the post runs to row 58 but the
        // ground filled later from row 54 covers its foot.
        p.Fill(Rect(41, 27, 42, 57), 0xD67C60FFu);
        var cloud = Circle(40f, 11f, 9f).Or(Circle(31f, 16f, 6.5f))
            .Or(Circle(47f, 19f, 7f)).Or(Circle(37f, 21f, 6f));
        // The trailing false is passed to the cloud blob alone here, unlike the post above.
        p.Blob(cloud, 0x7EC4A0FFu, 0x58A480FFu, false);
        // Speckles only the cloud's inside, with its edge removed, where 3x + 2y is a multiple of
        // 7; for example (0, 0) and (1, 2) qualify, giving a sparse diagonal dither.
        p.Fill(cloud.Minus(cloud.Edge(true)).And(Where((x, y) => (x * 3 + y * 2) % 7 == 0)), 0xB4E6C8FFu);
        p.Fill(Where((_, y) => y >= 54), 0xB4E6C8FFu);
        p.Run(0, 54, W, 0x7EC4A0FFu);
        GroundBits(p, [(3, 58), (45, 62)], [(14, 57), (46, 68)]);

        SittingCat(p, 29, 30, 0xF0E8FFFFu, Eyes.Stern, 0xFFFFFFFFu);
        // A fur-coloured bar across x 23 to 35 at row 49, drawn after the cat so it lies over its
        // body.
        p.Blob(Line(3.4f, (23f, 49f), (35f, 49f)), 0xF0E8FFFFu, 0x54385CFFu);

        Pip(p, Cups, 9, 65);
        Pip(p, Cups, 21, 67);
        Pip(p, Cups, 33, 65);
        // The fourth cup sits up by the cloud, and the paw drawn from the cloud next is painted
        // after it.
        Pip(p, Cups, 16, 21);
        PawFromCloud(p, 13f, 28f);
        return p;
    }

    // A cat seen from behind by the water, three tipped cups on the ground.
    private static Picture FiveOfCups()
    {
        var p = new Picture(W, H);
        // The second and third stops share one colour, so only the top 40 percent of the height
        // changes shade.
        p.Gradient([(0f, 0xD6C4F7FFu), (.4f, 0xE2F1FFFFu), (1f, 0xE2F1FFFFu)]);

        // Low hilltop.
        var hill = Ellipse(-12f, 15f, 28f, 40f).Or(Ellipse(20f, 18f, 64f, 40f)).And(Where((_, y) => y < 28));
        p.Fill(hill, 0xF0E8FFFFu);
        p.Fill(hill.Edge(true), 0xB098E4FFu);

        Castle(p, 33, 27);
        // Filled after the castle, so the water band from row 27 through 38 covers any part of the
        // castle at or below row 27.
        p.Fill(Where((_, y) => y >= 27 && y < 39), 0xBADCFAFFu);
        p.Run(0, 27, W, 0x8CB8E8FFu);

        Waves(p, 0x8CB8E8FFu, (20, 31, 5), (38, 34, 6), (24, 36, 4));

        // Two circles cut from the bottom of the rectangle give it a scalloped lower edge; it is
        // filled with fur and outlined in the cloak colour.
        var arms = Rect(-1, 28, 15, 34).Minus(Circle(3f, 35f, 3.6f)).Minus(Circle(11f, 35f, 3.6f));
        p.Blob(arms, 0xF0E8FFFFu, 0x8C6896FFu, false);
        p.Fill(Where((_, y) => y >= 39), 0xB4E6C8FFu);
        p.Run(0, 39, W, 0x7EC4A0FFu);
        Pip(p, Cups, 37, 47);
        Pip(p, Cups, 44, 55);
        BackCat(p, 19, 30, 0xF0E8FFFFu, tailRight: false, cloak: 0x8C6896FFu);

        foreach (var (sx, sy) in new[] { (8, 57), (21, 62), (35, 59) })
        {
            // Each tipped cup gets a flat oval under it; for the first, at (8, 57), the oval spans
            // x 1 to 11 and rows 61 to 66.
            var dish = Ellipse(sx - 7, sy + 4, sx + 3, sy + 9);
            p.Fill(dish, 0xFFC8A6FFu);
            p.Fill(dish.Edge(false), 0xF0A078FFu);
            // The key maps each sprite letter to its colour for this stamp.
            p.Stamp(Sprites.CupTipped, sx, sy, Key(('k', 0x54385CFFu), ('T', 0xFFC8A6FFu), ('w', 0xFFFFFFFFu), ('P', 0xF496BAFFu)));
        }
        return p;
    }

    // A tower and two cottages; cats and flowering cups in the garden.
    private static Picture SixOfCups()
    {
        var p = new Picture(W, H);
        SuitSky(p, Cups);
        Sparkles(p, 0xFFFFFFFFu, (4, 5), (22, 9));
        // The tower body and its triangular roof, with the roof drawn second so it caps the top
        // row.
        p.Blob(Rect(39, 12, 46, 40), 0xF0E8FFFFu, 0x8C6896FFu);
        p.Blob(Poly((37.5f, 12.5f), (42.5f, 4), (47.5f, 12.5f)), 0xF496BAFFu, 0x8C6896FFu);
        p.Fill(Rect(42, 18, 43, 21).Or(Rect(42, 28, 43, 31)), 0x8C6896FFu); // windows
        Cottage(p, 28, 40, 0xFFE2CEFFu, 0xF496BAFFu);
        Cottage(p, 17, 40, 0xFFF9F2FFu, 0x8CB8E8FFu);
        // Ground from row 40 is filled after both cottages, so their lower parts are covered and
        // they stand on the grass line.
        p.Fill(Where((_, y) => y >= 40), 0xB4E6C8FFu);
        p.Run(0, 40, W, 0x7EC4A0FFu);
        // The path's bottom corners lie at row 73, past the last row, so it runs off the card's
        // lower edge.
        p.Fill(Poly((30f, 41f), (34f, 41f), (40f, 73f), (22f, 73f)), 0xFFF8D6FFu); // path
        // A pale block at x 1 to 10, rows 41 to 58, with lighter rows 42 and 43 along its top.
        p.Blob(Rect(1, 41, 10, 58), 0xD6C4F7FFu, 0x54385CFFu);
        p.Fill(Rect(2, 42, 9, 43), 0xF0E8FFFFu);

        Pip(p, Cups, 6, 37);
        // Each CupFlower is drawn at the same point as the pip before it, so the flower sits on
        // that cup.
        CupFlower(p, 6, 37, 0xFFFFFFFFu);
        SmallCat(p, 19, 33, 0xF0E8FFFFu, Eyes.Happy);
        LittleCat(p, 41, 40, 0xFFFFFFFFu, Eyes.Open, armsUp: true);

        Pip(p, Cups, 31, 47);
        CupFlower(p, 31, 47, 0xFFFFFFFFu);
        CupFlower(p, 34, 48, 0xF496BAFFu);
        // A fur-coloured stroke and oval near x 23 to 28, rows 47 to 52, drawn after the middle
        // cups.
        p.Blob(Line(3f, (23f, 47f), (26f, 49f)), 0xF0E8FFFFu, 0x54385CFFu);
        p.Blob(Ellipse(24f, 48f, 28f, 52f), 0xF0E8FFFFu, 0x54385CFFu);

        // The front row of cups, each with a flower.
        foreach (var (x, color) in new[] { (7, 0xF496BAFFu), (19, 0xFFFFFFFFu), (31, 0xF496BAFFu), (43, 0xFFFFFFFFu) })
        {
            Pip(p, Cups, x, 67);
            CupFlower(p, x, 67, color);
        }
        return p;
    }

    // Seven cups on clouds, each holding a vision; a cat seen from behind.
    private static Picture SevenOfCups()
    {
        var p = new Picture(W, H);
        p.Gradient([(0f, 0xB098E4FFu), (.45f, 0xD6C4F7FFu), (1f, 0xE2F1FFFFu)]);
        p.Dots(0xF0E8FFFFu, (3, 3), (17, 2), (33, 3), (47, 5), (25, 20), (3, 30), (46, 31), (25, 36));

        (int x, int y)[] pos = [(9, 13), (25, 11), (41, 13), (16, 28), (34, 28), (7, 43), (43, 43)];
        // The index picks which vision goes above each cloud. Case 6, the seventh position, falls
        // to default and gets the ring.
        for (int i = 0; i < pos.Length; i++)
        {
            var (x, y) = pos[i];
            // Three overlapping circles five to six rows under the point form each cloud. The
            // vision is drawn in the rows above, and the pip comes last so the cup lies over the
            // cloud.
            Cloud(p, 0xFFFFFFFFu, 0xD6C4F7FFu,
                (x - 5, y + 5, 3f), (x, y + 6, 3.5f), (x + 5, y + 5, 3f));
            switch (i)
            {
                case 0: // a tower
                    // For position (9, 13) the tower spans x 7 to 10 and rows 4 to 10, with the
                    // roof triangle peaking at row 0.
                    p.Blob(Rect(x - 2, y - 9, x + 1, y - 3), 0xF0E8FFFFu, 0x54385CFFu);
                    p.Blob(Poly((x - 3.5f, y - 8.5f), (x - .5f, y - 13), (x + 2.5f, y - 8.5f)), 0xF496BAFFu, 0x54385CFFu);
                    break;
                case 1: // star
                    p.Blob(Mask.Star(W, H, x - .5f, y - 7, 4.2f, 1.9f, 5), 0xFFE8A0FFu, 0x54385CFFu);
                    break;
                case 2: // heart
                    p.Stamp(Sprites.Heart7, x - 4, y - 10, Sprites.Two(0xF496BAFFu, 0x54385CFFu));
                    break;
                case 3: // a fish
                    p.Blob(Ellipse(x - 5, y - 11, x + 1, y - 6)
                        .Or(Poly((x + 1, y - 8.5f), (x + 4.5f, y - 12), (x + 4.5f, y - 5))), 0xFFC8A6FFu, 0x54385CFFu);
                    p.Dots(0x54385CFFu, (x - 3, y - 9));
                    break;
                case 4: // three gems
                    // Each colour function gives white for 'w' and the gem's own colour for every
                    // other letter; three offsets stack the gems.
                    p.Stamp(Sprites.Gem4, x - 4, y - 8, c => c == 'w' ? 0xFFFFFFFFu : 0xF496BAFFu);
                    p.Stamp(Sprites.Gem4, x, y - 9, c => c == 'w' ? 0xFFFFFFFFu : 0x8CB8E8FFu);
                    p.Stamp(Sprites.Gem4, x - 2, y - 12, c => c == 'w' ? 0xFFFFFFFFu : 0xF6C86EFFu);
                    break;
                case 5: // a cat's head
                    p.Blob(Circle(x - 3.5f, y - 9, 1.8f).Or(Circle(x + 2.5f, y - 9, 1.8f)), 0xFFC4DAFFu, 0x54385CFFu);
                    p.Blob(Ellipse(x - 4, y - 9, x + 3, y - 3), 0xF0E8FFFFu, 0x54385CFFu);
                    p.Dots(0x54385CFFu, (x - 2, y - 6), (x + 1, y - 6));
                    p.Dots(0xF496BAFFu, (x - 1, y - 5), (x, y - 5));
                    break;
                default: // a ring
                    // The inner circle is removed from the outer one, leaving a band 2.4 wide
                    // around the hole.
                    var ring = Circle(x - .5f, y - 7.5f, 4.2f).Minus(Circle(x - .5f, y - 7.5f, 1.8f));
                    p.Blob(ring, 0x7EC4A0FFu, 0x58A480FFu);
                    p.Dots(0xF496BAFFu, (x - 3, y - 10), (x + 2, y - 6));
                    break;
            }
            Pip(p, Cups, x, y);
        }
        // Drawn last, so the cat seen from behind lies over any lower clouds it reaches.
        BackCat(p, 25, 49, 0x8C6896FFu, tailRight: true);
        return p;
    }

    // A cat seen from behind on the shore, mountains and the moon ahead, cups at its feet.
    private static Picture EightOfCups()
    {
        var p = new Picture(W, H);
        p.Gradient([(0f, 0x846EC4FFu), (.35f, 0xB098E4FFu), (.7f, 0xD6C4F7FFu), (1f, 0xD6C4F7FFu)]);
        p.Dots(0xF0E8FFFFu, (4, 4), (14, 10), (24, 5), (46, 20), (5, 20), (30, 15));
        // A checkered halo: only pixels in radius 8.5 with x + y even get the lighter shade, and
        // the solid moon disc painted next covers its middle.
        p.Fill(Circle(39f, 10f, 8.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xD6C4F7FFu);
        p.Blob(Circle(39f, 10f, 6.2f), 0xFFF8D6FFu, 0x54385CFFu);
        p.Dots(0x54385CFFu, (36, 10), (37, 11), (38, 10), (41, 10), (42, 11), (43, 10));
        p.Dots(0xFFC4DAFFu, (35, 12), (44, 12));

        var top = Poly((-2f, 46f), (6, 29), (12, 37), (20, 24), (28, 37), (36, 28), (44, 38), (52, 30), (52, 46));
        p.Fill(top, 0xD6C4F7FFu);
        (int x, int y)[] tops = [(6, 29), (20, 24), (36, 28)];
        // Snow covers the mountain within four columns of each listed peak, down to three or four
        // rows below it, depending on whether x + y is odd. At peak (20, 24), pixel (22, 27) has
        // an odd sum, so its limit is 28 and it is snow.
        p.Fill(top.And(Where((x, y) => Array.Exists(tops, k => y <= k.y + 3 + (x + y) % 2 && Math.Abs(x - k.x) <= 4))), 0xFFFFFFFFu);
        p.Fill(top.Edge(true), 0x846EC4FFu);
        p.Fill(Where((_, y) => y >= 44), 0x8CB8E8FFu);
        p.Run(0, 44, W, 0x6896D2FFu);
        Waves(p, 0x6896D2FFu, (3, 48, 5), (14, 51, 4));

        // The shore, with the cat sitting on it.
        var kitten = Poly((22f, 46f), (52, 42), (52, 73), (-2, 73), (-2, 55), (10, 53));
        // The shore polygon, though named kitten, is filled and edged as land before the cat is
        // drawn onto it.
        p.Fill(kitten, 0xF0E8FFFFu);
        p.Fill(kitten.Edge(true), 0xB098E4FFu);
        // A thin stick from (44, 30) to (43, 51), then a fur-coloured oval at x 41 to 45 drawn
        // over it after the cat.
        p.Blob(Line(2f, (44f, 30f), (43f, 51f)), 0xF0A078FFu, 0x54385CFFu);
        KittenBack(p, 30, 33, 0xF0E8FFFFu, 0xD66E9CFFu, 0xF496BAFFu, false);
        p.Blob(Ellipse(41f, 39f, 45f, 43f), 0xF0E8FFFFu, 0x54385CFFu);

        // Three cups in the upper row and five in the lower make the eight.
        foreach (int c in new[] { 10, 19, 37 })
        {
            Pip(p, Cups, c, 59);
        }
        foreach (int c in new[] { 6, 15, 24, 33, 42 })
        {
            Pip(p, Cups, c, 67);
        }
        return p;
    }

    // A cat sitting before a wall lined with nine cups.
    private static Picture NineOfCups()
    {
        var p = new Picture(W, H);
        // The first two stops are equal, so the top 60 percent is flat and only the rest shades
        // toward the second colour.
        p.Gradient([(0f, 0xFFF8D6FFu), (.6f, 0xFFF8D6FFu), (1f, 0xFFE2CEFFu)]);
        p.Fill(Where((_, y) => y >= 64), 0xFFC8A6FFu);
        p.Run(0, 64, W, 0xF0A078FFu);

        // The wall, scalloped along its lower edge.
        var table = Rect(-1, 14, W, 36);
        // Circles of radius 3 every six columns, centred at x 2.5, 8.5 up to 44.5 on row 36, are
        // merged into the wall's bottom to scallop it.
        for (int x = 2; x < W; x += 6)
        {
            table = table.Or(Circle(x + .5f, 36f, 3f));
        }
        p.Blob(table, 0xBADCFAFFu, 0x54385CFFu, false);
        // Darker stripes run down the wall's inside where x is 5 more than a multiple of 6 and
        // below row 29, so they fall between the scallop centres.
        p.Fill(table.Minus(table.Edge(true)).And(Where((x, y) => x % 6 == 5 && y > 29)), 0x8CB8E8FFu);
        // Light lines at rows 15 and 28 and a dark line at row 29 span x 0 to 49, drawn over the
        // wall.
        p.Fill(Rect(0, 15, 49, 15).Or(Rect(0, 28, 49, 28)), 0xE2F1FFFFu);
        p.Fill(Rect(0, 29, 49, 29), 0x8CB8E8FFu);

        // Five cups on row 10 and four on row 24 make the nine.
        foreach (int x in new[] { 5, 15, 25, 35, 45 })
        {
            Pip(p, Cups, x, 10);
        }
        foreach (int x in new[] { 10, 20, 30, 40 })
        {
            Pip(p, Cups, x, 24);
        }

        // A bench, then the cat in front of the wall.
        p.Blob(Rect(8, 60, 41, 66), 0xF0A078FFu, 0x54385CFFu);
        p.Fill(Rect(9, 61, 40, 61), 0xFFC8A6FFu);
        // The first value SittingCat returns becomes the centre for the oval and stroke drawn over
        // the cat. The oval is cut off below row 37.
        int c = SittingCat(p, 25, 37, 0xF0E8FFFFu, Eyes.Happy, 0xFFFFFFFFu).Item1;
        p.Blob(Line(3.4f, (19f, 56f), (31f, 56f)), 0xF0E8FFFFu, 0x54385CFFu);
        p.Blob(Ellipse(c - 6, 32f, c + 6, 39f).And(Where((_, y) => y <= 37)), 0xD66E9CFFu, 0x54385CFFu);
        p.Blob(Line(2f, (c + 4, 33f), (c + 8, 28f)), 0xFFFFFFFFu, 0x54385CFFu);
        return p;
    }

    // A cottage under a rainbow, an arch of ten cups, and a cat family in front.
    private static Picture TenOfCups()
    {
        var p = new Picture(W, H);
        SuitSky(p, Cups);

        // The rainbow, band by band.
        uint[] bands = [0xFFC4DAFFu, 0xFFC8A6FFu, 0xFFE8A0FFu, 0xB4E6C8FFu, 0x8CB8E8FFu, 0xB098E4FFu];
        // Each band is an outer ellipse with one inset two pixels further cut out, so every band
        // is two pixels thick. Band 0 keeps the area between x 0 to 49, rows 4 to 80, and x 2 to
        // 47, rows 6 to 78.
        for (int i = 0; i < bands.Length; i++)
        {
            var band = Ellipse(i * 2, 4 + i * 2, 49 - i * 2, 80 - i * 2)
                .Minus(Ellipse(i * 2 + 2, 6 + i * 2, 47 - i * 2, 78 - i * 2));
            // The ellipses reach below the canvas, so the mask keeps only rows above 46 as the
            // arch. The ground filled from row 45 then repaints the bottom row.
            p.Fill(band.And(Where((_, y) => y < 46)), bands[i]);
        }
        p.Fill(Where((_, y) => y >= 45), 0xB4E6C8FFu);
        p.Run(0, 45, W, 0x7EC4A0FFu);
        Cottage(p, 21, 45, 0xFFE2CEFFu, 0xF496BAFFu);
        GroundBits(p, [(2, 50), (45, 68)], [(38, 66), (4, 68), (46, 52)]);

        // cups in an arch
        (int x, int y)[][] rings =
        [
            [(21, 11), (28, 11)],
            [(15, 15), (34, 15)],
            [(11, 21), (38, 21)],
            [(8, 27), (41, 27)],
            [(7, 34), (42, 34)],
        ];
        // Five pairs of points, mirrored around the centre, give the ten cups of the arch.
        foreach (var ring in rings)
        {
            foreach (var (x, y) in ring)
            {
                Pip(p, Cups, x, y);
            }
        }

        // These strokes match the fur of the two back cats drawn next, so those cats paint over
        // any part they overlap.
        p.Blob(Line(3f, (5f, 60f), (2, 50)), 0xF0E8FFFFu, 0x54385CFFu);
        p.Blob(Line(3f, (35f, 60f), (38, 50)), 0xFFFFFFFFu, 0x54385CFFu);
        BackCat(p, 12, 45, 0xF0E8FFFFu, tailRight: false);
        BackCat(p, 28, 45, 0xFFFFFFFFu, tailRight: true);
        LittleCat(p, 43, 50, 0xBADCFAFFu, Eyes.Happy, armsUp: true);
        LittleCat(p, 20, 56, 0xD6C4F7FFu, Eyes.Happy, armsUp: true);
        return p;
    }

    // A small cat facing us, optionally with both arms raised.
    private static (int, int) LittleCat(Picture p, int c, int top, uint fur, Eyes eyes, bool armsUp = false)
    {
        // The arms are drawn before the body so the body oval covers their inner ends.
        if (armsUp)
        {
            var arms = Line(2.6f, (c - 4, top + 12), (c - 8, top + 6))
                .Or(Line(2.6f, (c + 4, top + 12), (c + 8, top + 6)));
            p.Blob(arms, fur, 0x54385CFFu);
        }
        p.Blob(Ellipse(c - 6, top + 8, c + 6, top + 21), fur, 0x54385CFFu);
        p.Blob(Ellipse(c - 4, top + 17, c - 1, top + 20).Or(Ellipse(c + 1, top + 17, c + 4, top + 20)), fur, 0x54385CFFu);
        // The head is drawn last over the body's top; its result is what this method returns.
        return CatHead(p, c - 5, top, c + 5, top + 9, fur, eyes, 0xFFE8A0FFu, 0u, 0u);
    }

    // A cat seen from behind; the body takes the cloak colour when one is given.
    private static void BackCat(Picture p, int c, int top, uint fur, bool tailRight, uint cloak = 0u)
    {
        // A side of 1 or -1 mirrors the tail. For c 19, top 30 and a left tail, the stroke runs
        // through (13, 56), (8, 53) and (7.5, 47).
        int side = tailRight ? 1 : -1;
        p.Blob(Line(3f, (c + side * 6, top + 26), (c + side * 11, top + 23), (c + side * 11.5f, top + 17)), fur, 0x54385CFFu);
        // A cloak of 0 means none is given, so the body takes the fur colour; a cloak equal to 0
        // itself cannot be chosen.
        p.Blob(Ellipse(c - 8, top + 9, c + 8, top + 28), cloak != 0u ? cloak : fur, 0x54385CFFu);
        var ears = Poly((c - 7.5f, top + 6), (c - 6.5f, top - 5), (c - 1, top + 1))
            .Or(Poly((c + 7.5f, top + 6), (c + 6.5f, top - 5), (c + 1, top + 1)));
        p.Blob(ears, fur, 0x54385CFFu);
        // The head is drawn after the ears so it covers their bases.
        p.Blob(Ellipse(c - 7, top, c + 7, top + 12), fur, 0x54385CFFu);
    }

    // A smaller cat seen from behind, for the distance.
    private static void FarCat(Picture p, int c, int top, uint fur, bool tailRight)
    {
        int side = tailRight ? 1 : -1;
        // The same tail, body, ears and head order as BackCat, at a smaller size: the body is 10
        // wide against 16.
        p.Blob(Line(2.6f, (c + side * 3, top + 14), (c + side * 7, top + 12), (c + side * 7.5f, top + 8)), fur, 0x54385CFFu);
        p.Blob(Ellipse(c - 5, top + 6, c + 5, top + 16), fur, 0x54385CFFu);
        var ears = Poly((c - 4.5f, top + 4), (c - 4, top - 3.5f), (c - .5f, top + 1))
            .Or(Poly((c + 4.5f, top + 4), (c + 4, top - 3.5f), (c + .5f, top + 1)));
        p.Blob(ears, fur, 0x54385CFFu);
        p.Blob(Ellipse(c - 4, top, c + 4, top + 8), fur, 0x54385CFFu);
    }
}
