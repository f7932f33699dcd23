namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A sign-in token issued to a user on a device.
    /// </summary>
    public class TokenDTO
    {
        public long UserId { get; set; }
        public string Token { get; set; }
        public string DeviceId { get; set; }
        public bool IsActive { get; set; }
    }
}
