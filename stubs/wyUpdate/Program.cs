// Stand-in for the product's updater (wyUpdate.exe), which the service runs with
// "/quickcheck /justcheck /noerr /outputinfo". It answers from wyUpdate.txt beside it: the exit code
// on its first line (0 no update, 1 the check failed, 2 an update is available), 0 without the file.
using System;
using System.IO;

namespace wyUpdate
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Started as "<dir>\wyUpdate.exe" under Mono the backslash is no separator, so the folder
            // is taken from the assembly's own path with it read as one.
            string carpeta = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            string respuesta = Path.Combine(carpeta, "wyUpdate.txt");
            int codigo = File.Exists(respuesta) ? int.Parse(File.ReadAllLines(respuesta)[0].Trim()) : 0;
            Console.WriteLine(codigo == 2 ? "Actualización disponible" : codigo == 1 ? "Error en la comprobación" : "Sin actualizaciones");
            return codigo;
        }
    }
}
