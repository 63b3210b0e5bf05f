using System;

namespace Dalrovik.Beast.Internal
{
    public static class Encoding
    {
        public static string ToBase32 (byte[] input)
        {
            // Null and empty input both throw ArgumentNullException.
            if (input == null || input.Length == 0) {
                throw new ArgumentNullException ("input");
            }
         
            // every 5 bytes becomes 8 chars.
            int outputLength = (int)Math.Ceiling (input.Length / 5d) * 8;
            char[] output = new char[outputLength];
         
            byte nextVal = (byte)0;
            // how many bits left in the rightmost internal part of nextVal
            byte rightOffset = 5;
         
            int outputIndex = 0;
            foreach (byte b in input) {
                // b = SOQUWYCE
                // take leftmost bits: nextVal = 000SOQUW
                nextVal = (byte)(nextVal | (b >> (8 - rightOffset)));
                output[outputIndex++] = ValueToChar (nextVal);
             
                // handle the nearly-leftmost bits:
                if (rightOffset < 4) {
                    // get bits 5-3 to the far right: OQU (01010010 -> 00000OQU)
                    nextVal = (byte)((b >> (3 - rightOffset)) & 31); // (2^5 - 1 = 31)
                    output[outputIndex++] = ValueToChar (nextVal);
                 
                    rightOffset += 5;
                }
             
                // move b back to its original spot, offset by how far the next 5 bits are
                // shifted into the "interior bytes"
                // b = 0XWYCE00
                rightOffset -= 3;
                // Keeps the low bits of b, shifted left, as the start of the next group.
                nextVal = (byte)((b << rightOffset) & 31);
            }
         
            // it is possible that the input array didn't fit on a bit border,
            // and we're only partway through the bit-mangling process.
            // in this case, assume the remaining bits in bytes are 0.
            if (outputIndex != outputLength) {
                output [outputIndex++] = ValueToChar (nextVal);
             
                // pad the rest of the output with '='
                while (outputIndex != outputLength) {
                    output[outputIndex++] = '=';
                }
            }
         
            return new string(output);
        }

        /// <summary>
        /// Maps 0-25 to 'A'-'Z' and 26-31 to '2'-'7'.
        /// </summary>
        private static char ValueToChar (byte b)
        {
            if (b < 26) {
                return (char)(b + 65/*'A'*/);
            }
         
            if (b < 32) {
                return (char)(b + 24/*'2' - 26*/);
            }
         
            throw new ArgumentException ("Byte is not a value Base32 value.", "b");
        }
    }
}
