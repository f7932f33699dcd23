using System;

namespace Galdetia.Common.Exceptions
{
    /// <summary>
    /// Thrown when a record that an update names does not exist.
    /// </summary>
    public class EntityNotFoundException : Exception
    {
        public EntityNotFoundException(string message) : base(message)
        {
        }
    }
}
