// Stand-in for Unity (UnityEngine): SerializeField marks a private field that prefabs set and Instantiate copies.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }
}
