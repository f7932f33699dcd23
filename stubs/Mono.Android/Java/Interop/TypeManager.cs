// Stand-in for Mono.Android's Java.Interop.TypeManager: the tables that map Java class names to managed
// type names, registered by each binding's __TypeRegistrations.
using System;
using System.Collections.Generic;

namespace Java.Interop
{
    public static class TypeManager
    {
        static readonly Dictionary<string, Converter<string, Type>> _packageLookups = new Dictionary<string, Converter<string, Type>>();

        public static void RegisterPackages(string[] packages, Converter<string, Type>[] lookups)
        {
            lock (_packageLookups)
            {
                for (int i = 0; i < packages.Length; i++)
                    _packageLookups[packages[i]] = lookups[i];
            }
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
