/*
 * Converts between objects and UTF-8 JSON without a byte-order mark, using Newtonsoft.Json with
 * the state-carrying reader and writer types. Each call builds fresh settings that skip null
 * values. Deserializing adds GenericConverter and serializing does not. The byte and string forms
 * of each direction share one code path, so their content matches.
 */
using Dalrovik.Beast;
using Dalrovik.Guts.Serialization;
using Newtonsoft.Json;

using System.IO;
using System.Text;

namespace Dalrovik.Beast
{
    public static class JsonHelpers
    {
        /// <summary>
        /// Every method here uses this encoding for both encoding and decoding, so no BOM is
        /// written or expected.
        /// </summary>
        public static Encoding Utf8NoBom = new UTF8Encoding(false);  // Encoding defaults to Utf8 with BOM and we do not want/need that

        public static T Deserialize<T>(byte[] data) where T : new()
        {
            var result = default(T);

            var deserializeSettings = new JsonSerializerSettings();
            deserializeSettings.NullValueHandling = NullValueHandling.Ignore;
            deserializeSettings.Converters.Add(new GenericConverter());
            var ser = JsonSerializer.Create(deserializeSettings);

            using (var ms = new MemoryStream(data))
            using (var sr = new StreamReader(ms, Utf8NoBom))
            using (var jr = new JsonTextReaderWithState(sr))
            {
                // The serializer is attached to the reader as well as being passed to Deserialize.
                jr.Serializer = ser;
                result = (T)ser.Deserialize(jr, typeof(T));
            }

            return result;
        }

        public static T Deserialize<T>(string data) where T : new()
        {
            // Encodes the string to bytes only so it can reuse the byte-array overload.
            var bytes = Utf8NoBom.GetBytes(data);
            return Deserialize<T>(bytes);
        }

        public static byte[] Serialize(object obj, bool pretty = false)
        {
            // _Serialize returns object; with emitString false it produces a byte[], which this
            // as-cast recovers.
            return _Serialize(obj, emitString: false, pretty: pretty) as byte[];
        }

        public static string SerializeString(object obj, bool pretty = false)
        {
            return _Serialize(obj, emitString: true, pretty: pretty) as string;
        }

        static object _Serialize(object obj, bool emitString, bool pretty)
        {
            var serializeSettings = new JsonSerializerSettings();
            serializeSettings.NullValueHandling = NullValueHandling.Ignore;
            var ser = JsonSerializer.Create(serializeSettings);
            using (var ms = new MemoryStream())
            using (var sr = new StreamWriter(ms, Utf8NoBom))
            using (var jr = new JsonTextWriterWithState(sr))
            {
                jr.Serializer = ser;
                if (!pretty)
                {
                    jr.Formatting = Newtonsoft.Json.Formatting.None;
                }
                else
                {
                    jr.Formatting = Newtonsoft.Json.Formatting.Indented;
                }
                ser.Serialize(jr, obj);
                // StreamWriter buffers its output, so without this flush ms.ToArray() could miss
                // the end of the JSON or return nothing.
                sr.Flush();
                if (emitString)
                {
                    return Utf8NoBom.GetString(ms.ToArray());
                }
                return ms.ToArray();
            }
        }

    }
}
