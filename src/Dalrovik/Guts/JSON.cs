/*
 * Converts objects to and from UTF-8 JSON bytes with Json.NET, plus whole-file read and write
 * wrappers. The path overloads delegate to the byte overloads, so encoding and formatting are the
 * same for both.
 */
namespace Dalrovik.Guts
{
	using System.IO;
	using System.Text;
    using Newtonsoft.Json;

    //========================================================================
	public static class Json
    //------------------------------------------------------------------------
	{
        //--------------------------------------------------------------------
		public static T Load< T > ( byte[] bytes )
        //--------------------------------------------------------------------
		{
			// Bytes are always decoded as UTF-8; no other encoding is detected.
			string json = Encoding.UTF8.GetString(bytes);
			return JsonConvert.DeserializeObject<T>(json);
		}

        //--------------------------------------------------------------------
		public static byte[] Save< T > ( T value, bool indent = true )
        //--------------------------------------------------------------------
		{
			// Indented output is the default; passing false gives a single line with no extra
			// whitespace.
			Formatting format = indent ? Formatting.Indented : Formatting.None;
			string json = JsonConvert.SerializeObject(value, format);
			return Encoding.UTF8.GetBytes(json);
		}

        //--------------------------------------------------------------------
        public static T Load< T >( string path )
        //--------------------------------------------------------------------
        {
            return Load<T>(File.ReadAllBytes(path));
        }

        //--------------------------------------------------------------------
        public static void Save< T>( string path, T value, bool indent = true )
        //--------------------------------------------------------------------
        {
            // WriteAllBytes creates the file or replaces its whole content.
            File.WriteAllBytes(path, Save(value, indent));
        }
	}
}
