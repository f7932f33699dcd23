// Part of the Mono.Android stand-in (no Android type of its own): the handle table that takes the place
// of the Java VM's references. A handle names a Java object (a managed peer), a Java string, array, list
// or map made by JNIEnv, a class, or a static field's value.
using System;
using System.Collections.Generic;
using System.Threading;
using Android.Runtime;

namespace Java.Interop
{
    internal static class JniHandleTable
    {
        static long _lastHandle;
        static readonly object _lock = new object();
        static readonly Dictionary<IntPtr, WeakReference<IJavaObject>> _peers = new Dictionary<IntPtr, WeakReference<IJavaObject>>();
        static readonly Dictionary<IntPtr, object> _locals = new Dictionary<IntPtr, object>();
        static readonly Dictionary<string, IntPtr> _named = new Dictionary<string, IntPtr>();

        public static IntPtr NewHandle()
        {
            return new IntPtr(Interlocked.Increment(ref _lastHandle));
        }

        /// <summary>
        /// The same handle for the same name: a class, a method or a static field's value.
        /// </summary>
        public static IntPtr Named(string name)
        {
            lock (_lock)
            {
                if (!_named.TryGetValue(name, out IntPtr handle))
                {
                    handle = NewHandle();
                    _named.Add(name, handle);
                }
                return handle;
            }
        }

        public static IntPtr AddLocal(object value)
        {
            if (value == null)
                return IntPtr.Zero;
            IntPtr handle = NewHandle();
            lock (_lock)
            {
                _locals.Add(handle, value);
            }
            return handle;
        }

        public static object GetLocal(IntPtr handle, JniHandleOwnership transfer)
        {
            lock (_lock)
            {
                if (!_locals.TryGetValue(handle, out object value))
                    return null;
                if (transfer == JniHandleOwnership.TransferLocalRef)
                    _locals.Remove(handle);
                return value;
            }
        }

        public static void DeleteLocal(IntPtr handle)
        {
            lock (_lock)
            {
                _locals.Remove(handle);
            }
        }

        public static void AddPeer(IntPtr handle, IJavaObject peer)
        {
            lock (_lock)
            {
                _peers[handle] = new WeakReference<IJavaObject>(peer);
            }
        }

        public static IJavaObject GetPeer(IntPtr handle)
        {
            lock (_lock)
            {
                return _peers.TryGetValue(handle, out WeakReference<IJavaObject> reference) && reference.TryGetTarget(out IJavaObject peer) ? peer : null;
            }
        }

        public static void RemovePeer(IntPtr handle, IJavaObject peer)
        {
            lock (_lock)
            {
                if (_peers.TryGetValue(handle, out WeakReference<IJavaObject> reference)
                    && (!reference.TryGetTarget(out IJavaObject current) || current == peer))
                {
                    _peers.Remove(handle);
                }
            }
        }
    }
}
