/*
 * Builds the four card pictures by painting onto one Picture in back-to-front order, so each later
 * call covers whatever an earlier one left at the same pixels. Each scene starts with a background
 * fill or gradient, then combines shape masks with Or, And, Minus, Edge and Rows, and paints them
 * with Fill, Blob, Stamp, Dots, Run or direct pixel writes. Every Blob call passes the same dark
 * ink as its second colour, which ties the figures together. CatHead draws the shared head and
 * hands back its centre column and eye row, which the callers use to place crowns, stars and brow
 * marks.
 */
using System;

namespace KittyTarot
{
    /// <summary>Pixel compositions for the tarot cards.</summary>
    internal static partial class Scenes
    {
        // ---------------------------------------------------------- THE MAGICIAN

        private static Picture Magician()
        {
            var p = new Picture(W, H);
            // A pale field with gold rays fanning out from behind the head.
            p.Fill(0xFFF8D6FFu);
            p.Fill(Where((x, y) =>
            {
                // Atan2 gives an angle in [-π, π] around the point (25, 22), and adding π moves it
                // into [0, 2π]; for example (15, 22) gives π + π = 2π.
                double a = Math.Atan2(y - 22, x - 25) + Math.PI;
                // Splitting the circle into π/9 sectors makes 18 wedges, and only the even ones
                // are painted, which gives nine rays; 2π falls in wedge 18, which is even, and π
                // (the point (35, 22)) falls in wedge 9, which stays pale.
                return (int)Math.Floor(a / (Math.PI / 9)) % 2 == 0;
            }), 0xFFE8A0FFu);

            // The sparkles go on before the shapes, so everything drawn later lands
            // on top of them.
            Sparkles(p, 0xFFFFFFFFu,
                (2, 13), (41, 13), (45, 30), (3, 37));
            // Stamped after the sparkles and before the cloak, so the cloak and head cover any
            // overlap.
            p.Stamp(Sprites.Infinity, 21, 3, 0x846EC4FFu);

            // The cloak: the whole shoulder mass first, its lower part repainted a
            // shade darker.
            var cloak = Ellipse(14f, 27f, 36f, 60f);
            // The shape minus its Edge(false) is used below as the cloak's inside, so repaints
            // never touch the ink along its rim.
            p.Blob(cloak, 0xF496BAFFu, 0x54385CFFu);
            // Only inside rows below 50 change, which gives the darker lower half.
            p.Fill(cloak.Minus(cloak.Edge(false)).Rows(y => y > 50), 0xD66E9CFFu);

            // The waistcoat, drawn before the head so the chin goes over its hem.
            var coat = cloak.Minus(cloak.Edge(false))
                .And(Poly((22f, 28f), (28f, 28f), (31f, 60f), (19f, 60f)));
            // Intersecting with the cloak's inside keeps the white trapezoid within the cloak's
            // outline, whatever the polygon's corners would reach.
            p.Fill(coat, 0xFFFFFFFFu);

            // And the two lines of his lapels.
            p.Fill(Line(1f, (22f, 29f), (19.5f, 47f))
                .Or(Line(1f, (28f, 29f), (30.5f, 47f))).And(cloak),
                0x54385CFFu);

            // Drawn before the head, so the chin overlaps it.
            p.Blob(Ellipse(23.5f, 30f, 26.5f, 33f), 0xF6C86EFFu, 0x54385CFFu);

            // The head and ears carry the shared vocabulary.
            CatHead(p, left: 16, top: 15, right: 34, bottom: 30,
                fur: 0xF0E8FFFFu, Eyes.Open);
            // A vertical bar from row 8 to row 30 forms the wand, and the star is stamped over its
            // top end.
            p.Blob(Line(2.2f, (10.5f, 8f), (10.5f, 30f)), 0xFFFFFFFFu, 0x54385CFFu);
            p.Stamp(Sprites.Star9, 6, 1, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('w', 0xFFFFFFFFu)));

            // The arm and the paw holding the wand.
            p.Blob(Line(4.5f, (17f, 36f), (11f, 30f), (10.5f, 27f)), 0xF496BAFFu, 0x54385CFFu);
            // The paw ellipse is drawn after the arm so it sits on the arm's end; the two dots
            // below mark the toes.
            p.Blob(Ellipse(8f, 22f, 13f, 27f), 0xF0E8FFFFu, 0x54385CFFu);
            p.Dots(0xD6C4F7FFu, (9, 25), (11, 25));

