// Stand-in for Java.Interop's JniPeerMembers and its nested JniInstanceMethods, JniStaticMethods and
// JniStaticFields: the member lookups of one Java class. There is no Java side, so a constructor makes a
// new Java object handle, a method call answers the default value of its return type, and a static
// field answers one Java object per field.
using System;

namespace Java.Interop
{
    public class JniPeerMembers
    {
        JniType _jniPeerType;

        public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
        {
            JniPeerTypeName = jniPeerTypeName;
            ManagedPeerType = managedPeerType;
            InstanceMethods = new JniInstanceMethods();
            StaticMethods = new JniStaticMethods();
            StaticFields = new JniStaticFields(jniPeerTypeName);
        }

        public string JniPeerTypeName { get; }

        public Type ManagedPeerType { get; }

        public JniType JniPeerType => _jniPeerType ??= new JniType(JniPeerTypeName);

        public JniInstanceMethods InstanceMethods { get; }

        public JniStaticMethods StaticMethods { get; }

        public JniStaticFields StaticFields { get; }

        public sealed class JniInstanceMethods
        {
            internal JniInstanceMethods()
            {
            }

            public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters)
            {
                return new JniObjectReference(JniHandleTable.NewHandle());
            }

            public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return false;
            }

            public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return 0;
            }

            public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return default;
            }

            public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return default;
            }

            public unsafe void InvokeNonvirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
            }

            public unsafe bool InvokeNonvirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return false;
            }

            public unsafe int InvokeNonvirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return 0;
            }

            public unsafe JniObjectReference InvokeNonvirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
            {
                return default;
            }
        }

        public sealed class JniStaticMethods
        {
            internal JniStaticMethods()
            {
            }

            public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters)
            {
                return default;
            }

            public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters)
            {
                return 0;
            }
        }

        public sealed class JniStaticFields
        {
            readonly string _jniPeerTypeName;

            internal JniStaticFields(string jniPeerTypeName)
            {
                _jniPeerTypeName = jniPeerTypeName;
            }

            /// <summary>
            /// A static field holds the same Java object on every read, so each field has one handle;
            /// its managed peer is made on the first GetObject, as for any Java object.
            /// </summary>
            public JniObjectReference GetObjectValue(string encodedMember)
            {
                return new JniObjectReference(JniHandleTable.Named(_jniPeerTypeName + "." + encodedMember));
            }
        }
    }
}
