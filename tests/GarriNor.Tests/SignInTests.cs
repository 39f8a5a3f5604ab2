/*
 * Signs in through ClientController against the server that Perfil(true) starts, checking
 * validity, the stored token, admin rights and the two-step login. A successful IsClientValidAsync
 * writes the auth token into the stored config, which is why later checks read GetClientConfig
 * again instead of reusing the first object.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using Microsoft.Extensions.DependencyInjection;
using System.Threading.Tasks;
using Xunit;

namespace GarriNor.Tests
{
    /// <summary>
    /// Sign-in through ClientController against the stand-in server.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public async Task StoredGoodCredentials_AreValidAndStoreTheToken_AndGiveAdmin()
        {
            using (new Perfil(true))
            {
                ClientController cc = Program.ServiceProvider.GetService<ClientController>();
                cc.SetClientConfig(new ENCliente { Email = "ana@example.com", Password = "secreto" });

                Assert.True(await cc.IsClientValidAsync(cc.GetClientConfig()));
                Assert.NotEqual("", cc.GetClientConfig().AuthToken);
                Assert.True(await cc.IsClientAdmin(cc.GetClientConfig()));
            }
        }

        [Fact]
        public async Task WrongOrEmptyCredentials_AreNotValid()
        {
            using (new Perfil(true))
            {
                ClientController cc = Program.ServiceProvider.GetService<ClientController>();
                Assert.False(await cc.IsClientValidAsync(new ENCliente { Email = "ana@example.com", Password = "mala" }));
                // An empty ENCliente, with no email or password, must give false rather than
                // throw.
                Assert.False(await cc.IsClientValidAsync(new ENCliente()));
            }
        }

        [Fact]
        public async Task DoubleAuth_AsksACode_ThenTheStoredTokenPassesWithoutOne()
        {
            using (new Perfil(true))
            {
                ClientController cc = Program.ServiceProvider.GetService<ClientController>();
                ENCliente luis = new ENCliente { Email = "luis@example.com", Password = "clave" };
                cc.SetClientConfig(luis);

                // This account needs a second factor, so Login reports failure with
                // RequiresDoubleAuth set instead of a token.
                var login = await cc.Login(luis);
                Assert.False(login.Success);
                Assert.True(login.RequiresDoubleAuth);
                Assert.False(string.IsNullOrEmpty((await cc.GenerateDoubleAuthQR()).QrCode));
                // A wrong code is refused first. The accepted code then updates the stored token,
                // so the next validity check passes without another code.
                Assert.False(await cc.VerifyOTPAndUpdateToken("000000"));
                Assert.True(await cc.VerifyOTPAndUpdateToken("246810"));

                Assert.True(await cc.IsClientValidAsync(cc.GetClientConfig()));
                // This account is valid but, unlike the first test's, has no admin rights.
                Assert.False(await cc.IsClientAdmin(cc.GetClientConfig()));
            }
        }
    }
}
