namespace Dalrovik.Guts.Math
{
    using System;
    using System.Globalization;
    using System.Linq;
    using System.Reflection;
    using Dalrovik.Guts.Serialization;
    using Newtonsoft.Json;

    /// <summary>
    /// A rectangle of floats: its corner (x, y) and its size.
    /// </summary>
    [SerializationTag("_gR2")]
    [JsonConverter(typeof(Rect2Converter))]
    public class Rect2
    {
        public float x, y, width, height;
    }

    /// <summary>
    /// A rectangle of ints: its corner (x, y) and its size.
    /// </summary>
    [SerializationTag("_gR2i")]
    [JsonConverter(typeof(Rect2Converter))]
    public class Rect2i
    {
        public int x, y, width, height;
    }

    [SerializationTag("_gV2i")]
    [JsonConverter(typeof(Rect2Converter))]
    public class Vector2i
    {
        public int x, y;
    }

    /// <summary>
    /// Writes Rect2, Rect2i and Vector2i as their fields in declaration order joined by "_", e.g.
    /// "1.5_2_3_4", as RangeConverter writes "Lower_Upper"; numbers in the invariant culture.
    /// </summary>
    public class Rect2Converter : BaseConverter
    {
        static FieldInfo[] Fields(Type type)
        {
            return type.GetFields().OrderBy(f => f.MetadataToken).ToArray();
        }

        public override bool CanConvert(Type objectType)
        {
            return objectType == typeof(Rect2) || objectType == typeof(Rect2i) || objectType == typeof(Vector2i);
        }

        public override void WriteObjectToJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteValue(string.Join("_", Fields(value.GetType()).Select(f => Convert.ToString(f.GetValue(value), CultureInfo.InvariantCulture))));
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            FieldInfo[] fields = Fields(objectType);
            string[] values = reader.TokenType == JsonToken.String ? (reader.Value as string).Split('_') : new string[0];
            if (values.Length != fields.Length)
            {
                throw new FormatException("Rect2Converter:ReadJson expects a string of " + fields.Length + " numbers joined by '_'.");
            }

            object result = Activator.CreateInstance(objectType);
            for (int i = 0; i < fields.Length; ++i)
            {
                fields[i].SetValue(result, Convert.ChangeType(values[i], fields[i].FieldType, CultureInfo.InvariantCulture));
            }
            return result;
        }
    }
}
