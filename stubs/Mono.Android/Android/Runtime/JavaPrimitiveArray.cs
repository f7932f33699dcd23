// Stand-in for Mono.Android's JavaPrimitiveArray<T>: a Java array of a primitive type. Named only (a
// using alias of the grid renderer); nothing calls it.
namespace Android.Runtime
{
    public abstract class JavaPrimitiveArray<T> : Java.Lang.Object
    {
    }
}
