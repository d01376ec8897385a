using System;
using System.Collections.Generic;
using System.Linq;

namespace KittyTarot
{
    /// <summary>
    /// Where a reading stands: the deck in hand, cards being picked from the fan, the spread laid, or the deck cut into piles.
    /// </summary>
    internal enum Phase { Ready, Picking, Laid, Cutting }

    /// <summary>
    /// One sitting at the tarot: a face-down deck and, as it's dealt, the cards laid out in the spread.
    /// </summary>
    internal sealed class Reading
    {
        /// <summary>The deck in hand, with the top card first in the list.</summary>
        public readonly List<int> Deck = new List<int>();

        public Phase Phase { get; private set; } = Phase.Ready;

        public Spread Spread { get; private set; } = Spreads.Three;

        /// <summary>The card in each slot of the spread; -1 when the slot is empty.</summary>
        public int[] Slots { get; private set; }

        /// <summary>Whether the slot's card has been turned face up.</summary>
        public bool[] FaceUp { get; private set; }

        public bool MajorsOnly { get; private set; }

        /// <summary>The suit cards the Majors Only choice has set aside, out of the deck until it is switched back off.</summary>
        public readonly List<int> SetAside = new List<int>();

        public readonly bool[] Upside = new bool[KittyTarot.Deck.Count];

        public int Shuffles { get; private set; }
        public int Washes { get; private set; }
        public bool WasCut { get; private set; }
        public readonly List<int>[] Piles = { new List<int>(), new List<int>(), new List<int>() };
        public readonly List<int> Taken = new List<int>();
        public readonly List<int> Picked = new List<int>();

        public Reading() => NewDeck();

        public void NewDeck()
        {
            Deck.Clear();
            SetAside.Clear();
            for (int card = 0; card < KittyTarot.Deck.Count; card++)
            {
                Deck.Add(card);
                Upside[card] = false;
            }
            foreach (var pile in Piles) pile.Clear();
            Taken.Clear();
            Picked.Clear();
            MajorsOnly = false;
            Phase = Phase.Ready;
            ClearSpread();
            Shuffles = 0;
            Washes = 0;
            WasCut = false;
        }

        private void ClearSpread()
        {
            Slots = Enumerable.Repeat(-1, Spread.Count).ToArray();
            FaceUp = new bool[Spread.Count];
        }

        /// <remarks>
        /// Like shuffling a physical deck: roughly half the cards cut to each hand, picked off at random between hands,
        /// so the two alternate with the odd card that falls by chance.
        /// </remarks>
        public bool Riffle(Random random)
        {
            if (Phase != Phase.Ready || Deck.Count < 2) return false;
            int cards = 0;
            for (int i = 0; i < Deck.Count; i++) cards += random.Next(2);
            Queue<int> left = new Queue<int>(Deck.Take(cards));
            Queue<int> right = new Queue<int>(Deck.Skip(cards));
            Deck.Clear();
            while (left.Count + right.Count > 0)
                Deck.Add(random.Next(left.Count + right.Count) < left.Count ? left.Dequeue() : right.Dequeue());
            Shuffles++;
            return true;
        }

        /// <summary>
        /// Fisher-Yates, and a coin on each card for which side is up: washed cards can be upside down.
        /// </summary>
        public bool Wash(Random random)
        {
            if (Phase != Phase.Ready) return false;
            for (int i = Deck.Count - 1; i > 0; i--)
            {
                int j = random.Next(i + 1);
                (Deck[i], Deck[j]) = (Deck[j], Deck[i]);
            }
            foreach (int card in Deck) Upside[card] = random.Next(2) == 1;
            Washes++;
            return true;
        }

        /// <summary>
        /// Lays the deck into three piles, each roughly a third of it.
        /// </summary>
        public bool StartCut(Random random)
        {
            if (Phase != Phase.Ready || Deck.Count < 3) return false;
            int cards = Deck.Count;
            int wobble = Math.Max(1, cards / 12);
            int first = Clamp(cards / 3 + random.Next(-wobble, wobble + 1), 1, cards - 2);
            int second = Clamp(2 * cards / 3 + random.Next(-wobble, wobble + 1), first + 1, cards - 1);
            for (int i = 0; i < Piles.Length; i++) Piles[i].Clear();
            Piles[0].AddRange(Deck.Take(first));
            Piles[1].AddRange(Deck.Skip(first).Take(second - first));
            Piles[2].AddRange(Deck.Skip(second));
            Deck.Clear();
            Taken.Clear();
            Phase = Phase.Cutting;
            return true;
        }