            // The other arm and paw.
            p.Blob(Line(4.5f, (33f, 36f), (37.5f, 43f)), 0xF496BAFFu, 0x54385CFFu);
            p.Blob(Ellipse(35f, 42f, 40f, 47f), 0xF0E8FFFFu, 0x54385CFFu);
            p.Dots(0xD6C4F7FFu, (36, 45), (38, 45));

            // The table: its front, a darker band along it, and the top.
            p.Blob(Rect(3, 53, 46, 63), 0xFFC8A6FFu, 0x54385CFFu);
            p.Fill(Rect(4, 59, 45, 62), 0xF0A078FFu);
            p.Blob(Rect(1, 47, 48, 53), 0xFFE2CEFFu, 0x54385CFFu);

            // The things on the table.
            p.Blob(Circle(11.5f, 46f, 2.3f).Minus(Circle(11.5f, 46f, 0.8f)),
                0xBADCFAFFu, 0x54385CFFu);
            // Cutting the ellipse to y ≥ 43 keeps only its lower half as the bowl, and the next
            // ellipse lays the rim across the cut.
            p.Blob(Ellipse(3f, 37f, 11f, 49f).And(Where((x, y) => y >= 43)),
                0xBADCFAFFu, 0x54385CFFu);
            p.Blob(Ellipse(3f, 42f, 11f, 45f), 0xFFC8A6FFu, 0x54385CFFu);
            p.Dots(0xF496BAFFu, (6, 47), (8, 47), (7, 48));
            p.Blob(Ellipse(1f, 49f, 13f, 51f), 0x8CB8E8FFu, 0x54385CFFu);
            p.Blob(Line(2f, (14f, 52f), (21f, 48.5f)), 0xF0A078FFu, 0x54385CFFu);
            p.Stamp(Sprites.Heart7, 18, 43, Sprites.Two(0xF496BAFFu, 0x54385CFFu));

            // A sword lying on the table.
            p.Blob(Line(2.2f, (28f, 51f), (37f, 51f)), 0xFFFFFFFFu, 0x54385CFFu);
            p.Blob(Rect(26, 49, 27, 53), 0xB098E4FFu, 0x54385CFFu);

            // A small box and a gold coin.
            p.Blob(Rect(23, 50, 25, 52), 0xF0A078FFu, 0x54385CFFu);
            p.Blob(Circle(43.5f, 47.5f, 3.6f), 0xFFE8A0FFu, 0x54385CFFu);
            p.Stamp(Sprites.Spark3, 42, 46, 0xF6C86EFFu);

            // The flower bed along the bottom edge.
            var hedge = Where((x, y) => y >= 68);
            // The band below row 67 joined with eight circles whose centres alternate between rows
            // 67 and 65 gives the hedge a scalloped top.
            foreach (var (cx, cy) in new[] { (2f, 67f), (9f, 65f), (16f, 67f), (23f, 65f),
                (30f, 67f), (37f, 65f), (44f, 67f), (50f, 65f) })
                hedge = hedge.Or(Circle(cx, cy, 4.2f));
            p.Fill(hedge, 0xB4E6C8FFu);
            // Edge(true) of the joined mask shades the border of the whole hedge rather than each
            // separate circle.
            p.Fill(hedge.Edge(true), 0x7EC4A0FFu);
            Roses(p, (3, 66), (17, 66), (31, 66), (44, 67));
            Lilies(p, (9, 64), (24, 64), (37, 64), (48, 65));

            // And the roses hanging into the top corner.
            var vine = Circle(49f, -1f, 7f).Or(Circle(42f, -2f, 5f));
            // Both circle centres sit above row 0, so only their lower arcs appear, hanging from
            // the top edge.
            p.Fill(vine, 0xB4E6C8FFu);
            p.Fill(vine.Edge(true), 0x7EC4A0FFu);
            Roses(p, (45, 1), (40, 0));
            Roses(p, (47, 4));
            return p;
        }

        /// <summary>
        /// Each rose uses the shared Flower sprite; the letter 'y' takes the deep pink and every
        /// other letter takes the lighter pink.
        /// </summary>
        private static void Roses(Picture p, params (int x, int y)[] at)
        {
            foreach (var (x, y) in at)
                p.Stamp(Sprites.Flower, x, y, letter => letter == 'y' ? 0xD66E9CFFu : 0xF496BAFFu);
        }

