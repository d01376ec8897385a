using System;
using System.Linq;

namespace KittyTarot;

static partial class Scenes
{
    // VI - THE LOVERS (VI) -------------------------------------------------
    static Picture Lovers()
    {
        Picture p = new(W, H);
        p.Gradient((0, 0xFFF8D6FF), (.30f, 0xE2F1FFFF), (.65f, 0xFFE4EEFF), (1, 0xFFE4EEFF));
        Sun(p, 25, 9, 9.5f);

        // White wings spread from the middle, one half mirrored onto the other.
        Mask half = Poly((21, 15), (15, 8), (7, 3), (2, 5), (3, 9), (6, 12),
                         (4, 15), (8, 18), (12, 18), (17, 21), (21, 20));
        // Only the left half is listed; mirroring it guarantees the two wings stay symmetric.
        Mask wings = half.Or(Mirror(half));
        p.Blob(wings, 0xFFFFFFFF, 0x54385CFF, true);
        // Feather lines on the wings.
        foreach (var s in new (float ax, float ay, float bx, float by)[]
                 { (19, 15, 6, 7), (19, 17, 7, 14), (19, 19, 11, 18) })
        {
            Mask stroke = Line(1f, (s.ax, s.ay), (s.bx, s.by));
            // Each stroke is mirrored so both wings get it, and clipped to the wing minus its
            // outline so the feathers never cut through the edge.
            p.Fill(stroke.Or(Mirror(stroke)).And(wings.Minus(wings.Edge(false))), 0xD6C4F7FF);
        }
        // Pink body and white head between the wings.
        p.Blob(Poly((21, 15), (29, 15), (31, 25), (19, 25)), 0xFFC4DAFF, 0x54385CFF, true);
        // Drawn after the body so the head covers its top.
        CatHead(p, 19, 6, 31, 17, 0xFFFFFFFF, Eyes.Happy, 0xFFE8A0FF);

        // Drawn after the body so the puffs hide its lower edge.
        Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF,
              (6, 26, 3.5f), (12, 24, 4.5f), (19, 26, 4), (25, 24, 5),
              (31, 26, 4), (38, 24, 4.5f), (44, 26, 3.5f));

        // Green ground across the lower part.
        p.Fill(Where((x, y) => y >= 50), 0xB4E6C8FF);
        // Laid after the green fill so the darker row stays visible as the horizon.
        p.Run(0, 50, W, 0x7EC4A0FF);

        // Tree on the left with pink blossoms.
        p.Blob(Rect(4, 36, 6, 52), 0xF0A078FF, 0x54385CFF, true);
        // The top circle reaches row 37, past the trunk top at 36, so drawing the leaves second
        // hides the trunk's end.
        Mask leaves = Circle(4, 30, 7).Or(Circle(9, 34, 5)).Or(Circle(1, 37, 4.5f));
        p.Blob(leaves, 0x7EC4A0FF, 0x54385CFF, true);
        foreach (var (bx, by) in new[] { (2, 28), (7, 31), (3, 34), (6, 25) })
        {
            p.Fill(Rect(bx, by, bx + 1, by + 1), 0xF496BAFF);
            // Set after the fill so one corner of each blossom keeps a white highlight.
            p[bx, by] = 0xFFFFFFFF;
        }
        // A snake hanging from the branches, with an eye and a tongue.
        p.Blob(Line(2.2f, (11, 27), (14, 30), (12, 33), (14, 35.5f))
               .Or(Circle(14.5f, 36.5f, 1.9f)), 0xB4E6C8FF, 0x54385CFF, true);
        p.Dots(0x54385CFF, (15, 36));
        p.Dots(0xF496BAFF, (15, 39));

