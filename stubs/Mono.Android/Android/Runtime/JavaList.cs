// Stand-in for Mono.Android's Android.Runtime.JavaList<T>, JavaDictionary and JavaDictionary<K, V>:
// the Java java.util.List and java.util.Map made from managed collections for a JNI call, and read back.
using System;
using System.Collections;
using System.Collections.Generic;
using Java.Interop;

namespace Android.Runtime
{
    public class JavaList<T>
    {
        public static IntPtr ToLocalJniHandle(IList<T> items)
        {
            return items == null ? IntPtr.Zero : JniHandleTable.AddLocal(new List<T>(items));
        }
    }

    public class JavaDictionary
    {
        public static IntPtr ToLocalJniHandle(IDictionary dictionary)
        {
            return dictionary == null ? IntPtr.Zero : JniHandleTable.AddLocal(new Hashtable(dictionary));
        }

        public static IDictionary FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            // A detached copy here; Mono.Android returns a JavaDictionary wrapping the Java map
            // itself.
            return JniHandleTable.GetLocal(handle, transfer) is IDictionary map ? new Hashtable(map) : null;
        }
    }

    public class JavaDictionary<K, V>
    {
        public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
        {
            return dictionary == null ? IntPtr.Zero : JniHandleTable.AddLocal(new Dictionary<K, V>(dictionary));
        }

        public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
        {
            return JniHandleTable.GetLocal(handle, transfer) is IDictionary<K, V> map ? new Dictionary<K, V>(map) : null;
        }
    }
}
