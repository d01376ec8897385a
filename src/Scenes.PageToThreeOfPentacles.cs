/*
 * Paints the scenes onto a shared Picture by stacking masks built from Rect, Ellipse, Circle,
 * Poly, Line and Where predicates, combined with Or, And and Minus. Later calls paint over earlier
 * ones, so the order of calls decides what stands in front. The court methods draw into a picture
 * they are given and pick a raised or lowered pose for the held item by suit. Ace and
 * PentaclesCard choose a builder that makes its own W by H picture, paints the suit sky, then
 * layers the scene on top. CatHead and SittingCat return the head's position, so hats, crowns,
 * beards and brows follow it.
 */
using System;
using UnityEngine;

namespace KittyTarot
{
    internal static partial class Scenes
    {
        // ============================================================ the Court

        static void Page(Picture p, int suit)
        {
            // Fur and ribbon colours are looked up once per figure; the same fur is reused for the
            // paw ovals painted last, so they match the head.
            uint fur = CourtFur(suit), rib = Palette.Ribbon(suit);
            // legs
            p.Blob(Rect(20, 51, 23, 61).Or(Rect(26, 51, 29, 61)), fur);
            // The feet go after the legs, so each oval foot laps over the bottom of its leg.
            p.Blob(Ellipse(18, 59, 23, 63).Or(Ellipse(26, 59, 31, 63)), 0xF0A078FFu);
            // tunic (front of body)
            var tunic = Poly((19, 33), (30, 33), (33, 54), (16, 54));
            p.Blob(tunic, rib);
            // Clipping to the tunic minus its Edge(false) mask keeps this stripe on row 44 off the
            // outline. The hem on the next line fills every row from 52 down the same way.
            p.Fill(tunic.Minus(tunic.Edge(false)).And(Where((x, y) => y == 44)), 0xF6C86EFFu);
            p.Fill(tunic.Minus(tunic.Edge(false)).And(Where((x, y) => y >= 52)), Palette.RibbonShade(suit));
            // head
            int headX = CatHead(p, 18, 20, 30, 32, fur, Eyes.Open).Item1;
            // cap and its feather
            p.Blob(Ellipse(headX - 7, 14, headX + 4, 20).And(Where((x, y) => y <= 18)), Palette.RibbonShade(suit));
            // The cap and feather are placed from headX, the first value CatHead returns, so they
            // follow the head. The cap ellipse is cut to rows 18 and above.
            p.Blob(Line(2f, (headX + 3, 15), (headX + 8, 9)), 0xFFFFFFFFu);
            // sleeve
            p.Blob(Line(3.4f, (29, 37), (35, 33)), rib);
            // Wands and Swords take the raised pose; Cups, Pentacles and any other suit value take
            // the lowered one. In both branches Held runs before the paw oval, so the paw paints
            // over the item.
            if (suit == Deck.Wands || suit == Deck.Swords)
            {   // held item reaches up, the paw in front of it
                Held(p, suit, 37, 12, 40);
                p.Blob(Ellipse(35, 31, 39, 35), fur);
            }
            else
            {   // held item reaches down, the paw in front of it
                Held(p, suit, 39, 28, 22);
                p.Blob(Ellipse(35, 32, 39, 36), fur);
            }
            // Only the Cups page gets the flower; the dark dot at (40, 21) lands inside the 37..41
            // by 20..24 flower oval.
            if (suit == Deck.Cups)
            {
                // a flower by the ear
                p.Blob(Ellipse(37, 20, 41, 24), 0xFFC8A6FFu);
                p.Dots(0x54385CFFu, (40, 21));
            }
        }

