// Stand-in for Mono.Android's Android.App.Application: the app's context. On a device the system makes
// it from the manifest; here the host makes it with the app's package name (from its settings) and sets
// Application.Context before it starts the activity.
using Android.Content;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Application", DoNotGenerateAcw = true)]
    public class Application : Context
    {
        readonly string _packageName;

        public Application(string packageName)
        {
            _packageName = packageName;
        }

        public static Context Context { get; set; }

        public override string PackageName => _packageName;
    }
}
