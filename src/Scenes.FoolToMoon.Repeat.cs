/*
 * Paints the Fool, Tower and Moon scenes, each onto a new W by H Picture, along with helpers for a
 * sun, clouds, a falling kitten and a small cat. Each scene starts with a gradient sky and then
 * layers fills, outlined blobs, dots, runs and stamped sprites. Every call paints over what came
 * before, so the order of the calls is the back-to-front drawing order. Masks are combined with
 * Or, And and Minus. A shape's Minus of its Edge(false) gives an interior that later colour
 * patches are clipped to. The only shared state is the constants.
 */
using System;

namespace KittyTarot;

/// <summary>The scenes behind the cards.</summary>
internal static partial class Scenes
{
	private const int Wands = 0, Cups = 1, Swords = 2, Pentacles = 3;
	/// <summary>
	/// W and H size every full scene and the Mask that ShadedCloud builds; L is also the falling
	/// kitten's width, and M is used as a plain coordinate.
	/// </summary>
	private const int L = 14, M = 24, R = 35, W = 50, H = 72;

	private static Picture Fool()
	{
		var p = new Picture(W, H);
		p.Gradient((0f, 0xFFE8_A0FF), (0.22f, 0xFFF8_D6FF), (0.5f, 0xFFE4_EEFF), (1f, 0xFFE4_EEFF));
		Sun(p, cx: 41, cy: 9, radius: 5.5f);
		Cloud(p, 0xFFFF_FFFF, 0xFFC4_DAFF, (6, 15, 2.5f), (10, 13, 3.5f), (14, 15, 2.5f));
		Sparkles(p, 0xFFFF_FFFF, (22, 6), (30, 16), (3, 26));
		// Corners sit outside the canvas at x -2 and 53, so the range reaches both sides.
		var peak = Poly((-2, 40), (7, 30), (15, 38), (22, 33), (30, 42), (38, 38), (46, 26), (53, 33), (53, 56), (-2, 56));
		p.Fill(peak, 0xD6C4_F7FF);
		// Snow caps cover pixels within 5 columns of a listed tip and up to 3 rows below it, or 4
		// where x+y is odd, which dithers the lower edge; at the tip (7, 30), row 33 is capped at
		// x=7 and row 34 only at odd sums such as x=7.
		var high = new[] { (7, 30), (22, 33), (46, 26) };
		p.Fill(peak.And(Where((x, y) =>
			Array.Exists(high, k => y <= k.Item2 + 3 + (x + y) % 2 && Math.Abs(x - k.Item1) <= 5))), 0xFFFF_FFFF);
		// The outline goes on after the snow so the snow cannot hide it.
		p.Fill(peak.Edge(true), 0xB098_E4FF);
		Cloud(p, 0xFFFF_FFFF, 0xFFC4_DAFF, (43, 58, 2.5f), (46.5f, 57, 3), (50, 58, 2.5f));
		Cloud(p, 0xFFFF_FFFF, 0xFFC4_DAFF, (39, 67, 3.5f), (44, 64, 4.5f), (50, 66, 5), (42f, H, 5), (49f, H, 5));
		var g = Poly((-1, 54), (36, 54), (37, 57), (35, 60), (36, 63), (34, 66), (35, 70), (33, 73), (-1, 73));
		p.Blob(g, 0xFFC8_A6FF, 0x5438_5CFF, false);
		var body = g.Minus(g.Edge(false));
		// The subtracted polygon is the ground shifted 3 columns left, so only a 3-column strip
		// along the wavy right face gets this shade.
		p.Fill(body.Minus(Poly((-1, 54), (33, 54), (34, 57), (32, 60), (33, 63), (31, 66), (32, 70), (30, 73), (-1, 73))), 0xF0A0_78FF);
		foreach (var (y, dy, l) in new[] { (2, 61, 9), (15, 64, 10), (5, 68, 8), (21, 69, 8), (M, 60, 7) })
			p.Run(y, dy, l, 0xF0A0_78FF);
		// The grass edge alternates every three columns: x 0..2 stop at row 56, x 3..5 at row 57,
		// and so on.
		p.Fill(body.And(Where((x, y) => y <= 56 + x / 3 % 2)), 0xB4E6_C8FF);
		p.Run(0, 54, 36, 0x7EC4_A0FF);
		// Two lists of points are passed to GroundBits here, one at row 54 and one at row 55.
		GroundBits(p, [(5, 54), (25, 54)], [(2, 55), (14, 55), (29, 55)]);
		// The figure is drawn back to front, so limbs and body parts come before the pieces that
		// overlap them.
		p.Blob(Line(2f, (2, 50), (-1, 53)), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Line(2f, (7, 50), (10, 52)), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Line(2f, (1, 46), (-1, 42)), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Ellipse(-1, 45, 9, 51), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Ellipse(4, 37, 12, 45).Or(Ellipse(10, 40, 14, 44)), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Ellipse(3, 38, 6, 45), 0xFFC8_A6FF, 0x5438_5CFF, true);
		p.Dots(0x5438_5CFF, (9, 40), (14, 41), (14, 42));
		p.Dots(0xF496_BAFF, (12, 45));
		p.Blob(Line(3f, (19, 46), (17, 42), (16, 38), (17.5f, 35)), 0xFFC8_A6FF, 0x5438_5CFF, true);
		p.Blob(Mask.RoundedRect(W, H, 21, 47, 23, 54, 1), 0xF0E8_FFFF, 0x5438_5CFF, true);
		p.Blob(Mask.RoundedRect(W, H, 18, 47, 20, 54, 1), 0xFFFF_FFFF, 0x5438_5CFF, true);
		p.Blob(Mask.RoundedRect(W, H, 31, 47, 33, 54, 1), 0xFFFF_FFFF, 0x5438_5CFF, true);
		var gather = Ellipse(17, 41, 36, 52);
		p.Blob(gather, 0xFFFF_FFFF, 0x5438_5CFF, true);
		// The colour patches are clipped to the interior of gather so they stay inside its
		// outline.
		var fan = gather.Minus(gather.Edge(false));
		p.Fill(fan.And(Ellipse(15, 40, 22, 46)), 0x8C68_96FF);
		p.Fill(fan.And(Ellipse(27, 39, 33, 45)), 0xFFC8_A6FF);
		p.Blob(Line(2.5f, (33, 48), (37, 48)).Or(Ellipse(36, 46, 39, 49)), 0xFFFF_FFFF, 0x5438_5CFF, true);

		p.Blob(Ellipse(20, 35, 28, 43), 0xF496_BAFF, 0x5438_5CFF, true);
		p.Dots(0xFFFF_FFFF, (22, 38), (25, 37), (23, 41), (26, 40));
		p.Blob(Ellipse(20, 31, 23, 34).Or(Ellipse(25, 31, 28, 34)), 0xD66E_9CFF, 0x5438_5CFF, true);
		p.Blob(Ellipse(23, 33, 25, 35), 0xD66E_9CFF, 0x5438_5CFF, true);
		// Both ears come before the head so that the head blob covers their bases.
		p.Blob(Poly((27, 36), (28, 26), (34, 31)), 0xFFC8_A6FF, 0x5438_5CFF, true);
		p.Blob(Poly((34, 31), (40, 26), (41, 36)), 0x8C68_96FF, 0x5438_5CFF, true);
		p.Fill(Poly((29, 33), (29.5f, 29), (32.5f, 31.5f)), 0xFFC4_DAFF);
		p.Fill(Poly((35.5f, 31.5f), (38.5f, 29), (39, 33)), 0xFFC4_DAFF);   // inner ear
		var head = Ellipse(26, 30, 42, 44);
		p.Blob(head, 0xFFFF_FFFF, 0x5438_5CFF, true);
		// As with fan, the head's patches are kept inside its outline.
		var court = head.Minus(head.Edge(false));
		p.Fill(court.And(Ellipse(25, 28, 32, 35)), 0xFFC8_A6FF);
		p.Fill(court.And(Ellipse(36, 28, 43, 34)), 0x8C68_96FF);
		p.Dots(0x5438_5CFF, (30, 38), (31, 37), (32, 38), (36, 38), (37, 37), (38, 38));
		p.Dots(0xD66E_9CFF, (34, 39));
		p.Dots(0x5438_5CFF, (33, 40), (35, 40));
		p.Dots(0xFFC4_DAFF, (29, 40), (30, 40), (38, 40), (39, 40));

		// The lambda maps 'y' to yellow and every other letter it receives to pink.
		p.Stamp(Sprites.Flower, 39, 27, letter => letter == 'y' ? 0xF6C8_6EFF : 0xF496_BAFF);
		Hearts(p, 0xF496_BAFF, (9, 25), (43, 42));
		return p;
	}

