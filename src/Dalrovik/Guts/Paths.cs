/*
 * Merge joins two path parts with Path.Combine and turns every backslash into a forward slash, so
 * "a\b" and "c" give "a/b/c".
 */
namespace Dalrovik.Guts
{
    using System.IO;

    //========================================================================
    public static class Paths
    //------------------------------------------------------------------------
    {
        //--------------------------------------------------------------------
        public static string Merge( string a, string b )
        //--------------------------------------------------------------------
        {
            return Path.Combine(a, b).Replace("\\", "/");
        }
    }
}
