// Stand-in for Xamarin.Forms.Platform.Android's ImageLoaderSourceHandler and ResourceManager: a Forms
// image source, or an image among the app's resources, as an Android bitmap.
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;

namespace Xamarin.Forms.Platform.Android
{
    public sealed class ImageLoaderSourceHandler
    {
        /// <summary>
        /// Downloads the image; null when it can't be had.
        /// </summary>
        public async Task<Bitmap> LoadImageAsync(ImageSource imagesource, Context context, CancellationToken cancelationToken = default)
        {
            if (!(imagesource is UriImageSource uriImageSource))
                return null;
            using (Stream stream = await Device.PlatformServices.GetStreamAsync(uriImageSource.Uri, cancelationToken).ConfigureAwait(false))
            {
                return stream == null ? null : BitmapFactory.DecodeStream(stream);
            }
        }
    }

    public static class ResourceManager
    {
        /// <summary>
        /// The drawable of that name among the app's resources: the app on the stand-in device is packaged
        /// with no drawables, so none is found (null), as for an unknown name on a device.
        /// </summary>
        public static Bitmap GetBitmap(this Resources resource, string name)
        {
            return null;
        }
    }
}
