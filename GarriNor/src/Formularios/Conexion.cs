/*
 * Signs the account in and out and shows the connection state. Connecting sends the typed
 * credentials to ClientController.Login. If a second factor is required, the form saves the
 * credentials, shows a QR from GenerateDoubleAuthQR and reveals the code field, whose validation
 * finishes the sign-in. Success sets the static flags on PanelControl and asks the hosting
 * PanelControl, when there is one, to enable or disable its views. Disconnecting saves only the
 * e-mail.
 */
using GarriNor.Clases;
using GarriNor.Dtos.Login;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
    /// <summary>
    /// Sign-in of the account: e-mail and password, connect and disconnect, and the second factor
    /// when the server asks for it.
    /// </summary>
    public class Conexion : Form
    {
        private Label lbl_titulo;
        private PictureBox pb_icono;
        private TextBox tb_email;
        private TextBox tb_password;
        private TextBox tb_codigo;
        private Label lbl_codigo;
        private Label lbl_estado;
        private PictureBox pb_conectar;
        private PictureBox pb_desconectar;
        private PictureBox pb_validar;

        /// <summary>
        /// Taken from Program.ServiceProvider; GetService yields null when no ClientController is
        /// registered.
        /// </summary>
        private ClientController clientController = Program.ServiceProvider.GetService<ClientController>();

        public Conexion()
        {
            InitializeComponent();
            // The fields start with the saved e-mail and password. The state shown comes from
            // PanelControl's static flags, not from a new login.
            ENCliente cliente = clientController.GetClientConfig();
            tb_email.Text = cliente.Email;
            tb_password.Text = cliente.Password;
            MostrarEstado();
        }

        /// <summary>
        /// The connection state known to the control panel when this view is built.
        /// </summary>
        public bool GetConexion()
        {
            // Reads static PanelControl state, so every Conexion instance reports the same value.
            return PanelControl.isConnected;
        }

        public bool IsAdmin()
        {
            return PanelControl.hasAdmin;
        }

        public bool HasDM()
        {
            return PanelControl.hasDigitalmail;
        }

        private async void pb_conectar_MouseClick(object sender, MouseEventArgs e)
        {
            // The e-mail is trimmed for both the check and the request, while the password is sent
            // as typed.
            if (tb_email.Text.Trim() == string.Empty || tb_password.Text == string.Empty)
            {
                MessageBox.Show("Introduzca el usuario y la contraseña.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                ENCliente cliente = new ENCliente { Email = tb_email.Text.Trim(), Password = tb_password.Text };
                LoginResponseDto login = await clientController.Login(cliente);
                if (login.RequiresDoubleAuth)
                {
                    // The credentials are saved without tokens and the state is marked
                    // disconnected before the QR dialog, which is modal to this form. The code
                    // controls appear only after that dialog closes.
                    clientController.SetClientConfig(cliente);
                    Desconectado();
                    using (DobleFactorQR qr = new DobleFactorQR((await clientController.GenerateDoubleAuthQR()).QrCode))
                        qr.ShowDialog(this);
                    lbl_codigo.Visible = tb_codigo.Visible = pb_validar.Visible = true;
                    tb_codigo.Focus();
                    return;
                }
                if (!login.Success)
                {
                    MessageBox.Show("Usuario o contraseña incorrectos.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Tokens from the answer go into the saved config before Conectado checks admin
                // rights.
                cliente.AuthToken = login.Token;
                cliente.RefreshToken = login.RefreshToken;
                clientController.SetClientConfig(cliente);
                await Conectado(cliente);
            }
            catch (Exception ex)
            {
                // A failure in login, QR generation or the admin check is logged and shown as one
                // generic message.
                CLogs.writeError("Error al conectar: " + ex.Message);
                MessageBox.Show("No se ha podido conectar con Zalridex.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private async void pb_validar_MouseClick(object sender, MouseEventArgs e)
        {
            try
            {
                // A false answer keeps the code controls visible for another try.
                if (!await clientController.VerifyOTPAndUpdateToken(tb_codigo.Text.Trim()))
                {
                    MessageBox.Show("El código no es válido.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                lbl_codigo.Visible = tb_codigo.Visible = pb_validar.Visible = false;
                tb_codigo.Text = "";
                // The config is read back from the controller rather than built from the text
                // boxes.
                await Conectado(clientController.GetClientConfig());
            }
            catch (Exception ex)
            {
                CLogs.writeError("Error al validar el código: " + ex.Message);
                MessageBox.Show("No se ha podido validar el código.", "Zalridex Desktop", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void pb_desconectar_MouseClick(object sender, MouseEventArgs e)
        {
            // A new ENCliente keeps only the e-mail, and its defaults leave the password and both
            // tokens empty.
            clientController.SetClientConfig(new ENCliente { Email = tb_email.Text.Trim() });
            tb_password.Text = "";
            Desconectado();
        }

        /// <summary>
        /// Shows the state that ConfSubida.xml holds once its tokens are cleared.
        /// </summary>
        private void Desconectado()
        {
            // Clears hasAdmin as well as isConnected. The hosting panel, reached through two
            // parent levels, is called with false, false and the current mail flag, and nothing is
            // called when the form stands alone.
            PanelControl.isConnected = false;
            PanelControl.hasAdmin = false;
            MostrarEstado();
            (Parent?.Parent as PanelControl)?.HabilitarVisualizacion(false, false, PanelControl.hasDigitalmail);
        }

        private async System.Threading.Tasks.Task Conectado(ENCliente cliente)
        {
            PanelControl.isConnected = true;
            // hasAdmin comes from the server for the given client and is set after isConnected.
            PanelControl.hasAdmin = await clientController.IsClientAdmin(cliente);
            MostrarEstado();
            (Parent?.Parent as PanelControl)?.HabilitarVisualizacion(true, PanelControl.hasAdmin, PanelControl.hasDigitalmail);
        }

        /// <summary>
        /// When the form is hosted inside the panel, TopLevel is false and the borderless style
        /// from InitializeComponent is kept.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // Shown on its own (from the tray) rather than inside the control panel.
            if (TopLevel)
                FormBorderStyle = FormBorderStyle.FixedDialog;
            base.OnLoad(e);
        }

        private void MostrarEstado()
        {
            pb_icono.BackgroundImage = PanelControl.isConnected ? Resources.icon_conexion : Resources.icon_desconexion;
            lbl_estado.Text = PanelControl.isConnected ? "Conectado" : "Desconectado";
        }

        private void InitializeComponent()
        {
            lbl_titulo = new Label { Text = "Conexión", Location = new Point(60, 20), AutoSize = true, Font = new Font("Microsoft Sans Serif", 14F), BackColor = Color.Transparent };
            pb_icono = new PictureBox { Location = new Point(20, 18), Size = new Size(32, 32), BackgroundImageLayout = ImageLayout.Stretch };
            lbl_estado = new Label { Location = new Point(60, 50), AutoSize = true, BackColor = Color.Transparent };
            Label lbl_email = new Label { Text = "Usuario", Location = new Point(60, 100), AutoSize = true, BackColor = Color.Transparent };
            tb_email = new TextBox { Name = "tb_email", Location = new Point(160, 97), Width = 300 };
            Label lbl_password = new Label { Text = "Contraseña", Location = new Point(60, 140), AutoSize = true, BackColor = Color.Transparent };
            tb_password = new TextBox { Name = "tb_password", Location = new Point(160, 137), Width = 300, UseSystemPasswordChar = true };
            lbl_codigo = new Label { Text = "Código", Location = new Point(60, 240), AutoSize = true, Visible = false, BackColor = Color.Transparent };
            tb_codigo = new TextBox { Name = "tb_codigo", Location = new Point(160, 237), Width = 120, Visible = false };
            pb_conectar = BotonImagen.Crear("pb_conectar", new Point(160, 180), Resources.b_conectar_reposo, Resources.b_conectar_over, Resources.b_conectar_press, pb_conectar_MouseClick);
            pb_desconectar = BotonImagen.Crear("pb_desconectar", new Point(300, 180), Resources.b_desconectar_reposo, Resources.b_desconectar_over, Resources.b_desconectar_press, pb_desconectar_MouseClick);
            pb_validar = BotonImagen.Crear("pb_validar", new Point(300, 234), Resources.b_validar_reposo, Resources.b_validar_over, Resources.b_validar_press, pb_validar_MouseClick);
            pb_validar.Visible = false;
            new ToolTip().SetToolTip(pb_conectar, "Conectar");
            new ToolTip().SetToolTip(pb_desconectar, "Desconectar");
            new ToolTip().SetToolTip(pb_validar, "Validar código");

            SuspendLayout();
            BackgroundImage = Resources.fondo_conexion;
            BackColor = Color.White;
            ClientSize = new Size(691, 403);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Conexion";
            Text = "Conexión";
            Controls.AddRange(new Control[] { lbl_titulo, pb_icono, lbl_estado, lbl_email, tb_email, lbl_password, tb_password, pb_conectar, pb_desconectar, lbl_codigo, tb_codigo, pb_validar });
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
