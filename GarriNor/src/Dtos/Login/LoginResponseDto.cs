namespace GarriNor.Dtos.Login
{
    public class LoginResponseDto
    {
        public bool Success { get; set; }
        /// <summary>
        /// The account signs in with a second factor and no valid token was held: a code is asked.
        /// </summary>
        public bool RequiresDoubleAuth { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string Message { get; set; }
    }
}
