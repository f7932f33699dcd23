// Stand-in for Mono.Android's Android.Runtime.JNIEnv: the JNI calls of the bindings, over the stand-in's
// handle table. Strings and arrays made here are read back by GetString and GetArray; a call into a
// Java method answers the default value of its return type, as there is no Java side.
using System;
using System.Reflection;
using Java.Interop;

namespace Android.Runtime
{
    public static class JNIEnv
    {
        public static IntPtr NewString(string text)
        {
            return JniHandleTable.AddLocal(text);
        }

        public static string GetString(IntPtr value, JniHandleOwnership transfer)
        {
            return JniHandleTable.GetLocal(value, transfer) as string;
        }

        public static void DeleteLocalRef(IntPtr handle)
        {
            JniHandleTable.DeleteLocal(handle);
        }

        /// <summary>
        /// Answers the handle it is given, unlike Mono.Android, which asks JNI for a new global
        /// reference to the object; here a global reference is the local handle itself, so both
        /// live and die together.
        /// </summary>
        public static IntPtr NewGlobalRef(IntPtr handle)
        {
            return handle;
        }

        /// <summary>
        /// Releases nothing, unlike Mono.Android, which frees the global reference; here a global
        /// reference is the handle it came from, so freeing it would also end that local handle.
        /// </summary>
        public static void DeleteGlobalRef(IntPtr handle)
        {
        }

        public static IntPtr NewArray<T>(T[] array)
        {
            return array == null ? IntPtr.Zero : JniHandleTable.AddLocal(array.Clone());
        }

        public static Array GetArray(IntPtr arrayPtr, JniHandleOwnership transfer, Type elementType)
        {
            if (!(JniHandleTable.GetLocal(arrayPtr, transfer) is Array source))
                return null;
            Array result = Array.CreateInstance(elementType, source.Length);
            Array.Copy(source, result, source.Length);
            return result;
        }

        public static void CopyArray<T>(IntPtr src, T[] dest)
        {
            if (JniHandleTable.GetLocal(src, JniHandleOwnership.DoNotTransfer) is Array source)
                Array.Copy(source, dest, Math.Min(source.Length, dest.Length));
        }

        public static void CopyArray<T>(T[] src, IntPtr dest)
        {
            if (JniHandleTable.GetLocal(dest, JniHandleOwnership.DoNotTransfer) is Array target)
                Array.Copy(src, target, Math.Min(src.Length, target.Length));
        }

        public static IntPtr ToLocalJniHandle(IJavaObject value)
        {
            return value == null ? IntPtr.Zero : value.Handle;
        }

        public static IntPtr GetObjectClass(IntPtr jobject)
        {
            return JavaClassOf(jobject).PeerReference.Handle;
        }

        public static string GetClassNameFromInstance(IntPtr jobject)
        {
            return JavaClassOf(jobject).Name.Replace('/', '.');
        }

        /// <summary>
        /// True when the object's managed type, or a type it derives from or implements, is registered
        /// under that Java class.
        /// </summary>
        public static bool IsInstanceOf(IntPtr obj, IntPtr clazz)
        {
            IJavaObject peer = JniHandleTable.GetPeer(obj);
            if (peer == null)
                return false;
            for (Type type = peer.GetType(); type != null; type = type.BaseType)
            {
                if (IsRegisteredAs(type, clazz))
                    return true;
            }
            foreach (Type type in peer.GetType().GetInterfaces())
            {
                if (IsRegisteredAs(type, clazz))
                    return true;
            }
            return false;
        }

        public static IntPtr FindClass(string classname)
        {
            return new JniType(classname).PeerReference.Handle;
        }

        /// <summary>
        /// A new Java object of the class: a new handle, as there is no Java side to run its constructor.
        /// </summary>
        public static IntPtr NewObject(IntPtr jclass, IntPtr jmethod, params JValue[] parms)
        {
            return JniHandleTable.NewHandle();
        }

        public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
        {
            return JniHandleTable.Named("method " + kls + "." + name + signature);
        }

        public static unsafe IntPtr CallObjectMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return IntPtr.Zero;
        }

        public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
        }

        public static unsafe bool CallBooleanMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return false;
        }

        public static unsafe int CallIntMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
        {
            return 0;
        }

        static JniType JavaClassOf(IntPtr jobject)
        {
            IJavaObject peer = JniHandleTable.GetPeer(jobject);
            return peer is Java.Lang.Object javaObject ? javaObject.JniPeerMembers.JniPeerType : new JniType("java/lang/Object");
        }

        static bool IsRegisteredAs(Type type, IntPtr clazz)
        {
            RegisterAttribute register = type.GetCustomAttribute<RegisterAttribute>(false);
            return register != null && new JniType(register.Name).PeerReference.Handle == clazz;
        }
    }
}