        // Tree of flames on the right.
        p.Blob(Rect(43, 36, 45, 52), 0xF0A078FF, 0x54385CFF, true);
        foreach (var (fx, fy) in new (float, float)[] { (44, 23), (40, 28), (48, 28), (37, 33),
                                                        (44, 31), (50, 34), (41, 36), (47, 37) })
        {
            // A circle with an upward triangle whose tip sits 3.5 above the centre, e.g. (44, 23)
            // peaks at y 19.5.
            Mask flame = Circle(fx, fy + 1.5f, 2.4f).Or(Poly((fx - 2.3f, fy + 1.5f), (fx, fy - 3.5f), (fx + 2.3f, fy + 1.5f)));
            p.Blob(flame, 0xFFC8A6FF, 0xD67C60FF, true);
            // Every fx and fy is a whole number, so the casts drop nothing; fy + 2 lands inside
            // the circle centred at fy + 1.5.
            p[(int)fx, (int)fy + 2] = 0xFFE8A0FF;
        }

        // Two ribbons twist up between the cats; the pink one crosses in front.
        Mask ribbon = Line(2.6f, (19, 63), (28, 56), (22, 48), (25, 41), (21.5f, 37),
                           (19.5f, 32.5f), (21, 29), (23.5f, 29), (25, 31.5f));
        p.Blob(ribbon, 0xFFC4DAFF, 0x54385CFF, true);
        p.Blob(Mirror(ribbon), 0xBADCFAFF, 0x54385CFF, true);
        // Order matters: pink, then the blue mirror over it, then pink again only in rows 49 to 55
        // so pink crosses in front there and behind elsewhere.
        p.Blob(ribbon.And(Where((x, y) => y >= 49 && y <= 55)), 0xFFC4DAFF, 0x54385CFF, true);
        // The lovers: a pink cat on the left and a blue cat on the right.
        SittingCat(p, 11, 39, 0xFFC4DAFF, Eyes.Happy);
        SittingCat(p, 39, 39, 0xBADCFAFF, Eyes.Happy);

