/*
 * Lets the user pick a destination in a four-level hierarchy (folder, category, type, subtype) of
 * lists fetched through folderController, plus an optional local directory and a year, and then
 * either saves it as a download destination or hands it with temp files to an upload dialog. Each
 * level's loader puts an Id 0 placeholder row first, stores the full list in an All* field, and
 * binds either the whole list or, past pageSize rows, only its first page. Committing a choice in
 * one combo clears every lower level through ClearCombos and then loads the next level. Typing
 * into a combo restarts a one-second timer whose tick filters the stored list, or reloads it from
 * the server when the text is empty. Each level keeps a page index, which picks the rows shown,
 * and a min/max pair, which only drives the result-count label, and the arrow handlers move both
 * together. The save button validates the fields, builds the selection with GetSelectedDirectory,
 * and branches on modo.
 */
using GarriNor.Clases;
using GarriNor.Dtos.Folder;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace GarriNor.Formularios
{
    public partial class BusquedaDescargar : Form
    {
        #region PROPIEDADES

        /// <summary>
        /// Each level has three paging fields. The *_page field is the zero-based page index that
        /// the Set*Page methods use to pick rows, while *_cont_min and *_cont_max are only the row
        /// range printed in that level's label, such as 0-20.
        /// </summary>
        private int categorias_cont_min = 0;
        /// <summary>
        /// pageSize is a const, so these initializers can use it even though it is declared further
        /// down.
        /// </summary>
        private int categorias_cont_max = pageSize;
        private int categorias_page = 0;
        private int archivadores_cont_min = 0;
        private int archivadores_cont_max = pageSize;
        private int archivadores_page = 0;
        private int tipo_cont_min = 0;
        private int tipo_cont_max = pageSize;
        private int tipo_page = 0;
        private int sub_cont_min = 0;
        private int sub_cont_max = pageSize;
        private int sub_page = 0;
        private int id_temp = 0;
        /// <summary>
        /// Rows per page for all four combos. A level is paged only when its list, placeholder row
        /// included, holds more than this many rows.
        /// </summary>
        private const int pageSize = 20;
        /// <summary>
        /// Row counts per level, placeholder included. They are kept as strings and parsed back
        /// with int.Parse wherever the paging logic compares them.
        /// </summary>
        private string cat_total = "";
        private string arch_total = "";
        private string tipo_total = "";
        private string sub_total = "";
        /// <summary>
        /// Empty for the normal flow, which needs a destination directory and saves a download
        /// destination. "clickDerecho" disables the directory inputs, and on save any non-empty
        /// value takes the upload branch.
        /// </summary>
        private string modo = "";
        private string fichero = "";
        private List<ENZalridex> HistoryDestinies = new List<ENZalridex>();

        #endregion

        #region CONSTRUCTORES

        /// <summary>
        /// Both arguments default to empty, which selects the normal download-destination flow.
        /// </summary>
        public BusquedaDescargar(string _modo = "", string _fichero = "")
        {
            InitializeComponent();

            //No permitimos maximizar ni minimizar el forumulario
            MaximizeBox = false;
            MinimizeBox = false;


            //Asigno la variable local que recibo con la variable general (modo) 
            modo = _modo;
            fichero = _fichero;

            //Si viene de click derecho ocultamos añadir destino...
            if (modo == "clickDerecho")
            {
                // In this mode the destination directory is neither entered nor checked, because
                // ComprobarCampos only validates it when modo is empty.
                label3.Enabled = false;
                tb_origen.Enabled = false;
                bt_load.Enabled = false;

                this.Text = "Zalridex";
            }

            //Le asignamos a este textbox el año actual
            this.tb_anyo.Text = DateTime.Today.Year.ToString();

            //Ocultamos los labels y lo botones hasta que el archivador se traiga de BBDD.
            label_archivador.Visible = false;
            label_categoria.Visible = false;
            label_tipo.Visible = false;
            label_subtipo.Visible = false;
            // The paging arrows stay disabled until a loader finds more than pageSize rows and
            // turns on the right-hand one.
            archivador_der.Enabled = false;
            archivador_iz.Enabled = false;
            categoria_der.Enabled = false;
            categoria_iz.Enabled = false;
            tipo_der.Enabled = false;
            tipo_iz.Enabled = false;
            subtipo_der.Enabled = false;
            subtipo_iz.Enabled = false;

            //Cargamos los archivadores  
            LoadFolderDataAsync();
        }

        #endregion

        #region FROM DESPLAZABLE

        /// <summary>
        /// Set by MouseDown and cleared by MouseUp. While it is true, MouseMove drags the form,
        /// which has no title bar of its own because FormBorderStyle is None.
        /// </summary>
        private bool dragging = false;
        private Point dragCursorPoint;
        private Point dragFormPoint;

        /// <summary>
        /// Stores the cursor's screen position and the form's position at the moment of the press,
        /// so each later move is measured from this anchor rather than step by step.
        /// </summary>
        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            dragCursorPoint = Cursor.Position;
            dragFormPoint = this.Location;
        }

        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Example: pressed with the cursor at (100,100) and the form at (300,200); the
                // cursor now at (110,95) gives dif (10,-5), so the form moves to (310,195).
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }
        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

        #endregion

        #region HTTPCLIENT REQUEST

        // Obtiene la información de los archivadores del cliente  
        private List<FolderListResponseDto> AllFolders = new();
        /// <summary>
        /// Full lists for each level as last loaded, placeholder at index 0. Paging and typed
        /// search both read from these lists, not from the combo's current items.
        /// </summary>
        private List<CategoryListResponseDto> AllCategories = new();
        private List<TypeListResponseDto> AllTypes = new();
        private List<SubtypeListResponseDto> AllSubtypes = new();
        /// <summary>
        /// The controllers are resolved from the application's service provider when the form is
        /// built; GetService returns null for a type that is not registered.
        /// </summary>
        private ClientController clientController = Program.ServiceProvider.GetService<ClientController>();
        private FolderController folderController = Program.ServiceProvider.GetService<FolderController>();
        private DirectoriesController directoriesController = new DirectoriesController();
        /// <summary>
        /// Fetches every folder, puts the placeholder row first and binds the list, paging it when
        /// it holds more than pageSize rows. The constructor calls it without awaiting, so the form
        /// can show while the request runs. Any exception inside the try is logged and not
        /// rethrown.
        /// </summary>
        private async Task LoadFolderDataAsync()
        {
            //Cambiamos el cursor por un spinner de carga
            Cursor.Current = Cursors.WaitCursor;

            // Metodo que devuelve la lista de todos los archivadores
            try
            {
                // The Id 0 row makes the combo open on a prompt. Later code recognises it by Id 0
                // or by the word "Selecciona" in its name.
                List<FolderListResponseDto> folderList = new List<FolderListResponseDto>
                {
                    new FolderListResponseDto
                    {
                        Name = "Selecciona un archivador...",
                        Id = 0
                    }
                };
                folderList.AddRange(await folderController.GetFolderList());

                AllFolders = folderList;

                cb_archivador.Items.Clear();

                // The count includes the placeholder: 20 folders from the server give 21 rows,
                // which is more than pageSize and turns paging on.
                arch_total = folderList.Count.ToString();

                //Al recibir datos mostramos el label con el número de resultados
                label_archivador.Visible = true;

                //Llenamos el comboxt con los datos recibidos
                cb_archivador.DataSource = folderList;
                cb_archivador.DisplayMember = "Name";
                cb_archivador.ValueMember = "Id";

                //Si los resultados son menores que el máximo de resultados desactivamos botones de paginación
                if ((int.Parse(arch_total)) <= pageSize)
                {
                    archivador_der.Enabled = false;
                    archivador_iz.Enabled = false;
                    // A count of one means the server returned no folders, so only the placeholder
                    // is listed.
                    if (folderList.Count == 1)
                    {
                        label_archivador.Text = folderList.Count.ToString() + " resultado";
                    }
                    else
                    {
                        label_archivador.Text = folderList.Count.ToString() + " resultados";
                    }
                }
                else
                {
                    archivador_iz.Enabled = false;
                    archivador_der.Enabled = true;
                    // With more than 20 rows, the combo is rebound to the first page only.
                    SetFolderPage();
                    // For 45 rows this reads "0-20 de 45 resultados", using the range fields,
                    // which start at 0 and pageSize.
                    label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
                }

            }
            catch (Exception ex)
            {
                // Manejar errores de red o de serialización JSON
                CLogs.writeError("Error obteniendo los archivadores de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }

            // The cursor is reset after the try block, so it also goes back to the arrow after a
            // failure.
            Cursor.Current = Cursors.Arrow;

            //Si tiene un único resultado ya cargamos las categorias que corresponden con ese archivador.
            if (cb_archivador.Items.Count == 2)
            {
                // Two items means the placeholder plus a single folder, so that folder is selected
                // in code. A change made through SelectedIndex does not raise
                // SelectionChangeCommitted, which is why categories are loaded here directly
                // instead of through Cb_archivador_SelectedValueChangedAsync.
                cb_archivador.SelectedIndex = 1;
                LoadCategoryDataAsync((cb_archivador.SelectedItem as FolderListResponseDto).Id);
                cb_categoria.Enabled = true;
            }

        }
        /// <summary>
        /// Same pattern as LoadFolderDataAsync for one folder's categories: placeholder first, full
        /// list kept in AllCategories, and only the first page bound when there are more than
        /// pageSize rows.
        /// </summary>
        private async Task LoadCategoryDataAsync(int folderId)
        {
            //Cambiamos el cursor por un spinner de carga
            Cursor.Current = Cursors.WaitCursor;

            // Metodo que devuelve la lista de categorias del cliente
            try
            {
                List<CategoryListResponseDto> categoryList = new List<CategoryListResponseDto>
                {
                    new CategoryListResponseDto
                    {
                        Name = "Selecciona una categoría...",
                        Id = 0
                    }
                };
                categoryList.AddRange(await folderController.GetCategoryList(folderId));

                AllCategories = categoryList;

                //Limpiamos los items del combobox
                cb_categoria.DataSource = null;

                cat_total = categoryList.Count.ToString();

                //Al recibir datos mostramos el label con el número de resultados
                label_categoria.Visible = true;

                //Llenamos el comboxt con los datos recibidos
                cb_categoria.DataSource = categoryList;
                cb_categoria.DisplayMember = "Name";
                cb_categoria.ValueMember = "Id";

                //Si los resultados son menores que el máximo de resultados desactivamos botones de paginación
                if ((int.Parse(cat_total)) <= pageSize)
                {
                    categoria_der.Enabled = false;
                    categoria_iz.Enabled = false;
                    if (categoryList.Count == 1)
                    {
                        label_categoria.Text = categoryList.Count.ToString() + " resultado";
                    }
                    else
                    {
                        label_categoria.Text = categoryList.Count.ToString() + " resultados";
                    }
                }
                else
                {
                    categoria_iz.Enabled = false;
                    categoria_der.Enabled = true;
                    // SetCategoryPage reads categorias_page, so the first page is shown only when
                    // that index is 0, as ClearCombos leaves it.
                    SetCategoryPage();
                    label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + cat_total + " resultados";
                }

            }
            catch (Exception ex)
            {
                // Manejar errores de red o de serialización JSON
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }

            Cursor.Current = Cursors.Arrow;
        }
        /// <summary>
        /// Builds the type list for a category within a folder: after the placeholder come the rows
        /// of GetTypeList, then what GetTypeListNotAssociatedToCategory returns for the folder. The
        /// two requests run one after the other, and the combined count decides whether the level
        /// is paged.
        /// </summary>
        private async Task LoadTypeDataAsync(int categoryId, int folderId)
        {
            //Cambiamos el cursor por un spinner de carga
            Cursor.Current = Cursors.WaitCursor;

            // Metodo que devuelve la lista de tipos del archivador
            try
            {
                List<TypeListResponseDto> typeList = new List<TypeListResponseDto>
                {
                    new TypeListResponseDto
                    {
                        Name = "Selecciona un tipo...",
                        Id = 0
                    }
                };
                typeList.AddRange(await folderController.GetTypeList(categoryId, folderId));
                // Rows from the second call are appended with no check for duplicates, so an entry
                // that both calls return appears twice.
                typeList.AddRange(await folderController.GetTypeListNotAssociatedToCategory(folderId));

                AllTypes = typeList;

                //Limpiamos los items del combobox
                cb_tipo.DataSource = null;

                tipo_total = typeList.Count.ToString();

                //Al recibir datos mostramos el label con el número de resultados
                label_tipo.Visible = true;

                //Llenamos el comboxt con los datos recibidos
                cb_tipo.DataSource = typeList;
                cb_tipo.DisplayMember = "Name";
                cb_tipo.ValueMember = "Id";

                //Si los resultados son menores que el máximo de resultados desactivamos botones de paginación
                if ((int.Parse(tipo_total)) <= pageSize)
                {
                    tipo_der.Enabled = false;
                    tipo_iz.Enabled = false;
                    if (typeList.Count == 1)
                    {
                        label_tipo.Text = typeList.Count.ToString() + " resultado";
                    }
                    else
                    {
                        label_tipo.Text = typeList.Count.ToString() + " resultados";
                    }
                }
                else
                {
                    tipo_iz.Enabled = false;
                    tipo_der.Enabled = true;
                    // Rows beyond pageSize reach the combo only through the arrow buttons or a
                    // typed search.
                    SetTypePage();
                    label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
                }

            }
            catch (Exception ex)
            {
                // Manejar errores de red o de serialización JSON
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }

            Cursor.Current = Cursors.Arrow;
        }
        /// <summary>
        /// Same pattern for subtypes, keyed by type, category and folder: after the placeholder
        /// come the first call's rows, then those of GetSubtypeListNotAssociatedToCategoryOrType.
        /// </summary>
        private async Task LoadSubtypeDataAsync(int typeId, int categoryId, int folderId)
        {
            //Cambiamos el cursor por un spinner de carga
            Cursor.Current = Cursors.WaitCursor;
            // Metodo que devuelve la lista de subtipos del archivador
            try
            {
                List<SubtypeListResponseDto> subtypeList = new List<SubtypeListResponseDto>
                {
                    new SubtypeListResponseDto
                    {
                        Name = "Selecciona un subtipo...",
                        Id = 0
                    }
                };
                subtypeList.AddRange(await folderController.GetSubtypeList(typeId, categoryId, folderId));
                subtypeList.AddRange(await folderController.GetSubtypeListNotAssociatedToCategoryOrType(typeId, categoryId, folderId));

                AllSubtypes = subtypeList;

                //Limpiamos los items del combobox
                cb_subtipo.DataSource = null;

                sub_total = subtypeList.Count.ToString();

                //Al recibir datos mostramos el label con el número de resultados
                label_subtipo.Visible = true;

                //Llenamos el comboxt con los datos recibidos
                cb_subtipo.DataSource = subtypeList;
                cb_subtipo.DisplayMember = "Name";
                cb_subtipo.ValueMember = "Id";
                //Si los resultados son menores que el máximo de resultados desactivamos botones de paginación
                if ((int.Parse(sub_total)) <= pageSize)
                {
                    subtipo_der.Enabled = false;
                    subtipo_iz.Enabled = false;
                    if (subtypeList.Count == 1)
                    {
                        label_subtipo.Text = subtypeList.Count.ToString() + " resultado";
                    }
                    else
                    {
                        label_subtipo.Text = subtypeList.Count.ToString() + " resultados";
                    }
                }
                else
                {
                    subtipo_iz.Enabled = false;
                    subtipo_der.Enabled = true;
                    SetSubtypePage();
                    label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
                }
            }
            catch (Exception ex)
            {
                // Manejar errores de red o de serialización JSON
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }

            Cursor.Current = Cursors.Arrow;
        }

        // Metodo que comprueba si al menos en alguno de los combobox seleccionados existen keywords
        private bool PathHasKeywords()
        {
            // Checks folder, category, type and then subtype for a KeywordTemplateId, and skips
            // the remaining levels once one is found. A combo with nothing selected, or with an
            // item of another type, gives null from the as cast and is passed over.
            bool hasKeywords = false;

            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;
            TypeListResponseDto type = cb_tipo.SelectedItem as TypeListResponseDto;
            SubtypeListResponseDto subtype = cb_subtipo.SelectedItem as SubtypeListResponseDto;

            if (folder != null)
            {
                if (folder.KeywordTemplateId != null)
                {
                    hasKeywords = true; ;
                }
            }

            if (!hasKeywords && category != null)
            {
                if (category.KeywordTemplateId != null)
                {
                    hasKeywords = true; ;
                }
            }

            if (!hasKeywords && type != null)
            {
                if (type.KeywordTemplateId != null)
                {
                    hasKeywords = true; ;
                }
            }

            if (!hasKeywords && subtype != null)
            {
                if (subtype.KeywordTemplateId != null)
                {
                    hasKeywords = true; ;
                }
            }

            // The result goes to the upload dialog in the non-empty modo branch of
            // PbSave_MouseClick.
            return hasKeywords;
        }

        // Metodo que comprueba que los campos estan llenos y correctos para poder enviar los datos
        private bool ComprobarCampos()
        {
            // Messages build up in campoVacios, so every problem found appears in one warning box,
            // and the method returns false if any problem was found.
            bool puedeSeguir = true;

            string campoVacios = "";
            // The destination directory is checked only in the normal flow; with any non-empty
            // modo both checks are skipped.
            if (modo == string.Empty)
            {
                if (tb_origen.Text == string.Empty)
                {
                    puedeSeguir = false;
                    campoVacios += "No has introducido un directorio de destino.\n";
                }
                else if (!Directory.Exists(tb_origen.Text))
                {
                    puedeSeguir = false;
                    campoVacios += "No has introducido un directorio de destino valido.\n";
                }
            }

            // Only the folder is validated here. The "Selecciona" test catches the placeholder row
            // as well as empty text, and the bound item typed text that matches no folder.
            if (cb_archivador.Text == string.Empty || cb_archivador.Text.Contains("Selecciona") || cb_archivador.SelectedItem == null)
            {
                campoVacios += "Debe seleccionar como mínimo un archivador y una categoría.\n";
                puedeSeguir = false;
            }

            if (!puedeSeguir)
            {
                MessageBox.Show(campoVacios, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return puedeSeguir;
        }

        #endregion

        #region COMBOBOX Y RELACIONES

        // Evento que se activa cuando el seleccionable de archivadores cambia su valor
        private void Cb_archivador_SelectedValueChangedAsync(object sender, EventArgs e)
        {
            // Wired to SelectionChangeCommitted, so it runs only on user choices.
            // ClearCombos("category") empties and disables category, type and subtype and resets
            // their paging, so no stale lower selection survives a folder change. The category
            // combo is re-enabled at once, while LoadCategoryDataAsync, started without await,
            // fills it.
            ClearCombos("category");
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            LoadCategoryDataAsync(folder.Id);
            cb_categoria.Enabled = true;
        }

        //Evento que se activa cuando el seleccionable de categorias cambia su valor
        private void Cb_categoria_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Same cascade one level down: type and subtype are cleared, and types are loaded for
            // the selected category and folder Ids. Choosing the placeholder category passes Id 0.
            ClearCombos("type");
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;

            LoadTypeDataAsync(category.Id, folder.Id);
            cb_tipo.Enabled = true;
        }

        //Evento que se activa cuando el seleccionable de tipos cambia su valor
        private void Cb_tipo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // Clears only the subtype level and loads subtypes for the selected type, category and
            // folder Ids.
            ClearCombos("subtype");
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;
            TypeListResponseDto type = cb_tipo.SelectedItem as TypeListResponseDto;
            LoadSubtypeDataAsync(type.Id, category.Id, folder.Id);
            cb_subtipo.Enabled = true;
        }

        #endregion

        #region METODOS

        /// <summary>
        /// Resets the named level and every level below it: data sources and text are emptied,
        /// paging goes back to page 0 with a range of 0 to pageSize, count labels are hidden, and
        /// the lower combos and affected arrows are disabled. "folder" also clears the folder combo
        /// but leaves it enabled; any other string does nothing.
        /// </summary>
        private void ClearCombos(string nivel)
        {
            if (nivel == "folder")
            {
                cb_archivador.DataSource = null;
                cb_categoria.DataSource = null;
                cb_tipo.DataSource = null;
                cb_subtipo.DataSource = null;
                cb_tipo.Text = string.Empty;
                cb_categoria.Text = string.Empty;
                cb_subtipo.Text = string.Empty;

                archivadores_cont_max = pageSize;
                archivadores_cont_min = 0;
                archivadores_page = 0;

                categorias_cont_max = pageSize;
                categorias_cont_min = 0;
                categorias_page = 0;

                tipo_cont_max = pageSize;
                tipo_cont_min = 0;
                tipo_page = 0;

                sub_cont_max = pageSize;
                sub_cont_min = 0;
                sub_page = 0;

                label_archivador.Visible = false;
                label_categoria.Visible = false;
                label_tipo.Visible = false;
                label_subtipo.Visible = false;

                cb_categoria.Enabled = false;
                cb_tipo.Enabled = false;
                cb_subtipo.Enabled = false;

                archivador_der.Enabled = false;
                archivador_iz.Enabled = false;
                categoria_der.Enabled = false;
                categoria_iz.Enabled = false;
                tipo_der.Enabled = false;
                tipo_iz.Enabled = false;
                subtipo_der.Enabled = false;
                subtipo_iz.Enabled = false;
            }
            else if (nivel == "category")
            {
                // Category level: the folder combo and its paging are left as they are.
                cb_categoria.DataSource = null;
                cb_tipo.DataSource = null;
                cb_subtipo.DataSource = null;
                cb_categoria.Text = string.Empty;
                cb_tipo.Text = string.Empty;
                cb_subtipo.Text = string.Empty;

                categorias_cont_max = pageSize;
                categorias_cont_min = 0;
                categorias_page = 0;

                tipo_cont_max = pageSize;
                tipo_cont_min = 0;
                tipo_page = 0;

                sub_cont_max = pageSize;
                sub_cont_min = 0;
                sub_page = 0;

                label_categoria.Visible = false;
                label_tipo.Visible = false;
                label_subtipo.Visible = false;

                cb_categoria.Enabled = false;
                cb_tipo.Enabled = false;
                cb_subtipo.Enabled = false;

                categoria_der.Enabled = false;
                categoria_iz.Enabled = false;
                tipo_der.Enabled = false;
                tipo_iz.Enabled = false;
                subtipo_der.Enabled = false;
                subtipo_iz.Enabled = false;
            }
            else if (nivel == "type")
            {
                // Type level: folder and category selections remain.
                cb_tipo.DataSource = null;
                cb_subtipo.DataSource = null;
                cb_tipo.Text = string.Empty;
                cb_subtipo.Text = string.Empty;

                tipo_cont_max = pageSize;
                tipo_cont_min = 0;
                tipo_page = 0;

                sub_cont_max = pageSize;
                sub_cont_min = 0;
                sub_page = 0;

                label_tipo.Visible = false;
                label_subtipo.Visible = false;

                cb_tipo.Enabled = false;
                cb_subtipo.Enabled = false;

                tipo_der.Enabled = false;
                tipo_iz.Enabled = false;
                subtipo_der.Enabled = false;
                subtipo_iz.Enabled = false;
            }
            else if (nivel == "subtype")
            {
                // Subtype level only; the three upper combos are not touched.
                cb_subtipo.DataSource = null;
                cb_subtipo.Text = string.Empty;

                sub_cont_max = pageSize;
                sub_cont_min = 0;
                sub_page = 0;

                label_subtipo.Visible = false;

                cb_subtipo.Enabled = false;

                subtipo_der.Enabled = false;
                subtipo_iz.Enabled = false;
            }

        }

        private void Bt_load_Click(object sender, EventArgs e)
        {

            // The chosen path only fills tb_origen, which ComprobarCampos later checks with
            // Directory.Exists. Cancelling the dialog leaves the text unchanged.
            DialogResult result = folderBrowserDialog1.ShowDialog();

            if (result.ToString() == DialogResult.OK.ToString())
            {
                tb_origen.Text = folderBrowserDialog1.SelectedPath;
            }
        }
        #endregion

        #region PAGINACIONES

        /// <summary>
        /// Binds one page of AllFolders: up to pageSize rows starting at archivadores_page *
        /// pageSize. With 45 rows, page 0 shows rows 0-19 including the placeholder, page 1 shows
        /// rows 20-39 and page 2 shows rows 40-44.
        /// </summary>
        private void SetFolderPage()
        {
            List<FolderListResponseDto> pageItems = AllFolders
            .Skip(archivadores_page * pageSize)
            .Take(pageSize).ToList();

            cb_archivador.DataSource = null; // Limpiar la fuente de datos existente
            cb_archivador.DataSource = pageItems;
            cb_archivador.DisplayMember = "Name";
            cb_archivador.ValueMember = "Id";

        }

        /// <summary>
        /// Same slicing over AllCategories using categorias_page.
        /// </summary>
        private void SetCategoryPage()
        {
            List<CategoryListResponseDto> pageItems = AllCategories
            .Skip(categorias_page * pageSize)
            .Take(pageSize).ToList();

            cb_categoria.DataSource = null; // Limpiar la fuente de datos existente
            cb_categoria.DataSource = pageItems;
            cb_categoria.DisplayMember = "Name";
            cb_categoria.ValueMember = "Id";

        }

        /// <summary>
        /// Same slicing over AllTypes using tipo_page.
        /// </summary>
        private void SetTypePage()
        {
            List<TypeListResponseDto> pageItems = AllTypes
            .Skip(tipo_page * pageSize)
            .Take(pageSize).ToList();

            cb_tipo.DataSource = null; // Limpiar la fuente de datos existente
            cb_tipo.DataSource = pageItems;
            cb_tipo.DisplayMember = "Name";
            cb_tipo.ValueMember = "Id";

        }

        /// <summary>
        /// Same slicing over AllSubtypes using sub_page.
        /// </summary>
        private void SetSubtypePage()
        {
            List<SubtypeListResponseDto> pageItems = AllSubtypes
            .Skip(sub_page * pageSize)
            .Take(pageSize).ToList();

            cb_subtipo.DataSource = null; // Limpiar la fuente de datos existente
            cb_subtipo.DataSource = pageItems;
            cb_subtipo.DisplayMember = "Name";
            cb_subtipo.ValueMember = "Id";
        }

        //archivadores
        private void Archivador_der_Click(object sender, EventArgs e)
        {
            // The page index moves first so that SetFolderPage binds the new page, then
            // Paginacion_derecha updates the label range to match.
            this.archivadores_page++;
            SetFolderPage();
            Paginacion_derecha();
            archivador_iz.Enabled = true;
        }

        /// <summary>
        /// Advances the label range by one page and caps max at the total. With 45 rows, 0-20
        /// becomes 20-40 because 40 is below 45. From 20-40, 40+20=60 reaches 45, so the range
        /// becomes 40-45 and the right arrow is disabled on the last page.
        /// </summary>
        private void Paginacion_derecha()
        {
            archivador_iz.Enabled = true;
            if ((archivadores_cont_max + pageSize) >= int.Parse(arch_total))
            {
                archivadores_cont_min = archivadores_cont_max;
                archivadores_cont_max = int.Parse(arch_total);

                archivador_der.Enabled = false;
                label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }
            else
            {
                archivadores_cont_min = archivadores_cont_max;
                archivadores_cont_max = archivadores_cont_max + pageSize;

                label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }
        }

        /// <summary>
        /// Steps the page index back and rebinds before Paginacion_izquierda restores the previous
        /// range.
        /// </summary>
        private void Archivador_iz_Click(object sender, EventArgs e)
        {
            this.archivadores_page--;
            SetFolderPage();
            Paginacion_izquierda();
        }

        /// <summary>
        /// Moves the label range back one page. A max that is not a multiple of pageSize marks a
        /// short last page, so max drops to the previous multiple: from 40-45, 45 % 20 = 5 gives
        /// 20-40. Otherwise both ends drop by pageSize: 20-40 gives 0-20.
        /// </summary>
        private void Paginacion_izquierda()
        {

            archivador_der.Enabled = true;
            if ((archivadores_cont_max % pageSize) != 0)
            {
                archivadores_cont_min = archivadores_cont_min - pageSize;
                archivadores_cont_max = archivadores_cont_max - (archivadores_cont_max % pageSize);

            }
            else
            {
                archivadores_cont_min = archivadores_cont_min - pageSize;
                archivadores_cont_max = archivadores_cont_max - pageSize;
            }

            label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";

            // A min of 0 means the first page, so the left arrow is disabled and max is set back
            // to pageSize before the label is written again.
            if (archivadores_cont_min == 0)
            {
                archivador_iz.Enabled = false;
                archivadores_cont_max = pageSize;
                label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }
            else
            {
                archivador_iz.Enabled = true;
            }


        }


        //CATEGORIAS
        private void Categoria_der_Click(object sender, EventArgs e)
        {
            // Same paging as the folder arrows, driven by categorias_page and
            // categorias_cont_min/max against cat_total.
            this.categorias_page++;
            SetCategoryPage();
            Cat_paginacion_derecha();
            categoria_iz.Enabled = true;
        }

        private void Cat_paginacion_derecha()
        {
            categoria_iz.Enabled = true;
            // Example with cat_total 30: from 0-20, 20+20=40 reaches 30, so the range becomes
            // 20-30 and the right arrow turns off after a single step.
            if ((categorias_cont_max + pageSize) >= int.Parse(cat_total))
            {
                categorias_cont_min = categorias_cont_max;
                categorias_cont_max = int.Parse(cat_total);

                categoria_der.Enabled = false;
                label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + cat_total + " resultados";
            }
            else
            {
                categorias_cont_min = categorias_cont_max;
                categorias_cont_max = categorias_cont_max + pageSize;

                label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + cat_total + " resultados";
            }
        }
        private void Categoria_iz_Click(object sender, EventArgs e)
        {
            this.categorias_page--;
            SetCategoryPage();
            Cat_paginacion_izquierda();
        }
        private void Cat_paginacion_izquierda()
        {

            categoria_der.Enabled = true;
            // With 30 rows, from 20-30: 30 % 20 = 10, so min becomes 0 and max 20, and the check
            // below disables the left arrow.
            if ((categorias_cont_max % pageSize) != 0)
            {
                categorias_cont_min = categorias_cont_min - pageSize;
                categorias_cont_max = categorias_cont_max - (categorias_cont_max % pageSize);

            }
            else
            {
                categorias_cont_min = categorias_cont_min - pageSize;
                categorias_cont_max = categorias_cont_max - pageSize;
            }

            label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + cat_total + " resultados";

            if (categorias_cont_min == 0)
            {
                categoria_iz.Enabled = false;
                categorias_cont_max = pageSize;
                label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + cat_total + " resultados";
            }
            else
            {
                categoria_iz.Enabled = true;
            }

        }


        //TIPOS
        private void Tipo_der_Click(object sender, EventArgs e)
        {
            // The type arrows repeat the folder logic with tipo_page, tipo_cont_min/max and
            // tipo_total.
            this.tipo_page++;
            SetTypePage();
            Tipo_paginacion_derecha();
            tipo_iz.Enabled = true;
        }

        private void Tipo_paginacion_derecha()
        {
            tipo_iz.Enabled = true;
            // tipo_total counts the placeholder plus both type lists that LoadTypeDataAsync
            // appends.
            if ((tipo_cont_max + pageSize) >= int.Parse(tipo_total))
            {
                tipo_cont_min = tipo_cont_max;
                tipo_cont_max = int.Parse(tipo_total);

                tipo_der.Enabled = false;
                label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
            }
            else
            {
                tipo_cont_min = tipo_cont_max;
                tipo_cont_max = tipo_cont_max + pageSize;

                label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
            }
        }

        private void Tipo_iz_Click(object sender, EventArgs e)
        {
            this.tipo_page--;
            SetTypePage();
            Tipo_paginacion_izquierda();
        }

        private void Tipo_paginacion_izquierda()
        {

            tipo_der.Enabled = true;
            if ((tipo_cont_max % pageSize) != 0)
            {
                tipo_cont_min = tipo_cont_min - pageSize;
                tipo_cont_max = tipo_cont_max - (tipo_cont_max % pageSize);

            }
            else
            {
                tipo_cont_min = tipo_cont_min - pageSize;
                tipo_cont_max = tipo_cont_max - pageSize;
            }

            label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";

            // This branch also sets max back to pageSize, so the first page reads 0-20 whatever
            // range was shown before.
            if (tipo_cont_min == 0)
            {
                tipo_iz.Enabled = false;
                tipo_cont_max = pageSize;
                label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
            }
            else
            {
                tipo_iz.Enabled = true;
            }
        }

        //SUBTIPOS
        private void Subtipo_der_Click(object sender, EventArgs e)
        {
            // The subtype arrows follow the same scheme with sub_page, sub_cont_min/max and
            // sub_total.
            sub_page++;
            SetSubtypePage();
            Subtipo_paginacion_derecha();
            subtipo_iz.Enabled = true;
        }

        private void Subtipo_paginacion_derecha()
        {
            subtipo_iz.Enabled = true;
            // sub_total counts the placeholder plus both subtype lists merged in
            // LoadSubtypeDataAsync.
            if ((sub_cont_max + pageSize) >= int.Parse(sub_total))
            {
                sub_cont_min = sub_cont_max;
                sub_cont_max = int.Parse(sub_total);

                subtipo_der.Enabled = false;
                label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
            }
            else
            {
                sub_cont_min = sub_cont_max;
                sub_cont_max = sub_cont_max + pageSize;

                label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
            }
        }

        private void Subtipo_iz_Click(object sender, EventArgs e)
        {
            sub_page--;
            SetSubtypePage();
            Subtipo_paginacion_izquierda();
        }

        private void Subtipo_paginacion_izquierda()
        {

            subtipo_der.Enabled = true;
            if ((sub_cont_max % pageSize) != 0)
            {
                sub_cont_min = sub_cont_min - pageSize;
                sub_cont_max = sub_cont_max - (sub_cont_max % pageSize);

            }
            else
            {
                sub_cont_min = sub_cont_min - pageSize;
                sub_cont_max = sub_cont_max - pageSize;
            }

            label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";

            if (sub_cont_min == 0)
            {
                subtipo_iz.Enabled = false;
                sub_cont_max = pageSize;
                label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
            }
            else
            {
                subtipo_iz.Enabled = true;
            }
        }

        #endregion

        #region HOVERs DE BOTONES

        /// <summary>
        /// Each image button switches between three bitmaps: over while the pointer is on it
        /// (MouseMove and MouseHover), press on MouseDown, and reposo on MouseLeave and on click.
        /// </summary>
        private void PbCancelar_MouseMove(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_over;

        }

        private void PbCancelar_MouseLeave(object sender, EventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
        }

        private void PbCancelar_MouseHover(object sender, EventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_over;
        }

        private void PbCancelar_MouseDown(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_press;
        }

        /// <summary>
        /// Cancelling closes the form without validating or saving; the close box below does the
        /// same.
        /// </summary>
        private void PbCancelar_MouseClick(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
            Close();
        }

        private void PbClose_MouseMove(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_over;
        }

        private void PbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_reposo;
        }

        private void PbClose_MouseHover(object sender, EventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_over;
        }

        private void PbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_press;
        }

        private void PbClose_MouseClick(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_reposo;
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void PbSave_MouseMove(object sender, MouseEventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_over;
        }

        private void PbSave_MouseLeave(object sender, EventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_reposo;
        }

        private void PbSave_MouseHover(object sender, EventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_over;
        }

        private void PbSave_MouseDown(object sender, MouseEventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_press;
        }

        /// <summary>
        /// The action runs only when ComprobarCampos passes. Otherwise the warning box has already
        /// been shown and the form stays open.
        /// </summary>
        private void PbSave_MouseClick(object sender, MouseEventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_reposo;
            if (ComprobarCampos())
            {
                // Normal flow: the selection is copied into an ENDownload whose Destino is the
                // directory typed or browsed into tb_origen. It is stamped with the current UTC
                // time, handed to directoriesController.SetDownloadDirectory, and the form closes.
                if (modo == string.Empty)
                {
                    ENZalridex selectedDirectory = GetSelectedDirectory();
                    ENDownload destination = new ENDownload()
                    {
                        Destino = selectedDirectory.Origen,
                        Archivador = selectedDirectory.Archivador,
                        ArchivadorID = selectedDirectory.ArchivadorID,
                        Categoria = selectedDirectory.Categoria,
                        CategoriaID = selectedDirectory.CategoriaID,
                        Tipo = selectedDirectory.Tipo,
                        TipoID = selectedDirectory.TipoID,
                        Subtipo = selectedDirectory.Subtipo,
                        SubtipoID = selectedDirectory.SubtipoID,
                        Anyo = selectedDirectory.Anyo,
                    };

                    DateTime timesTamp = DateTime.UtcNow;
                    // DateTime.ToString without a format uses the current culture, so the text
                    // layout of the stored stamp depends on the machine's regional settings.
                    destination.TimeStamp = timesTamp.ToString();

                    directoriesController.SetDownloadDirectory(destination);

                    Close();
                }
                else
                {
                    // Any non-empty modo: every file in the temp folder under
                    // GlobalConfig.dataPath is collected for upload. This local array hides the
                    // fichero field received by the constructor.
                    string[] fichero = Directory.GetFiles(GlobalConfig.dataPath + @"\GarriNor\temp\");

                    //Enviamos tambien el nombre del archivador y la ruta a la carpeta destino
                    ENZalridex zalridexData = new ENZalridex();
                    zalridexData = GetSelectedDirectory();

                    // The form is hidden rather than closed so that it can own the modal dialog,
                    // and ShowDialog blocks until that dialog closes.
                    SubidaZalridex subir = new SubidaZalridex(fichero, zalridexData, PathHasKeywords());
                    Visible = false;
                    subir.ShowDialog(this);

                    // The temp files are deleted only after the dialog returns, so they exist for
                    // the whole upload. Afterwards the application exits instead of returning to a
                    // caller.
                    for (int i = 0; i < fichero.Length; i++)
                    {
                        File.Delete(fichero[i]);
                    }
                    Application.Exit();
                }
            }
        }

        //Este método devuelve un objeto ENZalridex con el archivador, categoria y origen seleccionados por el usuario
        private ENZalridex GetSelectedDirectory()
        {
            // Turns the four current selections into one object. A null selection gives empty
            // strings, and so does the placeholder, which is detected by Id 0 for the ID fields
            // and by a name containing "Selecciona" for the name fields. Example: a real folder
            // with the placeholder category gives the folder's Id and name and empty category,
            // type and subtype fields.
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;
            TypeListResponseDto type = cb_tipo.SelectedItem as TypeListResponseDto;
            SubtypeListResponseDto subtype = cb_subtipo.SelectedItem as SubtypeListResponseDto;

            ENZalridex zalridexData = new ENZalridex
            {
                Origen = tb_origen.Text,
                ArchivadorID = folder?.Id.ToString() == "0" ? string.Empty : folder?.Id.ToString() ?? "",
                Archivador = folder?.Name.Contains("Selecciona") == true ? string.Empty : folder?.Name ?? "",
                CategoriaID = category?.Id.ToString() == "0" ? string.Empty : category?.Id.ToString() ?? "",
                Categoria = category?.Name.Contains("Selecciona") == true ? string.Empty : category?.Name ?? "",
                TipoID = type?.Id.ToString() == "0" ? string.Empty : type?.Id.ToString() ?? "",
                Tipo = type?.Name.Contains("Selecciona") == true ? string.Empty : type?.Name ?? "",
                SubtipoID = subtype?.Id.ToString() == "0" ? string.Empty : subtype?.Id.ToString() ?? "",
                Subtipo = subtype?.Name.Contains("Selecciona") == true ? string.Empty : subtype?.Name ?? "",
                Anyo = tb_anyo.Text
            };

            return zalridexData;
        }
        #endregion

        /// <summary>
        /// Fires one second after the last KeyUp in any of the four combos. The timer is stopped at
        /// once so that each burst of typing gives a single tick, and Tag names the combo to act
        /// on.
        /// </summary>
        private async void TimerTyping_TickAsync(object sender, EventArgs e)
        {
            timerTyping.Stop();
            string nivel = timerTyping.Tag.ToString();

            switch (nivel)
            {
                // Folder search resets the whole hierarchy, then reloads from the server when the
                // text is empty, or otherwise filters AllFolders locally.
                case "archivador":
                    ClearCombos("folder");
                    if (string.IsNullOrEmpty(cb_archivador.Text))
                    {
                        cb_archivador.DataSource = null;
                        await LoadFolderDataAsync();
                    }
                    else
                    {
                        string searchPattern = cb_archivador.Text;
                        // Skip(1) drops the placeholder, and the match is a case-insensitive
                        // substring test through ToLower, so "ar" finds both "Archivo" and
                        // "Carta". The filtered list is bound whole, without paging, and the count
                        // label stays hidden.
                        List<FolderListResponseDto> list = AllFolders.Skip(1).Where(folder => folder.Name.ToLower().Contains(searchPattern.ToLower())).ToList();
                        cb_archivador.DataSource = list;
                        cb_archivador.DisplayMember = "Name";
                        cb_archivador.ValueMember = "Id";
                        // When nothing matches, the typed pattern is written back into the combo
                        // so the user keeps the text.
                        if (list.Count <= 0)
                        {
                            cb_archivador.Text = searchPattern;
                        }

                        // Moves the caret to the end of the text so that the next keystroke
                        // continues the pattern.
                        cb_archivador.SelectionStart = cb_archivador.Text.Length;
                        cb_archivador.SelectionLength = cb_archivador.Text.Length;
                    }
                    break;
                case "categoria":
                    // Category search clears only type and subtype, keeps the folder choice, and
                    // filters AllCategories, the full list rather than the current page.
                    ClearCombos("type");
                    if (string.IsNullOrEmpty(cb_categoria.Text))
                    {
                        cb_categoria.DataSource = null;
                        // The reload starts again from the first page.
                        categorias_cont_max = pageSize;
                        categorias_cont_min = 0;
                        categorias_page = 0;
                        // The reload reads the Id of the item currently selected in cb_archivador.
                        await LoadCategoryDataAsync((cb_archivador.SelectedItem as FolderListResponseDto).Id);
                    }
                    else
                    {
                        string searchPattern = cb_categoria.Text;
                        List<CategoryListResponseDto> list = AllCategories.Skip(1).Where(category => category.Name.ToLower().Contains(searchPattern.ToLower())).ToList();
                        cb_categoria.DataSource = list;
                        cb_categoria.DisplayMember = "Name";
                        cb_categoria.ValueMember = "Id";
                        if (list.Count <= 0)
                        {
                            cb_categoria.Text = searchPattern;
                        }

                        cb_categoria.SelectionStart = cb_categoria.Text.Length;
                        cb_categoria.SelectionLength = cb_categoria.Text.Length;
                    }
                    break;
                case "tipo":
                    // Type search clears the subtype level before it filters AllTypes or reloads
                    // types for the selected category and folder.
                    ClearCombos("subtype");
                    if (string.IsNullOrEmpty(cb_tipo.Text))
                    {
                        cb_tipo.DataSource = null;
                        tipo_cont_max = pageSize;
                        tipo_cont_min = 0;
                        tipo_page = 0;
                        await LoadTypeDataAsync((cb_categoria.SelectedItem as CategoryListResponseDto).Id, (cb_archivador.SelectedItem as FolderListResponseDto).Id);
                    }
                    else
                    {
                        string searchPattern = cb_tipo.Text;
                        List<TypeListResponseDto> list = AllTypes.Skip(1).Where(type => type.Name.ToLower().Contains(searchPattern.ToLower())).ToList();
                        cb_tipo.DataSource = list;
                        cb_tipo.DisplayMember = "Name";
                        cb_tipo.ValueMember = "Id";
                        if (list.Count <= 0)
                        {
                            cb_tipo.Text = searchPattern;
                        }

                        cb_tipo.SelectionStart = cb_tipo.Text.Length;
                        cb_tipo.SelectionLength = cb_tipo.Text.Length;
                    }
                    break;
                case "subtipo":
                    // Subtype search has no lower level, so only its own data source is cleared
                    // before the same choice between reloading and filtering.
                    cb_subtipo.DataSource = null;
                    if (string.IsNullOrEmpty(cb_subtipo.Text))
                    {
                        cb_subtipo.DataSource = null;
                        sub_cont_max = pageSize;
                        sub_cont_min = 0;
                        sub_page = 0;
                        FolderListResponseDto folderItem = cb_archivador.SelectedItem as FolderListResponseDto;
                        CategoryListResponseDto categoryItem = cb_categoria.SelectedItem as CategoryListResponseDto;
                        TypeListResponseDto typeItem = cb_tipo.SelectedItem as TypeListResponseDto;
                        // The reload reads the Ids of the three upper selections.
                        await LoadSubtypeDataAsync(typeItem.Id, categoryItem.Id, folderItem.Id);
                    }
                    else
                    {
                        string searchPattern = cb_subtipo.Text;
                        List<SubtypeListResponseDto> list = AllSubtypes.Skip(1).Where(subtype => subtype.Name.ToLower().Contains(searchPattern.ToLower())).ToList();
                        cb_subtipo.DataSource = list;
                        cb_subtipo.DisplayMember = "Name";
                        cb_subtipo.ValueMember = "Id";
                        if (list.Count <= 0)
                        {
                            cb_subtipo.Text = searchPattern;
                        }

                        cb_subtipo.SelectionStart = cb_subtipo.Text.Length;
                        cb_subtipo.SelectionLength = cb_subtipo.Text.Length;
                    }
                    break;
            }
        }

        /// <summary>
        /// Stop followed by Start restarts the one-second countdown, so fast typing delays the
        /// search until a pause. The Tag is set after Start, but it is read only in the tick, and a
        /// Windows Forms timer ticks on the UI thread, so the tick cannot run before this handler
        /// returns.
        /// </summary>
        private void Cb_archivador_KeyUp(object sender, KeyEventArgs e)
        {
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "archivador";
        }

        /// <summary>
        /// Same debounce for the category combo.
        /// </summary>
        private void Cb_categoria_KeyUp(object sender, KeyEventArgs e)
        {
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "categoria";
        }

        /// <summary>
        /// Same debounce for the type combo.
        /// </summary>
        private void Cb_tipo_KeyUp(object sender, KeyEventArgs e)
        {
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "tipo";
        }

        /// <summary>
        /// Same debounce for the subtype combo.
        /// </summary>
        private void Cb_subtipo_KeyUp(object sender, KeyEventArgs e)
        {
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "subtipo";
        }
    }
}
