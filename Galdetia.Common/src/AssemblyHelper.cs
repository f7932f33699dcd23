namespace Galdetia.Common
{
    /// <summary>
    /// Assembly information shared by the app; the versions come from the generated ThisAssembly
    /// constants.
    /// </summary>
    public static class AssemblyHelper
    {
        public const string AssemblyTitle = "Galdetia Mobile";
        public const string AssemblyDescription = "Warehouse handheld app";
        public const string AssemblyConfiguration = ThisAssembly.Git.Branch;
        public const string AssemblyCompany = "Galdetia";
        public const string AssemblyProduct = "Galdetia";
        public const string AssemblyCopyright = "Copyright © Galdetia";
        public const string AssemblyTrademark = "";
        /// <summary>
        /// Empty: a non-empty culture would make the assembly a satellite assembly.
        /// </summary>
        public const string AssemblyCulture = "";
        public const string AssemblyVersion = ThisAssembly.Git.SemVer.Major + "." + ThisAssembly.Git.SemVer.Minor + "." + ThisAssembly.Git.SemVer.Patch;
        public const string AssemblyFileVersion = ThisAssembly.Git.BaseVersion.Major + "." + ThisAssembly.Git.BaseVersion.Minor + "." + ThisAssembly.Git.BaseVersion.Patch + "." + ThisAssembly.Git.Commits;
    }
}
