using Galdetia.Mobile.Xamarin.CrossPlatform;
using Galdetia.Mobile.Xamarin.Droid.Services;

[assembly: global::Xamarin.Forms.Dependency(typeof(CloseAppService))]

namespace Galdetia.Mobile.Xamarin.Droid.Services
{
    public class CloseAppService : ICloseAppService
    {
        public void Close()
        {
            // FinishAffinity closes this activity and those below it in the same task.
            // MainActivity.Instance must be set first.
            MainActivity.Instance.FinishAffinity();
        }
    }
}
