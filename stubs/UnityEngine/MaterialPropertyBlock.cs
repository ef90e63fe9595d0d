// Stand-in for Unity (UnityEngine): MaterialPropertyBlock, per-draw material values (stored only).
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class MaterialPropertyBlock
    {
        private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

        public void SetTexture(string name, Texture value) => m_textures[name] = value;
    }
}
