using System;
using System.Linq;

namespace KittyTarot
{
    /// <summary>
    /// The colours the pack is painted with.
    ///
    /// Every colour below is laid out `0xRRGGBBAA`.
    /// </summary>
    internal static class Palette
    {
        /// <summary>
        /// Every colour ends in FF, full alpha, so none equals 0, the value Stamp, Paste and Blob
        /// take to mean "paint nothing".
        /// </summary>
        public const uint Ink    = 0x54385CFF; // never pure black
        public const uint Ink2   = 0x8C6896FF; // a second, paler ink for light dots
        public const uint Cream  = 0xFFF9F2FF; // paper, not white
        public const uint White  = 0xffffffff;

        public const uint Pink1  = 0xFFE4EEFF;
        public const uint Pink2  = 0xFFC4DAFF;
        public const uint Pink3  = 0xF496BAFF;
        public const uint Pink4  = 0xD66E9CFF;

        public const uint Lav1   = 0xF0E8FFFF;
        public const uint Lav2   = 0xD6C4F7FF;
        public const uint Lav3   = 0xB098E4FF;
        public const uint Lav4   = 0x846EC4FF;

        public const uint Blue1  = 0xE2F1FFFF;
        public const uint Blue2  = 0xBADCFAFF;
        public const uint Blue3  = 0x8CB8E8FF;
        public const uint Blue4  = 0x6896D2FF;

        public const uint Mint1  = 0xE2F8ECFF;
        public const uint Mint2  = 0xB4E6C8FF;
        public const uint Mint3  = 0x7EC4A0FF;
        public const uint Mint4  = 0x58A480FF;

        public const uint Butter1 = 0xFFF8D6FF;
        public const uint Butter2 = 0xFFE8A0FF;
        public const uint Butter3 = 0xF6C86EFF;

        public const uint Peach1 = 0xFFE2CEFF;
        public const uint Peach2 = 0xFFC8A6FF;
        public const uint Peach3 = 0xF0A078FF;
        public const uint Peach4 = 0xD67C60FF;

        /// <summary>A card's sash — one colour per suit.</summary>
        public static uint Band(int suit)
            => Pick(suit, Pink2, Peach2, Blue2, Lav2, Mint2);

        /// <summary>
        /// Within a suit's colour family, Ribbon is one shade deeper than Band, and RibbonShade is
        /// one deeper again.
        /// </summary>
        public static uint Ribbon(int suit)
            => Pick(suit, Pink3, Peach3, Blue3, Lav3, Mint3);

        public static uint RibbonShade(int suit)
            => Pick(suit, Pink4, Peach4, Blue4, Lav4, Mint4);

        public static uint SkyTop(int suit)
            => Pick(suit, Lav1, Butter1, Lav1, Lav1, Butter1);

        public static uint SkyMiddle(int suit)
            => Pick(suit, Pink1, Peach1, Blue1, Lav2, Mint1);

        public static uint SkyBottom(int suit)
            => Pick(suit, Pink2, Peach2, Blue2, Lav3, Mint2);

        /// <summary>
        /// Suits 0 to 3 pick wands, cups, swords and pentacles. Any other value, negatives
        /// included, falls to major.
        /// </summary>
        private static uint Pick(int suit, uint major, uint wands, uint cups, uint swords, uint pentacles)
            => suit switch
            {
                0 => wands,
                1 => cups,
                2 => swords,
                3 => pentacles,
                _ => major,
            };
    }

    /// <summary>
    /// A small block of pixels that the rules below can draw on.
    ///
    /// Coordinates run from 0 at the top-left to Height - 1 at the bottom.
    /// </summary>
    internal sealed class Picture
    {
        public readonly int Width;
        public readonly int Height;
        /// <summary>
        /// Pixels are stored row by row: pixel (x, y) is at y * Width + x. A new picture is all 0,
        /// which Paste skips as empty.
        /// </summary>
        public readonly uint[] Pixels;

        public Picture(int width, int height)
        {
            Width = width;
            Height = height;
            Pixels = new uint[width * height];
        }

