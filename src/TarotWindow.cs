using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
namespace KittyTarot;
internal sealed class TarotWindow : MonoBehaviour
{
    // ---- window -----------------------------------------------------------
    private const string PanelId = "KittyTarot";
    private const int WorldScene = 2;
    // Card size in table pixels. The table is drawn at a whole-number scale and snaps
    // its position to whole pixels, so the pixel-art never distorts or shimmers as the window moves.
    private const int CardW = 70, CardH = 120;
    /// <summary>
    /// All in units at 1080 lines, turned into pixels by Units.
    /// </summary>
    private const float PadUnits = 8f, HeaderUnits = 28f, GapUnits = 6f, StatusUnits = 28f, ButtonGapUnits = 4f;
    // ---- motion -----------------------------------------------------------
    // Every change tweens from where each card was on screen to where it lands.
    private const float SlideTime = 0.24f;
    private const float DealGap = 0.14f;     // from one card to the next
    private const float FanGap = 0.006f;     // the fan moves much less far per card
    private const float GatherGap = 0.08f;
    private const float FlipTime = 0.30f;      // a quick squash as it turns
    private const float FlipAllGap = 0.20f;
    private const float RiffleTime = 0.9f;
    private const float WashTime = 1.6f;
    private const float PickPause = 0.45f;     // so the last pick registers before the fan ends
    // ---- persistence ------------------------------------------------------
    private const float SaveDelay = 2f;        // settling the window shouldn't write the disk four times
    private TarotArt _art;
    private TableLayout _layout;
    // ---- window state -----------------------------------------------------
    private bool _open;
    private bool _iconClicked;
    private global::PeldaDex.Shared.ClickBlocker _blocker;
    /// <summary>
    /// Starts well in the past so the window doesn't count as drawn before its first frame.
    /// </summary>
    private int _drawnFrame = -100;
    private Rect _screenRect;
    private readonly Store _store = new();
    private readonly Reading _reading = new();
    private readonly System.Random _random = new();
    private float _saveAt = -1f;
    // ---- interaction ------------------------------------------------------
    private readonly List<Action> _clicks = new();
    /// <summary>
    /// Busy also covers slides whose start is still in the future, so clicks stay blocked from the
    /// moment a deal is queued until its last card has landed.
    /// </summary>
    private bool Busy => _slides.Count > 0 || _flips.Count > 0 || _show != Show.None || _finishPickAt >= 0f;
    private bool Overlay => _help || _options || _detail >= 0;
    private int _hoverCard = -1, _hoverSpot = -1, _hoverPile = -1;
    private int _detail = -1;
    private float _finishPickAt = -1f;
    // ---- animation --------------------------------------------------------
    /// <summary>Where a card was and when it gets wherever it is now.</summary>
    private readonly Dictionary<int, Slide> _slides = new();
    /// <summary>Which placed cards are flipping and from when. Everything else stands still.</summary>
    private readonly Dictionary<int, float> _flips = new();
    private Show _show = Show.None;
    private float _showStart = -100f;
    private readonly List<Swirl> _swirls = new();
    // ---- layout -----------------------------------------------------------
    private float _unit;
    private int _scale;
    private float _pad, _header, _gap, _status;
    private Rect _panel, _table;
    private int _windowControl;
    private bool _windowDragging;
    private Vector2 _windowGrab;
    private Vector2 _windowPos;
    private bool _hoverDeck;
    // ---- extra panels -----------------------------------------------------
    private bool _help, _options;
    private const string HelpText = "<b>How it works</b>\nYour deck starts new, in order, so shuffle it first.\n\n<b>Shuffle</b> riffles the deck once: shuffle as often as feels right (clicking the deck does too). <b>Wash</b> spreads the cards out face down and swirls them round, which turns some upside down. <b>Cut</b> splits the deck into three piles: click them to stack them back up, in any order.\n\n<b>Deal</b> lays the top cards on the spread. <b>Pick</b> fans the deck out so you choose them yourself (click a picked card again to put it back).\n\nClick a card on the spread to turn it over, and again to see it big. A card lying upside down is reversed (Options can turn that off). <b>New reading</b> puts the cards back under the deck. Your deck and reading keep when you close the window or the game.\n\nClick to close.";
    // ---- styles (rebuilt only when the screen's scale changes) -------------
    private GUIStyle _boxStyle, _titleStyle, _hintStyle, _buttonStyle, _statusStyle, _helpStyle, _nameStyle, _detailStyle;
    // ---- settings ---------------------------------------------------------
    private static Settings S => Plugin.Settings;
    internal static bool IsMouseOver { get; private set; }
    // ---- life cycle -------------------------------------------------------
    private void Awake()
    {
        _blocker = new global::PeldaDex.Shared.ClickBlocker("PeldaDex KittyTarot ClickBlocker");
        _store.Load();
        // If the save fails to load, the fresh reading is kept.
        if (_store.Saved != null && !_reading.Load(_store.Saved))
            Plugin.Log.LogWarning("The saved deck didn't add up, so you have a new one.");
        // Applied after loading, so the current setting wins over the saved deck.
        _reading.SetMajorsOnly(S.MajorsOnly.Value);
        _layout = new TableLayout(_reading.Spread);
    }
    private void OnDestroy()
    {
        if (IsMouseOver)
            IsMouseOver = false;
        // A save still pending is written before the object goes.
        if (_saveAt >= 0f)
            SaveNow();
        _art?.Destroy();
        _blocker?.Destroy();
    }
    // So closing the game or leaving for the main menu keeps the deck too.
    private void OnApplicationQuit() => SaveNow();
    private void Update()
    {
        try
        {
            // Scene first, so the toggle can never find the window open somewhere else.
            var world = SceneManager.GetActiveScene().buildIndex == WorldScene;
            // Read and cleared every frame, even outside the world scene, so an old click can't
            // toggle the window later.
            var clicked = _iconClicked;
            _iconClicked = false;
            // KeyCode.None means no key is bound.
            if (world && (clicked || (S.WindowKey.Value != KeyCode.None && Input.GetKeyDown(S.WindowKey.Value) && !IsTyping())))
                Toggle();
            if (!world && _open)
                Close();  // leaving the world puts any animation away too

            // Buttons pressed while drawing are queued and acted on here.
            var pending = _clicks.ToList();
            _clicks.Clear();
            foreach (var click in pending)
                click();

            var now = Time.unscaledTime;
            if (_finishPickAt >= 0f && now >= _finishPickAt)
            {
                _finishPickAt = -1f;
                FinishPick();
            }
            if (_slides.Count > 0)
                foreach (var card in _slides.Where(p => now >= p.Value.Start + SlideTime).Select(p => p.Key).ToList())
                    _slides.Remove(card);
            if (_flips.Count > 0)
                foreach (var spot in _flips.Where(p => now >= p.Value + FlipTime).Select(p => p.Key).ToList())
                    _flips.Remove(spot);
            if (_show != Show.None && now >= _showStart + (_show == Show.Riffle ? RiffleTime : WashTime))
                _show = Show.None;

            if (_saveAt >= 0f && now >= _saveAt)
                SaveNow();
        }
        catch (Exception e)
        {
            Plugin.Log.LogError(e);
        }
        // _drawnFrame is only set when Layout runs, so if OnGUI stops drawing (hidden stack, wrong
        // scene) the window counts as invisible two frames later and the click blocker lets go.
        var visible = _open && Time.frameCount - _drawnFrame <= 2;
        IsMouseOver = visible && global::PeldaDex.Shared.ClickBlocker.MouseIn(_screenRect);
        _blocker?.Update(visible, _screenRect);
    }
    private void Toggle()
    {
        if (_open)
            Close();
        else
            Open();
    }
    private void Open()
    {
        _open = true;
        if (!S.HelpSeen.Value)
        {
            _help = true;
            S.HelpSeen.Value = true;
        }
    }
    private void Close()
    {
        _open = false;
        _help = _options = false;
        _detail = -1;
        _windowDragging = false;
        // Folding the window away while cards are mid-air or mid-flick could leave
        // one stuck at a corner when it comes back, so finish the animation at once.
        _slides.Clear();
        _flips.Clear();
        _show = Show.None;
        // A pending pick is finished straight on the reading, without tweens, since the slides
        // were just cleared.
        if (_finishPickAt >= 0f)
        {
            _finishPickAt = -1f;
            _reading.FinishPick();
        }
        SaveNow();
    }
    // ---- persistence ------------------------------------------------------
    private void MarkDirty()
    {
        // Only the first change schedules the save. Later changes don't push it back, so a steady
        // stream of changes still saves about every two seconds.
        if (_saveAt < 0f)
            _saveAt = Time.unscaledTime + SaveDelay;
    }
    private void SaveNow()
    {
        _saveAt = -1f;
        _store.Save(_reading);
    }
    // ---- actions ----------------------------------------------------------
    /// <summary>Makes a change, and glides each card from where it was to where it lands.</summary>
    private bool Change(Func<bool> action, Func<int, float> delay = null)
    {
        var now = Time.unscaledTime;
        var before = new Dictionary<int, Vector2>();
        foreach (var card in OnTable())
            before[card] = VisualPos(card, now);

        // Delay functions run only after the action, so they see the new state. Anything that
        // needs the old state has to be captured before calling Change.
        if (!action())
            return false;

        if (S.Animations.Value)
        {
            foreach (var card in OnTable())
            {
                // A move shorter than 0.1 table pixel counts as standing still.
                if (before.TryGetValue(card, out var from) && (from - Spot(card)).sqrMagnitude > 0.01f)
                    _slides[card] = new Slide { From = from, Start = now + Mathf.Max(0f, delay?.Invoke(card) ?? 0f) };
                else
                    _slides.Remove(card);  // it didn't move, so it stays where it is
            }
        }
        else
            _slides.Clear();
        MarkDirty();
        return true;
    }
    private void Riffle()
    {
        if (!_reading.Riffle(_random))
            return;
        StartShow(Show.Riffle);
        MarkDirty();
    }
    private void Wash()
    {
        if (!_reading.Wash(_random))
            return;
        _swirls.Clear();
        // Always 16 cards, whatever the deck size. Radius is 20–70 px, speed 1.6–3.8 rad/s, spin
        // 40–200°/s and tilt ±40°, all with a random direction.
        for (var i = 0; i < 16; i++)
        {
            var direction = _random.Next(2) == 0 ? -1f : 1f;
            _swirls.Add(new Swirl
            {
                Angle = (float)(_random.NextDouble() * Math.PI * 2),
                Radius = 20f + (float)_random.NextDouble() * 50f,
                Speed = direction * (1.6f + (float)_random.NextDouble() * 2.2f),
                Spin = direction * (40f + (float)_random.NextDouble() * 160f),        // each turns at its own pace
                Tilt = -40f + (float)_random.NextDouble() * 80f,
            });
        }
        StartShow(Show.Wash);
        MarkDirty();
    }
    private void StartShow(Show show)
    {
        // With animations off there is no show, so Busy isn't held and the next click works at
        // once.
        if (!S.Animations.Value)
            return;
        _show = show;
        _showStart = Time.unscaledTime;
    }
    /// <summary>
    /// Piles leave 0, 0.1 and 0.2 s after the cut.
    /// </summary>
    private void StartCut() => Change(() => _reading.StartCut(_random), card => PileOf(card) * 0.1f);
    private void TakePile(int pile) => Change(() => _reading.TakePile(pile));
    private void Deal() => Change(() => _reading.Deal(), card => Array.IndexOf(_reading.Slots, card) * DealGap);
    private void StartPick() => Change(() => _reading.StartPick(), card => _reading.Deck.IndexOf(card) * FanGap);
    private void ClickFanCard(int card)
    {
        if (_reading.TogglePick(card) && _reading.PickedAll)
            _finishPickAt = Time.unscaledTime + (S.Animations.Value ? PickPause : 0f);
    }
    private void FinishPick()
    {
        // Same reason as Gather: the pick order is read before FinishPick changes the reading.
        var order = _reading.Picked.ToList();  // the order they were picked in is where they lay
        Change(() => _reading.FinishPick(), card =>
        {
            var at = order.IndexOf(card);
            // Picked cards fly out in pick order, 0.14 s apart. The rest go back to the deck after
            // 0.2 s plus 0.003 s per fan place; fan place 10 leaves at 0.23 s.
            return at >= 0 ? at * DealGap : 0.2f + _reading.Deck.IndexOf(card) * 0.003f;
        });
    }
    private void CancelPick() => Change(() => _reading.CancelPick(), card => _reading.Deck.IndexOf(card) * 0.003f);
    private void Flip(int spot, float delay = 0f)
    {
        if (!_reading.Flip(spot))
            return;
        if (S.Animations.Value)
            _flips[spot] = Time.unscaledTime + delay;
        MarkDirty();
    }
    private void FlipAll()
    {
        // Only face-down cards count, so the turns come 0, 0.2, 0.4 s apart with no gaps for cards
        // already up.
        var delay = 0;
        for (var spot = 0; spot < _reading.Slots.Length; spot++)
            if (!_reading.FaceUp[spot])
                Flip(spot, delay++ * FlipAllGap);
    }
    private void Gather()
    {
        // Copied before Gather runs, because the delays are worked out afterwards, when the slots
        // no longer hold these cards.
        var slots = _reading.Slots.ToArray();
        _detail = -1;
        Change(() => _reading.Gather(S.MajorsOnly.Value), card => Array.IndexOf(slots, card) * GatherGap);
    }
    private void SetMajorsOnly(bool on)
    {
        S.MajorsOnly.Value = on;
        // The setting is always stored, but the deck only changes now when nothing is laid out and
        // the reading accepts it. Otherwise it takes effect in Gather, which is passed the
        // setting.
        if (_reading.Phase == Phase.Ready && _reading.SetMajorsOnly(on))
        {
            // Cards may have been added or taken away, so old slides could refer to cards that
            // aren't there.
            _slides.Clear();
            MarkDirty();
        }
    }
    // ---- drawing geometry ---------------------------------------------------
    /// <summary>Every card on the table now, whether it's stacked or laid.</summary>
    private IEnumerable<int> OnTable() => _reading.Deck.Concat(_reading.Slots.Where(c => c >= 0)).Concat(_reading.Piles.SelectMany(p => p));
    private int PileOf(int card)
    {
        for (int i = 0; i < 3; i++)
            if (_reading.Piles[i].Contains(card)) return i;
        return -1;
    }
    private static Vector2 V((int, int) p) => new(p.Item1, p.Item2);
    /// <summary>Where a card rests right now, wherever it is in the reading.</summary>
    private Vector2 Spot(int card) => _reading.Phase switch
    {
        Phase.Cutting => PileOf(card) switch
        {
            >= 0 and var pile => V(_layout.CutPiles[pile]),
            _ => V(_layout.Deck)
        },
        Phase.Picking => _layout.FanPos(_reading.Deck.IndexOf(card), _reading.Deck.Count) is var (x, y)
            ? new Vector2(x, y - (_reading.Picked.Contains(card) ? TableLayout.PickLift : card == _hoverCard ? TableLayout.HoverLift : 0))
            : V(_layout.Deck),
        _ => Array.IndexOf(_reading.Slots, card) switch
        {
            >= 0 and var spot => V(_layout.Slots[spot]),
            _ => V(_layout.Deck)
        }
    };
    /// <summary>Ease-out: moves quickly, then settles rather than slamming.</summary>
    private static float Ease(float t) => 1f - (1f - t) * (1f - t) * (1f - t);
    /// <summary>Where a card is <i>on screen</i>, which lags behind where it rests after a change.</summary>
    private Vector2 VisualPos(int card, float now)
    {
        var rest = Spot(card);
        if (_slides.TryGetValue(card, out var slide))
        {
            var t = (now - slide.Start) / SlideTime;
            // A card whose slide hasn't started yet waits where it was.
            if (t <= 0f) return slide.From;
            if (t < 1f) return Vector2.Lerp(slide.From, rest, Ease(t));
        }
        return rest;
    }
    private bool Reversed(int card) => S.Reversals.Value && _reading.Upside[card];
    /// <summary>
    /// extraTop grows the hit area upward only; the bottom edge stays at the unlifted card.
    /// </summary>
    private static bool InCard(Vector2 at, Vector2 corner, float extraTop = 0f) =>
        at.x >= corner.x && at.x < corner.x + CardW && at.y >= corner.y - extraTop && at.y < corner.y + CardH;
    // ---- drawing ----------------------------------------------------------
    private void OnGUI()
    {
        if (S.ShowIcon.Value)
        {
            var state = _open ? global::PeldaDex.Shared.IconBar.State.On : global::PeldaDex.Shared.IconBar.State.Idle;
            if (global::PeldaDex.Shared.IconBar.Draw(PanelId, 89, Icon.Pixels, state, "Kitty Tarot",
                S.WindowKey.Value) == global::PeldaDex.Shared.IconBar.Click.Left)
                _iconClicked = true;
        }
        if (!_open || global::PeldaDex.Shared.PanelStack.Hidden || SceneManager.GetActiveScene().buildIndex != WorldScene)
        {
            // If the window vanishes mid-drag, hotControl is released so the mouse isn't left
            // captured.
            if (GUIUtility.hotControl != 0 && GUIUtility.hotControl == _windowControl)
                GUIUtility.hotControl = 0;
            _windowDragging = false;
            return;
        }
        var saved = GUI.matrix;
        // Drawing is done in raw screen pixels whatever matrix was set before. The finally block
        // puts it back.
        GUI.matrix = Matrix4x4.identity;
        try
        {
            _art ??= new TarotArt();
            Layout();
            MakeStyles();
            DrawWindow();
        }
        catch (Exception e) when (e is not ExitGUIException)
        {
            Plugin.Log.LogError(e);
        }
        finally
        {
            GUI.matrix = saved;
        }
    }
    private float Units(float units) => Mathf.Round(units * _unit);
    private void Layout()
    {
        // One unit is one pixel at 1080 lines; at 1440 lines it is about 1.33 px.
        _unit = Screen.height / 1080f;
        _pad = Units(PadUnits);
        _header = Units(HeaderUnits);
        _gap = Units(GapUnits);
        _status = Units(StatusUnits);
        var target = S.Size.Value == TableSize.Large ? 3 : 2;
        // Shrink one step at a time until it fits on the screen.
        int scale;
        Vector2 size;
        // The scale starts at the size's target times the unit, for example Large at 2160 lines
        // gives 6. It stops at 1 even if the window still doesn't fit.
        for (scale = Mathf.Max(1, Mathf.RoundToInt(target * _unit)); ; scale--)
        {
            size = new Vector2(_layout.Width * scale + 2 * _pad,
                _pad + _header + _gap + _layout.Height * scale + _gap + _status + _pad);
            if ((size.y <= Screen.height - Units(40f) && size.x <= Screen.width - Units(40f)) || scale <= 1)
                break;
        }
        _scale = scale;
        // While you're dragging, follow the cursor exactly.
        var position = _windowDragging ? ClampToScreen(_windowPos, size)
            : S.WindowX.Value >= 0f ? ClampToScreen(new Vector2(S.WindowX.Value, S.WindowY.Value) * _unit, size)
            : global::PeldaDex.Shared.PanelStack.Place(PanelId, 96, size / _unit).position * _unit;
        // Whole pixels, so the pixel-art table doesn't blur.
        position = new Vector2(Mathf.Round(position.x), Mathf.Round(position.y));
        _panel = new Rect(position, size);
        _table = new Rect(position.x + _pad, position.y + _pad + _header + _gap, _layout.Width * scale, _layout.Height * scale);
        _screenRect = _panel;
        _drawnFrame = Time.frameCount;
    }
    private static Vector2 ClampToScreen(Vector2 position, Vector2 size) => new(
        Mathf.Clamp(position.x, 0f, Mathf.Max(0f, Screen.width - size.x)),
        Mathf.Clamp(position.y, 0f, Mathf.Max(0f, Screen.height - size.y)));
    private void DrawWindow()
    {
        var now = Time.unscaledTime;
        // Taken first on every pass, so the ID stays the same between layout and repaint and the
        // drag keeps hold of it.
        _windowControl = GUIUtility.GetControlID(FocusType.Passive);
        GUI.Box(_panel, GUIContent.none, _boxStyle);
        var x = _panel.x + _pad;
        var y = _panel.y + _pad;
        var right = _panel.xMax - _pad;
        right = HeaderButton(right, y, "X", Close);
        right = HeaderButton(right, y, S.Size.Value == TableSize.Large ? "L" : "M", () => S.Size.Value = S.Size.Value == TableSize.Large ? TableSize.Medium : TableSize.Large);
        right = HeaderButton(right, y, "?", () => { _help = !_help; _options = false; _detail = -1; });
        right = HeaderButton(right, y, "Options", () => { _options = !_options; _help = false; _detail = -1; });
        // The drag area stops at the leftmost header button, so the buttons still get their
        // clicks.
        HandleWindowDrag(new Rect(_panel.x, _panel.y, right - _panel.x, _pad + _header));
        var titleText = new GUIContent("<b>KITTY TAROT</b>");
        // The hint goes where the title leaves off, so it never has to be cut away
        // when there isn't room on the header for both.
        var titleWidth = _titleStyle.CalcSize(titleText).x + Units(10f);
        GUI.Label(new Rect(x, y, titleWidth, _header), titleText, _titleStyle);
        GUI.Label(new Rect(x + titleWidth, y, Mathf.Max(0f, right - x - titleWidth - Units(4f)), _header),
            "Three cards", _hintStyle);
        // While a panel is over the table, table clicks are left to it and no hover is shown.
        if (Overlay)
            ClearHover();
        else
            HandleTable(now);
        DrawTable(now);
        DrawStatusRow();
        if (_detail >= 0)
            DrawDetail();
        else if (_help)
            DrawHelp();
        else if (_options)
            DrawOptions();
    }
    private void ClearHover()
    {
        _hoverCard = _hoverSpot = _hoverPile = -1;
        _hoverDeck = false;
    }
    private void HandleTable(float now)
    {
        var ev = Event.current;
        var over = _table.Contains(ev.mousePosition);
        // The mouse position in table pixels, the space the layout and InCard work in.
        var at = (ev.mousePosition - _table.position) / _scale;
        ClearHover();
        if (over && !Busy)
        {
            switch (_reading.Phase)
            {
                case Phase.Ready:
                    _hoverDeck = InCard(at, V(_layout.Deck));
                    break;
                case Phase.Cutting:
                    for (int i = 0; i < 3; i++)
                        if (_reading.Piles[i].Count > 0 && InCard(at, V(_layout.CutPiles[i])))
                            _hoverPile = i;
                    break;
                case Phase.Picking:
                    _hoverCard = FanCardAt(at);
                    break;
                case Phase.Laid:
                    for (int i = 0; i < _layout.Slots.Length; i++)
                        if (_reading.Slots[i] >= 0 && InCard(at, V(_layout.Slots[i])))
                            _hoverSpot = i;
                    break;
            }
        }
        // Only a left press inside the table is handled. It is used up even while busy, so the
        // click doesn't reach the game under the window.
        if (ev.type != EventType.MouseDown || ev.button != 0 || !over)
            return;
        ev.Use();
        if (Busy)
            return;
        if (_hoverDeck)
            Riffle();
        else if (_hoverPile >= 0)
            TakePile(_hoverPile);
        else if (_hoverCard >= 0)
            ClickFanCard(_hoverCard);
        else if (_hoverSpot >= 0)
        {
            if (_reading.FaceUp[_hoverSpot])
                _detail = _hoverSpot;
            else
                Flip(_hoverSpot);
        }
    }
    /// <summary>The topmost fan card under the point, picking around the overlap.</summary>
    private int FanCardAt(Vector2 at)
    {
        var cards = _reading.Deck;
        // Searched from the end, because later fan cards are drawn over earlier ones.
        for (var i = cards.Count - 1; i >= 0; i--)
        {
            var (x, y) = _layout.FanPos(i, cards.Count);
            var lift = _reading.Picked.Contains(cards[i]) ? TableLayout.PickLift : 0;
            // Picked cards are drawn 16 px higher, so their hit area is stretched up by the same
            // amount.
            if (InCard(at, new Vector2(x, y), lift))
                return cards[i];
        }
        return -1;
    }
    // ---- rendering --------------------------------------------------------
    private void DrawTable(float now)
    {
        GUI.DrawTexture(_table, _art.Table(_layout));
        DrawText(_layout.Spread.Title, Palette.Pink4, _layout.Width / 2f, _layout.TitleY);
        for (var spot = 0; spot < _layout.Slots.Length; spot++)
        {
            var middle = _layout.Slots[spot].Item1 + CardW / 2f;
            DrawText(_layout.Spread.Positions[spot].Name, Palette.Ink, middle, _layout.LabelY);
            var card = _reading.Slots[spot];
            // "reversed" shows only once the card has landed and finished turning, so it never
            // labels a card still showing its back.
            if (card >= 0 && _reading.FaceUp[spot] && !_flips.ContainsKey(spot) && !_slides.ContainsKey(card) && Reversed(card))
                DrawText("reversed", Palette.Pink4, middle, _layout.LabelY + TableLayout.LabelLine);
        }
        var phase = _reading.Phase;
        // The riffle owns the deck for its whole length. Otherwise the pile and
        // the animation both draw it, and it shows as two overlapping decks.
        if (_show == Show.Riffle)
            DrawRiffle(now);
        else if (_show == Show.Wash)
            DrawWash(now);
        else if (phase != Phase.Picking)  // the fan shows them all, floating where they lay
            DrawPile(V(_layout.Deck), _reading.Deck.Count(card => !_slides.ContainsKey(card)), _hoverDeck);
        if (phase == Phase.Cutting)
            for (var pile = 0; pile < 3; pile++)
                DrawPile(V(_layout.CutPiles[pile]), _reading.Piles[pile].Count(card => !_slides.ContainsKey(card)), pile == _hoverPile);
        else if (phase == Phase.Laid)
            for (var spot = 0; spot < _layout.Slots.Length; spot++)
                DrawSpotCard(spot, now);
        else if (phase == Phase.Picking)
            DrawFan(now);
        DrawSliding(now);
    }
    private void DrawSpotCard(int spot, float now)
    {
        var card = _reading.Slots[spot];
        if (card < 0 || _slides.ContainsKey(card))
            return; // drawn where it's going rather than where it's come from
        var pos = V(_layout.Slots[spot]);
        var faceUp = _reading.FaceUp[spot];
        var squash = 1f;
        if (_flips.TryGetValue(spot, out var start))
        {
            var t = (now - start) / FlipTime;
            // A negative t (a FlipAll flip still queued) keeps the card whole and showing its
            // back.
            if (t < 0.5f)
            {
                faceUp = false;  // still showing the back, narrowing
                // At t = 0.25 the back is half width, at t = 0.5 it is edge on, and at t = 0.75
                // the face is half width.
                squash = t <= 0f ? 1f : 1f - 2f * t;
            }
            else
                squash = Mathf.Min(1f, 2f * t - 1f);
        }
        var hover = spot == _hoverSpot;
        if (hover && !faceUp)
            pos.y -= 2f;
        // The glow is skipped mid-flip, since it is card-sized and would show round the narrowed
        // card.
        if (hover && squash >= 1f)
            DrawGlow(pos);
        DrawCard(faceUp ? _art.Face(card, Reversed(card)) : _art.Back, pos, squash);
    }
    private void DrawFan(float now)
    {
        var cards = _reading.Deck;
        for (var i = 0; i < cards.Count; i++)
        {
            var card = cards[i];
            if (_slides.ContainsKey(card))
                continue;
            var pos = VisualPos(card, now);
            var picked = _reading.Picked.IndexOf(card);
            if (picked >= 0 || card == _hoverCard)
                DrawGlow(pos);
            DrawCard(_art.Back, pos);
            if (picked >= 0)
                DrawText((picked + 1).ToString(), Palette.Pink4, pos.x + CardW / 2f, pos.y - 10);
        }
    }
    /// <summary>
    /// The cards that are travelling. Ones yet to leave are drawn where they lie, so
    /// dealing never shows a card that hasn't left the deck yet.
    /// </summary>
    private void DrawSliding(float now)
    {
        if (_slides.Count == 0)
            return;
        // Waiting cards are drawn latest-start first, so the next one to leave is on top of the
        // deck. Moving cards are drawn earliest-start first, so the newest departure passes over
        // the others.
        foreach (var slide in _slides.Where(s => now < s.Value.Start).OrderByDescending(s => s.Value.Start))
            DrawCard(_art.Back, slide.Value.From);
        foreach (var card in _slides.Where(s => now >= s.Value.Start).OrderBy(s => s.Value.Start))
            DrawCard(_art.Back, VisualPos(card.Key, now));
    }
    /// <summary>
    /// The deck, cut into two and fed together into one pile in the middle, then
    /// moved back to where the deck lies.
    /// </summary>
    private void DrawRiffle(float now)
    {
        var t = now - _showStart;
        var count = _reading.Deck.Count;
        var from = V(_layout.Deck);
        // 94 px apart with 70 px cards leaves a 24 px gap between the halves.
        var apart = from + new Vector2(94f, 0f);
        var middle = (from + apart) / 2f + new Vector2(0f, 4f);
        // Riffle timeline: lift 0–0.15 s, feed 0.15–0.7 s, move back 0.7–0.9 s, which matches
        // RiffleTime.
        if (t < 0.7f)
        {
            // Lifted into two piles that shrink as the cards go into one in the middle.
            var lift = Ease(Mathf.Clamp01(t / 0.15f));
            var climbing = Mathf.Clamp01(1f - (t - 0.15f) / 0.55f);  // 0 once the pile is complete again
            // With 78 cards and climbing at 1, each half shows 39. The middle pile shows the rest,
            // at least one card.
            var upper = Mathf.CeilToInt(count / 2f * climbing);
            DrawPile(from, upper);
            DrawPile(Vector2.Lerp(from, apart, lift), upper);
            if (t > 0.15f)
                DrawPile(middle, Mathf.Max(1, count - 2 * upper));
            // And the cards sliding when the two cross.
            for (var n = 0; n < 10; n++)
            {
                // Card n starts at 0.15 + 0.05n s and flies for 0.12 s. Cards alternate between
                // the halves and arc up to 8 px.
                var dealt = (t - 0.15f - n * 0.05f) / 0.12f;  // gathered into one deck the way a dealer riffles
                if (dealt is > 0f and < 1)
                    DrawCard(_art.Back, Vector2.Lerp(n % 2 == 0 ? from : apart, middle, dealt) + new Vector2(0f, -8 * Mathf.Sin(Mathf.PI * dealt)));
            }
        }
        else
        {
            var back = (t - 0.7f) / 0.2f;
            DrawPile(Vector2.Lerp(middle, from, Ease(Mathf.Clamp01(back))), count);
        }
    }
    /// <summary>
    /// Spreads the deck into face down cards that whirl round the middle of the table,
    /// each turning at its own rate as it circles, then settle into one pile again.
    /// </summary>
    private void DrawWash(float now)
    {
        var t = now - _showStart;
        var deck = V(_layout.Deck);
        var (middleX, spreadY) = _layout.SpreadMiddle;
        var center = new Vector2(middleX - CardW / 2f, spreadY - CardH / 2f);
        // Ease out into the circling, then hold the cards on their circle and turning,
        // then ease back together.
        var whirl = t < 0.30f ? Ease(t / 0.30f)
            : t > WashTime - 0.35f ? 1f - Ease(Mathf.Clamp01((t - (WashTime - 0.35f)) / 0.35f))
            : 1f;
        // The deck pile comes back only near the end, as the swirling cards close in on it.
        DrawPile(deck, t > 1.5f ? _reading.Deck.Count : 0);
        foreach (var swirl in _swirls)
        {
            var theta = swirl.Angle + swirl.Speed * t;
            // Height is capped at 0.4 × radius or 12 px, so each orbit is a flat ellipse.
            var offset = new Vector2(Mathf.Cos(theta) * swirl.Radius, Mathf.Sin(theta) * Mathf.Min(swirl.Radius * 0.4f, 12f));
            var position = Vector2.Lerp(deck, center + offset, whirl);
            // The angle is scaled by whirl, so cards straighten as they gather back.
            DrawCardTurned(_art.Back, position, (swirl.Tilt + swirl.Spin * t) * whirl);
        }
    }
    private void DrawPile(Vector2 pos, int count, bool glow = false)
    {
        if (count <= 0)
            return;
        // Stepped edges: each is its own darker card, offset down and right,
        // so the stack reads as cards seen from the edge.
        for (var layers = TableLayout.Edges(count); layers >= 1; layers--)
            DrawCard(_art.PileEdge, pos + new Vector2(layers, layers));
        if (glow)
            DrawGlow(pos);
        DrawCard(_art.Back, pos);
    }
    private Rect CardRect(Vector2 pos, int width = CardW, int height = CardH) => new(
        _table.x + Mathf.Round(pos.x * _scale),
        _table.y + Mathf.Round(pos.y * _scale),
        width * _scale,
        height * _scale);
    private void DrawCard(Texture2D texture, Vector2 pos, float squash = 1f)
    {
        var rect = CardRect(pos);
        if (squash < 1f) // narrowing towards the middle is the flip turning edge on
        {
            // Never narrower than one table pixel, so the card doesn't vanish at the midpoint.
            var width = Mathf.Max(_scale, Mathf.Round(rect.width * squash));
            rect = new Rect(Mathf.Round(rect.center.x - width / 2f), rect.y, width, rect.height);
        }
        GUI.DrawTexture(rect, texture);
    }
    /// <summary>
    /// Draws a card on an angle: rotating the GUI turns every pixel around
    /// the card's middle, which is how the wash tilts a card as it tumbles.
    /// </summary>
    private void DrawCardTurned(Texture2D texture, Vector2 pos, float degrees)
    {
        var rect = CardRect(pos);
        GUIUtility.RotateAroundPivot(degrees, rect.center);
        GUI.DrawTexture(rect, texture);
        // Set back to identity rather than the previous matrix. This relies on OnGUI having set
        // identity before drawing.
        GUI.matrix = Matrix4x4.identity;
    }
    private void DrawGlow(Vector2 pos) => GUI.DrawTexture(CardRect(pos - new Vector2(2, 2), CardW + 4, CardH + 4), _art.Glow);
    private void DrawText(string text, uint colour, float middle, float y)
    {
        var image = _art.Text(text, colour);
        var width = image.width * _scale;
        GUI.DrawTexture(new Rect(_table.x + Mathf.Round(middle * _scale - width / 2f), _table.y + Mathf.Round(y * _scale),
            width, image.height * _scale), image);
    }
    // ---- buttons and status -------------------------------------------------
    private void DrawStatusRow()
    {
        var y = _table.yMax + _gap;
        var right = _panel.xMax - _pad;
        var playing = !Busy && !Overlay;
        switch (_reading.Phase)
        {
            case Phase.Ready:
                right = StatusButton(right, y, "Pick", playing, StartPick);
                right = StatusButton(right, y, "Deal", playing, Deal);
                right = StatusButton(right, y, "Cut", playing, StartCut);
                right = StatusButton(right, y, "Wash", playing, Wash);
                right = StatusButton(right, y, "Shuffle", playing, Riffle);
                break;
            case Phase.Picking:
                // Disabled once the finish is scheduled, so a pick can't be cancelled while the
                // cards are being laid.
                right = StatusButton(right, y, "Cancel", _finishPickAt < 0f && !Overlay, CancelPick);
                break;
            case Phase.Laid:
                right = StatusButton(right, y, "New reading", playing, Gather);
                if (!_reading.AllFaceUp)
                    right = StatusButton(right, y, "Turn all over", playing, FlipAll);
                break;
        }
        GUI.Label(new Rect(_panel.x + _pad, y, Mathf.Max(0f, right - _panel.x - _pad), _status), StatusText(), _statusStyle);
    }
    private string StatusText() => _reading.Phase switch
    {
        Phase.Cutting => _reading.Taken.Count == 0
            ? "Click the piles to stack them back up"
            : $"Click the piles to stack them back up ({3 - _reading.Taken.Count} left)",
        Phase.Picking => _reading.Spread.Count - _reading.Picked.Count is var left && left == 0
            ? "Laying them out..." : _reading.Picked.Count != 0 ? $"Pick {left} more" : $"Pick {left} cards from the fan",
        Phase.Laid => _reading.AllFaceUp ? "Click a card to see it big" : "Click a card to turn it over",
        _ => BrowseStatus()
    };
    private string BrowseStatus()
    {
        var parts = new List<string> { $"{_reading.Deck.Count} cards" };
        if (_reading.Shuffles > 0)
            parts.Add(_reading.Shuffles == 1 ? "shuffled once" : $"shuffled {_reading.Shuffles} times");
        if (_reading.Washes > 0)
            parts.Add(_reading.Washes == 1 ? "washed" : $"washed {_reading.Washes} times");
        if (_reading.WasCut)
            parts.Add("cut");
        return string.Join(" · ", parts);
    }
    /// <summary>A button on the base row, right-aligned; returns the x to draw the next one against.</summary>
    private float StatusButton(float right, float y, string label, bool enabled, Action action)
    {
        var width = Mathf.Max(Units(40f), _buttonStyle.CalcSize(new GUIContent(label)).x + Units(16f));
        var rect = new Rect(right - width, y + Units(2f), width, _status - Units(4f));
        var was = GUI.enabled;
        GUI.enabled = enabled;
        if (GUI.Button(rect, label, _buttonStyle))
            _clicks.Add(action);
        GUI.enabled = was;
        return rect.x - Units(4f);
    }
    private float HeaderButton(float right, float y, string label, Action action)
    {
        var width = Mathf.Max(Units(28f), _buttonStyle.CalcSize(new GUIContent(label)).x + Units(12f));
        var rect = new Rect(right - width, y + Units(2f), width, _header - Units(4f));
        if (GUI.Button(rect, label, _buttonStyle))
            _clicks.Add(action);
        return rect.x - Units(4f);
    }
    // ---- dragging ---------------------------------------------------------
    private void HandleWindowDrag(Rect area)
    {
        var ev = Event.current;
        switch (ev.GetTypeForControl(_windowControl))
        {
            case EventType.MouseDown when ev.button == 0 && area.Contains(ev.mousePosition):
                // A double click clears the saved position, so Layout goes back to the panel
                // stack's placement.
                if (ev.clickCount == 2) // snaps it back to its own cell rather than wherever the last drag left it
                {
                    _windowDragging = false;
                    S.WindowX.Value = S.WindowY.Value = -1f;
                }
                else
                {
                    GUIUtility.hotControl = _windowControl;
                    _windowDragging = true;
                    _windowGrab = ev.mousePosition - _panel.position;
                    _windowPos = _panel.position;
                }
                ev.Use();
                break;
            case EventType.MouseDrag when GUIUtility.hotControl == _windowControl:
                _windowPos = ClampToScreen(ev.mousePosition - _windowGrab, _panel.size);
                ev.Use();
                break;
            case EventType.MouseUp when GUIUtility.hotControl == _windowControl:
                GUIUtility.hotControl = 0;
                _windowDragging = false;
                // Stored in units and rounded, the same form Layout reads back.
                var inUnits = ClampToScreen(_windowPos, _panel.size) / _unit;
                S.WindowX.Value = Mathf.Round(inUnits.x);
                S.WindowY.Value = Mathf.Round(inUnits.y);
                ev.Use();
                break;
        }
    }
    // ---- extra panels -----------------------------------------------------
    // A tint rather than a dark sheet: this is drawn over the spread, so the
    // cards keep reading behind it.
    private static readonly Color Shade = new(0.16f, 0.10f, 0.18f, 0.75f);
    private static readonly Color Dim = new(1f, 1f, 1f, 0.6f);
    private void ShadeOver(Rect area)
    {
        var was = GUI.color;
        GUI.color = Shade;
        GUI.DrawTexture(area, _art.Pixel);
        GUI.color = was;
    }
    private Rect CentreBox(float width, float height)
    {
        ShadeOver(_table);
        var box = new Rect(Mathf.Round(_table.center.x - width / 2f), Mathf.Round(_table.center.y - height / 2f), width, height);
        GUI.Box(box, GUIContent.none, _boxStyle);
        GUI.Box(box, GUIContent.none, _boxStyle);
        return box;
    }
    /// <summary>One card of a dealt spread, large, over a shade.</summary>
    private void DrawDetail()
    {
        // Guards against _detail pointing past the spread.
        var card = _detail < _reading.Slots.Length ? _reading.Slots[_detail] : -1;
        if (card < 0 || !_reading.FaceUp[_detail])   // it turned face down again while you were in it
        {
            _detail = -1;
            return;
        }
        // Click anywhere over the window to put it away.
        if (GUI.Button(_panel, GUIContent.none, GUIStyle.none))
            _clicks.Add(() => _detail = -1);
        ShadeOver(_panel);
        // The largest whole multiple of the card that fits the window height, never smaller than
        // the table scale. An 800 px window with 8 px padding gives 784 / 120 = 6, so 420 × 720.
        var size = Mathf.Max(_scale, Mathf.FloorToInt((_panel.height - 2 * _pad) / CardH));
        var width = CardW * size;
        var height = CardH * size;
        var picture = new Rect(Mathf.Round(_panel.x + _pad + Units(24f)), Mathf.Round(_panel.center.y - height / 2f), width, height);
        GUI.DrawTexture(picture, _art.Face(card, Reversed(card)));
        var x = picture.xMax + Units(28f);
        var textWidth = Mathf.Max(0f, _panel.xMax - _pad - x);
        var y = picture.y + Units(16f);
        GUI.Label(new Rect(x, y, textWidth, Units(40f)), $"<b>{Deck.Name(card)}</b>", _nameStyle);
        y += Units(44f);
        var turned = S.Reversals.Value ? _reading.Upside[card] ? "\nReversed (upside down)" : "\nUpright" : "";
        var stillDrawn = CardFaces.HasPicture(card) ? "" : "\n\n<i>This card's picture is still being drawn.</i>";
        var text = $"{Deck.Kind(card)}\n\n<b>{_reading.Spread.Positions[_detail].Name}</b>{turned}{stillDrawn}\n\n<color=#ffffff88>Click to close</color>";
        GUI.Label(new Rect(x, y, textWidth, picture.yMax - y), text, _detailStyle);
    }
    private void DrawHelp()
    {
        // Click anywhere over the box to put it away.
        if (GUI.Button(_table, GUIContent.none, GUIStyle.none))
            _clicks.Add(() => _help = false);
        var width = Mathf.Min(_table.width - Units(24f), Units(560f));
        var height = _helpStyle.CalcHeight(new GUIContent(HelpText), width - Units(32f)) + Units(24f);
        var box = CentreBox(width, Mathf.Min(_table.height - Units(12f), height));
        GUI.Label(new Rect(box.x + Units(16f), box.y + Units(12f), box.width - Units(32f), box.height - Units(24f)), HelpText, _helpStyle);
    }
    /// <summary>Changes that take effect at your next new reading, so they don't pull the spread apart under you.</summary>
    private void DrawOptions()
    {
        var box = CentreBox(Units(360f), Units(190f));
        var ev = Event.current;
        // Only clicks on the table outside the box close it; clicks in the box go to its buttons.
        if (ev.type == EventType.MouseDown && _table.Contains(ev.mousePosition) && !box.Contains(ev.mousePosition))
        {
            _clicks.Add(() => _options = false);
            ev.Use();
        }
        var x = box.x + Units(16f);
        var width = box.width - Units(32f);
        var y = box.y + Units(12f);
        GUI.Label(new Rect(x, y, width, Units(24f)), "<b>Options</b>", _helpStyle);
        y += Units(32f);
        if (GUI.Button(new Rect(x, y, width, Units(28f)), $"Reversed cards: {(S.Reversals.Value ? "on" : "off")}", _buttonStyle))
            _clicks.Add(() => S.Reversals.Value = !S.Reversals.Value);
        y += Units(34f);
        if (GUI.Button(new Rect(x, y, width, Units(28f)), $"Major cards only: {(S.MajorsOnly.Value ? "on" : "off")}", _buttonStyle))
            _clicks.Add(() => SetMajorsOnly(!S.MajorsOnly.Value));
        y += Units(34f);
        var note = S.MajorsOnly.Value != _reading.MajorsOnly ? "The deck changes when you start a new reading." : "Click outside this box to close it.";
        GUI.Label(new Rect(x, y, width, Units(40f)), note, _hintStyle);
    }
    // ---- styles -----------------------------------------------------------
    private float _styleUnit = -1f;
    private void MakeStyles()
    {
        // Font sizes never go below 8.
        int F(float size) => Mathf.Max(8, Mathf.RoundToInt(size * _unit));
        // Styles are rebuilt only when the unit changes, that is, when the screen height changes.
        if (_boxStyle != null && Mathf.Approximately(_styleUnit, _unit))
            return;
        _styleUnit = _unit;
        _boxStyle = new(GUI.skin.box);
        _titleStyle = new(GUI.skin.label)
        {
            fontSize = F(15), richText = true, alignment = TextAnchor.MiddleLeft, wordWrap = false
        };
        _titleStyle.normal.textColor = Color.white;
        _hintStyle = new(GUI.skin.label)
        {
            fontSize = F(13), alignment = TextAnchor.MiddleLeft, wordWrap = true, clipping = TextClipping.Clip
        };
        _hintStyle.normal.textColor = Dim;
        _buttonStyle = new(GUI.skin.button) { fontSize = F(14) };
        _statusStyle = new(GUI.skin.label)
        {
            fontSize = F(14), alignment = TextAnchor.MiddleLeft, wordWrap = false, clipping = TextClipping.Clip
        };
        _statusStyle.normal.textColor = new Color(1f, 1f, 1f, 0.8f);
        _helpStyle = new(GUI.skin.label) { fontSize = F(14), richText = true, alignment = TextAnchor.UpperLeft, wordWrap = true };
        _helpStyle.normal.textColor = Color.white;
        _nameStyle = new(GUI.skin.label) { fontSize = F(26), richText = true, alignment = TextAnchor.UpperLeft, wordWrap = true };
        _nameStyle.normal.textColor = new Color32(255, 196, 218, 255);
        _detailStyle = new(_helpStyle) { fontSize = F(16) };
    }
    // ---- text gates -------------------------------------------------------
    // Typing chat can't open this window over it.
    private static bool IsTyping()
    {
        var manager = TaskManager.I;
        return manager != null && manager.IsWriting;
    }
    // ---- animation state and helpers ---------------------------------------
    private enum Show { None, Riffle, Wash }
    /// <summary>
    /// Where a card was and when it gets to where it is now. The card is placed
    /// immediately, so every decision stays true even half way through.
    /// </summary>
    private struct Slide { public Vector2 From; public float Start; }
    /// <summary>Which way each card was circling, how fast, and how far out. Picked once per wash.</summary>
    private struct Swirl { public float Angle, Radius, Speed, Spin, Tilt; }
}
