/*
 * Runs a Windows service whose worker thread repeats a pass roughly every five minutes until
 * stopped. Each pass collects user profile folders, and for each one holding
 * GarriNor\ConfSubida.xml it points GlobalConfig.dataPath at that profile, builds a fresh service
 * provider and validates the client. If the current time is inside the configured window, it then
 * uploads scan and mapped folders and downloads remote documents newer than a stored timestamp.
 * After the profiles it may run an update check, forces garbage collection, trims the working set
 * and sleeps. OnStart launches the thread and OnStop only clears the static flag the loop polls.
 */
using GarriNor;
using GarriNor.ApiClient;
using GarriNor.ApiClient.Providers;
using GarriNor.Clases;
using GarriNor.Entities;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Http;
using Microsoft.Extensions.Logging;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ServiceProcess;
using System.Threading;
using System.Threading.Tasks;

namespace DesktopService
{
    /// <summary>
    /// Windows service host: all real work happens on the worker started in OnStart, while the
    /// service callbacks return immediately.
    /// </summary>
    internal class Service1 : ServiceBase
    {
        private Container componentes = null;
        private Thread t;
        /// <summary>
        /// Loop control flag, set true by OnStart and false by OnStop; the loop reads it before
        /// each pass and before the five-minute sleep, so a stop takes effect only once the running
        /// pass (or the sleep) finishes.
        /// </summary>
        private static bool comenzar = true;
        private static bool finalizado = false;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Win32 call that, when given -1 for both minimum and maximum, removes as many pages as
        /// possible from the process working set.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool SetProcessWorkingSetSize(IntPtr procHandle, int min, int max);

        /// <summary>
        /// Trims the working set of this process; called at the end of each pass after the forced
        /// collections.
        /// </summary>
        void ClearMemory()
        {
            SetProcessWorkingSetSize(Process.GetCurrentProcess().Handle, -1, -1);
        }
        /// <summary>
        /// Controllers created once with the service and reused by every pass of UploadTaskAsync
        /// and its three phase methods; opciones is overwritten at the start of each
        /// UploadTaskAsync.
        /// </summary>
        private DirectoriesController directoriesController = new DirectoriesController();
        private UploadController uploadController = new UploadController();
        private ENOpciones opciones = new ENOpciones();
        private OptionsController optionsController = new OptionsController();
        private DownloadController downloadController = new DownloadController();

        /// <summary>
        /// Marks logging as coming from the service and allows stop and shutdown but not pause.
        /// </summary>
        public Service1()
        {
            InitializeComponents();
            CLogs.accessFromService = true;
            this.CanPauseAndContinue = false;
            this.CanShutdown = true;
        }

        /// <summary>
        /// ServiceBase.Run blocks for the lifetime of the service, dispatching start and stop
        /// requests from the service control manager to this instance.
        /// </summary>
        private static void Main()
        {
            ServiceBase.Run(new Service1());
        }

        private void InitializeComponents()
        {
            this.ServiceName = "OD-ZalridexDesktop";
        }
        /// <summary>
        /// Replaced for every processed profile in EjecutarAsync, together with
        /// GarriNor.Program.ServiceProvider, so it holds the provider of the last profile reached.
        /// </summary>
        public static IServiceProvider ServiceProvider { get; private set; }

        /// <summary>
        /// The loop runs on its own thread so OnStart can return to the service control manager at
        /// once; the catch covers only failures to create or start that thread.
        /// </summary>
        protected override void OnStart(string[] args)
        {
            CLogs.accessFromService = true;
            try
            {
                comenzar = true;
                // EjecutarAsync is async void, so this thread runs it only until the first await
                // that does not finish synchronously; after that the loop continues on thread-pool
                // threads, as no synchronization context is installed here.
                t = new Thread(EjecutarAsync);
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
            }
            catch (Exception e)
            {
                CLogs.writeError("Error durante al iniciar el servicio");
                CLogs.writeError("Motivo : " + e.Message);
            }
        }

        /// <summary>
        /// Only requests a stop; it does not wait for the worker, which exits after its current
        /// pass or sleep.
        /// </summary>
        protected override void OnStop()
        {
            comenzar = false;
        }

