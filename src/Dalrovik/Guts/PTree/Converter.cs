using System;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace Dalrovik.Guts.PTree
{
    /// <summary>
    /// Turns the values a PTree holds (the longs, doubles, strings, lists and PTrees read from
    /// JSON) into the type a caller asks for. Null stays null.
    /// </summary>
    public static class Converter
    {
        public static T Convert<T>(object value)
        {
            return (T)Convert(value, typeof(T));
        }

        public static object Convert(object value, Type type)
        {
            if (value == null || value.GetType() == type || type == typeof(object))
            {
                return value;
            }

            Type target = Nullable.GetUnderlyingType(type) ?? type;

            if (target.IsEnum)
            {
                return value is string ? Enum.Parse(target, (string)value, true) : Enum.ToObject(target, value);
            }

            if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(target))
            {
                return System.Convert.ChangeType(value, target, CultureInfo.InvariantCulture);
            }

            // Lists, PTrees and typed objects go through Json.NET's own conversion.
            return JToken.FromObject(value).ToObject(type);
        }
    }
}
