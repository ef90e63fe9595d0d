// Stand-in for Unity (UnityEngine): ExecuteInEditMode, an editor-only marker (there is no editor here).
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute
    {
    }
}
