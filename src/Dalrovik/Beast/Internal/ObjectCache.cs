using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using Dalrovik.Beast;
using Dalrovik.Beast.Core;
using Thrift.Protocol;
using Thrift.Transport;

namespace Dalrovik.Beast.Internal
{
	/// <summary>
	/// Serialization utilities for a list of messages.
	/// 
	/// Could easily theoretically be reused for all thrift types, but we are currently
	/// specifically not going for that level of extensibility.
	/// </summary>
	public class ObjectCache
	{
		/// <summary>
		/// Returns an empty list when the API version or revision does not match, or when the
		/// signature check fails.
		/// </summary>
		public static List<T> Load<T>(TTransport itrans, int? requiredRevision = null) where T : TBase, new()
		{
			List<T> objs = new List<T>();

			// The header is always read as JSON, whatever format the stream body uses.
			TProtocol iheader = GetProtocol(PayloadFormat.JSON, itrans);
			
			ObjectStreamHeader header = new ObjectStreamHeader();
			header.Read(iheader);

			// A missing revision on either side counts as -1, so an unrevisioned cache matches
			// only a load with no required revision.
			requiredRevision = requiredRevision.HasValue ? requiredRevision.Value : -1;

			if(header.Revision == null)
				header.Revision = -1;
			
			if (header.ApiVersion != 3)
				return objs;

			if(requiredRevision.Value != header.Revision.Value)
				return objs;

			SignatureGeneratingTransportDecorator istrans = new SignatureGeneratingTransportDecorator(itrans, true);
			// Load and Save must pass the same slice arguments, or every signature will mismatch.
			istrans.Begin(_getStreamCount(4, 36));
			
			TProtocol itransprot = GetProtocol(header.StreamFormat, istrans);
			ObjectStreamDemarcator demarcator = new ObjectStreamDemarcator();
    
			// Each object is preceded by a demarcator, and one with LastObject set ends the
			// sequence.
			while (true)
			{
				demarcator.Read(itransprot);
				
				if(demarcator.LastObject) 
					break;
				
    			T payload = new T();
    			payload.Read(itransprot);
				
    			objs.Add(payload);
			}

			// Only the body is signed. The header is read before the decorator wraps the
			// transport, and the footer is read after it.
			byte[] signature = istrans.End(_setStreamInfo(10, 33));
			
			TProtocol iprot = GetProtocol(header.StreamFormat, itrans);
			ObjectStreamFooter footer = new ObjectStreamFooter();
			footer.Read(iprot);

			if (!signature.SequenceEqual(footer.StreamSignature))
				objs.Clear();
				
			return objs;
		}

		public static void Save<T>(PayloadFormat payloadFormat, IList<T> objects, TTransport otrans, int? revision = null) where T : TBase
		{           
			ObjectStreamHeader oheader = new ObjectStreamHeader();
			oheader.ApiVersion = 3;
			oheader.StreamFormat = payloadFormat;
			oheader.Timestamp = ThriftConversions.ConvertDateTime(DateTime.UtcNow);
			oheader.Revision = revision;

			TProtocol oheaderprot = GetProtocol(PayloadFormat.JSON, otrans);
			oheader.Write(oheaderprot);
			
			SignatureGeneratingTransportDecorator ostrans = new SignatureGeneratingTransportDecorator(otrans);
			
			ostrans.Begin(_getStreamCount(4, 36));
			
			TProtocol oseqbodyprot = GetProtocol(payloadFormat, ostrans);
			ObjectStreamDemarcator demarcator = new ObjectStreamDemarcator();
			demarcator.LastObject = false;
			// An empty list writes only the terminating demarcator.
			foreach (T message in objects)
			{
				demarcator.Write(oseqbodyprot);
				message.Write(oseqbodyprot);
			}
			
			demarcator.LastObject = true;
			demarcator.Write(oseqbodyprot);
			
			byte[] signature = ostrans.End(_setStreamInfo(10, 33));
		 
			TProtocol oseqfooterprot = GetProtocol(payloadFormat, otrans);
			ObjectStreamFooter footer = new ObjectStreamFooter();
			footer.StreamSignature = signature;
			footer.Write(oseqfooterprot);
			
			otrans.Flush();
		}
		
		private static TProtocol GetProtocol(PayloadFormat encodingFormat, TTransport transport)
		{
			switch (encodingFormat)
			{
				// Both binary formats use the same protocol, and any other value yields null.
				case PayloadFormat.BINARY_UNTRUSTED:
					return new TBinaryProtocol(transport);
				case PayloadFormat.BINARY:
					return new TBinaryProtocol(transport);
				case PayloadFormat.JSON:
					return new TJSONProtocol(transport);
				default:
					return null;
			}
		}
		
		// Simple Obfuscation
		// Doesn't actually secure data,
		//  BUT is designed to enable server identification of modified object caches
		//  Designed to replace the hash approaches used before.
		// ONLY change hard coded sequences when making brand new builds (we cut sprint as well)
		//  Will break all version 3 legacy cache reading
		// Separate from Obfuscation.cs because of how your code is organized and naming issue
		private static byte[] _getStreamCount(int? x, int? y)
		{
			return System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_STREAM_COUNT_KEY_00000000000000000000000000000000".Substring(x.Value, y.Value));
		}
		
		private static byte[] _setStreamInfo(int? i1, int? i2)
		{
			return System.Text.Encoding.ASCII.GetBytes("PLACEHOLDER_STREAM_INFO_KEY_00000000000000000000000000000000".Substring(i1.Value, i2.Value));
		}
	}
}
