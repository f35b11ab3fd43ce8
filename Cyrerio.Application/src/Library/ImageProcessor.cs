using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Cyrerio.Library
{
    /// <summary>
    /// Converts images to and from the PNG bytes that the layer models keep.
    /// </summary>
    public static class ImageProcessor
    {
        /// <summary>
        /// Null for no bytes. The image is copied off the stream, so it outlives it.
        /// </summary>
        public static Image ByteToImage(byte[] bytes)
        {
            if (bytes == null || bytes.Length == 0)
            {
                return null;
            }

            using (var stream = new MemoryStream(bytes))
            using (var image = Image.FromStream(stream))
            {
                return new Bitmap(image);
            }
        }

        public static byte[] ImageToByte(Image image)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
