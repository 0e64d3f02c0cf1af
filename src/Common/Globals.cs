using System;
using System.Drawing;
using System.IO;

namespace Common
{
    public static class Globals
    {
        /// <summary>
        /// Decodes stored image bytes (PNG, JPEG, BMP, GIF); no bytes, or bytes that are no image,
        /// give null. The stream is left open, since GDI+ reads it for the image's whole life.
        /// </summary>
        public static Image ByteArrayToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            try
            {
                return Image.FromStream(new MemoryStream(bytes));
            }
            catch (ArgumentException)
            {
                return null;
            }
        }
    }
}
