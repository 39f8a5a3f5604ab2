/*
 * Signs in against the REST API, carries out the second-factor step and keeps the resulting tokens
 * in the stored client configuration. Login and the code checks share
 * ClientController.TempAuthToken. Login sets it when a second factor is needed, and the QR request
 * and code verification pass it explicitly so the stored token is not used. Once tokens are saved,
 * later calls through the client provider pick them up, because it reads the stored token on each
 * request. The export listing goes through the separate SOAP service with the stored email and
 * password.
 */
using GarriNor.ApiClient;
using GarriNor.Data_Access_Layer;
using GarriNor.Dtos.Login;
using GarriNor.Entities;
using GarriNor.Interfaces;
using GarriNor.Properties;
using GarriNor.Services.Authentication.Dtos;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace GarriNor.Clases
{
    public class CZalridexService : IZalridexService
    {
        private readonly IClientProvider clientProvider;

        public CZalridexService(IClientProvider clientProvider)
        {
            this.clientProvider = clientProvider;
        }

        /// <summary>
        /// Empty credentials fail without asking the server. A good sign-in stores its tokens; one
        /// that asks for a second factor keeps its temporary token in ClientController.TempAuthToken.
        /// </summary>
        public async Task<LoginResponseDto> Login(ENCliente client)
        {
            if (string.IsNullOrEmpty(client.Email) || string.IsNullOrEmpty(client.Password))
                return new LoginResponseDto { Success = false, Message = "Usuario o contraseña vacíos" };

            HttpResponseMessage response = await clientProvider.PostJsonAsync("api/auth/login", new { email = client.Email, password = client.Password });
            // A body that deserializes to null still yields a response object, so callers never
            // get null. A non-success status overrides whatever Success value the body claimed.
            LoginResponseDto login = JsonConvert.DeserializeObject<LoginResponseDto>(await response.Content.ReadAsStringAsync()) ?? new LoginResponseDto();
            if (!response.IsSuccessStatusCode)
                login.Success = false;
            // The second-factor case is checked first. Its token is kept apart from the stored
            // tokens, and the stored tokens are left as they were.
            if (login.RequiresDoubleAuth)
                ClientController.TempAuthToken = login.Token;
            else if (login.Success)
                GuardarTokens(login.Token, login.RefreshToken);
            return login;
        }

        public async Task<bool> VerifyOTPCode(string otpCode)
        {
            // Only checks the code. The tokens the server returns are discarded, unlike in
            // VerifyOTPAndUpdateToken.
            return (await VerificarCodigo(otpCode)) != null;
        }

        public async Task<bool> VerifyOTPAndUpdateToken(string otpCode)
        {
            LoginResponseDto login = await VerificarCodigo(otpCode);
            if (login == null)
                return false;
            GuardarTokens(login.Token, login.RefreshToken);
            return true;
        }

        public async Task<DoubleAuthQrResponseDto> GenerateDoubleAuthQR()
        {
            HttpResponseMessage response = await clientProvider.SendAsync(HttpMethod.Get, "api/auth/otp/qr", null, ClientController.TempAuthToken);
            // A failed status throws HttpRequestException instead of returning null.
            response.EnsureSuccessStatusCode();
            return JsonConvert.DeserializeObject<DoubleAuthQrResponseDto>(await response.Content.ReadAsStringAsync());
        }

        public async Task<bool> HasSpecialPermissionAsync(string specialPermissionId)
        {
            // The id is escaped into the path. GetAsync throws on a failed status, so a refusal
            // surfaces as an exception rather than as false.
            return await clientProvider.GetAsync<bool>("api/users/me/special-permissions/" + Uri.EscapeDataString(specialPermissionId));
        }

        /// <summary>
        /// The "id;name" entries of an export task, from the SOAP service.
        /// </summary>
        public string[] GetFilesToExport(string taskId, bool historico)
        {
            ENCliente cliente = new ClientConfigDAL().GetClientConfig();
            using (Zalridex.ZalriDex ws = new Zalridex.ZalriDex())
            {
                ws.AuthValue = new Zalridex.Auth { clientname = "", username = cliente.Email, password = cliente.Password, product = "ZalriDex" };
                // A null reply becomes an empty array, so callers can iterate without a null
                // check.
                return ws.getFilesToExport(taskId) ?? new string[0];
            }
        }

        /// <summary>
        /// The base URL the older PHP endpoints hang from.
        /// </summary>
        public static string getLocalURL()
        {
            return Settings.Default.servidor;
        }

        private async Task<LoginResponseDto> VerificarCodigo(string otpCode)
        {
            // Posts the code with the temporary token from Login. Any failed status becomes null,
            // and both public checks treat null as a rejected code.
            HttpResponseMessage response = await clientProvider.PostJsonAsync("api/auth/otp/verify", new { code = otpCode }, ClientController.TempAuthToken);
            if (!response.IsSuccessStatusCode)
                return null;
            return JsonConvert.DeserializeObject<LoginResponseDto>(await response.Content.ReadAsStringAsync());
        }

        private static void GuardarTokens(string token, string refreshToken)
        {
            // Read, change, write: the whole configuration is loaded so the other stored fields
            // are written back unchanged. Null tokens are stored as empty strings, and later
            // requests then go out without an Authorization header.
            ClientConfigDAL dal = new ClientConfigDAL();
            ENCliente cliente = dal.GetClientConfig();
            cliente.AuthToken = token ?? "";
            cliente.RefreshToken = refreshToken ?? "";
            dal.SetClientConfig(cliente);
        }
    }
}
