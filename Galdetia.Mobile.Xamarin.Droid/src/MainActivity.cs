using Android.OS;
using Xamarin.Forms.Platform.Android;

namespace Galdetia.Mobile.Xamarin.Droid
{
    /// <summary>
    /// The app's one activity. Instance is set before the app is made, because the scanner handler
    /// that App chooses registers its receiver on it.
    /// </summary>
    public class MainActivity : FormsAppCompatActivity
    {
        public static MainActivity Instance { get; private set; }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            Instance = this;
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            LoadApplication(new App());
        }

        /// <summary>
        /// Back goes to a popup first, when one is shown.
        /// </summary>
        public override void OnBackPressed()
        {
            Rg.Plugins.Popup.Popup.SendBackPressed(base.OnBackPressed);
        }
    }
}
