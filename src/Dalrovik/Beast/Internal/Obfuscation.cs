using System.Security.Cryptography;
using System.IO;

/// <summary>
/// Symmetric encryption methods for simple obfuscation used in object caches the Beast sends between the client and Rain
/// Not to be considered to be used anywhere that intent is to keep information truly private.
/// </summary>
namespace Dalrovik.Beast.Internal
{
	internal class Obfuscation
	{
		// placeholder: supply the real 128-byte salt
		private static byte[] SALT = new byte[128];
		
		/// <summary>
		/// The hashed buffer is 32 salt bytes, the key, the middle salt bytes, the key again, then
		/// the last 32 salt bytes. With a 5-byte key that is 32+5+64+5+32 = 138 bytes. Its 20-byte
		/// SHA-1 digest is the RC4 key.
		/// </summary>
		public static byte[] XOR(string key, byte[] data)
		{
			MemoryStream ms = new MemoryStream();
			using(BinaryWriter bw = new BinaryWriter(ms))
			{
				bw.Write(SALT, 0, 32);
				bw.Write(GetBytes(key));
				bw.Write(SALT, 32, SALT.Length - 64);
				bw.Write(GetBytes(key));
				bw.Write(SALT, SALT.Length - 32, 32);
			}
			
			byte[] hash = ms.ToArray();
			
			HashAlgorithm sha1 = new SHA1CryptoServiceProvider(); 
			byte[] key2 = sha1.ComputeHash(hash); 
			

			return RC4.XORKeyStream(key2, data); 
		}
		
		private static byte[] GetBytes(string str)
		{
			return System.Text.Encoding.UTF8.GetBytes(str);
		}
	}	
}