        /// <summary>
        /// Takes a pile onto the top of the deck, above the ones already taken. The third pile taken ends the cutting.
        /// </summary>
        public bool TakePile(int pile)
        {
            if (Phase != Phase.Cutting || pile < 0 || pile > 2 || Taken.Contains(pile)) return false;
            Deck.InsertRange(0, Piles[pile]);
            Piles[pile].Clear();
            Taken.Add(pile);
            if (Taken.Count == Piles.Length)
            {
                Phase = Phase.Ready;
                WasCut = true;
            }
            return true;
        }

        /// <summary>
        /// Deals the top cards of the deck face down, one to each slot of the spread.
        /// </summary>
        public bool Deal()
        {
            if (Phase != Phase.Ready || Deck.Count < Spread.Count) return false;
            for (int position = 0; position < Spread.Count; position++)
            {
                Slots[position] = Deck[0];
                Deck.RemoveAt(0);
                FaceUp[position] = false;
            }
            Phase = Phase.Laid;
            return true;
        }

        /// <summary>
        /// Starts picking the spread's cards from the deck by hand: the picked cards stay in the deck until the pick is finished.
        /// </summary>
        public bool StartPick()
        {
            if (Phase != Phase.Ready || Deck.Count < Spread.Count) return false;
            Picked.Clear();
            Phase = Phase.Picking;
            return true;
        }

        /// <summary>
        /// Picks a card from the deck, or puts it back. At most as many as the spread has.
        /// </summary>
        public bool TogglePick(int card)
        {
            if (Phase != Phase.Picking || !Deck.Contains(card)) return false;
            if (Picked.Remove(card)) return true;
            if (Picked.Count >= Spread.Count) return false;
            Picked.Add(card);
            return true;
        }

        public bool PickedAll => Phase == Phase.Picking && Picked.Count == Spread.Count;

        /// <summary>
        /// Makes the pick the spread's cards, in the order they were taken.
        /// </summary>
        public bool FinishPick()
        {
            if (!PickedAll) return false;
            for (int position = 0; position < Spread.Count; position++)
            {
                Slots[position] = Picked[position];
                FaceUp[position] = false;
                Deck.Remove(Picked[position]);
            }
            Picked.Clear();
            Phase = Phase.Laid;
            return true;
        }

        /// <summary>
        /// Stops picking and lets the picked cards go.
        /// </summary>
        public bool CancelPick()
        {
            if (Phase != Phase.Picking) return false;
            Picked.Clear();
            Phase = Phase.Ready;
            return true;
        }

        /// <summary>
        /// Turns a card face up where it lies. Only after the deal.
        /// </summary>
        public bool Flip(int position)
        {
            if (Phase != Phase.Laid || position < 0 || position >= Slots.Length || Slots[position] < 0 || FaceUp[position]) return false;
            FaceUp[position] = true;
            return true;
        }

        public bool AllFaceUp => FaceUp.All(up => up);

        /// <summary>
        /// Puts the spread's cards back at the bottom of the deck, then applies the Majors Only choice.
        /// </summary>
        public bool Gather(bool majorsOnly)
        {
            if (Phase != Phase.Laid) return false;
            for (int position = 0; position < Slots.Length; position++)
                if (Slots[position] >= 0) Deck.Add(Slots[position]);
            ClearSpread();
            Phase = Phase.Ready;
            Shuffles = 0;
            Washes = 0;
            WasCut = false;
            SetMajorsOnly(majorsOnly);
            return true;
        }

