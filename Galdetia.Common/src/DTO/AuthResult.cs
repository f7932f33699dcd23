namespace Galdetia.Common.DTO
{
    /// <summary>
    /// The answer to a sign-in.
    /// </summary>
    public class AuthResult
    {
        public bool Success { get; set; }
        public string AccessToken { get; set; }
        public UserDTO User { get; set; }
    }
}
