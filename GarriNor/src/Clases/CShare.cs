/*
 * Requests a shareable link for a stored file from a remote service and pulls the link out of the
 * JSON reply. shareFile reads the saved client credentials through the ClientController registered
 * in Program.ServiceProvider, posts them with the entity and file id as a form body, and passes
 * the reply text to getLinkFile. Transport failures and replies flagged as errors are logged and
 * rethrown, while a reply without a link yields an empty string.
 */
using GarriNor.Entities;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace GarriNor.Clases
{
    public class CShare
    {
        public CShare()
        {
        }

        public string shareFile(string id_fichero, string entity)
        {
            string linkFichero = string.Empty;
            string http_result = string.Empty;

            try
            {
                var endpoint = "";
                // This setting is process-wide, so it also applies to every later request made
                // through ServicePointManager.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(new Uri(endpoint));
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                request.KeepAlive = true;
                request.Headers.Set("X-Requested-With", "XMLHttpRequest");

                ClientController clientController = Program.ServiceProvider.GetService<ClientController>();
                ENCliente cCliente = clientController.GetClientConfig();

                // Each value is URL-encoded so an & or = in the password or id can't split the
                // form fields; the encoded text is pure ASCII, so the ASCII conversion below loses
                // nothing.
                var postData = "password=" + WebUtility.UrlEncode(cCliente.Password);
                postData += "&entity=" + WebUtility.UrlEncode(entity);
                postData += "&username=" + WebUtility.UrlEncode(cCliente.Email);
                postData += "&product=ZalriDex";
                postData += "&id=" + WebUtility.UrlEncode(id_fichero);

                var data = Encoding.ASCII.GetBytes(postData);
                // ContentLength must match the bytes written to the request stream, so it is taken
                // from the encoded array.
                request.ContentLength = data.Length;
                Stream streamWrite = request.GetRequestStream();
                streamWrite.Write(data, 0, data.Length);
                streamWrite.Close();

                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                Stream streamReader = response.GetResponseStream();
                http_result = new StreamReader(streamReader).ReadToEnd();

                response.Close();
                streamReader.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Ha ocurrido un error al obtener el enlace: " + ex.Message);
                CLogs.writeError("MOTIVO: " + ex.Message);
                // The new exception carries only the message, so callers lose the original
                // exception type.
                throw new Exception(ex.Message);
            }

            // Any reply containing the lowercase text error anywhere counts as a failure, and its
            // raw body becomes the exception message.
            if (http_result.Contains("error"))
            {
                CLogs.writeError("Ha ocurrido un error al obtener el enlace al archivo");
                throw new Exception(http_result);
            }

            linkFichero = getLinkFile(http_result);

            return linkFichero;
        }

        /// <summary>
        /// Walks every JSON token and, when a token's value is the text filelink, takes the value
        /// of the next token, so for {"filelink":"abc"} it returns abc and with several matches the
        /// last one wins. A parse error, or a following token with no value, is logged and the
        /// method returns what it found before, or an empty string.
        /// </summary>
        public static string getLinkFile(string datos_json)
        {
            string value = "";
            try
            {
                StringReader st = new StringReader(datos_json);
                JsonTextReader jsonReader = new JsonTextReader(st);

                while (jsonReader.Read())
                {
                    if (jsonReader.Value != null)
                    {
                        if (jsonReader.Value.ToString() == "filelink")
                        {
                            jsonReader.Read();
                            value = jsonReader.Value.ToString();
                        }
                    }
                }
                jsonReader.Close();

            }
            catch (Exception ex)
            {
                CLogs.writeError("Ocurrió un error al extraer el filelink del json");
                CLogs.writeError("Motivo: " + ex.Message);
            }
            
            return value;
        }
    }
}
