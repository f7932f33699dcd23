namespace Galdetia.Data.Context
{
    /// <summary>
    /// The one column of a raw scalar query, which the SQL names Value.
    /// </summary>
    public class PrimitiveDto<T>
    {
        public T Value { get; set; }
    }
}
