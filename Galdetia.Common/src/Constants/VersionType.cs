/*
 * Three version outcomes, 1 to 3; zero, the default, matches none.
 */
namespace Galdetia.Common.Constants
{
    public enum VersionType
    {
        UTD = 1,
        AppNewer = 2,
        AppOlder = 3
    }
}
