/*
 * Converts System.Drawing images to and from base64 text and raw byte arrays through in-memory
 * streams. The encoding methods save the image in the caller's format and copy out the written
 * bytes. The decoding methods wrap the bytes in a MemoryStream and let GDI+ read the image from
 * it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace RACSControllersSDK
{
    public class ImageUtil
    {
        /// <summary>
        /// A null string makes Convert.FromBase64String throw before any stream is built.
        /// </summary>
        public static System.Drawing.Image Base64ToImage(string base64String)
        {
            // Convert base 64 string to byte[]
            byte[] imageBytes = Convert.FromBase64String(base64String);
            // Convert byte[] to Image
            MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
            ms.Write(imageBytes, 0, imageBytes.Length);
            // The stream is not disposed because the returned Image keeps reading from it. Passing
            // true turns on the colour management embedded in the image.
            System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
            return image;
        }
         
        public static string ImageToBase64(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                // ToArray returns only the bytes written, not the stream's whole buffer capacity.
                byte[] arr = ms.ToArray();
                // Convert byte[] to Base64 String
                string str = Convert.ToBase64String(arr); 
                return str;
            }
        } 

        public static byte[] ImageToByteArray(Image image, System.Drawing.Imaging.ImageFormat format)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                // Convert Image to byte[]
                image.Save(ms, format);
                byte[] arr = ms.ToArray();
                return arr;
            }
        }

        /// <summary>
        /// Null input gives null back. Any non-null array, even an empty one, is passed on to
        /// FromStream.
        /// </summary>
        public static Image ByteArrayToImage(byte[] imageBytes)
        {
            // Convert byte[] to Image
            if (imageBytes != null)
            {
                MemoryStream ms = new MemoryStream(imageBytes, 0, imageBytes.Length);
                ms.Write(imageBytes, 0, imageBytes.Length);
                Image image = System.Drawing.Image.FromStream(ms, true);
                return image;
            }
            else
                return null;
        }
    }
}
