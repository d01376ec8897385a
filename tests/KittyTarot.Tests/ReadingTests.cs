/*
 * Drives Reading directly, without the window, through cut, pick, flip and gather, checking that
 * each call returns false outside its phase. Majors-only is checked both at once on a fresh deck
 * and later through Gather(true). Load is given saved tables that are each broken in one way.
 * Store is saved and reloaded through a fresh temp config folder, including a table saved mid-cut
 * and an unreadable file.
 */
using System;
using System.IO;
using System.Linq;
using BepInEx;
using Xunit;

namespace KittyTarot.Tests
{
    // The rules the jobs rest on: what each step refuses in the wrong phase, the majors-only deck,
    // and the saved table, which must add up to the 78 cards to be loaded.
    public class ReadingTests
    {
        [Fact]
        public void EachStepRefusesTheWrongPhase()
        {
            Random random = new Random(7);
            Reading reading = new Reading();
            Assert.False(reading.TakePile(0));
            Assert.False(reading.TogglePick(0));
            Assert.False(reading.Flip(0));
            Assert.False(reading.Gather(false));
            Assert.False(reading.CancelPick());

            Assert.True(reading.StartCut(random));
            // The || chain stops at the first true, so it proves that all five refuse only because
            // each in turn returns false.
            Assert.False(reading.Riffle(random) || reading.Wash(random) || reading.Deal() || reading.StartPick() || reading.SetMajorsOnly(true));
            // Piles are numbered 0 to 2, and each can be taken once, in any order. Taking the last
            // one ends the cut in Phase.Ready with all 78 cards still there.
            Assert.False(reading.TakePile(3));
            Assert.True(reading.TakePile(1));
            Assert.False(reading.TakePile(1));
            Assert.True(reading.TakePile(0) && reading.TakePile(2));
            Assert.Equal(Phase.Ready, reading.Phase);
            Assert.Equal(78, reading.Deck.Distinct().Count());

            Assert.True(reading.StartPick());
            Assert.False(reading.Deal() || reading.StartCut(random) || reading.FinishPick());
            foreach (int card in new[] { 5, 6, 7 }) Assert.True(reading.TogglePick(card));
            Assert.False(reading.TogglePick(8));
            Assert.True(reading.FinishPick());
            Assert.Equal(new[] { 5, 6, 7 }, reading.Slots);
            // The three picks leave the deck for the slots: 78 - 3 = 75.
            Assert.Equal(75, reading.Deck.Count);

            // Flip takes a slot index from 0 to 2, so 3 is out of range, and a card already turned
            // up cannot be flipped again.
            Assert.False(reading.Riffle(random) || reading.Deal() || reading.StartPick() || reading.Flip(3));
            Assert.True(reading.Flip(0));
            Assert.False(reading.Flip(0));
            Assert.True(reading.Gather(false));
            // Gather(false) puts the slot cards at the end of the deck list, bringing it back to
            // 78.
            Assert.Equal(new[] { 5, 6, 7 }, reading.Deck.Skip(75));
        }

        [Fact]
        public void MajorsOnlySetsTheSuitsAsideAndGatherAppliesIt()
        {
            Reading reading = new Reading();
            Assert.True(reading.SetMajorsOnly(true));
            Assert.Equal(22, reading.Deck.Count);
            Assert.All(reading.Deck, card => Assert.True(Deck.IsMajor(card)));
            Assert.True(reading.SetMajorsOnly(false));
            Assert.Equal(78, reading.Deck.Count);
            Assert.True(reading.Deal());
            // Once the cards are dealt, majors-only can no longer be switched directly;
            // Gather(true) applies it as the cards come back, leaving 22.
            Assert.False(reading.SetMajorsOnly(true));
            Assert.True(reading.Gather(true));
            Assert.Equal(22, reading.Deck.Count);
        }

        [Fact]
        public void LoadRefusesATableThatDoesNotAddUp()
        {
            Reading.Saved Good()
            {
                Reading reading = new Reading();
                reading.Deal();
                return reading.Save();
            }
            Assert.True(new Reading().Load(Good()));

            // Each copy starts from a valid dealt table and breaks one rule: a card twice, 77
            // cards, a laid spread with one empty slot, an unknown spread name, suits in a
            // majors-only deck, and a set-aside card while majors-only is off, which still adds up
            // to 78.
            Reading.Saved twice = Good();
            twice.Deck[0] = twice.Deck[1];
            Reading.Saved missing = Good();
            missing.Deck = missing.Deck.Skip(1).ToArray();
            Reading.Saved halfLaid = Good();
            halfLaid.Slots[1] = -1;
            Reading.Saved unknownSpread = Good();
            unknownSpread.Spread = "cross";
            Reading.Saved suitsInAMajorsDeck = Good();
            suitsInAMajorsDeck.MajorsOnly = true;
            Reading.Saved asideWithoutMajorsOnly = Good();
            asideWithoutMajorsOnly.SetAside = new[] { asideWithoutMajorsOnly.Deck.Last() };
            asideWithoutMajorsOnly.Deck = asideWithoutMajorsOnly.Deck.Take(asideWithoutMajorsOnly.Deck.Length - 1).ToArray();
            foreach (Reading.Saved bad in new[] { twice, missing, halfLaid, unknownSpread, suitsInAMajorsDeck, asideWithoutMajorsOnly, null })
            {
                Reading reading = new Reading();
                reading.Wash(new Random(1));
                Assert.False(reading.Load(bad));
                // Washes staying at 1 shows that a refused load, null included, leaves the reading
                // as it was.
                Assert.Equal(1, reading.Washes);
            }
        }

        [Fact]
        public void TheStoreKeepsTheTableAndSetsABadFileAside()
        {
            // Plugin.Log gets a source only if none is set yet, and the unique temp folder keeps
            // this run's file apart.
            Plugin.Log ??= new BepInEx.Logging.ManualLogSource("test");
            Paths.ConfigPath = Path.Combine(Path.GetTempPath(), "kittytarot-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Paths.ConfigPath);
            Reading reading = new Reading();
            reading.Wash(new Random(3));
            reading.Deal();
            reading.Flip(2);
            new Store().Save(reading);
            Store store = new Store();
            store.Load();
            Reading loaded = new Reading();
            Assert.True(loaded.Load(store.Saved));
            Assert.Equal(reading.Deck, loaded.Deck);
            Assert.Equal(reading.Slots, loaded.Slots);
            Assert.Equal(reading.FaceUp, loaded.FaceUp);
            Assert.Equal(reading.Upside, loaded.Upside);
            Assert.Equal(Phase.Laid, loaded.Phase);

            Reading cutting = new Reading();
            cutting.StartCut(new Random(3));
            cutting.TakePile(2);
            new Store().Save(cutting);
            // The first Store is reloaded and reads the file the second one wrote. A table saved
            // mid-cut, with one pile taken, loads as 78 distinct cards marked as cut.
            store.Load();
            Assert.True(loaded.Load(store.Saved));
            Assert.Equal(78, loaded.Deck.Distinct().Count());
            Assert.True(loaded.WasCut);

            File.WriteAllText(store.FilePath, "{ not json");
            store = new Store();
            store.Load();
            Assert.Null(store.Saved);
            // An unreadable file loads as no saved table, and a file with the .bad suffix is then
            // found beside it.
            Assert.True(File.Exists(store.FilePath + ".bad"));
        }
    }
}
