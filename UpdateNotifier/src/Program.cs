/*
 * Finishes an update and relaunches the application from the executable's own folder. It registers
 * a URL protocol for GarriNor.exe, deletes UpdateConfig.config, re-registers the shell context
 * menu entries, makes sure the OD-ZalridexDesktop Windows service is running, and then starts
 * GarriNor.exe. A failure in the first block is logged and the later steps still run.
 */
using GarriNor;
using GarriNor.Clases;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

namespace UpdateNotifier
{
    class Program
    {
        public static void Main(string[] args)
        {
            // Stays empty if resolving the assembly location throws, and the config deletion below
            // checks for that case.
            string sPath = "";

            try
            {
                
                // GarriNor.exe and UpdateConfig.config are looked up in this folder.
                sPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

                // registro propio para lanzar desde otras aplicaciones.
                GarriNor.Clases.CWinRegistry cregistry = new GarriNor.Clases.CWinRegistry("Zalridex", sPath + @"\GarriNor.exe");
                cregistry.set_RegistryProtocol();


            }
            catch (Exception ex)
            {
                // The error is only logged, so execution goes on to the second block.
                CLogs.writeError("UPDATENOTIFIER: " + ex.Message);
            }
            try
            {
                // Libramos el fichero de configuración
                if (sPath != string.Empty)
                {
                    if (System.IO.File.Exists(sPath + @"\UpdateConfig.config"))
                        System.IO.File.Delete(sPath + @"\UpdateConfig.config");
                }

                // Actualizamos el menú contextual
                try
                {
                    // Failures here are swallowed so the registration calls below still run.
                    GarriNor.Clases.CContextMenu.Unregister("*", "aInbox", true);
                    GarriNor.Clases.CContextMenu.Unregister("*", "aZalridex", true);
                }
                catch (Exception e)
                {
                }

                try
                {
                    // These calls have their own try, so a failure here doesn't block starting the
                    // service or launching the app.
                    GarriNor.Clases.CContextMenu.setContextMenu(sPath + @"\GarriNor.exe");
                    GarriNor.Clases.CContextMenu.setZalridexContextMenu(sPath + @"\GarriNor.exe");
                }
                catch (Exception e)
                {
                    
                }

                // Passing false selects the start branch, so the service is started if it is not
                // already running.
                gestionServicio(false);


                // arrancamos la aplicación
                System.Diagnostics.Process.Start(sPath + @"\GarriNor.exe");

            }
            catch (Exception ex)
            {
                CLogs.writeError("UPDATENOTIFIER: " + ex.Message);
            }

        }

        /// <summary>
        /// With parar true the service is stopped, and with false it is started. Each branch waits
        /// up to 20 seconds for the target status, and any exception, such as a timeout, is
        /// swallowed.
        /// </summary>
        private static void gestionServicio(bool parar)
        {
            try
            {
                // The if/else below is the body of this using, so the controller is disposed after
                // it.
                using (System.ServiceProcess.ServiceController sc = new System.ServiceProcess.ServiceController("OD-ZalridexDesktop"))

                if (parar)
                {
                    if (sc.Status != System.ServiceProcess.ServiceControllerStatus.Stopped)
                    {
                        sc.Stop();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(20));
                    }
                }
                else
                {
                    if (sc.Status != System.ServiceProcess.ServiceControllerStatus.Running)
                    {
                        sc.Start();
                        sc.WaitForStatus(System.ServiceProcess.ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                    }
                }
            }
            catch (Exception ex)
            { }
        }
    }
}
