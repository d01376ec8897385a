namespace KittyTarot
{
    /// <summary>
    /// The figures the suits and crests are made of, kept as text, one letter to a pixel.
    /// </summary>
    internal static class Sprites
    {
        /// <summary>
        /// Any letter not listed maps to 0, which Stamp leaves untouched.
        /// </summary>
        public static uint KittenColour(char letter) => letter switch
        {
            'k' => Palette.Ink,
            'w' => Palette.White,
            'p' => Palette.Pink2,     // the inner ear
            'R' => Palette.Pink4,     // the rose nose, in front
            'P' => Palette.Pink3,     // the nose shade, behind
            'm' => Palette.Mint3,
            'y' => Palette.Butter3,
            _ => 0,
        };

        /// <summary>
        /// Unlisted letters map to 0 here too. 'P' is Pink3, the same pink as the kitten's 'P'.
        /// </summary>
        public static uint CatBackColour(char letter) => letter switch
        {
            'k' => Palette.Ink,
            'g' => Palette.Lav1,      // the fur
            'P' => Palette.Pink3,     // the pink nose
            _ => 0,
        };

        /// <summary>Colours a two-tone picture: 'k' takes the outline and 'X' the fill.</summary>
        public static System.Func<char, uint> Two(uint fill = Palette.Pink3, uint outline = Palette.Ink)
            => letter => letter switch
            {
                'k' => outline,
                'X' => fill,
                _ => 0,
            };

        /// <summary>A small heart, five wide and four tall.</summary>
        public static readonly string[] Heart5 =
        {
            "XX.XX",
            "XXXXX",
            ".XXX.",
            "..X..",
        };

        /// <summary>A heart with an ink outline, seven wide. Its point goes down.</summary>
        public static readonly string[] Heart7 =
        {
            ".kk.kk.",
            "kXXkXXk",
            "kXXXXXk",
            ".kXXXk.",
            "..kXk..",
            "...k...",
        };

        /// <summary>The same heart, eight wide, standing apart into its two lobes.</summary>
        public static readonly string[] Heart8 =
        {
            ".kk..kk.",
            "kXXkkXXk",
            "kXXXXXXk",
            ".kXXXXk.",
            "..kXXk..",
            "...kk...",
        };

        /// <summary>A small gem with a white glint, 4 wide and 4 tall.</summary>
        public static readonly string[] Gem4 =
        {
            ".XX.",
            "XwXX",
            "XXwX",
            ".XX.",
        };

        /// <summary>A star, 9 wide and 9 tall.</summary>
        public static readonly string[] Star9 =
        {
            "....k....",
            "...kwk...",
            "kkkkykkkk",
            "kwyyyyyyk",
            ".kyyyyyk.",
            "..kyyyk..",
            ".kyykyyk.",
            ".kyk.kyk.",
            ".kk...kk.",
        };

        /// <summary>A pomegranate.</summary>
        public static readonly string[] Pomegranate =
        {
            "..m..",
            ".krk.",
            "krrrk",
            "krrrk",
            ".kkk.",
        };

        /// <summary>The Moon's crown.</summary>
        public static readonly string[] MoonCrown =
        {
            ".kk.......kk.",
            "kyk..kkk..kyk",
            "ky..kwyyk..yk",
            "ky.kyyyyyk.yk",
            "kyk.kyyyk.kyk",
            ".kk..kkk..kk.",
        };

        /// <summary>A little cat's face.</summary>
        public static readonly string[] TinyCat =
        {
            ".k.....k.",
            "kek...kek",
            "kwwkkkwwk",
            "kwkwwwkwk",
            "kbwwnwwbk",
            ".kwwwwwk.",
            "..kkkkk..",
        };

        /// <summary>
        /// 9 wide and 7 tall.
        /// </summary>
        public static readonly string[] TinyBird =
        {
            "..kkkk...",
            ".kbbbbk..",
            "kbbbkbbk.",
            "kbBBbbbyk",
            "kbBBbbbk.",
            ".kbbbbk..",
            "..kkkk...",
        };

        /// <summary>
        /// 9 wide and 7 tall.
        /// </summary>
        public static readonly string[] TinyCalf =
        {
            "y.......y",
            "kykkkkkyk",
            "kwwwwwwwk",
            "kwkwwwkwk",
            ".kpppppk.",
            ".kpkpkpk.",
            "..kkkkk..",
        };

        /// <summary>
        /// 11 wide and 9 tall.
        /// </summary>
        public static readonly string[] TinyLion =
        {
            "...kkkkk...",
            ".kkoooookk.",
            "kooyyyyyook",
            "koykyyykyok",
            "koyyyyyyyok",
            "koyyynyyyok",
            "kooyykyyook",
            ".kkoooookk.",
            "...kkkkk...",
        };

        /// <summary>A wand with a heart at its tip and a leaf on the stick, 7 wide and 13 tall.</summary>
        public static readonly string[] PipWand =
        {
            ".kk.kk.",
            "kPPkPPk",
            "kPPPPPk",
            ".kPPPk.",
            "..kPk..",
            "..kbk..",
            "..kbkk.",
            "..kbkmk",
            "..kbkk.",
            "..kbk..",
            "..kbk..",
            "..kbk..",
            "..kkk..",
        };

        /// <summary>A teacup on its saucer, 11 wide.</summary>
        public static readonly string[] PipCup =
        {
            ".kkkkkkk...",
            "kTTTTTTTk..",
            "kwwwwwwwkkk",
            "kwPwPwwwk.k",
            "kwPPPwwwkkk",
            ".kwPwwwk...",
            "kbbbbbbbbk.",
            ".kkkkkkkk..",
        };

        /// <summary>A cup lying on its side, spilt. Its picture is still to be drawn: a blank placeholder.</summary>
        public static readonly string[] CupTipped = { };

        /// <summary>A sword, blade up.</summary>
        public static readonly string[] PipSword =
        {
            "...k...",
            "..kwk..",
            "..kwk..",
            "..kwk..",
            "..kwk..",
            "..kwk..",
            "..kwk..",
            "..kwk..",
            "kkkkkkk",
            "kyyPyyk",
            "kkkkkkk",
            "..kpk..",
            "..kpk..",
            "..kkk..",
        };

        /// <summary>A coin with a mark in it.</summary>
        public static readonly string[] PipCoin =
        {
            "..kkkkk..",
            ".kyyyyyk.",
            "kyyywyyyk",
            "kywwwwwyk",
            "kyywwwyyk",
            "kyywywyyk",
            "kyyyyyyyk",
            ".kyyyyyk.",
            "..kkkkk..",
        };

        /// <summary>A crayfish, claws up — 7 wide, 6 tall.</summary>
        public static readonly string[] Crayfish =
        {
            "kk...kk",
            "kpk.kpk",
            ".kpkpk.",
            "..kpk..",
            "..kpk..",
            "...k...",
        };

        /// <summary>A horn. 4 wide, 5 tall.</summary>
        public static readonly string[] Horn =
        {
            "k...",
            "kk..",
            "kyk.",
            "kyyk",
            "kyyk",
        };

        /// <summary>A rose, 5 wide.</summary>
        public static readonly string[] Rose =
        {
            ".kkk.",
            "kwkwk",
            "kwywk",
            "kwwwk",
            ".kkk.",
        };

        /// <summary>A lantern, 9 wide, 11 tall.</summary>
        public static readonly string[] Lantern =
        {
            "...kkk...",
            "...k.k...",
            "..kkkkk..",
            ".kkkkkkk.",
            ".kyywyyk.",
            ".kwwwwwk.",
            ".kywwwyk.",
            ".kwwwwwk.",
            ".kyywyyk.",
            ".kkkkkkk.",
            "..kkkkk..",
        };

        /// <summary>One wing, feathered at the tip. 7 wide, 6 tall.</summary>
        public static readonly string[] Wing =
        {
            "kkk....",
            "kXXkkk.",
            ".kXXXXk",
            "kXXXXXk",
            ".kkXXXk",
            "...kkk.",
        };

        /// <summary>A tiara set with stones.</summary>
        public static readonly string[] Tiara =
        {
            ".....k.....",
            "....kyk....",
            ".....k.....",
            "....kwk....",
            "...kwwwk...",
            "...kyyyk...",
            "..kwwwwwk..",
            "..kyrybyk..",
            ".kwwwwwwwk.",
            ".kwwwwwwwk.",
            ".kyrybyryk.",
            ".kwwwwwwwk.",
            "kkkkkkkkkkk",
        };

        /// <summary>A ram's head — curled horns out to the sides and a woolly crest, 13 wide.</summary>
        public static readonly string[] Ram =
        {
            "....kkkkk....",
            "..kkwwwwwkk..",
            ".khkwwwwwkhk.",
            "khhhkfffkhhhk",
            "khkhkfffkhkhk",
            "khkkfefefkkhk",
            ".khkfffffkhk.",
            "..kkkfffkkk..",
            "....kfnfk....",
            ".....kkk.....",
        };

        /// <summary>
        /// 11 wide and 7 tall.
        /// </summary>
        public static readonly string[] Crown =
        {
            "k....k....k",
            "kk..kyk..kk",
            "kyk.kyk.kyk",
            "kyykyyykyyk",
            "kyyyyyyyyyk",
            "kyrybyryyYk",
            "kkkkkkkkkkk",
        };

        /// <summary>Small sparks.</summary>
        public static readonly string[] Spark3 =
        {
            ".X.",
            "XXX",
            ".X.",
        };

        /// <summary>
        /// 5 wide and 5 tall.
        /// </summary>
        public static readonly string[] Spark5 =
        {
            "..X..",
            "..X..",
            "XXXXX",
            "..X..",
            "..X..",
        };

        /// <summary>
        /// 7 wide and 6 tall. It uses only 'X', so under Two it takes the fill colour alone.
        /// </summary>
        public static readonly string[] PawSmall =
        {
            "..X.X..",
            "X.....X",
            "..XXX..",
            ".XXXXX.",
            ".XXXXX.",
            "..XXX..",
        };

        /// <summary>A paw print with an ink outline, 9 wide by 10 tall.</summary>
        public static readonly string[] PawBig =
        {
            "..kk.kk..",
            ".kXXkXXk.",
            "kkXXkXXkk",
            "kXkkkkkXk",
            "kXkXXXkXk",
            ".kXXXXXk.",
            "kXXXXXXXk",
            "kXXXXXXXk",
            ".kkXXXkk.",
            "...kkk...",
        };

        /// <summary>The infinity mark.</summary>
        public static readonly string[] Infinity =
        {
            ".XX...XX.",
            "X..X.X..X",
            "X...X...X",
            "X..X.X..X",
            ".XX...XX.",
        };

        /// <summary>A tuft, 3 wide and 2 tall.</summary>
        public static readonly string[] Tuft =
        {
            ".X.",
            "X.X",
        };

        /// <summary>A four-petalled flower, 3 wide and 3 tall.</summary>
        public static readonly string[] Flower =
        {
            ".P.",
            "PyP",
            ".P.",
        };

        /// <summary>
        /// The cat seen from behind, with its tail curled up at the side.
        /// </summary>
        public static readonly string[] CatBack =
        {
            ".k.......k....",
            "kgk.....kgk...",
            "kggkkkkkggk...",
            "kgggggggggk...",
            "kgggggggggk...",
            "kgggggggggk...",
            ".kgggggggk....",
            "..kgggggk.....",
            ".kgggggggk....",
            "kgggggggggk...",
            "kgggggggggk.kk",
            "kgggggggggkkgk",
            "kgggggggggkgk.",
            "kgggggggggkPPk",
            "kggkgggkggkPk.",
            ".kkkkkkkkkkk..",
        };

        /// <summary>The kitten, white with pink inner ears, 13 wide and 15 tall.</summary>
        public static readonly string[] Kitten =
        {
            ".k.........k.",
            "kpk.......kpk",
            "kppkPmymPkppk",
            "kwwwwwwwwwwwk",
            "kwwwwwwwwwwwk",
            "kwwkwwwwwkwwk",
            "kwkwkwwwkwkwk",
            "kpwwwwRwwwwpk",
            ".kwwwkwkwwwk.",
            "..kwwwwwwwk..",
            ".kwwwwwwwwwk.",
            "kwwwwwwwwwwwk",
            "kwwwwwwwwwwwk",
            "kwwkwwwwwkwwk",
            ".kkkkkkkkkkk.",
        };
    }

    /// <summary>
    /// The cloth the cards sit on, and the little slot marks it carries.
    /// </summary>
    internal static class TableArt
    {
        /// <summary>How deep the lace goes into the cloth.</summary>
        private const int Lace = 6;

        /// <summary>How many pixels each scallop spans along the edge — it runs round all four sides.</summary>
        private const int Scallop = 6;

        /// <summary>How far the lace reaches in from the edge; the hearts start inside it.</summary>
        public const int LaceReach = 10;

        /// <summary>
        /// A sheet of cloth of a given size: a white lace border round a pink centre scattered
        /// with hearts, with one slot mark where each card goes.
        /// </summary>
        public static Picture Cloth(int width, int height, System.ValueTuple<int, int>[] slots)
        {
            // Each slot is the top-left corner of a 70 by 120 slot mark.
            var picture = new Picture(width, height);
            picture.Fill(Palette.Pink1);

            // Hearts across every fourteenth row, each row shifted half a step from the one before.
            for (var y = LaceReach; y < height - LaceReach; y += 14)
            {
                // Alternate rows of hearts start 7 pixels further in, half the 14 step. y 10 gives
                // 10 / 14 = 0, no shift; y 24 gives 1, a shift of 7; y 38 gives 2, no shift.
                for (var x = LaceReach + (y / 14 % 2) * 7; x < width - LaceReach; x += 14)
                {
                    // Heart5 has no 'k', so the single-colour Stamp paints every heart pixel
                    // Pink2.
                    picture.Stamp(Sprites.Heart5, x, y, Palette.Pink2);
                }
            }

            foreach (var (sx, sy) in slots)
            {
                // Hearts and slot marks go down before the lace, so the lace covers any part that
                // reaches the border. The mark's unpainted pixels are 0, so the cloth shows
                // through them.
                picture.Paste(SlotMark(), sx, sy);
            }

            // The white band the lace is made of.
            for (var y = 0; y < height; y++)
            {
                for (var x = 0; x < width; x++)
                {
                    // The band is Scallop, 6 pixels, deep on every side.
                    if (x < Scallop || y < Scallop || x >= width - Scallop || y >= height - Scallop)
                    {
                        picture[x, y] = Palette.White;
                    }
                }
            }

            // Scallops pressed into the cloth along the top and bottom edges...
            for (var x = 0; x < width; x += Scallop)
            {
                // Each bump spans 7 columns, x - 1 to x + 5, so neighbours one Scallop apart share
                // a column. The bottom bumps run from height - 10 to height - 4, the mirror of
                // rows 3 to 9. The first bump starts at -1, which the indexer drops.
                Bump(picture, x - 1, 3, x + 5, 9);
                Bump(picture, x - 1, height - LaceReach, x + 5, height - 4);
            }
            // ...and down the left and right.
            for (var y = 0; y < height; y += Scallop)
            {
                // The side bumps mirror the top and bottom ones, with x and y swapped.
                Bump(picture, 3, y - 1, 9, y + 5);
                Bump(picture, width - LaceReach, y - 1, width - 4, y + 5);
            }

            // A pink dot in the lace beside each scallop.
            for (var x = 2; x < width; x += Scallop)
            {
                // Columns 2, 8, 14 and so on are each bump's centre, since (x - 1 + x + 5) / 2 = x
                // + 2, and row 3 is its top row. The dots are set after the bumps so they are not
                // whited over.
                picture[x, 3] = Palette.Pink2;
                picture[x, height - 4] = Palette.Pink2;
            }
            for (var y = 2; y < height; y += Scallop)
            {
                picture[3, y] = Palette.Pink2;
                picture[width - 4, y] = Palette.Pink2;
            }

            // One ink line all the way round.
            for (var x = 0; x < width; x++)
            {
                // The ink goes last so it covers the band, bumps and dots on the outermost rows
                // and columns.
                picture[x, 0] = Palette.Ink;
                picture[x, height - 1] = Palette.Ink;
            }
            for (var y = 0; y < height; y++)
            {
                picture[0, y] = Palette.Ink;
                picture[width - 1, y] = Palette.Ink;
            }

            return picture;
        }

        /// <summary>One white oval bump on the border, for <see cref="Cloth"/>.</summary>
        private static void Bump(Picture p, int left, int top, int right, int bottom)
        {
            var cx = (left + right) / 2f;
            var cy = (top + bottom) / 2f;
            // The half pixel makes the box inclusive, as in Mask.Ellipse: rows 3 to 9 give cy 6
            // and ry 3.5.
            var rx = (right - left) / 2f + 0.5f;
            var ry = (bottom - top) / 2f + 0.5f;

            for (var y = top; y <= bottom; y++)
            {
                for (var x = left; x <= right; x++)
                {
                    var nx = (x - cx) / rx;
                    var ny = (y - cy) / ry;
                    if (nx * nx + ny * ny <= 1f)
                    {
                        p[x, y] = Palette.White;
                    }
                }
            }
        }

        /// <summary>
        /// One slot where a card sits: a dashed, card-shaped outline, 70 by 120.
        /// </summary>
        public static Picture SlotMark()
        {
            var picture = new Picture(70, 120);
            // Edge() leaves border false, so the outline is kept along the picture's own sides. (x
            // + y) / 3 % 2 cuts it into dashes: along the top row, x 0 to 2 is on and 3 to 5 is
            // off.
            var ring = CardFaces.Shape(70, 120, 6f).Edge()
                .And(Mask.Of(picture.Width, picture.Height, (x, y) => (x + y) / 3 % 2 == 0));
            picture.Fill(ring, Palette.Pink3);
            return picture;
        }

        /// <summary>
        /// The glow round a slot: a pink card-shaped line with a white line just inside it.
        /// </summary>
        public static Picture Glow()
        {
            // 74 by 124 is 2 pixels more on each side than the 70 by 120 slot mark.
            int width = 74, height = 124;
            var picture = new Picture(width, height);
            var shape = CardFaces.Shape(width, height, 8f);
            // shape.Minus(inside) is the outer one-pixel ring and inside.Minus(inside.Erode()) is
            // the ring just within it, so the pink and the white never overlap.
            var inside = shape.Erode();

            picture.Fill(shape.Minus(inside), Palette.Pink3);
            picture.Fill(inside.Minus(inside.Erode()), Palette.White);
            return picture;
        }

        /// <summary>
        /// A card-shaped backing in lavender with an ink outline.
        /// </summary>
        public static Picture PileEdge()
        {
            var picture = new Picture(70, 120);
            // border is false here, so the ink outline is drawn even where the shape meets the
            // picture's side.
            picture.Blob(CardFaces.Shape(70, 120, 6f), Palette.Lav2, Palette.Ink, false);
            return picture;
        }
    }
}
