/*
 * Each scene is built as a fresh W by H Picture painted back to front: a gradient sky first, then
 * ground and scenery, then figures, with each later shape covering what is already there. Shapes
 * are masks (circles, ellipses, polygons, thick lines and Where predicates) combined with And, Or
 * and Minus, then painted with Fill, or with Blob, which also takes the dark outline colour used
 * throughout. SmallCat wraps CatHead with a body and feet and passes back the point CatHead
 * returns, so Moon can place props relative to each cat. The methods share no state beyond the
 * helpers and the W and H sizes.
 */
namespace KittyTarot;

using System;

internal static partial class Scenes
{
    private static Picture Moon()
    {
        Picture pic = new Picture(W, H);
        pic.Gradient(new[] { (0f, 0x846EC4FFu), (0.5f, 0xB098E4FFu), (1f, 0xB098E4FFu) });
        pic.Dots(0xF0E8FFFFu, new[] { (4, 4), (12, 9), (40, 5), (46, 13), (3, 20), (45, 26) });
        // Dithered halo behind the moon.
        pic.Fill(Circle(24.5f, 15f, 13.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xD6C4F7FFu);
        pic.Blob(Circle(24.5f, 15f, 10.5f), 0xFFF8D6FFu, 0x54385CFFu, true);
        pic.Fill(Circle(20f, 10f, 1.6f).Or(Circle(30f, 19f, 1.3f)).Or(Circle(28f, 8f, 1f)), 0xFFE8A0FFu);
        // Dark dots form the closed eyes and mouth, and the pink pairs below are cheeks.
        pic.Dots(0x54385CFFu, new[] { (19, 15), (20, 16), (21, 15), (28, 15), (29, 16), (30, 15), (24, 18), (25, 18) });
        pic.Dots(0xFFC4DAFFu, new[] { (17, 17), (18, 17), (31, 17), (32, 17) });
        Sparkles(pic, 0xFFE8A0FFu, new[] { (14, 29), (34, 30), (22, 33) });

        Mask hills = Poly(new[] { (-2f, 46f), (8f, 38f), (16f, 42f), (25f, 35f), (34f, 42f), (42f, 37f), (52f, 46f), (52f, 50f), (-2f, 50f) });
        pic.Fill(hills, 0xD6C4F7FFu);
        pic.Fill(hills.Edge(true), 0x846EC4FFu);

        // The two towers.
        foreach (int left in new[] { 1, 41 })
        {
            // Body and a cap one pixel wider on each side, then a 2 by 3 window; with left = 1 the
            // body spans x 1 to 8 and the cap x 0 to 9.
            pic.Blob(Rect(left, 28, left + 7, 52), 0xF0E8FFFFu, 0x54385CFFu, true);
            pic.Blob(Rect(left - 1, 26, left + 8, 28), 0xF0E8FFFFu, 0x54385CFFu, true);
            pic.Fill(Rect(left + 3, 32, left + 4, 34), 0xFFE8A0FFu);
        }

        // Grass is filled after the towers, whose bodies reach row 52, so their bases sit behind
        // the grass from row 48 down.
        pic.Fill(Where((x, y) => y >= 48), 0x7EC4A0FFu);
        pic.Run(0, 48, W, 0x58A480FFu);
        pic.Fill(Poly(new[] { (24.5f, 37f), (25.5f, 37f), (27f, 44f), (24f, 50f), (29f, 60f), (21f, 60f), (22f, 50f), (25f, 44f) }), 0xFFE2CEFFu);

        // The pond is painted after the path, so the pond covers the path's lower end.
        Mask pond = Ellipse(13f, 60f, 37f, 76f);
        pic.Fill(pond, 0xBADCFAFFu);
        pic.Fill(pond.Edge(true), 0x8CB8E8FFu);
        pic.Run(18, 66, 4, 0x8CB8E8FFu);
        pic.Run(27, 69, 5, 0x8CB8E8FFu);
        pic.Stamp(Sprites.Crayfish, 22, 59, Key(new[] { ('k', 0x54385CFFu), ('p', 0xF496BAFFu) }));

        (int leftCat, _) = SmallCat(pic, 10, 45, 0xFFFFFFFFu, Eyes.Happy, true);
        pic.Fill(Rect(leftCat - 5, 55, leftCat + 5, 55), 0xF496BAFFu);
        pic.Blob(Circle(leftCat, 57f, 1.3f), 0xFFE8A0FFu, 0x54385CFFu, true);

        (int rightCat, int rightHead) = SmallCat(pic, 40, 45, 0xFFC8A6FFu, Eyes.Happy, true);
        // Dots are placed relative to the right cat's head point, so they move with the cat if its
        // centre changes.
        pic.Dots(0x54385CFFu, new[] { (rightCat - 5, 37), (rightCat - 5, 38), (rightCat + 5, 37), (rightCat + 5, 38) });
        pic.Dots(0xF0A078FFu, new[]
        {
            (rightCat - 4, rightHead - 2), (rightCat + 4, rightHead - 2), (rightCat - 1, 47), (rightCat + 1, 47),
            (rightCat - 3, 58), (rightCat + 3, 60), (rightCat + 4, 57),
        });
        return pic;
    }

    /// <summary>
    /// Draws body and feet before the head so the head overlaps them; with centre 10 and top 45 the
    /// body ellipse spans x 3 to 17 and y 53 to 67, and the head box spans x 4 to 16 and y 45 to
    /// 55.
    /// </summary>
    private static (int, int) SmallCat(Picture pic, int centre, int top, uint fur, Eyes eyes, bool singing = false)
    {
        pic.Blob(Ellipse(centre - 7, top + 8, centre + 7, top + 22), fur, 0x54385CFFu, true);
        pic.Blob(Ellipse(centre - 5, top + 19, centre - 1, top + 22).Or(Ellipse(centre + 1, top + 19, centre + 5, top + 22)), fur, 0x54385CFFu, true);
        (int x, int y) = CatHead(pic, centre - 6, top, centre + 6, top + 10, fur, eyes, 0xFFE8A0FFu, 0u, 0u);
        if (singing)
        {
            // The mouth is placed three rows below the point CatHead returns; the pink pixel is
            // set after the dots so it sits between the two dark corners.
            int mouth = y + 3;
            pic.Dots(0x54385CFFu, new[] { (x - 1, mouth + 1), (x + 1, mouth + 1), (x, mouth + 2) });
            pic[x, mouth + 1] = 0xD66E9CFFu;
        }
        return (x, y);
    }

    private static Picture Sun()
    {
        Picture pic = new Picture(W, H);
        pic.Gradient(new[] { (0f, 0xFFF8D6FFu), (0.45f, 0xE2F1FFFFu), (1f, 0xE2F1FFFFu) });

        // Sixteen rays, long and short by turns.
        for (int ray = 0; ray < 16; ray++)
        {
            // Sixteen steps of pi/8 go once round the circle; ray 0 runs from (35.5, 13) to (40,
            // 13), and ray 4 points straight down from (25, 23.5) to (25, 28).
            double angle = ray * Math.PI / 8d;
            float dx = (float)Math.Cos(angle);
            float dy = (float)Math.Sin(angle);
            float reach = ray % 2 == 0 ? 15f : 12.5f;
            pic.Fill(Line(1.6f, new[] { (25f + dx * 10.5f, 13f + dy * 10.5f), (25f + dx * reach, 13f + dy * reach) }), 0xF6C86EFFu);
        }
        pic.Blob(Circle(25f, 13f, 9.5f), 0xFFE8A0FFu, 0x54385CFFu, false);
        // A lighter disc offset up and left inside the sun gives it a highlight.
        pic.Fill(Circle(23f, 11f, 4.5f), 0xFFF8D6FFu);
        pic.Dots(0x54385CFFu, new[] { (20, 12), (21, 11), (22, 12), (28, 12), (29, 11), (30, 12), (23, 16), (24, 17), (25, 17), (26, 17), (27, 16) });
        pic.Dots(0xF496BAFFu, new[] { (18, 14), (19, 14), (31, 14), (32, 14) });

        foreach ((int x, int y) in new[] { (3, 33), (47, 31) })
        {
            // Each stem is one column from the flower's centre down to row 42, and the bloom drawn
            // next covers its top.
            pic.Fill(Rect(x, y, x, 42), 0x58A480FFu);
            Mask bloom = Circle(x, y, 3.6f);
            pic.Blob(bloom, 0xFFE8A0FFu, 0x54385CFFu, true);
            // The checker shading is clipped to the bloom minus its edge, so the outline stays
            // unbroken.
            pic.Fill(bloom.And(Where((px, py) => (px + py) % 2 == 0)).Minus(bloom.Edge(false)), 0xF6C86EFFu);
            pic.Blob(Circle(x, y, 1.6f), 0xF0A078FFu, 0x54385CFFu, true);
        }

        // Brick wall.
        Mask wall = Rect(-1, 40, W, 50);
        pic.Blob(wall, 0xF0E8FFFFu, 0x54385CFFu, false);
        // Mortar is a line on row 45, with vertical joints at x = 4, 10, 16 and so on above it and
        // x = 1, 7, 13 and so on below, so the bricks stagger by three columns.
        pic.Fill(wall.Minus(wall.Edge(false)).And(Where((x, y) => y == 45 || (y < 45 ? (x + 2) % 6 == 0 : (x + 5) % 6 == 0))), 0xD6C4F7FFu);

        pic.Fill(Where((x, y) => y >= 51), 0xB4E6C8FFu);
        pic.Run(0, 51, W, 0x7EC4A0FFu);
        GroundBits(pic, new[] { (4, 66), (44, 64) }, new[] { (8, 69), (42, 69), (24, 69) });

        pic.Paste(Pony(0xFFE8A0FFu), 0, 5);
        pic.Blob(Line(2f, new[] { (13f, 45f), (9f, 9f) }), 0xF0A078FFu, 0x54385CFFu, true);
        Mask banner = Poly(new[] { (9f, 10f), (-1f, 7f), (1f, 12f), (-1f, 17f), (10f, 18f) });
        pic.Blob(banner, 0xF496BAFFu, 0x54385CFFu, true);
        // A single lighter stripe on row 13, kept inside the banner's outline.
        pic.Fill(banner.Minus(banner.Edge(false)).And(Where((x, y) => y == 13)), 0xFFC4DAFFu);

        // Key maps each sprite letter to a colour.
        pic.Stamp(Sprites.Kitten, 14, 28, Key(new[]
        {
            ('k', 0x54385CFFu), ('w', 0xFFC8A6FFu), ('p', 0xFFC4DAFFu), ('R', 0xD66E9CFFu),
            ('P', 0xF496BAFFu), ('m', 0x7EC4A0FFu), ('y', 0xF6C86EFFu),
        }));
        pic.Dots(0xF0A078FFu, new[] { (19, 31), (21, 31), (20, 32) });
        pic.Blob(Ellipse(10f, 38f, 14f, 42f), 0xFFC8A6FFu, 0x54385CFFu, true);
        Hearts(pic, 0xF496BAFFu, new[] { (40, 17), (3, 23) });
        return pic;
    }

    private static Picture Judgement()
    {
        Picture pic = new Picture(W, H);
        pic.Gradient(new[] { (0f, 0xF0E8FFFFu), (0.4f, 0xE2F1FFFFu), (1f, 0xE2F1FFFFu) });

        Mask peaks = Poly(new[] { (-2f, 52f), (6f, 38f), (12f, 44f), (20f, 34f), (28f, 44f), (36f, 36f), (44f, 44f), (52f, 38f), (52f, 52f) });
        pic.Fill(peaks, 0xFFFFFFFFu);
        // (x / 3) % 2 flips every three columns, so the shadow starts at row 44 for x 0 to 2 and
        // row 45 for x 3 to 5, giving a stepped snow line.
        pic.Fill(peaks.And(Where((x, y) => y >= 44 + x / 3 % 2)), 0xF0E8FFFFu);
        pic.Fill(peaks.Edge(true), 0xD6C4F7FFu);

        pic.Fill(Where((x, y) => y >= 50), 0xBADCFAFFu);
        pic.Run(0, 50, W, 0x8CB8E8FFu);
        foreach ((int x, int y, int length) in new[] { (2, 55, 4), (40, 56, 5), (20, 69, 6), (44, 68, 4), (5, 70, 3) })
            pic.Run(x, y, length, 0x8CB8E8FFu);

        // The angel: wings, robe, head.
        Mask wing = Poly(new[] { (22f, 14f), (15f, 7f), (8f, 4f), (5f, 7f), (7f, 11f), (5f, 15f), (9f, 18f), (15f, 18f), (20f, 19f) });
        // Joining the wing with its Mirror gives both wings one shared outline.
        pic.Blob(wing.Or(Mirror(wing)), 0xFFFFFFFFu, 0x54385CFFu, true);
        pic.Blob(Poly(new[] { (21f, 15f), (29f, 15f), (31f, 24f), (19f, 24f) }), 0xFFC4DAFFu, 0x54385CFFu, true);
        (int headX, int headY) = CatHead(pic, 19, 5, 31, 16, 0xFFF8D6FFu, Eyes.Happy, 0xFFE8A0FFu, 0u, 0u);
        Cloud(pic, 0xFFFFFFFFu, 0xD6C4F7FFu, new[] { (3f, 24f, 4f), (10f, 22f, 4.5f), (17f, 25f, 4f), (25f, 23f, 5f), (33f, 25f, 4f), (40f, 22f, 4.5f), (47f, 24f, 4f) });

        // The trumpet runs from a point below and left of the angel's head, taken from CatHead's
        // result, down to (12, 30).
        Mask trumpet = Line(2f, new[] { (headX - 2f, headY + 5f), (12f, 30f) }).Or(Poly(new[] { (13f, 28f), (7f, 34f), (11f, 36f), (15f, 31f) }));
        pic.Blob(trumpet, 0xF6C86EFFu, 0x54385CFFu, true);
        Mask flag = Rect(9, 31, 16, 38);
        // Subtracting the trumpet keeps the banner and its cross from painting over the trumpet
        // already drawn.
        pic.Blob(flag.Minus(trumpet), 0xFFFFFFFFu, 0x54385CFFu, true);
        pic.Fill(Rect(12, 33, 13, 37).Or(Rect(10, 34, 15, 35)).Minus(trumpet), 0xF496BAFFu);

        // Cats rising from their boxes.
        foreach ((int x, int y, uint fur) in new[] { (2, 52, 0xB098E4FFu), (18, 55, 0xFFC4DAFFu), (34, 52, 0xFFC8A6FFu) })
        {
            // Arms are drawn first so the head and box cover their lower ends; for x = 18 and y =
            // 55 the box spans x 18 to 32 and y 59 to 68.
            pic.Blob(Line(2.6f, new[] { (x + 3f, y + 3f), (x - 0.5f, y - 3f) }).Or(Line(2.6f, new[] { (x + 11f, y + 3f), (x + 14.5f, y - 3f) })), fur, 0x54385CFFu, true);
            pic.Blob(Ellipse(x - 3, y - 7, x + 1, y - 3).Or(Ellipse(x + 13, y - 7, x + 17, y - 3)), fur, 0x54385CFFu, true);
            CatHead(pic, x + 2, y - 5, x + 12, y + 3, fur, Eyes.Happy, 0xFFE8A0FFu, 0u, 0u);
            Mask box = Rect(x, y + 4, x + 14, y + 13);
            pic.Blob(box, 0xFFC8A6FFu, 0x54385CFFu, true);
            pic.Fill(Rect(x + 1, y + 5, x + 13, y + 5), 0xF0A078FFu);
            // Box flaps are triangles out from the top corners, drawn last so they sit over the
            // box outline.
            pic.Blob(Poly(new (float, float)[] { (x, y + 4f), (x - 3f, y + 1f), (x - 1f, y + 4f) })
                .Or(Poly(new (float, float)[] { (x + 14f, y + 4f), (x + 17f, y + 1f), (x + 15f, y + 4f) })), 0xFFE2CEFFu, 0x54385CFFu, true);
        }
        return pic;
    }

    private static Picture World()
    {
        Picture pic = new Picture(W, H);
        pic.Gradient(new[] { (0f, 0xE2F1FFFFu), (0.5f, 0xF0E8FFFFu), (1f, 0xE2F1FFFFu) });
        Sparkles(pic, 0xFFFFFFFFu, new[] { (15, 3), (34, 2), (2, 34), (46, 36), (14, 66), (35, 67) });
        FourCreatures(pic);

        // The ring is the outer ellipse minus the inner one, about five pixels thick on each side.
        Mask wreath = Ellipse(8f, 9f, 41f, 63f).Minus(Ellipse(13f, 14f, 36f, 58f));
        pic.Blob(wreath, 0x7EC4A0FFu, 0x54385CFFu, true);
        pic.Fill(wreath.Minus(wreath.Edge(false)).And(Where((x, y) => (x * 3 + y * 2) % 7 == 0)), 0xB4E6C8FFu);
        // This dark speckle is painted after the light one, so it wins where both patterns hit; at
        // (1, 2) both 3 + 4 = 7 and 5 + 6 = 11 match, and the pixel ends dark.
        pic.Fill(wreath.Minus(wreath.Edge(false)).And(Where((x, y) => (x * 5 + y * 3) % 11 == 0)), 0x58A480FFu);
        foreach ((int x, int y) in new[] { (9, 25), (39, 27), (10, 46), (38, 44), (17, 59), (31, 58) })
            pic.Stamp(Sprites.Flower, x - 1, y - 1, letter => letter == 'y' ? 0xF6C86EFFu : 0xF496BAFFu);

        // Bows at the top and bottom of the wreath.
        foreach (int y in new[] { 8, 61 })
        {
            // Two triangles meet at the knot point (24.5, y + 1.5), and the knot circle drawn next
            // covers their join.
            pic.Blob(Poly(new[] { (24.5f, y + 1.5f), (19f, y - 1f), (19f, y + 4f) })
                .Or(Poly(new[] { (24.5f, y + 1.5f), (30f, y - 1f), (30f, y + 4f) })), 0xF496BAFFu, 0x54385CFFu, true);
            pic.Blob(Circle(24.5f, y + 1.5f, 1.6f), 0xD66E9CFFu, 0x54385CFFu, true);
        }

        // The dancing cat.
        uint fur = 0xFFFFFFFFu;
        pic.Blob(Line(3.4f, new[] { (23.5f, 43f), (23.5f, 54f) }), fur, 0x54385CFFu, true);
        pic.Blob(Ellipse(21f, 53f, 25f, 56f), fur, 0x54385CFFu, true);
        pic.Blob(Line(3.4f, new[] { (27f, 43f), (30f, 48f), (33f, 46f) }), fur, 0x54385CFFu, true);
        Mask body = Ellipse(20f, 28f, 30f, 45f);
        pic.Blob(body, fur, 0x54385CFFu, true);
        // Colour patches are clipped to the body minus its edge, so the outline survives.
        pic.Fill(body.Minus(body.Edge(false)).And(Line(3f, new[] { (20f, 31f), (30f, 43f) })), 0xB098E4FFu);
        pic.Fill(body.Minus(body.Edge(false)).And(Ellipse(25f, 36f, 31f, 45f)), 0xFFC8A6FFu);
        pic.Blob(Line(3f, new[] { (21f, 33f), (17.5f, 30.5f) }), fur, 0x54385CFFu, true);
        pic.Blob(Ellipse(14f, 27f, 18f, 31f), fur, 0x54385CFFu, true);
        pic.Blob(Line(3f, new[] { (29f, 36f), (32.5f, 38.5f) }), fur, 0x54385CFFu, true);
        pic.Blob(Ellipse(31f, 37f, 35f, 41f), fur, 0x54385CFFu, true);

        Mask head = Ellipse(19f, 18f, 31f, 29f);
        CatHead(pic, 19, 18, 31, 29, fur, Eyes.Happy, 0xFFE8A0FFu, 0xFFC8A6FFu, 0u);
        // Both patches are clipped by head.Erode(false), which keeps them inside the head drawn by
        // CatHead over the same box.
        pic.Fill(Ellipse(18f, 17f, 23f, 21f).And(head.Erode(false)), 0xFFC8A6FFu);
        pic.Fill(Ellipse(27f, 17f, 32f, 21f).And(head.Erode(false)), 0x8C6896FFu);

        // Two wands.
        pic.Blob(Line(2f, new[] { (16f, 28f), (16f, 23f) }).Or(Line(2f, new[] { (33f, 40f), (34f, 47f) })), 0xF0A078FFu, 0x54385CFFu, true);
        pic.Stamp(Sprites.Heart5, 14, 19, 0xF496BAFFu);
        // The second heart is built as its own sprite picture so it can be turned before being
        // pasted near the lower wand.
        pic.Paste(CardFaces.Sprite(Sprites.Heart5, letter => 0xF496BAFFu).Turned(), 32, 47);
        return pic;
    }
}
