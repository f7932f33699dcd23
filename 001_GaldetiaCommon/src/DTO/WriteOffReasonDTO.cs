namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A reason stock can be written off for.
    /// </summary>
    public class WriteOffReasonDTO
    {
    }
}