        public uint this[int x, int y]
        {
            // Reads off the picture give 0 and writes off it are dropped, so sprites, bumps and
            // runs may hang over the edge.
            get => Inside(x, y) ? Pixels[y * Width + x] : 0;
            set
            {
                if (Inside(x, y))
                {
                    Pixels[y * Width + x] = value;
                }
            }
        }

        public bool Inside(int x, int y) => x >= 0 && y >= 0 && x < Width && y < Height;

        /// <summary>Paint every pixel.</summary>
        public void Fill(uint colour)
        {
            for (var i = 0; i < Pixels.Length; i++)
            {
                Pixels[i] = colour;
            }
        }

        /// <summary>Paint within a mask.</summary>
        public void Fill(Mask mask, uint colour)
        {
            // Only the overlap of picture and mask is visited, so a mask of another size is
            // neither an error nor stretched.
            for (var y = 0; y < Height && y < mask.Height; y++)
            {
                for (var x = 0; x < Width && x < mask.Width; x++)
                {
                    if (mask[x, y])
                    {
                        Pixels[y * Width + x] = colour;
                    }
                }
            }
        }

        /// <summary>
        /// Paint a solid shape and trace its outline.
        ///
        /// The outline is dark ink by default; an outline of 0 leaves it out.
        /// </summary>
        public void Blob(Mask mask, uint fill, uint outline = Palette.Ink, bool border = true)
        {
            // The fill goes first so the outline overwrites it on the edge pixels. With border
            // true, the space beyond the mask counts as filled, so no outline is drawn where the
            // shape touches the mask's side.
            Fill(mask, fill);
            if (outline != 0)
            {
                Fill(mask.Edge(border), outline);
            }
        }

        /// <summary>
        /// Stamp a picture drawn in text, one letter to a pixel.
        ///
        /// The function maps each letter to a colour; a dot, or a letter that maps to 0, is
        /// left untouched, so a shape's own background never has to be repainted.
        /// </summary>
        public void Stamp(string[] rows, int left, int top, Func<char, uint> colour)
        {
            for (var y = 0; y < rows.Length; y++)
            {
                var row = rows[y];
                for (var x = 0; x < row.Length; x++)
                {
                    var letter = row[x];
                    // A dot is skipped before colour is called, so the function never sees '.',
                    // and rows may differ in length.
                    if (letter == '.')
                    {
                        continue;
                    }
                    var c = colour(letter);
                    if (c != 0)
                    {
                        this[left + x, top + y] = c;
                    }
                }
            }
        }

        /// <summary>
        /// With a single colour, every letter but '.' paints alike, and a colour of 0 paints
        /// nothing.
        /// </summary>
        public void Stamp(string[] rows, int left, int top, uint colour)
            => Stamp(rows, left, top, _ => colour);

        /// <summary>Lay one picture down on top of another, showing nothing where it is empty.</summary>
        public void Paste(Picture other, int left, int top)
        {
            for (var y = 0; y < other.Height; y++)
            {
                for (var x = 0; x < other.Width; x++)
                {
                    // Zero pixels are skipped, so wherever other was never painted, this picture
                    // shows through.
                    var c = other.Pixels[y * other.Width + x];
                    if (c != 0)
                    {
                        this[left + x, top + y] = c;
                    }
                }
            }
        }

        public void Paste(Picture other, int left, int top, Mask where)
        {
            for (var y = 0; y < other.Height; y++)
            {
                for (var x = 0; x < other.Width; x++)
                {
                    var c = other.Pixels[y * other.Width + x];
                    // where is read at this picture's coordinates, left + x and top + y, not at
                    // other's. A pixel off the mask counts as false.
                    if (c != 0 && where[left + x, top + y])
                    {
                        this[left + x, top + y] = c;
                    }
                }
            }
        }

        /// <summary>Paint a handful of loose points, for the dots around a sprite.</summary>
        public void Dots(uint colour, params (int x, int y)[] points)
        {
            foreach (var (x, y) in points)
            {
                this[x, y] = colour;
            }
        }

        /// <summary>Paint a short run of pixels in a direction, used for a whisker or a cloud streak.</summary>
        public void Run(int x, int y, int length, uint colour)
        {
            // Runs only go rightwards, and a length of 0 or less paints nothing.
            for (var i = 0; i < length; i++)
            {
                this[x + i, y] = colour;
            }
        }

