namespace KittyTarot
{
    internal static partial class Scenes
    {
        /// <summary>The expressions a kitten's eyes can be drawn with.</summary>
        private enum Eyes
        {
            /// <summary>
            /// Open is the first member, so a default Eyes value draws open eyes.
            /// </summary>
            Open,
            Happy,
            Sleepy,
            Stern,
            Iris,
        }
    }
}
