// Stand-in for Java.Interop's JniType, JniObjectReference, JniArgumentValue and IJavaPeerable: a Java
// class, a reference to a Java object, one JNI call argument, and the contract of a managed peer.
using System;
using System.Runtime.InteropServices;

namespace Java.Interop
{
    public sealed class JniType
    {
        public JniType(string classname)
        {
            Name = classname;
            // Any name succeeds here; Java.Interop's JniType throws when the class cannot be
            // found.
            PeerReference = new JniObjectReference(JniHandleTable.Named("class " + classname));
        }

        public string Name { get; }

        public JniObjectReference PeerReference { get; }
    }

    public struct JniObjectReference
    {
        public JniObjectReference(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }
    }

    [StructLayout(LayoutKind.Explicit)]
    public struct JniArgumentValue
    {
        [FieldOffset(0)]
        readonly bool _z;
        [FieldOffset(0)]
        readonly int _i;
        [FieldOffset(0)]
        readonly double _d;
        [FieldOffset(0)]
        readonly IntPtr _l;

        public JniArgumentValue(bool value)
        {
            this = default;
            _z = value;
        }

        public JniArgumentValue(int value)
        {
            this = default;
            _i = value;
        }

        public JniArgumentValue(double value)
        {
            this = default;
            _d = value;
        }

        public JniArgumentValue(IntPtr value)
        {
            this = default;
            _l = value;
        }
    }

    public interface IJavaPeerable : IDisposable
    {
    }
}
