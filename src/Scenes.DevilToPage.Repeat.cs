/*
 * Paints the card faces: three major arcana, the numbered minor cards and the court cards, each as
 * a new W by H Picture. Each builder sets a gradient sky first and then layers shapes over it, so
 * a later call covers an earlier one and the call order decides what is in front. Shapes are masks
 * combined with Or, And and Minus, then painted with Fill or with Blob, which also takes an edge
 * colour. Court paints the suit background through CourtBackground and then picks a figure by
 * rank, and the suit number 0 to 3 picks pips, held things and fur colours.
 */
using System;
using System.Linq;

namespace KittyTarot;

// The card faces, drawn pixel by pixel: a sky gradient first, then the scenery, then the
// characters on top.
static partial class Scenes
{
    // ------------------------------------------------------------------ the major arcana

    /// <summary>The Devil: a horned cat, with a chained kitten on each side.</summary>
    static Picture Devil()
    {
        var p = new Picture(W, H);
        // The stops at 0.6 and 1 share a colour, so the gradient stops changing past the 0.6 stop.
        p.Gradient((0f, 0x8C6896FF), (0.6f, 0x846EC4FF), (1f, 0x846EC4FF));
        Sparkles(p, 0xD6C4F7FF, (5, 5), (44, 8), (3, 40), (46, 38));

        // Only one half of the arch is listed; Or with its mirror image gives a symmetric shape.
        var stand = Poly((21, 34), (14, 22), (6, 14), (2, 18), (3, 24), (1, 30), (5, 33), (4, 38), (10, 37), (14, 40), (20, 39));
        var arch = stand.Or(Mirror(stand));
        p.Fill(arch, 0xB098E4FF);
        // The outline is filled after the body so it covers the body's border pixels.
        p.Fill(arch.Edge(), 0x8C6896FF);
        // Each tuple is a line from (dx, dy) to (sx, sy); And with the arch clips each line and
        // its mirror to the arch, so no stripe reaches the sky.
        foreach (var (dx, dy, sx, sy) in new[] { (19f, 33f, 6f, 15f), (19f, 35f, 2f, 25f), (19f, 37f, 6f, 34f) })
        {
            var horn = Line(1f, (dx, dy), (sx, sy));
            p.Fill(horn.Or(Mirror(horn)).And(arch), 0x846EC4FF);
        }

        var body = Rect(15, 48, 34, 65);
        p.Blob(body, 0xB098E4FF, 0x54385CFF);
        p.Fill(Rect(16, 49, 33, 50), 0xD6C4F7FF);
        p.Fill(Rect(31, 51, 33, 64), 0x846EC4FF);
        // Minus of a circle with the same centre leaves a ring: outer radius 2.3, hole radius 0.9.
        p.Blob(Circle(24.5f, 57, 2.3f).Minus(Circle(24.5f, 57, 0.9f)), 0xF6C86EFF, 0x54385CFF);
        const uint Fur = 0xF496BAFF;
        // These parts are drawn before the head and horns, so CatHead paints over any overlap.
        p.Blob(Line(2.6f, (18, 47), (12, 48), (9.5f, 44), (10, 40)), Fur, 0x54385CFF);
        p.Blob(Poly((7.5f, 41), (10f, 36.5f), (12.5f, 41)), Fur, 0x54385CFF);
        p.Blob(Ellipse(15, 29, 34, 50), Fur, 0x54385CFF);
        p.Fill(Ellipse(20, 35, 29, 49), 0xFFC4DAFF);
        p.Blob(Line(4, (17, 36), (11, 28)), Fur, 0x54385CFF);
        p.Blob(Ellipse(7, 22, 14, 30), Fur, 0x54385CFF);
        p.Fill(Rect(9, 27, 12, 28), 0xFFE4EEFF);
        p.Dots(0xFFE4EEFF, (8, 25), (10, 24), (11, 24), (13, 25));
        p.Blob(Line(2, (39, 23), (39, 37)), 0xF0A078FF, 0x54385CFF);
        p.Blob(Circle(39, 19, 3.6f).Or(Poly((35.5f, 19), (36.5f, 11), (38.5f, 15), (40.5f, 10), (42.5f, 19))), 0xFFC8A6FF, 0x54385CFF);
        p.Fill(Circle(39, 19.5f, 1.8f).Or(Poly((37.8f, 19), (39, 14.5f), (40.2f, 19))), 0xFFE8A0FF);
        p.Blob(Line(4, (32, 37), (37, 34)), Fur, 0x54385CFF);
        p.Blob(Ellipse(36, 31, 41, 36), Fur, 0x54385CFF);

        // CatHead returns a position that places the extra white pixel and both horns; the horns
        // keep a fixed row of 11 rather than using hy.
        var (hx, hy) = CatHead(p, 17, 16, 33, 30, Fur, Eyes.Iris, 0xFFE8A0FF);
        p[hx + 2, hy + 5] = 0xFFFFFFFF;
        p.Stamp(Sprites.Horn, hx - 4, 11, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF)));
        // The second horn is built with the same colour key, mirrored, then pasted one pixel right
        // of hx, so both horns match in colour.
        p.Paste(CardFaces.Sprite(Sprites.Horn, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF))).Mirrored(), hx + 1, 11);

        // Two polylines run from the middle of the body out to x 8 and 41, where the two kittens
        // are centred.
        var chain = Line(1, (23, 58), (16, 61), (8, 60)).Or(Line(1, (26, 58), (33, 61), (41, 60)));
        // The parity of x + y splits the chain into a checkerboard; each chain pixel matches
        // exactly one of these two fills, giving alternating gold and pale links.
        p.Fill(chain.And(Where((x, y) => (x + y) % 2 == 0)), 0xF6C86EFF);
        p.Fill(chain.And(Where((x, y) => (x + y) % 2 == 1)), 0xF0E8FFFF);
        // The first kitten takes the flame tail and the second the cluster of circles; both are
        // drawn after the chain, so they cover its ends.
        ChainedKitten(p, 8, 52, 0xFFFFFFFF, true);
        ChainedKitten(p, 41, 52, 0xFFF9F2FF, false);
        return p;
    }

    /// <summary>A small cat wearing a chain collar.</summary>
    static void ChainedKitten(Picture p, int c, int top, uint fur, bool flameTail)
    {
        const uint edge = 0x54385CFF;
        // s sets the side the tail is on: -1 puts it left of centre, 1 puts it right. For c = 41
        // and s = 1 the tail runs through x 46, 48.5 and 48.
        int s = flameTail ? -1 : 1;
        p.Blob(Line(2.4f, (c + s * 5, top + 16), (c + s * 7.5f, top + 12), (c + s * 7f, top + 8)), fur, edge);
        if (flameTail)
        {
            p.Blob(Circle(c + s * 7, top + 7, 1.8f).Or(Poly((c + s * 7 - 1.7f, top + 7f), (c + s * 7, top + 3f), (c + s * 7 + 1.7f, top + 7f))), 0xFFC8A6FF, edge);
        }
        else
        {
            // This branch runs only when flameTail is false, so s is 1 here; four circles of
            // radius 1.2 sit around (c + 7, top + 3 to top + 6).
            foreach (var (x, y) in new (float dx, float dy)[] { (0, 6), (-1.5f, 4.5f), (1.5f, 4.5f), (0, 3) })
            {
                p.Blob(Circle(c + s * 7 + x, top + y, 1.2f), 0xB098E4FF, edge);
            }
        }
        // Body and feet are drawn after the tail, so the tail shows only where it sticks out.
        p.Blob(Ellipse(c - 6, top + 8, c + 6, top + 21), fur, edge);
        p.Blob(Ellipse(c - 4, top + 17, c - 1, top + 20).Or(Ellipse(c + 1, top + 17, c + 4, top + 20)), fur, edge);
        // A rectangle one row high at top + 9 gives a single gold collar line under the head.
        p.Fill(Rect(c - 4, top + 9, c + 4, top + 9), 0xF6C86EFF);
        CatHead(p, c - 5, top, c + 5, top + 9, fur, Eyes.Open, 0xFFE8A0FF);
        // The two triangles reach three rows above top and are drawn after CatHead, so they lie
        // over the head outline.
        p.Blob(Poly((c - 2.5f, top + 0.5f), (c - 2.5f, top - 3), (c - 0.5f, top)).Or(Poly((c + 2.5f, top + 0.5f), (c + 2.5f, top - 3), (c + 0.5f, top))), 0xFFE8A0FF, edge);
    }

    /// <summary>Strength: a ring of paws around a cat's face, a kitten and the infinity sign above.</summary>
    static Picture Strength()
    {
        var p = new Picture(W, H);
        p.Gradient((0f, 0xF0E8FFFF), (0.3f, 0xFFE4EEFF), (0.55f, 0xFFE2CEFF), (0.7f, 0xFFF8D6FF), (1f, 0xFFF8D6FF));

        // Both ellipses extend past the left edge, at x = -27 for the first, and past the right
        // edge.
        var haunch = Ellipse(-27, 43, 25, 75).Or(Ellipse(23, 45, 77, 79));
        p.Fill(haunch, 0xD6C4F7FF);
        p.Fill(haunch.Edge(), 0xB098E4FF);
        p.Fill(Where((x, y) => y >= 52), 0xB4E6C8FF);
        // The ground fill starts at row 52, and this run redraws that same row across the full
        // width as a darker line.
        p.Run(0, 52, W, 0x7EC4A0FF);
        GroundBits(p, new[] { (6, 58), (12, 64), (41, 61), (34, 66), (21, 66), (44, 55) }, new[] { (8, 62), (39, 64), (43, 59) });

        var body = Ellipse(28, 44, 53, 63);
        p.Blob(body, 0xFFC8A6FF, 0x54385CFF);
        // Only interior pixels below row 58 are shaded, so the outline from Blob stays intact.
        p.Fill(body.Minus(body.Edge()).Rows((y) => y > 58), 0xF0A078FF);
        // Minus body keeps the neck from being drawn over the body that was just painted.
        var neck = Line(2, (43, 47), (44, 43), (43, 40)).Minus(body);
        p.Blob(neck, 0xF0A078FF, 0x54385CFF);
        p.Stamp(Sprites.Heart7, 39, 34, Sprites.Two(0xF496BAFF, 0x54385CFF));

        var arms = Ellipse(14, 32, 36, 54);
        // Twelve circles of radius 3 placed 30 degrees apart on a radius of 11 around (25, 43);
        // for i = 3, a is π/2, which gives a centre at (25, 54).
        for (int i = 0; i < 12; i++)
        {
            double a = i * Math.PI / 6;
            float cx = 25 + 11f * (float)Math.Cos(a);
            float cy = 43 + 11f * (float)Math.Sin(a);
            arms = arms.Or(Ellipse(cx - 3, cy - 3, cx + 3, cy + 3));
        }
        p.Blob(arms, 0xFFC8A6FF, 0x54385CFF);
        // Taking away the shape eroded three times leaves a band about three pixels deep inside
        // the outline; removing the edge and keeping rows below 46 shades only the lower inner
        // rim.
        p.Fill(arms.Minus(arms.Erode(false).Erode(false).Erode(false)).Minus(arms.Edge(false)).Rows((y) => y > 46), 0xF0A078FF);

        // Two small ellipses at x 19 and 31, each with a smaller pink centre, are drawn before the
        // face ellipse covers their lower parts.
        foreach (int mx in new[] { 19, 31 })
        {
            p.Blob(Ellipse(mx - 3, 33f, mx + 3f, 39f), 0xFFE8A0FF, 0x54385CFF);
            p.Fill(Ellipse(mx - 1, 35f, mx + 1f, 37f), 0xFFC4DAFF);
        }
        p.Blob(Ellipse(18, 36, 32, 50), 0xFFE8A0FF, 0x54385CFF);
        p.Fill(Ellipse(21, 43, 29, 49), 0xFFF9F2FF);
        p.Dots(0x54385CFF, (20, 41), (22, 41), (21, 42), (28, 41), (30, 41), (29, 42));
        p.Dots(0xD66E9CFF, (24, 44), (25, 44), (26, 44), (25, 45));
        p.Dots(0x54385CFF, (23, 46), (25, 46), (27, 46), (24, 47), (26, 47));
        p.Dots(0xFFC4DAFF, (19, 44), (20, 44), (30, 44), (31, 44));
        // Two ellipses at x 14 and 28, each marked with two pairs of dark dots.
        foreach (int bx in new[] { 14, 28 })
        {
            p.Blob(Ellipse(bx, 51, bx + 8, 57), 0xFFE8A0FF, 0x54385CFF);
            p.Dots(0x54385CFF, (bx + 3, 55), (bx + 3, 56), (bx + 5, 55), (bx + 5, 56));
        }
        // Sprites are stamped last so they sit above the ring of paws.
        p.Stamp(Sprites.Kitten, 19, 18, Sprites.KittenColour);
        p.Stamp(Sprites.Infinity, 21, 10, 0x846EC4FF);
        Sparkles(p, 0xFFFFFFFF, (8, 12), (39, 9), (41, 23), (6, 30));
        Hearts(p, 0xF496BAFF, (9, 21), (36, 16));
        return p;
    }

    /// <summary>The Star: a star above the clouds, and a cat seen from behind.</summary>
    static Picture Star()
    {
        var p = new Picture(W, H);
        p.Gradient((0f, 0x846EC4FF), (0.28f, 0xB098E4FF), (0.52f, 0xD6C4F7FF), (0.72f, 0xFFC4DAFF), (1f, 0xFFC4DAFF));
        Sparkles(p, 0xFFFFFFFF, (6, 7), (39, 6), (5, 25), (41, 27), (10, 37), (36, 39));
        Hearts(p, 0xFFC4DAFF, (15, 30), (31, 31));
        p.Dots(0xF0E8FFFF, (13, 11), (34, 13), (23, 5), (43, 17), (4, 17), (19, 40), (28, 41));
        // All three stars share a centre and eight points; the two size values shrink for each
        // inner star, from 12 and 6 to 6 and 3.2 to 3 and 1.6.
        var star = Mask.Star(W, H, 24.5f, 18.5f, 12f, 6f, 8);
        p.Blob(star, 0xFFE8A0FF, 0x54385CFF, overlay: false);
        // Minus the outer star's edge keeps the inner fills from covering the outline.
        p.Fill(Mask.Star(W, H, 24.5f, 18.5f, 6f, 3.2f, 8).Minus(star.Edge(false)), 0xFFF8D6FF);
        p.Fill(Mask.Star(W, H, 24.5f, 18.5f, 3f, 1.6f, 8).Minus(star.Edge(false)), 0xFFFFFFFF);
        var cloud = Ellipse(-17, 43, 21, 65).Or(Ellipse(13, 45, 63, 67));
        p.Fill(cloud, 0xD6C4F7FF);
        p.Fill(cloud.Edge(), 0xB098E4FF);
        // The front cloud is painted after the back one, so it hides the lower part of the back
        // cloud.
        var cloudFront = Ellipse(-11, 51, 37, 83);
        p.Fill(cloudFront, 0xBADCFAFF);
        p.Fill(cloudFront.Edge(), 0x8CB8E8FF);
        foreach (var (x, y, len) in new[] { (7, 57, 4), (16, 60, 5), (6, 64, 3), (22, 65, 4), (12, 67, 3) })
        {
            p.Run(x, y, len, 0x8CB8E8FF);
        }
        p.Stamp(Sprites.Spark3, 13, 54, 0xFFE8A0FF);
        // This ellipse reaches well past the right and bottom edges, and the cat is stamped after
        // it, so the cat stands on top.
        p.Blob(Ellipse(25, 50, 75, 89), 0xB4E6C8FF, 0x7EC4A0FF, overlay: true);
        GroundBits(p, new[] { (36, 61), (43, 65), (30, 66) }, new[] { (41, 58), (33, 63) });
        p.Stamp(Sprites.CatBack, 26, 40, Sprites.CatBackColour);
        return p;
    }

    // ------------------------------------------------------------------ the minors

    static void SuitSky(Picture p, int suit) =>
        p.Gradient((0f, Palette.SkyTop(suit)), (0.55f, Palette.SkyMiddle(suit)), (1f, Palette.SkyBottom(suit)));

    /// <summary>A number card: a paw pattern, the suit's pips and a cat peeking up from below.</summary>
    static Picture NumberCard(int suit, int n)
    {
        var p = new Picture(W, H);
        SuitSky(p, suit);
        // Six rows by five columns, with col starting at -1; odd rows shift 7 pixels right, and
        // the extra column keeps the left edge covered. For row 1 and col 0, the paw lands at x =
        // 10, y = 15.
        for (int row = 0; row < 6; row++)
        {
            for (int col = -1; col < 4; col++)
            {
                p.Stamp(Sprites.PawSmall, col * L + row % 2 * 7 + 3, row * 13 + 2, 0xFFFFFFFF);
            }
        }
        // PipLayouts is indexed by the card number and gives the centre of each pip.
        foreach (var (cx, cy) in PipLayouts[n])
        {
            Pip(p, suit, cx, cy);
        }
        // The index mixes number and suit: n = 2 with suit 0 gives 0, and n = 3 with suit 1 gives
        // 3, both taken modulo the table length.
        var (fur, eyes, bow) = Peekers[((n - 2) + suit * 2) % Peekers.Length];
        int face = CatHead(p, 18, 60, 30, 73, fur, eyes, 0xFFE8A0FF).Item1;
        if (bow != 0)
        {
            // The bow is clipped to the eroded head ellipse, which uses the same box as the
            // CatHead call, so it stays inside the head's outline.
            p.Fill(Ellipse(17, 59, 22, 64).And(Ellipse(18, 60, 30, 73).Erode(false)), bow);
        }
        // Two paws are set 6 to 11 pixels either side of the position returned by CatHead.
        p.Blob(Ellipse(face - 11, 66f, face - 6f, 72f).Or(Ellipse(face + 6f, 66f, face + 11f, 72f)), fur, 0x54385CFF);
        return p;
    }

    /// <summary>One pip of the suit.</summary>
    static void Pip(Picture p, int suit, int cx, int cy)
    {
        // Each case shifts the sprite by its own offset so that (cx, cy) is the pip's centre; Key
        // maps sprite letters to colours, and default covers suit 3 and any other value.
        switch (suit)
        {
            case 0:  // wands
                p.Stamp(Sprites.PipWand, cx - 3, cy - 6, Key(('k', 0x54385CFF), ('P', 0xF496BAFF), ('b', 0xF0A078FF), ('m', 0x7EC4A0FF)));
                break;
            case 1:  // cups
                p.Stamp(Sprites.PipCup, cx - 5, cy - 4, Key(('k', 0x54385CFF), ('T', 0xFFC8A6FF), ('w', 0xFFFFFFFF), ('P', 0xF496BAFF), ('b', 0xBADCFAFF)));
                break;
            case 2:  // swords
                p.Stamp(Sprites.PipSword, cx - 3, cy - 7, Key(('k', 0x54385CFF), ('w', 0xFFFFFFFF), ('y', 0xF6C86EFF), ('P', 0xF496BAFF), ('p', 0xF496BAFF)));
                break;
            default:  // coins
                p.Stamp(Sprites.PipCoin, cx - 4, cy - 4, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF), ('w', 0xFFFFFFFF)));
                break;
        }
    }

    /// <summary>A court card: the suit's background and the figure for the rank.</summary>
    static Picture Court(int suit, int rank)
    {
        var p = new Picture(W, H);
        CourtBackground(p, suit);
        // Rank 11 is the page and 12 the knight; 13 calls Throne with true, and every other rank
        // calls it with false.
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
            case 0:  // two peaks and a round hill
                Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                foreach (int tx in new[] { 6, 41 })
                {
                    p.Fill(Poly((tx - 4f, 50f), (tx, 44f), (tx + 4f, 50f)), 0xF0A078FF);
                }
                var tent = Ellipse(-25, 48, 30, 90).Or(Ellipse(18, 50, 75, 90));
                p.Fill(tent, 0xFFC8A6FF);
                p.Fill(tent.Edge(), 0xF0A078FF);
                break;
            case 1:  // water below the horizon
                Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                // The ellipse is clipped to rows at or above 47, and the water painted next starts
                // at 47, so only its upper part shows.
                p.Fill(Ellipse(36, 42, 52, 52).And(Where((x, y) => y <= 47)), 0x7EC4A0FF);
                p.Fill(Where((x, y) => y >= 47), 0xBADCFAFF);
                // This darker run redraws the first water row as the horizon line.
                p.Run(0, 47, W, 0x8CB8E8FF);
                foreach (var (ix, ply, len) in new[] { (2, 52, 5), (40, 54, 6), (6, 62, 4), (41, 64, 5), (18, 69, 6) })
                {
                    p.Run(ix, ply, len, 0x8CB8E8FF);
                }
                break;
            case 2:  // clouds
                Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (2, 10, 3.5f), (7, 9, 4), (11, 11, 3));
                Cloud(p, 0xFFFFFFFF, 0xD6C4F7FF, (38, 16, 3), (43, 14, 4), (48, 16, 3.5f));
                p.Dots(0x8C6896FF, (15, 6), (16, 7), (17, 6), (32, 4), (33, 5), (34, 4));
                var sky = Ellipse(-20, 50, 70, 100);
                p.Fill(sky, 0xD6C4F7FF);
                p.Fill(sky.Edge(), 0xB098E4FF);
                break;
            default:  // a little house on the ground
                Sparkles(p, 0xFFFFFFFF, (5, 6), (43, 9));
                p.Blob(Rect(38, 41, 45, 48), 0xFFE2CEFF, 0x8C6896FF);
                p.Fill(Poly((37f, 41.5f), (41.5f, 37f), (46f, 41.5f)), 0xF496BAFF);
                p.Fill(Where((x, y) => y >= 48), 0xB4E6C8FF);
                p.Run(0, 48, W, 0x7EC4A0FF);
                GroundBits(p, new[] { (3, 52), (44, 54) }, new[] { (6, 56), (40, 58), (2, 66), (45, 67) });
                break;
        }
    }

    /// <summary>Something held up: a wand, a cup, a sword, a coin.</summary>
    static void Held(Picture p, int suit, int x, int y, int length = 22)
    {
        // Sizes come from length: with y = 12 and length 40, the sword's blade ends at row 46, the
        // guard covers rows 46 and 47 and the grip covers rows 48 to 52.
        switch (suit)
        {
            case 0:  // a wand with a heart on top
                p.Blob(Line(2f, (x, y + 4f), (x, y + length)), 0xF0A078FF, 0x54385CFF);
                p.Fill(Ellipse(x + 2f, y + 9f, x + 4f, y + 10f).Or(Ellipse(x - 4f, y + 14f, x - 2f, y + 15f)), 0x7EC4A0FF);
                p.Stamp(Sprites.Heart7, x - 3, y, Sprites.Two(0xF496BAFF, 0x54385CFF));
                break;
            case 1:  // a cup
                p.Stamp(Sprites.PipCup, x - 5, y - 4, Key(('k', 0x54385CFF), ('T', 0xFFC8A6FF), ('w', 0xFFFFFFFF), ('P', 0xF496BAFF), ('b', 0xBADCFAFF)));
                break;
            case 2:  // a sword
                var blade = Rect(x - 1, y + 3, x + 1, y + length - 6).Or(Poly((x - 1f, y + 3.5f), (x, (float)y), (x + 1f, y + 3.5f)));
                p.Blob(blade, 0xFFFFFFFF, 0x54385CFF);
                p.Blob(Rect(x - 4, y + length - 6, x + 4, y + length - 5), 0xF6C86EFF, 0x54385CFF);
                p.Blob(Rect(x - 1, y + length - 4, x + 1, y + length), 0xF496BAFF, 0x54385CFF);
                break;
            default:  // a coin with a star in the middle
                p.Blob(Circle(x, y, 5.6f), 0xFFE8A0FF, 0x54385CFF);
                p.Fill(Mask.Star(W, H, x, y + 0.5f, 3.8f, 1.6f, 5), 0xFFFFFFFF);
                break;
        }
    }

    /// <summary>
    /// Suit 2 gets white fur, suits 1 and 0 their own tints, and suits 3 or above the last colour.
    /// </summary>
    static uint CourtFur(int suit) =>
        suit == 2 ? 0xFFFFFFFF : suit == 1 ? 0xF0E8FFFF : suit == 0 ? 0xFFC8A6FF : 0xFFF8D6FF;

    /// <summary>The page: a standing cat in a tunic and feathered cap, holding the suit's thing.</summary>
    static void Page(Picture p, int suit)
    {
        uint fur = CourtFur(suit);
        uint ribbon = Palette.Ribbon(suit);
        // Legs and shoes come first, then tunic and head, so the upper body covers the top of the
        // legs.
        p.Blob(Rect(20, 51, 23, 61).Or(Rect(26, 51, 29, 61)), fur, 0x54385CFF);
        p.Blob(Ellipse(18, 59, 23, 63).Or(Ellipse(26, 59, 31, 63)), 0xF0A078FF, 0x54385CFF);
        var tunic = Poly((19, 33), (30, 33), (33, 54), (16, 54));
        p.Blob(tunic, ribbon, 0x54385CFF);
        // Interior pixels of the tunic on row 44 make a gold band; those from row 52 down take the
        // darker ribbon shade.
        p.Fill(tunic.Minus(tunic.Edge(false)).And(Where((x, y) => y == 44)), 0xF6C86EFF);
        p.Fill(tunic.Minus(tunic.Edge(false)).And(Where((x, y) => y >= 52)), Palette.RibbonShade(suit));
        int face = CatHead(p, 18, 20, 30, 32, fur, Eyes.Open, 0xFFE8A0FF).Item1;
        // Clipping to rows at or above 18 cuts the ellipse flat along its lower side.
        p.Blob(Ellipse(face - 7, 14f, face + 4, 20f).And(Where((x, y) => y <= 18)), Palette.RibbonShade(suit), 0x54385CFF);
        p.Blob(Line(2f, (face + 3, 15f), (face + 8, 9f)), 0xFFFFFFFF, 0x54385CFF);
        p.Blob(Line(3.4f, (29, 37), (35, 33)), ribbon, 0x54385CFF);
        // Wands and swords are held high at (37, 12) with length 40, cups and coins lower at (39,
        // 28) with the default length; the paw is drawn after the held thing so it overlaps the
        // grip.
        if (suit == 0 || suit == 2)
        {
            Held(p, suit, 37, 12, 40);
            p.Blob(Ellipse(35, 31, 39, 35), fur, 0x54385CFF);
        }
        else
        {
            Held(p, suit, 39, 28);
            p.Blob(Ellipse(35, 32, 39, 36), fur, 0x54385CFF);
        }
        // Only suit 1 gets this small ellipse with one dark dot, drawn after the held cup.
        if (suit == 1)
        {
            p.Blob(Ellipse(37, 20, 41, 24), 0xFFC8A6FF, 0x54385CFF);
            p.Dots(0x54385CFF, (40, 21));
        }
    }
}
