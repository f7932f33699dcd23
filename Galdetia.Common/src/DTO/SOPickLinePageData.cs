using System;

namespace Galdetia.Common.DTO
{
    /// <summary>
    /// What the pick line screen is opened with.
    /// </summary>
    public class SOPickLinePageData
    {
        public SalesOrderDTO SalesOrder { get; set; }
        public SOLineDTO SelectedLine { get; set; }
        public string BatchReference { get; set; }
        public DateTime PickStarted { get; set; }
        public bool IsFirstPick { get; set; }
    }
}
