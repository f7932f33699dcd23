// Stand-in for Mono.Android's Java.Interop.TypeManager: the package registration of each binding's
// __TypeRegistrations, and the lookup of a Java class name in its type mappings. Nothing looks a
// registered package up: the handle table knows each Java object's managed peer.
using System;

namespace Java.Interop
{
    public static class TypeManager
    {
        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
        }

        /// <summary>
        /// Each mapping is "java/Name:Managed.Name"; answers the managed name, or null.
        /// </summary>
        public static string LookupTypeMapping(string[] mappings, string javaType)
        {
            string prefix = javaType + ":";
            foreach (string mapping in mappings)
            {
                if (mapping.StartsWith(prefix, StringComparison.Ordinal))
                    return mapping.Substring(prefix.Length);
            }
            return null;
        }
    }
}
