/*
 * Converts between JSON text and objects, with tagged values written as a two-element array of a
 * tag string followed by the value. On output, Serialization.Serialize writes through a
 * JsonTextWriterWithState, and EnumBaseConverter wraps an enum in that array only when the writer
 * is such a state writer. On input, Serialization.Deserialize installs GenericConverter for the
 * target type object. GenericConverter turns JSON objects into PTree instances and arrays into
 * List<object>; an array whose first string is a tag known to TypeDatabase becomes an instance of
 * the tagged type. Each read helper leaves the reader on the closing token of what it consumed, so
 * the caller's next Read moves past it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using Dalrovik.Guts.PTree;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Linq;
using System.Linq;
using Newtonsoft.Json.Serialization;

namespace Dalrovik.Guts.Serialization
{
    /// <summary>
    /// Marks a class or an enum with the string written ahead of its JSON so GenericConverter can
    /// map it back to a type through TypeDatabase.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum)]
    public class SerializationTag : Attribute
    {
        public SerializationTag(string tag)
        {
            this.Tag = tag;
        }

        public String Tag { get; protected set; }
    }

    /// <summary>
    /// Writes enums as their string names through StringEnumConverter, and on a state writer as a
    /// [tag, name] array; for example an enum tagged "Color" holding Red becomes ["Color","Red"].
    /// </summary>
    public class EnumBaseConverter : StringEnumConverter
    {
        /// <summary>
        /// Cached for the enum type last looked up; a different type looks up its own tag.
        /// </summary>
        private string m_tag;

        /// <summary>
        /// Type whose tag is held in m_tag; it is checked together with m_tag so a cached tag is
        /// reused only for that same type.
        /// </summary>
        private Type m_tagType;

        public EnumBaseConverter()
        {
        }

        /// <summary>
        /// Looks the SerializationTag up through reflection, inherited attributes included, only on
        /// a cache miss. Anything other than exactly one attribute throws a SystemException and
        /// leaves the cache unchanged.
        /// </summary>
        private string GetTag(Type type)
        {
            if (m_tag == null || m_tagType != type)
            {
                object[] attribute
                    = type.GetCustomAttributes(typeof(SerializationTag), true);

                if (attribute.Length == 1)
                {
                    m_tag = (attribute[0] as SerializationTag).Tag;
                    m_tagType = type;
                }
                else
                {
                    throw new SystemException(
                        "Missing SerializationTag on class " + type.ToString());
                }
            }
            return m_tag;
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            // The array opened here is closed below after the base class writes the enum's string,
            // so both checks must test the same condition.
            if (writer is IJsonWriterWithState)
            {
                // lets derived class figure out what the next object should read as.
                writer.WriteStartArray();
                writer.WriteValue(GetTag(value.GetType()));
            }

            base.WriteJson(writer, value, serializer);

            if (writer is IJsonWriterWithState)
            {
                // lets derived class figure out what the next object should read as.
                writer.WriteEndArray();
            }
        }
    }

    /// <summary>
    /// Read-only converter that CanConvert limits to the object type; it dispatches on the current
    /// token and recurses into itself for nested values.
    /// </summary>
    public sealed class GenericConverter : JsonConverter
    {
        public GenericConverter()
        {
        }

        public override bool CanConvert(Type objectType)
        {
            // if we're targetting anything thats not object, our data is malformed.
            return objectType == typeof(object);
        }

        public override bool CanWrite
        {
            get
            {
                // we don't support saving any data through this serializer.
                return false;
            }
        }

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            throw new NotImplementedException("GenericConverter should only be used for Deserializing objects.");
        }

        public override object ReadJson
        (
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer
        )
        {
            // Objects become PTrees, and arrays become lists or tagged objects; any other token,
            // such as a string, number or null, is deserialized by the serializer.
            switch (reader.TokenType)
            {
                case JsonToken.StartObject:
                // With PropertyName the reader is already past the opening brace; ReadDictionary
                // handles both starting points.
                case JsonToken.PropertyName:
                    return ReadDictionary(reader, objectType, existingValue, serializer);
                case JsonToken.StartArray:
                    return ReadArrayOrTypedObject(reader, objectType, existingValue, serializer);
                default:
                    return serializer.Deserialize(reader);
            }
        }

        private object ReadDictionary
        (
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer
        )
        {
            // Fills an existing PTree if one is supplied, otherwise builds a new one.
            PTree.PTree dictionary = (existingValue is PTree.PTree) ? existingValue as PTree.PTree : new PTree.PTree();

            // Steps off the opening brace; when entering on a PropertyName no step is needed.
            if (reader.TokenType == JsonToken.StartObject && !reader.Read())
            {
                throw new JsonReaderException("Unexpected end of dictionary");
            }

            JsonToken token;
            // Stops on EndObject without reading past it, which the callers' following Read relies
            // on. For example {"a":1,"b":[2]} stores a=1 and b as a List<object> holding 2, then
            // returns with the reader on the closing brace.
            while ((token = reader.TokenType) != JsonToken.EndObject)
            {
                if (token == JsonToken.PropertyName)
                {
                    string key = reader.Value as string;

                    if (!reader.Read())
                    {
                        throw new JsonReaderException(string.Format("Unexpected end of dictionary, key \"{0}\" does not have a value", key));
                    }

                    // Nested values recurse without the existingValue, so each level builds its
                    // own PTree or list.
                    object value = ReadJson(reader, objectType, null, serializer);
                    dictionary[key] = value;
                }
                else
                {
                    throw new JsonReaderException(string.Format("Unexpected token {0} trying to read Dictionary key", token));
                }

                // If input ends before the closing brace, the loop breaks and the keys read so far
                // are returned.
                if (!reader.Read())
                {
                    break;
                }
            }
            return dictionary;
        }

        /// <summary>
        /// Entered on StartArray. A first element that is a string naming a known tag makes the
        /// array a typed value of exactly two elements; otherwise every element, that string
        /// included, goes into a list. For example ["T",{...}] with T known to TypeDatabase yields
        /// one instance of its type, while ["x",1] with x unknown yields the list ["x",1].
        /// </summary>
        private object ReadArrayOrTypedObject
        (
            JsonReader reader,
            Type objectType,
            object existingValue,
            JsonSerializer serializer
        )
        {
            // Moves to the first element; an array cut off right after its opening bracket throws.
            if (!reader.Read())
            {
                throw new JsonReaderException("Unexpected end of array");
            }

            Type type = null;
            JsonConverter converter = null;

            // create a type for the next object
            if (reader.TokenType == JsonToken.String)
            {
                // attempt to see if this is a type declaration by reading the next item
                // and using the serialization tag, otherwise move on.
                type = TypeDatabase.GetTypeForTag(reader.Value as string);
                if (type != null)
                {
                    // Takes the converter declared on the tagged type itself; without one the
                    // serializer reads the value normally.
                    converter = serializer.ContractResolver.ResolveContract(type).Converter;

                    // Steps from the tag string onto the value token that the converter or
                    // serializer reads.
                    if (!reader.Read())
                    {
                        throw new JsonReaderException("Unexpected end of array");
                    }

                    // existingValue is handed to a type's own converter but not to the plain
                    // Deserialize path.
                    object value = converter != null
                        ? converter.ReadJson(reader, type, existingValue, serializer)
                        : serializer.Deserialize(reader, type);

                    // Derived converted readers should stop at the end of object they should not call
                    // reader.Read()

                    if (!reader.Read())
                    {
                        throw new JsonReaderException("Unexpected end of array");
                    }

                    // The element after the value must close the array; a third element throws, so
                    // a tagged array holds exactly a tag and one value. The reader is left on
                    // EndArray.
                    if (reader.TokenType != JsonToken.EndArray)
                    {
                        throw new JsonReaderException("Unexpected end of array");
                    }
                    return value;
                }
            }

            // Fills an existing List<object> if given, else a new list; the reader is still on the
            // first element, which may be the untagged string.
            List<object> list = (existingValue is List<object>) ? existingValue as List<object> : new List<object>();

            // An empty array returns an empty list, because the first Read already landed on
            // EndArray.
            while (reader.TokenType != JsonToken.EndArray)
            {
                object item = ReadJson(reader, objectType, null, serializer);
                list.Add(item);
                if (!reader.Read())
                {
                    // Input ending mid-array returns the elements read so far.
                    break;
                }
            }

            return list;
        }
    }

    /// <summary>
    /// Text reader that also implements IJsonReaderWithState by holding a serializer, error context
    /// and formatter converter set by the caller; Deserialize sets only Serializer.
    /// </summary>
    public class JsonTextReaderWithState : JsonTextReader, IJsonReaderWithState
    {
        public JsonTextReaderWithState(StringReader sr) : base(sr)
        {
        }

        public JsonTextReaderWithState(TextReader tr) : base(tr)
        {
        }

        public JsonSerializer Serializer { get; set; }

        public ErrorContext ErrorContext { get; set; }

        public System.Runtime.Serialization.IFormatterConverter FormatterConverter { get; set; }
    }

    /// <summary>
    /// Writer counterpart; being an IJsonWriterWithState is what makes EnumBaseConverter write tag
    /// arrays.
    /// </summary>
    public class JsonTextWriterWithState : JsonTextWriter, IJsonWriterWithState
    {
        public JsonTextWriterWithState(StringWriter sw) : base(sw)
        {
        }

        public JsonTextWriterWithState(TextWriter tw) : base(tw)
        {
        }

        public JsonSerializer Serializer { get; set; }

        public ErrorContext ErrorContext { get; set; }

        private List<object> _serializeStack;

        /// <summary>
        /// Created on first access, so reading it never gives null.
        /// </summary>
        public List<object> SerializeStack
        {
            get
            {
                if (_serializeStack == null)
                {
                    _serializeStack = new List<object>();
                }
                return _serializeStack;
            }
        }
    }

    /// <summary>
    /// Top-level entry points that pair a serializer with the state-carrying reader and writer.
    /// </summary>
    public static class Serialization
    {
        public static String Serialize
        (
            Object value,
            bool prettyPrint = false,
            JsonSerializerSettings settings = null
        )
        {
            //
            // Serializing an object from top level requires a JsonWriter and
            // JsonSerializer object.
            //
            var formatting = prettyPrint ? Formatting.Indented : Formatting.None;
            // Settings are used as given, so no GenericConverter is added for writing; that
            // converter cannot write anyway.
            var serializer = JsonSerializer.Create(settings);

            var sb = new StringBuilder(128);
            var sw = new StringWriter(sb, CultureInfo.InvariantCulture);
            using (JsonTextWriterWithState jsonWriter = new JsonTextWriterWithState(sw))
            {
                jsonWriter.Serializer = serializer;
                jsonWriter.Formatting = formatting;
                serializer.Serialize(jsonWriter, value);
            }
            // Read after the using block, so disposing the JSON writer has already flushed its
            // output into sb.
            return sw.ToString();
        }

        public static Object Deserialize
        (
            String value,
            JsonSerializerSettings settings = null
        )
        {
            //
            // Deserializing an object from top level requires a JsonReader and
            // JsonSerializer object.
            //
            if (settings == null)
            {
                settings = new JsonSerializerSettings();
            }

            // Added to the settings object itself, so a settings instance passed in by the caller
            // keeps this converter after the call returns.
            settings.Converters.Add(new GenericConverter());

            var sr = new StringReader(value);
            var serializer = JsonSerializer.Create(settings);
            Object result;
            using (JsonTextReaderWithState jsonReader = new JsonTextReaderWithState(sr))
            {
                jsonReader.Serializer = serializer;
                // Target type object routes the top-level value through GenericConverter.
                result = serializer.Deserialize(jsonReader, typeof(Object));
                // Only comments may follow the value. For example "{} 1" throws, while trailing
                // whitespace makes Read return false.
                if (jsonReader.Read() && jsonReader.TokenType != JsonToken.Comment)
                {
                    throw new JsonSerializationException("Additional text found in JSON string after finishing deserializing object.");
                }
            }
            return result;
        }
    }
}
