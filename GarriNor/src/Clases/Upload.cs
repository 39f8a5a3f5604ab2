/*
 * Sends one file plus text fields as multipart/form-data with HttpWebRequest, streaming the file
 * straight from disk.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace GarriNor.Clases
{
    /// <summary>
    /// A multipart/form-data POST of one file with form fields, for the older PHP endpoints.
    /// </summary>
    public static class Upload
    {
        public static WebResponse PostFile(Uri requestUri, NameValueCollection postData, string fileName, string fileContentType, string fileFieldName, CookieContainer cookies, NameValueCollection headers)
        {
            // The boundary is built from the current tick count in hex, so it differs from call to
            // call. The boundary must not occur inside any part.
            string frontera = "----------" + DateTime.Now.Ticks.ToString("x");
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(requestUri);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + frontera;
            request.CookieContainer = cookies;
            if (headers != null)
                request.Headers.Add(headers);

            using (Stream cuerpo = request.GetRequestStream())
            {
                void Escribir(string texto)
                {
                    byte[] datos = Encoding.UTF8.GetBytes(texto);
                    cuerpo.Write(datos, 0, datos.Length);
                }

                // The text fields are written before the file part, each closed with CRLF.
                foreach (string clave in postData.AllKeys)
                    Escribir("--" + frontera + "\r\nContent-Disposition: form-data; name=\"" + clave + "\"\r\n\r\n" + postData[clave] + "\r\n");

                Escribir("--" + frontera + "\r\nContent-Disposition: form-data; name=\"" + fileFieldName + "\"; filename=\"" + Path.GetFileName(fileName) + "\"\r\n"
                    + "Content-Type: " + (fileContentType ?? "application/octet-stream") + "\r\n\r\n");
                // The file is copied into the request stream in chunks instead of being loaded
                // whole.
                using (FileStream fichero = File.OpenRead(fileName))
                    fichero.CopyTo(cuerpo);
                // The leading CRLF ends the file data, and the trailing "--" closes the whole
                // body.
                Escribir("\r\n--" + frontera + "--\r\n");
            }
            // The request stream is closed before this call, as HttpWebRequest requires. An error
            // status throws WebException.
            return request.GetResponse();
        }
    }
}
