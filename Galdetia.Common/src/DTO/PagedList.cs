using System.Collections.Generic;
using System.Linq;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// One page of a longer list, and whether a next page follows.
    /// </summary>
    public class PagedList<T>
    {
        public List<T> Items { get; set; }
        public int CurrentPage { get; set; }
        public bool HasNext { get; set; }

        /// <summary>
        /// A new list holding these items followed by those of the next page, with the next
        /// page's position.
        /// </summary>
        public PagedList<T> UpdateItems(PagedList<T> next)
        {
            return new PagedList<T>
            {
                Items = (Items ?? new List<T>()).Concat(next?.Items ?? new List<T>()).ToList(),
                CurrentPage = next?.CurrentPage ?? CurrentPage,
                HasNext = next?.HasNext ?? false
            };
        }
    }
}
