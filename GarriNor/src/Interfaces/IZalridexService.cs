using GarriNor.Dtos.Login;
using GarriNor.Entities;
using GarriNor.Services.Authentication.Dtos;
using System.Threading.Tasks;

namespace GarriNor.Interfaces
{
    /// <summary>
    /// Sign-in against the archive's REST API.
    /// </summary>
    public interface IZalridexService
    {
        Task<LoginResponseDto> Login(ENCliente client);
        Task<bool> VerifyOTPCode(string otpCode);
        Task<bool> VerifyOTPAndUpdateToken(string otpCode);
        Task<DoubleAuthQrResponseDto> GenerateDoubleAuthQR();
        Task<bool> HasSpecialPermissionAsync(string specialPermissionId);
    }
}
