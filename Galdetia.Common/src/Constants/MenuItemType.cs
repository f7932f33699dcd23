/*
 * Menu entry kinds, 0 to 3; an unset value reads as Home.
 */
namespace Galdetia.Common.Constants
{
    public enum MenuItemType
    {
        Home = 0,
        Page = 1,
        Settings = 2,
        Logout = 3
    }
}
