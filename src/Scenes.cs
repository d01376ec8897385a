/*
 * Paints pixel-art card pictures by filling shape masks (lines, ellipses, polygons, rectangles,
 * circles) onto a Picture, one layer after another. Each later Fill, Blob, Run, Dots or Stamp
 * paints over what is already there, so the order of calls sets which part sits in front. Small
 * helpers draw one figure or prop around a given anchor on a picture they are handed. Fool and
 * Tower build whole W×H scenes back to front: a gradient sky, then clouds, land, buildings and
 * finally the figures. Kittens built on their own small canvases are pasted into a scene
 * afterwards.
 */
using System;

namespace KittyTarot
{
  internal static partial class Scenes
  {
    /// <summary>
    /// Draws a puppy whose centre column is c and whose head starts at row top. The parts go in
    /// order (tail, body, legs, head, ears), so each covers the part before it. Eyes sit at (c±2,
    /// top+4), the nose at (c, top+6) and one pink pixel just under it.
    /// </summary>
    private static void Puppy(Picture p, int c, int top, uint fur, uint ears)
    {
      p.Blob(Line(2.6f, (c + 4, top + 13), (c + 8, top + 10), (c + 8.5f, top + 6)), fur);
      p.Blob(Ellipse(c - 5, top + 6, c + 5, top + 15), fur);
      p.Blob(Ellipse(c - 4, top + 12, c - 1, top + 15).Or(Ellipse(c + 1, top + 12, c + 4, top + 15)), fur);
      p.Blob(Ellipse(c - 4, top + 0, c + 4, top + 8), fur);
      p.Blob(Ellipse(c - 6, top + 1, c - 3, top + 8).Or(Ellipse(c + 3, top + 1, c + 6, top + 8)), ears);
      p.Dots(Palette.Ink, (c - 2, top + 4), (c + 2, top + 4), (c, top + 6));
      p[c, top + 7] = Palette.Pink3;
    }

    /// <summary>
    /// Builds a 24×27 walking cat. The tail comes first so the body hides its root. Legs at x 6 and
    /// 15 are drawn before the body, which covers their tops as the far legs, and legs at 3 and 18
    /// come after it as the near legs. The head is drawn last, on top.
    /// </summary>
    private static Picture WalkingCat(uint fur, Eyes eyes)
    {
      var picture = new Picture(24, 27);
      picture.Blob(Line(2.6f, (3, 17), (1.5f, 13), (2.5f, 9)), fur);
      foreach (int x in new[] { 6, 15 })
        picture.Blob(Mask.RoundedRect(W, H, x, 19, x + 2, 26), fur);
      picture.Blob(Ellipse(1, 13, 19, 23), fur);
      foreach (int x in new[] { 3, 18 })
        picture.Blob(Mask.RoundedRect(W, H, x, 19, x + 2, 26), fur);
      CatHead(picture, 10, 6, 22, 16, fur, eyes);
      return picture;
    }

    // -- Wands --------------------------------------------------------------------

    /// <summary>A wand: a stick leaning away from a foot, and a little heart at its tip.</summary>
    private static void Wand(Picture p, float footX, float footY, float tipX, float tipY)
    {
      // The stick goes down before the heart, so the heart covers the stick's tip.
      WandStick(p, footX, footY, tipX, tipY);
      WandHeart(p, tipX, tipY);
    }

    /// <summary>
    /// The wide outline stroke must come first. Swapped, the 3-wide line would bury the 1.2-wide
    /// coloured core and leave only a dark bar.
    /// </summary>
    private static void Rod(Picture p, uint colour, float x0, float y0, float x1, float y1)
    {
      p.Fill(Line(3f, (x0, y0), (x1, y1)), Palette.Ink);          // outline
      p.Fill(Line(1.2f, (x0, y0), (x1, y1)), colour);             // and the wood or steel
    }

    private static void WandStick(Picture p, float footX, float footY, float tipX, float tipY)
    {
      Rod(p, 0xF0A078FFu, footX, footY, tipX, tipY);

      float dx = footX - tipX, dy = footY - tipY;
      float length = (float)Math.Sqrt(dx * dx + dy * dy);
      // Only sticks longer than 16 pixels get the little green leaf.
      if (length > 16f)
      {
        // The leaf sits 40% of the way from the tip toward the foot, pushed 3 pixels sideways
        // along the unit normal (dy/length, -dx/length). For example, foot (10,40) and tip (10,20)
        // give length 20, so the leaf centre is (13,28).
        float hx = tipX + dx * 0.4f + (dy / length) * 3f;
        float hy = tipY + dy * 0.4f - (dx / length) * 3f;
        p.Fill(Ellipse(hx - 1, hy - 0.5f, hx + 1, hy + 0.5f), 0x7EC4A0FFu);
      }
    }

