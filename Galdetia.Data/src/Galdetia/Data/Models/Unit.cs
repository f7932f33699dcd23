namespace Galdetia.Data.Models
{
    /// <summary>
    /// An ERP unit of measure.
    /// </summary>
    public class Unit
    {
        public long UnitID { get; set; }
        public string Name { get; set; }
    }
}
