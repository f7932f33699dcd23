// Stand-in for Mono.Android's Android.Content.IntentFilter and BroadcastReceiver: which broadcasts a
// receiver takes, and the receiver.
using System.Collections.Generic;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/IntentFilter", DoNotGenerateAcw = true)]
    public class IntentFilter : Java.Lang.Object
    {
        readonly List<string> _actions = new List<string>();

        public IntentFilter()
        {
        }

        public IntentFilter(string action)
        {
            AddAction(action);
        }

        public void AddAction(string action)
        {
            _actions.Add(action);
        }

        /// <summary>
        /// Categories are not matched (see Matches), so none is kept.
        /// </summary>
        public void AddCategory(string category)
        {
        }

        /// <summary>
        /// An intent matches when the filter names its action. (An intent's categories must also all
        /// be in the filter; the intents here carry none.)
        /// </summary>
        internal bool Matches(Intent intent)
        {
            return intent.Action != null && _actions.Contains(intent.Action);
        }
    }

    [Register("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
    public abstract class BroadcastReceiver : Java.Lang.Object
    {
        public abstract void OnReceive(Context context, Intent intent);
    }
}
