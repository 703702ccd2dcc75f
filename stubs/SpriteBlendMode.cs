// Replacement for XNA 3.1's SpriteBlendMode, which MonoGame does not have: the blend modes that
// the game's files name, and a SpriteBatch.Begin taking one that hands on to MonoGame's own Begin.
namespace Microsoft.Xna.Framework.Graphics
{
    /// <summary>
    /// Blend mode of a sprite batch, as XNA 3.1 named it.
    /// </summary>
    public enum SpriteBlendMode { None, AlphaBlend }

    public static class SpriteBlendModeExtensions
    {
        /// <summary>
        /// Begins the batch with the BlendState matching the XNA 3.1 blend mode.
        /// </summary>
        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, blendMode == SpriteBlendMode.AlphaBlend ? BlendState.AlphaBlend : BlendState.Opaque);
        }
    }
}
