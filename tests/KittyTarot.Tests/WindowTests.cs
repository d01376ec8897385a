/*
 * Each test builds a fresh Table, which loads scene 2 and adds the game's components and Plugin on
 * objects kept across scene loads; disposing the Table calls Engine.Quit. Steps are clicks, keys
 * and frames, and results are read back from what TarotWindow drew: its status label, texts, boxes
 * and texture pixels. Plugin.Settings, Paths.ConfigPath and Engine are static, and the assembly
 * turns off parallel test runs, so no two tests use them at once. Screen positions assume the 1920
 * by 1080 screen that Table sets and the window at Medium in its own place.
 */
using System.IO;
using HarmonyLib;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace KittyTarot.Tests
{
    // One short test a job, through the window as Plugin starts it on the stand-in Unity.
    public class WindowTests
    {
        [Fact]
        public void IconOpensAndClosesTheWindow()
        {
            using Table table = new Table();
            Assert.False(table.Open);
            table.Icon();
            Assert.True(table.Open);
            table.Icon();
            Assert.False(table.Open);
        }

        [Fact]
        public void WindowKeyTogglesButNotWhileTypingAndLeavingTheWorldClosesIt()
        {
            using Table table = new Table();
            Plugin.Settings.WindowKey.Value = KeyCode.F8;
            table.Key(KeyCode.F8);
            Assert.True(table.Open);
            // While the game reports typing, the window key is ignored.
            table.Tasks.IsWriting = true;
            table.Key(KeyCode.F8);
            Assert.True(table.Open);
            table.Tasks.IsWriting = false;
            // Table marks the game and manager objects to be kept, so they survive this load.
            // After scene 3 loads and the key is pressed, the window is shut, and going back to
            // scene 2 does not reopen it.
            SceneManager.LoadScene(3);
            table.Key(KeyCode.F8);
            Assert.False(table.Open);
            SceneManager.LoadScene(2);
            table.Wait(1f);
            Assert.False(table.Open);
        }

        [Fact]
        public void ShuffleAndTheDeckRiffleAndWashWashes()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            table.Button("Shuffle");
            Assert.Equal("78 cards · shuffled once", table.Status);
            // Column 0 is the deck, and clicking it counts as one more shuffle.
            table.Click(Table.Column(0));
            Assert.Equal("78 cards · shuffled 2 times", table.Status);
            table.Button("Wash");
            Assert.Equal("78 cards · shuffled 2 times · washed", table.Status);
        }

        [Fact]
        public void CutPilesAreTakenBackInAnyOrder()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            table.Button("Cut");
            Assert.Equal("Click the piles to stack them back up", table.Status);
            table.Click(Table.Column(2));
            // Clicking a pile that is already taken changes nothing, so two piles are left.
            table.Click(Table.Column(2));
            Assert.Equal("Click the piles to stack them back up (2 left)", table.Status);
            table.Click(Table.Column(3));
            table.Click(Table.Column(1));
            Assert.Equal("78 cards · cut", table.Status);
        }

        [Fact]
        public void DealLaysThreeCardsFaceDown()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            // The deck's back is read before dealing so that each slot can be compared with it;
            // equal pixels mean the card lies face down.
            Color32[] back = table.PixelsAt(Table.Column(0));
            table.Button("Deal");
            Assert.Equal("Click a card to turn it over", table.Status);
            for (int slot = 1; slot <= 3; slot++) Assert.Equal(back, table.PixelsAt(Table.Column(slot)));
            Assert.True(table.Shows("Turn all over"));
        }

        [Fact]
        public void PickTogglesCardsFinishesWhenFullAndCancelPutsThemBack()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            table.Button("Pick");
            Assert.Equal("Pick 3 cards from the fan", table.Status);
            // The 21st texture is clicked 2 pixels in from its left edge, where a fanned card can
            // be hit, and a second click on it unpicks it.
            Vector2 first = new Vector2(table.Textures()[20].Rect.x + 2f, 300f);
            table.Click(first);
            Assert.Equal("Pick 2 more", table.Status);
            table.Click(first);
            Assert.Equal("Pick 3 cards from the fan", table.Status);
            table.Card(30);
            table.Button("Cancel");
            Assert.Equal("78 cards", table.Status);
            table.Button("Pick");
            // Three clicks spread across the fan pick three cards, and the pick then finishes by
            // itself.
            foreach (float x in new[] { 1250f, 1500f, 1750f }) table.Click(new Vector2(x, 300f));
            Assert.Equal("Click a card to turn it over", table.Status);
        }

        [Fact]
        public void CardsTurnOverShowTheirPictureAndOpenBig()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            Color32[] back = table.PixelsAt(Table.Column(0));
            table.Button("Deal");
            table.Click(Table.Column(1));
            Assert.NotEqual(back, table.PixelsAt(Table.Column(1)));
            Assert.Equal(back, table.PixelsAt(Table.Column(2)));
            table.Button("Turn all over");
            Assert.NotEqual(back, table.PixelsAt(Table.Column(3)));
            Assert.Equal("Click a card to see it big", table.Status);
            // The middle slot opens big as The Magician, and the button with no label closes the
            // big view.
            table.Click(Table.Column(2));
            Assert.True(table.Shows("<b>The Magician</b>"));
            table.Button("");
            Assert.False(table.Shows("The Magician"));
        }

        [Fact]
        public void NewReadingGathersTheCardsUnderTheDeck()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            table.Button("Shuffle");
            table.Button("Deal");
            Assert.Equal("Click a card to turn it over", table.Status);
            table.Button("New reading");
            Assert.Equal("78 cards", table.Status);
            Assert.True(table.Shows("Deal"));
        }

        [Fact]
        public void OptionsSetReversedAndMajorsOnlyAtOnceOrAtTheNextReading()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            table.Button("Options");
            table.Button("Reversed cards: on");
            // Each option button is found by its label, which shows the value before the click:
            // reversals were on and end up off.
            Assert.False(Plugin.Settings.Reversals.Value);
            table.Button("Major cards only: off");
            table.Click(new Vector2(1200f, 400f));
            // Before any deal, majors-only applies at once, giving 22 cards.
            Assert.Equal("22 cards", table.Status);
            table.Button("Deal");
            table.Button("Options");
            table.Button("Major cards only: on");
            // After the deal, switching majors-only back off only shows a note, and the full 78
            // return with the new reading.
            Assert.True(table.Shows("The deck changes when you start a new reading."));
            table.Click(new Vector2(1200f, 400f));
            table.Button("New reading");
            Assert.Equal("78 cards", table.Status);
        }

        [Fact]
        public void HelpShowsTheFirstTimeAndOnTheQuestionMarkAndSizeSwitches()
        {
            using Table table = new Table();
            // Help opens on the first open because HelpSeen is not set. The button with no label
            // closes it, and ? opens it again.
            table.Icon();
            Assert.True(table.Shows("How it works"));
            table.Button("");
            Assert.False(table.Shows("How it works"));
            table.Button("?");
            Assert.True(table.Shows("How it works"));
            table.Button("");
            // The size button shows the current size: after M is clicked the window grows past
            // 1000 wide and the button reads L.
            table.Button("M");
            Assert.True(Table.Window.width > 1000f);
            Assert.NotNull(Table.Find(d => d.Kind == "button" && d.Content.text == "L"));
        }

        [Fact]
        public void TheWindowDragsByItsTitleAndADoubleClickPutsItBack()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            Vector2 title = new Vector2(1220f, 40f);
            // Dragging the title 100 left and 50 down moves the window from (1170, 20) to (1070,
            // 70) at 730 by 450. A double click on the moved title puts it back.
            Engine.Frame(Table.Mouse(EventType.MouseDown, title), Table.Mouse(EventType.MouseDrag, title - new Vector2(100f, -50f)), Table.Mouse(EventType.MouseUp, title - new Vector2(100f, -50f)));
            table.Wait(0.1f);
            Assert.Equal(new Rect(1070f, 70f, 730f, 450f), Table.Window);
            Engine.Frame(Table.Mouse(EventType.MouseDown, new Vector2(1120f, 90f), 2), Table.Mouse(EventType.MouseUp, new Vector2(1120f, 90f)));
            table.Wait(0.1f);
            Assert.Equal(new Rect(1170f, 20f, 730f, 450f), Table.Window);
        }

        [Fact]
        public void ThePlaceTheSettingsAndTheReadingSurviveARestart()
        {
            string config;
            using (Table table = new Table())
            {
                config = table.Config;
                table.OpenSkippingHelp();
                table.Button("Shuffle");
                table.Button("Deal");
                table.Click(Table.Column(1));
                Plugin.Settings.WindowX.Value = 100f;
                Plugin.Settings.Size.Value = TableSize.Large;
            }
            // Disposing the first table writes KittyTarot.json into the config folder, which the
            // second Table reuses.
            Assert.True(File.Exists(Path.Combine(config, "KittyTarot.json")));
            using (Table table = new Table(config))
            {
                table.Icon();
                Assert.Equal(100f, Table.Window.x);
                Assert.NotNull(Table.Find(d => d.Kind == "button" && d.Content.text == "L"));
                Assert.Equal("Click a card to turn it over", table.Status);
                // The window's place, the Large size, the laid reading and HelpSeen all come back,
                // so no help shows.
                Assert.False(table.Shows("How it works"));
            }
        }

        [Fact]
        public void OverTheWindowTheGameSeesNoClickAndDoesNotPaintAndTheBlockerCoversIt()
        {
            using Table table = new Table();
            table.OpenSkippingHelp();
            Engine.Frame(Table.Mouse(EventType.MouseDown, new Vector2(1500f, 300f)));
            Engine.Frame();
            Assert.False(table.Input.IsMouseButton0Down);
            // previousUV is private to QuadPainterGPU and is read through AccessTools. An x still
            // at -1 shows that the painter took nothing from the press over the window.
            Assert.Equal(-1f, AccessTools.FieldRefAccess<QuadPainterGPU, Vector2>("previousUV")(table.Painter).x);
            RectTransform blocker = GameObject.Find("Area").GetComponent<RectTransform>();
            // The blocker is placed from the bottom up: 1080 - 20 - 450 gives 610 for a window
            // whose top is at y 20 and whose height is 450.
            Assert.Equal(new Vector2(1170f, 610f), blocker.anchoredPosition);
            Assert.Equal(new Vector2(730f, 450f), blocker.sizeDelta);
            Engine.Frame(Table.Mouse(EventType.MouseUp, new Vector2(1500f, 300f)));
            Engine.Frame(Table.Mouse(EventType.MouseDown, new Vector2(100f, 300f)));
            Engine.Frame();
            // A press at x 100, outside the window, reaches both the input manager and the
            // painter.
            Assert.True(table.Input.IsMouseButton0Down);
            Assert.NotEqual(-1f, AccessTools.FieldRefAccess<QuadPainterGPU, Vector2>("previousUV")(table.Painter).x);
            Engine.Frame(Table.Mouse(EventType.MouseUp, new Vector2(100f, 300f)));
            table.Icon();
            // Closing the window with the icon removes the blocker object.
            Assert.Null(GameObject.Find("Area"));
        }
    }
}
