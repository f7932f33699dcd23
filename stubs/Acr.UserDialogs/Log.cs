// Stand-in for Acr.UserDialogs.Infrastructure.Log: writes the app's error messages to the standard
// error stream. Declaring this namespace also declares Acr.UserDialogs, which the app imports.
using System;

namespace Acr.UserDialogs.Infrastructure
{
    public static class Log
    {
        public static void Error(string category, string message)
        {
            Console.Error.WriteLine($"[{category}] ERROR: {message}");
        }
    }
}