        static void Knight(Picture p, int suit)
        {
            uint fur = CourtFur(suit), rib = Palette.Ribbon(suit);
            // The pony is pasted first, 5 rows down, so every later layer of the rider covers it.
            p.Paste(Pony(Palette.SkyBottom(suit)), 0, 5);
            // collar with a dotted trim
            var collar = Rect(13, 41, 27, 49);
            p.Blob(collar, rib);
            // Only even columns on row 48 inside the collar turn white, which gives a dashed trim.
            p.Fill(collar.Minus(collar.Edge(false)).And(Where((x, y) => y == 48 && x % 2 == 0)), 0xFFFFFFFFu);
            p.Blob(Ellipse(14, 30, 26, 45), 0xF0E8FFFFu);
            p.Fill(Rect(16, 36, 24, 37), rib);
            int headX = CatHead(p, 14, 18, 26, 30, fur, Eyes.Open).Item1;
            // This stroke starts above the head at headX - 1 and bends left to headX - 10, so it
            // moves with the head.
            p.Blob(Line(2.6f, (headX - 1, 13), (headX - 5, 8), (headX - 10, 9)), rib);
            p.Blob(Line(3.4f, (24, 36), (30, 33)), 0xF0E8FFFFu);
            // The same suit split as the page, with the paw again painted after Held.
            if (suit == Deck.Wands || suit == Deck.Swords)
            {   // held up to the right, in front of the body
                Held(p, suit, 32, 8, 30);
                p.Blob(Ellipse(30, 31, 34, 35), fur);
            }
            else
            {   // held low across the chest
                Held(p, suit, 33, 26, 22);
                p.Blob(Ellipse(29, 31, 33, 35), fur);
            }
        }

        static void Throne(Picture p, int suit, bool queen)
        {
            uint fur = CourtFur(suit), rib = Palette.Ribbon(suit);
            // Cups and Swords thrones take the yellow pair of chair colours, every other suit the
            // lavender pair; back is the deeper shade of the same pair.
            uint chair = (suit == Deck.Cups || suit == Deck.Swords) ? 0xFFE8A0FFu : 0xD6C4F7FFu;
            uint back = (suit == Deck.Cups || suit == Deck.Swords) ? 0xF6C86EFFu : 0xB098E4FFu;
            // chair back with a ring on its round top
            var chairBack = Rect(10, 16, 39, 64).Or(Circle(24.5f, 16, 9));
            p.Blob(chairBack, chair);
            // The ring is the band between radius 5.5 and 6.5 around the top circle's centre,
            // clipped to the chair's interior so the outline stays whole.
            p.Fill(chairBack.Minus(chairBack.Edge(false)).And(Circle(24.5f, 16, 6.5f).Minus(Circle(24.5f, 16, 5.5f))), back);
            // seat
            var seat = Rect(8, 44, 41, 66);
            p.Blob(seat, chair);
            // Rows 63 and below of the seat take the deeper colour as a skirting.
            p.Fill(seat.Minus(seat.Edge(false)).And(Where((x, y) => y >= 63)), back);
            // The heart is stamped after both chair parts, so it lies on top of the ring.
            p.Stamp(Sprites.Heart7, 21, 9, Sprites.Two());
            // robe: hangs to the floor
            var robe = Ellipse(13, 30, 36, 46).Or(Poly((14, 38), (35, 38), (38, 66), (11, 66)));
            p.Blob(robe, rib);
            // robeInside, the robe less its Edge(false) mask, clips both trims below so neither
            // covers the robe's outline.
            var robeInside = robe.Minus(robe.Edge(false));
            if (queen)
            {   // a centre panel with two stripes
                p.Fill(robeInside.And(Poly((22, 34), (27, 34), (31, 66), (18, 66))), 0xFFFFFFFFu);
                // The stripes are the overlap of rows 50 and 58, the robe interior and the same
                // trapezoid, so they run only across the panel.
                p.Fill(robeInside.And(Where((x, y) => y == 50 || y == 58)).And(Poly((22, 34), (27, 34), (31, 66), (18, 66))), 0xFFC4DAFFu);
            }
            else
            {   // two bands down the robe, speckled
                p.Fill(robeInside.And(Line(3f, (21, 33), (17, 66)).Or(Line(3f, (28, 33), (32, 66)))), 0xFFFFFFFFu);
                // The bands are filled again where x + y is a multiple of 4, which gives diagonal
                // speckles: (21, 35) and (22, 34) share one diagonal.
                p.Fill(robeInside.And(Line(3f, (21, 33), (17, 66)).Or(Line(3f, (28, 33), (32, 66)))).And(Where((x, y) => (x + y) % 4 == 0)), 0x8C6896FFu);
            }
            var head = CatHead(p, 17, 19, 32, 33, fur, queen ? Eyes.Iris : Eyes.Happy);
            // headX is used as an x position and headY as a y position for the beard and crown.
            int headX = head.Item1, headY = head.Item2;
            if (!queen)
            {   // a beard under the head
                // The beard triangle hangs from headY + 6 down to headY + 10, centred on headX.
                p.Blob(Poly((headX - 3, headY + 6), (headX + 3, headY + 6), (headX, headY + 10)), fur);
            }
            // crown on both
            p.Stamp(Sprites.Crown, headX - 5, 13, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('Y', 0xF6C86EFFu), ('r', 0xF496BAFFu), ('b', 0xBADCFAFFu)));
            p.Blob(Line(3.4f, (31, 42), (33, 38)), rib);
            // Raised pose for Wands and Swords, low pose for the rest, with the paw painted over
            // the item in both.
            if (suit == Deck.Wands || suit == Deck.Swords)
            {   // scepter across the body, rising to the right
                Held(p, suit, 35, 14, 34);
                p.Blob(Ellipse(32, 36, 36, 40), fur);
            }
            else
            {   // held low at the right
                Held(p, suit, 36, 33, 22);
                p.Blob(Ellipse(31, 37, 35, 41), fur);
            }
            p.Blob(Ellipse(17, 46, 22, 50), fur);
            // Only the queen of Wands gets the small cat; the king never does.
            if (queen && suit == Deck.Wands)     // a small cat at the foot of the chair
                SmallCat(p, 8, 54, 0x8C6896FFu, Eyes.Iris, false);
        }

