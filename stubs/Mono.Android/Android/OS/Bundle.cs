// Stand-in for Mono.Android's Android.OS.Bundle, IParcelable and IInterface: a map of named values that
// an intent carries, and the interfaces of parcelable objects and of binder interfaces.
using System;
using System.Collections.Generic;
using Android.Runtime;

namespace Android.OS
{
    [Register("android/os/Bundle", DoNotGenerateAcw = true)]
    public sealed class Bundle : Java.Lang.Object, IParcelable
    {
        readonly Dictionary<string, object> _values = new Dictionary<string, object>();

        public Bundle()
        {
        }

        public void PutString(string key, string value)
        {
            _values[key] = value;
        }

        public void PutBoolean(string key, bool value)
        {
            _values[key] = value;
        }

        public void PutBundle(string key, Bundle value)
        {
            _values[key] = value;
        }

        public void PutStringArray(string key, string[] value)
        {
            _values[key] = value;
        }

        public void PutParcelableArray(string key, IParcelable[] value)
        {
            _values[key] = value;
        }

        public void Remove(string key)
        {
            _values.Remove(key);
        }

        /// <summary>
        /// Each getter answers null when the key is missing or holds a value of another type.
        /// </summary>
        public string GetString(string key)
        {
            return Get(key) as string;
        }

        public bool GetBoolean(string key, bool defaultValue)
        {
            return Get(key) is bool value ? value : defaultValue;
        }

        public Bundle GetBundle(string key)
        {
            return Get(key) as Bundle;
        }

        public IParcelable[] GetParcelableArray(string key)
        {
            return Get(key) as IParcelable[];
        }

        /// <summary>
        /// A copy whose arrays and nested bundles are copies too, as a bundle read back from a parcel.
        /// </summary>
        internal Bundle DeepCopy()
        {
            Bundle copy = new Bundle();
            foreach (KeyValuePair<string, object> pair in _values)
                copy._values[pair.Key] = CopyValue(pair.Value);
            return copy;
        }

        object Get(string key)
        {
            return _values.TryGetValue(key, out object value) ? value : null;
        }

        static object CopyValue(object value)
        {
            if (value is Bundle bundle)
                return bundle.DeepCopy();
            if (value is IParcelable[] parcelables)
                return Array.ConvertAll(parcelables, parcelable => parcelable is Bundle item ? item.DeepCopy() : parcelable);
            if (value is string[] strings)
                return (string[])strings.Clone();
            return value;
        }
    }

    [Register("android/os/Parcelable", "", "")]
    public interface IParcelable : IJavaObject
    {
    }

    [Register("android/os/IInterface", "", "")]
    public interface IInterface : IJavaObject
    {
    }
}