    private static void WandHeart(Picture p, float tipX, float tipY)
    {
      // Heart7 is stamped 3 pixels up and left of the rounded tip, so its middle lands on the tip.
      p.Stamp(Sprites.Heart7, (int)Math.Round(tipX) - 3, (int)Math.Round(tipY) - 3,
        Sprites.Two(Palette.Pink3, Palette.Ink));
    }

    private static void Sword(Picture p, float tipX, float tipY, float endX, float endY)
    {
      // what makes the blade's direction: its own length, and the two guard points
      float dx = endX - tipX, dy = endY - tipY;
      float length = (float)Math.Sqrt(dx * dx + dy * dy);
      float a = dx / length, b = dy / length;
      float gx = endX - a * 4.5f, gy = endY - b * 4.5f;

      p.Fill(Line(1f, (tipX, tipY), (tipX + a * 2f, tipY + b * 2f)), Palette.Ink);    // the point
      Rod(p, Palette.White, tipX + a * 2.5f, tipY + b * 2.5f, gx, gy);                 // the blade
      Rod(p, Palette.Pink3, gx, gy, endX - a, endY - b);                               // the grip
      // (-b, a) is perpendicular to the blade, giving a guard about 4.8 wide. For tip (10,10) and
      // end (10,30), the guard runs from (7.6,25.5) to (12.4,25.5), the blade from (10,12.5) to
      // (10,25.5), and the grip on to (10,29).
      Rod(p, Palette.Butter3, gx - b * 2.4f, gy + a * 2.4f, gx + b * 2.4f, gy - a * 2.4f); // the cross-guard, long across the blade
    }

    private static void Blindfold(Picture p, int left, int top, int right, int bottom, int eyeY, uint cloth)
    {
      Mask band = Ellipse(left, top, right, bottom);
      // The band is the head ellipse minus its edge, cut to the rows around eyeY. The rectangle
      // spans the full width, so only the ellipse bounds the band side to side.
      p.Fill(band.Minus(band.Edge(false)).And(Rect(0, eyeY - 1, W, eyeY + 2)), cloth);
      // A triangle trailing off the right side of the head.
      p.Blob(Poly((right, eyeY + 0.5f), (right + 3.5f, eyeY - 2), (right + 3.5f, eyeY + 3)), cloth);
    }

    /// <summary>
    /// Draws a sleeping cat lying flat: a body 30 pixels wide centred on c, the tail off its right
    /// end, and a sleepy-eyed head centred on c on top.
    /// </summary>
    private static void FloppedCat(Picture p, int c, int top, uint fur)
    {
      p.Blob(Line(2.6f, (c + 13, top + 13), (c + 18, top + 12), (c + 20, top + 8)), fur);
      p.Blob(Ellipse(c - 15, top + 6, c + 15, top + 16), fur);
      p.Blob(Ellipse(c - 13, top + 11, c - 7, top + 16).Or(Ellipse(c + 7, top + 11, c + 13, top + 16)), fur);
      CatHead(p, c - 6, top, c + 6, top + 10, fur, Eyes.Sleepy);
    }

    /// <summary>A small castle: two towers and the hall between them.</summary>
    private static void Castle(Picture p, int left, int ground)
    {
      foreach (int c in new[] { left, left + 7 })   // the two towers either side of the hall
      {
        // Each tower is 4 wide, and the roof triangle centred on it overhangs by 1.5 on each side.
        p.Blob(Rect(c, ground - 10, c + 4, ground), 0xF0E8FFFFu);
        p.Blob(Poly((c - 1.5f, ground - 9.5f), (c + 2, ground - 15.5f), (c + 5.5f, ground - 9.5f)), Palette.Pink3);
        p[c + 2, ground - 8] = 0x8C6896FFu;   // a little window, above the hall
      }
      // The hall runs from left+2 to left+9, so its ends overlap the inner halves of both towers.
      p.Blob(Rect(left + 2, ground - 6, left + 9, ground), 0xF0E8FFFFu);   // the hall between
      p.Fill(Rect(left + 5, ground - 3, left + 6, ground - 1), 0x8C6896FFu);   // doorway
    }

