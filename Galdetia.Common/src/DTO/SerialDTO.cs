/*
 * Carries a single serial number as a string value.
 */
namespace Galdetia.Common.DTO
{
    public class SerialDTO
    {
        public string Serial { get; set; }
    }
}
