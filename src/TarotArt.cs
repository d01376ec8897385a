using System.Collections.Generic;
using UnityEngine;

namespace KittyTarot
{
    // Pictures and letters for Unity.
    //
    // This is the one place a picture becomes a texture, so it is the one place that decides a card
    // is sampled point by point rather than filtered, keeping its edges sharp where it is drawn
    // bigger than it was made.
    internal sealed class TarotArt
    {
        public readonly Texture2D Back, Glow, PileEdge, Pixel;           // Card, glow, pile thickness and a single opaque pixel under a panel.

        // Faces are made only as they are asked for.
        private readonly Texture2D[] _faces = new Texture2D[Deck.Count], _turned = new Texture2D[Deck.Count];

        // The table cloth and the layout it was drawn for.
        private Texture2D _table;
        private TableLayout _tableLayout;

        private readonly Dictionary<string, Texture2D> _texts = new Dictionary<string, Texture2D>();

        // Every texture made, so Destroy can free them all.
        private readonly List<Texture2D> _all = new List<Texture2D>();

        public TarotArt()
        {
            Back = Make(CardFaces.Back());
            Glow = Make(TableArt.Glow());
            PileEdge = Make(TableArt.PileEdge());
            Picture one = new Picture(1, 1);
            // All bits set makes every channel 255.
            one[0, 0] = uint.MaxValue;
            Pixel = Make(one);
        }

        // The upright or the upside-down card, each picture made as it is first drawn.
        public Texture2D Face(int card, bool upsideDown)
        {
            // Cards run from 0 to 77, and any other index throws.
            if (_faces[card] == null) _faces[card] = Make(CardFaces.Face(card));
            if (!upsideDown) return _faces[card];
            // Built from a fresh picture because a made texture can no longer be read once Apply
            // has released its copy.
            if (_turned[card] == null) _turned[card] = Make(CardFaces.Face(card).Turned());
            return _turned[card];
        }

        // The cloth for one layout, drawn again only when the layout changes.
        public Texture2D Table(TableLayout layout)
        {
            // Compared by reference, so a new layout with the same numbers still draws a new
            // cloth.
            if (_table == null || !ReferenceEquals(_tableLayout, layout))
            {
                // Taken out of _all first, so the list holds only live textures and does not grow
                // with each layout.
                if (_table != null) { _all.Remove(_table); Object.Destroy(_table); }
                _table = Make(TableArt.Cloth(layout.Width, layout.Height, layout.Slots));
                _tableLayout = layout;
            }
            return _table;
        }

        // Letters in one colour, the same text in another only if it is another colour.
        public Texture2D Text(string text, uint colour)
        {
            // The colour is always eight hex digits, so the key splits unambiguously, as in
            // "FFFFFFFF" + "Hi". Entries stay until Destroy.
            string key = colour.ToString("X8") + text;
            if (!_texts.TryGetValue(key, out Texture2D texture)) _texts[key] = texture = Make(TarotFont.Render(text, colour));
            return texture;
        }

        // The texture for a picture listed top row first, turned over since Unity's rows start at the bottom.
        private Texture2D Make(Picture picture)
        {
            // HideAndDontSave keeps Unity from unloading or saving the texture with a scene, so it
            // lives until destroyed, and _all is what frees it.
            Texture2D texture = new Texture2D(picture.Width, picture.Height, TextureFormat.RGBA32, false)
            {
                filterMode = FilterMode.Point,
                wrapMode = TextureWrapMode.Clamp,
                hideFlags = HideFlags.HideAndDontSave,
            };
            Color32[] rows = new Color32[picture.Width * picture.Height];
            // Row y goes to Height - 1 - y, so in a picture 4 tall, row 0 lands in row 3.
            for (int y = 0; y < picture.Height; y++)
                for (int x = 0; x < picture.Width; x++)
                {
                    uint rgba = picture.Pixels[y * picture.Width + x];

                    // One byte per channel, the highest first.
                    rows[(picture.Height - 1 - y) * picture.Width + x] = new Color32((byte)(rgba >> 24), (byte)(rgba >> 16), (byte)(rgba >> 8), (byte)rgba);
                }
            texture.SetPixels32(rows);

            // No mipmaps, and the readable copy is released since the pixels are never read back.
            texture.Apply(false, true);
            _all.Add(texture);
            return texture;
        }

        public void Destroy()
        {
            foreach (Texture2D texture in _all)
                if (texture != null) Object.Destroy(texture);
            _all.Clear();
            // Cleared so the cache never hands out a destroyed texture.
            _texts.Clear();
        }
    }
}
