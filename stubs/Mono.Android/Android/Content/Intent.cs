// Stand-in for Mono.Android's Android.Content.Intent: an action with its extras.
using Android.OS;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Intent", DoNotGenerateAcw = true)]
    public class Intent : Java.Lang.Object
    {
        public const string CategoryDefault = "android.intent.category.DEFAULT";

        readonly Bundle _extras;

        public Intent()
        {
            _extras = new Bundle();
        }

        public Intent(string action)
            : this()
        {
            Action = action;
        }

        /// <summary>
        /// A copy of the intent, its extras and the bundles within them.
        /// </summary>
        public Intent(Intent o)
        {
            Action = o.Action;
            _extras = o._extras.DeepCopy();
        }

        public virtual string Action { get; set; }

        public virtual Intent SetAction(string action)
        {
            Action = action;
            return this;
        }

        public virtual Intent PutExtra(string name, string value)
        {
            _extras.PutString(name, value);
            return this;
        }

        public virtual Intent PutExtra(string name, bool value)
        {
            _extras.PutBoolean(name, value);
            return this;
        }

        public virtual Intent PutExtra(string name, Bundle value)
        {
            _extras.PutBundle(name, value);
            return this;
        }

        public virtual bool GetBooleanExtra(string name, bool defaultValue)
        {
            return _extras.GetBoolean(name, defaultValue);
        }

        public virtual string GetStringExtra(string name)
        {
            return _extras.GetString(name);
        }

        public virtual Bundle GetBundleExtra(string name)
        {
            return _extras.GetBundle(name);
        }
    }
}
