// Stand-in for Mono.Android's Android.Runtime.RegisterAttribute, IJavaObject, JniHandleOwnership,
// XAPeerMembers, JValue and JNINativeWrapper: the attributes and small types of the binding plumbing.
using System;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
    /// <summary>
    /// Names the Java class, method or field a managed member binds. Its JNI signature and the connector
    /// that hands Java a callback into managed code are not kept: there is no Java side to register with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Constructor | AttributeTargets.Field | AttributeTargets.Interface | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class RegisterAttribute : Attribute
    {
        public RegisterAttribute(string name)
        {
            Name = name;
        }

        public RegisterAttribute(string name, string signature, string connector)
            : this(name)
        {
        }

        public string Name { get; }

        public bool DoNotGenerateAcw { get; set; }
    }

    public interface IJavaObject : IDisposable
    {
        IntPtr Handle { get; }
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0,
        TransferLocalRef = 1
    }

    public class XAPeerMembers : JniPeerMembers
    {
        public XAPeerMembers(string jniPeerTypeName, Type managedPeerType)
            : base(jniPeerTypeName, managedPeerType)
        {
        }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JValue
    {
        [FieldOffset(0)]
        readonly bool _z;
        [FieldOffset(0)]
        readonly int _i;
        [FieldOffset(0)]
        readonly IntPtr _l;

        public JValue(bool value)
        {
            this = default;
            _z = value;
        }

        public JValue(int value)
        {
            this = default;
            _i = value;
        }

        public JValue(IntPtr value)
        {
            this = default;
            _l = value;
        }
    }

    public static class JNINativeWrapper
    {
        /// <summary>
        /// The callback Java would be handed for a native method; with no Java side it is the delegate
        /// itself.
        /// </summary>
        public static Delegate CreateDelegate(Delegate dlg)
        {
            return dlg;
        }
    }
}
