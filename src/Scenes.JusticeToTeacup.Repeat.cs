/*
 * Draws each tarot picture in full on a fresh W by H Picture. A card is layered back to front: a
 * sky gradient, then ground and scenery, then the cat, then what it holds, so each later call
 * covers the earlier ones. Shapes are built as regions with Rect, Ellipse, Poly, Line and Circle,
 * combined with Or, And, Minus and Where, then painted with Fill or Blob. The Hanged Man and the
 * pony are drawn on their own full-size Pictures and pasted at 0,0, so their coordinates are card
 * coordinates. Teacup is shared by Temperance for both of its cups.
 */
using UnityEngine;

namespace KittyTarot
{
    internal static partial class Scenes
    {
        // ---- Justice ------------------------------------------------------------
        // A cat enthroned between two pillars, sword raised in one paw and the
        // scales held level in the other.
        static Picture Justice()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xFFE8A0FF), (0.15f, 0xFFF8D6FF), (1f, 0xFFF8D6FF));

            var curtainWall = Rect(8, 9, 41, H);
            p.Fill(curtainWall, 0xB098E4FF);
            // Two stripe sets run across the curtain, each taking one column in every six. With x
            // % 6 == 1 the darker stripes fall on columns 13, 19, 25 and so on, and with x % 6 ==
            // 3 the lighter ones fall on 9, 15, 21 and so on. This leaves four plain columns
            // between each pair of stripes.
            p.Fill(curtainWall.And(Where((x, y) => x % 6 == 1)), 0x846EC4FF);
            p.Fill(curtainWall.And(Where((x, y) => x % 6 == 3)), 0xD6C4F7FF);
            p.Blob(Rect(6, 7, 43, 9), 0xF6C86EFF, 0x54385CFF);
            // The pillars come after the curtain so they cover its two outer columns, at 8 and 41.
            Pillar(p, 0, 0xF0E8FFFF, 0xD6C4F7FF, 0, "");
            Pillar(p, 41, 0xF0E8FFFF, 0xD6C4F7FF, 0, "");
            // the dais
            p.Blob(Rect(-1, 63, W, H + 1), 0xD6C4F7FF, 0x54385CFF, false);
            // The dais region runs from -1 to H + 1, one pixel past the card on every side. This
            // row then repaints its top band.
            p.Fill(Rect(0, 64, 49, 64), 0xF0E8FFFF);

            // the chair: a deep back
            var back = Ellipse(12, 31, 38, 47).Or(Poly((13, 39), (37, 39), (40, 67), (10, 67)));
            p.Blob(back, 0xD66E9CFF, 0x54385CFF);
            // Removing the back's own edge keeps the cushion inside the frame. The ellipse rounds
            // its top, and the limit y <= 40 cuts it off at row 40, which the next line shades as
            // a seam.
            var inner = back.Minus(back.Edge(false)).And(Ellipse(10, 29, 40, 45)).And(Where((x, y) => y <= 40));
            p.Fill(inner, 0x7EC4A0FF);
            p.Fill(inner.And(Where((x, y) => y == 40)), 0x58A480FF);
            p.Blob(Poly((21, 33), (29, 33), (25, 42)), 0xFFFFFFFF, 0x54385CFF);   // the insignium
            p.Fill(Line(1, (25, 44), (25, 66)), 0xF496BAFF);

            // the chair's arms
            var arms = back.Minus(back.Edge(false)).And(Where((x, y) => y >= 64 && y <= 65));
            p.Fill(arms, 0xF6C86EFF);

            // her gown
            p.Blob(Rect(23, 40, 27, 43), 0xFFE8A0FF, 0x54385CFF);
            // The body parts are drawn first so the head covers them. The crown is then stamped
            // five columns left of the returned h.
            var head = CatHead(p, 17, 20, 33, 34, 0x8C6896FF, Eyes.Iris, 0xFFE8A0FF, 0, 0xFFFFFFFF).h;
            p.Stamp(Sprites.Crown, head - 5, L, Key(('k', 0x54385CFF), ('y', 0xFFE8A0FF), ('Y', 0xF6C86EFF), ('r', 0xF496BAFF), ('b', 0xBADCFAFF)));

            // the sword, raised in one paw
            p.Blob(Line(2f, (8, 6), (8, 32)), 0xFFFFFFFF, 0x54385CFF);
            p.Blob(Line(2f, (5, 32), (11, 32)), 0xF6C86EFF, 0x54385CFF);
            // The arm is drawn after the blade and crossguard so the sleeve covers the hilt. The
            // paw at 6..11 then closes over the grip.
            p.Blob(Line(4.5f, (15, 43), (9.5f, 37)), 0xD66E9CFF, 0x54385CFF);
            p.Blob(Ellipse(6, 33, 11, 38), 0xFFFFFFFF, 0x54385CFF);

            // the scales, kept level
            p.Blob(Line(1.8f, (40, 27), (40, 47)).Or(Line(1.8f, (34, 30), (46, 30))), 0xF6C86EFF, 0x54385CFF);
            p.Blob(Circle(40, 26, 1.6f), 0xFFE8A0FF, 0x54385CFF);
            // The loop places each pan under one end of the crossbar at y 30. For cx = 34 the
            // chains run from (34, 31) down to 31.5 and 36.5 at row 37. The heart sits at 32, 33,
            // and the pan ellipse spans 30..38 by 36..40, clipped to rows 37 and below.
            foreach (var cx in new[] { 34, 46 })
            {
                p.Fill(Line(1, (cx, 31), (cx - 2.5f, 37)).Or(Line(1, (cx, 31), (cx + 2.5f, 37))), 0x8C6896FF);
                p.Stamp(Sprites.Heart5, cx - 2, 33, 0xF496BAFF);
                p.Blob(Ellipse(cx - 4, 36, cx + 4, 40).And(Where((px, py) => py >= 37)), 0xFFE8A0FF, 0x54385CFF);
            }
            // The arm is drawn after the pans so it comes out in front of the left pan.
            p.Blob(Line(4.5f, (34, 48), (38, 47)), 0xD66E9CFF, 0x54385CFF);        // her other arm
            p.Blob(Ellipse(37, 44, 42, 49), 0xFFFFFFFF, 0x54385CFF);               // and its paw
            return p;
        }

        // ---- The Hanged Man ------------------------------------------------------
        // Drawn the right way up, then turned over so that he hangs.
        static Picture HangedMan()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xF0E8FFFF), (0.5f, 0xE2F1FFFF), (1f, 0xE2F1FFFF));
            Sparkles(p, 0xFFFFFFFF, (11, L), (37, 17), (5, 40), (42, 44), (13, 58));
            p.Fill(Where((x, y) => y >= 66), 0xB4E6C8FF);
            p.Run(0, 66, W, 0x7EC4A0FF);                      // horizon
            GroundBits(p, new[] { (4, 68), (40, 69) }, new[] { (10, 68), (30, 69), (45, 67) });

            // the frame he hangs from
            p.Blob(Rect(3, 5, 6, 67).Or(Rect(43, 5, 46, 67)).Or(Rect(3, 5, 46, 8)), 0xF0A078FF, 0x54385CFF, true);
            p.Fill(Rect(4, 6, 45, 6), 0xFFC8A6FF);
            // Each leaf is a 4 by 3 ellipse with one lighter pixel on its top row and one darker
            // pixel at its lower right. These two pixels are set after the Fill so they replace
            // it.
            foreach (var (x, y) in new[] { (8, 2), (16, 2), (31, 2), (40, 2), (0, 20), (46, 27), (0, 43), (46, 50), (0, 58), (46, 12) })
            {
                p.Fill(Ellipse(x, y, x + 3, y + 2), 0x7EC4A0FF);
                p[x + 1, y] = 0xB4E6C8FF;
                p[x + 2, y + 2] = 0x58A480FF;
            }
            // the disc behind him, and its rim
            p.Fill(Circle(24.5f, 49, 12.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xFFF8D6FF);
            p.Fill(Circle(24.5f, 49, 12.5f).Minus(Circle(24.5f, 49, 11.3f)), 0xFFE8A0FF);

            // him — built the right way up, then turned over, so that he hangs
            var f = new Picture(W, H);
            const uint fur = 0xFFE2CEFF;
            f.Blob(Line(2.6f, (33, 46), (37, 41), (37, 35)), fur, 0x54385CFF);   // arm
            f.Blob(Line(4f, (28, 48), (32, 55), (26, 58)), fur, 0x54385CFF);      // leg
            f.Blob(Line(4f, (22.5f, 48), (22.5f, 63)), fur, 0x54385CFF);          // his tail
            f.Blob(Ellipse(20, 61, 25, 66), fur, 0x54385CFF);                    // the tuft at its end
            f.Blob(Ellipse(16, 27, 33, 51), fur, 0x54385CFF);                    // body
            f.Fill(Ellipse(20, 33, 29, 49), 0xFFF9F2FF);                         // belly
            // Each button row places two 2-pixel runs, one at column 17 and one at 31.
            foreach (var row in new[] { 30, 34, 38 })                            // buttons
            {   f.Run(17, row, 2, 0xFFC8A6FF); f.Run(31, row, 2, 0xFFC8A6FF); }
            f.Blob(Line(4f, (18, 33), (14, 25)), fur, 0x54385CFF);               // one paw
            f.Blob(Line(4f, (31, 33), (35, 25)), fur, 0x54385CFF);               // and the other
            f.Blob(Ellipse(11, 21, 16, 26), fur, 0x54385CFF);                    // ear
            f.Blob(Ellipse(33, 21, 38, 26), fur, 0x54385CFF);                    // ear
            f.Blob(Rect(18, 29, 31, 32), 0xBADCFAFF, 0x54385CFF);
            f.Blob(Rect(27, 31, 30, 37), 0xBADCFAFF, 0x54385CFF);
            var head = CatHead(f, 16, 16, 32, 30, fur, Eyes.Happy);
            f.Dots(0xFFC8A6FF, (head.h - 1, 17), (head.h + 1, 17), (head.h, 18)); // nose at the tip this way up
            // The background and frame are all on p before this paste, so the turned figure goes
            // over them.
            p.Paste(f.Turned(), 0, 0);
            return p;
        }

        // ---- Death ---------------------------------------------------------------
        // A banner with its rose, a pony, and a cat lying beside it in the grass
        // at sunset.
        static Picture Death()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xB098E4FF), (0.35f, 0xFFC4DAFF), (0.62f, 0xFFE2CEFF), (1f, 0xFFE2CEFF));
            Sparkles(p, 0xFFFFFFFF, (27, 3), (43, 9), (21, 13));
            Sun(p, 44.5f, 52, 5.5f);

            // two posts by the sun
            foreach (var x in new[] { 37, 47 })
                p.Blob(Rect(x, 43, x + 3, 56).Or(Poly((x - .5f, 43.5f), (x + 1.5f, 38), (x + 3.5f, 43.5f))), 0xB098E4FF, 0x54385CFF);
            p.Fill(Where((x, y) => y >= 55), 0x7EC4A0FF);
            p.Run(0, 55, W, 0x58A480FF);                       // horizon
            foreach (var (x, y) in new[] { (3, 62), (40, 60), (45, 67), (21, 67), (33, 64) })
                p.Stamp(Sprites.Flower, x, y, l => l == 'y' ? 0xF6C86EFF : 0xFFFFFFFF);

            // the banner on its pole, with its rose
            p.Blob(Line(2, (12, 2), (12, 40)), 0xF0A078FF, 0x54385CFF);
            // The pole is drawn first so the banner covers its top. The banner starts at x = -1,
            // past the left border. Its fifth point at (2, 10) cuts a notch into its back edge.
            var spiral = Poly((-1, 3), (11, 3), (11, 17), (-1, 17), (2, 10));
            p.Blob(spiral, 0x8C6896FF, 0x54385CFF);
            p.Stamp(Sprites.Rose, 3, 7, Key(('k', 0x54385CFF), ('w', 0xFFFFFFFF), ('y', 0xF6C86EFF)));

            // the pony
            p.Paste(Pony(0xFFC4DAFF), 0, 0);

            // the cat beside it, lying on a bed
            var bed = Rect(13, 36, 27, 44);
            p.Blob(bed, 0x8C6896FF, 0x54385CFF);
            p.Fill(bed.Minus(bed.Edge(false)).And(Where((x, y) => y == 43 && x % 2 == 0)), 0xFFFFFFFF);  // binding stitches

            // the body
            p.Blob(Ellipse(14, 26, 26, 41), 0x8C6896FF, 0x54385CFF);
            // Each value goes in the row position of Run, as in Run(0, 55, W). So these are
            // 5-pixel stripes from column 18 on rows 31, 34 and 37.
            foreach (var x in new[] { 31, 34, 37 })
                p.Run(18, x, 5, 0xFFFFFFFF);
            p.Blob(Ellipse(13, 14, 27, 31), 0x8C6896FF, 0x54385CFF);
            CatHead(p, 15, 18, 25, 27, 0xFFFFFFFF, Eyes.Open, 0xFFE8A0FF, 0x8C6896FF);
            p.Blob(Ellipse(10, 31, 14, 35), 0xFFFFFFFF, 0x54385CFF);   // front paw
            p.Blob(Ellipse(22, 37, 26, 41), 0xFFFFFFFF, 0x54385CFF);   // and the hind one
            return p;
        }

        // The pony: a blocky little horse.
        static Picture Pony(uint mane)
        {
            var p = new Picture(W, H);
            const uint coat = 0xFFFFFFFF;
            // The tail comes first, then the legs, then the barrel over both, so only their free
            // ends show.
            p.Blob(Line(3.6f, (7, 40), (2.5f, 46), (2.5f, 54)), mane, 0x54385CFF);   // tail
            foreach (var x in new[] { 8, L, 23, 29 })   // its four legs
            { p.Blob(Rect(x, 47, x + 3, 61), coat, 0x54385CFF); p.Fill(Rect(x + 1, 59, x + 2, 60), 0xD6C4F7FF); }
            p.Blob(Ellipse(5, 35, 34, 52), coat, 0x54385CFF);                 // barrel
            // neck and head
            p.Blob(Poly((26, 45), (29, 30), (37, 28), (36, 46)).Or(Ellipse(29, 21, 41, 33)).Or(Ellipse(36, 25, 45, 35)), coat, 0x54385CFF);
            p.Blob(Poly((31.5f, 25), (32.5f, 17), (35.5f, 23)), coat, 0x54385CFF);   // ear
            // Five circles step down and left from the ear to the withers, making the mane along
            // the neck.
            var mane2 = Circle(31, 22, 2.4f).Or(Circle(29.5f, 26, 2.4f)).Or(Circle(28.5f, 30, 2.4f)).Or(Circle(27.5f, 34, 2.4f)).Or(Circle(27, 38, 2.2f));
            p.Blob(mane2, mane, 0x54385CFF);                                 // mane
            // The 2 by 2 eye is filled first, then its top-left pixel is set after as a highlight.
            p.Fill(Rect(38, 27, 39, 28), 0x54385CFF); p[38, 27] = 0xFFFFFFFF;   // eye
            p.Dots(0x54385CFF, (43, 30));                                     // nostril
            p.Dots(0xFFC4DAFF, (40, 31), (41, 31));                           // blaze under the eye
            return p;
        }

        // ---- Temperance ----------------------------------------------------------
        // A winged cat with one foot in a pool, pouring a stream from one cup
        // into the other; a path leads off to the hills and the sun between them.
        static Picture Temperance()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xE2F1FFFF), (0.55f, 0xFFF8D6FF), (1f, 0xFFF8D6FF));

            // The hills, and the sun rising between them.
            var top = Poly((26, 58), (35, 46), (40, 50), (46, 44), (53, 50), (53, 58));
            p.Fill(top, 0xD6C4F7FF);
            p.Fill(top.Edge(true), 0xB098E4FF);
            // Taking away the hills and limiting the disc to rows 49 and above leaves only the cap
            // of the sun that shows between the two peaks.
            p.Fill(Circle(40.5f, 48, 3.2f).Minus(top).And(Where((x, y) => y <= 49)), 0xFFE8A0FF);
            p.Fill(Where((x, y) => y >= 56), 0xB4E6C8FF);
            p.Run(0, 56, W, 0x7EC4A0FF);
            // The path is clipped to rows 56 and below, so it starts at the horizon even though
            // its polygon reaches up to row 50.
            p.Fill(Poly((40, 50), (42, 50), (46, 72), (33, 72)).And(Where((x, y) => y >= 56)), 0xFFF8D6FF);  // the path

            // The pool, with its ripples.
            var moon = Ellipse(-12, 58, 27, 82);
            p.Fill(moon, 0xBADCFAFF);
            p.Fill(moon.Edge(true), 0x8CB8E8FF);
            p.Run(3, 66, 5, 0x8CB8E8FF);
            p.Run(10, 69, 6, 0x8CB8E8FF);

            // Her wings.
            var wing = Poly((22, 30), (16, 18), (8, 10), (3, 12), (4, 18), (2, 24), (6, 30), (5, 36), (10, 39), (16, 38), (21, 36));
            var wings = wing.Or(Mirror(wing));
            p.Blob(wings, 0xFFC4DAFF, 0x54385CFF);
            foreach (var stroke in new[] { (20f, 28f, 8f, 15f), (20f, 31f, 6f, 26f), (20f, 34f, 9f, 36f) })
            {
                var (x1, y1, x2, y2) = stroke;
                var feather = Line(1, (x1, y1), (x2, y2));
                // Each feather stroke is drawn with its mirror, then limited to the wings minus
                // their rim. This keeps the strokes from cutting through the edge.
                p.Fill(feather.Or(Mirror(feather)).And(wings.Minus(wings.Edge(false))), 0xF496BAFF);
            }

            // Her gown, and the emblem on her chest.
            var gown = Ellipse(15, 26, 35, 40).Or(Poly((16, 33), (34, 33), (37, 63), (13, 63)));
            p.Blob(gown, 0xFFFFFFFF, 0x54385CFF);
            // Only the inside of the gown from column 31 and row 36 onward is shaded, giving one
            // darker panel on her right side.
            p.Fill(gown.Minus(gown.Edge(false)).And(Where((x, y) => x >= 31 && y >= 36)), 0xF0E8FFFF);   // pleat
            p.Blob(Rect(22, 45, 28, 51), 0xFFFFFFFF, 0x54385CFF);
            p.Fill(Poly((25, 46), (27.5f, 50.5f), (22.5f, 50.5f)), 0xF6C86EFF);

            // The head, with a mark on her brow.
            var head = CatHead(p, 17, 13, 33, 27, 0xF0E8FFFF, Eyes.Sleepy).h;
            // The brow mark is centred on the returned h at row 16, near the top of the head
            // region, which spans rows 13..27.
            p.Blob(Circle(head, 16, 1.4f), 0xFFE8A0FF, 0x54385CFF);

            // Her feet, one of them in the pool, and the flowers on the bank.
            p.Blob(Ellipse(16, 61, 21, 65), 0xF0E8FFFF, 0x54385CFF);
            p.Blob(Ellipse(28, 61, 33, 65), 0xF0E8FFFF, 0x54385CFF);
            p.Run(L, 64, 9, 0x8CB8E8FF);   // the water around her foot
            foreach (var (x, y) in new[] { (36, 60), (44, 62), (40, 66), (47, 68) })
            {
                // The stem is painted before the flower, so the sprite covers its top. It runs one
                // column in, from y + 3 to y + 6.
                p.Fill(Rect(x + 1, y + 3, x + 1, y + 6), 0x58A480FF);
                p.Stamp(Sprites.Flower, x, y, l => l == 'y' ? 0xF6C86EFF : 0xB098E4FF);
            }
            p.Blob(Line(4f, (18, 38), (13, 36)), 0xFFFFFFFF, 0x54385CFF);   // one arm, holding the upper cup
            p.Blob(Line(4f, (33, 38), (38, 44)), 0xFFFFFFFF, 0x54385CFF);   // the other, holding the lower one
            // The stream runs from the upper cup at (14, 31) to the lower one at (36, 44). The
            // dots on the next line put highlights along its path.
            var pen = Line(2.2f, (14, 31), (19, 29.5f), (24, 30.5f), (29, 34), (33, 38.5f), (36, 44));
            p.Blob(pen, 0xE2F1FFFF, 0x8CB8E8FF);    // the stream poured between the cups
            p.Dots(0xFFFFFFFF, (19, 30), (25, 31), (30, 35), (34, 39));

            // The cups.
            Teacup(p, 7, 30, true);     // the one pouring
            Teacup(p, 34, 44, false);   // the one receiving
            return p;
        }

        /// <summary>
        /// Draws a cup whose top-left anchor is x, y. When tilted is true it is a leaning
        /// five-sided body with the handle at the left. Otherwise it is an upright bowl with the
        /// handle at the right.
        /// </summary>
        static void Teacup(Picture p, int x, int y, bool tilted)
        {
            var body = tilted
                ? Poly((x, y + 1), (x + 8, y - 1), (x + 9, y + 3), (x + 6, y + 7), (x + 2, y + 7))
                : Ellipse(x, y - 2, x + 8, y + 7).And(Where((px, py) => py >= y + 1));
            // The handle is the ring between radii 0.6 and 1.8. It is centred at x + 1 when tilted
            // and at x + 8.5 when upright, and drawn before the body so the body covers its inner
            // half. For (7, 30, true) its centre is at (8, 33.5).
            p.Blob(Circle(x + (tilted ? 1f : 8.5f), y + 3.5f, 1.8f).Minus(Circle(x + (tilted ? 1f : 8.5f), y + 3.5f, .6f)), 0xBADCFAFF, 0x54385CFF);  // handle
            p.Blob(body, 0xBADCFAFF, 0x54385CFF);
            // Three pixels form the pattern: two at row y + 3 and one below between them.
            p.Dots(0xF496BAFF, (x + 3, y + 3), (x + 5, y + 3), (x + 4, y + 4));  // its pattern
        }
    }
}
