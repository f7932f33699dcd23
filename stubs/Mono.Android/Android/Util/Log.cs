// Stand-in for Mono.Android's Android.Util.Log: writes to standard error, as logcat lines.
using System;
using Android.Runtime;

namespace Android.Util
{
    [Register("android/util/Log", DoNotGenerateAcw = true)]
    public static class Log
    {
        /// <summary>
        /// Answers the number of characters written, as Log answers the bytes written.
        /// </summary>
        public static int Error(string tag, string msg)
        {
            string line = "E/" + tag + ": " + msg;
            Console.Error.WriteLine(line);
            return line.Length;
        }
    }
}