    /// <summary>The cup pip as a picture of its own.</summary>
    private static Picture CupPicture() => CardFaces.Sprite(Sprites.PipCup, Key(
        ('k', Palette.Ink), ('T', 0xFFC8A6FFu), ('w', Palette.White), ('P', Palette.Pink3), ('b', 0xBADCFAFFu)));

    private static void CupFlower(Picture p, int cx, int cy, uint petals)
    {
      // The stem is one column wide and two rows tall, under a flower stamped 2 left and 8 up from
      // (cx, cy). Its 'y' pixels turn gold and every other letter takes the petal colour.
      p.Fill(Rect(cx - 1, cy - 5, cx - 1, cy - 4), 0x58A480FFu);   // the stem
      p.Stamp(Sprites.Flower, cx - 2, cy - 8, letter => letter == 'y' ? Palette.Butter3 : petals);
    }

    private static void Cottage(Picture p, int left, int ground, uint wall, uint roof)
    {
      // The wall is 8 columns wide. The roof triangle overhangs it by one pixel each side and
      // peaks 11 rows above the ground.
      p.Blob(Rect(left, ground - 7, left + 7, ground), wall, 0x8C6896FFu, true);
      p.Fill(Poly((left - 1, ground - 6.5f), (left + 3.5f, ground - 11), (left + 8, ground - 6.5f)), roof);
    }

    private static void Boat(Picture p, int x, int y)
    {
      // the sail, and the mast beside it
      Mask sail = Poly((x + 0.5f, y - 8), (x + 0.5f, y - 2), (x + 5, y - 2));
      p.Fill(sail, Palette.White);
      // The sail's own edge is recoloured after the fill, inside the triangle's bounds.
      p.Fill(sail.Edge(false), 0xD6C4F7FFu);
      p.Fill(Rect(x, y - 8, x, y - 1), 0x8C6896FFu);

      // the hull, cut flat along the gunwale
      p.Blob(Poly((x - 3, y - 1), (x + 5, y - 1), (x + 3.5f, y + 1.5f), (x - 1.5f, y + 1.5f)), 0xF0A078FFu, 0x8C6896FFu, true);
    }

    /// <summary>Bands of water, each a run of pixels along one row.</summary>
    private static void Waves(Picture p, uint colour, params (int x, int y, int width)[] runs)
    {
      // Each tuple is one horizontal run of the given width starting at (x, y).
      foreach (var (x, y, width) in runs) p.Run(x, y, width, colour);
    }

    // -- 0. The Fool --------------------------------------------------------------

