namespace BestHTTP.SignalR.JsonEncoders
{
	using System.Collections.Generic;

	/// <summary>
	/// Parse and encode Jsons.
	/// </summary>
	public interface IJsonEncoder
	{
		/// <summary>
		/// Decodes a message.
		/// </summary>
		IDictionary<string, object> DecodeMessage (string json);

		/// <summary>
		/// Encodes the object to a Json
		/// </summary>
		string Encode (object obj);
	}
}
