namespace Galdetia.Data.Models
{
    /// <summary>
    /// The settings of the external (EOS) integration.
    /// </summary>
    public class BSMExternal
    {
        public long ID { get; set; }
        public string EOSId { get; set; }
        public string Item { get; set; }
        /// <summary>
        /// Each flag is a plain bool, so a new instance starts with all three off.
        /// </summary>
        public bool PartShip { get; set; }
        public bool NoPONoInv { get; set; }
        public bool HoldPick { get; set; }
        public string Spare1 { get; set; }
        public string Spare2 { get; set; }
        public string Spare3 { get; set; }
    }
}
