namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The error the server sends back with a failed request.
    /// </summary>
    public class ApiErrorDTO
    {
        public string Message { get; set; }
    }
}
