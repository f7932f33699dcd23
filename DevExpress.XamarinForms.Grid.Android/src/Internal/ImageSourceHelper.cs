/*
 * Loads the bitmap behind a Xamarin.Forms ImageSource synchronously and wraps it in a
 * BitmapDrawable for the native grid. GetDrawableFromImageSource dispatches on the source type to
 * one of three loaders, each of which blocks until its bitmap is ready.
 */
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
namespace DevExpress.XamarinForms.DataGrid.Android.Internal {
    static class ImageSourceHelper {
        public static Bitmap GetBitmapFileImageSource(FileImageSource fileImageSource, Context context) {
            // A path that exists on disk is decoded directly; otherwise the name is looked up as
            // an Android resource through Xamarin's ResourceManager.
            if(File.Exists(fileImageSource.File))
                return BitmapFactory.DecodeFile(fileImageSource.File); 
            else
                return ResourceManager.GetBitmap(context.Resources, fileImageSource.File);
        }
        public static Bitmap GetBitmapStreamImageSource(StreamImageSource imageSource) {
            // Waits on the stream task with no cancellation, so the calling thread blocks until
            // the stream is available.
            Stream stream = imageSource.Stream(CancellationToken.None).Result;
            return BitmapFactory.DecodeStream(stream);
        }
        public static Bitmap GetBitmapUriImageSource(UriImageSource uriImageSource, Context context) {
            // The loader runs in a task and the caller waits on its Result, so the method returns
            // only after loading ends; a failure inside the task surfaces as an AggregateException
            // from Result.
            var task = Task.Factory.StartNew((() =>
            {
                var loader = new ImageLoaderSourceHandler();
                return loader.LoadImageAsync(uriImageSource,context, new CancellationToken()).Result;
            }));
            return task.Result;
        }
        public static Drawable GetDrawableFromImageSource(ImageSource imageSource, Context context) {
            Bitmap bitmap = null;
            if(imageSource is FileImageSource) {
                bitmap = GetBitmapFileImageSource((FileImageSource)imageSource, context);
            } else if(imageSource is StreamImageSource) {
                bitmap = GetBitmapStreamImageSource((StreamImageSource)imageSource);    
            } else if(imageSource is UriImageSource) {
                bitmap = GetBitmapUriImageSource((UriImageSource)imageSource, context);
            }
            // Null comes back for a null source, a source type not handled above, or a loader that
            // yields no bitmap.
            if(bitmap != null)
                return new BitmapDrawable(context.Resources, bitmap);
            return null;
        }
    }
}
