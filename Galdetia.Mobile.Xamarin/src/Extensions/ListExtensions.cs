/*
 * Copies any sequence into a new ObservableCollection by adding items one at a time in source
 * order; a null source throws as soon as the foreach starts.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Galdetia.Mobile.Xamarin.Extensions
{
    public static class ListExtensions
    {
        public static ObservableCollection<T> ToObservableCollection<T>(this IEnumerable<T> list)
        {
            var collection = new ObservableCollection<T>();

            foreach (var item in list)
                collection.Add(item);

            return collection;
        }
    }
}
