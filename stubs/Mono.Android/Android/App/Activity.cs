// Stand-in for Mono.Android's Android.App.Activity and Instrumentation: an activity's lifecycle
// callbacks, and the public calls through which the system (here the host) drives them.
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [Register("android/app/Activity", DoNotGenerateAcw = true)]
    public class Activity : Context
    {
        public Activity()
        {
        }

        /// <summary>
        /// Set once the activity is asked to finish; the system then stops it (a host ends the app).
        /// </summary>
        public bool IsFinishing { get; private set; }

        protected virtual void OnCreate(Bundle savedInstanceState)
        {
        }

        /// <summary>
        /// The back key: an activity that does not handle it finishes.
        /// </summary>
        public virtual void OnBackPressed()
        {
            Finish();
        }

        public virtual void Finish()
        {
            IsFinishing = true;
        }

        /// <summary>
        /// Finishes this activity and those below it in the task; this app has only the one.
        /// </summary>
        public void FinishAffinity()
        {
            Finish();
        }

        protected virtual void OnStart()
        {
        }

        protected virtual void OnResume()
        {
        }

        protected virtual void OnPause()
        {
        }

        protected virtual void OnStop()
        {
        }

        internal void PerformCreate(Bundle savedInstanceState)
        {
            OnCreate(savedInstanceState);
        }

        internal void PerformStart()
        {
            OnStart();
        }

        internal void PerformResume()
        {
            OnResume();
        }

        internal void PerformPause()
        {
            OnPause();
        }

        internal void PerformStop()
        {
            OnStop();
        }
    }

    /// <summary>
    /// The system starts an activity with CallActivityOnCreate, then OnStart and OnResume; it goes to
    /// the background with OnPause and OnStop.
    /// </summary>
    [Register("android/app/Instrumentation", DoNotGenerateAcw = true)]
    public class Instrumentation : Java.Lang.Object
    {
        public void CallActivityOnCreate(Activity activity, Bundle icicle)
        {
            activity.PerformCreate(icicle);
        }

        public void CallActivityOnStart(Activity activity)
        {
            activity.PerformStart();
        }

        public void CallActivityOnResume(Activity activity)
        {
            activity.PerformResume();
        }

        public void CallActivityOnPause(Activity activity)
        {
            activity.PerformPause();
        }

        public void CallActivityOnStop(Activity activity)
        {
            activity.PerformStop();
        }
    }
}
