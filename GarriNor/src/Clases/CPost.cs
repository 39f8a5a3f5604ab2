/*
 * Builds a urlencoded body from a name/value collection, posts it synchronously with
 * HttpWebRequest and returns the reply text.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace GarriNor.Clases
{
    /// <summary>
    /// A form-urlencoded POST to the older PHP endpoints; DoPost returns the reply's body.
    /// </summary>
    public class CPost
    {
        private readonly string url;
        private readonly NameValueCollection form;

        public CPost(string url, NameValueCollection form)
        {
            this.url = url;
            this.form = form;
        }

        public string DoPost()
        {
            StringBuilder postData = new StringBuilder();
            // Each key and each value is encoded, so the value "a b&c" is sent as "a+b%26c". A key
            // with several values is sent once, with the values joined by commas by the
            // collection's indexer.
            foreach (string clave in form.AllKeys)
            {
                if (postData.Length > 0)
                    postData.Append('&');
                postData.Append(WebUtility.UrlEncode(clave)).Append('=').Append(WebUtility.UrlEncode(form[clave]));
            }

            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "application/x-www-form-urlencoded";
            // Encoded text is pure ASCII, so the byte count matches the ContentLength set on the
            // next line.
            byte[] data = Encoding.ASCII.GetBytes(postData.ToString());
            request.ContentLength = data.Length;
            using (Stream streamWrite = request.GetRequestStream())
                streamWrite.Write(data, 0, data.Length);

            // GetResponse throws WebException on an error status, so the caller gets an exception
            // instead of an error body.
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                return reader.ReadToEnd();
        }
    }
}