	/// <summary>A chalk sun with its rays.</summary>
	private static void Sun(Picture p, float cx, float cy, float radius)
	{
		// Eight rays at 45 degree steps run from radius+2.5 to radius+4.5 out from the centre;
		// with radius 5.5 and a=0 that is x from cx+8 to cx+10.
		for (var a = 0; a < 8; a++)
		{
			var angle = a * Math.PI / 4;
			var cos = (float)Math.Cos(angle);
			var sin = (float)Math.Sin(angle);
			p.Fill(Line(1.5f, (cx + cos * (radius + 2.5f), cy + sin * (radius + 2.5f)),
				(cx + cos * (radius + 4.5f), cy + sin * (radius + 4.5f))), 0xF6C8_6EFF);
		}

		p.Blob(Circle(cx, cy, radius), 0xFFE8_A0FF, 0x5438_5CFF, false);
		// A half-size highlight is offset one pixel up and left.
		p.Fill(Circle(cx - 1, cy - 1, radius * .5f), 0xFFF8_D6FF);
	}

	/// <summary>Round chalk puffs with an outline and a shaded underside.</summary>
	private static void Cloud(Picture p, uint fill, uint edge, params (float x, float y, float r)[] puffs)
		=> ShadedCloud(p, fill, edge, 0xFFE4_EEFF, puffs);