        // ============================================================ the Ace

        static Picture Ace(int suit) { switch (suit) {
            // Pentacles and any unlisted suit value fall through to the default.
            case Deck.Wands: return AceOfWands();
            case Deck.Cups: return AceOfCups();
            case Deck.Swords: return AceOfSwords();
            default: return AceOfPentacles(); } }

        /// <summary>
        /// Draws a paw coming in from the left edge. The sleeve runs from x 3 to just short of the
        /// paw centre (px, py), cloud puffs sit near x 0..6, and the paw oval comes last so it
        /// covers the sleeve's end.
        /// </summary>
        static void PawFromCloud(Picture p, float px, float py)
        {
            p.Blob(Line(6f, (3, py + 1), (px - 2, py)), 0xFFF9F2FFu); // the sleeve it comes from
            Cloud(p, 0xFFFFFFFFu, 0xD6C4F7FFu, (0, py - 3, 5), (6, py + 1, 5.5f), (1, py + 6, 5));
            p.Blob(Ellipse(px - 5, py - 4, px + 4, py + 4), 0xFFF9F2FFu);
            // Coordinates are cut to int for the dots. With (24, 47) the dark dots land at (26,
            // 46), (27, 46), (26, 49) and (27, 49), and the pink ones at (22, 47) and (23, 47).
            int x = (int)px, y = (int)py;
            p.Dots(0x54385CFFu, (x + 2, y - 1), (x + 3, y - 1), (x + 2, y + 2), (x + 3, y + 2));
            p.Dots(0xFFC4DAFFu, (x - 2, y), (x - 1, y));
        }

