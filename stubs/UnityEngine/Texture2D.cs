// Stand-in for the game engine's UnityEngine API, written for this project: only the members the project calls.
namespace UnityEngine
{
    public enum TextureFormat
    {
        ARGB32 = 5
    }

    /// <summary>A texture that keeps the encoded image it was given; nothing is decoded or drawn.</summary>
    public class Texture2D : Object
    {
        private byte[] m_imageData;

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
        }

        /// <summary>Keeps data if it is a PNG or JPEG file; returns whether it was one.</summary>
        public bool LoadImage(byte[] data)
        {
            bool png = data != null && data.Length >= 8 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G';
            bool jpeg = data != null && data.Length >= 3 && data[0] == 0xFF && data[1] == 0xD8 && data[2] == 0xFF;
            if (!png && !jpeg)
            {
                return false;
            }

            m_imageData = data;
            return true;
        }
    }
}