        /// <summary>The same picture turned upside down.</summary>
        public Picture Turned()
        {
            var result = new Picture(Width, Height);
            for (var i = 0; i < Pixels.Length; i++)
            {
                // Reversing the flat array sends (x, y) to (Width - 1 - x, Height - 1 - y), a half
                // turn. In a 3 by 2 picture, (0, 0) lands on (2, 1).
                result.Pixels[Pixels.Length - 1 - i] = Pixels[i];
            }
            return result;
        }

        /// <summary>
        /// Turn the picture a quarter of the way round.
        ///
        /// The width and height swap, so a wide tuft becomes a tall one.
        /// </summary>
        public Picture QuarterTurn(bool clockwise)
        {
            var result = new Picture(Height, Width);
            for (var y = 0; y < Height; y++)
            {
                for (var x = 0; x < Width; x++)
                {
                    if (clockwise)
                    {
                        // Clockwise sends (x, y) to (Height - 1 - y, x). In a picture 4 wide and 2
                        // tall, the top-left (0, 0) ends at (1, 0), the top-right of the 2 by 4
                        // result.
                        result[Height - 1 - y, x] = this[x, y];
                    }
                    else
                    {
                        // Anticlockwise sends the top-left to the bottom-left: (0, 0) becomes (0,
                        // Width - 1).
                        result[y, Width - 1 - x] = this[x, y];
                    }
                }
            }
            return result;
        }

        /// <summary>Flip it left to right, so a figure looks the other way.</summary>
        public Picture Mirrored()
        {
            var result = new Picture(Width, Height);
            for (var y = 0; y < Height; y++)
            {
                for (var x = 0; x < Width; x++)
                {
                    result[Width - 1 - x, y] = this[x, y];
                }
            }
            return result;
        }

        /// <summary>The ordered pattern a gradient is snapped to so it stays chunky.</summary>
        private static readonly float[,] Bayer =
        {
            { 0 / 16f, 8 / 16f, 2 / 16f, 10 / 16f },
            { 12 / 16f, 4 / 16f, 14 / 16f, 6 / 16f },
            { 3 / 16f, 11 / 16f, 1 / 16f, 9 / 16f },
            { 15 / 16f, 7 / 16f, 13 / 16f, 5 / 16f },
        };

        /// <summary>
        /// Fill the picture with a gradient top to bottom, dithered so it stays chunky.
        ///
        /// Each stop is a fraction of the height and a colour. Within a stop the two colours are
        /// mixed by an ordered dither pattern, which is what makes a pixel art gradient read as
        /// banding rather than a blur.
        /// </summary>
        public void Gradient(params (float top, uint colour)[] stops)
        {
            for (var y = 0; y < Height; y++)
            {
                // t runs from 0 on the top row to 1 on the bottom, and a picture one row high uses
                // 0. stops must hold at least one entry, in rising order of top.
                var t = Height > 1 ? y / (float)(Height - 1) : 0;
                // A row outside every stop keeps span 0 and, after stretching, is painted
                // stops[0]'s colour all the way across.
                var bottom = stops[0].colour;
                var top = stops[0].colour;
                var span = 0f;

                for (var i = 0; i < stops.Length - 1; i++)
                {
                    if (t >= stops[i].top && t <= stops[i + 1].top)
                    {
                        // The floor stops two stops at the same height from dividing by zero. The
                        // first pair that contains t wins.
                        var range = Math.Max(stops[i + 1].top - stops[i].top, 0.000001f);
                        span = (t - stops[i].top) / range;
                        bottom = stops[i].colour;
                        top = stops[i + 1].colour;
                        break;
                    }
                }

                // Stretch the band through the middle before dithering, so the two colours meet quickly
                // rather than spending the whole card mixing.
                span = Math.Min(Math.Max((span - 0.5f) * 2.5f + 0.5f, 0), 1);

                for (var x = 0; x < Width; x++)
                {
                    // Each 4 by 4 tile holds the thresholds 0 to 15/16 once apiece. Span 0 gives
                    // all bottom, 0.5 gives 8 top pixels in 16, and 1 gives all top.
                    Pixels[y * Width + x] = span > Bayer[y % 4, x % 4] ? top : bottom;
                }
            }
        }
    }

