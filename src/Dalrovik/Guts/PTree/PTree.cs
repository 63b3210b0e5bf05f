/*
 * Stores a JSON-like tree of string-keyed values, where nested objects are PTree instances and
 * arrays are IList values, and reads and edits it through dot-separated paths such as "a.b.c".
 * Every public path method hands its path to PathOperation with a PathOp code. PathOperation walks
 * every component but the last through GetChild, creating objects along the way for GetOrAdd, Set
 * and Append, and then applies the operation to the last key of the parent it reached. The same
 * tree is read from and written to JSON text through Json.NET, and copies are made by a JSON round
 * trip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Dalrovik.Guts.Serialization;

namespace Dalrovik.Guts.PTree
{
    /// <summary>
    /// Being a Dictionary itself, a PTree is also the node type for nested objects, so any PTree
    /// value found under a key is walked into by path lookups.
    /// </summary>
    public class PTree : Dictionary<string, object>
    {
        /// <summary>
        /// Selects the action PathOperation applies to the last path component; the same code also
        /// decides whether missing intermediate objects are created, cause a throw, or end the call
        /// with null.
        /// </summary>
        enum PathOp
        {
            Get,
            GetOrAdd,
            Set,
            Remove,
            RemoveSafe,
            Append,
            PopFront,
            PopBack,
            RemoveFromSet
        }

        public PTree()
            : base()
        {
        }

        /// <summary>
        /// Deep copy made by writing the source to JSON text and parsing it back, so the nested
        /// PTrees and lists in the copy are new objects built by the parse rather than shared with
        /// the source.
        /// </summary>
        public PTree(PTree copy)
            : base()
        {
            var sw = new StringWriter();
            copy.ToJsonStream(sw);
            TextReader tr = new StringReader(sw.ToString());
            var data = PTree.FromJsonStream(tr);
            foreach (var pair in data)
            {
                this.Add(pair.Key, pair.Value);
            }
        }

        // Retrieves the value stored at the specified path, throws an exception if no value is stored at the specified path.
        public T Get<T>(string path)
        {
            // A path whose intermediate key is missing or is not a PTree also yields null here, as
            // does a key that is stored with a null value, so all three cases throw below.
            var outVal = PathOperation(path, PathOp.Get, typeof(object));

            if (outVal == null)
            {
                throw new Exception("Path not found: " + path + " in ptree: " + ToJson());
            }

            return Converter.Convert<T>(outVal);
        }

        // Retrieves the value stored at the specified path. Returns the specified default value if no value is stored at the specified path.
        public T Get<T>(string path, T defaultValue)
        {
            var outVal = PathOperation(path, PathOp.Get, typeof(object));

            // The default is returned only when nothing is found; a value that is found but will
            // not convert is left to Converter.
            return outVal == null ? defaultValue : Converter.Convert<T>(outVal);
        }

        public bool TryGet<T>(string path, out T value)
        {
            var outVal = PathOperation(path, PathOp.Get, typeof(object));
            if (outVal != null)
            {
                value = Converter.Convert<T>(outVal);
                return true;
            }
            value = default(T);
            return false;
        }

        // Retrieves the array stored at the specified path. Creates a new array if no value is stored at the specified path.
        public IList GetOrAddArray(string path)
        {
            // If the path already holds something that is not an IList, the "as" cast returns null
            // rather than replacing it.
            return PathOperation(path, PathOp.GetOrAdd, typeof(ArrayList)) as IList;
        }

        // Retrieves the object stored at the specified path. Creates a new object if no value is stored at the specified path.
        public PTree GetOrAddObject(string path)
        {
            return PathOperation(path, PathOp.GetOrAdd, typeof(PTree)) as PTree;
        }

        // Stores the specified value at the specified path. Creates intermediate objects if they do not already exist.
        public void Set<T>(string path, T value)
        {
            // Set through an intermediate key that holds a non-PTree value stores nothing, because
            // GetChild returns null there and PathOperation returns early.
            PathOperation(path, PathOp.Set, typeof(T), value);
        }

        // Removes any value at the specified path
        public void Remove(string path)
        {
            // A missing key or missing intermediate object makes this a silent no-op.
            PathOperation(path, PathOp.Remove, typeof(object));
        }

        // Removes the value at the specified path. Throws an exception if there is no value at the specified path.
        public void RemoveSafe(string path)
        {
            PathOperation(path, PathOp.RemoveSafe, typeof(object));
        }

        // Adds a value to the end of an array stored at the specified path. Creates a new array if no array exists at the specified path.
        // An exception will be thrown if the value at specified path is not an array.
        public void Append<T>(string path, T value)
        {
            PathOperation(path, PathOp.Append, typeof(T), value);
        }

        // Removes the first item from the array stored at the specified path
        public void PopFront(string path)
        {
            PathOperation(path, PathOp.PopFront, typeof(object));
        }

        // Removes the last item from the array stored at the specified path
        public void PopBack(string path)
        {
            PathOperation(path, PathOp.PopBack, typeof(object));
        }

        // Removes the specified values from the array stored at the specified path
        public void RemoveFromSet(string path, IList values)
        {
            // values must be non-null; each of its items is removed wherever it occurs in the
            // stored list.
            PathOperation(path, PathOp.RemoveFromSet, typeof(object), values);
        }

        // Retrieves the value stored at the specified path
        public object GetObject(string path)
        {
            return PathOperation(path, PathOp.Get, typeof(object));
        }

        public object GetObject(string path, Type type)
        {
            object raw = GetObject(path);
            // raw may be null when the path is missing, in which case the result depends on
            // Converter.
            return Converter.Convert(raw, type);
        }

        public static string[] SplitPath(string path)
        {
            // Unlike SplitPathFast, a dotless path gives a one-element array; empty components are
            // kept, so "a..b" gives "a", "", "b".
            return path.Split(new Char[] { '.' });
        }

        public override string ToString()
        {
            // Returns a constant label, not the contents; use ToJson to see the data.
            return "PTree";
        }

        static string[] SplitPathFast(string path)
        {   // specialized to avoid iOS stub generation
            // A dotless path returns null so PathOperation treats the whole path as a single key
            // and skips the walk.
            if (path.IndexOf('.') == -1)
            {
                return null;
            }
            return path.Split(new char[] { '.' });
        }

        /// <summary>
        /// Returns null when the key exists but holds a non-PTree value, even with createIfMissing,
        /// since the existing value is never overwritten here.
        /// </summary>
        PTree GetChild(string key, bool createIfMissing = false)
        {
            object childObj;
            if (TryGetValue(key, out childObj))
            {
                return childObj as PTree;
            }
            else if (createIfMissing)
            {
                var newChild = new PTree();
                this[key] = newChild;
                return newChild;
            }
            return null;
        }

        // Executes a dictionary path operation using the supplied path string.
        object PathOperation(string path, PathOp op, Type valueType, object value = null)
        {
            // Only these three operations create missing intermediate objects, because they need a
            // parent to write into.
            bool createMissingObjects = (op == PathOp.GetOrAdd || op == PathOp.Set || op == PathOp.Append);
            // These three throw on a missing intermediate object; Get, Remove and RemoveFromSet
            // instead return null there.
            bool failOnMissingKeys = (op == PathOp.RemoveSafe || op == PathOp.PopFront || op == PathOp.PopBack);

            var curParent = this;
            // For a dotless path the root is the parent and the whole path is the key.
            var lastComponent = path;

            // fast computed split path
            string[] components = SplitPathFast(path);
            PTree maybeNextParent;

            if (components != null && components.Length > 0)
            {
                // Walks all components but the last; for "a.b.c" it steps into "a", then "b", and
                // leaves "c" as lastComponent.
                for (int i = 0; i < components.Length - 1; ++i)
                {
                    maybeNextParent = curParent.GetChild(components[i], createMissingObjects);
                    if (maybeNextParent == null)
                    {
                        if (failOnMissingKeys)
                        {
                            throw new InvalidOperationException(string.Format("missing key path {0} for op {1}", path, op.ToString()));
                        }
                        return null;
                    }
                    curParent = maybeNextParent;
                }
                lastComponent = components[components.Length - 1];
            }

            // Set and Remove leave this untouched, so Set returns the value it stored and Remove
            // returns null.
            var outValue = value;
            switch (op)
            {
                case PathOp.Get:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);
                    }
                    break;
                case PathOp.GetOrAdd:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);

                        // A key that is present with a null value is treated as missing and gets
                        // replaced.
                        if (outValue == null)
                        {
                            if (value == null)
                            {
                                // Callers pass no value, so valueType picks the container; any
                                // other type would store null.
                                if (valueType == typeof(PTree))
                                {
                                    value = new PTree();
                                }
                                else if (valueType == typeof(ArrayList))
                                {
                                    value = new ArrayList();
                                }
                            }
                            curParent[lastComponent] = outValue = value;
                        }
                    }
                    break;
                case PathOp.Set:
                    {
                        // Overwrites whatever was there, including a PTree subtree; storing null
                        // makes later Gets treat the key as missing.
                        curParent[lastComponent] = value;
                    }
                    break;
                case PathOp.RemoveSafe:
                    {
                        if (!curParent.ContainsKey(lastComponent))
                        {
                            throw new InvalidOperationException(string.Format("cannot remove-safe a missing value at path {0}", path));
                        }
                        ((Dictionary<string, object>)curParent).Remove(lastComponent);
                    }
                    break;
                // The casts in these cases call Dictionary.Remove, because PTree.Remove(string)
                // has the same signature and would send the key back into PathOperation as a path.
                case PathOp.Remove:
                    {
                        ((Dictionary<string, object>)curParent).Remove(lastComponent);
                    }
                    break;
                case PathOp.Append:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);
                        // A missing key or one stored as null starts a new one-item ArrayList.
                        if (outValue == null)
                        {
                            var list = new ArrayList();
                            list.Add(value);
                            curParent[lastComponent] = list;
                            outValue = list;
                        }
                        else if (outValue is IList)
                        {
                            (outValue as IList).Add(value);
                        }
                        else
                        {
                            throw new InvalidOperationException(string.Format("value at {0} is not an IList, cannot append", path));
                        }
                    }
                    break;
                case PathOp.PopFront:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);
                        // Both pops return the list after removal, not the removed item.
                        if (outValue == null || !(outValue is IList))
                        {
                            throw new InvalidOperationException(string.Format("value at {0} is missing or is not an array, cannot pop front", path));
                        }
                        var ilist = outValue as IList;
                        if (ilist.Count == 0)
                        {
                            throw new InvalidOperationException(string.Format("array value at {0} is empty, cannot pop front", path));
                        }
                        ilist.RemoveAt(0);
                    }
                    break;
                case PathOp.PopBack:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);
                        if (outValue == null || !(outValue is IList))
                        {
                            throw new InvalidOperationException(string.Format("value at {0} is missing or is not an array, cannot pop back", path));
                        }
                        var ilist = outValue as IList;
                        if (ilist.Count == 0)
                        {
                            throw new InvalidOperationException(string.Format("array value at {0} is empty, cannot pop back", path));
                        }
                        ilist.RemoveAt(ilist.Count - 1);
                    }
                    break;
                case PathOp.RemoveFromSet:
                    {
                        curParent.TryGetValue(lastComponent, out outValue);
                        if (outValue == null || !(outValue is IList))
                        {
                            throw new InvalidOperationException(string.Format("value at {0} is missing or is not an array, cannot pop back", path));
                        }
                        var ilist = outValue as IList;
                        var removeValues = value as IList;
                        // Removes every occurrence by Equals, so removing [1] from [1, 2, 1, 3]
                        // leaves [2, 3].
                        foreach (var removeValue in removeValues)
                        {
                            int index;
                            while ((index = ilist.IndexOf(removeValue)) != -1)
                            {
                                ilist.RemoveAt(index);
                            }
                        }
                    }
                    break;
                default:
                    break;
            }

            return outValue;
        }

        public static PTree Parse(string text)
        {
            // Goes through the shared Serialization helper, a different route from
            // Parse(TextReader), and the cast throws if the result is not a PTree.
            var data = (PTree)Dalrovik.Guts.Serialization.Serialization.Deserialize(text);
            return data;
        }

        public static PTree Parse(TextReader reader)
        {
            return FromJsonStream(reader);
        }

        public static PTree FromJsonStream(TextReader textReader)
        {
            // GenericConverter decides the .NET types built for JSON objects and arrays; the final
            // cast requires a PTree at the top level.
            var jsonSerializerSettings = new JsonSerializerSettings
            {
                Converters = {
                    new GenericConverter(),
                }
            };
            var jsonSerializer = JsonSerializer.Create(jsonSerializerSettings);

            object val;
            using (var jsonTextReader = new JsonTextReaderWithState(textReader))
            {
                jsonTextReader.Serializer = jsonSerializer;
                val = jsonSerializer.Deserialize(jsonTextReader, typeof(object));

                // After the value, only a comment token may follow; any other extra token rejects
                // the whole text.
                if (jsonTextReader.Read())
                {
                    if (jsonTextReader.TokenType != JsonToken.Comment)
                        throw new JsonSerializationException("Additional text found in JSON string after finishing deserializing object.");
                }
            }
            return (PTree)val;
        }

        public string ToJson(bool prettyPrint = false)
        {
            var text = Dalrovik.Guts.Serialization.Serialization.Serialize(this, prettyPrint);
            return text;
        }

        public void ToJsonStream(TextWriter textWriter, bool prettyPrint = false)
        {
            // Writing uses a plain serializer, with none of the converters that reading installs.
            using (var jsonTextWriter = new JsonTextWriterWithState(textWriter))
            {
                var jsonSerializer = new JsonSerializer();
                jsonTextWriter.Serializer = jsonSerializer;
                if (prettyPrint)
                {
                    jsonTextWriter.Formatting = Newtonsoft.Json.Formatting.Indented;
                }
                jsonSerializer.Serialize(jsonTextWriter, this);
            } ;
        }

        /// <summary>
        /// The reader is disposed after parsing, including when Parse throws.
        /// </summary>
        public static PTree LoadFile(string filename)
        {
            using (var r = new StreamReader(filename))
            {
                var data = Parse(r);
                return data;
            }
        }

        /// <summary>
        /// StreamWriter creates the file or overwrites an existing one.
        /// </summary>
        public void SaveFile(string filename, bool prettyPrint = false)
        {
            using (var w = new StreamWriter(filename))
            {
                ToJsonStream(w, prettyPrint: prettyPrint);
            }
        }
    }
}