        /// <summary>
        /// Main loop. Each pass: build the profile list, process each profile with its own service
        /// provider and client check, run the update check, reclaim memory, then sleep five minutes
        /// if still running.
        /// </summary>
        private async void EjecutarAsync()
        {
            while (comenzar)
            {
                List<string> usersAppData = new List<string>();
                try
                {
                    CLogs.write("Obtenemos los directorios de los usuarios...");
                    // If listing the profile folders throws, the fallback below is used instead,
                    // so the list may end up empty.
                    usersAppData = CUtils.getUsersfolders();
                }
                catch (Exception)
                {
                    // Fallback reads only the first line of AppConfig.txt next to the executable,
                    // giving at most one profile path; with no such file the list stays empty.
                    if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\AppConfig.txt"))
                    {
                        using (StreamReader sr = new StreamReader(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\AppConfig.txt"))
                            usersAppData.Add(sr.ReadLine());
                    }
                }
                // The local application data folder of the account running the service is always
                // added if it is not already listed, so every pass has at least one candidate.
                string pathDDLocal = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // ExistPath compares exact strings, so the same folder written with different
                // casing or a trailing backslash would be added a second time.
                if (!ExistPath(pathDDLocal, usersAppData))
                {
                    usersAppData.Add(pathDDLocal);
                    CLogs.write("Directorio: " + pathDDLocal);
                }

                CLogs.write("Total directorios obtenidos: " + usersAppData.Count);

                for (int j = 0; j < usersAppData.Count; j++)
                {
                    // A profile is processed only if it has GarriNor\ConfSubida.xml.
                    if (File.Exists(usersAppData[j] + "\\GarriNor\\ConfSubida.xml"))
                    {
                        CLogs.write("Procesando usuario: " + usersAppData[j]);
                        // Set before this profile's controllers and service provider are created,
                        // so everything built for the profile sees its folder.
                        GlobalConfig.dataPath = usersAppData[j];
                        DirectoriesController dc = new DirectoriesController();

                        try
                        {
                            OptionsController oc = new OptionsController();
                            // Local options for this profile, used only for the time-window check;
                            // UploadTaskAsync loads its own copy into the field.
                            var opciones = oc.getOptions();



                            // A new provider per profile, stored in both static properties before
                            // any service is resolved from it.
                            GarriNor.Program.ServiceProvider = ServiceProvider = GarriNor.Program.CrearServiceProvider();


                            // GetService returns null for an unregistered type; any exception from
                            // here on is caught below and only skips this profile.
                            ClientController cc = ServiceProvider.GetService<ClientController>();
                            ENCliente datosCliente = cc.GetClientConfig();
                            bool clienteValido = await cc.IsClientValidAsync(datosCliente);
                            CLogs.write("Cliente válido: " + clienteValido + " | Usuario: " + datosCliente.Email);
                            if ((GlobalConfig.dataPath != string.Empty) & clienteValido) // comprobamos
                            {
                                bool seEjecuta = true;
                                // Intervalo has the form start|end with each side as
                                // hours:minutes; empty means no window and the task always runs.
                                if (opciones.Intervalo != string.Empty)
                                {
                                    string[] aIntervalos = opciones.Intervalo.Split('|');
                                    string intervaloInicio = aIntervalos[0];
                                    string intervaloFin = aIntervalos[1];
                                    var aTimeInicio = intervaloInicio.Split(':');
                                    // Every time is pinned to the same day, so only hour and
                                    // minute are compared, inclusive at both ends. With
                                    // "08:00|18:30", 12:15 runs and 19:00 is skipped; with
                                    // "22:00|06:00" no time can be both at or after 22:00 and at
                                    // or before 06:00, so it never runs. Malformed text throws and
                                    // is caught below.
                                    var timeInicio = new DateTime(2000, 1, 1, Int32.Parse(aTimeInicio[0]), Int32.Parse(aTimeInicio[1]), 0);
                                    var aTimeFin = intervaloFin.Split(':');
                                    var timeFin = new DateTime(2000, 1, 1, Int32.Parse(aTimeFin[0]), Int32.Parse(aTimeFin[1]), 0);
                                    var now = new DateTime(2000, 1, 1, DateTime.Now.Hour, DateTime.Now.Minute, 0);

                                    if (now <= timeFin && now >= timeInicio)
                                    {
                                        seEjecuta = true;
                                    }
                                    else
                                    {
                                        seEjecuta = false;
                                    }
                                }
                                if (seEjecuta)
                                {
                                    CLogs.write("Se lanza la tarea principal");
                                    await UploadTaskAsync();
                                }


                            }
                        }
                        catch (Exception ex)
                        {
                            // Logs and moves on to the next profile, so one failing profile does
                            // not stop the others or the update check.
                            CLogs.writeError("Ocurrió un error en el proceso principal: " + ex.TargetSite + ":" + ex.Message);
                        }

                    }
                    else
                    {
                        // Logged for every listed folder without the configuration file, including
                        // the fallback and service-account folders.
                        CLogs.writeError(usersAppData[j] + " no tiene carpeta de configuración de ZalridexDesktop");
                    }

                }

                try
                {
                    // The marker file stops all further checks: once a pass writes it after
                    // finding an update, later passes skip this block entirely.
                    if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateConfig.config"))
                    {

                        Process procesoUpdate = new Process();
                        procesoUpdate.StartInfo.UseShellExecute = false;
                        procesoUpdate.StartInfo.RedirectStandardOutput = true;
                        procesoUpdate.StartInfo.FileName = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\wyUpdate.exe";
                        procesoUpdate.StartInfo.Arguments = "/quickcheck /justcheck /noerr /outputinfo";
                        procesoUpdate.Start();
                        // The output is read to its end so the updater never blocks on a full pipe;
                        // this blocks the worker loop until the updater process ends.
                        procesoUpdate.StandardOutput.ReadToEnd();
                        procesoUpdate.WaitForExit();

                        // Exit code 1 is logged as a failed check, 2 as an available update with
                        // the marker written, and 0 or any other value is ignored.
                        switch (procesoUpdate.ExitCode)
                        {
                            case 1:
                                CLogs.writeError("Error en la comprobación de actualizaciones disponibles");
                                break;
                            case 2:
                                {
                                    CLogs.write("Actualización disponible");
                                    if (!File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateConfig.config"))
                                    {
                                        // Creates the marker that suppresses future checks; its
                                        // text is only informational, as the code tests only for
                                        // the file's existence.
                                        StreamWriter sw = new StreamWriter(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\UpdateConfig.config");

                                        sw.WriteLine("Version disponible");
                                        sw.Close();
                                    }
                                    break;
                                }
                            case 0:
                                break;
                        }
                        procesoUpdate.Dispose();
                    }

                }
                catch (Exception er)
                {
                    // A missing updater executable or start failure lands here; the loop still
                    // continues to memory cleanup and the sleep.
                    CLogs.writeError("Error en el proceso del actualizador: " + er.TargetSite + ":" + er.Message);

                }


                // Two collect and finalize rounds let objects freed by finalizers in the first
                // round be collected in the second, before the working set is trimmed.
                GC.Collect();
                GC.WaitForPendingFinalizers();
                GC.Collect();
                GC.WaitForPendingFinalizers();
                ClearMemory();
                // Skipping the sleep after a stop lets the loop end at once; a stop arriving
                // during the sleep is seen only when it ends.
                if (comenzar)
                    Thread.Sleep(new TimeSpan(0, 5, 0));
            }
            // Reached only after comenzar is false at the top of the loop.
            CLogs.write("Servicio parado");
        }

        /// <summary>
        /// Linear search with exact, case-sensitive string equality; returns true on the first
        /// match and false for an empty list.
        /// </summary>
        public bool ExistPath(string path, List<string> usersAppData)
        {
            bool result = false;
            for (int i = 0; i < usersAppData.Count; i++)
            {
                if (usersAppData[i] == path)
                {
                    result = true;
                    break;
                }

            }

            return result;

        }

        /// <summary>
        /// Deletes files directly inside origen\Procesados (not its subfolders) whose last write
        /// time is older than numeroDiasHistorial days. With 30, a file written 31 days ago is
        /// removed and one written 29 days ago is kept; 0 removes anything written before now. A
        /// missing folder does nothing, and a file that cannot be deleted throws to the caller.
        /// </summary>
        private void DeleteFiles(string origen, int numeroDiasHistorial)
        {
            DirectoryInfo di = new DirectoryInfo(origen + "\\Procesados");
            if (di.Exists)
            {
                DateTime fechaBorrado = DateTime.Now.AddDays(-numeroDiasHistorial);

                FileInfo[] filesToDelete = di
                    .GetFiles()
                    .Where(p => p.LastWriteTime < fechaBorrado)
                    .OrderBy(p => p.LastWriteTime)
                    .ToArray();
                if (filesToDelete.Length > 0)
                {
                    foreach (FileInfo file in filesToDelete)
                    {
                        file.Delete();
                    }
                }
            }

        }


        /// <summary>
        /// Runs the three phases in a fixed order, inbox uploads, folder uploads, then downloads,
        /// each with its directory list read fresh from directoriesController and sharing the
        /// options reloaded here. An exception from any phase ends the remaining phases for this
        /// profile.
        /// </summary>
        private async Task UploadTaskAsync()
        {
            opciones = optionsController.getOptions();

            ArrayList conf = directoriesController.GetAllScanDirectories();

            await ProcessInboxDirectories(conf, opciones);

            conf.Clear();
            conf = directoriesController.GetAllZalridexDirectories();

            await ProcessZalridexDirectories(conf, opciones);

            conf.Clear();
            conf = directoriesController.GetAllDownloadDirectories();

            await ProcessDownloadDirectories(conf, opciones);

        }

        /// <summary>
        /// For each scan entry whose origin exists, uploads its non-hidden files, oldest first, to
        /// the entry's inbox destination, logs the outcome, then prunes the Procesados history. A
        /// missing origin is only logged.
        /// </summary>
        private async Task ProcessInboxDirectories(ArrayList conf, ENOpciones opciones)
        {
            for (int i = 0; i < conf.Count; i++)
            {
                if (Directory.Exists(((ENDirectorioScan)conf[i]).Origen))
                {
                    DirectoryInfo di = new DirectoryInfo(((ENDirectorioScan)conf[i]).Origen);

                    FileInfo[] ficheros = null;


                    // Only the exact string "true" enables the recursive search; "True" or any
                    // other value lists the top level only.
                    if (opciones.Subdirectorios == "true")
                    {
                        ficheros = di.GetFiles("*.*", SearchOption.AllDirectories)
                            .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                            .OrderBy(p => p.LastWriteTime)
                            .ToArray();
                    }
                    else
                    {
                        ficheros = di.GetFiles()
                            .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                            .OrderBy(p => p.LastWriteTime)
                            .ToArray();
                    }

                    if (ficheros.Length > 0)
                    {
                        FormFileProvider.ConvertToFormFileCollection(ficheros);
                        var result = await uploadController.UploadMultipleFilesToInboxAsync(ficheros, ((ENDirectorioScan)conf[i]).Destino, ((ENDirectorioScan)conf[i]).Origen);

                        // The OK and bad-request checks must stay ahead of the 207 branch, since
                        // both of those result types are ObjectResults too and would otherwise be
                        // tested for status 207.
                        if (result is Microsoft.AspNetCore.Mvc.OkResult || result is Microsoft.AspNetCore.Mvc.OkObjectResult)
                        {
                            var okObjectResult = result as Microsoft.AspNetCore.Mvc.OkObjectResult;
                            CLogs.write(okObjectResult != null ? okObjectResult.Value.ToString() : "Archivos subidos correctamente.");
                        }
                        else if (result is Microsoft.AspNetCore.Mvc.BadRequestObjectResult badRequestResult)
                        {
                            CLogs.writeError(badRequestResult.Value.ToString());
                        }
                        else if (result is Microsoft.AspNetCore.Mvc.ObjectResult objectResult && objectResult.StatusCode == 207)
                        {
                            // Partial success: the value is read dynamically, so it must expose
                            // UploadedFiles and FailedFiles as string lists or a runtime binder
                            // exception escapes to the profile-level catch.
                            List<string> uploaded = ((dynamic)objectResult.Value).UploadedFiles;
                            List<string> failed = ((dynamic)objectResult.Value).FailedFiles;

                            if (uploaded.Count > 0)
                            {
                                CLogs.write("Se subieron los siguientes archivos: " + string.Join(", ", uploaded));
                            }
                            if (failed.Count > 0)
                            {
                                CLogs.writeError("No se pudo subir ninguno de los siguientes archivos: " + string.Join(", ", failed));
                            }
                        }
                        else
                        {
                            CLogs.writeError("Respuesta no reconocida.");
                        }
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");
                    }
                    // Pruning runs whether or not files were found or uploaded; a non-numeric
                    // NumeroDiasEnProcesados throws here and stops the remaining entries for this
                    // profile.
                    DeleteFiles(((ENDirectorioScan)conf[i]).Origen, Int32.Parse(opciones.NumeroDiasEnProcesados));
                }
                else
                {
                    CLogs.writeError("El directorio " + ((ENDirectorioScan)conf[i]).Origen + " no existe.");
                }

            }
        }

        /// <summary>
        /// Same scan and upload flow as the inbox phase, but uploading to a remote folder path; the
        /// upload goes ahead only if the path is still valid and its keyword template has no
        /// required keywords, and each refusal is logged with the readable path.
        /// </summary>
        private async Task ProcessZalridexDirectories(ArrayList conf, ENOpciones opciones)
        {
            for (int i = 0; i < conf.Count; i++)
            {
                if (Directory.Exists(((ENZalridex)conf[i]).Origen))
                {
                    DirectoryInfo di = new DirectoryInfo(((ENZalridex)conf[i]).Origen);
                    // Readable remote path used only in log messages, joining the non-empty levels
                    // with a trailing slash: archivador "A", empty categoria, tipo "T" and null
                    // subtipo give "A/T/".
                    string path = (!string.IsNullOrEmpty(((ENZalridex)conf[i]).Archivador) ? ((ENZalridex)conf[i]).Archivador + "/" : "") +
                                    (!string.IsNullOrEmpty(((ENZalridex)conf[i]).Categoria) ? ((ENZalridex)conf[i]).Categoria + "/" : "") +
                                        (!string.IsNullOrEmpty(((ENZalridex)conf[i]).Tipo) ? ((ENZalridex)conf[i]).Tipo + "/" : "") +
                                            (!string.IsNullOrEmpty(((ENZalridex)conf[i]).Subtipo) ? ((ENZalridex)conf[i]).Subtipo + "/" : "");

                    FileInfo[] ficheros;

                    if (opciones.Subdirectorios == "true")
                    {
                        ficheros = di.GetFiles("*.*", SearchOption.AllDirectories)
                            .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                            .OrderBy(p => p.LastWriteTime)
                            .ToArray();
                    }
                    else
                    {
                        ficheros = di.GetFiles()
                            .Where(p => (p.Attributes & FileAttributes.Hidden) == 0)
                            .OrderBy(p => p.LastWriteTime)
                            .ToArray();
                    }

                    if (ficheros.Length > 0)
                    {
                        // Path and keyword checks are made only when there are files to send;
                        // pruning below runs in every case.
                        if (await uploadController.IsPathValid((ENZalridex)conf[i]))
                        {
                            if (!await uploadController.HasPathRequiredKeywordsAsync((ENZalridex)conf[i]))
                            {
                                var result = await uploadController.UploadMultipleFilesToFolderAsync(ficheros, (ENZalridex)conf[i]);

                                if (result is Microsoft.AspNetCore.Mvc.OkResult || result is Microsoft.AspNetCore.Mvc.OkObjectResult)
                                {
                                    var okObjectResult = result as Microsoft.AspNetCore.Mvc.OkObjectResult;
                                    CLogs.write(okObjectResult != null ? okObjectResult.Value.ToString() : "Archivos subidos correctamente.");
                                }
                                else if (result is Microsoft.AspNetCore.Mvc.BadRequestObjectResult badRequestResult)
                                {
                                    CLogs.writeError(badRequestResult.Value.ToString());
                                }
                                else if (result is Microsoft.AspNetCore.Mvc.ObjectResult objectResult && objectResult.StatusCode == 207)
                                {
                                    List<string> uploaded = ((dynamic)objectResult.Value).UploadedFiles;
                                    List<string> failed = ((dynamic)objectResult.Value).FailedFiles;

                                    if (uploaded.Count > 0)
                                    {
                                        CLogs.write("Se subieron los siguientes archivos: " + string.Join(", ", uploaded));
                                    }
                                    if (failed.Count > 0)
                                    {
                                        CLogs.writeError("No se pudo subir ninguno de los siguientes archivos: " + string.Join(", ", failed));
                                    }
                                }
                                else
                                {
                                    CLogs.writeError("Respuesta no reconocida.");
                                }
                            }
                            else
                            {
                                CLogs.writeError("El servicio no ha podido subir los archivos porque la plantilla de keywords asociada a ruta de destino " + path + " contiene keywords requeridas.\n");
                            }
                        }
                        else
                        {
                            CLogs.writeError("El servicio no ha podido subir los archivos porque la ruta " + path + " ha dejado de ser válida.");
                        }
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");
                    }

                    DeleteFiles(((ENZalridex)conf[i]).Origen, Int32.Parse(opciones.NumeroDiasEnProcesados));
                }
                else
                {
                    CLogs.writeError("El directorio " + ((ENZalridex)conf[i]).Origen + " no existe.");
                }
            }

        }

        /// <summary>
        /// For each download entry whose remote path is still valid, fetches documents newer than
        /// its stored timestamp, saves them locally and advances the timestamp on success. Unlike
        /// the upload phases, each entry has its own try/catch, so one failure does not stop the
        /// rest.
        /// </summary>
        private async Task ProcessDownloadDirectories(ArrayList conf, ENOpciones opciones)
        {

            for (int i = 0; i < conf.Count; i++)
            {
                var now = DateTime.UtcNow;

                string path = (!string.IsNullOrEmpty(((ENDownload)conf[i]).Archivador) ? ((ENDownload)conf[i]).Archivador + "/" : "") +
                                    (!string.IsNullOrEmpty(((ENDownload)conf[i]).Categoria) ? ((ENDownload)conf[i]).Categoria + "/" : "") +
                                        (!string.IsNullOrEmpty(((ENDownload)conf[i]).Tipo) ? ((ENDownload)conf[i]).Tipo + "/" : "") +
                                            (!string.IsNullOrEmpty(((ENDownload)conf[i]).Subtipo) ? ((ENDownload)conf[i]).Subtipo + "/" : "");

                try
                {
                    DirectoryInfo di = new DirectoryInfo(((ENDownload)conf[i]).Destino);

                    if (await uploadController.IsPathValid((ENDownload)conf[i]))
                    {
                        // Comprobamos el TimeStamp
                        string taString = ((ENDownload)conf[i]).TimeStamp;

                        // An empty stored timestamp becomes null. The value is parsed with the
                        // current culture, matching how it is written below, so a culture change
                        // between passes can make parsing throw, which the catch below logs.
                        DateTime? timeAgo = string.IsNullOrEmpty(taString) ? null : (DateTime?)DateTime.Parse(taString);

                        // The new timestamp is the time of this query, so documents added while it
                        // downloads are asked for again next pass.
                        string consulta = DateTime.UtcNow.ToString();
                        var documentsInfo = await downloadController.GetDocumentsByPathAsync((ENDownload)conf[i], timeAgo);

                        if (documentsInfo.Count > 0)
                        {
                            var downloadSuccess = await downloadController.DownloadMultipleFilesToLocalFolderAsync(documentsInfo, (ENDownload)conf[i]);

                            // The timestamp advances only on a reported success, so a failed
                            // download retries the same period next pass; an empty result also
                            // leaves it unchanged.
                            if (downloadSuccess)
                            {
                                ((ENDownload)conf[i]).TimeStamp = consulta;
                                // Persists the new timestamp so the next pass, or the next start
                                // of the service, asks only for later documents.
                                directoriesController.UpdateDownloadDirectoryTimeStamp((ENDownload)conf[i]);
                            }
                        }
                        else
                        {
                            CLogs.write("No hay ficheros a tratar.");
                        }
                    }
                    else
                    {
                        CLogs.writeError("La descarga de ficheros se ha omitido porque la ruta de origen " + path + " ha dejado de ser válida. Algunos elementos han dejado de existir o han sido movidos.");
                    }

                }
                catch (Exception ex)
                {
                    // Logs and continues with the next download entry.
                    CLogs.writeError("Ha ocurrido un error inesperado durante la descarga de la ruta " + path + ". Exception:" + ex.Message);
                }

            }

        }
        /// <summary>
        /// Disposes the component container when disposing explicitly, then lets ServiceBase
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the same service name as InitializeComponents.
        /// </summary>
        private void InitializeComponent()
        {
            this.ServiceName = "OD-ZalridexDesktop";
        }
    }
}