        /// <summary>
        /// Same sprite as Roses, but 'y' becomes gold and all other letters white.
        /// </summary>
        private static void Lilies(Picture p, params (int x, int y)[] at)
        {
            foreach (var (x, y) in at)
                p.Stamp(Sprites.Flower, x, y, letter => letter == 'y' ? 0xF6C86EFFu : 0xFFFFFFFFu);
        }

        /// <summary>Draws a cat's head with its ears, eyes, nose and cheeks; returns the
        /// head's centre column and its eye row.</summary>
        private static (int centre, int eyeRow) CatHead(Picture p, int left, int top, int right, int bottom,
            uint fur, Eyes eyes, uint iris = 0xFFE8A0FFu, uint ears = 0u, uint muzzle = 0u)
        {
            // Integer division rounds the centre down; with left 16 and right 34 the centre is 25,
            // the width 18 and the height 15.
            int centre = (left + right) / 2;
            int width = right - left;
            int height = bottom - top;

            // Both ears are drawn from one formula, with side set to -1 for left and +1 for right;
            // they are drawn before the head so the head covers their bases.
            foreach (int side in new[] { -1, 1 })
            {
                // For width 18 and centre 25 the outer corner lands at 15.5 or 34.5, the tip at 17
                // or 33, and the inner corner at about 23.6 or 26.4.
                float outer = centre + side * (width / 2f + 0.5f);
                float tip = centre + side * (width / 2f - 1f);
                float inner = centre + side * (width * 0.08f);
                // An ears colour of 0 means the ears take the fur colour.
                p.Blob(Poly((outer, top + height * 0.4f), (tip, top - 5.5f), (inner, top + 1)),
                    ears != 0u ? ears : fur, 0x54385CFFu);
                // The inner ear is a smaller triangle moved toward the middle by side times each
                // offset, so it stays inside the ear.
                p.Fill(Poly((outer - side * 1.5f, top + 3), (tip - side * 0.3f, top - 3), (inner + side * 2.2f, top + 2)),
                    0xFFC4DAFFu);
            }

            var head = Ellipse(left, top, right, bottom);
            p.Blob(head, fur, 0x54385CFFu);

            // Height 15 gives 7.2, which rounds to 7, so the eyes sit on row 22 when top is 15.
            int eyeRow = top + (int)Math.Round(height * 0.48f);
            int gap = (int)Math.Round(width * 0.2f);
            // The extra -1 keeps a two-pixel eye symmetric: with gap 4 the eyes cover columns
            // 20-21 and 29-30, each four columns from centre 25.
            int leftEye = centre - gap - 1;
            int rightEye = centre + gap;

            // The muzzle is painted before the eyes and nose so they land on top of it, and it is
            // clipped to the head's inside so the outline survives.
            if (muzzle != 0u)
                p.Fill(head.Minus(head.Edge(false)).And(Ellipse(centre - 3, eyeRow + 1, centre + 3, bottom + 1)), muzzle);

            switch (eyes)
            {
                case Eyes.Iris:
                    // Iris eyes are three wide, so they start one column further out (19 and 29
                    // for centre 25), which keeps them four columns from the centre.
                    foreach (int x in new[] { centre - gap - 2, centre + gap })
                    {
                        // A 3×3 patch of iris colour, with two dark pupil pixels down its middle
                        // column and a white glint in its top-left corner.
                        p.Fill(Rect(x, eyeRow, x + 2, eyeRow + 2), iris);
                        p.Dots(0x54385CFFu, (x + 1, eyeRow + 1), (x + 1, eyeRow + 2));
                        p[x, eyeRow] = 0xFFFFFFFFu;
                    }
                    break;
                case Eyes.Open:
                    // A 2×3 dark eye with a white top-left pixel.
                    foreach (int x in new[] { leftEye, rightEye })
                    {
                        p.Fill(Rect(x, eyeRow, x + 1, eyeRow + 2), 0x54385CFFu);
                        p[x, eyeRow] = 0xFFFFFFFFu;
                    }
                    break;
                case Eyes.Happy:
                    // The middle pixel sits one row above the two outer ones, so each eye is an
                    // upward arc three pixels wide, starting one column left of leftEye.
                    foreach (int x in new[] { leftEye - 1, rightEye })
                        p.Dots(0x54385CFFu, (x, eyeRow + 1), (x + 1, eyeRow), (x + 2, eyeRow + 1));
                    break;
                case Eyes.Sleepy:
                    // The middle pixel sits one row below the outer ones, so the arc points down.
                    foreach (int x in new[] { leftEye - 1, rightEye })
                        p.Dots(0x54385CFFu, (x, eyeRow + 1), (x + 1, eyeRow + 2), (x + 2, eyeRow + 1));
                    break;
                case Eyes.Stern:
                    // Only the lower two rows of each eye are filled, which leaves the eye row for
                    // the brows.
                    foreach (int x in new[] { leftEye, rightEye })
                        p.Fill(Rect(x, eyeRow + 1, x + 1, eyeRow + 2), 0x54385CFFu);
                    // Each brow steps from one row above the eyes at its outer end down to the eye
                    // row near the centre, and the two brows mirror each other.
                    p.Dots(0x54385CFFu, (leftEye - 1, eyeRow - 1), (leftEye, eyeRow), (leftEye + 1, eyeRow),
                        (rightEye, eyeRow), (rightEye + 1, eyeRow), (rightEye + 2, eyeRow - 1));
                    break;
            }

            // The nose sits three rows under the eyes, with two dark mouth pixels below and to
            // either side of it.
            int nose = eyeRow + 3;
            p[centre, nose] = 0xD66E9CFFu;
            p.Dots(0x54385CFFu, (centre - 1, nose + 1), (centre + 1, nose + 1));
            // The cheek pairs are mirrored: for centre 25 they fall on columns 17-18 and 32-33,
            // seven columns either side.
            p.Dots(0xFFC4DAFFu, (leftEye - 3, nose), (leftEye - 2, nose), (rightEye + 3, nose), (rightEye + 4, nose));
            // Callers use the returned centre to line up crowns, stars and marks with the face.
            return (centre, eyeRow);
        }

