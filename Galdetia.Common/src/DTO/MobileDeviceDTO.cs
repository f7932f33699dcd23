namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A handheld registered with the server.
    /// </summary>
    public class MobileDeviceDTO
    {
    }
}
