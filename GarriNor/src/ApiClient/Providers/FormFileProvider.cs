/*
 * Turns files on disk into ASP.NET form files for the upload calls, and picks each file's content
 * type from the extension of its name.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Internal;
using System.IO;
using System.Web;

namespace GarriNor.ApiClient.Providers
{
    public static class FormFileProvider
    {
        public static string GetContentType(string path)
        {
            // Only the file name is passed, so the extension alone decides. System.Web maps an
            // unknown extension to application/octet-stream.
            return MimeMapping.GetMimeMapping(Path.GetFileName(path));
        }

        /// <summary>
        /// Each file read into memory, so the collection outlives the files.
        /// </summary>
        public static IFormFileCollection ConvertToFormFileCollection(FileInfo[] files)
        {
            FormFileCollection coleccion = new FormFileCollection();
            foreach (FileInfo file in files)
            {
                // Every file is read whole up front, so a large batch sits in memory at once.
                // Every entry uses the form field name "archivo".
                MemoryStream ms = new MemoryStream(File.ReadAllBytes(file.FullName));
                coleccion.Add(new FormFile(ms, 0, ms.Length, "archivo", file.Name)
                {
                    Headers = new HeaderDictionary(),
                    ContentType = GetContentType(file.FullName)
                });
            }
            return coleccion;
        }
    }
}