    /// <summary>
    /// A picture made of on-off bits, for working out which pixels a shape covers before anything is coloured in.
    ///
    /// Working the shape out on a mask first, and colouring afterwards, keeps
    /// the outline and the fill agreeing on where the edge is.
    /// </summary>
    internal sealed class Mask
    {
        public readonly int Width;
        public readonly int Height;
        public readonly bool[] Bits;

        public Mask(int width, int height)
        {
            Width = width;
            Height = height;
            Bits = new bool[width * height];
        }

        public bool this[int x, int y]
        {
            // Reads off the mask are false and writes off it are dropped, so shapes may run past
            // its edge.
            get => x >= 0 && y >= 0 && x < Width && y < Height && Bits[y * Width + x];
            set
            {
                if (x >= 0 && y >= 0 && x < Width && y < Height)
                {
                    Bits[y * Width + x] = value;
                }
            }
        }

        /// <summary>Keep the pixels a test passes.</summary>
        public static Mask Of(int width, int height, Func<int, int, bool> inside)
        {
            var result = new Mask(width, height);
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    // inside is asked once per pixel, row by row from the top.
                    result.Bits[y * width + x] = inside(x, y);
                }
            }
            return result;
        }

        /// <summary>An oval, squashed into the box it is given.</summary>
        public static Mask Ellipse(int width, int height, float left, float top, float right, float bottom)
        {
            var cx = (left + right) / 2;
            var cy = (top + bottom) / 2;
            // The half pixel makes the box inclusive. For left 0 and right 4, cx is 2 and rx is
            // 2.5, so columns 0 to 4 fall inside on the middle row.
            var rx = (right - left) / 2 + 0.5f;
            var ry = (bottom - top) / 2 + 0.5f;
            return Of(width, height, (x, y) =>
            {
                var nx = (x - cx) / rx;
                var ny = (y - cy) / ry;
                return nx * nx + ny * ny <= 1;
            });
        }

        /// <summary>
        /// The radius test is inclusive, at integer pixel positions. A radius of 1 about (2, 2)
        /// covers the centre and its four side neighbours but not the diagonals, whose squared
        /// distance is 2.
        /// </summary>
        public static Mask Circle(int width, int height, float cx, float cy, float radius)
            => Of(width, height, (x, y) => (x - cx) * (x - cx) + (y - cy) * (y - cy) <= radius * radius);

        /// <summary>An upright rectangle, corners and all.</summary>
        public static Mask Rect(int width, int height, int left, int top, int right, int bottom)
            => Of(width, height, (x, y) => x >= left && x <= right && y >= top && y <= bottom);

        /// <summary>A rectangle whose corners are cut to a quarter circle.</summary>
        public static Mask RoundedRect(int width, int height, int left, int top, int right, int bottom, float radius = 1f)
        {
            // The extra quarter pixel loosens the corner test, so each arc takes in a few more
            // pixels.
            var r2 = (radius + 0.25f) * (radius + 0.25f);
            return Of(width, height, (x, y) =>
            {
                if (x < left || x > right || y < top || y > bottom)
                {
                    return false;
                }

                // Away from the corners, cx and cy equal x and y, so the distance is 0 and the
                // pixel is in. In a corner they clamp to that corner's circle centre. With left
                // and top 0 and radius 6, (2, 2) is in (32 ≤ 39.06) and (0, 0) is out (72).
                var cx = x < left + radius ? left + radius : x > right - radius ? right - radius : x;
                var cy = y < top + radius ? top + radius : y > bottom - radius ? bottom - radius : y;
                return (x - cx) * (x - cx) + (y - cy) * (y - cy) <= r2;
            });
        }

        /// <summary>A filled polygon, by asking which side of each edge a point falls on.</summary>
        public static Mask Polygon(int width, int height, params (float x, float y)[] points)
        {
            return Of(width, height, (x, y) =>
            {
                var inside = false;
                for (int i = 0, j = points.Length - 1; i < points.Length; j = i++)
                {
                    var (xi, yi) = points[i];
                    var (xj, yj) = points[j];
                    // This is the even-odd rule: each edge crossing the row to the right of x
                    // flips inside, so overlapping areas cancel. The first test guarantees yi and
                    // yj differ whenever the division runs. Fewer than three points give an empty
                    // mask.
                    if ((yi > y) != (yj > y) && x < (xj - xi) * (y - yi) / (yj - yi) + xi)
                    {
                        inside = !inside;
                    }
                }
                return inside;
            });
        }

        /// <summary>A star with a given number of points.</summary>
        public static Mask Star(int width, int height, float cx, float cy, float outer, float inner, int points)
        {
            var outline = new (float x, float y)[points * 2];
            for (var i = 0; i < points * 2; i++)
            {
                // Because y grows downward, -π/2 points straight up. Vertices alternate between
                // the outer and inner radius, π / points apart, which is 36 degrees for a
                // five-pointed star.
                var angle = -Math.PI / 2 + i * Math.PI / points;
                var radius = i % 2 == 0 ? outer : inner;
                outline[i] = (cx + radius * (float)Math.Cos(angle), cy + radius * (float)Math.Sin(angle));
            }
            return Polygon(width, height, outline);
        }

        /// <summary>A line of a given thickness, drawn round a chain of points.</summary>
        public static Mask Line(int width, int height, float thickness, params (float x, float y)[] points)
        {
            var half = thickness / 2;
            return Of(width, height, (x, y) =>
            {
                // A chain of one point has no segments and gives an empty mask.
                for (var i = 0; i + 1 < points.Length; i++)
                {
                    if (Distance(x, y, points[i], points[i + 1]) <= half)
                    {
                        return true;
                    }
                }
                return false;
            });
        }

        private static float Distance(float x, float y, (float x, float y) a, (float x, float y) b)
        {
            var dx = b.x - a.x;
            var dy = b.y - a.y;
            var length = dx * dx + dy * dy;
            // t is the projection onto the segment, clamped to 0..1, so the line ends in round
            // caps. A segment of zero length measures from a.
            var t = length > 0 ? Math.Min(Math.Max(((x - a.x) * dx + (y - a.y) * dy) / length, 0), 1) : 0;
            var cx = a.x + t * dx;
            var cy = a.y + t * dy;
            return (float)Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy));
        }

        public Mask Or(Mask other) => Combine(other, (a, b) => a || b);
        public Mask And(Mask other) => Combine(other, (a, b) => a && b);
        public Mask Minus(Mask other) => Combine(other, (a, b) => a && !b);

        /// <summary>Keep only the rows a test passes.</summary>
        public Mask Rows(Func<int, bool> keep) => Of(Width, Height, (x, y) => this[x, y] && keep(y));

        private Mask Combine(Mask other, Func<bool, bool, bool> rule)
        {
            var result = new Mask(Width, Height);
            for (var y = 0; y < Height; y++)
            {
                for (var x = 0; x < Width; x++)
                {
                    // The result takes this mask's size. other is read through its indexer, so
                    // anything outside it counts as false and Minus keeps this mask there.
                    result.Bits[y * Width + x] = rule(this[x, y], other[x, y]);
                }
            }
            return result;
        }

        /// <summary>Everything that has no empty neighbour. With <see cref="Minus"/>, this is the outline.</summary>
        public Mask Erode(bool border = false)
        {
            var result = new Mask(Width, Height);
            for (var y = 0; y < Height; y++)
            {
                for (var x = 0; x < Width; x++)
                {
                    // Only the four side neighbours count. With border false, a pixel on the
                    // mask's side is never kept, so Edge traces along the side too. A full 3 by 3
                    // square inside a larger mask erodes to its centre pixel, which leaves an
                    // 8-pixel edge.
                    result.Bits[y * Width + x] = this[x, y]
                        && Get(x - 1, y, border) && Get(x + 1, y, border)
                        && Get(x, y - 1, border) && Get(x, y + 1, border);
                }
            }
            return result;
        }

        /// <summary>
        /// The pixels of the shape that lie along its outline.
        ///
        /// This is what gives every object its ink. `border` says whether the space
        /// beyond the mask counts as filled.
        /// </summary>
        public Mask Edge(bool border = false) => Minus(Erode(border));

        private bool Get(int x, int y, bool border)
        {
            if (x < 0 || y < 0 || x >= Width || y >= Height)
            {
                return border;
            }
            return Bits[y * Width + x];
        }
    }
}
