/*
 * Builds the Wands cards' pictures, one private method per card. Each method makes a W by H
 * Picture and paints it back to front: first a sky (a Gradient or SuitSky), then ground masks
 * filled and edged, then props, cats and paws in front. Shapes are masks from Ellipse, Rect, Line,
 * Circle, Poly and Where, combined with And, Or and Minus before a Fill or an outlined Blob. Pixel
 * sprites go on with Stamp and a colour key. Later calls cover earlier ones, so the order of steps
 * decides what stands in front.
 */
using System.Collections.Generic;
using System.Linq;
using static KittyTarot.Palette;
using static KittyTarot.Sprites;

namespace KittyTarot
{
    /// <summary>
    /// Nothing but drawing: each function builds one card's 50x72 Picture.
    /// </summary>
    internal static partial class Scenes
    {
        /// <summary>
        /// Harbour view with ships on the sea and a cat seen from behind on a sand cliff.
        /// </summary>
        private static Picture ThreeOfWands()
        {
            var p = new Picture(W, H);
            // Four colour stops; the last two are both Peach1, so the lowest part of the sky is
            // one flat tone.
            p.Gradient((0f, Butter2), (0.3f, Butter1), (0.62f, Peach1), (1f, Peach1));
            Sun(p, 40f, 10f, 5f);
            Cloud(p, White, Peach2, (7f, 12f, 2.5f), (11f, 10f, 3.5f), (15f, 12f, 2.5f));

            // a far headland on the left above the horizon, then the open sea below it
            var sky = Ellipse(-12f, 23f, 18f, 39f).And(Where((x, y) => y < 31));
            // The And with y < 31 cuts the headland ellipse at the horizon row, so it never spills
            // into the sea that is filled from row 31.
            p.Fill(sky, Lav2);
            p.Fill(sky.Edge(true), Lav3);
            p.Fill(Where((x, y) => y >= 31), Blue2);
            // Draws a Blue3 line along row 31 as the horizon, on top of the sea fill.
            p.Run(0, 31, W, Blue3);
            Waves(p, Blue3, (3, 42, 5), (36, 41, 6), (20, 36, 4), (44, 46, 4));

            // three ships sailing far out
            Boat(p, 9, 38);
            Boat(p, 40, 37);
            Boat(p, 26, 34);

            // the big warm sandy cliff the cat is watching from, drawn after the sea
            var sand = Ellipse(-14f, 48f, 64f, 120f);
            // Filled after the sea and ships, so the cliff covers whatever part of them it
            // overlaps.
            p.Fill(sand, Peach2);
            p.Fill(sand.Edge(true), Peach3);
            GroundBits(p, new[] { (3, 62), (43, 64), (14, 68) }, new[] { (10, 66), (40, 68), (46, 60) });

            // cat seen from behind, sitting on the edge of the cliff, looking out to sea
            Held(p, 0, 7, 22, 38);              // back paw at the edge of the cliff
            Held(p, 0, 45, 25, 36);             // front paw at the edge
            BackCat(p, 23, 37, Peach2, false, Lav2);
            Held(p, 0, 36, 14, 48);             // tail tip resting on the sand

            // an arm and paw in front, outlined so they read
            var frame = Line(3.4f, (30f, 51f), (34f, 49f));
            // Lav2 fill with Ink outline; the paw ellipse after it is drawn on top of the arm's
            // end.
            p.Blob(frame, Lav2, Ink, true);
            p.Blob(Ellipse(34f, 46f, 39f, 51f), Peach2, Ink, true);
            return p;
        }