        // Wand: a staff rising over a mound, two paws at the right, a heart-shaped bloom on top.
        static Picture AceOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Wands);
            Sparkles(p, 0xFFFFFFFFu, (8, 8), (42, 12), (38, 34), (6, 26));
            // The mound is two overlapping ellipses running past both sides, filled and then given
            // its Edge(true) outline.
            var mat = Ellipse(-20, 54, 30, 90).Or(Ellipse(20, 50, 70, 90));
            p.Fill(mat, 0xB4E6C8FFu);
            p.Fill(mat.Edge(true), 0x7EC4A0FFu);
            // Each paw is a rectangle topped by a triangle that peaks at (hx + 2, 41).
            foreach (int hx in new int[]{ 37, 44 })
            {   // raised paws with pointed tips
                p.Blob(Rect(hx, 45, hx + 4, 55).Or(Poly((hx - 0.5f, 45.5f), (hx + 2, 41), (hx + 4.5f, 45.5f))), 0xF0E8FFFFu);
                p.Fill(Poly((hx - 0.5f, 45), (hx + 2, 41.5f), (hx + 4.5f, 45)).Minus(Poly((hx - 0.5f, 45.5f), (hx + 2, 41), (hx + 4.5f, 45.5f)).Edge(false)), 0xF496BAFFu); // knuckle creases
            }
            // Spans x 39..46, joining the lower parts of the two paws.
            p.Blob(Rect(39, 49, 46, 55), 0xF0E8FFFFu);
            p.Blob(Line(3.4f, (20, 63), (29, 25)), 0xF0A078FFu);
            // Item3 picks the side of point (x, y) for the leaf: true sets its centre 3 to the
            // right, so (26, 36, true) gives a leaf spanning 27..31 and 35..37; false sets it 3 to
            // the left.
            foreach (var e in new (float, float, bool)[]{ (26, 36, true), (23.5f, 47, false), (27.5f, 30, false) })
            {
                float x = e.Item1, y = e.Item2;
                float cx = e.Item3 ? x + 3 : x - 3;
                p.Blob(Ellipse(cx - 2, y - 1, cx + 2, y + 1), 0x7EC4A0FFu);
            }
            p.Fill(Ellipse(9, 40, 11, 41).Or(Ellipse(36, 22, 38, 23)), 0x7EC4A0FFu);
            // Two circles of radius 4.6 form the lobes and the triangle down to (29, 27) forms the
            // point; the small pale circle marks a highlight on the left lobe.
            var heart = Circle(24.5f, 15, 4.6f).Or(Circle(33.5f, 15, 4.6f)).Or(Poly((20.2f, 16.5f), (37.8f, 16.5f), (29, 27)));
            p.Blob(heart, 0xF496BAFFu);
            p.Fill(Circle(23.5f, 14, 1.4f), 0xFFE4EEFFu);
            PawFromCloud(p, 24, 47);
            return p;
        }

        // Cup: a handled cup over the water, a heart card on its bowl, a bird above.
        static Picture AceOfCups()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Cups);
            Sparkles(p, 0xFFFFFFFFu, (6, 6), (42, 9), (44, 30), (4, 24));
            // Water fills rows 58 and below, with a one-row darker line on 58 drawn by Run.
            var sea = Where((x, y) => y >= 58);
            p.Fill(sea, 0xBADCFAFFu);
            p.Run(0, 58, W, 0x8CB8E8FFu);
            foreach (var f in new (int, int)[]{ (4, 63), (38, 61), (30, 67) })
            {
                int x = f.Item1, y = f.Item2;
                p.Blob(Ellipse(x, y, x + 6, y + 3), 0x7EC4A0FFu);
                p.Fill(Circle(x + 3, y + 1, 1), 0xFFC4DAFFu);
            }
            foreach (var h in new (float, float)[]{ (14, 9), (35, 40) })
            {   // side handles
                float x = h.Item1, y = h.Item2;
                // The tuple's second value is used as an x: each handle runs from (x, 31) to (y,
                // 40) and then straight down, so (14, 9) swings out from x 14 to x 9.
                p.Blob(Line(2.2f, (x, 31), (y, 40), (y, 58)), 0xE2F1FFFFu, 0x8CB8E8FFu, true);
            }
            // Only rows 31 and below of the ellipse make the bowl.
            var bowl = Ellipse(13, 18, 37, 50).And(Where((x, y) => y >= 31));
            // The ring handle goes before the bowl, so the bowl covers its inner side.
            p.Blob(Circle(37.5f, 38, 4.5f).Minus(Circle(37.5f, 38, 2)), 0xFFFFFFFFu); // ring handle at the right
            p.Blob(bowl, 0xFFFFFFFFu);
            // A light band on rows 37 and 38 inside the bowl's outline.
            p.Fill(bowl.Minus(bowl.Edge(false)).And(Where((x, y) => y >= 37 && y <= 38)), 0xBADCFAFFu);
            p.Blob(Ellipse(13, 28, 37, 34), 0xE2F1FFFFu); // the cup's rim band
            p.Stamp(Sprites.Heart7, 18, 41, Sprites.Two());   // the card, clear of the band
            p.Blob(Ellipse(16, 50, 34, 54), 0xBADCFAFFu);   // the cup's foot
            p.Stamp(Sprites.TinyBird, 20, 6, Key(('k', 0x54385CFFu), ('b', 0xFFFFFFFFu), ('B', 0xF0E8FFFFu), ('y', 0xF6C86EFFu)));
            p.Blob(Circle(24.5f, 20, 2.2f), 0xFFF8D6FFu);
            // A plus shape clipped to radius 1.5 inside the pale circle.
            p.Fill(Rect(24, 19, 25, 21).Or(Rect(23, 20, 26, 20)).And(Circle(24.5f, 20, 1.5f)), 0xF6C86EFFu);
            PawFromCloud(p, 25, 56);
            return p;
        }

        // Sword: an upright blade with a crown near its tip, hills behind.
        static Picture AceOfSwords()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Swords);
            Sparkles(p, 0xFFFFFFFFu, (6, 10), (41, 6), (40, 28), (5, 33));
            // The top edge zigzags as hills; the corners at x -2 and 52 reach past the picture's
            // sides.
            var band = Poly((-2, 60), (8, 48), (14, 54), (24, 44), (34, 54), (42, 47), (52, 56), (52, 73), (-2, 73));
            p.Fill(band, 0xF0E8FFFFu);
            // x / 3 % 2 is 0 or 1, so the lower fill starts on row 54 for columns 0..2 and on row
            // 55 for columns 3..5, switching every three columns.
            p.Fill(band.And(Where((x, y) => y >= 54 + x / 3 % 2)), 0xD6C4F7FFu); // stripe shorthand
            p.Fill(band.Edge(true), 0xB098E4FFu);
            var blade = Rect(23, 9, 26, 46).Or(Poly((23, 9.5f), (24.5f, 4), (26, 9.5f)));
            p.Blob(blade, 0xFFFFFFFFu);
            // Columns 25 and up inside the blade's outline take the shaded half.
            p.Fill(blade.Minus(blade.Edge(false)).And(Where((x, y) => x >= 25)), 0xF0E8FFFFu);
            // The wide bar on rows 46..49 crosses the blade's foot, with a small pink square at
            // its middle.
            p.Blob(Rect(15, 46, 34, 49), 0xF6C86EFFu);
            p.Fill(Rect(24, 47, 25, 48), 0xF496BAFFu);
            p.Blob(Rect(23, 50, 26, 58), 0xF496BAFFu); // the grip
            p.Blob(Circle(24.5f, 60, 2.2f), 0xFFE8A0FFu);
            p.Stamp(Sprites.Crown, 19, 11, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('Y', 0xF6C86EFFu), ('r', 0xF496BAFFu), ('b', 0xBADCFAFFu)));
            // Leaves in pairs on both sides of the blade, level with the crown.
            foreach (var e in new (float, float)[]{ (17, 20), (16, 24), (32, 20), (33, 24) })
            {
                float x = e.Item1, y = e.Item2;
                p.Blob(Ellipse(x - 1.5f, y - 1, x + 1.5f, y + 1.5f), 0x7EC4A0FFu);
            }
            PawFromCloud(p, 24, 54);
            return p;
        }

        // Pentacle: a starred coin over a flowered arch and a path.
        static Picture AceOfPentacles()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Pentacles);
            Sparkles(p, 0xFFFFFFFFu, (6, 7), (42, 8), (43, 31), (4, 30));
            p.Fill(Where((x, y) => y >= 55), 0xB4E6C8FFu);
            p.Run(0, 55, W, 0x7EC4A0FFu);
            p.Fill(Poly((22, 55), (27, 55), (33, 73), (16, 73)), 0xFFF8D6FFu);
            // Two blocks, one from the left edge and one from x 33 to the right edge.
            var paws = Rect(-1, 52, 16, 60).Or(Rect(33, 52, W, 60));
            p.Blob(paws, 0x7EC4A0FFu, 0x58A480FFu, false);
            // The ring between two ellipses, cut off below row 60, makes the arch.
            var cush = Ellipse(14, 44, 35, 66).Minus(Ellipse(18, 48, 31, 70))
                .And(Where((x, y) => y <= 60));
            p.Blob(cush, 0x7EC4A0FFu, 0x58A480FFu, true);
            foreach (var f in new (int, int)[]{ (15, 53), (19, 46), (29, 46), (33, 52), (24, 44), (3, 55), (44, 55) })
            {
                int x = f.Item1, y = f.Item2;
                // The flower sprite is coloured by letter: 'y' takes the dark pink and every other
                // letter the light pink. Each stamp sits one pixel up and left of its listed
                // point.
                p.Stamp(Sprites.Flower, x - 1, y - 1, letter => letter == 'y' ? 0xD66E9CFFu : 0xF496BAFFu);
            }
            var coin = Circle(25, 26, 12);
            p.Blob(coin, 0xFFE8A0FFu);
            // A thin ring between radius 8.6 and 9.5 inside the coin.
            p.Fill(Circle(25, 26, 9.5f).Minus(Circle(25, 26, 8.6f)), 0xF6C86EFFu);
            p.Blob(Mask.Star(W, H, 25, 26.5f, 7.5f, 3.2f, 5), 0xFFFFFFFFu);
            p.Fill(Circle(20, 19, 1.2f), 0xFFF8D6FFu);
            PawFromCloud(p, 25, 41);
            return p;
        }

        // ============================================================ the Pentacles suit

        static Picture PentaclesCard(int n)
        {
            // Only 2 to 9 are matched; 10 and any other number, 1 and 0 included, draw the ten.
            switch (n)
            {
                case 2: return TwoOfPentacles();
                case 3: return ThreeOfPentacles();
                case 4: return FourOfPentacles();
                case 5: return FiveOfPentacles();
                case 6: return SixOfPentacles();
                case 7: return SevenOfPentacles();
                case 8: return EightOfPentacles();
                case 9: return NineOfPentacles();
                default: return TenOfPentacles();
            }
        }

        /// <summary>
        /// Draws the Pentacles pip at (cx, cy).
        /// </summary>
        static void Coin(Picture p, int cx, int cy) => Pip(p, Deck.Pentacles, cx, cy);

        // Brick courses over a wall mask.
        static void Blocks(Picture p, Mask wall, uint fill, uint lines)
        {
            p.Fill(wall, fill);
            // Mortar rows fall where y % 8 == 3. Vertical joints repeat every 10 columns and shift
            // by 5 on alternate courses: for y 0..3, (y + 4) / 8 is 0, so joints fall at x 2, 12,
            // 22; for y 4..11 it is 1, so they move to x 7, 17, 27. Each shift begins on the row
            // after a mortar row.
            p.Fill(wall.And(Where((x, y) => y % 8 == 3 || (x + (y + 4) / 8 % 2 * 5) % 10 == 2)), lines);
        }

        // Two of Pentacles: a cat on the shore between two boats, a looping ribbon around the coins.
        static Picture TwoOfPentacles()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Pentacles);
            Sparkles(p, 0xFFFFFFFFu, (5, 7), (44, 10), (33, 4));
            // Gives the water surface row for each column. 2.6 * sin rounds to -3..3, so the
            // surface stays on rows 34..40; crest(0) is 37.
            Func<int, int> crest = x => 37 + (int)Math.Round(2.6 * Math.Sin(x * 0.5));
            p.Fill(Where((x, y) => y >= crest(x)), 0xBADCFAFFu);
            // A second dashed line sits 7 rows below the crest shifted 6 columns. It shows only
            // where x % 9 < 5, so 5 pixels on and 4 off.
            p.Fill(Where((x, y) => y == crest(x) || (y == crest(x + 6) + 7 && x % 9 < 5)), 0x8CB8E8FFu);
            // White tops go only where crest is 35 or less, which are the highest parts, on the
            // row just above the surface.
            p.Fill(Where((x, y) => y == crest(x) - 1 && crest(x) <= 35), 0xFFFFFFFFu);  // wave tops
            // Each boat sits one row above the surface at its own column: crest(8) is 35, so the
            // left boat sits at 34; crest(41) is 40, so the right one sits at 39.
            Boat(p, 8, crest(8) - 1);
            Boat(p, 41, crest(41) - 1);

            p.Fill(Where((x, y) => y >= 54), 0xB4E6C8FFu);
            p.Run(0, 54, W, 0x7EC4A0FFu);
            GroundBits(p, new (int, int)[]{ (3, 66), (44, 68) }, new (int, int)[]{ (8, 64), (40, 65), (24, 68) });

            // The brow is centred on headX from SittingCat. It rises to a point at row 13, takes a
            // darker base from row 26 down and has a white ball at row 12.
            int headX = SittingCat(p, 25, 27, 0xFFF8D6FFu, Eyes.Happy, 0xFFFFFFFFu).Item1;
            var brow = Poly((headX - 4.5f, 29), (headX, 13), (headX + 4.5f, 29));
            p.Blob(brow, 0xF496BAFFu);
            p.Fill(brow.Minus(brow.Edge(false)).And(Where((x, y) => y >= 26)), 0xD66E9CFFu);
            p.Blob(Circle(headX, 12, 1.6f), 0xFFFFFFFFu);

            // 49 points sample t from 0 to 2π in steps of π/24, so the last point meets the first
            // and the loop closes. The curve is a lemniscate of Bernoulli stretched to 24 across
            // and 28 down: i = 0 gives (48.5, 50), i = 12 (d = 2) gives the crossing at (24.5,
            // 50), and i = 6 gives about (35.8, 59.3).
            var heart = new (float, float)[49];
            for (int i = 0; i <= 48; i++)
            {
                double t = i * Math.PI / 24, s = Math.Sin(t), d = 1 + s * s;
                heart[i] = ((float)(24.5 + 24 * Math.Cos(t) / d), (float)(50 + 28 * s * Math.Cos(t) / d));
            }
            p.Fill(Line(2f, heart), 0x58A480FFu);
            // Both coins are placed before the paw ovals, so the paws paint over them.
            Held(p, Deck.Pentacles, 10, W, 22);
            Held(p, Deck.Pentacles, 39, W, 22);
            p.Blob(Ellipse(14, 48, 19, 53), 0xFFF8D6FFu);
            p.Blob(Ellipse(30, 48, 35, 53), 0xFFF8D6FFu);
            return p;
        }

        // Three of Pentacles: three coins over an arched brick wall, a worker cat with a tool
        // at the left and two small cats at the right.
        static Picture ThreeOfPentacles()
        {
            var p = new Picture(W, H);
            SuitSky(p, Deck.Pentacles);
            Sparkles(p, 0xFFFFFFFFu, (22, 30), (30, 26));
            p.Fill(Where((x, y) => y >= 52), 0xB4E6C8FFu);
            p.Run(0, 52, W, 0x7EC4A0FFu);
            // brick wall around an arched opening
            var opening = Ellipse(8, 22, 41, 70).Or(Rect(8, 46, 41, H));
            // Where((x, y) => true) holds every pixel, so the wall is everything outside the
            // opening, an ellipse top joined to a rectangle from row 46 to the bottom.
            var wall = Where((x, y) => true).Minus(opening);
            Blocks(p, wall, 0xFFE2CEFFu, 0xFFC8A6FFu);
            p.Fill(wall.Edge(true), 0x8C6896FFu);
            // The floor from row 62 down covers the wall's lower courses.
            p.Fill(Where((x, y) => y >= 62), 0xFFC8A6FFu);
            p.Run(0, 62, W, 0xF0A078FFu);
            Coin(p, 25, 9);
            Coin(p, 14, 17);
            Coin(p, 36, 17);
            p.Blob(Rect(1, 49, 19, 51), 0xF0A078FFu);
            p.Blob(Rect(3, 52, 5, 62).Or(Rect(15, 52, 17, 62)), 0xF0A078FFu);   // bench legs
            // the worker's arm
            p.Blob(Line(2.6f, (14, 41), (19, 35)), 0xFFF8D6FFu); // up the wrist, to the shaft
            // The cat is painted after the arm stroke, so the arm's lower end tucks behind its
            // body.
            SmallCat(p, 10, 27, 0xFFF8D6FFu, Eyes.Happy, false);
            // The rod starts where the arm stroke ends. The tool head covers its top at rows
            // 24..28, and the paw oval painted next hides the join.
            Rod(p, 0xF0A078FFu, 19, 35, 21, 28);
            p.Blob(Rect(18, 24, 24, 28), 0xD6C4F7FFu);                // tool head
            p.Blob(Ellipse(17, 33, 21, 37), 0xFFF8D6FFu);                    // paw round the handle
            // two small cats at the right, each with a band across the body
            var cats = new (int, int, uint, uint)[]{ (30, 40, 0xFFE2CEFFu, 0xFFC4DAFFu), (42, 39, 0xFFFFFFFFu, 0xD6C4F7FFu) };
            for (int c = 0; c < cats.Length; c++)
            {
                // Each tuple holds a position, body colour and band colour. The band fills rows py
                // + 11 to py + 18 inside an ellipse under the cat: for (30, 40) that is rows
                // 51..58 within x 23..37.
                var (px, py, body, band) = cats[c];
                SmallCat(p, px, py, body, Eyes.Open, false);
                var pane = Ellipse(px - 7, py + 8, px + 7, py + 22);
                p.Fill(pane.Minus(pane.Edge(false)).And(Where((x, y) => y >= py + 11 && y <= py + 18)), band);
            }
            p.Blob(Rect(31, 52, 42, 59), 0xFFFFFFFFu, 0x8C6896FFu, true);         // stacked case
            // Only the part of the ellipse outline within rows 54..58 is kept, which gives an arc
            // on the case.
            p.Fill(Ellipse(33, 54, 40, 62).Edge(false).And(Rect(33, 54, 40, 58)), 0x8CB8E8FFu);
            // Ovals at the case's two ends in the two cats' body colours, drawn after it so they
            // lap over its sides.
            p.Blob(Ellipse(28, 53, 32, 57), 0xFFE2CEFFu);
            p.Blob(Ellipse(41, 53, 45, 57), 0xFFFFFFFFu);
            return p;
        }
    }
}
