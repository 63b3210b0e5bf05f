/*
 * Game object whose data is a PTree: it starts as an empty tree and is replaced by the tree
 * decoded from a GameObject's encoded JSON bytes.
 */
using System.IO;

namespace Dalrovik.Beast.Internal
{
    public class PTreeGameObjectImpl : IGameObject<Guts.PTree.PTree>
    {
        public PTreeGameObjectImpl()
        {
            Data = new Guts.PTree.PTree();
        }
        
        public string Name
        {
            get;
            set;
        }

        public Guts.PTree.PTree Data
        {
            get;
            private set;
        }


        /// <summary>
        /// Decodes EncodedPTree as UTF-8 JSON into a new tree and replaces Data with it rather than
        /// merging.
        /// </summary>
        public void UpdateFrom ( Games.GameObject obj )
        {
            using ( var mem = new MemoryStream ( obj.EncodedPTree ) )
            {
                using ( var sr = new StreamReader ( mem, System.Text.Encoding.UTF8 ) )
                {
                    var tree = Guts.PTree.PTree.FromJsonStream ( sr );
                    Data = tree;
                }   
            }
        }

        /// <summary>
        /// Serializes the current tree, indented only when pretty is true.
        /// </summary>
        public string ToJSON ( bool pretty = false )
        {
            return JsonHelpers.SerializeString ( Data, pretty );
        }
    }
}