    private static Picture Fool()
    {
      var p = new Picture(W, H);
      // The sky goes warm at the top and holds pink from halfway down. Everything after it paints
      // over it.
      p.Gradient((0f, 0xFFE8A0FFu), (0.22f, 0xFFF8D6FFu), (0.5f, 0xFFE4EEFFu), (1f, 0xFFE4EEFFu));
      Sun(p, 41, 9, 5.5f);
      Cloud(p, Palette.White, 0xFFC4DAFFu, (6, 15, 2.5f), (10, 13, 3.5f), (14, 15, 2.5f));
      Sparkles(p, Palette.White, (22, 6), (30, 16), (3, 26));

      // far hills
      Mask hills = Poly((-2, 40), (7, 30), (15, 38), (22, 33), (30, 42), (38, 38), (46, 26), (53, 33), (53, 56), (-2, 56));
      p.Fill(hills, 0xD6C4F7FFu);
      var peaks = new[] { (7, 30), (22, 33), (46, 26) };
      // Snow caps cover the hill pixels within 5 columns of a peak, down to 3 rows below it, plus
      // one more row where x+y is odd, which gives a ragged lower edge. At peak (7,30), pixel
      // (7,34) is capped but (8,34) is not.
      p.Fill(hills.And(Where((x, y) => Array.Exists(peaks, k => y <= k.Item2 + 3 + ((x + y) % 2) && Math.Abs(x - k.Item1) <= 5))), Palette.White);
      // The outline goes on after the caps so it runs over them.
      p.Fill(hills.Edge(true), 0xB098E4FFu);

      Cloud(p, Palette.White, 0xFFC4DAFFu, (43, 58, 2.5f), (46.5f, 57, 3f), (50, 58, 2.5f));
      Cloud(p, Palette.White, 0xFFC4DAFFu, (39, 67, 3.5f), (44, 64, 4.5f), (50, 66, 5f), (42, 72, 5f), (49, 72, 5f));

      // the ground: a ledge with its face, and tufts on it
      Mask ledge = Poly((-1, 54), (36, 54), (37, 57), (35, 60), (36, 63), (34, 66), (35, 70), (33, 73), (-1, 73));
      p.Blob(ledge, 0xFFC8A6FFu, Palette.Ink, false);
      Mask ledgeFace = ledge.Minus(ledge.Edge(false));
      // Removing a copy of the ledge shifted 3 pixels left leaves a strip about 3 wide along the
      // jagged right face, which becomes the darker cliff.
      p.Fill(ledgeFace.Minus(Poly((-1, 54), (33, 54), (34, 57), (32, 60), (33, 63), (31, 66), (32, 70), (30, 73), (-1, 73))), 0xF0A078FFu);

      var tufts = new[] { (2, 61, 9), (15, 64, 10), (5, 68, 8), (21, 69, 8), (24, 60, 7) };
      foreach (var (x, y, width) in tufts) p.Run(x, y, width, 0xF0A078FFu);

      // The highlight reaches row 56, or 57 where (x/3) is odd, so blocks of three columns
      // alternate: x 0–2 stop at 56 and x 3–5 at 57.
      p.Fill(ledgeFace.And(Where((x, y) => y <= 56 + (x / 3) % 2)), 0xB4E6C8FFu);   // highlight along the lit lip
      p.Run(0, 54, 36, 0x7EC4A0FFu);

      GroundBits(p, new[] { (5, 54), (25, 54) }, new[] { (2, 55), (14, 55), (29, 55) });

      p.Blob(Line(2f, (2, 50), (-1, 53)), Palette.White);
      p.Blob(Line(2f, (7, 50), (10, 52)), Palette.White);
      p.Blob(Line(2f, (1, 46), (-1, 42)), Palette.White);

      p.Blob(Ellipse(-1, 45, 9, 51), Palette.White);
      p.Blob(Ellipse(4, 37, 12, 45).Or(Ellipse(10, 40, 14, 44)), Palette.White);
      p.Blob(Ellipse(3, 38, 6, 45), 0xFFC8A6FFu);
      p.Dots(Palette.Ink, (9, 40), (14, 41), (14, 42));
      p.Dots(Palette.Pink3, (12, 45));

      p.Blob(Line(3f, (19, 46), (17, 42), (16, 38), (17.5f, 35)), 0xFFC8A6FFu);

      p.Blob(Mask.RoundedRect(W, H, 21, 47, 23, 54), 0xF0E8FFFFu);
      p.Blob(Mask.RoundedRect(W, H, 18, 47, 20, 54), Palette.White);
      p.Blob(Mask.RoundedRect(W, H, 31, 47, 33, 54), Palette.White);

      p.Blob(Ellipse(17, 41, 36, 52), Palette.White);
      Mask couch = Ellipse(17, 41, 36, 52), couchFace = couch.Minus(couch.Edge(false));
      // Patches are cut to the body's interior so they never paint over its outline. The same is
      // done for the face patches below.
      p.Fill(couchFace.And(Ellipse(15, 40, 22, 46)), 0x8C6896FFu);
      p.Fill(couchFace.And(Ellipse(27, 39, 33, 45)), 0xFFC8A6FFu);
      p.Blob(Line(2.5f, (33, 48), (37, 48)).Or(Ellipse(36, 46, 39, 49)), Palette.White);
      p.Blob(Ellipse(20, 35, 28, 43), Palette.Pink3);
      p.Dots(Palette.White, (22, 38), (25, 37), (23, 41), (26, 40));
      p.Blob(Ellipse(20, 31, 23, 34).Or(Ellipse(25, 31, 28, 34)), 0xD66E9CFFu);
      p.Blob(Ellipse(23, 33, 25, 35), 0xD66E9CFFu);
      p.Blob(Poly((27, 36), (28, 26), (34, 31)), 0xFFC8A6FFu);
      p.Blob(Poly((34, 31), (40, 26), (41, 36)), 0x8C6896FFu);
      p.Fill(Poly((29, 33), (29.5f, 29), (32.5f, 31.5f)), 0xFFC4DAFFu);
      p.Fill(Poly((35.5f, 31.5f), (38.5f, 29), (39, 33)), 0xFFC4DAFFu);
      var kittenFace = Ellipse(26, 30, 42, 44);
      p.Blob(kittenFace, Palette.White);
      Mask kittenFaceMask = kittenFace.Minus(kittenFace.Edge(false));
      p.Fill(kittenFaceMask.And(Ellipse(25, 28, 32, 35)), 0xFFC8A6FFu);
      p.Fill(kittenFaceMask.And(Ellipse(36, 28, 43, 34)), 0x8C6896FFu);
      p.Dots(Palette.Ink, (30, 38), (31, 37), (32, 38), (36, 38), (37, 37), (38, 38));   // the closed eyes
      p.Dots(0xD66E9CFFu, (34, 39));
      p.Dots(Palette.Ink, (33, 40), (35, 40));
      p.Dots(0xFFC4DAFFu, (29, 40), (30, 40), (38, 40), (39, 40));  // cheek fluff
      p.Stamp(Sprites.Flower, 39, 27, letter => letter == 'y' ? Palette.Butter3 : Palette.Pink3);
      Hearts(p, Palette.Pink3, (9, 25), (43, 42));
      return p;
    }

