// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
using System;

namespace UnityEngine
{
    /// <summary>Base of attributes that tell the engine's editor how to show a field.</summary>
    public abstract class PropertyAttribute : Attribute
    {
    }
}
