namespace Galdetia.Common.DTO
{
    /// <summary>
    /// A company the handheld can work in.
    /// </summary>
    public class CompanyDTO
    {
    }
}
