/*
 * Runs the app as a tray icon around a hidden form. The constructor first writes an IE browser
 * emulation value based on the installed IE version. It then checks the client connection, builds
 * the tray context menu, shows whether an update file exists and starts watching for that file.
 * The connection state in flagConexion and isAdmin sets the tray icon and which menu items are
 * enabled; it is checked again on each timer tick and before the control panel opens. Closing or
 * minimizing the form hides it to the tray. The upload routines walk the configured folders and
 * pass their files to the upload controller.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.ServiceProcess;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    public partial class Principal : Form
    {
        /// <summary>
        /// Static, so every Principal instance shares it; ComprobacionClienteAsync sets it, and
        /// OnDeleted and the control panel openers read whatever the last check left.
        /// </summary>
        static bool flagConexion;
        private MenuItem menuItem_Salir = new MenuItem();
        private MenuItem menuItem_Acerca = new MenuItem();
        private MenuItem menuItem_Admin = new MenuItem();
        private MenuItem menuItem_Abrir = new MenuItem();
        private MenuItem menuItem_Separator1 = new MenuItem();
        private MenuItem menuItem_Separator2 = new MenuItem();
        private MenuItem menuItem_Historial = new MenuItem();
        private MenuItem menuItem_Digitalmail = new MenuItem();
        private MenuItem menuItem_Subidas = new MenuItem();
        private MenuItem menuItem_Actualizar = new MenuItem();
        private ContextMenu contextMenu = new ContextMenu();
        private DirectoriesController directoriesController = new DirectoriesController();
        private UploadController uploadController = new UploadController();
        private System.IO.FileSystemWatcher watcher = new System.IO.FileSystemWatcher();
        /// <summary>
        /// Resolved from Program.ServiceProvider when the field is initialized, before the
        /// constructor body runs; GetService returns null if ClientController is not registered.
        /// </summary>
        private ClientController clientController = Program.ServiceProvider.GetService<ClientController>();
        private Icon logout = Resources.DigitalLogin_Disconnected;
        private Icon login = Resources.DigitalLogin_Connected;
        /// <summary>
        /// isAdmin is written only by ComprobacionClienteAsync; all three flags are handed to
        /// PanelControl both as static fields and as constructor arguments.
        /// </summary>
        private bool isAdmin = false, isCloud = false, hasDM = false;

        public Principal()
        {
            // Must run first: it creates TrayIcon and CheckConnectionTimer, which the calls below
            // use.
            this.InitializeComponent();
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            try
            {
                //Obtener versión de IE
                RegistryKey keyIE = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Internet Explorer");
                // Only the first character of the installed version decides the emulation mode.
                // IE 10 and later keep "9.1x" in Version and their own version in svcVersion.
                // Any version text starting with "1" maps to 10000, "9" to 9000, "8" to 8000, and
                // everything else to 7000. A missing key or value, or an empty string, throws and
                // ends up in the catch below, so no emulation value is written.
                string verIE = (keyIE.GetValue("svcVersion") ?? keyIE.GetValue("Version")).ToString().Substring(0, 1);
                // Reached only if the read above succeeded; otherwise the key is left to the catch
                // path.
                keyIE.Close();

                // Exactly one set_ie* method runs per start, so the value written by the latest
                // run replaces the earlier one.
                switch (verIE)
                {
                    case "1":
                        set_ie10();
                        break;
                    case "9":
                        set_ie9();
                        break;
                    case "8":
                        set_ie8();
                        break;
                    default:
                        set_ie7();
                        break;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("No se puede acceder al registro de windows" + ex.Message);
            }

            // The returned task is not awaited, so the constructor goes on to build the menu while
            // the check is pending; the icon and menu updates after its first await happen later.
            ComprobacionClienteAsync();
            // Builds the context menu and hides the tray icon, overriding the Visible = true from
            // the designer code.
            setTrayApp();
            // Sets the update menu label from the file's current state before the watcher starts
            // reporting changes.
            comprobarActualizacion();
            setMonitorizacion();

            // The designer code already enables the timer; Start here keeps it running either way.
            CheckConnectionTimer.Start();
            GC.KeepAlive(CheckConnectionTimer);
        }

        private void set_ie8()
        {
            // FEATURE_BROWSER_EMULATION is keyed by executable file name, so the value only
            // applies while the process runs as GarriNor.exe. It is written under CurrentUser,
            // which needs no machine-wide rights.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            // The value is given as text, but the DWord kind makes SetValue store it as the number
            // 8000.
            key.SetValue("GarriNor.exe", "8000", RegistryValueKind.DWord);
            key.Close();
        }

        private void set_ie9()
        {
            // Same key and value name as set_ie8, with 9000 as the stored number.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            key.SetValue("GarriNor.exe", "9000", RegistryValueKind.DWord);
            key.Close();
        }

        private void set_ie10()
        {
            // Same key and value name as set_ie8, with 10000, chosen for any version text starting
            // with "1".
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            key.SetValue("GarriNor.exe", "10000", RegistryValueKind.DWord);
            key.Close();
        }

        private void set_ie7()
        {
            // Fallback for any version text not starting with "1", "9" or "8"; it stores 7000.
            RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("SOFTWARE\\Microsoft\\Internet Explorer\\MAIN\\FeatureControl\\FEATURE_BROWSER_EMULATION", RegistryKeyPermissionCheck.ReadWriteSubTree);
            key.SetValue("GarriNor.exe", "7000", RegistryValueKind.DWord);
            key.Close();
        }

        /// <summary>
        /// Sets the icon and the Abrir item from the client's validity. The Admin item follows the
        /// admin argument even when the client is invalid.
        /// </summary>
        public async Task editTrayIconVisualsAsync(bool admin)
        {
            //Este método cambia la imagen del tray y los botones de la lista de opciones dependiendo de si el cliente tiene conexion con el configurado o no
            ENCliente cliente = this.clientController.GetClientConfig();

            if (await clientController.IsClientValidAsync(cliente))
            {
                TrayIcon.Icon = login;
                menuItem_Abrir.Enabled = true;
            }
            else
            {
                TrayIcon.Icon = logout;
                menuItem_Abrir.Enabled = false;
            }
            menuItem_Admin.Enabled = admin;
        }

        /// <summary>
        /// Loads the stored client config and asks the controller whether it is valid. The
        /// "MenuAdministracion" permission is checked only for a valid client. In both branches
        /// Panel de control stays enabled, so the panel can always be opened. Digitalmail is
        /// disabled only in the invalid branch.
        /// </summary>
        public async Task ComprobacionClienteAsync()
        {
            ENCliente cliente = this.clientController.GetClientConfig();

            if (await clientController.IsClientValidAsync(cliente))
            {
                if (await clientController.HasSpecialPermission("MenuAdministracion"))
                {
                    menuItem_Admin.Enabled = true;
                    isAdmin = true;
                }
                else
                {
                    menuItem_Admin.Enabled = false;
                    isAdmin = false;
                }
                TrayIcon.Icon = login;
                menuItem_Abrir.Enabled = true;
                menuItem_Subidas.Enabled = true;
                flagConexion = true;
            }
            else
            {
                TrayIcon.Icon = logout;
                menuItem_Abrir.Enabled = false;
                menuItem_Subidas.Enabled = true;
                menuItem_Digitalmail.Enabled = false;
                menuItem_Admin.Enabled = false;
                flagConexion = false;
            }
        }

        /// <summary>
        /// Update detection rests only on whether UpdateConfig.config exists beside the running
        /// assembly. For example, C:\App\GarriNor.exe leads to a check for
        /// C:\App\UpdateConfig.config.
        /// </summary>
        private void comprobarActualizacion()
        {
            if (File.Exists(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + @"\UpdateConfig.config"))
            {
                menuItem_Actualizar.Text = "Actualización disponible";
                menuItem_Actualizar.Enabled = true;
            }
            else
            {
                menuItem_Actualizar.Text = "Última versión instalada";
                menuItem_Actualizar.Enabled = false;
            }
        }

        /// <summary>
        /// Setting Index moves an item inside contextMenu, so the AddRange order does not decide
        /// the result. Assigning 0 through 6 in turn gives the order Abrir, Admin, separator, Panel
        /// de control, separator, Acerca de, Cerrar. A Text of "-" draws an item as a separator
        /// line.
        /// </summary>
        private void setTrayApp()
        {
            // Crear menu de contexto       
            this.contextMenu.MenuItems.AddRange(new MenuItem[] { this.menuItem_Salir, this.menuItem_Acerca, this.menuItem_Admin, this.menuItem_Abrir, this.menuItem_Separator1, this.menuItem_Separator2, this.menuItem_Subidas });

            // Abrir Zalridex
            this.menuItem_Abrir.Index = 0;
            this.menuItem_Abrir.Text = "Abrir Zalridex";
            this.menuItem_Abrir.Click += new EventHandler(this.menuItem_Abrir_Click);

            // Panel de Administración
            this.menuItem_Admin.Index = 1;
            this.menuItem_Admin.Text = "Administración Zalridex";
            this.menuItem_Admin.Click += new EventHandler(this.menuItem_Admin_Click);

            //// Panel de control Separador 1
            this.menuItem_Separator1.Text = "-";
            this.menuItem_Separator1.Index = 2;

            //// Panel de control
            this.menuItem_Subidas.Text = "Panel de control";
            this.menuItem_Subidas.Index = 3;
            this.menuItem_Subidas.Enabled = true;
            this.menuItem_Subidas.Click += new EventHandler(this.menuItem_Subidas_Click);

            //// Separador 2
            menuItem_Separator2.Text = "-";
            menuItem_Separator2.Index = 4;

            //// Acerca de...
            this.menuItem_Acerca.Index = 5;
            this.menuItem_Acerca.Text = "Acerca de";
            this.menuItem_Acerca.Click += new EventHandler(this.menuItem_Acerca_Click);

            //// Salir
            this.menuItem_Salir.Index = 6;
            this.menuItem_Salir.Text = "Cerrar";
            this.menuItem_Salir.Click += new EventHandler(this.menuItem_Salir_Click);

            // seteo del menu de contexto
            this.TrayIcon.ContextMenu = this.contextMenu;

            // Hacer invisible la aplicacion
            this.TrayIcon.Visible = false;

            // Cambiar el test del trayicon
            this.TrayIcon.Text = "Zalridex";
        }

        /// <summary>
        /// The EnableRaisingEvents guard keeps a second call from attaching the handlers twice. The
        /// Filter limits events to a file named exactly UpdateConfig.config in the assembly folder,
        /// without subdirectories. Any failure while configuring the watcher is logged, and
        /// watching stays off.
        /// </summary>
        private void setMonitorizacion()
        {
            if (!watcher.EnableRaisingEvents)
            {
                try
                {
                    string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    watcher.Path = dir;
                    watcher.NotifyFilter = NotifyFilters.LastAccess | NotifyFilters.LastWrite | NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.Attributes | NotifyFilters.CreationTime | NotifyFilters.Security;
                    watcher.Filter = "UpdateConfig.config";

                    // Add event handlers.
                    watcher.Created += new FileSystemEventHandler(OnCreated);
                    watcher.Deleted += new FileSystemEventHandler(OnDeleted);

                    // Begin watching.
                    watcher.EnableRaisingEvents = true;
                }
                catch (Exception ex)
                {
                    CLogs.writeError("Ocurrió un error al notificar la actualización");
                    CLogs.writeError(ex.Message);
                }
            }
        }
        // Define the event handlers.
        private void OnCreated(Object source, System.IO.FileSystemEventArgs e)
        {
            // Mirrors the "available" branch of comprobarActualizacion when the update file
            // appears.
            menuItem_Actualizar.Text = "Actualización disponible";
            menuItem_Actualizar.Enabled = true;
        }

        private void OnDeleted(Object source, System.IO.FileSystemEventArgs e)
        {
            // Mirrors the "installed" branch of comprobarActualizacion when the update file is
            // removed.
            menuItem_Actualizar.Text = "Última versión instalada";
            menuItem_Actualizar.Enabled = false;

            //En caso de actualizarse y cambiar el cliente, editar la imagen del tray
            this.TrayIcon.Icon = flagConexion ? login : logout;
        }

        //Controller events
        //Cerrar
        private void menuItem_Salir_Click(Object Sender, EventArgs e)
        {
            //Cerrar y finalizar
            this.CheckConnectionTimer.Dispose();
            // The icon is hidden before exiting so it does not stay in the notification area;
            // Application.Exit closes the form with ApplicationExitCall, which
            // Principal_FormClosing lets through.
            this.TrayIcon.Visible = false;
            Application.Exit();
        }

        //Actualizar
        private void menuItem_Actualizar_Click(Object Sender, EventArgs e)
        {
            try
            {
                // Starts wyUpdate.exe from the assembly folder, then exits the same way as Cerrar;
                // if Process.Start throws, the exit lines are skipped and the app keeps running.
                string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                string path = dir + @"\wyUpdate.exe";
                Process.Start(path);

                this.CheckConnectionTimer.Dispose();
                this.TrayIcon.Visible = false;
                Application.Exit();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Error en el proceso del lanzamiento del actualizador");
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
                MessageBox.Show("No se ha podido ejecutar el actualizador.");
            }
        }

        //Abrir
        private void menuItem_Abrir_Click(Object Sender, EventArgs e)
        {
            try
            {
                //Verifica si el cliente está disponible desde la comprobación inicial y lanza el open
                ENCliente cliente = clientController.GetClientConfig();
                // Whether a valid client can be opened is left to OpenZalridex; any exception is
                // only logged, with its TargetSite.
                clientController.OpenZalridex(cliente);
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        //Digitalmail
        private void menuItem_Digitalmail_Click(Object Sender, EventArgs e)
        {
            try
            {
                // Reads the client config; a failure to read it is logged.
                ENCliente cliente = this.clientController.GetClientConfig();
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        //Configuración
        private void menuItem_Conf_Click(Object Sender, EventArgs e)
        {
            // Opened modally with this form as owner, so the call blocks until the dialog closes.
            Conexion formulario1 = new Conexion();
            //abre conexion formulario
            formulario1.ShowDialog(this);
        }

        //Panel Admin
        private void menuItem_Admin_Click(Object Sender, EventArgs e)
        {
            //Verifica si el cliente está disponible desde la comprobación inicial y el usuario tiene permisos segun las configuraciones y lanza el open
            try
            {
                // Permission handling is left to OpenAdminSection; exceptions are logged and the
                // form stays as it is.
                ENCliente c = clientController.GetClientConfig();
                clientController.OpenAdminSection(c);
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }
        //Acerca de
        private void menuItem_Acerca_Click(Object Sender, EventArgs e)
        {
            try
            {
                // Opens the address through the shell's default handler; any exception, such as no
                // browser being associated, shows the notice below.
                System.Diagnostics.Process.Start("http://www.docsuite.example/");
            }
            catch (Exception)
            {
                MessageBox.Show("No tiene asociado un explorador predeterminado para ejecutar archivos con extensión .html\n Esto es necesario para ejecutar la búsqueda.", "Aviso",
 MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        //Facilitador
        public void trayIconVisible(bool visible)
        {
            // Lets code outside this form show or hide the tray icon.
            this.TrayIcon.Visible = visible;
        }

        //Panel de control
        private void menuItem_Subidas_Click(Object Sender, EventArgs e)
        {
            // Hides the tray icon while the modal panel is open.
            this.TrayIcon.Visible = false;
        
            // Not awaited, so flagConexion and isAdmin passed below may still hold the previous
            // check's results.
            this.ComprobacionClienteAsync();
            // Comprobar si hay actualizaciones 
            string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            bool DG_update = false;

            // Same existence check as comprobarActualizacion, repeated so the panel gets the
            // current state.
            if (System.IO.File.Exists(dir + @"\UpdateConfig.config"))
            {
                DG_update = true;
            }

            // The static PanelControl fields are set before construction so they hold these values
            // when the panel's constructor runs; the using block disposes the panel once
            // ShowDialog returns.
            PanelControl.hasAdmin = isAdmin;
            PanelControl.hasDigitalmail = hasDM;
            PanelControl.hasCloud = isCloud;
            //Panel de control
            using (PanelControl pc = new PanelControl(flagConexion, DG_update, isCloud, isAdmin, hasDM))
                pc.ShowDialog(this);
        }

        private void Principal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Every close except a Windows shutdown or the "Cerrar" menu (Application.Exit) is
            // cancelled and turned into hiding to the tray. It also stops the periodic connection
            // check.
            if (e.CloseReason != CloseReason.WindowsShutDown && e.CloseReason != CloseReason.ApplicationExitCall)
            {
                // Cancelling keeps the form and the tray icon alive; Hide then removes the window
                // from view.
                e.Cancel = true;
                CheckConnectionTimer.Stop();
                this.ShowInTaskbar = false;
                this.TrayIcon.Visible = true;
                Hide();
            }
        }

        //Reacción al minimizar el formulario, por defecto, se minimizará en la barra de tareas del trayicon (abajo a la derecha)
        private void Principal_Resize(object sender, EventArgs e)
        {
            // Any minimize, including the one done by Principal_Load, hides the form and shows the
            // tray icon.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.ShowInTaskbar = false;
                this.TrayIcon.Visible = true;
                this.Hide();
            }
        }
        //Fin de las reacciones

        //Eventos de controladores
        private void Principal_Load(object sender, EventArgs e)
        {
            // Setting Minimized raises Resize, so the form goes straight to the tray when it
            // loads.
            this.WindowState = FormWindowState.Minimized;
        }

        //Temporizador para la comprobación de la conexión
        private void CheckConnectionTimer_Tick(object sender, EventArgs e)
        {
            // The designer code sets the interval to 600000 ms, so with the timer running this
            // check repeats every ten minutes; the task is not awaited.
            this.ComprobacionClienteAsync();
        }       

        //Zalridex
        private async Task uploadTaskNowAsync()
        {
            // Options are read once and used for every folder below.
            OptionsController optionsController = new OptionsController();
            ENOpciones opciones = new ENOpciones();
            opciones = optionsController.getOptions();

            // Each entry is cast to ENDirectorioScan; Origen is the folder read and Destino is
            // passed to the inbox upload.
            ArrayList conf = directoriesController.GetAllScanDirectories();
            for (int i = 0; i < conf.Count; i++)
            {
                ENDirectorioScan item = (ENDirectorioScan)conf[i];
                if (Directory.Exists(item.Origen))
                {
                    System.IO.DirectoryInfo sourceFolder = new DirectoryInfo(item.Origen);
                    System.IO.FileInfo[] files  = null;

                    // Only the exact text "true" turns on the recursive search; "True" or an empty
                    // value lists the top folder only.
                    if (opciones.Subdirectorios == "true")
                    {
                        // Files are ordered by LastWriteTime, oldest first, so they are handed to
                        // the upload in that order.
                        files = sourceFolder.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else
                    {
                        files = sourceFolder.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }

                    if (files.Length != 0)
                    {
                        // Awaited, so scan folders upload one after another.
                        await uploadController.UploadMultipleFilesToInboxAsync(files, item.Destino, item.Origen);
                    }
                    else {
                        CLogs.write("No hay ficheros a tratar.");
                    }
                }
                else
                {
                    // A missing folder is logged and skipped, and the loop goes on to the next
                    // entry.
                    CLogs.writeError("El directorio " + item.Origen + " no existe.");
                }
            }

            // The scan folder list is emptied before conf is pointed at the Zalridex folder
            // list.
            conf.Clear();

            //zalridex
            conf = directoriesController.GetAllZalridexDirectories();
            for (int i = 0; i < conf.Count; i++)
            {
                // Each entry of the second list is cast to ENZalridex and passed whole to the
                // folder upload.
                ENZalridex item = (ENZalridex)conf[i];
                if (Directory.Exists(item.Origen))
                {
                    System.IO.DirectoryInfo sourceFolder = new DirectoryInfo(item.Origen);
                    System.IO.FileInfo[] files = null;

                    if (opciones.Subdirectorios == "true")
                    {
                        files = sourceFolder.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else
                    {
                        files = sourceFolder.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }

                    if (files.Length != 0)
                    {
                        // This call is not awaited, so the loop moves on to the next folder while
                        // the upload runs.
                        uploadController.UploadMultipleFilesToFolderAsync(files, item);
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");
                    }
                }
                else
                {
                    CLogs.writeError("El directorio " + item.Origen + " no existe.");
                }
            }
        }

        /// <summary>
        /// Same walk as uploadTaskNowAsync, but synchronous: neither upload call is awaited, so
        /// each folder is handed off without waiting.
        /// </summary>
        private void uploadTask()
        {
            OptionsController optionsController = new OptionsController();
            ENOpciones opciones = new ENOpciones();
            opciones = optionsController.getOptions();

            ArrayList conf = directoriesController.GetAllScanDirectories();
            for (int i = 0; i < conf.Count; i++)
            {
                ENDirectorioScan item = (ENDirectorioScan)conf[i];
                if (Directory.Exists(item.Origen))
                {
                    System.IO.DirectoryInfo sourceFolder = new DirectoryInfo(item.Origen);
                    System.IO.FileInfo[] files = null;
                    if (opciones.Subdirectorios == "true")
                    {
                        files = sourceFolder.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else {
                        files = sourceFolder.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }

                    if (files.Length != 0)
                    {
                        uploadController.UploadMultipleFilesToInboxAsync(files, item.Destino, item.Origen);
                    }
                    else {
                        CLogs.write("No hay ficheros a tratar.");
                    }
                }
                else
                {
                    CLogs.writeError("El directorio " + item.Origen + " no existe.");
                }
            }

            // Empties the scan list before conf is pointed at the Zalridex folders.
            conf.Clear();
            conf = directoriesController.GetAllZalridexDirectories();
            for (int i = 0; i < conf.Count; i++)
            {
                ENZalridex item = (ENZalridex)conf[i];
                if (Directory.Exists(item.Origen))
                {
                    System.IO.DirectoryInfo sourceFolder = new DirectoryInfo(item.Origen);
                    System.IO.FileInfo[] files = null;
                    if (opciones.Subdirectorios == "true")
                    {
                        files = sourceFolder.GetFiles("*.*", SearchOption.AllDirectories).OrderBy(p => p.LastWriteTime).ToArray();
                    }
                    else
                    {
                        files = sourceFolder.GetFiles().OrderBy(p => p.LastWriteTime).ToArray();
                    }

                    if (files.Length != 0)
                    {
                        uploadController.UploadMultipleFilesToFolderAsync(files, item);
                    }
                    else
                    {
                        CLogs.write("No hay ficheros a tratar.");
                    }
                }
                else
                {
                    CLogs.writeError("El directorio " + item.Origen + " no existe.");
                }
            }
        }

        /// <summary>
        /// parar true stops the named Windows service and false starts it. Each call acts only if
        /// the status read once at the start differs from the target, and waits up to 20 seconds
        /// for the target state. A timeout, a missing service or missing rights raises an
        /// exception, which is logged.
        /// </summary>
        private void handleService(bool parar)
        {
            try
            {
                ServiceController service = new ServiceController("OD-ZalridexDesktop");
                if (parar)
                {
                    if (service.Status != ServiceControllerStatus.Stopped)
                    {
                        // Stopping                           
                        service.Stop();
                        service.WaitForStatus(ServiceControllerStatus.Stopped, TimeSpan.FromSeconds(20));
                    }
                }
                else
                {
                    if (service.Status != ServiceControllerStatus.Running)
                    {
                        // Starting                           
                        service.Start();
                        service.WaitForStatus(ServiceControllerStatus.Running, TimeSpan.FromSeconds(20));
                    }
                }
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        //Evito que el trayicon desaparezca al cerrar (X) el formulario por lanzar el tray de nuevo pulsando en el icono
        private void TrayIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Same sequence as menuItem_Subidas_Click: it hides the icon, starts a check without
            // awaiting it, reads the update file, and opens the panel modally.
            this.TrayIcon.Visible = false;

            this.ComprobacionClienteAsync();
            // Comprobar si hay actualizaciones 
            string dir = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            bool DG_update = false;

            if (System.IO.File.Exists(dir + @"\UpdateConfig.config"))
            {
                DG_update = true;
            }

            // Static fields set before the panel is built, matching the constructor arguments
            // passed next.
            PanelControl.hasAdmin = isAdmin;
            PanelControl.hasDigitalmail = hasDM;
            PanelControl.hasCloud = isCloud;
            //Panel de control
            using (PanelControl pc = new PanelControl(flagConexion, DG_update, isCloud, isAdmin,hasDM))
                pc.ShowDialog(this);
        }
    }
}
