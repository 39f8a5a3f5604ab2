/*
 * Reads and writes the client's login settings (email, password, auth token and refresh token),
 * kept as single elements in the shared ConfSubida.xml file under GlobalConfig.dataPath.
 * GetClientConfig loads the file, takes the first element with each tag name and decrypts the
 * password through CryptoProvider. SetClientConfig loads the same file, overwrites those elements,
 * encrypts the password and rewrites the whole document in UTF-8. Both methods catch every
 * exception and log it through CLogs instead of throwing.
 */
using GarriNor.ApiClient.Providers;
using System;
using System.Text;
using System.Xml;
using GarriNor.Entities;
using GarriNor.Clases;

namespace GarriNor.Data_Access_Layer
{
    public class ClientConfigDAL
    {
        public ClientConfigDAL()
        { }

        /// <summary>
        /// Obtenemos las credenciales del cliente
        /// </summary>
        /// <returns></returns>
        public ENCliente GetClientConfig()
        {
            // Created before the try so that a failed load or a missing tag still returns an
            // object, holding whichever fields were set before the failure.
            ENCliente clientConfig = new ENCliente();

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                XmlNodeList nodeLst = doc.GetElementsByTagName("user");
                clientConfig.Email = nodeLst[0].InnerText;
                nodeLst = doc.GetElementsByTagName("pass");
                string pass = "";
                // An empty stored password is left as an empty string and is not passed to
                // Decrypt. This mirrors SetClientConfig, which writes an empty value when there is
                // no password.
                if ((!string.IsNullOrEmpty(nodeLst[0].InnerText)))
                {
                   CryptoProvider prov = new CryptoProvider();
                   pass = prov.Decrypt(nodeLst[0].InnerText);
                }
                clientConfig.Password = pass;

                nodeLst = doc.GetElementsByTagName("authToken");
                clientConfig.AuthToken = nodeLst[0].InnerText;

                nodeLst = doc.GetElementsByTagName("refreshToken");
                clientConfig.RefreshToken = nodeLst[0].InnerText;


            }
            catch (Exception ex)
            {
                CLogs.writeError("Error al obtener la configuracion del XML en:" + GlobalConfig.dataPath + " " + ex.TargetSite + ":" + ex.Message);
            }

            return clientConfig;
        }

        public void SetClientConfig(ENCliente clientConfig)
        {
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                XmlNodeList user = doc.GetElementsByTagName("user");
                user[0].InnerText = clientConfig.Email;

                XmlNodeList pass = doc.GetElementsByTagName("pass");
                CryptoProvider prov = new CryptoProvider();
                string passEncript = "";
                // An empty or null password is stored as empty text, so GetClientConfig reads it
                // back as an empty string without calling Decrypt.
                if ((!string.IsNullOrEmpty(clientConfig.Password)))
                {
                   passEncript = prov.Encrypt(clientConfig.Password);
                }
                pass[0].InnerText = passEncript;
                
                XmlNodeList authToken = doc.GetElementsByTagName("authToken");
                authToken[0].InnerText = clientConfig.AuthToken;

                XmlNodeList refreshToken = doc.GetElementsByTagName("refreshToken");
                refreshToken[0].InnerText = clientConfig.RefreshToken;

                // Writing the whole loaded document back keeps the directory and option sections
                // stored in the same file.
                XmlTextWriter xmltw = new XmlTextWriter(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml", System.Text.Encoding.UTF8);
                doc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }
    }
}
