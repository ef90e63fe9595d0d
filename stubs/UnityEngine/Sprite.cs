// Stand-in for Unity (UnityEngine): Sprite, a blank placeholder image of no size.
namespace UnityEngine
{
    public sealed class Sprite : Object
    {
        private Texture2D m_texture;

        /// <summary>A blank texture of the sprite's name.</summary>
        public Texture2D texture => m_texture ??= new Texture2D { name = name };

        public Bounds bounds => new Bounds(Vector3.zero, Vector3.zero);
    }
}