        // ---------------------------------------------------------- HIGH PRIESTESS

        private static Picture HighPriestess()
        {
            var p = new Picture(W, H);
            // A vertical gradient from lavender through pale lilac to light blue, with stops at
            // top, middle and bottom.
            p.Gradient((0f, 0xB098E4FFu), (.5f, 0xD6C4F7FFu), (1f, 0xBADCFAFFu));

            Sparkles(p, 0xFFFFFFFFu, (13, 2), (35, 4));

            // The veil behind her, sewn with pomegranates.
            var veil = Rect(10, 8, 39, 58);
            p.Fill(veil, 0xFFE4EEFFu);
            // Rows 11, 19, 27, 35, 43 and 51 hold pomegranates; y/8%2*4 shifts alternate rows by
            // four columns (16, 12, 16, ...) for a staggered pattern.
            for (int y = 11; y < 58; y += 8)
                for (int x = 12 + y / 8 % 2 * 4; x < 39; x += 8)
                    p.Stamp(Sprites.Pomegranate, x, y,
                        Key(('k', 0xD66E9CFFu), ('r', 0xF496BAFFu), ('m', 0x7EC4A0FFu)));
            // The top two rows of the veil are repainted after the stamps so they form a clean
            // band over any sprite that reached them.
            p.Fill(Rect(10, 8, 39, 9), 0xFFC4DAFFu);

            // The water at her feet, with a few ripples on it.
            p.Fill(Where((x, y) => y >= 58), 0xBADCFAFFu);
            // Row 58 is repainted darker as the shoreline, and then each ripple is a run of n
            // pixels starting at (l, t).
            p.Fill(Where((x, y) => y == 58), 0x8CB8E8FFu);
            foreach (var (l, t, n) in new[] { (3, 62, 5), (40, 63, 6), (12, 67, 4), (33, 68, 5) })
                p.Run(l, t, n, 0x8CB8E8FFu);

            // The two pillars, B and J.
            Pillar(p, 1, 0x8C6896FFu, 0x54385CFFu, 0xD6C4F7FFu, "B");
            // The two pillars swap their colours: dark with a pale letter on the left, white with
            // a dark letter on the right.
            Pillar(p, 40, 0xFFFFFFFFu, 0xD6C4F7FFu, 0x8C6896FFu, "J");

            // The gown: the mass of head and shoulders with the skirt below, and a
            // trim inside its outline.
            var gown = Ellipse(13f, 14f, 37f, 40f)
                .Or(Poly((15f, 33f), (35f, 33f), (40f, 66f), (10f, 66f)));
            p.Blob(gown, 0xBADCFAFFu, 0x54385CFFu);
            // The trim is the gown's inside minus shapes one pixel smaller than the gown's two
            // parts, which leaves a thin band just inside the outline.
            var gownTop = gown.Minus(gown.Edge(false));
            p.Fill(gownTop.Minus(Ellipse(14f, 15f, 36f, 39f))
                .Minus(Poly((16f, 34f), (34f, 34f), (38f, 66f), (12f, 66f))), 0x8CB8E8FFu);
            // The white front panel and its centre line are drawn before the head so the chin
            // overlaps their top.
            p.Blob(Poly((22f, 36f), (28f, 36f), (33f, 67f), (17f, 67f)), 0xFFFFFFFFu, 0x54385CFFu);
            p.Fill(Line(1f, (25f, 39f), (25f, 66f)), 0xF0E8FFFFu);

            int face = CatHead(p, left: 16, top: 20, right: 34, bottom: 35,
                fur: 0x8C6896FFu, Eyes.Iris).centre;

            // The crown is placed relative to the returned face centre rather than a fixed column.
            p.Stamp(Sprites.MoonCrown, face - 6, 9, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu), ('w', 0xFFFFFFFFu)));

            // The scroll on her lap and the paws holding it.
            p.Blob(Rect(18, 45, 32, 49), 0xFFF9F2FFu, 0x54385CFFu);
            p.Fill(Rect(18, 45, 19, 49).Or(Rect(31, 45, 32, 49)), 0xFFE8A0FFu);
            p.Blob(Rect(17, 44, 19, 50), 0xFFE8A0FFu, 0x54385CFFu);
            p.Blob(Rect(31, 44, 33, 50), 0xFFE8A0FFu, 0x54385CFFu);
            p.Dots(0x8C6896FFu, (22, 47), (23, 47), (24, 47), (26, 47), (27, 47));
            p.Blob(Ellipse(19f, 43f, 23f, 47f), 0x8C6896FFu, 0x54385CFFu);
            p.Blob(Ellipse(27f, 43f, 31f, 47f), 0x8C6896FFu, 0x54385CFFu);

            // The crescent moon at her feet.
            var robe = Ellipse(15f, 56f, 35f, 68f).Minus(Ellipse(13f, 51f, 37f, 64f));
            // Subtracting a larger ellipse set higher from the lower one leaves a crescent with
            // its points upward.
            p.Blob(robe, 0xFFE8A0FFu, 0x54385CFFu, border: false);
            p.Stamp(Sprites.Spark3, 6, 64, 0xFFFFFFFFu);
            p.Stamp(Sprites.Spark3, 42, 60, 0xFFFFFFFFu);
            return p;
        }

        /// <summary>One of the temple's pillars: a full-height column with its capital
        /// and its letter.</summary>
        private static void Pillar(Picture p, int left, uint fill, uint shade, uint letter = 0u, string text = "")
        {
            // The column runs to row H, which is one past the bottom row, so it fills to the
            // bottom edge.
            p.Blob(Rect(left, 6, left + 8, H), fill, 0x54385CFFu, border: false);
            // A single shaded column one pixel inside the right edge, starting under the capital.
            p.Fill(Rect(left + 7, 7, left + 7, H - 1), shade);
            // The capital is one column wider on each side than the shaft and covers its top rows.
            p.Blob(Rect(left - 1, 2, left + 9, 6), fill, 0x54385CFFu, border: false);
            p.Fill(Rect(left, 5, left + 8, 5), shade);
            // An empty text skips the letter, which keeps the font routine from being called with
            // nothing to draw.
            if (text.Length > 0) TarotFont.Draw(p, text, left + 2, 18, letter);
        }

        // ------------------------------------------------------------ THE EMPRESS

        private static Picture Empress()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xFFF8D6FFu), (.35f, 0xFFE2CEFFu), (1f, 0xFFE2CEFFu));

            // Four trees behind her, two on each side.
            foreach (var (l, t, r, b) in new[] { (-3f, 14f, 7f, 50f), (4f, 20f, 13f, 50f),
                (37f, 22f, 45f, 50f), (44f, 12f, 54f, 50f) })
            {
                // The outer trees start at x -3 and end at x 54, so they are cut off by the card's
                // sides.
                var cloud = Ellipse(l, t, r, b);
                p.Fill(cloud, 0x7EC4A0FFu);
                p.Fill(cloud.Edge(true), 0x58A480FFu);
            }

            // A waterfall behind her shoulder, flecked with white.
            var field = Rect(39, 26, 45, 50);
            p.Fill(field, 0xBADCFAFFu);
            // Pixels where (3x + y/3) mod 5 is 0 turn white; for example (40, 30) gives 120 + 10 =
            // 130, which is a fleck.
            p.Fill(field.And(Where((x, y) => (x * 3 + y / 3) % 5 == 0)), 0xFFFFFFFFu);
            // Only the side columns 39 and 45 of the edge are shaded, so the fall has banks but no
            // top or bottom line.
            p.Fill(field.Edge(true).And(Where((x, y) => x == 39 || x == 45)), 0x8CB8E8FFu);
            // The grass, and the pool the waterfall runs into.
            p.Fill(Where((x, y) => y >= 46), 0xB4E6C8FFu);
            // The grass fill covers the waterfall's rows from 46 down, and this run lays a darker
            // line across its top.
            p.Run(0, 46, W, 0x7EC4A0FFu);
            var hill = Ellipse(33f, 46f, 52f, 52f);
            p.Fill(hill, 0xBADCFAFFu);
            p.Fill(hill.Edge(true), 0x8CB8E8FFu);
            p.Dots(0xFFFFFFFFu, (38, 48), (41, 49), (44, 48), (47, 50));

            // The gown: wide, folded, with dots sewn into it.
            var gown = Ellipse(10f, 27f, 40f, 54f);
            p.Blob(gown, 0xFFC4DAFFu, 0x54385CFFu);
            // The dots are drawn before the lower skirt, so some of them may be hidden under it.
            p.Dots(0xF496BAFFu, (14, 36), (20, 31), (30, 31), (36, 36), (12, 45), (38, 45));
            var lower = Ellipse(13f, 31f, 37f, 58f);
            p.Blob(lower, 0xFFF9F2FFu, 0x54385CFFu);
            // Inside rows from 53 down are shaded, giving the hem a darker band.
            p.Fill(lower.Minus(lower.Edge(false)).Rows(y => y >= 53), 0xFFE2CEFFu);
            // Three small circles under one larger one make a scalloped bib, which is drawn before
            // the head so the chin covers its top.
            var chest = Circle(20f, 36f, 3.5f).Or(Circle(25f, 37f, 3.5f))
                .Or(Circle(30f, 36f, 3.5f)).Or(Circle(25f, 34f, 5f));
            p.Blob(chest, 0xFFFFFFFFu, 0x54385CFFu);

            // The face centre returned here sets the horizontal centre of the star arc below.
            var (face, _) = CatHead(p, left: 16, top: 18, right: 34, bottom: 33,
                fur: 0xFFF9F2FFu, Eyes.Sleepy);
            // A string of pearls.
            foreach (var (cx, cy) in new[] { (20, 40), (22, 41), (24, 41), (26, 41), (28, 41), (30, 40) })
            {
                // Each pearl is a white pixel over a lilac one.
                p[cx, cy] = 0xFFFFFFFFu;
                p[cx, cy + 1] = 0xD6C4F7FFu;
            }

            // Her stars, high and small.
            for (int i = 0; i < 7; i++)
            {
                // For i = 0 to 6, u runs from 1.12π to 1.88π in equal steps; the sine is negative
                // there, so the stars form an arc above row 22.
                double u = Math.PI * (1.12 + i * 0.76 / 6);
                // For i = 0 and face 25: 15·cos(1.12π) ≈ -13.95, which rounds to -14, and
                // 14·sin(1.12π) ≈ -5.15, which rounds to -5, so the star sits at (11, 17); i = 3
                // gives (25, 8).
                int cx = face + (int)Math.Round(15 * Math.Cos(u)), cy = 22 + (int)Math.Round(14 * Math.Sin(u));
                p.Stamp(Sprites.Spark3, cx - 1, cy - 1, 0xF6C86EFFu);
                // The sprite is stamped up and left by one, and the point itself is then set
                // white.
                p[cx, cy] = 0xFFFFFFFFu;
            }

            // The sceptre shaft is drawn before its round head, and the paw covers part of it
            // after.
            p.Blob(Line(2f, (39f, 21f), (37f, 47f)), 0xF6C86EFFu, 0x54385CFFu);
            p.Blob(Circle(39.5f, 19.5f, 2.6f), 0xFFE8A0FFu, 0x54385CFFu);
            p[39, 19] = 0xFFFFFFFFu;

            // The paw holding the sceptre.
            p.Blob(Ellipse(34f, 37f, 39f, 42f), 0xFFF9F2FFu, 0x54385CFFu);

            // The cushion she sits on, and her two feet.
            var basket = Ellipse(5f, 52f, 45f, 63f);
            p.Blob(basket, 0xF496BAFFu, 0x54385CFFu);
            // Only inside rows down to 54 are lightened, which gives the cushion's top a lighter
            // band.
            p.Fill(basket.Minus(basket.Edge(false)).Rows(y => y <= 54), 0xFFC4DAFFu);
            p.Blob(Ellipse(19f, 51f, 24f, 55f), 0xFFF9F2FFu, 0x54385CFFu);
            p.Blob(Ellipse(26f, 51f, 31f, 55f), 0xFFF9F2FFu, 0x54385CFFu);
            // The heart shield with the sign of Venus.
            var loaf = Circle(6.5f, 52f, 4.2f).Or(Circle(13.5f, 52f, 4.2f))
                .Or(Poly((2.4f, 53.5f), (17.6f, 53.5f), (10f, 62f)));
            // Two circles and a triangle pointing down to (10, 62) make the heart shape.
            p.Blob(loaf, 0xF496BAFFu, 0x54385CFFu, border: false);
            p.Fill(loaf.Minus(loaf.Edge(false)).And(Where((x, y) => y <= 50)), 0xFFC4DAFFu);
            // A ring of radius 2.2 with 1.1 removed, a stem on rows 55-59 and a crossbar on row 57
            // make the Venus sign.
            p.Fill(Circle(10f, 53f, 2.2f).Minus(Circle(10f, 53f, 1.1f)), 0xFFFFFFFFu);
            p.Fill(Rect(10, 55, 10, 59).Or(Rect(9, 57, 11, 57)), 0xFFFFFFFFu);

            // The wheat along the bottom edge.
            p.Fill(Where((x, y) => y >= 63), 0xB4E6C8FFu);
            // A stalk goes every third column; (x·7) mod 4 repeats the heights 3, 0, 1, 2 (x = 1,
            // 4, 7, 10), which staggers the wheat heads.
            for (int x = 1; x < W; x += 3)
            {
                int crown = H - 11 + x * 7 % 4;
                // Each stalk runs from just under its head to the bottom edge, and the darker
                // pixel marks a grain on the head.
                p.Fill(Rect(x, crown + 3, x, H), 0xF6C86EFFu);
                p.Fill(Ellipse(x - 1, crown, x + 1, crown + 4), 0xFFE8A0FFu);
                p[x, crown + 1] = 0xF6C86EFFu;
            }
            return p;
        }

        // ------------------------------------------------------------- THE EMPEROR

        private static Picture Emperor()
        {
            var p = new Picture(W, H);
            p.Gradient((0f, 0xFFC8A6FFu), (.4f, 0xFFE2CEFFu), (1f, 0xFFE2CEFFu));

            // The mountains behind him, and the ground.
            var ladder = Poly((-2f, 52f), (6f, 34f), (12f, 40f), (20f, 30f),
                (30f, 42f), (38f, 32f), (46f, 40f), (53f, 30f), (53f, 52f));
            // The ridge polygon reaches x -2 and x 53, past both sides, so the peaks run across
            // the full width.
            p.Fill(ladder, 0xFFC8A6FFu);
            p.Fill(ladder.Edge(true), 0xF0A078FFu);
            p.Fill(Where((x, y) => y >= 52), 0xFFC8A6FFu);
            p.Run(0, 52, W, 0xF0A078FFu);

            // The throne: its back and two posts, patterned like stone blocks.
            var banner = Rect(9, 17, 41, 66).Or(Rect(5, 12, 13, 66)).Or(Rect(37, 12, 45, 66));
            p.Blob(banner, 0xD6C4F7FFu, 0x54385CFFu);
            var field = banner.Minus(banner.Edge(false));
            // Every seventh row (y mod 7 = 4) is a mortar line, and the vertical joints shift four
            // columns on alternate bands, which staggers them like bricks.
            p.Fill(field.And(Where((x, y) => y % 7 == 4 || (x + y / 7 % 2 * 4) % 8 == 0)), 0xB098E4FFu);
            // Rows 13 and 18 are the first inside rows of the posts and of the back, so they
            // become a light top edge.
            p.Fill(field.And(Where((x, y) => y == 13 || y == 18)), 0xF0E8FFFFu);

            // A ram's head on top of each post.
            foreach (int hole in new[] { 3, 35 })
                p.Stamp(Sprites.Ram, hole, 3, Key(('k', 0x54385CFFu), ('w', 0xFFFFFFFFu),
                    ('f', 0xFFF9F2FFu), ('h', 0xFFE8A0FFu), ('e', 0x54385CFFu), ('n', 0xF496BAFFu)));

            // The gown first: a trapezoid, shoulders wider than the head for the
            // whole way down.
            var gown = Poly((25f, 30f), (40f, 40f), (42f, 66f), (8f, 66f), (10f, 40f));
            p.Blob(gown, 0xD66E9CFFu, 0x54385CFFu);
            // Inside rows from 61 down are lightened for the hem.
            p.Fill(gown.Minus(gown.Edge(false)).Rows(y => y >= 61), 0xF496BAFFu);

            var robe = Ellipse(15f, 34f, 35f, 64f);
            p.Blob(robe, 0xFFC8A6FFu, 0x54385CFFu);
            p.Fill(Ellipse(19f, 40f, 31f, 62f), 0xFFF9F2FFu);
            // Four short two-pixel marks on each side of the robe, at rows 44 and 50.
            p.Run(16, 44, 2, 0xF0A078FFu);
            p.Run(16, 50, 2, 0xF0A078FFu);
            p.Run(34, 44, 2, 0xF0A078FFu);
            p.Run(34, 50, 2, 0xF0A078FFu);

            // The head with its crown.
            var (face, _) = CatHead(p, left: 15, top: 20, right: 35, bottom: 37,
                fur: 0xFFC8A6FFu, Eyes.Stern);
            // A mark on his brow.
            foreach (var (x, y) in new[] { (face - 1, 21), (face + 1, 21), (face, 22), (face - 2, 23), (face + 2, 23) })
                p[x, y] = 0xF0A078FFu;
            p.Stamp(Sprites.Crown, face - 5, 11, Key(('k', 0x54385CFFu), ('y', 0xFFE8A0FFu),
                ('Y', 0xF6C86EFFu), ('r', 0xF496BAFFu), ('b', 0xBADCFAFFu)));

            // The sceptre and the paw that holds it
            p.Blob(Line(2f, (12f, 22f), (12f, 52f)), 0xF6C86EFFu, 0x54385CFFu);
            // A ring with a horizontal bar below it forms the sceptre's head over the shaft.
            p.Blob(Circle(12f, 18.5f, 2.6f).Minus(Circle(12f, 18.5f, 1f)).Or(Rect(9, 21, 15, 22)),
                0xF6C86EFFu, 0x54385CFFu);
            p.Blob(Ellipse(9f, 42f, 15f, 48f), 0xFFC8A6FFu, 0x54385CFFu); // paw at the hip

            // The orb, and the paw under it.
            p.Blob(Circle(38f, 45f, 3.5f), 0xFFE8A0FFu, 0x54385CFFu);
            // The small cap is drawn over the orb's top, then a white highlight pixel is set.
            p.Blob(Rect(37, 40, 39, 42), 0xF6C86EFFu, 0x54385CFFu);
            p[37, 44] = 0xFFFFFFFFu;
            p.Blob(Ellipse(35f, 47f, 41f, 52f), 0xFFC8A6FFu, 0x54385CFFu);

            // Two feet at the hem.
            p.Blob(Ellipse(17f, 60f, 23f, 65f), 0xFFC8A6FFu, 0x54385CFFu);
            p.Blob(Ellipse(27f, 60f, 33f, 65f), 0xFFC8A6FFu, 0x54385CFFu);

            // Sparkles above the throne.
            Sparkles(p, 0xFFFFFFFFu, (17, 4), (24, 1), (31, 4));
            return p;
        }
    }
}
