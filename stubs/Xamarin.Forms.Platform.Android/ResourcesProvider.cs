// Stand-in for Xamarin.Forms.Platform.Android's ResourcesProvider: the system resources that every new
// Application reads. The app uses none of the platform's styles, so the dictionary starts empty.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal sealed class ResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
