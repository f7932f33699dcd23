// Stand-in for Mono.Android's Android.Content.Context: broadcasts, resources and the package name. The receivers
// registered on any context of the process are kept here, as the system keeps them on a device, and a
// broadcast reaches each one whose filter matches, at once on the sender's thread.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Runtime;

namespace Android.Content
{
    [Register("android/content/Context", DoNotGenerateAcw = true)]
    public abstract class Context : Java.Lang.Object
    {
        static readonly List<Registration> _registrations = new List<Registration>();

        protected Context()
        {
        }

        /// <summary>
        /// Every context of the app has the device's resources.
        /// </summary>
        public virtual Res.Resources Resources => Res.Resources.Device;

        /// <summary>
        /// Every context of an app has the app's package name.
        /// </summary>
        public virtual string PackageName
        {
            get
            {
                Context application = Application.Context;
                return application == null || application == this ? null : application.PackageName;
            }
        }

        /// <summary>
        /// Registering a receiver again adds the filter; the receiver then gets a broadcast once for
        /// each matching filter, as on a device. There is no sticky broadcast, so this answers null.
        /// </summary>
        public virtual Intent RegisterReceiver(BroadcastReceiver receiver, IntentFilter filter)
        {
            lock (_registrations)
            {
                _registrations.Add(new Registration(receiver, filter, this));
            }
            return null;
        }

        public virtual void UnregisterReceiver(BroadcastReceiver receiver)
        {
            lock (_registrations)
            {
                if (_registrations.RemoveAll(registration => registration.Receiver == receiver) == 0)
                    throw new ArgumentException("Receiver not registered: " + receiver);
            }
        }

        /// <summary>
        /// Each receiver gets its own copy of the intent, as the system delivers a parcelled copy, so
        /// later changes to the sender's intent or bundles do not reach it.
        /// </summary>
        public virtual void SendBroadcast(Intent intent)
        {
            List<Registration> matching = new List<Registration>();
            lock (_registrations)
            {
                foreach (Registration registration in _registrations)
                {
                    if (registration.Filter.Matches(intent))
                        matching.Add(registration);
                }
            }
            foreach (Registration registration in matching)
                registration.Receiver.OnReceive(registration.Context, new Intent(intent));
        }

        sealed class Registration
        {
            public Registration(BroadcastReceiver receiver, IntentFilter filter, Context context)
            {
                Receiver = receiver;
                Filter = filter;
                Context = context;
            }

            public BroadcastReceiver Receiver { get; }

            public IntentFilter Filter { get; }

            public Context Context { get; }
        }
    }
}
