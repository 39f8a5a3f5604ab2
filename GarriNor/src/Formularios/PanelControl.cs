/*
 * Runs a borderless main window whose left menu swaps one embedded view at a time into a content
 * panel. Static flags record which menu item is selected and outlive any single instance. Each
 * item's click handler follows the same order: set the flags, call MenuVisualControl to return
 * unselected items to their resting images, close MDI children, then call LoadFormInContentPanel
 * to dispose the old view and embed the new one. The constructor, the Load handler and
 * HabilitarVisualizacion decide whether the menu starts locked. The sync and close buttons use the
 * sincronizar and manualClosed flags, which decide whether closing minimizes the window, closes
 * it, or ends the message loop.
 */
using GarriNor.Properties;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GarriNor.Formularios
{
	public class PanelControl : System.Windows.Forms.Form
	{
		/// <summary>
		/// Menu state is static, so every PanelControl instance shares it and it survives closing
		/// and reopening the form. conexionMarcado starts true because the connection view is the
		/// first one loaded.
		/// </summary>
		private static bool conexionMarcado = true;

		/// <summary>
		/// This marks the send-to-inbox item as selected. Only Pb_envInbox_MouseClick sets it to
		/// true.
		/// </summary>
		private static bool scanMarcado = false;

		/// <summary>
		/// This marks the archive item as selected. Its hover and leave handlers check it before
		/// changing the image.
		/// </summary>
		private static bool archivarMarcado = false;

		/// <summary>
		/// This marks the download item as selected. It is set to true only in
		/// Pb_descargar_MouseClick.
		/// </summary>
		private static bool descargarMarcado = false;

		/// <summary>
		/// Only the close button sets this to true, just before Close. PanelControl_FormClosing
		/// reads it and clears it again.
		/// </summary>
		private static bool manualClosed = false;

		/// <summary>
		/// PbSubir_MouseClick sets this to true and setSincronizar can set it to either value. The
		/// Load handler and the close button branch on it.
		/// </summary>
		private static bool sincronizar = false;

		/// <summary>
		/// Each constructor call sets these, so the last PanelControl created decides the values
		/// that other code reads.
		/// </summary>
		public static bool hasAdmin = false;

		/// <summary>
		/// This is assigned from the hasDM argument in every constructor call.
		/// </summary>
		public static bool hasDigitalmail = false;

		/// <summary>
		/// Within this class, only MenuVisualControl reads this, to decide whether the
		/// send-to-inbox image is reset.
		/// </summary>
		public static bool hasCloud = false;

		/// <summary>
		/// The constructor stores its conexion argument here and then branches on it to lock or
		/// unlock the menu.
		/// </summary>
		public static bool isConnected = false;

		/// <summary>
		/// This is true only between a mouse press and release on the form or the header image.
		/// While it is false, MouseMove does nothing.
		/// </summary>
		private bool dragging;

		/// <summary>
		/// This is the cursor's position in screen coordinates at the moment of the press.
		/// </summary>
		private Point dragCursorPoint;

		/// <summary>
		/// This is the form's location at the press. Each move is added to this fixed point instead
		/// of to the current location, so small moves do not add up into drift.
		/// </summary>
		private Point dragFormPoint;

		/// <summary>
		/// This is copied from the constructor argument and decides only the update button's
		/// initial state.
		/// </summary>
		private bool actualizacionDisponible;

		/// <summary>
		/// This owns toolTip1, so Dispose can release it together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.PictureBox pictureBox1;

		private System.Windows.Forms.PictureBox pb_conexion;

		private System.Windows.Forms.PictureBox pb_envInbox;

		private System.Windows.Forms.PictureBox pb_archivar;

		private System.Windows.Forms.PictureBox pbClose;

		private System.Windows.Forms.PictureBox pbSincronizar;

		private System.Windows.Forms.PictureBox pbOpciones;

		private System.Windows.Forms.ToolTip toolTip1;

		private System.Windows.Forms.PictureBox pbActualizar;

		private System.Windows.Forms.Label labelVersion;

		/// <summary>
		/// This holds the connection, send-to-inbox, archive, download and sync items.
		/// </summary>
		private System.Windows.Forms.Panel panel_Navigation;

		/// <summary>
		/// This hosts the single embedded view that LoadFormInContentPanel replaces on each menu
		/// change.
		/// </summary>
		private System.Windows.Forms.Panel panel_Content;

		private System.Windows.Forms.PictureBox pb_descargar;

		/// <summary>
		/// Every argument defaults to false, so a call with no arguments gives a locked menu, no
		/// update button and no admin, cloud or digital mail flags.
		/// </summary>
		public PanelControl(bool conexion = false, bool _actualizacionDisponible = false, bool isCloud = false, bool isAdmin = false, bool hasDM = false)
		{
			// This must run first, because the rest of the constructor reads and changes controls
			// that it creates.
			this.InitializeComponent();
			PanelControl.hasAdmin = isAdmin;
			PanelControl.hasDigitalmail = hasDM;
			PanelControl.hasCloud = isCloud;
			this.actualizacionDisponible = _actualizacionDisponible;
			// Any API setting that contains "localhost" (a case-sensitive match) turns the version
			// label into a highlighted marker.
			if (Settings.Default.ZalridexAPI.Contains("localhost"))
			{
				this.labelVersion.Text = "Localhost version";
				this.labelVersion.BackColor = Color.FromArgb(255, 212, 42);
				this.labelVersion.Font = new System.Drawing.Font(this.labelVersion.Font, FontStyle.Bold);
				this.labelVersion.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			}
			// The designer starts the button hidden and showing the pressed image. With an update
			// available, it becomes visible, enabled and resting. Without one, it stays hidden and
			// is also disabled, so its mouse handlers do not change the image.
			if (this.actualizacionDisponible)
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_reposo;
				this.pbActualizar.Enabled = true;
				this.pbActualizar.Visible = true;
			}
			else
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_press;
				this.pbActualizar.Enabled = false;
			}
			PanelControl.isConnected = conexion;
			// Both branches pass the same admin and digital mail values, so only the connection
			// state decides whether the menu is enabled.
			if (PanelControl.isConnected)
			{
				this.HabilitarVisualizacion(true, isAdmin, hasDM);
			}
			else
			{
				this.HabilitarVisualizacion(false, isAdmin, hasDM);
			}
		}

		/// <summary>
		/// This enables or disables every menu item except connection. The connection image is set
		/// to selected in both branches.
		/// </summary>
		public void HabilitarVisualizacion(bool habilitar, bool admin, bool digitalmail)
		{
			// The enabled state of pbOpciones that this method sets is what PanelControl_Load
			// later checks to decide whether the menu is still locked. The marked flags are not
			// changed here.
			if (!habilitar)
			{
				pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_selected;
				pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_disabled;
				pb_archivar.Enabled = false;
				pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_disabled;
				pbSincronizar.Enabled = false;
				pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_off;
				pbOpciones.Enabled = false;
				pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_disabled;
				pb_envInbox.Enabled = false;
				pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_disabled;
				pb_descargar.Enabled = false;
			}
			else
			{
				pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_selected;
				pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
				pb_archivar.Enabled = true;
				pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_reposo;
				pbSincronizar.Enabled = true;
				pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_reposo;
				pbOpciones.Enabled = true;
				pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
				pb_envInbox.Enabled = true;
				pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
				pb_descargar.Enabled = true;
			}
		}

		/// <summary>
		/// MdiChildren returns an array copy, so closing children inside the loop does not change
		/// what is being iterated. Forms shown in panel_Content are not MDI children, because
		/// LoadFormInContentPanel never sets MdiParent.
		/// </summary>
		private void closeAllMdi()
		{
			System.Windows.Forms.Form[] mdiChildren = base.MdiChildren;
			// When there are no MDI children, the array is empty and the loop does nothing.
			for (int i = 0; i < mdiChildren.Length; i++)
			{
				System.Windows.Forms.Form child = mdiChildren[i];
				child.Close();
			}
		}

		/// <summary>
		/// The form has no border, so these handlers do the dragging and are wired to both the form
		/// and the header image pictureBox1. Screen coordinates from Cursor.Position are used
		/// because e.Location is relative to whichever control raised the event.
		/// </summary>
		private void FormMain_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The press only records the starting points. The form moves only in MouseMove.
			this.dragging = true;
			this.dragCursorPoint = System.Windows.Forms.Cursor.Position;
			this.dragFormPoint = base.Location;
		}

		private void FormMain_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.dragging)
			{
				// This moves the form by the cursor's offset since MouseDown. Example: the press
				// happens at (500,300) with the form at (100,50). If the cursor is now at
				// (530,320), the difference is (30,20) and the new location is (130,70).
				Point difference = Point.Subtract(System.Windows.Forms.Cursor.Position, new Size(this.dragCursorPoint));
				base.Location = Point.Add(this.dragFormPoint, new Size(difference));
			}
		}

		/// <summary>
		/// Clearing the flag stops MouseMove from moving the form after the button is released.
		/// </summary>
		private void FormMain_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.dragging = false;
		}

		/// <summary>
		/// A caller passes a newly constructed form. After this call the form belongs to
		/// panel_Content, and the next call disposes it.
		/// </summary>
		public void LoadFormInContentPanel(System.Windows.Forms.Form formToLoad)
		{
			// Disposing the current view releases its window before the new one is added, so the
			// panel shows only one view.
			foreach (System.Windows.Forms.Control c in this.panel_Content.Controls)
			{
				c.Dispose();
			}
			// A Form can only be added to a Controls collection when TopLevel is false; adding a
			// top-level form throws ArgumentException. Dock Fill makes the form track the size of
			// the 691x403 panel.
			formToLoad.Dock = System.Windows.Forms.DockStyle.Fill;
			formToLoad.TopLevel = false;
			this.panel_Content.Controls.Add(formToLoad);
			// A form that is not top-level stays hidden until Show is called, even after it has
			// been added to the panel.
			formToLoad.Show();
		}

		/// <summary>
		/// sincronizar is static, so an instance created while a sync runs keeps the sync view
		/// instead of loading the connection view.
		/// </summary>
		private void PanelControl_Load(object sender, EventArgs e)
		{
			if (!PanelControl.sincronizar)
			{
				// The first view is always the connection view, which matches conexionMarcado
				// starting true.
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_selected;
				Conexion conexionForm = new Conexion();
				this.LoadFormInContentPanel(conexionForm);
				// If Options is disabled, the constructor left the menu locked, and the newly
				// loaded connection form decides whether to unlock it.
				if (!this.pbOpciones.Enabled)
				{
					// The branches differ only in the first argument. Example: if GetConexion
					// returns true and IsAdmin returns false, the menu is enabled.
					if (conexionForm.GetConexion())
					{
						this.HabilitarVisualizacion(true, conexionForm.IsAdmin(), conexionForm.HasDM());
					}
					else
					{
						this.HabilitarVisualizacion(false, conexionForm.IsAdmin(), conexionForm.HasDM());
					}
				}
			}
		}

		private void pb_conexion_MouseHover(object sender, EventArgs e)
		{
			// The selected item keeps its selected image; hover and leave only change items that
			// are not marked.
			if (!PanelControl.conexionMarcado)
			{
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_over;
			}
		}

		private void pb_conexion_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// MouseMove applies the hover image again on every move. This restores it after
			// MouseDown set the pressed image, unless the item is marked.
			if (!PanelControl.conexionMarcado)
			{
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_over;
			}
		}

		private void pb_conexion_MouseLeave(object sender, EventArgs e)
		{
			if (!PanelControl.conexionMarcado)
			{
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
			}
		}

		/// <summary>
		/// In this class, this is the only place where sincronizar can return to false after a sync
		/// click has set it.
		/// </summary>
		public void setSincronizar(bool value)
		{
			PanelControl.sincronizar = value;
		}

		/// <summary>
		/// Clicking the item that is already selected does nothing, so the current view is not
		/// rebuilt. The order is: flags, images, closing MDI children, then loading the new view.
		/// </summary>
		private void Pb_conexion_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!PanelControl.conexionMarcado)
			{
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_selected;
				PanelControl.conexionMarcado = true;
				PanelControl.archivarMarcado = false;
				PanelControl.scanMarcado = false;
				PanelControl.descargarMarcado = false;
				// MenuVisualControl runs after the flags change, so the previously selected item
				// returns to its resting image. Example: after an archive selection,
				// archivarMarcado is now false and the archive item goes back to resting.
				this.MenuVisualControl();
				this.closeAllMdi();
				Conexion conexionForm = new Conexion();
				this.LoadFormInContentPanel(conexionForm);
			}
		}

		/// <summary>
		/// The pressed image appears on mouse down and the other three content items go back to
		/// resting. The click handler then sets the selected image.
		/// </summary>
		private void Pb_conexion_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_press;
			this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
			this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
			this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
		}

		/// <summary>
		/// This returns every item whose flag is false to its resting image. Callers must set the
		/// flags first, because this method reads them. The send-to-inbox item is reset only when
		/// hasCloud is true.
		/// </summary>
		private void MenuVisualControl()
		{
			if (!PanelControl.scanMarcado && PanelControl.hasCloud)
			{
				this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
			}
			if (!PanelControl.conexionMarcado)
			{
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
			}
			if (!PanelControl.archivarMarcado)
			{
				this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
			}
			if (!PanelControl.descargarMarcado)
			{
				this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
			}
		}

		private void Pb_envInbox_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!PanelControl.scanMarcado)
			{
				this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_over;
			}
		}

		private void Pb_envInbox_MouseLeave(object sender, EventArgs e)
		{
			if (!PanelControl.scanMarcado)
			{
				this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
			}
		}

		private void Pb_envInbox_MouseHover(object sender, EventArgs e)
		{
			if (!PanelControl.scanMarcado)
			{
				this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_over;
			}
		}

		/// <summary>
		/// This works like the connection item's MouseDown: the pressed image appears here and the
		/// other three content items return to resting.
		/// </summary>
		private void Pb_envInbox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
			this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
			this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_press;
			this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
		}

		private void Pb_envInbox_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The send-to-inbox item uses scanMarcado as its selected flag. A second click while
			// it is marked leaves the current view in place.
			if (!PanelControl.scanMarcado)
			{
				this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_selected;
				PanelControl.archivarMarcado = false;
				PanelControl.conexionMarcado = false;
				PanelControl.scanMarcado = true;
				PanelControl.descargarMarcado = false;
				this.MenuVisualControl();
				this.closeAllMdi();
				EnviarInbox enviarInboxForm = new EnviarInbox();
				this.LoadFormInContentPanel(enviarInboxForm);
			}
		}

		private void Pb_archivar_MouseHover(object sender, EventArgs e)
		{
			if (!PanelControl.archivarMarcado)
			{
				this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_over;
			}
		}

		private void Pb_archivar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!PanelControl.archivarMarcado)
			{
				this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_over;
			}
		}

		private void Pb_archivar_MouseLeave(object sender, EventArgs e)
		{
			if (!PanelControl.archivarMarcado)
			{
				this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
			}
		}

		private void Pb_archivar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
			this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_press;
			this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
			this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
		}

		private void Pb_archivar_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only an unmarked archive item reloads. The flag changes come before
			// MenuVisualControl, which reads them.
			if (!PanelControl.archivarMarcado)
			{
				this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_selected;
				PanelControl.archivarMarcado = true;
				PanelControl.conexionMarcado = false;
				PanelControl.scanMarcado = false;
				PanelControl.descargarMarcado = false;
				this.MenuVisualControl();
				this.closeAllMdi();
				Archivar archivarForm = new Archivar();
				this.LoadFormInContentPanel(archivarForm);
			}
		}

		private void Pb_descargar_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// This follows the same click pattern as the other content items, with
			// descargarMarcado as the flag that becomes true.
			if (!PanelControl.descargarMarcado)
			{
				this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_selected;
				PanelControl.archivarMarcado = false;
				PanelControl.conexionMarcado = false;
				PanelControl.scanMarcado = false;
				PanelControl.descargarMarcado = true;
				this.MenuVisualControl();
				this.closeAllMdi();
				Descargar descargarForm = new Descargar();
				this.LoadFormInContentPanel(descargarForm);
			}
		}

		private void Pb_descargar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
			this.pb_archivar.BackgroundImage = (System.Drawing.Image)Resources.b_archivar_reposo;
			this.pb_envInbox.BackgroundImage = (System.Drawing.Image)Resources.b_enviar_inbox_reposo;
			this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_press;
		}

		private void Pb_descargar_MouseHover(object sender, EventArgs e)
		{
			if (!PanelControl.descargarMarcado)
			{
				this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_over;
			}
		}

		private void Pb_descargar_MouseLeave(object sender, EventArgs e)
		{
			if (!PanelControl.descargarMarcado)
			{
				this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_reposo;
			}
		}

		private void Pb_descargar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (!PanelControl.descargarMarcado)
			{
				this.pb_descargar.BackgroundImage = (System.Drawing.Image)Resources.b_descargar_over;
			}
		}

		/// <summary>
		/// The close button has no selected state, so its images change regardless of any flag.
		/// </summary>
		private void PbClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbClose.BackgroundImage = (System.Drawing.Image)Resources.b_closex_over;
		}

		private void PbClose_MouseLeave(object sender, EventArgs e)
		{
			this.pbClose.BackgroundImage = (System.Drawing.Image)Resources.b_closex_reposo;
		}

		private void PbClose_MouseHover(object sender, EventArgs e)
		{
			this.pbClose.BackgroundImage = (System.Drawing.Image)Resources.b_closex_over;
		}

		private void PbClose_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbClose.BackgroundImage = (System.Drawing.Image)Resources.b_closex_press;
		}

		/// <summary>
		/// The menu flags are static and outlive this form, so they are reset to the connection
		/// view before hiding or closing. Owner must be a Principal, because a null or different
		/// owner makes the cast throw.
		/// </summary>
		private void PbClose_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			PanelControl.conexionMarcado = true;
			PanelControl.archivarMarcado = false;
			PanelControl.scanMarcado = false;
			PanelControl.descargarMarcado = false;
			this.pbClose.BackgroundImage = (System.Drawing.Image)Resources.b_closex_reposo;
			// During a sync the form is only minimized and not closed, so the embedded sync view
			// is not disposed.
			if (PanelControl.sincronizar)
			{
				((Principal)base.Owner).trayIconVisible(false);
				// Minimizing does not raise FormClosing, so manualClosed is not needed on this
				// path.
				base.WindowState = System.Windows.Forms.FormWindowState.Minimized;
			}
			else
			{
				((Principal)base.Owner).trayIconVisible(true);
				// This is set before Close so that PanelControl_FormClosing does not end the
				// message loop.
				PanelControl.manualClosed = true;
				base.Close();
			}
			((Principal)base.Owner).ComprobacionClienteAsync();
		}

		/// <summary>
		/// The sync button has no marked flag, so hover, leave and press always change its image
		/// while it is enabled.
		/// </summary>
		private void PbSubir_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_over;
		}

		private void PbSubir_MouseLeave(object sender, EventArgs e)
		{
			this.pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_reposo;
		}

		private void PbSubir_MouseHover(object sender, EventArgs e)
		{
			this.pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_over;
		}

		private void PbSubir_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_press;
		}

		/// <summary>
		/// Only the connection item is affected. When value is false, the item is disabled
		/// regardless of conexionValue. Otherwise conexionValue picks the selected or resting image
		/// and keeps conexionMarcado in step.
		/// </summary>
		public void HabilitarRestoVisualizacion(bool value, bool conexionValue = true)
		{
			if (value)
			{
				if (conexionValue)
				{
					this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_selected;
					PanelControl.conexionMarcado = true;
				}
				else
				{
					this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_reposo;
					PanelControl.conexionMarcado = false;
				}
				this.pb_conexion.Enabled = true;
			}
			else
			{
				// This branch leaves conexionMarcado unchanged. Only the image and the enabled
				// state change.
				this.pb_conexion.BackgroundImage = (System.Drawing.Image)Resources.b_conexion_disabled;
				this.pb_conexion.Enabled = false;
			}
		}

		/// <summary>
		/// Starting a sync clears every menu flag, restores the resting images and then locks the
		/// whole menu. HabilitarRestoVisualizacion must run after HabilitarVisualizacion: the
		/// latter sets the connection image to selected, and the former then replaces it with the
		/// disabled one.
		/// </summary>
		private void PbSubir_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// With every flag false, MenuVisualControl resets all four content items, and the
			// send-to-inbox item only when hasCloud is true.
			PanelControl.conexionMarcado = false;
			PanelControl.archivarMarcado = false;
			PanelControl.scanMarcado = false;
			PanelControl.descargarMarcado = false;
			this.MenuVisualControl();
			this.pbSincronizar.BackgroundImage = (System.Drawing.Image)Resources.b_sincronizar_press;
			// Passing false here replaces the sync button's pressed image with the disabled one
			// and disables the button, so it cannot start another sync from this form.
			this.HabilitarVisualizacion(false, false, false);
			this.HabilitarRestoVisualizacion(false, true);
			this.closeAllMdi();
			base.ShowInTaskbar = true;
			// This is set before StartProcess so that the close button minimizes the form instead
			// of closing it. It also means any PanelControl created while this is true skips the
			// connection view in its Load handler.
			PanelControl.sincronizar = true;
			Sincronizar syncForm = new Sincronizar();
			this.LoadFormInContentPanel(syncForm);
			// The process starts only after the sync view is embedded and shown in the panel.
			syncForm.StartProcess();
		}

		private void PbOpciones_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_over;
		}

		private void PbOpciones_MouseLeave(object sender, EventArgs e)
		{
			this.pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_reposo;
		}

		private void PbOpciones_MouseHover(object sender, EventArgs e)
		{
			this.pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_over;
		}

		private void PbOpciones_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			this.pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_press;
		}

		private void PbOpciones_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The using block disposes the dialog after ShowDialog returns, because closing a
			// modal form does not dispose it.
			this.pbOpciones.BackgroundImage = (System.Drawing.Image)Resources.b_opciones_reposo;
			// ShowDialog blocks this handler until the options dialog closes.
			using (Opciones opciones = new Opciones())
				opciones.ShowDialog();
		}

		/// <summary>
		/// Hover, leave and press images only change while the button is enabled, so it keeps its
		/// disabled look when no update exists.
		/// </summary>
		private void PbActualizar_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.pbActualizar.Enabled)
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_over;
			}
		}

		private void PbActualizar_MouseLeave(object sender, EventArgs e)
		{
			if (this.pbActualizar.Enabled)
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_reposo;
			}
		}

		private void PbActualizar_MouseHover(object sender, EventArgs e)
		{
			if (this.pbActualizar.Enabled)
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_over;
			}
		}

		private void PbActualizar_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (this.pbActualizar.Enabled)
			{
				this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_press;
			}
		}

		/// <summary>
		/// wyUpdate.exe is expected next to the running assembly. The application exits only after
		/// Process.Start succeeds. If the start throws, the error is logged, a message is shown and
		/// the application keeps running.
		/// </summary>
		private void PbActualizar_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// The resting image is restored first, so a failed launch leaves the button looking
			// ready for another try.
			this.pbActualizar.BackgroundImage = (System.Drawing.Image)Resources.b_actualizar_on_reposo;
			try
			{
				// The path is the directory of the executing assembly joined to the file name with
				// a backslash.
				Process.Start(System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\wyUpdate.exe");
				System.Windows.Forms.Application.Exit();
			}
			catch (Exception ex)
			{
				CLogs.writeError("Error en el proceso del lanzamiento del actualizador");
				// TargetSite can be null. The null-conditional call then yields null, which
				// concatenates as an empty string and gives ":message".
				CLogs.writeError(ex.TargetSite?.ToString() + ":" + ex.Message);
				System.Windows.Forms.MessageBox.Show("No se ha podido ejecutar el actualizador.");
			}
		}

		/// <summary>
		/// Any close that did not come through the close button ends the UI thread's message loop
		/// with ExitThread.
		/// </summary>
		private void PanelControl_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (!PanelControl.manualClosed)
			{
				System.Windows.Forms.Application.ExitThread();
			}
			// Each close through the button counts for that close alone.
			PanelControl.manualClosed = false;
		}

		/// <summary>
		/// The container releases the tooltip. base.Dispose then releases the child controls and
		/// the form's window.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds a borderless 859x485 window. It has an 856x80 header image that also acts as the
		/// drag handle, a 166-wide navigation panel, and a 691x403 content panel starting at x=166.
		/// The four content items are 164x30 and placed 36 pixels apart, at y 2, 38, 74 and 110.
		/// The form is an MDI container, starts centered and wires the same drag handlers to both
		/// itself and the header. The update button starts hidden.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarriNor.Formularios.PanelControl));
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pb_conexion = new System.Windows.Forms.PictureBox();
			this.pb_envInbox = new System.Windows.Forms.PictureBox();
			this.pb_archivar = new System.Windows.Forms.PictureBox();
			this.pbClose = new System.Windows.Forms.PictureBox();
			this.pbSincronizar = new System.Windows.Forms.PictureBox();
			this.pbOpciones = new System.Windows.Forms.PictureBox();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.pbActualizar = new System.Windows.Forms.PictureBox();
			this.labelVersion = new System.Windows.Forms.Label();
			this.panel_Navigation = new System.Windows.Forms.Panel();
			this.pb_descargar = new System.Windows.Forms.PictureBox();
			this.panel_Content = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pb_conexion).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pb_envInbox).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pb_archivar).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbClose).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbSincronizar).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbOpciones).BeginInit();
			((System.ComponentModel.ISupportInitialize)this.pbActualizar).BeginInit();
			this.panel_Navigation.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)this.pb_descargar).BeginInit();
			base.SuspendLayout();
			this.pictureBox1.BackgroundImage = global::GarriNor.Properties.Resources.fondo_superior;
			this.pictureBox1.Location = new System.Drawing.Point(1, 1);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(856, 80);
			this.pictureBox1.TabIndex = 12;
			this.pictureBox1.TabStop = false;
			this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(FormMain_MouseDown);
			this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(FormMain_MouseMove);
			this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(FormMain_MouseUp);
			this.pb_conexion.BackColor = System.Drawing.Color.Transparent;
			this.pb_conexion.BackgroundImage = global::GarriNor.Properties.Resources.b_conexion_reposo;
			this.pb_conexion.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_conexion.Location = new System.Drawing.Point(0, 2);
			this.pb_conexion.Name = "pb_conexion";
			this.pb_conexion.Size = new System.Drawing.Size(164, 30);
			this.pb_conexion.TabIndex = 20;
			this.pb_conexion.TabStop = false;
			this.pb_conexion.MouseClick += new System.Windows.Forms.MouseEventHandler(Pb_conexion_MouseClick);
			this.pb_conexion.MouseDown += new System.Windows.Forms.MouseEventHandler(Pb_conexion_MouseDown);
			this.pb_conexion.MouseLeave += new System.EventHandler(pb_conexion_MouseLeave);
			this.pb_conexion.MouseHover += new System.EventHandler(pb_conexion_MouseHover);
			this.pb_conexion.MouseMove += new System.Windows.Forms.MouseEventHandler(pb_conexion_MouseMove);
			this.pb_envInbox.BackColor = System.Drawing.Color.Transparent;
			this.pb_envInbox.BackgroundImage = global::GarriNor.Properties.Resources.b_enviar_inbox_reposo;
			this.pb_envInbox.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_envInbox.Location = new System.Drawing.Point(0, 38);
			this.pb_envInbox.Name = "pb_envInbox";
			this.pb_envInbox.Size = new System.Drawing.Size(164, 30);
			this.pb_envInbox.TabIndex = 22;
			this.pb_envInbox.TabStop = false;
			this.pb_envInbox.MouseClick += new System.Windows.Forms.MouseEventHandler(Pb_envInbox_MouseClick);
			this.pb_envInbox.MouseDown += new System.Windows.Forms.MouseEventHandler(Pb_envInbox_MouseDown);
			this.pb_envInbox.MouseLeave += new System.EventHandler(Pb_envInbox_MouseLeave);
			this.pb_envInbox.MouseHover += new System.EventHandler(Pb_envInbox_MouseHover);
			this.pb_envInbox.MouseMove += new System.Windows.Forms.MouseEventHandler(Pb_envInbox_MouseMove);
			this.pb_archivar.BackColor = System.Drawing.Color.Transparent;
			this.pb_archivar.BackgroundImage = global::GarriNor.Properties.Resources.b_archivar_reposo;
			this.pb_archivar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_archivar.Location = new System.Drawing.Point(0, 74);
			this.pb_archivar.Name = "pb_archivar";
			this.pb_archivar.Size = new System.Drawing.Size(164, 30);
			this.pb_archivar.TabIndex = 23;
			this.pb_archivar.TabStop = false;
			this.pb_archivar.MouseClick += new System.Windows.Forms.MouseEventHandler(Pb_archivar_MouseClick);
			this.pb_archivar.MouseDown += new System.Windows.Forms.MouseEventHandler(Pb_archivar_MouseDown);
			this.pb_archivar.MouseLeave += new System.EventHandler(Pb_archivar_MouseLeave);
			this.pb_archivar.MouseHover += new System.EventHandler(Pb_archivar_MouseHover);
			this.pb_archivar.MouseMove += new System.Windows.Forms.MouseEventHandler(Pb_archivar_MouseMove);
			this.pbClose.BackColor = System.Drawing.Color.Transparent;
			this.pbClose.BackgroundImage = global::GarriNor.Properties.Resources.b_closex_reposo;
			this.pbClose.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbClose.Location = new System.Drawing.Point(823, 2);
			this.pbClose.Name = "pbClose";
			this.pbClose.Size = new System.Drawing.Size(33, 23);
			this.pbClose.TabIndex = 30;
			this.pbClose.TabStop = false;
			this.pbClose.MouseClick += new System.Windows.Forms.MouseEventHandler(PbClose_MouseClick);
			this.pbClose.MouseDown += new System.Windows.Forms.MouseEventHandler(PbClose_MouseDown);
			this.pbClose.MouseLeave += new System.EventHandler(PbClose_MouseLeave);
			this.pbClose.MouseHover += new System.EventHandler(PbClose_MouseHover);
			this.pbClose.MouseMove += new System.Windows.Forms.MouseEventHandler(PbClose_MouseMove);
			this.pbSincronizar.BackgroundImage = global::GarriNor.Properties.Resources.b_sincronizar_reposo;
			this.pbSincronizar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbSincronizar.Location = new System.Drawing.Point(35, 190);
			this.pbSincronizar.Name = "pbSincronizar";
			this.pbSincronizar.Size = new System.Drawing.Size(93, 57);
			this.pbSincronizar.TabIndex = 32;
			this.pbSincronizar.TabStop = false;
			this.pbSincronizar.MouseClick += new System.Windows.Forms.MouseEventHandler(PbSubir_MouseClick);
			this.pbSincronizar.MouseDown += new System.Windows.Forms.MouseEventHandler(PbSubir_MouseDown);
			this.pbSincronizar.MouseLeave += new System.EventHandler(PbSubir_MouseLeave);
			this.pbSincronizar.MouseHover += new System.EventHandler(PbSubir_MouseHover);
			this.pbSincronizar.MouseMove += new System.Windows.Forms.MouseEventHandler(PbSubir_MouseMove);
			this.pbOpciones.BackgroundImage = global::GarriNor.Properties.Resources.b_opciones_reposo;
			this.pbOpciones.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pbOpciones.Location = new System.Drawing.Point(757, 44);
			this.pbOpciones.Name = "pbOpciones";
			this.pbOpciones.Size = new System.Drawing.Size(75, 19);
			this.pbOpciones.TabIndex = 34;
			this.pbOpciones.TabStop = false;
			this.pbOpciones.MouseClick += new System.Windows.Forms.MouseEventHandler(PbOpciones_MouseClick);
			this.pbOpciones.MouseDown += new System.Windows.Forms.MouseEventHandler(PbOpciones_MouseDown);
			this.pbOpciones.MouseLeave += new System.EventHandler(PbOpciones_MouseLeave);
			this.pbOpciones.MouseHover += new System.EventHandler(PbOpciones_MouseHover);
			this.pbOpciones.MouseMove += new System.Windows.Forms.MouseEventHandler(PbOpciones_MouseMove);
			this.pbActualizar.BackgroundImage = global::GarriNor.Properties.Resources.b_actualizar_on_press;
			this.pbActualizar.Location = new System.Drawing.Point(669, 44);
			this.pbActualizar.Name = "pbActualizar";
			this.pbActualizar.Size = new System.Drawing.Size(82, 19);
			this.pbActualizar.TabIndex = 36;
			this.pbActualizar.TabStop = false;
			this.pbActualizar.Visible = false;
			this.pbActualizar.MouseClick += new System.Windows.Forms.MouseEventHandler(PbActualizar_MouseClick);
			this.pbActualizar.MouseDown += new System.Windows.Forms.MouseEventHandler(PbActualizar_MouseDown);
			this.pbActualizar.MouseLeave += new System.EventHandler(PbActualizar_MouseLeave);
			this.pbActualizar.MouseHover += new System.EventHandler(PbActualizar_MouseHover);
			this.pbActualizar.MouseMove += new System.Windows.Forms.MouseEventHandler(PbActualizar_MouseMove);
			this.labelVersion.AutoSize = true;
			this.labelVersion.BackColor = System.Drawing.Color.White;
			this.labelVersion.Font = new System.Drawing.Font("Microsoft Sans Serif", 7f);
			this.labelVersion.ForeColor = System.Drawing.Color.Black;
			this.labelVersion.Location = new System.Drawing.Point(226, 45);
			this.labelVersion.Name = "labelVersion";
			this.labelVersion.Size = new System.Drawing.Size(28, 13);
			this.labelVersion.TabIndex = 38;
			this.labelVersion.Text = "v1.4";
			this.panel_Navigation.BackColor = System.Drawing.Color.FromArgb(247, 249, 252);
			this.panel_Navigation.Controls.Add(this.pb_descargar);
			this.panel_Navigation.Controls.Add(this.pb_conexion);
			this.panel_Navigation.Controls.Add(this.pb_envInbox);
			this.panel_Navigation.Controls.Add(this.pb_archivar);
			this.panel_Navigation.Controls.Add(this.pbSincronizar);
			this.panel_Navigation.Location = new System.Drawing.Point(1, 80);
			this.panel_Navigation.Name = "panel_Navigation";
			this.panel_Navigation.Size = new System.Drawing.Size(166, 403);
			this.panel_Navigation.TabIndex = 40;
			this.pb_descargar.BackColor = System.Drawing.Color.Transparent;
			this.pb_descargar.BackgroundImage = global::GarriNor.Properties.Resources.b_descargar_reposo;
			this.pb_descargar.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pb_descargar.Location = new System.Drawing.Point(0, 110);
			this.pb_descargar.Name = "pb_descargar";
			this.pb_descargar.Size = new System.Drawing.Size(164, 30);
			this.pb_descargar.TabIndex = 33;
			this.pb_descargar.TabStop = false;
			this.pb_descargar.MouseClick += new System.Windows.Forms.MouseEventHandler(Pb_descargar_MouseClick);
			this.pb_descargar.MouseDown += new System.Windows.Forms.MouseEventHandler(Pb_descargar_MouseDown);
			this.pb_descargar.MouseLeave += new System.EventHandler(Pb_descargar_MouseLeave);
			this.pb_descargar.MouseHover += new System.EventHandler(Pb_descargar_MouseHover);
			this.pb_descargar.MouseMove += new System.Windows.Forms.MouseEventHandler(Pb_descargar_MouseMove);
			this.panel_Content.BackColor = System.Drawing.Color.White;
			this.panel_Content.Location = new System.Drawing.Point(166, 80);
			this.panel_Content.Name = "panel_Content";
			this.panel_Content.Size = new System.Drawing.Size(691, 403);
			this.panel_Content.TabIndex = 41;
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.ClientSize = new System.Drawing.Size(859, 485);
			base.ControlBox = false;
			base.Controls.Add(this.panel_Navigation);
			base.Controls.Add(this.labelVersion);
			base.Controls.Add(this.pbActualizar);
			base.Controls.Add(this.pbOpciones);
			base.Controls.Add(this.pbClose);
			base.Controls.Add(this.pictureBox1);
			base.Controls.Add(this.panel_Content);
			base.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f);
			base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
			base.IsMdiContainer = true;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "PanelControl";
			base.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Panel de Control ";
			base.FormClosing += new System.Windows.Forms.FormClosingEventHandler(PanelControl_FormClosing);
			base.Load += new System.EventHandler(PanelControl_Load);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(FormMain_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(FormMain_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(FormMain_MouseUp);
			((System.ComponentModel.ISupportInitialize)this.pictureBox1).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pb_conexion).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pb_envInbox).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pb_archivar).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbClose).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbSincronizar).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbOpciones).EndInit();
			((System.ComponentModel.ISupportInitialize)this.pbActualizar).EndInit();
			this.panel_Navigation.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)this.pb_descargar).EndInit();
			base.ResumeLayout(false);
			base.PerformLayout();
		}
	}
}
