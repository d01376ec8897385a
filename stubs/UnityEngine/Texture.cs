// Stand-in for Unity's Texture2D: not Unity's code. It really holds the pixels set on it, so that
// the example and the tests can see what was drawn (Unity would no longer hand them back once a
// texture is made unreadable; the stand-in still does).
namespace UnityEngine
{
    public enum TextureFormat { RGBA32 = 4 }

    public enum FilterMode { Point = 0, Bilinear = 1 }

    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

    public class Texture : Object
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
        public FilterMode filterMode { get; set; }
        public TextureWrapMode wrapMode { get; set; }
    }

    public sealed class Texture2D : Texture
    {
        private Color32[] _pixels;

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
            _pixels = new Color32[width * height];
        }

        // Rows run from the bottom up, as in Unity.
        public void SetPixels32(Color32[] colors) => _pixels = (Color32[])colors.Clone();

        public Color32[] GetPixels32() => (Color32[])_pixels.Clone();

        public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }
    }
}