    /// <summary>A round sun with eight rays.</summary>
    private static void Sun(Picture p, float cx, float cy, float radius)
    {
      // Eight rays, one every 45°, each a stroke from radius+2.5 to radius+4.5 out. With radius
      // 5.5 at (41,9), the first ray runs from (49,9) to (51,9).
      for (int i = 0; i < 8; i++)
      {
        double angle = i * Math.PI / 4;
        float dx = (float)Math.Cos(angle), dy = (float)Math.Sin(angle);
        p.Fill(Line(1.5f, (cx + dx * (radius + 2.5f), cy + dy * (radius + 2.5f)), (cx + dx * (radius + 4.5f), cy + dy * (radius + 4.5f))), Palette.Butter3);
      }
      // The disc is drawn after the rays, so it covers any overlap. The half-radius highlight is
      // shifted one pixel up and left.
      p.Blob(Circle(cx, cy, radius), 0xFFE8A0FFu, Palette.Ink, false);
      p.Fill(Circle(cx - 1, cy - 1, radius * 0.5f), 0xFFF8D6FFu);
    }

    /// <summary>A cloud, shaded underneath in the usual shade.</summary>
    private static void Cloud(Picture p, uint fill, uint edge, params (float cx, float cy, float radius)[] puffs)
    {
      // The default shade is the same pink the Fool sky ends in.
      ShadedCloud(p, fill, edge, 0xFFE4EEFFu, puffs);
    }

    private static void ShadedCloud(Picture p, uint fill, uint edge, uint shade, params (float cx, float cy, float radius)[] puffs)
    {
      // The cloud is the union of its puff circles, and bottom is the largest puff centre y. With
      // no puffs, the mask stays empty and nothing is painted.
      Mask cloud = new Mask(W, H);
      float bottom = float.MinValue;
      foreach (var (cx, cy, radius) in puffs) { cloud = cloud.Or(Circle(cx, cy, radius)); bottom = Math.Max(bottom, cy); }
      p.Fill(cloud, fill);
      // Only interior rows at or below bottom+1 are shaded. Puffs at y 15, 13 and 15 shade from
      // row 16 down.
      p.Fill(cloud.Minus(cloud.Edge(true)).Rows(y => y >= bottom + 1), shade);   // underneath, where no light falls
      // The edge comes last so the outline sits over both fill and shade.
      p.Fill(cloud.Edge(true), edge);
    }

