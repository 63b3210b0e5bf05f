using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace JsonDotNet.Extras.CustomConverters
{

	public class Vector2Converter : JsonConverter
	{
		/// <summary>
		/// The token is built from the x and y fields only rather than through the serializer passed in, so this
		/// converter is not re-entered. Non-object tokens are written unchanged.
		/// </summary>
		public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
		{
			Vector2 v = (Vector2)value;
			JToken t = new JObject(new JProperty("x", v.x), new JProperty("y", v.y));
			
			if (t.Type != JTokenType.Object)
			{
				t.WriteTo(writer);
			}
			else
			{
				JObject o = (JObject)t;
				var propNames = o.Properties().Where(p => p.Name == "x" || p.Name == "y").Select(p => p.Name).ToList();
				// "Keys" goes first and lists only whichever of x and y are present.
				o.AddFirst(new JProperty("Keys", new JArray(propNames)));
				
				o.WriteTo(writer);
			}
		}
		
		public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
		{
			throw new NotImplementedException("Unnecessary because CanRead is false. The type will skip the converter.");
		}
		
		/// <summary>
		/// Because CanRead is false, Json.NET deserializes Vector2 normally and never calls
		/// ReadJson.
		/// </summary>
		public override bool CanRead
		{
			get { return false; }
		}
		
		public override bool CanConvert(Type objectType)
		{
			return objectType == typeof(Vector2);
		}
	}

}
