// Stand-in for the engine's AOT.MonoPInvokeCallbackAttribute, written for this project: marks static
// methods that native code calls back. On .NET it only marks them.
using System;

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }
}
