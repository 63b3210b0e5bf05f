using System;
using Newtonsoft.Json;

namespace Dalrovik.Guts.Serialization
{
    /// <summary>
    /// Base of the tagged converters. With a state-tracking writer the value is written as
    /// [tag, value], the shape GenericConverter reads back through TypeDatabase; a plain writer
    /// gets the bare value.
    /// </summary>
    public abstract class BaseConverter : JsonConverter
    {
        public abstract void WriteObjectToJson(JsonWriter writer, object value, JsonSerializer serializer);

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            bool tagged = writer is IJsonWriterWithState;
            if (tagged)
            {
                object[] attribute = value.GetType().GetCustomAttributes(typeof(SerializationTag), true);
                if (attribute.Length != 1)
                {
                    throw new SystemException("Missing SerializationTag on class " + value.GetType().ToString());
                }
                writer.WriteStartArray();
                writer.WriteValue((attribute[0] as SerializationTag).Tag);
            }

            WriteObjectToJson(writer, value, serializer);

            if (tagged)
            {
                writer.WriteEndArray();
            }
        }
    }
}
