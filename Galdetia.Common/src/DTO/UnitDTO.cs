namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A unit of measure.
    /// </summary>
    public class UnitDTO
    {
        public long UnitId { get; set; }
        public string Name { get; set; }
    }
}
