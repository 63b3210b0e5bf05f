/*
 * Applies the RC4 keystream to a byte array. The key shuffles a 256-byte permutation, and then
 * each input byte is XORed with the next keystream byte. Running the output through again with the
 * same key gives back the original data.
 */
using System.IO;
namespace Dalrovik.Beast.Internal
{
    public class RC4
    {
        public RC4 ()
        {
        }

        public static byte[] XORKeyStream(byte[] key, byte[] data)
        {
            return DoRC4(key, data);
        }

        private static byte[] DoRC4(byte[] key, byte[] data)
        {
            byte[] s = new byte[256];
            
            int i;
            for (i = 0; i < 256; ++i)
            {
                s[i] = (byte)i;
            }
            
            int j = 0;
            for (i = 0; i < 256; ++i)
            {
                // Key bytes repeat cyclically; an empty key makes this modulo throw
                // DivideByZeroException.
                j = (j + key[i % key.Length] + s[i]) & 0xff;
                Swap(s, i, j);
            }

            i = 0;
            j = 0;
            var writer = new MemoryStream();
            using (var binaryWriter = new BinaryWriter(writer))
            {
                foreach (var val in data)
                {
                    i = (i + 1) & 0xff;
                    j = (j + s[i]) & 0xff;
                    Swap(s, i, j);

                    // The output is always as long as the data, and empty data yields an empty
                    // array.
                    binaryWriter.Write((byte)(val ^ s[(s[i] + s[j]) & 0xff]));
                }
            }
            return writer.ToArray();
        }

        private static void Swap(byte[] s, int i, int j)
        {
            byte x = s[i];
            s[i] = s[j];
            s[j] = x;
        }
    }
}
