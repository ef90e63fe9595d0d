// Stand-in for Unity (UnityEngine): Material, a material (type only).
namespace UnityEngine
{
    public sealed class Material : Object
    {
    }
}