    private static Picture Tower()
    {
      var p = new Picture(W, H);
      p.Gradient((0f, 0x8C6896FFu), (0.55f, 0x846EC4FFu), (1f, 0x846EC4FFu));
      ShadedCloud(p, 0xB098E4FFu, 0xD6C4F7FFu, 0x846EC4FFu,
        (33, 3, 4), (39, 2, 5), (45, 3, 5), (50, 6, 4));

      Mask hall = Poly((3, 73), (9, 62), (16, 57), (33, 57), (40, 62), (46, 73));
      p.Blob(hall, 0xB098E4FFu, Palette.Ink, false);
      // The hall's top rows, down to y 59, are lightened inside its outline.
      p.Fill(hall.Minus(hall.Edge(false)).And(Where((x, y) => y <= 59)), 0xD6C4F7FFu);

      Mask towers = Poly(
        (17, 58), (17, 21), (19, 19), (21, 22), (23, 18), (26, 21), (28, 19), (30, 22), (32, 20), (32, 58));
      p.Blob(towers, 0xF0E8FFFFu, Palette.Ink, true);
      // Mortar lines every fifth row. Below row 22, joints fall every 6 columns and shift 3 on
      // alternate courses. At y=25 the joints are x 21 and 27, and at y=30 they are x 18, 24 and
      // 30.
      p.Fill(towers.Minus(towers.Edge(false)).And(Where((x, y) => y % 5 == 0 || ((x + (y / 5 % 2) * 3) % 6 == 0 && y > 22))), 0xD6C4F7FFu);

      // windows glowing
      foreach (var (wx, wy) in new[] { (20, 27), (27, 34), (20, 42), (27, 47) })
      {
        // Each window is a rectangle with a circle for its arched top.
        p.Fill(Rect(wx, wy + 1, wx + 2, wy + 4).Or(Circle(wx + 1, wy + 1, 1.2f)), 0x8C6896FFu);
        p.Dots(0xFFC8A6FFu, (wx + 1, wy + 1), (wx, wy + 3), (wx + 1, wy + 2), (wx + 2, wy + 3), (wx + 1, wy + 3));
        // This brighter pixel replaces one of the glow dots just painted.
        p[wx + 1, wy + 3] = 0xFFE8A0FFu;
      }
      p.Blob(Rect(23, 53, 26, 58).Or(Circle(24.5f, 53, 1.6f)), 0xF0A078FFu, Palette.Ink, true);    // door

      foreach (var (mx, my) in new[] { (19f, 15f), (24f, 12f), (29f, 15f) })
      {
        // Each drop is a circle joined to a triangle pointing up, with a yellow core added after.
        p.Blob(Circle(mx, my + 3, 2.7f).Or(Poly((mx - 2.6f, my + 3), (mx - 0.5f, my - 3.5f), (mx + 2.6f, my + 3))), 0xFFC8A6FFu, Palette.Ink, true);
        p.Fill(Circle(mx, my + 3.5f, 1.2f), 0xFFE8A0FFu);
      }
      p.Blob(Poly((44, 3), (34, 11), (38.5f, 12), (26, 22), (32.5f, 13.5f), (28, 13), (37, 3)), 0xFFE8A0FFu, Palette.Ink, true);
      // A one-pixel white highlight along the upper part of the zigzag.
      p.Fill(Line(1f, (39, 5), (33, 10)), Palette.White);

      p.Stamp(Sprites.Crown, 5, 8, Key(('k', Palette.Ink), ('y', 0xFFE8A0FFu), ('Y', Palette.Butter3), ('r', Palette.Pink3), ('b', 0xBADCFAFFu)));
      p.Dots(Palette.White, (4, 6), (16, 9), (15, 5));
      Sparkles(p, 0xFFE8A0FFu, (11, 21), (41, 22), (7, 50), (43, 54), (12, 62), (37, 66));

      Picture kitten = FallingKitten(Palette.White);
      // The two kittens are built on their own canvases, then pasted in after every other layer so
      // they sit in front.
      p.Paste(kitten.Turned(), 3, 27);
      p.Paste(FallingKitten(0xFFC8A6FFu).QuarterTurn(true), 34, 36);
      return p;
    }

    /// <summary>
    /// Builds a 14×18 kitten with raised limbs. The head comes last and covers the tops of the
    /// limbs and body.
    /// </summary>
    private static Picture FallingKitten(uint fur)
    {
      var p = new Picture(14, 18);
      p.Blob(Line(2.6f, (4, 11), (1, 8)).Or(Line(2.6f, (9.5f, 11), (12.5f, 8))), fur);
      p.Blob(Ellipse(3, 15, 6, 17).Or(Ellipse(7, 15, 10, 17)), fur);
      p.Blob(Ellipse(3, 9, 10, 17), fur);
      CatHead(p, 2, 5, 12, 13, fur, Eyes.Open);
      return p;
    }
  }
}
