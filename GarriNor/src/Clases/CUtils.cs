/*
 * File-system helpers. One picks a file name that does not clash with anything in a folder. The
 * other finds the local data folder of every user profile that is set up for the program.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace GarriNor.Clases
{
    public static class CUtils
    {
        /// <summary>
        /// A name free in folder: fileName itself, else name_1.ext, name_2.ext...
        /// </summary>
        public static string getNextVersion(string fileName, string folder)
        {
            string nombre = Path.GetFileNameWithoutExtension(fileName);
            string extension = Path.GetExtension(fileName);
            string candidato = fileName;
            // Tries the bare name first and then counts up: with a.pdf and a_1.pdf present, the
            // result is a_2.pdf. Only the name is returned, not the full path.
            for (int i = 1; File.Exists(folder + "\\" + candidato); i++)
                candidato = nombre + "_" + i + extension;
            return candidato;
        }

        /// <summary>
        /// The LocalApplicationData folder of every user profile that holds GarriNor\ConfSubida.xml.
        /// Throws when the profiles cannot be walked.
        /// </summary>
        public static List<string> getUsersfolders()
        {
            string perfil = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile).TrimEnd('\\', '/');
            string local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
            // The relative part is worked out from the current user's folders, so
            // LocalApplicationData must sit inside the current profile. The StartsWith comparison
            // is case-sensitive.
            if (!local.StartsWith(perfil))
                throw new DirectoryNotFoundException("LocalApplicationData no está en el perfil del usuario: " + local);

            string relativa = local.Substring(perfil.Length).TrimStart('\\', '/');
            List<string> carpetas = new List<string>();
            foreach (string usuario in Directory.GetDirectories(Path.GetDirectoryName(perfil)))
            {
                string carpeta = Path.Combine(usuario, relativa);
                if (File.Exists(carpeta + "\\GarriNor\\ConfSubida.xml"))
                    carpetas.Add(carpeta);
            }
            return carpetas;
        }
    }
}
