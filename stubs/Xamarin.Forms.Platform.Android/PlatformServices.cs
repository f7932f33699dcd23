// Stand-in for Xamarin.Forms.Platform.Android's AndroidPlatformServices, AndroidTicker and the device
// information Forms.Init hands to Xamarin.Forms: work goes to the main thread (MainLooper), timers post
// their callbacks to it, and named font sizes are those of an Android phone.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class AndroidPlatformServices : IPlatformServices
    {
        static readonly HttpClient _httpClient = new HttpClient();

        public bool IsInvokeRequired => !MainLooper.IsMainThread;

        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public string RuntimePlatform => Device.Android;

        public void BeginInvokeOnMainThread(Action action)
        {
            MainLooper.Post(action);
        }

        public Ticker CreateTicker()
        {
            return new AndroidTicker();
        }

        public Assembly[] GetAssemblies()
        {
            return AppDomain.CurrentDomain.GetAssemblies();
        }

        public string GetHash(string input)
        {
            return GetMD5Hash(input);
        }

        public string GetMD5Hash(string input)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(input));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// The sizes in dp of Android's text appearances, the same for every kind of element.
        /// </summary>
        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro:
                    return 10;
                case NamedSize.Small:
                case NamedSize.Caption:
                    return 12;
                case NamedSize.Medium:
                case NamedSize.Body:
                    return 16;
                case NamedSize.Large:
                    return 22;
                case NamedSize.Title:
                    return 24;
                case NamedSize.Subtitle:
                    return 18;
                case NamedSize.Header:
                    return 96;
                default:
                    return 14;
            }
        }

        /// <summary>
        /// The stand-in device has no named system colours.
        /// </summary>
        public Color GetNamedColor(string name)
        {
            return Color.Default;
        }

        public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
        {
            HttpResponseMessage response = await _httpClient.GetAsync(uri, cancellationToken).ConfigureAwait(false);
            return response.IsSuccessStatusCode ? await response.Content.ReadAsStreamAsync(cancellationToken).ConfigureAwait(false) : null;
        }

        public IIsolatedStorageFile GetUserStoreForApplication()
        {
            throw new NotSupportedException("The stand-in device has no isolated storage.");
        }

        /// <summary>
        /// On a device the system opens the uri in another app; here it is logged, as logcat would.
        /// </summary>
        public void OpenUriAction(Uri uri)
        {
            Console.Error.WriteLine("I/ActivityManager: START u0 {act=android.intent.action.VIEW dat=" + uri + "}");
        }

        /// <summary>
        /// The callback runs on the main thread after each interval until it answers false.
        /// </summary>
        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => MainLooper.Post(() =>
            {
                if (!callback())
                    timer.Dispose();
            }), null, interval, interval);
        }

        public void QuitApplication()
        {
            throw new NotSupportedException("Quitting is not supported on Android.");
        }

        /// <summary>
        /// Nothing is drawn on the stand-in device, so a view has no native size.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
        {
            return new SizeRequest(Size.Zero);
        }
    }

    /// <summary>
    /// Drives animations: while enabled, the ticker signals on the main thread at about 60 frames a second.
    /// </summary>
    internal sealed class AndroidTicker : Ticker
    {
        Timer _timer;

        protected override void EnableTimer()
        {
            _timer = new Timer(_ => MainLooper.Post(() => SendSignals()), null, 0, 16);
        }

        protected override void DisableTimer()
        {
            _timer?.Dispose();
            _timer = null;
        }
    }

    /// <summary>
    /// The screen of the stand-in device, from its display metrics.
    /// </summary>
    internal sealed class AndroidDeviceInfo : DeviceInfo
    {
        readonly Context _context;

        public AndroidDeviceInfo(Context context)
        {
            _context = context;
            CurrentOrientation = DeviceOrientation.Portrait;
        }

        public override Size PixelScreenSize => new Size(_context.Resources.DisplayMetrics.WidthPixels, _context.Resources.DisplayMetrics.HeightPixels);

        public override Size ScaledScreenSize => new Size(PixelScreenSize.Width / ScalingFactor, PixelScreenSize.Height / ScalingFactor);

        public override double ScalingFactor => _context.Resources.DisplayMetrics.Density;
    }
}
