using System;

namespace Galdetia.Data.Models
{
    /// <summary>
    /// An access token given to a user on a device.
    /// </summary>
    public class BSMUserToken
    {
        public long ID { get; set; }
        public long UserID { get; set; }
        public string Token { get; set; }
        public string DeviceID { get; set; }
        public bool IsActive { get; set; }
        public DateTime? ExpiryDate { get; set; }
        public DateTime? ModifiedDate { get; set; }
    }
}