	/// <summary>
	/// The puffs are unioned into one mask, and bottom tracks the largest centre y. The shade fills
	/// interior rows at least one row below that value. With centres 15, 13 and 15, bottom is 15
	/// and rows 16 and below are shaded. The outline is painted last.
	/// </summary>
	private static void ShadedCloud(Picture p, uint fill, uint edge, uint shade,
		params (float x, float y, float r)[] puffs)
	{
		var mask = new Mask(W, H);
		var bottom = float.MinValue;
		foreach (var (x, y, r) in puffs)
		{
			mask = mask.Or(Circle(x, y, r));
			bottom = Math.Max(bottom, y);
		}

		p.Fill(mask, fill);
		p.Fill(mask.Minus(mask.Edge(true)).Rows(y => y >= bottom + 1), shade);
		p.Fill(mask.Edge(true), edge);
	}

	private static Picture Tower()
	{
		var p = new Picture(W, H);
		p.Gradient((0f, 0x8C68_96FF), (.55f, 0x846E_C4FF), (1f, 0x846E_C4FF));
		// The last puff sits at x 50, so this cloud runs off the right side of the scene.
		ShadedCloud(p, 0xB098_E4FF, 0xD6C4_F7FF, 0x846E_C4FF,
			(33, 3, 4), (39, 2, 5), (45, 3, 5), (50, 6, 4));

		var castle = Poly((3, 73), (9, 62), (16, 57), (33, 57), (40, 62), (46, 73));
		p.Blob(castle, 0xB098_E4FF, 0x5438_5CFF, false);
		// Only rows 59 and above of the interior are lightened.
		p.Fill(castle.Minus(castle.Edge(false)).And(Where((x, y) => y <= 59)), 0xD6C4_F7FF); // the foot, pale

		var shaft = Poly((17, 58), (17, 21), (19, 19), (21, 22), (23, 18), (26, 21),
			(28, 19), (30, 22), (32, 20), (32, 58));
		p.Blob(shaft, 0xF0E8_FFFF, 0x5438_5CFF, true);
		// Because && binds tighter than ||, the mortar rows (y%5==0) fill at every height. Only
		// the joints need y>22. Joints fall every 6 columns, offset by 3 on alternate 5-row
		// courses; at y=25 they land where (x+3)%6==0, such as x=21 and 27.
		p.Fill(shaft.Minus(shaft.Edge(false)).And(Where((x, y) => y % 5 == 0 || (x + y / 5 % 2 * 3) % 6 == 0 && y > 22)), 0xD6C4_F7FF);

		foreach (var (wx, wy) in new[] { (20, 27), (27, 34), (20, 42), (27, 47) })
		{
			p.Fill(Rect(wx, wy + 1, wx + 2, wy + 4).Or(Circle(wx + 1, wy + 1, 1.2f)), 0x8C68_96FF);
			p.Dots(0xFFC8_A6FF, (wx + 1, wy + 1), (wx, wy + 3), (wx + 1, wy + 2), (wx + 2, wy + 3), (wx + 1, wy + 3));
			// This pixel is set after the dots so it overrides the dot at (wx+1, wy+3).
			p[wx + 1, wy + 3] = 0xFFE8_A0FF;
		}

		p.Blob(Rect(23, 53, 26, 58).Or(Circle(24.5f, 53, 1.6f)), 0xF0A0_78FF, 0x5438_5CFF, true);
		foreach (var (bx, by) in new[] { (19f, 15f), (24f, 12f), (29f, 15f) })
		{
			// Each shape is a circle joined to an upward triangle, which makes a teardrop with a
			// point near by-3.5.
			p.Blob(Circle(bx, by + 3, 2.7f).Or(Poly((bx - 2.6f, by + 3), (bx - .5f, by - 3.5f), (bx + 2.6f, by + 3))),
				0xFFC8_A6FF, 0x5438_5CFF, true);
			p.Fill(Circle(bx, by + 3.5f, 1.2f), 0xFFE8_A0FF);
		}

		p.Blob(Poly((44, 3), (34, 11), (38.5f, 12), (26, 22), (32.5f, 13.5f), (28, 13), (37, 3)), 0xFFE8_A0FF, 0x5438_5CFF, true);
		p.Fill(Line(1f, (39, 5), (33, 10)), 0xFFFF_FFFF);

		p.Stamp(Sprites.Crown, 5, 8, Key(('k', 0x5438_5CFF), ('y', 0xFFE8_A0FF), ('Y', 0xF6C8_6EFF),
			('r', 0xF496_BAFF), ('b', 0xBADC_FAFF)));

		p.Dots(0xFFFF_FFFF, (4, 6), (16, 9), (15, 5));
		Sparkles(p, 0xFFE8_A0FF, (11, 21), (41, 22), (7, 50), (43, 54), (12, 62), (37, 66));

		// One kitten is pasted via Turned and the other via a clockwise QuarterTurn, each at its
		// own offset.
		var big = FallingKitten(0xFFFF_FFFF);
		p.Paste(big.Turned(), 3, 27);
		p.Paste(FallingKitten(0xFFC8_A6FF).QuarterTurn(clockwise: true), 34, 36);
		return p;
	}

