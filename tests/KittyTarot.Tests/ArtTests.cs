/*
 * Checks the fixed numbers behind the table art: where a TableLayout for the three-card spread
 * puts slots, cut piles, deck and fanned hand; the names, kinds, numerals and ribbon lines Deck
 * gives by pack position; and that every card's scene is a full picture that its face shows. The
 * tests only read static results, so they need no Table or frame loop.
 */
using System.Linq;
using Xunit;

namespace KittyTarot.Tests
{
    // Where the table puts the cards, the cards' names, and the pictures on their faces.
    public class ArtTests
    {
        [Fact]
        public void TheLayoutKeepsSlotsAndPilesApartAndFansTheHandAcrossTheTable()
        {
            TableLayout layout = new TableLayout(Spreads.Three);
            // Slots sit 84 apart from x 105, and the cut piles take the same three places.
            Assert.Equal(new[] { (105, 26), (189, 26), (273, 26) }, layout.Slots);
            Assert.Equal(new[] { (105, 26), (189, 26), (273, 26) }, layout.CutPiles);
            Assert.Equal((14, 26), layout.Deck);
            Assert.Equal((14f, 38f), layout.FanPos(0, 78));
            // With 78 cards the fan runs from x 14 for the first card to Width - 84 for the last;
            // a lone card sits higher, at y 30, and the middle of the fan rises above its ends.
            Assert.Equal((layout.Width - 14f - 70f, 38f), layout.FanPos(77, 78));
            Assert.Equal(30f, layout.FanPos(0, 1).Y);
            Assert.True(layout.FanPos(38, 78).Y < layout.FanPos(1, 78).Y);
            Assert.Equal(0, TableLayout.Edges(1));
            Assert.Equal(3, TableLayout.Edges(78));
        }

        [Fact]
        public void CardsAreNamedAndKindedByTheirPlaceInThePack()
        {
            Assert.Equal("The Fool", Deck.Name(0));
            Assert.Equal("The World", Deck.Name(21));
            Assert.Equal("Ace of Wands", Deck.Name(22));
            Assert.Equal("Seven of Cups", Deck.Name(Deck.Card(Deck.Cups, 7)));
            // Position 22 is the first suit card and 77 the last, so the 56 suit cards follow the
            // 22 majors.
            Assert.Equal("King of Pentacles", Deck.Name(77));
            Assert.Equal("Major card XXI", Deck.Kind(21));
            Assert.Equal("Court card, Swords", Deck.Kind(Deck.Card(Deck.Swords, 12)));
            Assert.Null(Deck.Numeral(22));
            Assert.Equal("X", Deck.Numeral(Deck.Card(Deck.Cups, 10)));
            Assert.Equal(new[] { "KING OF", "PENTACLES" }, Deck.RibbonLines(77));
            Assert.Equal(new[] { "STRENGTH" }, Deck.RibbonLines(8));
        }

        [Fact]
        public void EveryCardHasItsOwnSceneAndItsFaceShowsIt()
        {
            Assert.False(Scenes.Has(Deck.Count));
            Assert.Null(Scenes.Of(Deck.Count));
            for (int card = 0; card < Deck.Count; card++)
            {
                Assert.True(CardFaces.HasPicture(card));
                Picture scene = Scenes.Of(card);
                Assert.Equal((CardFaces.PictureWidth, CardFaces.PictureHeight), (scene.Width, scene.Height));
                Assert.True(scene.Pixels.Distinct().Count() > 4, $"card {card} has a blank picture");
                // The face holds the scene shifted by PictureX and PictureY, checked at one point
                // per card.
                Assert.Equal(scene[25, 36], CardFaces.Face(card)[CardFaces.PictureX + 25, CardFaces.PictureY + 36]);
            }
            // The Devil's pedestal face is light down to its bottom row, and the castle behind the
            // Four of Pentacles keeps a window in each tower.
            Assert.Equal(0xD6C4F7FFu, Scenes.Of(15)[20, 62]);
            Picture castle = Scenes.Of(Deck.Card(Deck.Pentacles, 4));
            Assert.Equal((0x8C6896FFu, 0x8C6896FFu), (castle[38, 38], castle[45, 38]));
        }
    }
}
