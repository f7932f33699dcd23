/*
 * A contract for an asynchronous source of a single value of type T, awaited through GetValue.
 */
using System.Threading.Tasks;

namespace Galdetia.Common.Interfaces
{
    public interface ILookup<T>
    {
        Task<T> GetValue();
    }
}
