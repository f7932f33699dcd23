// The string resources that SOCollectionSelectPage names by alias; it reads none of them yet.
namespace Galdetia.Mobile.Xamarin.Resources.Collections
{
    public class Resource
    {
    }
}

namespace Galdetia.Mobile.Xamarin.Resources.Dispatch
{
    public class Resource
    {
    }
}

namespace Galdetia.Mobile.Xamarin.Resources.Transactions
{
    public class Resource
    {
    }
}
