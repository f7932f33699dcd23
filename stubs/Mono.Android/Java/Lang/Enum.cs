// Stand-in for Mono.Android's Java.Lang.Enum, IRunnable and Runnable: the base of bound Java enums, and
// a Java Runnable that runs a managed action.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
    [Register("java/lang/Enum", DoNotGenerateAcw = true)]
    public abstract class Enum : Object
    {
        protected Enum(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }
    }

    public interface IRunnable : IJavaObject, IJavaPeerable
    {
        void Run();
    }

    public sealed class Runnable : Object, IRunnable
    {
        readonly Action _handler;

        public Runnable(Action handler)
        {
            _handler = handler;
        }

        public void Run()
        {
            _handler?.Invoke();
        }
    }
}
