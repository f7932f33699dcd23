// Stand-in for Mono.Android's Java.Lang.Object: the managed peer of a Java object. There is no Java VM:
// each peer holds a handle of the stand-in's handle table, through which GetObject finds it again.
using System;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Object", DoNotGenerateAcw = true)]
    public class Object : IJavaObject, IJavaPeerable, IDisposable
    {
        static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

        IntPtr _handle;

        /// <summary>
        /// As on a device, a managed object made in managed code makes its Java object too.
        /// </summary>
        public Object()
        {
            SetHandle(JniHandleTable.NewHandle(), JniHandleOwnership.TransferLocalRef);
        }

        public Object(IntPtr handle, JniHandleOwnership transfer)
        {
            SetHandle(handle, transfer);
        }

        ~Object()
        {
            JniHandleTable.RemovePeer(_handle, this);
        }

        public IntPtr Handle => _handle;

        public virtual JniPeerMembers JniPeerMembers => _members;

        protected virtual IntPtr ThresholdClass => _members.JniPeerType.PeerReference.Handle;

        protected virtual Type ThresholdType => _members.ManagedPeerType;

        protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
        {
            if (_handle != IntPtr.Zero)
                JniHandleTable.RemovePeer(_handle, this);
            _handle = value;
            if (_handle != IntPtr.Zero)
                JniHandleTable.AddPeer(_handle, this);
        }

        public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
        {
            return GetObject<T>(handle, transfer);
        }

        /// <summary>
        /// The peer of the Java object, or null for a null handle. A Java object with no peer yet (a
        /// static field's value) gets one through the activation constructor (IntPtr,
        /// JniHandleOwnership) of T, or of its Invoker when T is an interface or abstract.
        /// </summary>
        public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer)
            where T : class, IJavaObject
        {
            if (handle == IntPtr.Zero)
                return null;
            IJavaObject peer = JniHandleTable.GetPeer(handle);
            if (peer != null)
                return (T)peer;
            Type type = typeof(T);
            if (type.IsInterface || type.IsAbstract)
                type = type.Assembly.GetType(type.FullName + "Invoker");
            ConstructorInfo activation = type?.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
            return (T)activation?.Invoke(new object[] { handle, transfer });
        }

        /// <summary>
        /// A managed value handed to Java is boxed as its Java object.
        /// </summary>
        public static implicit operator Object(bool value)
        {
            return new Boolean(value);
        }

        public static implicit operator Object(int value)
        {
            return new Integer(value);
        }

        public static implicit operator Object(string value)
        {
            return value == null ? null : new String(value);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            SetHandle(IntPtr.Zero, JniHandleOwnership.DoNotTransfer);
        }
    }
}
