/*
 * Acts as the client-side entry point for account operations. It reads and saves the locally
 * stored client configuration through ClientConfigDAL. It forwards login, one-time-code,
 * two-factor QR and special-permission checks to the CZalridexService resolved from
 * Program.ServiceProvider. It also opens the Zalridex web portal with the client's encrypted email
 * and password in the URL, either on the plain login route or redirected to the users page.
 */
using GarriNor.ApiClient.Providers;
using GarriNor.Data_Access_Layer;
using GarriNor.Dtos.Login;
using GarriNor.Entities;
using GarriNor.Interfaces;
using GarriNor.Properties;
using GarriNor.Services.Authentication.Dtos;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using System.Web;
using System.Windows.Forms;

namespace GarriNor.Clases
{
    public class ClientController
    {
        public static string TempAuthToken { get; set; }
        /// <summary>
        /// Resolved when the controller is constructed; GetRequiredService throws if
        /// CZalridexService is not registered, so Program.ServiceProvider must be built before any
        /// ClientController is created.
        /// </summary>
        private readonly CZalridexService zalridexService = Program.ServiceProvider.GetRequiredService<CZalridexService>();
        AppSettingsProvider appSettingsProvider = new AppSettingsProvider();
        public ClientController()
        {
        }

        public ENCliente GetClientConfig()
        {
            // A new DAL is created on every call, so nothing is cached here and each call reads
            // the currently stored values.
            ClientConfigDAL clientConfigDAL = new ClientConfigDAL();
            return clientConfigDAL.GetClientConfig();
        }

        public void SetClientConfig(ENCliente client)
        {
            ClientConfigDAL clientConfigDAL = new ClientConfigDAL();
            clientConfigDAL.SetClientConfig(client);
        }

        /// <summary>
        /// Admin status is the special permission MenuAdministracion as answered by the service;
        /// the client argument is not passed on.
        /// </summary>
        public async Task<bool> IsClientAdmin(ENCliente client)
        {
            return await zalridexService.HasSpecialPermissionAsync("MenuAdministracion");
        }

        public async Task<bool> HasSpecialPermission(string specialPermissionId)
        {
            return await zalridexService.HasSpecialPermissionAsync(specialPermissionId);
        }

        /// <summary>
        /// Validation is a full login through the service, and only the Success flag of its
        /// response is kept.
        /// </summary>
        public async Task<bool> IsClientValidAsync(ENCliente client)
        {
            var response = await zalridexService.Login(client);
            return response.Success;
        }

        public async Task<LoginResponseDto> Login(ENCliente client)
        {
            return await zalridexService.Login(client);
        }

        public async Task<bool> VerifyOtpCode(string otpCode)
        {
            return await zalridexService.VerifyOTPCode(otpCode);
        }

        /// <summary>
        /// Both OTP methods only forward the code and return the service's answer; any token
        /// handling happens inside CZalridexService.
        /// </summary>
        public async Task<bool> VerifyOTPAndUpdateToken(string otpCode)
        {
            return await zalridexService.VerifyOTPAndUpdateToken(otpCode);
        }

        public async Task<DoubleAuthQrResponseDto> GenerateDoubleAuthQR()
        {
            return await zalridexService.GenerateDoubleAuthQR();
        }

        public void OpenZalridex(ENCliente client)
        {
            string url = Settings.Default.ZalridexURL;
            CryptoProvider cryptoProvider = new CryptoProvider();
            // Each credential is encrypted by CryptoProvider and then URL-encoded so the
            // ciphertext can sit as a path segment after the # in the login-external route.
            var emailEncrypted = HttpUtility.UrlEncode(cryptoProvider.Encrypt(client.Email));
            var passwordEncrypted = HttpUtility.UrlEncode(cryptoProvider.Encrypt(client.Password));
            url = $"{url}#/login-external/{emailEncrypted}/{passwordEncrypted}";

            try
            {
                // Starting a Process with the URL as its target asks the system to open it. Any
                // failure is shown to the user and logged rather than passed to the caller.
                Process miProceso = new Process();
                ProcessStartInfo infoProceso = new ProcessStartInfo(url);
                miProceso.StartInfo = infoProceso;
                miProceso.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error al intentar abrir Zalridex", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CLogs.writeError("Ha ocurrido un error al intentar abrir Zalridex: " + ex.Message);
            }
        }

        public void OpenAdminSection(ENCliente client)
        {
            string url = Settings.Default.ZalridexURL;
            CryptoProvider cryptoProvider = new CryptoProvider();
            // The encrypted email and password are built exactly as in OpenZalridex, so both links
            // log in with the same credentials.
            var emailEncrypted = HttpUtility.UrlEncode(cryptoProvider.Encrypt(client.Email));
            var passwordEncrypted = HttpUtility.UrlEncode(cryptoProvider.Encrypt(client.Password));
            // Same login URL as OpenZalridex with a redirect query appended, so the portal
            // lands on the users page after signing in.
            url = $"{url}#/login-external/{emailEncrypted}/{passwordEncrypted}?redirect=/account/users";

            try
            {
                Process miProceso = new Process();
                ProcessStartInfo infoProceso = new ProcessStartInfo(url);
                miProceso.StartInfo = infoProceso;
                miProceso.Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ha ocurrido un error al intentar abrir el panel de administración de Zalridex.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                CLogs.writeError("Ha ocurrido un error al intentar abrir el panel de administración de Zalridex: " + ex.Message);
            }
        }
    }
}
