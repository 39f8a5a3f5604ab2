namespace GarriNor.Services.Authentication.Dtos
{
    public class DoubleAuthQrResponseDto
    {
        /// <summary>
        /// The QR image as Base64 PNG.
        /// </summary>
        public string QrCode { get; set; }
    }
}
