/*
 * Picks and paints the picture for a numbered card of the cups suit, using the shared canvas size
 * constants.
 */
namespace KittyTarot;

internal static partial class Scenes
{
    private const int Wands = 0;
    private const int Cups = 1;
    private const int Swords = 2;
    private const int Pentacles = 3;
    private const int W = 50;
    private const int H = 72;

    /// <summary>
    /// Maps a card number to its scene; any value outside two to nine, including one, ten or a
    /// negative, falls through to the ten.
    /// </summary>
    private static Picture CupsCard(int n) => n switch
    {
        2 => TwoOfCups(),
        3 => ThreeOfCups(),
        4 => FourOfCups(),
        5 => FiveOfCups(),
        6 => SixOfCups(),
        7 => SevenOfCups(),
        8 => EightOfCups(),
        9 => NineOfCups(),
        _ => TenOfCups(),
    };
}
