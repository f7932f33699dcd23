// Stand-in for Mono.Android's Android.Graphics.Color, Bitmap, BitmapFactory and Drawables.BitmapDrawable:
// an ARGB colour, an image, the decoding of an image from a file or stream, and an image to draw. The
// stand-in decodes no pixels and draws nothing: a bitmap is an image that was read, and keeps nothing of it.
using System.IO;
using Android.Content.Res;
using Android.Runtime;

namespace Android.Graphics
{
    public struct Color
    {
        readonly int _argb;

        public Color(byte r, byte g, byte b, byte a)
        {
            _argb = (a << 24) | (r << 16) | (g << 8) | b;
        }

        public static implicit operator int(Color color)
        {
            return color._argb;
        }
    }

    [Register("android/graphics/Bitmap", DoNotGenerateAcw = true)]
    public sealed class Bitmap : Java.Lang.Object
    {
        internal Bitmap()
        {
        }
    }

    [Register("android/graphics/BitmapFactory", DoNotGenerateAcw = true)]
    public static class BitmapFactory
    {
        /// <summary>
        /// Null when the file is missing or empty, as when it can't be decoded.
        /// </summary>
        public static Bitmap DecodeFile(string pathName)
        {
            return File.Exists(pathName) ? FromBytes(File.ReadAllBytes(pathName)) : null;
        }

        public static Bitmap DecodeStream(Stream stream)
        {
            using (MemoryStream buffer = new MemoryStream())
            {
                stream.CopyTo(buffer);
                return FromBytes(buffer.ToArray());
            }
        }

        static Bitmap FromBytes(byte[] data)
        {
            return data.Length == 0 ? null : new Bitmap();
        }
    }
}

namespace Android.Graphics.Drawables
{
    [Register("android/graphics/drawable/BitmapDrawable", DoNotGenerateAcw = true)]
    public class BitmapDrawable : Drawable
    {
        public BitmapDrawable(Resources res, Bitmap bitmap)
        {
        }
    }
}
