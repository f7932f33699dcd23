namespace Galdetia.Common.DTO
{
    /// <summary>
    /// Settings for the external order system.
    /// </summary>
    public class ExternalDTO
    {
        public string EosId { get; set; }
        public string Item { get; set; }
        /// <summary>
        /// Each flag is false unless set, so a setting that is missing reads as off.
        /// </summary>
        public bool PartShip { get; set; }
        public bool NoPONoInv { get; set; }
        public bool HoldPick { get; set; }
        public string Spare1 { get; set; }
        public string Spare2 { get; set; }
        public string Spare3 { get; set; }
    }
}