        GroundBits(p, new[] { (24, 66), (2, 69), (45, 68) },
                     new[] { (29, 69), (19, 69), (48, 63) });
        return p;
    }

    /// <summary>
    /// Body spans c ± 9 from top + 10 to top + 30 and the head c ± 8 from top to top + 14; a belly
    /// of 0 means no belly patch.
    /// </summary>
    static (int, int) SittingCat(Picture p, int c, int top, uint fur, Eyes eyes,
                                 uint belly = 0)
    {
        Mask body = Ellipse(c - 9, top + 10, c + 9, top + 30);
        p.Blob(body, fur, 0x54385CFF, true);
        if (belly != 0)
            p.Fill(Ellipse(c - 4, top + 15, c + 4, top + 29), belly);
        p.Blob(Ellipse(c - 6, top + 26, c - 1, top + 30), fur, 0x54385CFF, true);
        p.Blob(Ellipse(c + 1, top + 26, c + 6, top + 30), fur, 0x54385CFF, true);
        // The head comes last so it covers the top of the body; its result is passed straight
        // back.
        return CatHead(p, c - 8, top, c + 8, top + 14, fur, eyes, 0xFFE8A0FF);
    }

    /// <summary>
    /// Reflects a mask about the vertical line x = 24.5, so column 0 maps to 49 and column 21 to
    /// 28.
    /// </summary>
    static Mask Mirror(Mask m) => Where((x, y) => m[49 - x, y]);

    // VII - THE CHARIOT (VII) ---------------------------------------------
    static Picture Chariot()
    {
        Picture p = new(W, H);
        p.Gradient((0, 0xE2F1FFFF), (.45f, 0xFFF8D6FF), (1, 0xFFF8D6FF));
        // A drape hangs at each side, with two dotted rows and a peak on top.
        foreach (var (left, top, right) in new[] { (-1, 22, 8), (42, 26, 51) })
        {
            p.Blob(Rect(left, top, right, 60), 0xF0E8FFFF, 0xB098E4FF, false);
            // Dots fall on every third column, the lower row shifted by one so the two rows
            // stagger; the drape's side columns are skipped.
            p.Fill(Where((x, y) => y == top + 6 && x > left && x < right && x % 3 == 0)
                   .Or(Where((x, y) => y == top + 14 && x > left && x < right && x % 3 == 1)),
                   0xB098E4FF);
            // The peak is one pixel wider than the drape on each side with its tip 10 rows up,
            // e.g. (-1, 22, 8) gives a tip at (3.5, 12).
            Mask tie = Poly((left - 1, top + .5f), ((left + right) / 2f, top - 10), (right + 1, top + .5f));
            p.Blob(tie, 0xF496BAFF, 0xD66E9CFF, false);
        }
        // Drawn after the drapes, which reach row 60, so the ground hides their lower ends.
        p.Fill(Where((x, y) => y >= 56), 0xB4E6C8FF);
        p.Run(0, 56, W, 0x7EC4A0FF);

        // The cart: two poles hold up a scalloped canopy dotted with stars.
        p.Blob(Rect(9, 10, 10, 44).Or(Rect(39, 10, 40, 44)), 0xF6C86EFF, 0x54385CFF, true);
        Mask roof = Rect(6, 4, 43, 11);
        // Scallops sit at x + .5 for x = 8, 13, ..., 38 along row 11, the roof's lower edge.
        for (int x = 8; x <= 41; x += 5) roof = roof.Or(Circle(x + .5f, 11, 2.6f));
        p.Blob(roof, 0x8CB8E8FF, 0x54385CFF, true);
        // The modulo picks scattered interior pixels for stars; removing the edge keeps the
        // outline whole.
        p.Fill(roof.Minus(roof.Edge(false)).And(Where((x, y) => (x * 5 + y * 3) % 11 == 0)), 0xFFFFFFFF);
        // Darkens the top two rows without touching the outline.
        p.Fill(Rect(6, 4, 43, 5).Minus(roof.Edge(false)), 0x6896D2FF);
        Mask hub = Ellipse(13, 32, 37, 50);
        p.Blob(hub, 0xBADCFAFF, 0x54385CFF, true);
        p.Fill(hub.Minus(hub.Edge(false)).And(Rect(22, 34, 28, W)), 0xE2F1FFFF);
        foreach (int x in new[] { 15, 30 })
        {
            // One ellipse minus a shifted copy leaves a crescent.
            p.Blob(Ellipse(x, 33, x + 5, 38).Minus(Ellipse(x + 2, 32, x + 7, 37)),
                   0xFFE8A0FF, 0x54385CFF, true);
        }

        // The white driver looks straight out and wears a crown.
        (int e, int g) = CatHead(p, 17, 19, 33, 33, 0xFFFFFFFF, Eyes.Open, 0xFFE8A0FF);
        // Seven lilac pixels placed from the point CatHead returns: three around column e near
        // rows 20 and 21, and two at each side 7 columns out.
        foreach (var (cy, cy1) in new[] { (e - 1, 20), (e + 1, 20), (e, 21), (e - 7, g + 1),
                                          (e - 7, g + 2), (e + 7, g + 1), (e + 7, g + 2) })
            p[cy, cy1] = 0xD6C4F7FF;
        p.Stamp(Sprites.Crown, e - 5, 13, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF),
                                              ('Y', 0xF6C86EFF), ('r', 0xF496BAFF), ('b', 0xBADCFAFF)));

        // A spoked wheel at each end of the cart.
        foreach (float xc in new[] { 6.5f, 43.5f })
        {
            // Ring between radius 3.9 and 5.8.
            Mask ring = Circle(xc, 49, 5.8f).Minus(Circle(xc, 49, 3.9f));
            Mask spokes = Line(1.2f, (xc - 4, 49), (xc + 4, 49))
                        .Or(Line(1.2f, (xc, 45), (xc, 53)))
                        .Or(Line(1.2f, (xc - 3, 46), (xc + 3, 52)))
                        .Or(Line(1.2f, (xc - 3, 52), (xc + 3, 46)));
            // Spokes are clipped at 4.2 and drawn before the ring, so their ends tuck under it.
            p.Fill(spokes.And(Circle(xc, 49, 4.2f)), 0xD67C60FF);
            p.Blob(ring, 0xF0A078FF, 0x54385CFF, true);
            p.Blob(Circle(xc, 49, 1.5f), 0xFFE8A0FF, 0x54385CFF, true);
        }
        // Drawn after the wheels, whose inner halves it covers (the left wheel reaches x 12.3).
        Mask frame = Rect(9, 41, 41, 55);
        p.Blob(frame, 0xFFE8A0FF, 0x54385CFF, true);
        p.Fill(Rect(10, 52, 40, 54), 0xF6C86EFF);
        p.Fill(Rect(10, 42, 40, 42), 0xFFF8D6FF);
        // A pair of wings and a heart on the front panel.
        Picture wing = CardFaces.Sprite(Sprites.Wing, Sprites.Two(0xFFFFFFFF, 0x54385CFF));
        p.Paste(wing, 14, 45);
        // The mirrored copy is pasted at 30 to pair with the one at 14.
        p.Paste(wing.Mirrored(), 30, 45);
        p.Stamp(Sprites.Heart8, 21, 44, Sprites.Two(0xF496BAFF, 0x54385CFF));
        // The driver's paws resting on the rail.
        foreach (int x in new[] { 17, 28 })
        {
            p.Blob(Ellipse(x, 38, x + 5, 43), 0xFFFFFFFF, 0x54385CFF, true);
        }

        // A grey and a white sphinx cat lie in front of the cart.
        SphinxCat(p, 13, 54, 0x686896FF, Eyes.Iris);
        SphinxCat(p, 37, 54, 0xFFFFFFFF, Eyes.Open);
        return p;
    }

    static void SphinxCat(Picture p, int c, int top, uint fur, Eyes eyes)
    {
        p.Blob(Ellipse(c - 10, top + 7, c + 10, top + 18), fur, 0x54385CFF, true);
        // Tucked front paws.
        p.Blob(Ellipse(c - 7, top + 11, c - 2, top + 15), fur, 0x54385CFF, true);
        p.Blob(Ellipse(c + 2, top + 11, c + 7, top + 15), fur, 0x54385CFF, true);
        CatHead(p, c - 6, top, c + 6, top + 10, fur, eyes, 0xFFE8A0FF);
    }

    // IX - THE HERMIT (IX) -------------------------------------------------
    static Picture Hermit()
    {
        Picture p = new(W, H);
        p.Gradient((0, 0x686896FF), (.35f, 0x846EC4FF), (1, 0x846EC4FF));

        Sparkles(p, 0xFFFFFFFF, (40, 4), (29, 10), (44, 19), (3, 6), (18, 3));
        p.Dots(0xF0E8FFFF, (11, 3), (24, 6), (35, 9), (6, 14), (47, 11), (20, 16), (45, 29), (2, 24));

        // Jagged mountains behind, pale at the peaks.
        Mask snow = Poly((-2, 64), (5, 52), (11, 57), (19, 49), (28, 58),
                         (38, 48), (46, 55), (52, 51), (52, 66), (-2, 66));
        p.Fill(snow, 0xB098E4FF);
        (int, int)[] tops = { (5, 52), (19, 49), (38, 48), (52, 51) };
        // Snow caps: within 4 columns of a peak and at most 2 rows below it, or 3 when x + y is
        // odd, which dithers the lower edge.
        p.Fill(snow.And(Where((x, y) => Array.Exists(tops, k => y <= k.Item2 + 2 + (x + y) % 2 && Math.Abs(x - k.Item1) <= 4))),
               0xF0E8FFFF);
        // The outline goes on after the caps so they never cover it.
        p.Fill(snow.Edge(true), 0x846EC4FF);

        Mask ground = Poly((-2, 73), (-2, 66), (10, 62), (25, 60), (40, 62), (52, 66), (52, 73));
        p.Fill(ground, 0xFFFFFFFF);
        p.Fill(ground.Minus(ground.Edge(true)).Rows(y => y >= 68), 0xF0E8FFFF);
        p.Fill(ground.Edge(true), 0xD6C4F7FF);

        // Dithered glow around the lantern.
        p.Fill(Circle(9, 37, 11.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xD6C4F7FF);
        // Order builds the glow: checker to 11.5, solid lilac to 8.5, cream checker on that, then
        // solid cream inside 6.
        p.Fill(Circle(9, 37, 8.5f), 0xD6C4F7FF);
        p.Fill(Circle(9, 37, 8.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xFFF8D6FF);
        p.Fill(Circle(9, 37, 6), 0xFFF8D6FF);

        // Walking staff.
        p.Blob(Line(2, (38, 21), (40, 64)), 0xF0A078FF, 0x54385CFF, true);

        // His robe widens down to the ground, shaded on the right and at the hem.
        Mask cloak = Poly((18, 28), (32, 28), (38, 61), (12, 61)).Or(Ellipse(12, 56, 38, 65));
        p.Blob(cloak, 0xD6C4F7FF, 0x54385CFF, true);
        // Shades the interior right of column 31 and below row 62, leaving the outline alone.
        p.Fill(cloak.Minus(cloak.Edge(false)).And(Where((x, y) => x >= 31 || y >= 62)), 0xB098E4FF);

        // Hood around his head.
        p.Blob(Ellipse(14, 15, 36, 38), 0xD6C4F7FF, 0x54385CFF, true);
        (int cx, int headY) = CatHead(p, 18, 19, 32, 32, 0xFFF9F2FF, Eyes.Sleepy, 0xFFE8A0FF, 0xD6C4F7FF);
        // Lower edge of the hood drawn again over the head.
        p.Fill(Ellipse(14, 15, 36, 38).Edge(false).Rows(y => y >= 30), 0x54385CFF);
        // A long white beard below the chin.
        p.Blob(Poly((cx - 4, headY + 5), (cx + 4, headY + 5), (cx, headY + 14)), 0xFFFFFFFF, 0x54385CFF, true);
        // Arm raised towards the lantern.
        p.Blob(Line(4.5f, (18, 38), (12.5f, 32)), 0xD6C4F7FF, 0x54385CFF, true);
        // Paw holding the lantern.
        p.Blob(Ellipse(8, 28, 13, 33), 0xF0E8FFFF, 0x54385CFF, true);
        // Stamped after the paw so the lantern sits in front of it.
        p.Stamp(Sprites.Lantern, 5, 32, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF),
                                              ('w', 0xFFFFFFFF)));
        // Paw on the staff.
        p.Blob(Ellipse(35, 40, 40, 45), 0xF0E8FFFF, 0x54385CFF, true);
        return p;
    }

    // X - WHEEL OF FORTUNE (X) --------------------------------------------
    static Picture Wheel()
    {
        Picture p = new(W, H);
        p.Gradient((0, 0xBADCFAFF), (.22f, 0xE2F1FFFF), (1, 0xE2F1FFFF));
        Sparkles(p, 0xFFFFFFFF, (16, 2), (31, 1), (1, 24), (45, 22), (14, 63), (34, 63));

        // A snake winds down the left side, with eyes and a tongue.
        p.Blob(Line(3, (12, 27), (6, 30), (4, 36), (7, 42), (3, 47), (5, 51))
               .Or(Circle(5, 53.5f, 2.6f)), 0xB4E6C8FF, 0x54385CFF, true);
        p.Dots(0x54385CFF, (4, 53), (7, 53));
        p.Dots(0xF496BAFF, (5, 57), (6, 57));

        // The wheel turns at the centre with T, A, R and O around the rim.
        p.Blob(Circle(24.5f, 41.5f, 17.5f), 0xFFE8A0FF, 0x54385CFF, false);
        Mask hub = Circle(24.5f, 41.5f, 7.6f);
        p.Blob(hub, 0xFFC4DAFF, 0x54385CFF, true);
        // Eight spokes 45° apart, each 7 long inside the 7.6 hub; i = 2 ends at (24.5, 48.5).
        for (int i = 0; i < 8; i++)
        {
            double a = i * Math.PI / 4;
            float dx = (float)Math.Cos(a), dy = (float)Math.Sin(a);
            // Clipping to the hub's interior keeps the spokes off its outline.
            p.Fill(Line(1, (24.5f, 41.5f), (24.5f + dx * 7, 41.5f + dy * 7)).And(hub.Minus(hub.Edge(false))),
                   0xF496BAFF);
        }
        // The cap covers the point where all spokes meet.
        p.Blob(Circle(24.5f, 41.5f, 2.4f), 0xF6C86EFF, 0x54385CFF, true);
        // The four letters sit at the top, right, bottom and left of the rim.
        TarotFont.Draw(p, "T", 22, 26, 0x54385CFF);
        TarotFont.Draw(p, "A", 35, 38, 0x54385CFF);
        TarotFont.Draw(p, "R", 22, 51, 0x54385CFF);
        TarotFont.Draw(p, "O", 10, 38, 0x54385CFF);
        // Hearts between the letters.
        Hearts(p, 0xF496BAFF, (14, 31), (31, 31), (14, 49), (31, 49));
        // A blue cat sits on top of the wheel holding a sword.
        p.Blob(Line(2, (35, 7), (35, 20)), 0xFFFFFFFF, 0x54385CFF, true);
        p.Blob(Rect(32, 17, 38, 18), 0xF6C86EFF, 0x54385CFF, true);
        p.Blob(Ellipse(17, 13, 31, 23), 0xBADCFAFF, 0x54385CFF, true);
        CatHead(p, 18, 5, 30, 15, 0xBADCFAFF, Eyes.Open, 0xFFE8A0FF);
        // Drawn after the sword so the paw covers its hilt.
        p.Blob(Ellipse(31, 17, 35, 21), 0xBADCFAFF, 0x54385CFF, true);

        // A dog with floppy ears rises on the right, paws on the rim.
        p.Blob(Ellipse(41, 46, 49, 54), 0xFFC8A6FF, 0x54385CFF, true);
        // Ears are drawn after the head so they overlap its sides.
        p.Blob(Ellipse(39, 46, 42, 52), 0xF0A078FF, 0x54385CFF, true);
        p.Blob(Ellipse(48, 46, 51, 52), 0xF0A078FF, 0x54385CFF, true);
        p.Dots(0x54385CFF, (43, 49), (47, 49), (45, 51));
        p.Dots(0xF496BAFF, (45, 53));
        p.Blob(Ellipse(34, 52, 38, 56), 0xFFC8A6FF, 0x54385CFF, true);
        p.Blob(Ellipse(42, 54, 46, 58), 0xFFC8A6FF, 0x54385CFF, true);
        // Four creatures in the corners, each on its own patch of cloud.
        FourCreatures(p);
        return p;
    }

    // One small creature on a cloud in each corner of the card.
    static void FourCreatures(Picture p)
    {
        // Each cloud is drawn before its sprite so the creature sits on top.
        Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (2, 12, 3), (7, 11, 3.5f), (11, 13, 2.5f));
        p.Stamp(Sprites.TinyCat, 1, 3, Key(('k', 0x54385CFF), ('e', 0xFFC4DAFF),
                                            ('w', 0xFFFFFFFF), ('b', 0xFFC4DAFF),
                                            ('n', 0xD66E9CFF)));
        // A thin yellow ring above the cat, one ellipse minus a smaller one.
        p.Fill(Ellipse(1, 0, 9, 2).Minus(Ellipse(3, 1, 7, 1)), 0xFFE8A0FF);

        Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (39, 12, 2.5f), (43, 11, 3.5f), (48, 12, 3));
        p.Stamp(Sprites.TinyBird, 39, 3, Key(('k', 0x54385CFF), ('b', 0xBADCFAFF),
                                              ('B', 0x8CB8E8FF), ('y', 0xF6C86EFF)));

        Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (2, 71, 3.5f), (7, 70, 4), (12, 72, 3));
        p.Stamp(Sprites.TinyCalf, 1, 62, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF),
                                              ('w', 0xFFFFFFFF), ('p', 0xFFC4DAFF)));

        Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (38, 72, 3), (43, 70, 4), (48, 71, 3.5f));
        p.Stamp(Sprites.TinyLion, 38, 60, Key(('k', 0x54385CFF), ('o', 0xFFC8A6FF),
                                               ('y', 0xFFE8A0FF), ('n', 0xD66E9CFF)));
    }
}