	/// <summary>A chalk kitten falling, arms spread.</summary>
	private static Picture FallingKitten(uint fur)
	{
		var p = new Picture(L, 18);
		// The arms and feet come before the body ellipse, which covers where they join; the head
		// is drawn last.
		p.Blob(Line(2.6f, (4, 11), (1, 8)).Or(Line(2.6f, (9.5f, 11), (12.5f, 8))), fur, 0x5438_5CFF, true);
		p.Blob(Ellipse(3, 15, 6, 17).Or(Ellipse(7, 15, 10, 17)), fur, 0x5438_5CFF, true);
		p.Blob(Ellipse(3, 9, L - 4, 17), fur, 0x5438_5CFF, true);
		CatHead(p, 2, 5, 12, 13, fur, Eyes.Open, 0xFFE8_A0FF);
		return p;
	}

	private static Picture Moon()
	{
		var p = new Picture(W, H);
		p.Gradient((0f, 0x846E_C4FF), (.5f, 0xB098_E4FF), (1f, 0xB098_E4FF));
		p.Dots(0xF0E8_FFFF, (4, 4), (12, 9), (40, 5), (46, 13), (3, 20), (45, 26));
		// This is a checkered disc of radius 13.5; the moon disc of radius 10.5 drawn next covers
		// its middle, so only a 3-pixel dithered ring stays visible.
		p.Fill(Circle(24.5f, 15, 13.5f).And(Where((x, y) => (x + y) % 2 == 0)), 0xD6C4_F7FF); // glowing penumbra
		p.Blob(Circle(24.5f, 15, 10.5f), 0xFFF8_D6FF, 0x5438_5CFF, true);
		p.Fill(Circle(20, 10, 1.6f).Or(Circle(30, 19, 1.3f)).Or(Circle(28, 8, 1)), 0xFFE8_A0FF);
		p.Dots(0x5438_5CFF, (19, 15), (20, 16), (21, 15), (28, 15), (29, 16), (30, 15), (24, 18), (25, 18));
		p.Dots(0xFFC4_DAFF, (17, 17), (18, 17), (31, 17), (32, 17));
		Sparkles(p, 0xFFE8_A0FF, (14, 29), (34, 30), (22, 33));

		var hills = Poly((-2, 46), (8, 38), (16, 42), (25, 35), (34, 42), (42, 37), (52, 46), (52, 50), (-2, 50));
		p.Fill(hills, 0xD6C4_F7FF);
		p.Fill(hills.Edge(true), 0x846E_C4FF);

		foreach (var tx in new[] { 1, 41 })
		{
			p.Blob(Rect(tx, 28, tx + 7, 52), 0xF0E8_FFFF, 0x5438_5CFF, true);
			p.Blob(Rect(tx - 1, 26, tx + 8, 28), 0xF0E8_FFFF, 0x5438_5CFF, true);
			p.Fill(Rect(tx + 3, 32, tx + 4, 34), 0xFFE8_A0FF);  // a door
		}

		// Every row from 48 down is filled, covering the lower parts of the hills and towers.
		p.Fill(Where((x, y) => y >= 48), 0x7EC4_A0FF);
		p.Run(0, 48, W, 0x58A4_80FF);

		p.Fill(Poly((24.5f, 37), (25.5f, 37), (27, 44), (24, 50), (29, 60), (21, 60), (22, 50), (25, 44)), 0xFFE2_CEFF);
		// The ellipse reaches row 76, past H, so it is cut off at the bottom.
		var bed = Ellipse(13, 60, 37, 76);
		p.Fill(bed, 0xBADC_FAFF);
		p.Fill(bed.Edge(true), 0x8CB8_E8FF);
		p.Run(18, 66, 4, 0x8CB8_E8FF);
		p.Run(27, 69, 5, 0x8CB8_E8FF);
		p.Stamp(Sprites.Crayfish, 22, 59, Key(('k', 0x5438_5CFF), ('p', 0xF496_BAFF)));
		// SmallCat returns the point that CatHead gives back, and the extras that follow are
		// placed relative to it.
		var (l, _) = SmallCat(p, 10, 45, 0xFFFF_FFFF, Eyes.Happy, singing: true);
		p.Fill(Rect(l - 5, 55, l + 5, 55), 0xF496_BAFF);
		p.Blob(Circle(l, 57, 1.3f), 0xFFE8_A0FF, 0x5438_5CFF, true);
		var (r, rh) = SmallCat(p, 40, 45, 0xFFC8_A6FF, Eyes.Happy, singing: true);
		p.Dots(0x5438_5CFF, (r - 5, rh + 1), (r - 5, rh + 2), (r + 5, rh + 1), (r + 5, rh + 2)); // whiskers both sides
		p.Dots(0xF0A0_78FF, (r - 4, rh - 2), (r + 4, rh - 2), (r - 1, 47), (r + 1, 47), (r - 3, 58), (r + 3, 60), (r + 4, 57));
		return p;
	}

	/// <summary>A chalk kitten of the given colour and eyes.</summary>
	private static (int x, int y) SmallCat(Picture p, int c, int top, uint fur, Eyes eyes, bool singing = false)
	{
		// The body spans c±7 across and rows top+8 to top+22; with c=10 and top=45 that is x 3..17
		// and rows 53..67.
		p.Blob(Ellipse(c - 7, top + 8, c + 7, top + 22), fur, 0x5438_5CFF, true);
		p.Blob(Ellipse(c - 5, top + 19, c - 1, top + 22).Or(Ellipse(c + 1, top + 19, c + 5, top + 22)), fur, 0x5438_5CFF, true);
		var (a, b) = CatHead(p, c - 6, top, c + 6, top + 10, fur, eyes, cheek: 0xFFE8_A0FF);
		// The three dark dots sit at rows b+4 and b+5, and the pixel between the upper two is then
		// set pink.
		if (singing) // round little teeth
		{
			var y = b + 3;
			p.Dots(0x5438_5CFF, (a - 1, y + 1), (a + 1, y + 1), (a, y + 2));
			p[a, y + 1] = 0xD66E_9CFF;
		}

		return (a, b);
	}
}
