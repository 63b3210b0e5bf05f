/*
 * Checks the PTree JSON tree: dotted-path reads with and without defaults, and in-place edits to
 * nested objects and lists that survive ToJson and a fresh parse. It also checks the exceptions
 * raised for missing paths, wrong node kinds and trailing input.
 */
using System.Collections.Generic;
using Dalrovik.Guts.PTree;
using Xunit;

namespace Dalrovik.Tests
{
    public class PTreeTests
    {
        [Fact]
        public void ParsesReadsSetsAndWritesBack()
        {
            var tree = PTree.Parse("{\"a\":{\"b\":3,\"name\":\"x\",\"list\":[1,2,2,3]},\"f\":1.5}");
            Assert.Equal(3, tree.Get<int>("a.b"));
            Assert.Equal(1.5f, tree.Get<float>("f"));
            Assert.Equal("x", tree.Get<string>("a.name"));
            Assert.Equal(7, tree.Get("a.missing", 7));

            // Set creates the missing "c" level. Traced: [1,2,2,3] becomes [1,2,2,3,4],
            // RemoveFromSet drops both 2s to leave [1,3,4], and PopFront removes the 1, so [3,4]
            // is read back.
            tree.Set("a.c.d", "deep");
            tree.Append("a.list", 4L);
            tree.RemoveFromSet("a.list", new List<object> { 2L });
            tree.PopFront("a.list");

            var back = PTree.Parse(tree.ToJson());
            Assert.Equal("deep", back.Get<string>("a.c.d"));
            Assert.Equal(new List<int> { 3, 4 }, back.Get<List<int>>("a.list"));
        }

        [Fact]
        public void MissingPathsAndBadOperationsThrow()
        {
            var tree = PTree.Parse("{\"a\":{\"n\":1}}");
            Assert.Throws<System.Exception>(() => tree.Get<int>("a.none"));
            Assert.Throws<System.InvalidOperationException>(() => tree.RemoveSafe("a.none"));
            Assert.Throws<System.InvalidOperationException>(() => tree.Append("a.n", 2));
            // Two top-level objects are not one document, so Parse rejects the trailing one.
            Assert.ThrowsAny<Newtonsoft.Json.JsonException>(() => PTree.Parse("{} {}"));
        }
    }
}