        /// <summary>
        /// Reads with the major cards only, setting the suit cards aside until this is switched back off.
        /// </summary>
        public bool SetMajorsOnly(bool on)
        {
            if (Phase != Phase.Ready || on == MajorsOnly) return false;
            if (on)
            {
                SetAside.AddRange(Deck.Where(card => !KittyTarot.Deck.IsMajor(card)));
                Deck.RemoveAll(card => !KittyTarot.Deck.IsMajor(card));
            }
            else
            {
                Deck.AddRange(SetAside);
                SetAside.Clear();
            }
            MajorsOnly = on;
            return true;
        }

        /// <summary>
        /// Finishes an unfinished cut and cancels a pick, so a reading has never stopped partway through.
        /// </summary>
        public void Settle()
        {
            if (Phase == Phase.Cutting)
                for (int pile = 0; pile < Piles.Length; pile++) TakePile(pile);
            if (Phase == Phase.Picking) CancelPick();
        }

        private static int Clamp(int value, int min, int max) => Math.Max(min, Math.Min(max, value));

        public Saved Save()
        {
            List<int> deck = new List<int>(Deck);
            if (Phase == Phase.Cutting)
            {
                for (int pile = 0; pile < Piles.Length; pile++)
                    if (!Taken.Contains(pile)) deck.InsertRange(0, Piles[pile]);
            }
            bool laid = Phase == Phase.Laid;
            return new Saved
            {
                Deck = deck.ToArray(),
                SetAside = SetAside.ToArray(),
                Upside = Enumerable.Range(0, KittyTarot.Deck.Count).Where(card => Upside[card]).ToArray(),
                Spread = Spread.Id,
                Slots = laid ? (int[])Slots.Clone() : Enumerable.Repeat(-1, Spread.Count).ToArray(),
                FaceUp = laid ? (bool[])FaceUp.Clone() : new bool[Spread.Count],
                MajorsOnly = MajorsOnly,
                Shuffles = Shuffles,
                Washes = Washes,
                WasCut = WasCut || Phase == Phase.Cutting,
            };
        }

        public sealed class Saved
        {
            public int[] Deck, SetAside, Upside;
            public string Spread;
            public int[] Slots;
            public bool[] FaceUp;
            public bool MajorsOnly;
            public int Shuffles, Washes;
            public bool WasCut;
        }

        /// <returns>False if the saved table isn't a table this game could have.</returns>
        public bool Load(Saved saved)
        {
            Spread spread = saved == null ? null : Spreads.Find(saved.Spread);
            if (spread == null || saved.Deck == null || saved.SetAside == null || saved.Slots == null || saved.FaceUp == null || saved.Slots.Length != spread.Count || saved.FaceUp.Length != spread.Count) return false;
            bool laid = saved.Slots.All(card => card >= 0);
            if (!laid && saved.Slots.Any(card => card >= 0)) return false;
            bool[] seen = new bool[KittyTarot.Deck.Count];
            foreach (int card in saved.Deck.Concat(saved.SetAside).Concat(saved.Slots.Where(c => c >= 0)))
            {
                if (card < 0 || card >= KittyTarot.Deck.Count || seen[card]) return false;
                seen[card] = true;
            }
            if (seen.Any(s => !s)) return false;
            if (saved.MajorsOnly
                ? saved.SetAside.Any(KittyTarot.Deck.IsMajor) || saved.Deck.Any(card => !KittyTarot.Deck.IsMajor(card))
                : saved.SetAside.Length != 0) return false;
            NewDeck();
            Spread = spread;
            Deck.Clear();
            Deck.AddRange(saved.Deck);
            SetAside.AddRange(saved.SetAside);
            foreach (int card in saved.Upside ?? new int[0]) if (card >= 0 && card < KittyTarot.Deck.Count) Upside[card] = true;
            Slots = (int[])saved.Slots.Clone();
            FaceUp = laid ? (bool[])saved.FaceUp.Clone() : new bool[spread.Count];
            MajorsOnly = saved.MajorsOnly;
            Phase = laid ? Phase.Laid : Phase.Ready;
            Shuffles = Math.Max(0, saved.Shuffles);
            Washes = Math.Max(0, saved.Washes);
            WasCut = saved.WasCut;
            return true;
        }
    }
}