        /// <summary>
        /// Castle celebration scene: a garland with flowers, ribbons, wands and two happy cats.
        /// </summary>
        private static Picture FourOfWands()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, Butter2), (0.35f, Butter1), (1f, Peach1));
            Sparkles(p, White, (24, 4), (2, 32), (46, 30));

            // greenery behind everything
            var lawn = Ellipse(9f, 40f, 40f, 60f);
            // The lawn ellipse is filled before the castle so the castle sits in front of it.
            p.Fill(lawn, Mint2);
            p.Fill(lawn.Edge(true), Mint3);

            // the castle
            Castle(p, 19, 42);

            // ground under the castle
            p.Fill(Where((x, y) => y >= 47), Mint2);
            p.Run(0, 47, W, Mint3);

            GroundBits(p, new[] { (24, 55), (1, 67) }, new[] { (24, 68), (20, W), (29, 51) });
            // The four Held calls come in mirrored pairs about the card's middle, 24.5: x 12 with
            // 37 and 5 with 44 (each pair sums to 49).
            Held(p, 0, 12, 12, 40);
            Held(p, 0, 37, 12, 40);
            Held(p, 0, 5, 6, 58);
            Held(p, 0, 44, 6, 58);

            // Garland path centred the same way: 6 pairs with 43, 14 with 35, and the middle point
            // is at 24.5.
            var bouquet = Line(3f, (6f, 14f), (14f, 20f), (24.5f, 22f), (35f, 20f), (43f, 14f));
            p.Blob(bouquet, Mint3, Mint4, true);
            foreach (var (x, y, pink) in new[] { (9, 16, true), (16, 20, false), (23, 21, true), (30, 20, false), (38, 16, true) })
            {
                // The colour key turns the sprite's 'y' cells Butter3 and every other cell pink or
                // white, following the tuple flag.
                p.Stamp(Flower, x, y, c => c == 'y' ? Butter3 : (pink ? Pink3 : White));
            }
            // ribbon tails off the garland
            p.Blob(Line(1.6f, (4f, 14f), (2f, 22f)).Or(Line(1.6f, (45f, 14f), (47f, 22f))), Pink3, Pink4, true);

            // two little guests in the field
            LittleCat(p, 16, 45, Peach2, Eyes.Happy, true);
            LittleCat(p, 34, 45, Cream, Eyes.Happy, true);
            Roses(p, (7, 47));
            Lilies(p, (41, 47));
            return p;
        }

        /// <summary>
        /// Five cats with wands: three at the back, each holding one wand, and two at the front
        /// crossing theirs.
        /// </summary>
        private static Picture FiveOfWands()
        {
            var p = new Picture(W, H);
            // Suit index 0 is the Wands slot in Palette.Pick.
            SuitSky(p, 0);
            Sparkles(p, White, (8, 4), (25, 12), (40, 3));

            // sandy hills curving in from either side
            var cliffs = Ellipse(-25f, 50f, 30f, 96f).Or(Ellipse(18f, 52f, 75f, 96f));
            p.Fill(cliffs, Peach2);
            p.Fill(cliffs.Edge(true), Peach3);

            // three wands, each over a cat who looks up at it
            Wand(p, 15f, 42f, 17f, 8f);
            Wand(p, 31f, 42f, 34f, 5f);
            Wand(p, 47f, 42f, 46f, 11f);
            LittleCat(p, 9, 24, White, Eyes.Open, false);
            LittleCat(p, 25, 24, Butter1, Eyes.Happy, false);
            LittleCat(p, 41, 24, Peach1, Eyes.Open, false);

            // their paws on the shafts: a white, a butter, a peach
            p.Blob(Ellipse(13f, 34f, 17f, 38f), White, Ink, true);
            p.Blob(Ellipse(29f, 34f, 33f, 38f), Butter1, Ink, true);
            p.Blob(Ellipse(44f, 34f, 48f, 38f), Peach1, Ink, true);

            // two more cats down front, crossing their wands
            LittleCat(p, 8, 47, Peach2, Eyes.Happy, false);
            LittleCat(p, 42, 47, Cream, Eyes.Open, false);
            // These two wands cross, and the two paw blobs after them are drawn on top so they
            // read as gripping.
            Wand(p, 13f, 64f, 32f, 50f);
            Wand(p, 37f, 64f, 18f, 51f);
            p.Blob(Ellipse(12f, 60f, 16f, 64f), Peach2, Ink, true);
            p.Blob(Ellipse(34f, 60f, 38f, 64f), Cream, Ink, true);
            return p;
        }

        /// <summary>
        /// Victory parade: a cat rides a pony and holds up a wreathed wand while the crowd raises
        /// theirs.
        /// </summary>
        private static Picture SixOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, 0);
            Sparkles(p, White, (27, 3), (14, 8));
            p.Fill(Where((x, y) => y >= 61), Peach2);
            p.Run(0, 61, W, Peach3);

            // the crowd, held up from the ground
            foreach (var (x, y) in new[] { (3, 19), (9, 11), (20, 2), (40, 12), (46, 19) })
            {
                // The last argument is 61 - y, tied to the ground row 61 filled above; for
                // example, (20, 2) passes 59.
                Held(p, 0, x, y, 61 - y);
            }

            // the pony
            p.Paste(Pony(Peach3), 0, 5);

            // the hero riding, outlined so she reads: spotted saddle cloth, body, collar and head
            var body = Rect(13, 41, 27, 49);
            p.Blob(body, Pink3, Ink, true);
            // Takes every other cell of row 48, minus the body's outline cells, so the white spots
            // never land on the ink.
            p.Fill(body.Minus(body.Edge(false)).And(Where((x, y) => y == 48 && x % 2 == 0)), White);  // spots
            p.Blob(Ellipse(14f, 30f, 26f, 45f), Cream, Ink, true);
            p.Fill(Rect(16, 36, 24, 37), Pink3);
            // CatHead returns a position; its first item, hx, centres the crown and the crown's
            // dots.
            var (hx, _) = CatHead(p, 14, 18, 26, 30, Peach2, Eyes.Happy, Butter2);
            // a laurel crown over her head
            var star = Ellipse(hx - 5, 15f, hx + 5, 20f).Minus(Ellipse(hx - 5, 17f, hx + 5, 23f));
            p.Fill(star, Mint3);
            p.Dots(Mint4, (hx - 3, 16), (hx, 15), (hx + 3, 16));

            // her arm reaching up to the shaft
            p.Blob(Line(3.4f, (24f, 36f), (30f, 33f)), Cream, Ink, true);
            Held(p, 0, 32, 6, 32);

            // the wreath tied on the wand, with a few berries under it
            var ring = Circle(32f, 17f, 3.6f).Minus(Circle(32f, 17f, 1.5f));
            p.Blob(ring, Mint3, Mint4, true);
            p.Dots(Pink3, (32, 21), (31, 22), (33, 22));

            // her paw on the shaft
            p.Blob(Ellipse(30f, 31f, 34f, 35f), Peach2, Ink, true);

            // the little cats at the front
            foreach (var (x, col) in new[] { (0, White), (39, Butter1) })
            {
                // The same TinyCat sprite is stamped at x 0 and 39; only the colour under key 'w'
                // changes between the two.
                p.Stamp(Sprites.TinyCat, x, 64, Key(('k', Ink), ('e', Pink2), ('w', col), ('b', Pink2), ('n', Pink4)));
            }
            Hearts(p, Pink3, (41, 46), (2, 54));
            return p;
        }

        /// <summary>
        /// Defence scene: a stern cat on a hill bars the way with its wand against six wands rising
        /// from below.
        /// </summary>
        private static Picture SevenOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, 0);
            Sparkles(p, White, (5, 8), (44, 6), (40, 30), (7, 28));
            var rise = Ellipse(3f, 40f, 46f, 120f);
            p.Fill(rise, Mint2);
            p.Fill(rise.Edge(true), Mint3);

            // the defender, stern, on top of the hill
            GroundBits(p, new[] { (21, 48), (30, 52) }, new[] { (25, W) });
            SittingCat(p, 25, 13, Peach2, Eyes.Stern, Cream);

            // the hero wand held across, a paw on each side
            Wand(p, 8f, 39f, 43f, 25f);
            // Both paws lie on the wand from (8, 39) to (43, 25), whose slope is -0.4: at x 16.5
            // the line is at y 35.6, and at x 33.5 at y 28.8.
            p.Blob(Ellipse(14f, 34f, 19f, 39f), Peach2, Ink, true);
            p.Blob(Ellipse(31f, 27f, 36f, 32f), Peach2, Ink, true);

            // six challengers' wands rising from below the hill
            foreach (var (x, y) in new[] { (4, 49), (11, 56), (19, 60), (31, 60), (39, 56), (46, 49) })
            {
                // The six x positions are symmetric (4 with 46, 11 with 39, 19 with 31), and every
                // wand gets the same last argument, 30.
                Held(p, 0, x, y, 30);
            }
            return p;
        }

        /// <summary>
        /// Eight wands fly up across the sky above hills, a river, a cottage and a cat seen from
        /// behind.
        /// </summary>
        private static Picture EightOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, 0);
            Cloud(p, White, Peach2, (38f, 44f, 2.5f), (42f, 42f, 3.5f), (46f, 44f, 2.5f));
            var sea = Ellipse(-20f, 56f, 30f, 96f).Or(Ellipse(16f, 59f, 75f, 96f));
            p.Fill(sea, Mint2);
            p.Fill(sea.Edge(true), Mint3);
            // a river winding down through the hills
            var isle = Poly((12f, 58f), (15f, 58f), (20f, 64f), (16f, 68f), (22f, 73f), (6f, 73f), (9f, 68f), (14f, 64f));
            // Intersecting the river polygon with the hills mask keeps the water inside the hills.
            p.Fill(isle.And(sea), Blue2);
            p.Fill(isle.And(sea).Edge(false), Blue3);

            // the cottage on the left
            Cottage(p, 0, 60, Peach1, Pink3);

            // the flight of eight wands rising in a line, with two specks trailing
            // behind each and a heart at every tip
            for (int i = 0; i < 8; i++)
            {
                // Tips step 5 right and 5.6 up per wand: wand 0 ends at (10, 51) and wand 7 at
                // (45, 11.8).
                float ay = 51f - i * 5.6f, ax = 10 + i * 5;
                WandStick(p, ax - 12.5f, ay - 9.2f, ax, ay);
                // The specks at offsets (-16, -12) and (-19, -14) lie close to the line of the
                // stick's (-12.5, -9.2) run, just past its far end.
                p.Dots(White, ((int)ax - 16, (int)ay - 12), ((int)ax - 19, (int)ay - 14));
            }
            // A separate loop, so all eight hearts are drawn after all eight sticks.
            for (int i = 0; i < 8; i++) WandHeart(p, 10 + i * 5, 51f - i * 5.6f);

            // the cat at the front, seen from behind
            p.Stamp(Sprites.CatBack, 31, 54, Key(('k', Ink), ('g', Peach2), ('P', Pink3)));
            return p;
        }

        /// <summary>
        /// A tired, bandaged cat sits among eight standing wands on a hilltop.
        /// </summary>
        private static Picture NineOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, 0);

            // hilltop: two curved hills to either side
            var hills = Ellipse(-25f, 56f, 30f, 96f).Or(Ellipse(18f, 58f, 75f, 96f));
            p.Fill(hills, Peach2);
            p.Fill(hills.Edge(true), Peach3);

            // eight wands standing in a row, alternating tall and short
            for (int i = 0; i < 8; i++)
            {
                // Here y steps across the card as Held's third argument (3, 9, …, 45). Even i
                // gives h 4 and odd i gives h 9, so the last argument 60 - h always adds back to
                // 60.
                int y = 3 + i * 6, h = i % 2 == 0 ? 4 : 9;
                Held(p, 0, y, h, 60 - h);
            }

            // the sitting cat: closed eyes and a bandage
            int sx = SittingCat(p, 21, 32, Peach2, Eyes.Sleepy, Cream).Item1;
            p.Blob(Rect(sx + 1, 33, sx + 6, 35), Cream, Ink2, true); // bandage, one big box so corners stay whole
            p.Dots(Pink3, (sx + 3, 34), (sx + 4, 34));

            Held(p, 0, 37, 20, 44);

            // foreground arm and paw
            p.Blob(Line(3.4f, (29f, 50f), (34f, 48f)), Peach2, Ink, true);
            p.Blob(Ellipse(34f, 45f, 39f, 50f), Peach2, Ink, true);
            return p;
        }

        /// <summary>
        /// A cat carries home a fanned bundle of ten wands, each with a heart at its top end.
        /// </summary>
        private static Picture TenOfWands()
        {
            var p = new Picture(W, H);
            SuitSky(p, 0);
            p.Fill(Where((x, y) => y >= 63), Peach2);
            p.Run(0, 63, W, Peach3);
            Cottage(p, 39, 63, Peach1, Pink3);  // home, front right

            // chimney
            p.Fill(Rect(42, 60, 43, 62), Peach4);
            // the load: ten wands in a bundle fanning up from the front, a heart at the top of each
            var ends = new (float x, float y)[10];
            for (int i = 0; i < 10; i++)
            {
                // The angles fan from 105 degrees (i 0) down to 60 degrees (i 9) in steps of 5,
                // all from the base at (27, 59).
                double a = (105 - i * 5) * System.Math.PI / 180;
                // Even sticks are long (45) and odd ones short (35). For example, i 0 ends near
                // (15.4, 15.5) and i 9 near (44.5, 28.7).
                float len = i % 2 == 0 ? 45 : 35;
                ends[i] = (27f + len * (float)System.Math.Cos(a), 59f - len * (float)System.Math.Sin(a));
            }
            var bundle = new Mask(W, H);
            foreach (var (ex, ey) in ends)
            {
                // Joining every stick into one mask lets a single Blob outline the whole bundle
                // instead of each stick.
                bundle = bundle.Or(Line(2f, (27f, 59f), (ex, ey)));
            }
            p.Blob(bundle, Peach3, Ink, true);
            // darker shading between neighbouring sticks, kept inside the bundle
            for (int i = 0; i < 9; i++)
            {
                // 102.5 - 5i is halfway between sticks i and i + 1. Length 31 is shorter than the
                // short sticks (35), so the shade stops below every tip.
                double a = (102.5 - i * 5) * System.Math.PI / 180;
                p.Fill(Line(0.8f, (27f, 59f), (27f + 31f * (float)System.Math.Cos(a), 59f - 31f * (float)System.Math.Sin(a))).And(bundle.Erode(false)), Peach4);
            }
            foreach (var (ex, ey) in ends)
            {
                WandHeart(p, ex, ey);
            }

            // the cat carrying the load
            var (hx, hy) = SmallCat(p, 15, 43, Peach2, Eyes.Sleepy, false);
            // tail
            p.Blob(Line(3f, (25f, 53f), (30f, 51f)), Pink3, Pink4, true);
            // arm reaching to the bundle
            p.Blob(Line(3.4f, (19f, 56f), (24f, 57f)), Peach2, Ink, true);
            p.Blob(Ellipse(23f, 55f, 28f, 60f), Peach2, Ink, true);
            // a drop of sweat beside its head
            p.Dots(Blue3, (hx - 8, hy - 3), (hx - 8, hy - 2));
            return p;
        }

        /// <summary>
        /// Filled once, when the class initialises, by AllDrawn, keyed by int.
        /// </summary>
        private static readonly Dictionary<int, System.Func<Picture>> Drawn = AllDrawn();

        /// <summary>
        /// Eye styles handed to the cat-drawing helpers.
        /// </summary>
        private enum Eyes
        {
            Open = 0,
            Happy = 1,
            Sleepy = 2,
            Stern = 3,
            Iris = 4,
        }
    }
}
