/// <summary>
/// Exposes source control facts as compile-time string and bool constants in nested classes:
/// repository state, branch, commit and tags under Git, and version parts under BaseVersion and
/// SemVer.
/// </summary>
internal class ThisAssembly
{
    public class Git
    {
        public const bool IsDirty = false;

        public const string IsDirtyString = "false";

        public const string Branch = "release-4.7.0-sr1.2";

        /// <summary>
        /// Holds the first nine characters of Sha.
        /// </summary>
        public const string Commit = "67ad4cfe9";

        public const string Sha = "67ad4cfe9d0201c07f67021a237d003da6dd2642";

        public const string Commits = "439";

        public const string Tag = "release-4.7.0-sr1.2";

        public const string BaseTag = "release-4.7.0-sr1.2";

        public class BaseVersion
        {
            public const string Major = "4";

            public const string Minor = "7";

            public const string Patch = "0";
        }

        public class SemVer
        {
            public const string Major = "4";

            public const string Minor = "7";

            /// <summary>
            /// Equals the Commits value, whereas BaseVersion keeps Patch at zero.
            /// </summary>
            public const string Patch = "439";

            public const string Label = "";

            public const string DashLabel = "";

            public const string Source = "File";
        }
    }
}
