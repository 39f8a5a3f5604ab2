/*
 * Lets the user pick a four-level destination (folder, category, type, subtype) from lists served
 * by FolderController, plus a year and, outside right-click mode, a source directory. The choice
 * is then either registered through DirectoriesController or, with the temp files, handed to the
 * SubidaZalridex dialog. A level loads only after the level above is committed: each load puts a
 * "Selecciona..." placeholder with Id 0 at index 0, keeps the full list in an All* field and binds
 * the whole list or a 20-item page, while ClearCombos resets every level below the one that
 * changed. Four sets of min/max/page counters drive the arrow buttons and count labels, and typing
 * in any combo restarts a one-second timer whose tick filters the matching All* list by substring.
 * Favourites live as favourite_zalridex_paths elements in ConfSubida.xml and are mirrored by index
 * in the history combo and HistoryDestinies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Threading.Tasks; // Requerido para async/await
using GarriNor.Clases;
using GarriNor.Dtos.Folder;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using MoreLinq;

namespace GarriNor.Formularios
{
    public partial class Busqueda : Form
    {
        /// <summary>
        /// Each level keeps three paging counters: cont_min and cont_max are the bounds shown in
        /// its count label, and page is the zero-based page index that the Set*Page methods pass to
        /// Skip. They start at 0, pageSize and 0, ClearCombos puts them back there, and the arrow
        /// handlers keep page * pageSize equal to cont_min as they move.
        /// </summary>
        private int categorias_cont_min=0, categorias_cont_max=pageSize, categorias_page=0;
        private int archivadores_cont_min=0, archivadores_cont_max=pageSize, archivadores_page=0;
        private int tipo_cont_min=0, tipo_cont_max=pageSize, tipo_page=0;
        private int sub_cont_min=0, sub_cont_max=pageSize, sub_page=0;
        private int id_temp=0;
        /// <summary>
        /// pageSize drives Skip/Take, the counter resets and the paging arithmetic.
        /// </summary>
        private const int pageSize = 20;
        /// <summary>
        /// Drag state for the borderless form: set on mouse down over the form's own surface, read
        /// on every mouse move and cleared on mouse up.
        /// </summary>
        bool dragging = false;
        Point  dragCursorPoint, dragFormPoint;
        /// <summary>
        /// Item counts of the last load per level, kept as text and turned back into numbers with
        /// int.Parse whenever the paging code compares against them; each count includes the Id 0
        /// placeholder row.
        /// </summary>
        string cat_total = "", arch_total = "", tipo_total = "", sub_total = "";
        /// <summary>
        /// modo comes from the constructor. "clickDerecho" makes the save send the temp files to
        /// SubidaZalridex, while an empty string means a source directory is being registered.
        /// fichero keeps the second constructor argument.
        /// </summary>
        string modo = "", fichero = "";

        // Servicio para obtener información de la API

        private ClientController clientController;
        /// <summary>
        /// Resolved from Program.ServiceProvider in the constructor, where GetService gives null
        /// for an unregistered type; the list loads, the keyword check on save and the favourite
        /// check all call through it.
        /// </summary>
        private FolderController folderController;
        /// <summary>
        /// Created directly rather than resolved from the service provider; PbSave_MouseClick uses
        /// it to test and register the source directory.
        /// </summary>
        private DirectoriesController directoriesController = new DirectoriesController();
        /// <summary>
        /// Full result of the last load per level, with the placeholder at index 0. The Set*Page
        /// methods page through these lists, and the typing timer filters them with Skip(1) so the
        /// placeholder never appears in a filtered list.
        /// </summary>
        private List<FolderListResponseDto> AllFolders = new();
        private List<CategoryListResponseDto> AllCategories = new();
        private List<TypeListResponseDto> AllTypes = new();
        private List<SubtypeListResponseDto> AllSubtypes = new();

        // Carga del listado de favoritos
        private List<ENZalridex> HistoryDestinies = new List<ENZalridex>();
        /// <summary>
        /// InitializeComponent must run first because every later line touches controls it creates.
        /// Both controllers are resolved before the folder load starts, since LoadFolderDataAsync
        /// calls folderController immediately.
        /// </summary>
        public Busqueda(string _modo = "", string _fichero = "") // FormBusqueda
        {
            InitializeComponent();

            // Obtener servicio clientController de la api
            clientController = Program.ServiceProvider.GetService<ClientController>();

            // Obtener servicio FolderController de la api
            folderController = Program.ServiceProvider.GetService<FolderController>();

            MaximizeBox = false;
            MinimizeBox = false;

            modo = _modo;
            fichero = _fichero;

            // In right-click mode the source directory controls are disabled, matching
            // ComprobarCampos, which checks the source directory only when modo is empty.
            if (modo == "clickDerecho")
            {
                label3.Enabled = false;
                tb_origen.Enabled = false;
                bt_load.Enabled = false;
                this.Text = "Zalridex";
            }           

            // The year defaults to the current one; GetSelectedDirectory copies this text into
            // Anyo as typed, without parsing.
            tb_anyo.Text = DateTime.Today.Year.ToString();

            // Every count label starts hidden and every arrow disabled; each load method turns on
            // its own label, and its right arrow only when paging is needed, once data arrives.
            label_archivador.Visible = false;
            label_categoria.Visible = false;
            label_tipo.Visible = false;
            label_subtipo.Visible = false;
            archivador_der.Enabled = false;
            archivador_iz.Enabled = false;
            categoria_der.Enabled = false;
            categoria_iz.Enabled = false;
            tipo_der.Enabled = false;
            tipo_iz.Enabled = false;
            subtipo_der.Enabled = false;
            subtipo_iz.Enabled = false;


            // Not awaited: the body runs synchronously up to the first await on GetFolderList, and
            // the rest (binding, paging and the auto-select in its finally block) runs when the
            // request completes, after the constructor has returned.
            LoadFolderDataAsync();

            // Load_historial reads ConfSubida.xml synchronously and does not catch load errors, so
            // a missing or malformed file makes the constructor throw.
            Load_historial();
                                    
        }
        
        /// <summary>
        /// Captures where the cursor and the form were at the press; FormMain_MouseMove measures
        /// each later move from these two points, so the form follows the total cursor offset since
        /// the press.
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
                // Example: pressed with the cursor at (500, 300) and the form at (200, 100); when
                // the cursor reaches (530, 310), dif is (30, 10) and the form moves to (230, 110).
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }

        /// <summary>
        /// Ends the drag, so later mouse moves no longer reposition the form.
        /// </summary>
        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }

       

        /// <summary>
        /// Reports whether any selected level carries a keyword template, checking folder,
        /// category, type and subtype in that order and skipping the remaining checks once one is
        /// found. Its result only goes to the SubidaZalridex constructor in right-click mode;
        /// whether saving is allowed at all is decided separately by HasPathRequiredKeywordsAsync.
        /// </summary>
        private bool PathHasKeywords()
        {
            bool pathHasKeywords = false;
            // The as casts give null when a combo has no selection, and that level is then
            // skipped.
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;
            TypeListResponseDto type = cb_tipo.SelectedItem as TypeListResponseDto;
            SubtypeListResponseDto subtype = cb_subtipo.SelectedItem as SubtypeListResponseDto;

            // Comprobamos si viene alguna plantilla de keywords del archivador
            if(folder != null)
            {
                if (folder.KeywordTemplateId != null)
                {
                    pathHasKeywords = true;
                }
            }

            // Comprobamos si viene alguna plantilla de keywords de la categoría
            if (pathHasKeywords == false && category != null)
            {
                if (category.KeywordTemplateId != null)
                {
                    pathHasKeywords = true;
                }
            }

            // Comprobamos si viene alguna plantilla de keywords del tipo
            if (pathHasKeywords == false && type != null)
            {
                if (type.KeywordTemplateId != null)
                {
                    pathHasKeywords = true;
                }
            }

            // Comprobamos si viene alguna plantilla de keywords del subtipo
            if (pathHasKeywords == false && subtype != null)
            {
                if (subtype.KeywordTemplateId != null)
                {
                    pathHasKeywords = true;
                }
            }

            return pathHasKeywords;
        }

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first, shows it once
        /// as a warning and returns false if any check failed. Only a source directory (outside
        /// right-click mode), a folder and a category are required; type and subtype are optional.
        /// </summary>
        private Boolean ComprobarCampos()
        {
            Boolean result = true;
            String errores = "";

            if (modo == string.Empty) // Para todo excepto el click derecho, porque de ese no se quiere el directorio origen
            {
                if (tb_origen.Text == string.Empty)
                {
                    result = false;
                    errores += "No has introducido un directorio origen.\n";
                }
                else
                {
                    // A non-empty path that does not exist on disk fails with its own message,
                    // separate from the empty case.
                    if (!Directory.Exists(tb_origen.Text))
                    {
                        result = false;
                        errores += "No has introducido un directorio origen valido.\n";
                    }
                }
            }
            
            // Checks the combo text and the bound item, so typed text that matches no entry does
            // not pass.
            if (cb_archivador.Text == string.Empty || cb_archivador.Text.Contains("Selecciona") || cb_categoria.Text == string.Empty || cb_categoria.Text.Contains("Selecciona") || cb_archivador.SelectedItem == null || cb_categoria.SelectedItem == null)
            {
                errores += "Debe seleccionar como mínimo un archivador y una categoría.\n";
                result = false;
            }


            if (!result)
            {
                MessageBox.Show(errores, "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return result;
        }
        

        /// <summary>
        /// Loads the folder list, keeps it in AllFolders and binds either all of it or its first
        /// page. It expects cb_archivador to be unbound, because WinForms refuses Items.Clear while
        /// a DataSource is set; the constructor calls it before any binding and the typing timer
        /// calls it after ClearCombos("folder"). It also relies on archivadores_page being 0, which
        /// holds for both callers. A failed request is logged and leaves the combo unchanged.
        /// </summary>
        private async Task LoadFolderDataAsync()
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The placeholder has Id 0 and a name containing Selecciona; GetSelectedDirectory,
                // ComprobarCampos and the filters recognise it by one or the other.
                var folderList = new List<FolderListResponseDto>() { new FolderListResponseDto() { Name = "Selecciona un archivador...", Id = 0 } };
                folderList.AddRange(await folderController.GetFolderList());

                AllFolders = folderList;

                cb_archivador.Items.Clear();

                arch_total = folderList.Count.ToString();
                label_archivador.Visible = true;

                // Asignamos fuente de datos
                cb_archivador.DataSource = folderList;
                cb_archivador.DisplayMember = "Name";
                cb_archivador.ValueMember = "Id";

                // The total includes the placeholder. So 19 folders from the service give 20, one
                // page; 20 give 21 and turn on paging. With 45 folders the total is 46 and the label
                // reads "0-20 de 46 resultados".
                if (int.Parse(arch_total) <= pageSize)
                {
                    archivador_der.Enabled = false;
                    archivador_iz.Enabled = false;

                    // Only the placeholder remains when the service returned no folders, which
                    // gives "1 resultado".
                    if (folderList.Count == 1)
                    {
                        label_archivador.Text = folderList.Count + " resultado";                        
                    }
                    else
                    {
                        label_archivador.Text = folderList.Count + " resultados";
                    }
                }
                else
                {
                    archivador_iz.Enabled = false;
                    archivador_der.Enabled = true;

                    // Seteamos la página de folders
                    SetFolderPage();
                    label_archivador.Text = archivadores_cont_min + "-" + archivadores_cont_max + " de " + arch_total + " resultados";
                }
                
            }
            catch (Exception ex)
            {
                // Both lines go to the error log and the user sees no message; the finally block
                // still runs.
                CLogs.writeError("Error obteniendo los archivadores de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }
            finally
            {
                // Runs even when the request failed. If exactly one folder is bound beside the
                // placeholder, it is selected, its categories are loaded without awaiting and the
                // category combo is enabled.
                Cursor.Current = Cursors.Arrow;

                // Auto-selección del unico archivador.
                
                if (cb_archivador.Items.Count == 2)
                {
                    // Setting SelectedIndex from code does not raise SelectionChangeCommitted, so
                    // Cb_archivador_SelectedValueChangedAsync does not run and the categories are
                    // loaded explicitly here.
                    cb_archivador.SelectedIndex = 1;
                    // Dependiendo del item seleccionado, recargamos las categorías
                    LoadCategoryDataAsync(((FolderListResponseDto)cb_archivador.SelectedItem).Id);
                    cb_categoria.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Same shape as LoadFolderDataAsync for the categories of folderId: placeholder first,
        /// full list in AllCategories, whole list or first page bound. It does not reset the
        /// category counters; SetCategoryPage uses categorias_page as it stands, so callers reset
        /// it first, as ClearCombos("category") and the typing timer do.
        /// </summary>
        private async Task LoadCategoryDataAsync(int folderId)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var categoryList = new List<CategoryListResponseDto>() { new CategoryListResponseDto() { Name = "Selecciona una categoría...", Id = 0 } };
                categoryList.AddRange(await folderController.GetCategoryList(folderId));

                AllCategories = categoryList;

                // Asignando fuente de datos
                cb_categoria.DataSource = null;

                cat_total = categoryList.Count.ToString();
                label_categoria.Visible = true;

                cb_categoria.DataSource = categoryList;
                cb_categoria.DisplayMember = "Name";
                cb_categoria.ValueMember = "Id";

                if (int.Parse(cat_total) <= pageSize)
                {
                    categoria_der.Enabled = false;
                    categoria_iz.Enabled = false;

                    if (categoryList.Count == 1)
                    {
                        label_categoria.Text = categoryList.Count + " resultado";
                    }
                    else
                    {
                        label_categoria.Text = categoryList.Count + " resultados";
                    }
                }
                else
                {
                    categoria_iz.Enabled = false;
                    categoria_der.Enabled = true;

                    SetCategoryPage();
                    label_categoria.Text = categorias_cont_min + "-" + categorias_cont_max + " de " + cat_total + " resultados";
                }

            }
            catch (Exception ex)
            {
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Builds the type list from two requests made one after the other: types linked to
        /// categoryId within folderId, then the folder's types not linked to a category, appended
        /// in that order with no check for repeats. If the first request throws, the second is
        /// never made, the error is logged and the combo keeps its previous state.
        /// </summary>
        private async Task LoadTypeDataAsync(int categoryId, int folderId)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var typeList = new List<TypeListResponseDto>() { new TypeListResponseDto() { Name = "Selecciona un tipo...", Id = 0 } };
                typeList.AddRange(await folderController.GetTypeList(categoryId, folderId));
                typeList.AddRange(await folderController.GetTypeListNotAssociatedToCategory(folderId));

                AllTypes = typeList;

                cb_tipo.DataSource = null;

                tipo_total = typeList.Count.ToString();
                label_tipo.Visible = true;

                cb_tipo.DataSource = typeList;
                cb_tipo.DisplayMember = "Name";
                cb_tipo.ValueMember = "Id";

                // Example: 12 linked and 10 unlinked types plus the placeholder give 23, so paging
                // turns on, the first page holds 20 entries and the second page the last three,
                // labelled "20-23".
                if (int.Parse(tipo_total) <= pageSize)
                {
                    tipo_der.Enabled = false;
                    tipo_iz.Enabled = false;

                    if (typeList.Count == 1)
                    {
                        label_tipo.Text = typeList.Count + " resultado";
                    }
                    else
                    {
                        label_tipo.Text = typeList.Count + " resultados";
                    }

                }
                else
                {
                    tipo_iz.Enabled = false;
                    tipo_der.Enabled = true;


                    SetTypePage();
                    label_tipo.Text = tipo_cont_min + "-" + tipo_cont_max + " de " + tipo_total + " resultados";
                }


            }
            catch (Exception ex)
            {
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Same pattern with three ids: subtypes linked to the given type, category and folder come
        /// first, then those returned by GetSubtypeListNotAssociatedToCategoryOrType for the same
        /// ids. Callers reset the subtype counters before calling, as with the other loads.
        /// </summary>
        private async Task LoadSubtypeDataAsync(int typeId, int categoryId, int folderId)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                var subtypeList = new List<SubtypeListResponseDto>() { new SubtypeListResponseDto() { Name = "Selecciona un subtipo...", Id = 0 } };
                subtypeList.AddRange(await folderController.GetSubtypeList(typeId, categoryId, folderId));

                subtypeList.AddRange(await folderController.GetSubtypeListNotAssociatedToCategoryOrType(typeId, categoryId, folderId));
                AllSubtypes = subtypeList;

                cb_subtipo.DataSource = null;

                sub_total = subtypeList.Count.ToString();
                label_subtipo.Visible = true;

                cb_subtipo.DataSource = subtypeList;
                cb_subtipo.DisplayMember = "Name";
                cb_subtipo.ValueMember = "Id";

                if (int.Parse(sub_total) <= pageSize)
                {
                    subtipo_der.Enabled = false;
                    subtipo_iz.Enabled = false;

                    if (subtypeList.Count == 1)
                    {
                        label_subtipo.Text = subtypeList.Count + " resultado";
                    }
                    else
                    {
                        label_subtipo.Text = subtypeList.Count + " resultados";
                    }

                }
                else
                {
                    subtipo_iz.Enabled = false;
                    subtipo_der.Enabled = true;

                    SetSubtypePage();
                    label_subtipo.Text = sub_cont_min + "-" + sub_cont_max + " de " + sub_total + " resultados";
                }

            }
            catch (Exception ex)
            {
                CLogs.writeError("Error obteniendo las categorías de destino");
                CLogs.writeError("Motivo:  " + ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Wired to SelectionChangeCommitted, so it runs only when the user commits a folder, not
        /// when code changes the selection. It clears every lower level, starts the category load
        /// without awaiting and enables the category combo at once, while the request is still
        /// pending. Committing the placeholder passes Id 0 to GetCategoryList.
        /// </summary>
        private void Cb_archivador_SelectedValueChangedAsync(object sender, EventArgs e)
        {
            ClearCombos("category"); // --> Limpiando combos
            var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;

            // Dependiendo del item seleccionado, recargamos las categorías
            LoadCategoryDataAsync(selectedFolder.Id);
            cb_categoria.Enabled = true;
        }

        /// <summary>
        /// Runs when the user commits a category: clears type and subtype, then loads types for the
        /// selected category within the selected folder, so both combos must hold DTOs at that
        /// moment.
        /// </summary>
        private void Cb_categoria_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ClearCombos("type"); // limpiando combos
            var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;
            var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;

            // Dependiendo del item seleccionado, recargamos los tipos
            LoadTypeDataAsync(selectedCategory.Id, selectedFolder.Id);
            cb_tipo.Enabled = true;
        }

        /// <summary>
        /// Same step one level down: clears subtypes and loads them for the selected type, category
        /// and folder, reading all three combos.
        /// </summary>
        private void Cb_tipo_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ClearCombos("subtype"); // --> Limpiando combos
            var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;
            var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;
            var selectedType = cb_tipo.SelectedItem as TypeListResponseDto;

            LoadSubtypeDataAsync(selectedType.Id, selectedCategory.Id, selectedFolder.Id);
            cb_subtipo.Enabled = true;
        }

        /// <summary>
        /// nivel names the highest level to clear, and each case resets that level and every level
        /// below it: the combos are unbound, the lower combos' text is blanked, paging counters go
        /// back to 0, pageSize and 0, count labels are hidden, and the lower combos and their
        /// arrows are disabled. The folder combo itself is never disabled, so the user can keep
        /// typing in it. An unrecognised nivel changes nothing.
        /// </summary>
        private void ClearCombos(string nivel)
        {
            switch(nivel)
            {
                // Limpiar todos los combos
                case "folder":
                    cb_archivador.DataSource = null;
                    cb_categoria.DataSource = null;
                    cb_tipo.DataSource = null;
                    cb_subtipo.DataSource = null;

                    cb_tipo.Text = string.Empty;
                    cb_categoria.Text = string.Empty;
                    cb_subtipo.Text = string.Empty;

                    // Reiniciando folders paginator
                    archivadores_cont_max = pageSize;
                    archivadores_cont_min = 0;
                    archivadores_page = 0;


                    // Reiniciando categories paginator
                    categorias_cont_max = pageSize;
                    categorias_cont_min = 0;
                    categorias_page = 0;
                    
                    // Reiniciando types paginator
                    tipo_cont_max = pageSize;
                    tipo_cont_min = 0;
                    tipo_page = 0;

                    // Reiniciando subtype paginator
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

                    break;

                // Limpiará todos los combos excepto archivador
                case "category":
                    cb_categoria.DataSource = null;
                    cb_tipo.DataSource = null;
                    cb_subtipo.DataSource = null;

                    cb_categoria.Text = string.Empty;
                    cb_tipo.Text = string.Empty;
                    cb_subtipo.Text = string.Empty;

                    // Reiniciando categories paginator
                    categorias_cont_max = pageSize;
                    categorias_cont_min = 0;
                    categorias_page = 0; 

                    // Reiniciando types paginator
                    tipo_cont_max = pageSize;
                    tipo_cont_min = 0;
                    tipo_page = 0;

                    // Reiniciando subtype paginator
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

                    break;
                
                //Limpiará todos los combos excepto archivador y categoria
                case "type":
                    cb_tipo.DataSource = null;
                    cb_subtipo.DataSource = null;
                    
                    cb_tipo.Text = string.Empty;
                    cb_subtipo.Text = string.Empty;

                    // Reiniciando types paginator
                    tipo_cont_max = pageSize;
                    tipo_cont_min = 0;
                    tipo_page = 0;


                    // Reiniciando subtype paginator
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

                    break;

                //Limpiará todos los combos excepto archivador, categoria y tipo
                case "subtype":
                    cb_subtipo.DataSource = null;
                    cb_subtipo.Text = string.Empty;

                    // Reiniciando subtype paginator
                    sub_cont_max = pageSize;
                    sub_cont_min = 0;
                    sub_page = 0;

                    label_subtipo.Visible = false;
                    cb_subtipo.Enabled = false;
                    subtipo_der.Enabled = false;
                    subtipo_iz.Enabled = false;

                    break;
            }
        }
        
        /// <summary>
        /// Fills tb_origen only when the folder dialog returns OK; cancelling keeps the previous
        /// path. The ToString comparison gives the same result as comparing the DialogResult
        /// values.
        /// </summary>
        private void Bt_load_Click(object sender, EventArgs e)
        {
            DialogResult result = this.folderBrowserDialog1.ShowDialog();
            if (result.ToString() == DialogResult.OK.ToString())
            {
                tb_origen.Text = this.folderBrowserDialog1.SelectedPath;                
            }
        }

        // Métodos para las paginaciones
        private void SetFolderPage()
        {
            // Takes page archivadores_page from AllFolders: with 46 entries, page 0 is entries
            // 0-19 (placeholder included), page 1 is 20-39 and page 2 is 40-45. The combo is
            // unbound first, and DisplayMember and ValueMember are set again once the new slice is
            // bound.
            var folderListSelection = AllFolders.Skip((archivadores_page) * pageSize).Take(pageSize).ToList();

            cb_archivador.DataSource = null;
            cb_archivador.DataSource = folderListSelection;
            cb_archivador.DisplayMember = "Name";
            cb_archivador.ValueMember = "Id";
        }

        private void SetCategoryPage()
        {
            // Same slicing for categories, driven by categorias_page.
            var categoryListSelection = AllCategories.Skip((categorias_page) * pageSize).Take(pageSize).ToList();

            cb_categoria.DataSource = null;
            cb_categoria.DataSource = categoryListSelection;
            cb_categoria.DisplayMember = "Name";
            cb_categoria.ValueMember = "Id";
        }

        private void SetTypePage()
        {
            // Same slicing for types, driven by tipo_page.
            var typeListSelection = AllTypes.Skip((tipo_page) * pageSize).Take(pageSize).ToList();

            cb_tipo.DataSource = null;
            cb_tipo.DataSource = typeListSelection;
            cb_tipo.DisplayMember = "Name";
            cb_tipo.ValueMember = "Id";
        }

        private void SetSubtypePage()
        {
            // Same slicing for subtypes, driven by sub_page.
            var subtypeListSelection = AllSubtypes.Skip((sub_page) * pageSize).Take(pageSize).ToList();

            cb_subtipo.DataSource = null;
            cb_subtipo.DataSource = subtypeListSelection;
            cb_subtipo.DisplayMember = "Name";
            cb_subtipo.ValueMember = "Id";
        }

        // Paginator Archivador
        private void Archivador_der_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            archivadores_page++;
            // The page index has already advanced, so SetFolderPage binds the next slice;
            // Paginacion_derecha then moves the label range, and both must move together to keep
            // cont_min equal to page * pageSize.
            SetFolderPage();

            // desplazamos botones
            Paginacion_derecha();
            archivador_iz.Enabled = true;
        }

        /// <summary>
        /// Moves the folder label range one page forward and disables the right arrow at the end.
        /// With 46 folders, 0-20 becomes 20-40 because 20 + 20 &lt; 46, then 20-40 becomes 40-46
        /// because 40 + 20 &gt;= 46, with cont_max clamped to the total. With exactly 40, 0-20
        /// becomes 20-40, which is already the last page, so the arrow goes off straight away.
        /// </summary>
        private void Paginacion_derecha()
        {
            archivador_iz.Enabled = true;

            if (archivadores_cont_max + pageSize >= int.Parse(arch_total))
            {
                archivadores_cont_min = archivadores_cont_max;
                archivadores_cont_max = int.Parse(arch_total);
                archivador_der.Enabled = false;
                label_archivador.Text = archivadores_cont_min + "-" + archivadores_cont_max + " de " + arch_total + " resultados";

            }
            else
            {
                archivadores_cont_min = archivadores_cont_max;
                archivadores_cont_max = archivadores_cont_max + pageSize;
                label_archivador.Text = archivadores_cont_min + "-" + archivadores_cont_max + " de " + arch_total + " resultados";
            }
        }
        private void Archivador_iz_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            archivadores_page--;
            // Mirror of the right arrow: the page index has gone back one, the slice is rebound,
            // and Paginacion_izquierda moves the range.
            SetFolderPage();

            // desplazamos botones
            Paginacion_izquierda();
        }

        /// <summary>
        /// Moves the folder label range one page back. On a partial last page cont_max is not a
        /// multiple of pageSize, so it is rounded down instead of reduced by a full page: 40-46
        /// becomes 20-40 because 46 % 20 = 6. A full page just shifts, so 20-40 becomes 0-20.
        /// Reaching cont_min 0 disables the left arrow and pins cont_max to pageSize.
        /// </summary>
        private void Paginacion_izquierda()
        {
            archivador_der.Enabled = true;

            if (archivadores_cont_max % pageSize != 0)
            {
                archivadores_cont_min = archivadores_cont_min - pageSize;
                archivadores_cont_max = archivadores_cont_max - (archivadores_cont_max % pageSize);
            }
            else
            {
                archivadores_cont_min = archivadores_cont_min - pageSize;
                archivadores_cont_max = archivadores_cont_max - pageSize;

            }

            label_archivador.Text = archivadores_cont_min + "-" + archivadores_cont_max + " de " + arch_total + " resultados";
            if (archivadores_cont_min == 0)
            {
                archivador_iz.Enabled = false;
                archivadores_cont_max = pageSize;
                label_archivador.Text = archivadores_cont_min + "-" + archivadores_cont_max + " de " + arch_total + " resultados";

            }
            else
            {
                archivador_iz.Enabled = true;
            }
        }

        //Paginator Categorías
        private void Categoria_der_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            categorias_page++;
            // Same forward step for categories: categorias_page has advanced, SetCategoryPage
            // rebinds and Cat_paginacion_derecha moves the range.
            SetCategoryPage();

            // desplazamos botones
            Cat_paginacion_derecha();
            categoria_iz.Enabled = true;
        }

        /// <summary>
        /// Same forward arithmetic as Paginacion_derecha on the category counters, with cat_total
        /// as the limit: 46 categories go 0-20, then 20-40, then 40-46 with the right arrow
        /// disabled.
        /// </summary>
        private void Cat_paginacion_derecha()
        {
            categoria_iz.Enabled = true;

            if (categorias_cont_max + pageSize >= int.Parse(cat_total))
            {
                categorias_cont_min = categorias_cont_max;
                categorias_cont_max = int.Parse(cat_total);
                categoria_der.Enabled = false;
                label_categoria.Text = categorias_cont_min + "-" + categorias_cont_max + " de " + cat_total + " resultados";
                
            }
            else
            {
                categorias_cont_min = categorias_cont_max;
                categorias_cont_max = categorias_cont_max + pageSize;
                label_categoria.Text = categorias_cont_min + "-" + categorias_cont_max + " de " + cat_total + " resultados";
            }
        }
        private void Categoria_iz_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            categorias_page--;
            // Backward step for categories: categorias_page has already gone back one, and the
            // range follows in Cat_paginacion_izquierda.
            SetCategoryPage();

            // desplazamos botones
            Cat_paginacion_izquierda();
        }

        /// <summary>
        /// Same backward arithmetic as Paginacion_izquierda on the category counters: 40-46 rounds
        /// down to 20-40, then 20-40 becomes 0-20 and the left arrow is disabled.
        /// </summary>
        private void Cat_paginacion_izquierda()
        {
            categoria_der.Enabled = true;

            if (categorias_cont_max % pageSize != 0)
            {
                categorias_cont_min = categorias_cont_min - pageSize;
                categorias_cont_max = categorias_cont_max - (categorias_cont_max % pageSize);
            }
            else
            {
                categorias_cont_min = categorias_cont_min - pageSize;
                categorias_cont_max = categorias_cont_max - pageSize;

            }

            label_categoria.Text = categorias_cont_min + "-" + categorias_cont_max + " de " + cat_total + " resultados";
            if (categorias_cont_min == 0)
            {
                categoria_iz.Enabled = false;
                categorias_cont_max = pageSize;
                label_categoria.Text = categorias_cont_min + "-" + categorias_cont_max + " de " + cat_total + " resultados";
                
            }
            else
            {
                categoria_iz.Enabled = true;
            }
        }

        // Paginator Tipos
        private void Tipo_der_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            tipo_page++;
            // Forward step for types: tipo_page has advanced, the slice is rebound, then
            // Tipo_paginacion_derecha moves the range.
            SetTypePage();

            // desplazamos botones
            Tipo_paginacion_derecha();
            tipo_iz.Enabled = true;
        }

        /// <summary>
        /// Forward arithmetic on the type counters. With 23 types, 0-20 becomes 20-23 at once,
        /// because 20 + 20 &gt;= 23, and the right arrow is disabled.
        /// </summary>
        private void Tipo_paginacion_derecha()
        {
            tipo_iz.Enabled = true;

            if (tipo_cont_max + pageSize >= int.Parse(tipo_total))
            {
                tipo_cont_min = tipo_cont_max;
                tipo_cont_max = int.Parse(tipo_total);
                tipo_der.Enabled = false;
                label_tipo.Text = tipo_cont_min + "-" + tipo_cont_max + " de " + tipo_total + " resultados";
                
            }
            else
            {
                tipo_cont_min = tipo_cont_max;
                tipo_cont_max = tipo_cont_max + pageSize;
                label_tipo.Text = tipo_cont_min + "-" + tipo_cont_max + " de " + tipo_total + " resultados";
            }
        }
        private void Tipo_iz_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            tipo_page--;
            // Backward step for types, page index first, then the rebind, then the range.
            SetTypePage();

            // desplazamos botones
            Tipo_paginacion_izquierda();
        }

        /// <summary>
        /// Backward arithmetic on the type counters. From 20-23, 23 % 20 = 3, so cont_min drops to
        /// 0 and cont_max rounds down to 20; cont_min 0 then disables the left arrow.
        /// </summary>
        private void Tipo_paginacion_izquierda()
        {
            tipo_der.Enabled = true;

            if (tipo_cont_max % pageSize != 0)
            {
                tipo_cont_min = tipo_cont_min - pageSize;
                tipo_cont_max = tipo_cont_max - (tipo_cont_max % pageSize);
            }
            else
            {
                tipo_cont_min = tipo_cont_min - pageSize;
                tipo_cont_max = tipo_cont_max - pageSize;

            }

            label_tipo.Text = tipo_cont_min + "-" + tipo_cont_max + " de " + tipo_total + " resultados";
            if (tipo_cont_min == 0)
            {
                tipo_iz.Enabled = false;
                tipo_cont_max = pageSize;
                label_tipo.Text = tipo_cont_min + "-" + tipo_cont_max + " de " + tipo_total + " resultados";
                
            }
            else
            {
                tipo_iz.Enabled = true;
            }
        }


        // Paginator Subtipos
        private void Subtipo_der_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            sub_page++;
            // Forward step for subtypes: sub_page has advanced, SetSubtypePage rebinds, then
            // Subtipo_paginacion_derecha moves the range.
            SetSubtypePage();

            // desplazamos botones
            Subtipo_paginacion_derecha();
            subtipo_iz.Enabled = true;
        }

        /// <summary>
        /// Forward arithmetic on the subtype counters, clamping cont_max to sub_total on the last
        /// page.
        /// </summary>
        private void Subtipo_paginacion_derecha()
        {
            subtipo_iz.Enabled = true;

            if (sub_cont_max + pageSize >= int.Parse(sub_total))
            {
                sub_cont_min = sub_cont_max;
                sub_cont_max = int.Parse(sub_total);
                subtipo_der.Enabled = false;
                label_subtipo.Text = sub_cont_min + "-" + sub_cont_max + " de " + sub_total + " resultados";
                
            }
            else
            {
                sub_cont_min = sub_cont_max;
                sub_cont_max = sub_cont_max + pageSize;
                label_subtipo.Text = sub_cont_min + "-" + sub_cont_max + " de " + sub_total + " resultados";
            }
        }
        private void Subtipo_iz_Click(object sender, EventArgs e)
        {
            //desplazamos pagina
            sub_page--;
            // Backward step for subtypes, page index first, then the rebind, then the range.
            SetSubtypePage();

            // desplazamos botones
            Subtipo_paginacion_izquierda();
        }

        /// <summary>
        /// Backward arithmetic on the subtype counters, with the same rounding on a partial last
        /// page and the same reset at cont_min 0.
        /// </summary>
        private void Subtipo_paginacion_izquierda()
        {
            subtipo_der.Enabled = true;

            if (sub_cont_max % pageSize != 0)
            {
                sub_cont_min = sub_cont_min - pageSize;
                sub_cont_max = sub_cont_max - (sub_cont_max % pageSize);
            }
            else
            {
                sub_cont_min = sub_cont_min - pageSize;
                sub_cont_max = sub_cont_max - pageSize;

            }

            label_subtipo.Text = sub_cont_min + "-" + sub_cont_max + " de " + sub_total + " resultados";
            if (sub_cont_min == 0)
            {
                subtipo_iz.Enabled = false;
                sub_cont_max = pageSize;
                label_subtipo.Text = sub_cont_min + "-" + sub_cont_max + " de " + sub_total + " resultados";
                
            }
            else
            {
                subtipo_iz.Enabled = true;
            }
        }

        /// <summary>
        /// The PbCancelar image handlers share one scheme: the over image while the pointer moves
        /// or rests on it, the press image on mouse down, and the rest image on leave.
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
        /// Restores the rest image and closes the form without validating or saving anything.
        /// </summary>
        private void PbCancelar_MouseClick(object sender, MouseEventArgs e)
        {
            pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
            this.Close();
        }


        /// <summary>
        /// Close button images follow the same scheme as the cancel button.
        /// </summary>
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

        /// <summary>
        /// Same as cancelling: closes without validation or save.
        /// </summary>
        private void PbClose_MouseClick(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = Resources.b_cclose_reposo;
            this.Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Save button images follow the same over, press and rest scheme.
        /// </summary>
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
        /// Entry point for saving. After ComprobarCampos passes, the server is asked whether the
        /// chosen path's keyword template has required keywords, and if so nothing is saved.
        /// Otherwise, with modo empty, the source directory is registered unless it is already
        /// known, and the form closes. In right-click mode every file in the temp folder goes to a
        /// modal SubidaZalridex dialog, and the application exits afterwards. The handler is async
        /// void, so the click returns at the first await.
        /// </summary>
        private async void PbSave_MouseClick(object sender, MouseEventArgs e)
        {
            pbSave.BackgroundImage = Resources.b_save_reposo;

            // Proceso de validación
            if (ComprobarCampos())
            {
                // Built once for the keyword check; the registration branch calls
                // GetSelectedDirectory again and reads the same combos.
                ENZalridex selectedDirectory = GetSelectedDirectory();

                // Comprueba si la ruta contiene keywords
                if (!await folderController.HasPathRequiredKeywordsAsync(selectedDirectory))
                {

                    // Comprobamos si es añadir directorio origen (clickDerecho o archivador)
                    if (modo == string.Empty)
                    {
                        // CheckDirectoryExist gets only the source path, so a directory that is
                        // already registered is refused whatever destination is now chosen.
                        if (!directoriesController.CheckDirectoryExist(tb_origen.Text))
                        {
                            directoriesController.SetZalridexDirectory(GetSelectedDirectory());
                            Close();
                        }
                        else
                        {
                            MessageBox.Show("El directorio introducido ya ha sido añadido.\n", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                    else
                    {
                        // Subir el fichero proveniente del clik derecho a zalridex.
                        string[] files = Directory.GetFiles(GlobalConfig.dataPath + "\\GarriNor\\temp\\");
                        // files is listed before the upload dialog opens, so only the files
                        // present now are handed over and deleted afterwards.
                        ENZalridex zalridexDirectory = new ENZalridex();
                        zalridexDirectory = GetSelectedDirectory();

                        // Se obtiene el PathHasKeywords y se envía como parámetro al constructor

                        SubidaZalridex subidaZalridex = new SubidaZalridex(files, zalridexDirectory, PathHasKeywords());

                        // Hidden rather than closed: the form stays the owner of the upload
                        // dialog, and the cleanup below runs after that dialog returns.
                        this.Visible = false;

                        subidaZalridex.ShowDialog(this);

                        //Por si al salir de subida, no ha borrado los ficheros, borramos aqui tmb si continuamos con la app abierta
                        for (int x = 0; x < files.Length; x++)
                        {
                            // Deletes exactly the paths listed before the upload; File.Delete does
                            // not throw for a file that is already gone.
                            File.Delete(files[x]);
                        }

                        // Ends the whole application, not just this form, once the right-click
                        // upload is done.
                        Application.Exit();
                    }
                }
                else
                {
                    MessageBox.Show("La plantilla de keywords asociada a la ruta seleccionada contiene keywords requeridas y no se puede agregar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        /// <summary>
        /// Turns the four combo selections into an ENZalridex, writing empty strings for any level
        /// that is null, is the placeholder (Id 0) or has a name containing Selecciona. Example:
        /// folder 7 "Facturas" with the category placeholder gives ArchivadorID "7", Archivador
        /// "Facturas" and empty category, type and subtype fields. Origen and Anyo are copied from
        /// the text boxes as they stand.
        /// </summary>
        private ENZalridex GetSelectedDirectory()
        {
            FolderListResponseDto folder = cb_archivador.SelectedItem as FolderListResponseDto;
            CategoryListResponseDto category = cb_categoria.SelectedItem as CategoryListResponseDto;
            TypeListResponseDto type = cb_tipo.SelectedItem as TypeListResponseDto;
            SubtypeListResponseDto subtype = cb_subtipo.SelectedItem as SubtypeListResponseDto;

            var directory = new ENZalridex
            {
                Origen = tb_origen.Text,
                ArchivadorID = folder?.Id.ToString() == "0" ? String.Empty : folder?.Id.ToString() ?? "",
                Archivador = folder?.Name.Contains("Selecciona") == true ? string.Empty : folder?.Name ?? "",
                CategoriaID = category?.Id.ToString() == "0" ? String.Empty : category?.Id.ToString() ?? "",
                Categoria = category?.Name.Contains("Selecciona") == true ? string.Empty : category?.Name ?? "",
                TipoID = type?.Id.ToString() == "0" ? String.Empty : type?.Id.ToString() ?? "",
                Tipo = type?.Name.Contains("Selecciona") == true ? string.Empty : type?.Name ?? "",
                SubtipoID = subtype?.Id.ToString() == "0" ? String.Empty : subtype?.Id.ToString() ?? "",
                Subtipo = subtype?.Name.Contains("Selecciona") == true ? string.Empty : subtype?.Name ?? "",
                Anyo = tb_anyo.Text
            };

            return directory;
        }

        //Funciones del historial
        private void Load_historial()
        {
            // InitializeComponent leaves the history combo disabled, and it is enabled here. Each
            // favourite is then added in file order through CargarListadoHistorial, which keeps
            // HistoryDestinies aligned with the combo items.
            cb_historial_busqueda.Enabled = true;
            ArrayList arraylist = GetAllHistory();

            if (arraylist.Count > 0)
            {
                for (int i = 0; i < arraylist.Count; i++)
                {
                    CargarListadoHistorial((ENZalridex)arraylist[i]);
                }
            }
        }

        // Funcion para guardar en el historial de búsqueda
        public void SaveToHistory(ENZalridex dir)
        {
            try
            {
                // Loads the whole settings file, appends one favourite_zalridex_paths element
                // under the document root and writes the file back. The file must already exist
                // and have a root element. Child names must match what GetAllHistory and
                // DeleteHistoryNode read.
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(GlobalConfig.dataPath + "\\GarriNor\\ConfSubida.xml");

                XmlElement root = xDoc.CreateElement("favourite_zalridex_paths");

                XmlElement xeol = xDoc.CreateElement("folder");
                xeol.InnerText = dir.Archivador;
                root.AppendChild(xeol);

                XmlElement xeold = xDoc.CreateElement("folderID");
                xeold.InnerText = dir.ArchivadorID;
                root.AppendChild(xeold);

                XmlElement xec1 = xDoc.CreateElement("category");
                xec1.InnerText = dir.Categoria;
                root.AppendChild(xec1);

                XmlElement xec1d = xDoc.CreateElement("categoryID");
                xec1d.InnerText = dir.CategoriaID;
                root.AppendChild(xec1d);

                XmlElement xec2 = xDoc.CreateElement("type");
                xec2.InnerText = dir.Tipo;
                root.AppendChild(xec2);

                XmlElement xec2d = xDoc.CreateElement("typeID");
                xec2d.InnerText = dir.TipoID;
                root.AppendChild(xec2d);

                XmlElement xec3 = xDoc.CreateElement("subtype");
                xec3.InnerText = dir.Subtipo;
                root.AppendChild(xec3);

                XmlElement xec3d = xDoc.CreateElement("subtypeID");
                xec3d.InnerText = dir.SubtipoID;
                root.AppendChild(xec3d);

                xDoc.DocumentElement.AppendChild(root);

                // The writer recreates the file from the whole in-memory document. Origen and Anyo
                // are not part of a favourite and are not written. Any failure, including a
                // missing file, is only logged, and the caller carries on.
                XmlTextWriter writer = new XmlTextWriter(GlobalConfig.dataPath + "\\GarriNor\\ConfSubida.xml", Encoding.UTF8);
                xDoc.WriteTo(writer);
                writer.Close();
            }
            catch (Exception e)
            {
                CLogs.writeError(e.TargetSite + ":" + e.Message);
            }
        }

        // Listado de los datos del XML de favoritos
        public ArrayList GetAllHistory()
        {
            // Reads ConfSubida.xml from disk on every call and turns each favourite_zalridex_paths
            // element, in document order, into an ENZalridex with four names and four IDs. All
            // eight child elements must exist, since a missing one leaves mynodes[0] null. Origen
            // and Anyo stay unset, and load errors are not caught here.
            ArrayList mylist = new ArrayList();

            XmlDocument Doc = new XmlDocument();
            Doc.Load(GlobalConfig.dataPath + "\\GarriNor\\ConfSubida.xml");
            
            XmlNodeList mynodes = Doc.GetElementsByTagName("favourite_zalridex_paths");

            // The foreach gets its enumerator from the first list of favourite_zalridex_paths
            // elements. Reassigning mynodes inside the loop only reuses the variable for each
            // child lookup. It does not change which elements are visited.
            foreach (XmlElement hijo in mynodes)
            {
                var myelem = new ENZalridex();

                mynodes = hijo.GetElementsByTagName("folder");
                myelem.Archivador = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("folderID");
                myelem.ArchivadorID = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("category");
                myelem.Categoria = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("categoryID");
                myelem.CategoriaID = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("type");
                myelem.Tipo = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("typeID");
                myelem.TipoID = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("subtype");
                myelem.Subtipo = mynodes[0].InnerText;

                mynodes = hijo.GetElementsByTagName("subtypeID");
                myelem.SubtipoID = mynodes[0].InnerText;      
                
                mylist.Add(myelem);
            }
            return mylist;
        }

        //Obtiene el ID que coincide de un elemento en concreto
        private string GetIdOfHistory(string element, string value)
        {
            // Returns the ID stored beside value at one level, where element picks the level by
            // its XML child name. Every favourite is scanned, so with two favourites whose folder
            // is "Facturas" the later one's folder ID wins. No match, or an unrecognised element,
            // gives an empty string.
            ArrayList history = GetAllHistory();

            string returnvalue = "";
           
            if (history.Count > 0)
            {
                for (int i = 0; i < history.Count; i++)
                {
                    ENZalridex dato = (ENZalridex)history[i];
                    
                    switch (element)
                    {
                        case "folderID":
                            if (dato.Archivador == value)
                            {
                                returnvalue = dato.ArchivadorID;
                            }
                            break;
                        case "categoryID":
                            if (dato.Categoria == value)
                            {
                                returnvalue = dato.CategoriaID;
                            }
                            break;
                        case "typeID":
                            if (dato.Tipo == value)
                            {
                                returnvalue = dato.TipoID;
                            }
                            break;
                        case "subtypeID":
                            if (dato.Subtipo == value)
                            {
                                returnvalue = dato.SubtipoID;
                            }
                            break;
                    } 
                }
            }
            return returnvalue;
        }

        // Carga el listado del historial con el formato [Valor/ID]
        private void CargarListadoHistorial(ENZalridex obj)
        {
            // Builds the display text by joining levels with '/' and stopping at the first empty
            // one, so a level after a gap is never shown. Folder and category only give
            // "Facturas/Ventas/", all four give "A/B/C/D" with no trailing slash, and a favourite
            // with no folder is not listed at all. The text and its object are inserted at the
            // same index, so combo item i and HistoryDestinies[i] describe the same favourite.
            int cuantos_items = cb_historial_busqueda.Items.Count;
            string texto = "";

            if (!string.IsNullOrEmpty(obj.Archivador))
            {
                texto += obj.Archivador + "/";

                if (!string.IsNullOrEmpty(obj.Categoria))
                {
                    texto += obj.Categoria + "/";

                    if (!string.IsNullOrEmpty(obj.Tipo))
                    {
                        texto += obj.Tipo + "/";

                        if (!string.IsNullOrEmpty(obj.Subtipo))
                        {
                            texto += obj.Subtipo;
                        }
                    }
                }

                cb_historial_busqueda.Items.Insert(cuantos_items, texto);
                HistoryDestinies.Insert(cuantos_items, obj);

            }
        }

        /// <summary>
        /// Restores a favourite into the four combos. Everything is cleared first, and the
        /// favourite is then found by combo index, which relies on HistoryDestinies staying aligned
        /// with the items. The server must confirm that the path is still valid and free of
        /// required keywords. Each non-empty part of the display text then binds a one-item list
        /// built from the stored name and ID, so only the favourite's own entries are offered and
        /// no paging is set up.
        /// </summary>
        private async void Cb_historial_busqueda_SelectionChangeCommittedAsync(object sender, EventArgs e)
        {
            // Limpiamos los Combo Boxes
            ClearCombos("folder");

            var destiny = HistoryDestinies[cb_historial_busqueda.SelectedIndex];

            try
            {
                if(await folderController.IsPathValidAsync(destiny))
                {
                    // Comprueba si la ruta del favorito contiene keywords
                    if (!await folderController.HasPathRequiredKeywordsAsync(destiny))
                    {
                        // Obtenemos lo que hay en la variable de historial de los combobox y dividimos en array
                        string[] aux = cb_historial_busqueda.SelectedItem.ToString().Split('/');

                        // El primer item de aux siempre será el archivador
                        if (aux.Length != 0 && !string.IsNullOrEmpty(aux[0]))
                        {
                            cb_archivador.Enabled = true;

                            // The ID is parsed with Convert.ToInt32; an empty or non-numeric
                            // stored ID throws a FormatException, which the catch below turns into
                            // the load-failure message.
                            var itemArchivador = new List<FolderListResponseDto>() { new FolderListResponseDto() { Name = HistoryDestinies[cb_historial_busqueda.SelectedIndex].Archivador, Id = Convert.ToInt32(HistoryDestinies[cb_historial_busqueda.SelectedIndex].ArchivadorID) } };
                            
                            cb_archivador.DataSource = itemArchivador;
                            cb_archivador.DisplayMember = "Name";
                            cb_archivador.ValueMember = "Id";

                            // Assigning the selection from code does not raise
                            // SelectionChangeCommitted, so no category load starts; the lower
                            // combos are filled from the favourite instead.
                            cb_archivador.SelectedItem = itemArchivador[0];
                        }

                        // El segundo item de la array será la categoría
                        if (aux.Length > 1 && !string.IsNullOrEmpty(aux[1]))
                        {
                            // Example: "Facturas/Ventas/" splits into "Facturas", "Ventas" and "",
                            // so folder and category are bound while type and subtype stay as
                            // ClearCombos left them.
                            cb_categoria.Enabled = true;

                            var itemCategoria = new List<CategoryListResponseDto>() { new CategoryListResponseDto() { Name = HistoryDestinies[cb_historial_busqueda.SelectedIndex].Categoria, Id = Convert.ToInt32(HistoryDestinies[cb_historial_busqueda.SelectedIndex].CategoriaID) } };

                            cb_categoria.DataSource = itemCategoria;
                            cb_categoria.DisplayMember = "Name";
                            cb_categoria.ValueMember = "Id";

                            cb_categoria.SelectedItem = itemCategoria[0];
                        }

                        // El tercer item de la array será el tipo
                        if (aux.Length > 2 && !string.IsNullOrEmpty(aux[2]))
                        {
                            cb_tipo.Enabled = true;
                            cb_tipo.Enabled = true;

                            var itemTipo = new List<TypeListResponseDto>() { new TypeListResponseDto() { Name = HistoryDestinies[cb_historial_busqueda.SelectedIndex].Tipo, Id = Convert.ToInt32(HistoryDestinies[cb_historial_busqueda.SelectedIndex].TipoID) } };

                            cb_tipo.DataSource = itemTipo;
                            cb_tipo.DisplayMember = "Name";
                            cb_tipo.ValueMember = "Id";

                            cb_tipo.SelectedItem = itemTipo[0];
                        }

                        // El cuarto item de la array será el subtipo
                        if (aux.Length > 3 && !string.IsNullOrEmpty(aux[3]))
                        {
                            cb_subtipo.Enabled = true;

                            var itemSubtipo = new List<SubtypeListResponseDto>() { new SubtypeListResponseDto() { Name = HistoryDestinies[cb_historial_busqueda.SelectedIndex].Subtipo, Id = Convert.ToInt32(HistoryDestinies[cb_historial_busqueda.SelectedIndex].SubtipoID) } };

                            cb_subtipo.DisplayMember = "Name";
                            cb_subtipo.ValueMember = "Id";

                            cb_subtipo.DataSource = itemSubtipo;
                            cb_subtipo.SelectedItem = itemSubtipo[0];
                        }

                    }
                    else
                    {
                        MessageBox.Show("La plantilla de keywords asociada a la ruta seleccionada contiene keywords requeridas y no se puede agregar.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("La ruta seleccionada ya no es válida.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
              
            }
            catch (Exception)
            {
                // Covers both service failures and bad stored IDs; the combos stay as ClearCombos
                // left them, plus any levels bound before the failure.
                MessageBox.Show("No se ha podido cargar la ruta del historial", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            
        }

        // Añade el item seleccionado del comboBox al listado del historial
        private void Btn_AddHistory_Click(object sender, EventArgs e)
        {
            // Saves the current selection as a favourite unless HistoryDestinies already holds one
            // with the same four IDs; names are not compared. Empty IDs compare equal, so a
            // folder-only favourite differs from one that also has a category. The XML is written
            // first, then the combo and HistoryDestinies get the entry; CargarListadoHistorial
            // lists it only when a folder name is present.
            ENZalridex selDirectory = GetSelectedDirectory();

            // Comprobamos si ya existe como favorito en el listado de favoritos
            bool directoryExist = HistoryDestinies.Any(item => item.ArchivadorID == selDirectory.ArchivadorID && item.CategoriaID == selDirectory.CategoriaID &&
                                                                item.TipoID == selDirectory.TipoID && item.SubtipoID == selDirectory.SubtipoID);

            // Si no existe lo guardamos en el XML
            if (!directoryExist)
            {
                SaveToHistory(selDirectory);       // Guarda información en el XML
                CargarListadoHistorial(selDirectory);     // Guarda información en la lista AddHistory
                MessageBox.Show("Ruta agregada correctamente a favoritos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
                MessageBox.Show("La ruta ya está agregada a favoritos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Elimina de la lista del historial y del XML las rutas seleccionadas en el comboBox
        private void Btn_DeleteHistory_Click(object sender, EventArgs e)
        {
            // Deletes by display text: DeleteHistoryNode removes the first XML favourite whose
            // names match it. The first combo item with that text is then removed together with
            // the HistoryDestinies entry at the same index, which keeps the two aligned. With two
            // favourites that show the same text, only the first of each goes.
            DeleteHistoryNode(cb_historial_busqueda.Text);
            int index = cb_historial_busqueda.Items.IndexOf(cb_historial_busqueda.Text);
            if (index >= 0)
                HistoryDestinies.RemoveAt(index);
            cb_historial_busqueda.Items.Remove(cb_historial_busqueda.Text);
            cb_historial_busqueda.Text = "";
            MessageBox.Show("La ruta se ha eliminado correctamente de favoritos.", "Aviso", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Elimina del XML el nodo seleccionado en el comboBox con sus componentes
        public void DeleteHistoryNode(string selected)
        {
            // Obtenemos lo que hay en la variable de historial de los combobox y dividimos en array
            string[] aux = selected.Trim().Split('/');

            // Variables auxiliares
            int aux_coincide = 0;

            // Asignamos un valor a las variables
            int existe = 0;

            // aux_coincide counts the levels that have to agree for the current favourite, and
            // existe counts those that did; a favourite is removed only when both are equal and
            // above zero.
            try
            {
                XmlDocument xDoc = new XmlDocument();
                xDoc.Load(GlobalConfig.dataPath + "\\GarriNor\\ConfSubida.xml");

                // Only the first match is removed: the loop breaks right after RemoveChild, so the
                // live node list is not enumerated after it changes. RemoveChild works on
                // DocumentElement because SaveToHistory appends every favourite directly under the
                // root.
                foreach (XmlElement hijo in xDoc.GetElementsByTagName("favourite_zalridex_paths"))
                {
                    var folderNode = hijo.GetElementsByTagName("folder");
                    var categoryNode = hijo.GetElementsByTagName("category");
                    var typeNode = hijo.GetElementsByTagName("type");
                    var subtypeNode = hijo.GetElementsByTagName("subtype");

                    // Primer valor de array
                    if (aux[0] != "")
                    {
                        aux_coincide += 1;
                        // Matching goes by names only, never by IDs. Empty trailing parts match
                        // only empty levels. For example, "Facturas/Ventas/" splits into three
                        // parts with an empty last one, so only the favourite with that folder and
                        // category and no type or subtype matches.
                        if (folderNode[0].InnerText == aux[0])
                        {
                            existe += 1;
                        }
                    }

                    // Segundo valor de array
                    if (aux.Length > 1 && aux[1] != "")
                    {
                        aux_coincide += 1;
                        if (categoryNode[0].InnerText == aux[1])
                        {
                            existe += 1;
                        }
                    }
                    // A level the selected text leaves empty must be empty in the favourite too.
                    else if (categoryNode[0].InnerText != "")
                    {
                        aux_coincide += 1;
                    }

                    // tercer valor de array
                    if (aux.Length > 2 && aux[2] != "")
                    {
                        aux_coincide += 1;
                        if (typeNode[0].InnerText == aux[2])
                        {
                            existe += 1;
                        }
                    }
                    else if (typeNode[0].InnerText != "")
                    {
                        aux_coincide += 1;
                    }

                    // cuarto valor de array
                    if (aux.Length > 3 && aux[3] != "")
                    {
                        aux_coincide += 1;
                        if (subtypeNode[0].InnerText == aux[3])
                        {
                            existe += 1;
                        }
                    }
                    else if (subtypeNode[0].InnerText != "")
                    {
                        aux_coincide += 1;
                    }
                    
                    // Elimina el nodo cuyos valores coinciden todos
                    if (aux_coincide > 0 && existe == aux_coincide++)
                    {
                        // Example: "Facturas/Ventas/" against a stored Facturas/Ventas/Notas gives
                        // existe 2 and aux_coincide 3, because the empty third part meets the
                        // non-empty type Notas, so that favourite stays. Against Facturas/Ventas
                        // with empty type and subtype, both counters are 2 and it is removed.
                        xDoc.DocumentElement.RemoveChild(hijo);
                        break;
                    }
                        

                    // Reset for the next favourite; this also discards the increment made inside
                    // the comparison above.
                    aux_coincide = 0;
                    existe = 0;
                }

                // The file is rewritten even when nothing matched. If the failure happens before
                // this point, such as a favourite missing a level element, the error is logged and
                // the file is left as it was.
                XmlTextWriter writer = new XmlTextWriter(GlobalConfig.dataPath + "\\GarriNor\\ConfSubida.xml", Encoding.UTF8);

                xDoc.WriteTo(writer);
                writer.Close();
            }
            catch (Exception excp)
            {
                CLogs.writeError("Ocurrió un error al borrar el xml");
                CLogs.writeError(excp.TargetSite + ":" + excp.Message);
            }
        }

        #region Métodos de colores
        //Métodos de colores
        private void BtnAddHistory_MouseDown(object sender, MouseEventArgs e)
        {
            // Add and delete buttons use the same image scheme as the other picture buttons: press
            // on mouse down, over while hovering or moving, rest on leave.
            btn_AddHistory.BackgroundImage = Resources.bt_anadir_press;
        }

        private void BtnAddHistory_MouseHover(object sender, EventArgs e)
        {
            btn_AddHistory.BackgroundImage = Resources.bt_anadir_over;
        }

        private void BtnAddHistory_MouseLeave(object sender, EventArgs e)
        {
            btn_AddHistory.BackgroundImage = Resources.bt_anadir_reposo;
        }

        private void BtnAddHistory_MouseMove(object sender, MouseEventArgs e)
        {
            btn_AddHistory.BackgroundImage = Resources.bt_anadir_over;
        }

        private void BtnDeleteHistory_MouseDown(object sender, MouseEventArgs e)
        {
            btn_DeleteHistory.BackgroundImage = Resources.bt_eliminar_press;
        }

        private void BtnDeleteHistory_MouseHover(object sender, EventArgs e)
        {
            btn_DeleteHistory.BackgroundImage = Resources.bt_eliminar_over;
        }

        private void BtnDeleteHistory_MouseLeave(object sender, EventArgs e)
        {
            btn_DeleteHistory.BackgroundImage = Resources.bt_eliminar_reposo;
        }

        private void BtnDeleteHistory_MouseMove(object sender, MouseEventArgs e)
        {
            btn_DeleteHistory.BackgroundImage = Resources.bt_eliminar_over;
        }
        #endregion

        #region Proceso de filtrado de selecciones de busqueda
        /// <summary>
        /// Runs one second after the last key release in one of the four combos. The timer is
        /// stopped first so it fires once per pause, and Tag, set by the last KeyUp, names the
        /// combo to act on. Empty text reloads that level from the server. Otherwise the level's
        /// All* list without its placeholder is filtered by case-insensitive substring and bound in
        /// place of the paged list.
        /// </summary>
        private async void TimerTyping_TickAsync(Object sender, EventArgs e)
        {
            timerTyping.Stop();
            string caller = timerTyping.Tag.ToString();

            switch (caller)
            {
                case "archivador":
                    // Clears every level, including the bound folder list, so a folder chosen
                    // earlier and all lower levels are dropped while the user types.
                    ClearCombos("folder"); // --> Limpiando combos
                    
                    if(string.IsNullOrEmpty(cb_archivador.Text))
                    {
                        cb_archivador.DataSource = null;
                        // The reload goes through LoadFolderDataAsync, which sets up paging again
                        // and may auto-select a single folder.
                        await LoadFolderDataAsync();
                    }else
                    {
                        // Almacenaremos la query en la cual el usuario está tecleando
                        string searchPattern = cb_archivador.Text;

                        // Actualizaremos el listado si no hay datos.
                        if (AllFolders is null || AllFolders.Count <= 0)
                            await LoadFolderDataAsync(); // Recargando datos del desplegable

                        // Proceso de filtrado de palabras que estan contenidas en el Texto escrito
                        // "Saltamos primer registro, no tiene sentido hacerle la comprobación porque siempre valdrá verdadero"
                        var folderResult = AllFolders.Skip(1).Where(folder => folder.Name.ToLower().Contains(searchPattern.ToLower())).ToList();                        

                        // Actualizamos ListBox
                        cb_archivador.DataSource = folderResult;
                        // Example: typing "fact" keeps both "Facturas" and "Contrafacturas", since
                        // both sides are lowered before Contains; the placeholder is skipped, so
                        // typing "sel" cannot match it.
                        cb_archivador.DisplayMember = "Name";
                        cb_archivador.ValueMember = "Id";

                        // El ComboBox se resetea si un nuevo valor es introducido.
                        // Por tanto tenemos que introducir otro en caso de que el resultado sea incorrecto
                        if (folderResult.Count <= 0)
                            cb_archivador.Text = searchPattern;
                    }

                    // Puts the selection start at the end of the text so the next keystrokes
                    // append to what is shown.
                    cb_archivador.SelectionStart = cb_archivador.Text.Length;
                    cb_archivador.SelectionLength = cb_archivador.Text.Length;

                    break;
                case "categoria":
                    // Only type and subtype are cleared; the category list stays bound until it is
                    // replaced below. Both branches cast cb_archivador.SelectedItem, so a folder
                    // must be selected for this case.
                    ClearCombos("type"); // --> Limpiando combos
                    if (string.IsNullOrEmpty(cb_categoria.Text))
                    {
                        cb_categoria.DataSource = null;
                        // The reload starts again from the first page.
                        categorias_cont_max = pageSize;
                        categorias_cont_min = 0;
                        categorias_page = 0;

                        // Dependiendo del item seleccionado, recargamos las categorías
                        await LoadCategoryDataAsync(((FolderListResponseDto)cb_archivador.SelectedItem).Id);
                    }
                    else
                    {
                        // Almacenaremos la query en la cual el usuario está tecleando
                        string searchPattern = cb_categoria.Text;

                        // Actualizaremos el listado si no hay datos.
                        if (AllCategories is null || AllCategories.Count <= 0)
                            await LoadCategoryDataAsync(((FolderListResponseDto)cb_archivador.SelectedItem).Id); // Recargando categorías

                        // Proceso de filtrado de palabras que estan contenidas en el Texto escrito
                        // "Saltamos primer registro, no tiene sentido hacerle la comprobación porque siempre valdrá verdadero"
                        var categoryResult = AllCategories.Skip(1).Where(category => category.Name.ToLower().Contains(searchPattern.ToLower())).ToList();

                        // Actualizamos ListBox
                        cb_categoria.DataSource = categoryResult;
                        cb_categoria.DisplayMember = "Name";
                        cb_categoria.ValueMember = "Id";

                        // El ComboBox se resetea si un nuevo valor es introducido.
                        // Por tanto tenemos que introducir otro en caso de que el resultado sea incorrecto
                        if (categoryResult.Count <= 0)
                            cb_categoria.Text = searchPattern;

                    }

                    cb_categoria.SelectionStart = cb_categoria.Text.Length;
                    cb_categoria.SelectionLength = cb_categoria.Text.Length;

                    break;
                case "tipo":
                    // Clears only the subtype level; the type list is replaced below. Reloading
                    // reads the selected category and folder, so both must still be selected.
                    ClearCombos("subtype"); // --> Limpiando combos
                    
                    if (string.IsNullOrEmpty(cb_tipo.Text))
                    {
                        cb_tipo.DataSource = null;
                        tipo_cont_max = pageSize;
                        tipo_cont_min = 0;
                        tipo_page = 0;
                        var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;
                        var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;
                        // Dependiendo del item seleccionado, recargamos los tipos
                        await LoadTypeDataAsync(selectedCategory.Id, selectedFolder.Id);
                    }
                    else
                    {
                        // Almacenaremos la query en la cual el usuario está tecleando
                        string searchPattern = cb_tipo.Text;

                        // Actualizaremos el listado si no hay datos.
                        if (AllTypes is null || AllTypes.Count <= 0)
                        {
                            var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;
                            var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;

                            // Dependiendo del item seleccionado, recargamos los tipos
                            await LoadTypeDataAsync(selectedCategory.Id, selectedFolder.Id);
                        }

                        // Proceso de filtrado de palabras que estan contenidas en el Texto escrito
                        // "Saltamos primer registro, no tiene sentido hacerle la comprobación porque siempre valdrá verdadero"
                        var typeResult = AllTypes.Skip(1).Where(type => type.Name.ToLower().Contains(searchPattern.ToLower())).ToList();

                        // Actualizamos ListBox
                        cb_tipo.DataSource = typeResult;
                        cb_tipo.DisplayMember = "Name";
                        cb_tipo.ValueMember = "Id";

                        // El ComboBox se resetea si un nuevo valor es introducido.
                        // Por tanto tenemos que introducir otro en caso de que el resultado sea incorrecto
                        if (typeResult.Count <= 0)
                            cb_tipo.Text = searchPattern;

                    }

                    cb_tipo.SelectionStart = cb_tipo.Text.Length;
                    cb_tipo.SelectionLength = cb_tipo.Text.Length;

                    break;
                case "subtipo":
                    // Subtype is the last level, so nothing below needs clearing; only its own
                    // binding is dropped before its text is read.
                    cb_subtipo.DataSource = null;

                    if (string.IsNullOrEmpty(cb_subtipo.Text))
                    {
                        cb_subtipo.DataSource = null;
                        sub_cont_max = pageSize;
                        sub_cont_min = 0;
                        sub_page = 0;
                        var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;
                        var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;
                        var selectedType = cb_tipo.SelectedItem as TypeListResponseDto;

                        // Dependiendo del item seleccionado, recargamos los subtipos
                        await LoadSubtypeDataAsync(selectedType.Id, selectedCategory.Id, selectedFolder.Id);
                    }
                    else
                    {
                        // Almacenaremos la query en la cual el usuario está tecleando
                        string searchPattern = cb_subtipo.Text;

                        // Actualizaremos el listado si no hay datos.
                        if (AllSubtypes is null || AllSubtypes.Count <= 0)
                        {
                            var selectedFolder = cb_archivador.SelectedItem as FolderListResponseDto;
                            var selectedCategory = cb_categoria.SelectedItem as CategoryListResponseDto;
                            var selectedType = cb_tipo.SelectedItem as TypeListResponseDto;

                            // Dependiendo del item seleccionado, recargamos los subtipos
                            await LoadSubtypeDataAsync(selectedType.Id, selectedCategory.Id, selectedFolder.Id);
                        }

                        // Proceso de filtrado de palabras que estan contenidas en el Texto escrito
                        // "Saltamos primer registro, no tiene sentido hacerle la comprobación porque siempre valdrá verdadero"
                        var subtypeResult = AllSubtypes.Skip(1).Where(subtype => subtype.Name.ToLower().Contains(searchPattern.ToLower())).ToList();

                        // Actualizamos ListBox
                        cb_subtipo.DataSource = subtypeResult;
                        cb_subtipo.DisplayMember = "Name";
                        cb_subtipo.ValueMember = "Id";

                        // El ComboBox se resetea si un nuevo valor es introducido.
                        // Por tanto tenemos que introducir otro en caso de que el resultado sea incorrecto
                        if (subtypeResult.Count <= 0)
                            cb_subtipo.Text = searchPattern;

                    }

                    cb_subtipo.SelectionStart = cb_subtipo.Text.Length;
                    cb_subtipo.SelectionLength = cb_subtipo.Text.Length;

                    break;
            }
        }

        private void Cb_archivador_KeyUp(object sender, KeyEventArgs e)
        {
            // Stop then Start restarts the one-second countdown, so the tick comes one second
            // after the last key release. Tag is overwritten by whichever combo saw the last key,
            // so typing in two combos within a second handles only the second one.
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "archivador";
        }

        private void Cb_categoria_KeyUp(object sender, KeyEventArgs e)
        {
            // Same debounce, tagged for the category case.
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "categoria";
        }

        private void Cb_tipo_KeyUp(object sender, KeyEventArgs e)
        {
            // Same debounce, tagged for the type case.
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "tipo";
        }

        private void Cb_subtipo_KeyUp(object sender, KeyEventArgs e)
        {
            // Same debounce, tagged for the subtype case.
            timerTyping.Stop();
            timerTyping.Start();
            timerTyping.Tag = "subtipo";
        }

        #endregion
    }
}
