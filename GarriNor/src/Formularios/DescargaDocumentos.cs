/*
 * Lets the user pick a source file, a year, an optional creation-date range, a four-level
 * classification (archivador, categoría, tipo, subtipo) and search keywords, then opens
 * BusquedaDocumentos with the chosen ids and download options. Typing in any level's combo
 * restarts the shared timer1, whose Tag names that level. On each tick the lower levels are
 * cleared, the server's suggest endpoint is asked for matching items, the next level is loaded,
 * and both keyword combos are refilled from one keyword-template response. Each level keeps its
 * own page number and shown range of 20 items, and the arrow buttons move through them.
 * isHistorico decides which server every request goes to, so the date boxes and the subtipo text
 * affect all queries.
 */
using GarriNor.Clases;
using GarriNor.Entities;
using GarriNor.Properties;
using Microsoft.Extensions.DependencyInjection;
using MoreLinq;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using System.Net.NetworkInformation;
using Newtonsoft.Json.Linq;
#pragma warning disable CS8603

namespace GarriNor.Formularios
{
    public partial class DescargaDocumentos : Form
    {

        /// <summary>
        /// Set to the open dialog's SafeFileName, the name without its folder, when a source file
        /// is picked in bt_load_Click.
        /// </summary>
        private string nombreFichero = "";

        /// <summary>
        /// Paging state for categories: min and max give the range shown in label_categoria, for
        /// example "20-40", and page is the page index sent to the server. max starts at one page
        /// of 20 and min at 0; clearCombos puts these starting values back.
        /// </summary>
        private int categorias_cont_max = 20;
        private int categorias_cont_min;
        private int categorias_page;

        /// <summary>
        /// Paging state for archivadores, kept in the same way as the category counters and reset
        /// by clearCombos("entity").
        /// </summary>
        private int archivadores_cont_max = 20;
        private int archivadores_cont_min;
        private int archivadores_page;

        /// <summary>
        /// Paging state for tipos; clearCombos resets it at the "entity", "category" and "type"
        /// levels.
        /// </summary>
        private int tipo_cont_max = 20;
        private int tipo_cont_min;
        private int tipo_page;

        /// <summary>
        /// Paging state for subtipos; every clearCombos level except "keywords" resets it.
        /// </summary>
        private int sub_cont_max = 20;
        private int sub_cont_min;
        private int sub_page;

        private int id_temp;

        /// <summary>
        /// Resolved from the application's service provider; its GetClientConfig supplies the Email
        /// and Password that every request on this form sends as username and password.
        /// </summary>
        ClientController clientController = Program.ServiceProvider.GetService<ClientController>();

        DirectoriesController directoriesController = new DirectoriesController();

        /// <summary>
        /// The "total" value read from the last response at each level. total is the category
        /// count, and arch_total, tipo_total and sub_total belong to the other levels. They are
        /// kept as strings and parsed with int.Parse when paging, so until the first response
        /// arrives they hold "" and cannot be parsed.
        /// </summary>
        private string total = "";
        private string arch_total = "";
        private string tipo_total = "";
        private string sub_total = "";
        public DescargaDocumentos()
        {
            InitializeComponent();
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            // tb_anyo defaults to the current year; pbSave passes its text unchanged to
            // BusquedaDocumentos.
            this.tb_anyo.Text = DateTime.Today.Year.ToString();
            // The count labels stay hidden until the matching load_* method fills them with a
            // result count.
            this.label_archivador.Visible = false;
            this.label_categoria.Visible = false;
            this.label_tipo.Visible = false;
            this.label_subtipo.Visible = false;
            // All paging arrows start disabled; a load_* method enables the right arrow only when
            // its level's total exceeds 20.
            this.archivador_der.Enabled = false;
            this.archivador_iz.Enabled = false;
            this.categoria_der.Enabled = false;
            this.categoria_iz.Enabled = false;
            this.tipo_der.Enabled = false;
            this.tipo_iz.Enabled = false;
            this.subtipo_der.Enabled = false;
            this.subtipo_iz.Enabled = false;
            // Fills cb_archivador with the first page of up to 20 entities in ascending order,
            // with no text filter. The combobox type is "entity" and the entity is "0".
            load_archivador(this.get_json_archivador("entity", "0", "0", "", "20", "asc"));
        }

        /// <summary>
        /// Returns an ArrayList of exactly four strings in level order: archivador, categoría, tipo
        /// and subtipo ids. Callers index it from 0 to 3 without checking its size. Any level with
        /// no match adds "", so every position is always present.
        /// </summary>
        private ArrayList get_ids_estructura()
        {
            ArrayList estruc = new ArrayList();

            var items_arch = this.cb_archivador.Items;

            string archivador = "";



            // Finds the item whose Text equals the combo's visible text exactly, with case
            // counted. The first match on the currently loaded page wins.
            foreach (var arch in items_arch)
            {
                ComboboxItem archivador_item = (ComboboxItem)arch;

                if (this.cb_archivador.Text == archivador_item.Text && archivador_item.Text != "")
                {
                    archivador = archivador_item.Value.ToString();

                    break;
                }
            }

            var items_cat = this.cb_categoria.Items;

            string categoria = "";

            foreach (var cat in items_cat)
            {
                ComboboxItem categoria_item = (ComboboxItem)cat;

                if (this.cb_categoria.Text == categoria_item.Text && categoria_item.Text != "")
                {
                    categoria = categoria_item.Value.ToString();
                    break;
                }

            }

            var items_tipo = this.cb_tipo.Items;

            string tipo = "";

            foreach (var item in items_tipo)
            {
                ComboboxItem tipo_item = (ComboboxItem)item;
                if (this.cb_tipo.Text == tipo_item.Text && tipo_item.Text != "")
                {
                    tipo = tipo_item.Value.ToString();
                    break;
                }
            }

            var items_sub = this.cb_subtipo.Items;

            string sub = "";

            foreach (var item in items_sub)
            {
                ComboboxItem item_sub = (ComboboxItem)item;
                if (this.cb_subtipo.Text == item_sub.Text && item_sub.Text != "")
                {
                    sub = item_sub.Value.ToString();
                    break;
                }
            }


            // When the loaded page has no item with the typed name, the name is looked up in the
            // favourites history. Example: the archivador combo shows a name that is not among the
            // 20 loaded items but appears in a saved favourite; that favourite's folderID is used.
            // An empty combo skips the lookup and adds "".
            if (archivador != "")
            {
                estruc.Add(archivador);
            }
            else
            {
                if (this.cb_archivador.Text != "")
                {
                    archivador = getIdOfHistory("folderID", this.cb_archivador.Text);
                }
                estruc.Add(archivador);
            }
            if (categoria != "")
            {
                estruc.Add(categoria);
            }
            else
            {
                if (this.cb_categoria.Text != "")
                {
                    categoria = getIdOfHistory("categoryID", this.cb_categoria.Text);
                }
                estruc.Add(categoria);
            }
            if(tipo != "")
            {
                estruc.Add(tipo);
            }
            else
            {
                if (this.cb_tipo.Text != "")
                {
                    tipo = getIdOfHistory("typeID", this.cb_tipo.Text);
                }
                estruc.Add(tipo);
            }
            if(sub != "")
            {
                estruc.Add(sub);
            }
            else
            {
                if (this.cb_subtipo.Text != "")
                {
                    sub = getIdOfHistory("subtypeID", this.cb_subtipo.Text);
                }
                estruc.Add(sub);
            }

            return estruc;
        }

        /// <summary>
        /// Returns the ID saved in the favourites history for the element with the given name
        /// </summary>
        private string getIdOfHistory(string element, string value)
        {
            // Reads the whole history file on every call, so one get_ids_estructura call can read
            // it up to four times.
            ArrayList historyFolders = getAllHistory();

            string idOfHistory = "";

            if (historyFolders.Count > 0)
            {
                // The loop never breaks, so when several entries share the name the last one in
                // file order supplies the id. An unknown element string, or no match at all,
                // returns "".
                for (int i = 0; i < historyFolders.Count; i++)
                {
                    ENZalridex digit = (ENZalridex)historyFolders[i];
                    switch (element)
                    {
                        case "folderID":
                            if (digit.Archivador == value)
                            {
                                idOfHistory = digit.ArchivadorID;
                            }
                            break;
                        case "categoryID":
                            if (digit.Categoria == value)
                            {
                                idOfHistory = digit.CategoriaID;
                            }
                            break;
                        case "typeID":
                            if (digit.Tipo == value)
                            {
                                idOfHistory = digit.TipoID;
                            }
                            break;
                        case "subtypeID":
                            if (digit.Subtipo == value)
                            {
                                idOfHistory = digit.SubtipoID;
                            }
                            break;
                    }
                }
            }
            return idOfHistory;
        }

        /// <summary>
        /// Returns all paths from the xml configuration file
        /// </summary>
        public ArrayList getAllHistory()
        {
            // Only reached when a typed name is missing from the loaded page. XmlDocument.Load
            // throws if the file is missing or malformed, and neither this method nor
            // get_ids_estructura catches the exception.
            string path = GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml";
            ArrayList FolderPaths = new ArrayList();

            XmlDocument doc = new XmlDocument();
            doc.Load(path);

            // Each favourite_zalridex_paths element becomes one history entry holding four names
            // and their ids.
            XmlNodeList node_favourites = doc.GetElementsByTagName("favourite_zalridex_paths");

            foreach (XmlElement parent in node_favourites)
            {
                ENZalridex digit = new ENZalridex();

                // The reused variable does not disturb the foreach, which holds its own
                // enumerator. GetElementsByTagName searches all descendants and [0] takes the
                // first in document order. If a child tag is missing, the indexer returns null and
                // InnerText throws.
                node_favourites = parent.GetElementsByTagName("folder");
                digit.Archivador = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("folderID");
                digit.ArchivadorID = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("category");
                digit.Categoria = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("categoryID");
                digit.CategoriaID = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("type");
                digit.Tipo = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("typeID");
                digit.TipoID = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("subtype");
                digit.Subtipo = node_favourites[0].InnerText;

                node_favourites = parent.GetElementsByTagName("subtypeID");
                digit.SubtipoID = node_favourites[0].InnerText;

                FolderPaths.Add(digit);
            }

            return FolderPaths;
        }

        /// <summary>
        /// Fills tb_keywordRenombrado from a keyword-template response. The JSON carries an XML
        /// string under "response"; its Keyword elements and its KeywordMultiple elements of type
        /// text, numeric or data become combo items. An empty response, as get_keyword_document
        /// returns on failure, makes LoadXml throw, so the error is logged and the combo stays
        /// empty.
        /// </summary>
        private void load_keywordsRenombrado(string json)
        {
            try
            {
                JsonTextReader reader = new JsonTextReader(new StringReader(json));
                string xmlOriginal = "";
                ArrayList lista = new ArrayList();

                while (reader.Read())
                {
                    // Matches any token whose value is "response", whether a property name or a
                    // string value, and takes the next token as the XML. If there are several
                    // matches, the last one wins.
                    if (reader.Value != null && reader.Value.ToString() == "response")
                    {
                        reader.Read();
                        xmlOriginal = reader.Value.ToString();
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlOriginal);

                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator Iterator = nav.Select("//KeywordsDocument//Keyword");

                while (Iterator.MoveNext())
                {
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(Iterator.Current.OuterXml);
                    ComboboxItem keyword = new ComboboxItem();
                    // Attributes are read by position, not by name, so the display text and the
                    // two id parts depend on the attribute order in the server's XML. The Value
                    // joins two of them with "-"; pbSave_MouseClick later splits it back into
                    // keyword id and table.
                    keyword.Text = doc2.FirstChild.Attributes.Item(6).Value;
                    keyword.Value = doc2.FirstChild.Attributes.Item(2).Value.ToString() + "-" + doc2.FirstChild.Attributes.Item(5).Value.ToString();
                    tb_keywordRenombrado.Items.Add(keyword);
                }

                System.Xml.XPath.XPathNodeIterator IteratorMulti = nav.Select("//KeywordsDocument//KeywordMultiple[@type = 'text' or @type = 'numeric' or @type = 'data']");

                while (IteratorMulti.MoveNext())
                {
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(IteratorMulti.Current.OuterXml);
                    ComboboxItem keyword = new ComboboxItem();
                    // KeywordMultiple takes its display text from a different attribute position
                    // than Keyword, but builds its Value from the same positions 2 and 5.
                    keyword.Text = doc2.FirstChild.Attributes.Item(1).Value;
                    keyword.Value = doc2.FirstChild.Attributes.Item(2).Value.ToString() + "-" + doc2.FirstChild.Attributes.Item(5).Value.ToString();
                    tb_keywordRenombrado.Items.Add(keyword);
                }

            }
            catch (Exception ex)
            {
                // Items added before a failure stay in the combo; only the error and its message
                // are logged.
                CLogs.writeError("ERROR - Error al cargar los archivadores.");
                CLogs.writeError("MOTIVO - " + ex.Message);
            }
        }

        /// <summary>
        /// Parses a response exactly as load_keywordsRenombrado does, but fills tb_keyword.
        /// timer1_Tick feeds the same response to both methods.
        /// </summary>
        private void load_keywords(string json)
        {
            try
            {

                JsonTextReader reader = new JsonTextReader(new StringReader(json));
                string xmlOriginal = "";
                ArrayList lista = new ArrayList();

                while (reader.Read())
                {
                    if (reader.Value != null && reader.Value.ToString() == "response")
                    {
                        reader.Read();
                        xmlOriginal = reader.Value.ToString();
                    }
                }

                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xmlOriginal);


                System.Xml.XPath.XPathNavigator nav = doc.CreateNavigator();
                System.Xml.XPath.XPathNodeIterator Iterator = nav.Select("//KeywordsDocument//Keyword");

                while (Iterator.MoveNext())
                {
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(Iterator.Current.OuterXml);
                    ComboboxItem keyword = new ComboboxItem();
                    keyword.Text = doc2.FirstChild.Attributes.Item(6).Value;
                    keyword.Value = doc2.FirstChild.Attributes.Item(2).Value.ToString()  + "-" + doc2.FirstChild.Attributes.Item(5).Value.ToString();
                    tb_keyword.Items.Add(keyword);
                }

                System.Xml.XPath.XPathNodeIterator IteratorMulti = nav.Select("//KeywordsDocument//KeywordMultiple[@type = 'text' or @type = 'numeric' or @type = 'data']");

                while (IteratorMulti.MoveNext())
                {
                    XmlDocument doc2 = new XmlDocument();
                    doc2.LoadXml(IteratorMulti.Current.OuterXml);
                    ComboboxItem keyword = new ComboboxItem();
                    keyword.Text = doc2.FirstChild.Attributes.Item(1).Value;
                    keyword.Value = doc2.FirstChild.Attributes.Item(2).Value.ToString() + "-" + doc2.FirstChild.Attributes.Item(5).Value.ToString();
                    tb_keyword.Items.Add(keyword);
                }

            }
            catch (Exception ex)
            {
                CLogs.writeError("ERROR - Error al cargar los archivadores.");
                CLogs.writeError("MOTIVO - " + ex.Message);
            }
        }

        /// <summary>
        /// Appends one page of archivadores to cb_archivador and sets its count label and arrows.
        /// Items are only added here, so every caller that reloads clears the combo first.
        /// </summary>
        private void load_archivador(string jsonText)
        {

            try
            {

                JsonTextReader reader = new JsonTextReader(new StringReader(jsonText));
                string name;
                string idSelect;
                CJson json = new CJson();
                ArrayList ls_archivador = new ArrayList();
                label_archivador.Visible = true;

                // First pass: "name" sets the pending entry's Name, and "id" completes the entry
                // and starts a new one. Each entry therefore needs its name before its id, and a
                // name with no following id is dropped.
                while (reader.Read())
                {
                    if (reader.Value != null)
                    {
                        string temp = reader.Value.ToString();

                        if (temp == "name")
                        {
                            reader.Read();
                            name = (reader.Value.ToString());
                            json.Name = name;
                        }
                        if (temp == "id")
                        {
                            reader.Read();
                            idSelect = reader.Value.ToString();
                            json.Id = idSelect;
                            ls_archivador.Add(json);
                            json = new CJson();
                        }
                    }
                }

                // Second pass over the same text reads "total", the server's count across all
                // pages, as opposed to the number of items on this page.
                reader = new JsonTextReader(new StringReader(jsonText));

                while (reader.Read())
                {
                    if (reader.Value != null)
                    {
                        if (reader.Value.ToString() == "total")
                        {
                            reader.Read();
                            arch_total = reader.Value.ToString();
                        }
                    }
                }

                for (int i = 0; i < ls_archivador.Count; i++)
                {

                    CJson c = (CJson)ls_archivador[i];
                    ComboboxItem item = new ComboboxItem();

                    item.Text = c.Name;
                    item.Value = c.Id;

                    cb_archivador.Items.Add(item);
                }

                label_archivador.Visible = true;

                // With 20 or fewer in total, everything fits on one page, so both arrows are
                // disabled and the label shows the loaded count, for example "1 resultado" or "7
                // resultados". A missing total leaves arch_total unparsable, and the exception is
                // caught and logged below.
                if (int.Parse(arch_total) <= 20)
                {

                    this.archivador_der.Enabled = false;
                    this.archivador_iz.Enabled = false;

                    if (ls_archivador.Count == 1)
                    {
                        label_archivador.Text = ls_archivador.Count.ToString() + " resultado";
                    }
                    else
                    {
                        label_archivador.Text = ls_archivador.Count.ToString() + " resultados";
                    }



                }else
                {
                    // More than one page: the left arrow is disabled and the right arrow enabled.
                    // The label is built from the current counters, for example "0-20 de 45
                    // resultados". The paging methods then overwrite it after a page move.
                    this.archivador_iz.Enabled = false;
                    this.archivador_der.Enabled = true;
                    label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
                }
            reader.Close();
        }
            catch (Exception ex)
            {
                CLogs.writeError("ERROR - Error al cargar los archivadores.");
                CLogs.writeError("MOTIVO - " + ex.Message);
            }
        }

        /// <summary>
        /// Loads a page of categories, and does nothing while cb_archivador is empty. Entries are
        /// completed on "yearDep" rather than "id", so name and id must both come before yearDep in
        /// each object. YearDep is parsed but not shown in the combo.
        /// </summary>
        private void load_categoria(string jsonText)
        {

            if (cb_archivador.Text != "")
            {
                try
                {

                    JsonTextReader reader = new JsonTextReader(new StringReader(jsonText));
                    string name;
                    string idSelect;
                    CJson json = new CJson();
                    ArrayList ls_archivador = new ArrayList();

                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            string temp = reader.Value.ToString();

                            if (temp == "name")
                            {
                                reader.Read();
                                name = (reader.Value.ToString());
                                json.Name = name;
                            }
                            if (temp == "id")
                            {
                                reader.Read();
                                idSelect = (reader.Value.ToString());
                                json.Id = idSelect;
                            }
                            if (temp == "yearDep")
                            {
                                reader.Read();
                                json.YearDep = (reader.Value.ToString());
                                ls_archivador.Add(json);
                                json = new CJson();
                            }
                        }
                    }

                    reader = new JsonTextReader(new StringReader(jsonText));
                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            if (reader.Value.ToString() == "total")
                            {
                                reader.Read();
                                this.total = reader.Value.ToString();
                            }
                        }
                    }



                    for (int i = 0; i < ls_archivador.Count; i++)
                    {

                        CJson c = (CJson)ls_archivador[i];
                        ComboboxItem item = new ComboboxItem();

                        item.Text = c.Name;
                        item.Value = c.Id;

                        this.cb_categoria.Items.Add(item);
                    }
                    label_categoria.Visible = true;
                    // Same one-page or multi-page decision as load_archivador, using the category
                    // total stored in the field total.
                    if (int.Parse(total) <= 20)
                    {
                        this.categoria_der.Enabled = false;
                        this.categoria_iz.Enabled = false;
                        if (ls_archivador.Count == 1)
                        {
                            label_categoria.Text = ls_archivador.Count.ToString() + " resultado";
                        }
                        else
                        {
                            label_categoria.Text = ls_archivador.Count.ToString() + " resultados";
                        }
                    }
                    else
                    {
                        this.categoria_iz.Enabled = false;
                        this.categoria_der.Enabled = true;
                        label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + total + " resultados";
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    CLogs.writeError("ERROR- Error al cargar las categorias.");
                    CLogs.writeError("MOTIVO - " + ex.Message);
                }
            }

        }

        /// <summary>
        /// Loads a page of tipos while a category is typed, using the same name/id/yearDep parsing
        /// as load_categoria. The count goes to tipo_total.
        /// </summary>
        private void load_tipo(string jsonText)
        {
            if (this.cb_categoria.Text != "")
            {
                try
                {

                    JsonTextReader reader = new JsonTextReader(new StringReader(jsonText));
                    string name;
                    string idSelect;
                    CJson json = new CJson();
                    ArrayList ls_archivador = new ArrayList();

                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            string temp = reader.Value.ToString();
                            if (temp == "name")
                            {
                                reader.Read();
                                name = (reader.Value.ToString());
                                json.Name = name;
                            }
                            if (temp == "id")
                            {
                                reader.Read();
                                idSelect = (reader.Value.ToString());
                                json.Id = idSelect;
                            }
                            if (temp == "yearDep")
                            {
                                reader.Read();
                                json.YearDep = (reader.Value.ToString());
                                ls_archivador.Add(json);
                                json = new CJson();
                            }
                        }
                    }

                    reader = new JsonTextReader(new StringReader(jsonText));
                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            if (reader.Value.ToString() == "total")
                            {
                                reader.Read();
                                this.tipo_total = reader.Value.ToString();
                            }
                        }
                    }

                    for (int i = 0; i < ls_archivador.Count; i++)
                    {
                        CJson c = (CJson)ls_archivador[i];
                        ComboboxItem item = new ComboboxItem();

                        item.Text = c.Name;
                        item.Value = c.Id;

                        this.cb_tipo.Items.Add(item);
                    }
                    label_tipo.Visible = true;
                    // One page or many, decided by tipo_total exactly as the other levels decide
                    // by their totals.
                    if (int.Parse(this.tipo_total) <= 20)
                    {
                        this.tipo_iz.Enabled = false;
                        this.tipo_der.Enabled = false;
                        if (ls_archivador.Count == 1)
                        {
                            label_tipo.Text = ls_archivador.Count.ToString() + " resultado";
                        }
                        else
                        {
                            label_tipo.Text = ls_archivador.Count.ToString() + " resultados";
                        }
                    }
                    else
                    {
                        this.tipo_iz.Enabled = false;
                        this.tipo_der.Enabled = true;
                        label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    CLogs.writeError("ERROR- Error al cargar el tipo.");
                    CLogs.writeError("MOTIVO - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Loads a page of subtipos. It is guarded on cb_categoria, not cb_tipo, because
        /// cb_categoria_Query loads all subtypes of a category before any tipo is chosen. The count
        /// goes to sub_total.
        /// </summary>
        private void load_subtipo(string jsonText)
        {

            if (cb_categoria.Text != "")
            {
                try
                {

                    JsonTextReader reader = new JsonTextReader(new StringReader(jsonText));
                    string name;
                    string idSelect;
                    CJson json = new CJson();
                    ArrayList ls_archivador = new ArrayList();

                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            string temp = reader.Value.ToString();
                            if (temp == "name")
                            {
                                reader.Read();
                                name = (reader.Value.ToString());
                                json.Name = name;
                            }
                            if (temp == "id")
                            {
                                reader.Read();
                                idSelect = (reader.Value.ToString());
                                json.Id = idSelect;
                            }
                            if (temp == "yearDep")
                            {
                                reader.Read();
                                json.YearDep = (reader.Value.ToString());
                                ls_archivador.Add(json);
                                json = new CJson();
                            }
                        }
                    }

                    reader = new JsonTextReader(new StringReader(jsonText));
                    while (reader.Read())
                    {
                        if (reader.Value != null)
                        {
                            if (reader.Value.ToString() == "total")
                            {
                                reader.Read();
                                this.sub_total = reader.Value.ToString();
                            }
                        }
                    }

                    for (int i = 0; i < ls_archivador.Count; i++)
                    {

                        CJson c = (CJson)ls_archivador[i];
                        ComboboxItem item = new ComboboxItem();

                        item.Text = c.Name;
                        item.Value = c.Id;

                        this.cb_subtipo.Items.Add(item);
                    }
                    label_subtipo.Visible = true;
                    // One page or many, decided by sub_total in the same way as the other levels.
                    if (int.Parse(this.sub_total) <= 20)
                    {
                        this.subtipo_iz.Enabled = false;
                        this.subtipo_der.Enabled = false;

                        if (ls_archivador.Count == 1)
                        {
                            label_subtipo.Text = ls_archivador.Count.ToString() + " resultado";
                        }
                        else
                        {
                            label_subtipo.Text = ls_archivador.Count.ToString() + " resultados";
                        }
                    }
                    else
                    {
                        this.subtipo_iz.Enabled = false;
                        this.subtipo_der.Enabled = true;
                        label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
                    }
                    reader.Close();
                }
                catch (Exception ex)
                {
                    CLogs.writeError("ERROR- Error al cargar las categorias.");
                    CLogs.writeError("MOTIVO - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Decides which server every request uses, and is also passed to BusquedaDocumentos. The
        /// exact subtipo text "Albaran historico" always forces true. Otherwise the year of the
        /// single filled date, or of the hasta date when both are filled, is compared with 2019.
        /// Example: desde 15/03/2018 with hasta empty gives true, and both dates empty gives false.
        /// </summary>
        private bool isHistorico()
        {
            bool isHistorico = false;

            if(this.cb_subtipo.Text.Equals("Albaran historico"))
            {
                isHistorico = true;
                return isHistorico;
            }

            // "  /  /" is what the code compares against for an untouched masked box. The year is
            // the part after the second '/' and is parsed with int.Parse.
            if (tbDesde.Text != "  /  /" && this.tbHasta.Text == "  /  /")
            {
                string[] split = tbDesde.Text.Split('/');
                if (int.Parse(split[2]) < 2019)
                {
                    isHistorico = true;
                }
            }
            else if (tbDesde.Text == "  /  /" && this.tbHasta.Text != "  /  /")
            {
                string[] split = tbHasta.Text.Split('/');
                if (int.Parse(split[2]) < 2019)
                {
                    isHistorico = true;
                }
            }
            else if (tbDesde.Text != "  /  /" && tbHasta.Text != "  /  /")
            {
                string[] split = tbHasta.Text.Split('/');
                if (int.Parse(split[2]) < 2019)
                {
                    isHistorico = true;
                }
            }
            return isHistorico;
        }

        /// <summary>
        /// Asks the keyword-template endpoint for the keywords of the chosen classification and
        /// returns the raw response, or "" when the request throws. The combo parameters shadow the
        /// fields of the same name, and timer1_Tick passes those same controls.
        /// </summary>
        private string get_keyword_document(ComboBox cb_archivador, ComboBox cb_categoria, ComboBox cb_tipo, ComboBox cb_subtipo)
        {
            string resultado = "";

             NameValueCollection form = new NameValueCollection();

            string archivador = "";
            string categoria = "";
            string tipo = "";
            string subtipo = "";
            // The ids of the chosen items, each found by its combo text.
            ArrayList estruc = this.get_ids_estructura();
            // The archivador id is sent whenever the combo has items. The lower levels are sent
            // only when their combo also has text, so an empty level goes out as "".
            if(cb_archivador.Items.Count > 0)
            {
                archivador = (string)estruc[0];
            }
            
            if (cb_categoria.Items.Count > 0 && cb_categoria.Text != "")
            {
                categoria = (string)estruc[1];
            }

            if (cb_tipo.Items.Count > 0 && cb_tipo.Text != "")
            {
                tipo = (string)estruc[2];
            }

            if (cb_subtipo.Items.Count > 0 && cb_subtipo.Text != "")
            {
                subtipo = (string)estruc[3];
            }

            try
            {
                ENCliente datos_cliente = new ENCliente();
                datos_cliente = clientController.GetClientConfig();


                form["username"] = datos_cliente.Email;
                form["password"] = datos_cliente.Password;
                string servidor = "";

                // isHistorico switches to the fixed alternative server; otherwise the configured
                // GlobalConfig.servidor is used. get_json, get_json_archivador, get_json_tipo and
                // get_json_subtipo choose the server the same way.
                if (this.isHistorico())
                {
                    servidor = "https://historico-docs.example";
                }
                else
                {
                    servidor = GlobalConfig.servidor;
                }
                string url = servidor + "/v5/index.php/ZalriDexExternal/getKeywordsTemplate";
                form["entity"] = archivador;
                form["category"] = categoria;
                form["type"] = tipo;
                form["subtype"] = subtipo;
                // The year field is always the constant shown here, whatever tb_anyo holds.
                form["year"] = "2019";
                form["product"] = "ZalriDex";
                CPost post = new CPost(url, form);

                resultado = post.DoPost();
                
            }
            catch (Exception ex)
            {
                CLogs.writeError("Motivo: " + ex.Message);
            }
            form.Clear();

            return resultado;
        }

        /// <summary>
        /// Sends a suggest request for one combobox level and returns the response text, or ""
        /// after logging on failure. Positional order differs between these helpers: here page
        /// comes before suggest and entity comes last. It is used for categories, with entity
        /// carrying the archivador id.
        /// </summary>
        private string get_json(string combotype, string page = "0", string suggest = "", string entity = "", string max_item = "20", string order = "asc")
        {
            string resultado = "";

            NameValueCollection form = new NameValueCollection();
            try
            {
                ENCliente datos_cliente = new ENCliente();
                datos_cliente = clientController.GetClientConfig();


                form["username"] = datos_cliente.Email;
                form["password"] = datos_cliente.Password;
                string servidor = "";

                if (this.isHistorico())
                {
                    servidor = "https://historico-docs.example";
                }
                else
                {
                    servidor = GlobalConfig.servidor;
                }
                string url = servidor + "/index.php/ZalriDexExternal/suggest";
                form["entity"] = entity;
                form["maxItems"] = max_item;
                form["order"] = order;
                form["suggest"] = suggest;
                form["page"] = page;
                // combobox names the level being asked for, such as "category"; suggest is the
                // typed filter text and page is the zero-based page index.
                form["combobox"] = combotype;
                form["product"] = "ZalriDex";
                CPost post = new CPost(url, form);

                resultado = post.DoPost();
            }
            catch (Exception ex)
            {
                CLogs.writeError("ERROR- No se ha podido obtener la cadena JSON de: " + combotype);
                CLogs.writeError("Motivo: " + ex.Message);
            }
            form.Clear();

            return resultado;
        }

        /// <summary>
        /// Same suggest request as get_json, but entity comes first with default "0", followed by
        /// page and suggest. It is used for the archivador level, called "entity".
        /// </summary>
        private string get_json_archivador(string combotype, string entity = "0", string page = "0", string suggest = "", string max_item = "20", string order = "asc")
        {
            string resultado = "";

            NameValueCollection form = new NameValueCollection();
            try
            {
                ENCliente datos_cliente = new ENCliente();
                datos_cliente = clientController.GetClientConfig();


                form["username"] = datos_cliente.Email;
                form["password"] = datos_cliente.Password;
                string servidor = "";

                if (this.isHistorico())
                {
                    servidor = "https://historico-docs.example";
                }
                else
                {
                    servidor = GlobalConfig.servidor;
                }
                string url = servidor + "/index.php/ZalriDexExternal/suggest";
                form["entity"] = entity;
                form["maxItems"] = max_item;
                form["order"] = order;
                form["suggest"] = suggest;
                form["page"] = page;
                form["combobox"] = combotype;
                form["product"] = "ZalriDex";
                CPost post = new CPost(url, form);

                resultado = post.DoPost();
            }
            catch (Exception ex)
            {
                CLogs.writeError("ERROR - No se ha podido obtener la cadena JSON de: " + combotype);
                CLogs.writeError("Motivo: " + ex.Message);
            }
            form.Clear();

            return resultado;
        }

        /// <summary>
        /// Suggest request for tipos, which adds the category id. Its order is entity, category,
        /// page, then suggest. A failure logs only the combobox name, not the exception message.
        /// </summary>
        private string get_json_tipo(string combotype, string entity = "0", string category = "0", string page = "0", string suggest = "", string max_item = "20", string order = "asc")
        {
            string resultado = "";

            NameValueCollection form = new NameValueCollection();
            try
            {
                ENCliente datos_cliente = new ENCliente();
                datos_cliente = clientController.GetClientConfig();

                datos_cliente = clientController.GetClientConfig();


                form["username"] = datos_cliente.Email;
                form["password"] = datos_cliente.Password;
               
                    string servidor = "";

                if (this.isHistorico())
                {
                    servidor = "https://historico-docs.example";
                }
                else
                {
                    servidor = GlobalConfig.servidor;
                }
                string url = servidor + "/index.php/ZalriDexExternal/suggest";
                form["entity"] = entity;
                form["maxItems"] = max_item;
                form["order"] = order;
                form["suggest"] = suggest;
                form["page"] = page;
                form["combobox"] = combotype;
                form["product"] = "ZalriDex";
                form["category"] = category;
                CPost post = new CPost(url, form);

                resultado = post.DoPost();
            }
            catch (Exception)
            {
                CLogs.writeError("ERROR- No se ha podido obtener la cadena JSON de: " + combotype);
            }
            form.Clear();

            return resultado;
        }

        /// <summary>
        /// Suggest request for subtipos, which adds category and type ids. Passing type "0" is how
        /// cb_categoria_Query asks for every subtype of a category.
        /// </summary>
        private string get_json_subtipo(string combotype, string entity = "0", string category = "0", string type = "0", string page = "0", string suggest = "", string max_item = "20", string order = "asc")
        {
            string resultado = "";

            NameValueCollection form = new NameValueCollection();
            try
            {
                ENCliente datos_cliente = new ENCliente();
                datos_cliente = clientController.GetClientConfig();

                datos_cliente = clientController.GetClientConfig();


                form["username"] = datos_cliente.Email;
                form["password"] = datos_cliente.Password;
                string servidor = "";

                if (this.isHistorico())
                {
                    servidor = "https://historico-docs.example";
                }
                else
                {
                    servidor = GlobalConfig.servidor;
                }
                string url = servidor + "/index.php/ZalriDexExternal/suggest";
                form["entity"] = entity;
                form["maxItems"] = max_item;
                form["order"] = order;
                form["suggest"] = suggest;
                form["page"] = page;
                form["combobox"] = combotype;
                form["product"] = "ZalriDex";
                form["category"] = category;
                form["type"] = type;
                CPost post = new CPost(url, form);

                resultado = post.DoPost();
            }
            catch (Exception)
            {
                CLogs.writeError("ERROR- No se ha podido obtener la cadena JSON de: " + combotype);
            }
            form.Clear();

            return resultado;
        }

        /// <summary>
        /// Reloads archivadores at the current page, filtered by the typed text. If that text names
        /// a loaded item, the item's categories are loaded; otherwise the lower levels and keywords
        /// are emptied.
        /// </summary>
        private void cb_archivador_Query()
        {
            Cursor.Current = Cursors.WaitCursor;
            string query = this.get_json_archivador("entity", "0", this.archivadores_page.ToString(), this.cb_archivador.Text);
            load_archivador(query);
            if (this.cb_archivador.Text != "")
            {
                bool existe = false;
                foreach (ComboboxItem item in this.cb_archivador.Items)
                {
                    // This match ignores case, while get_ids_estructura matches case-sensitively.
                    // Typing "ventas" for an item "Ventas" therefore loads categories here, but a
                    // later id lookup falls back to the history file.
                    if (this.cb_archivador.Text.ToLower() == item.Text.ToLower())
                    {
                        this.cb_categoria.Enabled = true;
                        existe = true;
                        // The category request uses the matched item's id directly and the
                        // category text as a filter.
                        query = this.get_json("category", this.categorias_page.ToString(), this.cb_categoria.Text, item.Value.ToString());
                        load_categoria(query);
                        break;
                    }
                }

                if (!existe)
                {
                    clearCombos("category");
                    clearCombos("keywords");
                }

            }
            else
            {
                this.cb_categoria.Enabled = false;
            }
            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Reloads categories for the archivador id, filtered by the category text. On an exact
        /// match it loads both tipos and subtipos for that category; the subtypes use type "0", so
        /// all of them are loaded. With no match it clears the lower levels and keywords.
        /// </summary>
        private void cb_categoria_Query()
        {
            ArrayList estruc = this.get_ids_estructura();


            string query = this.get_json("category", "0", this.cb_categoria.Text, estruc[0].ToString());

            load_categoria(query);
            if (this.cb_categoria.Text != "")
            {
                bool existe = false;
                foreach (ComboboxItem item in this.cb_categoria.Items)
                {
                    if (cb_categoria.Text == item.Text)
                    {
                        this.cb_tipo.Enabled = true;
                        this.cb_subtipo.Enabled = true;
                        existe = true;

                        query = get_json_tipo("type", estruc[0].ToString(), item.Value.ToString(), "0", this.cb_tipo.Text);
                        string query2 = get_json_subtipo("subtype", estruc[0].ToString(), item.Value.ToString(), "0", "0", this.cb_subtipo.Text);
                        load_tipo(query);
                        load_subtipo(query2);

                        break;
                    }
                }

                if (!existe)
                {
                    clearCombos("type");
                    clearCombos("subtype");
                    clearCombos("keywords");
                    return;
                }

            }
            else
            {
                this.cb_tipo.Enabled = false;
            }
        }

        /// <summary>
        /// Runs once after typing pauses, because it stops itself first, and the Tag set by the
        /// last TextChanged handler picks the level. Each branch clears the levels below the edited
        /// one before requerying. Clearing a non-empty lower combo's text raises that combo's
        /// TextChanged, which restarts timer1 with the lower level's Tag, so one more tick follows.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            this.timer1.Stop();
            string llamada = this.timer1.Tag.ToString();
            switch (llamada)
            {
                case "archivador":
                    // "entity" also empties cb_archivador's items but keeps its text, so
                    // cb_archivador_Query can use the typed text as its filter.
                    this.clearCombos("entity");
                    cb_categoria.Enabled = true;
                    cb_categoria.Focus();
                    this.cb_archivador_Query();
                    break;
                case "categoria":
                    this.clearCombos("category");
                    cb_tipo.Enabled = true;
                    cb_tipo.Focus();
                    this.cb_categoria_Query();
                    break;
                case "tipo":
                    this.clearCombos("type");
                    this.clearCombos("subtype");
                    this.cb_subtipo.Enabled = true;
                    cb_subtipo.Focus();
                    this.cb_tipo_Query();
                    break;
                case "subtipo":
                    this.clearCombos("subtype");
                    this.cb_subtipo_Query();
                    break;
                default:
                    break;
            }
            // Whatever level changed, the keyword combos are always emptied and refilled from one
            // keyword-template request built from the current four selections.
            this.clearCombos("keywords");
            string query = this.get_keyword_document(cb_archivador, cb_categoria, cb_tipo, cb_subtipo);

            load_keywords(query);
            load_keywordsRenombrado(query);
        }

        /// <summary>
        /// Reloads tipos filtered by the tipo text, then reloads subtipos for the matched tipo's
        /// id. If no tipo matches exactly, "0" is sent and the subtipos cover the whole category.
        /// </summary>
        private void cb_tipo_Query()
        {
            ArrayList estruc = this.get_ids_estructura();

            string query = get_json_tipo("type", estruc[0].ToString(), estruc[1].ToString(), "0", this.cb_tipo.Text);

            load_tipo(query);
            var items_tipo = this.cb_tipo.Items;
            string select_tipo = "0";
            bool existe_tipo = false;
            foreach (var tipo in items_tipo)
            {
                ComboboxItem tipo_item = (ComboboxItem)tipo;
                if (this.cb_tipo.Text == tipo_item.Text)
                {
                    existe_tipo = true;

                    this.cb_subtipo.Enabled = true;
                    select_tipo = tipo_item.Value.ToString();
                    break;
                }
            }

            // The archivador and category ids come from get_ids_estructura, so they can come from
            // the history file when those names are not on the loaded pages.
            query = get_json_subtipo("subtype", estruc[0].ToString(), estruc[1].ToString(), select_tipo, "0", this.cb_subtipo.Text);

            load_subtipo(query);

            if (!existe_tipo)
            {
                clearCombos("keywords");
            }


        }

        /// <summary>
        /// Reloads subtipos filtered by the subtipo text, using the type id from
        /// get_ids_estructura. The exact-match check runs against the items present before the
        /// reload; when called from timer1_Tick those items were just cleared.
        /// </summary>
        private void cb_subtipo_Query()
        {
            ArrayList estruc = this.get_ids_estructura();

            var items_sub = this.cb_subtipo.Items;
            string subtipo = "";
            bool existe_sub = false;
            foreach (var sub in items_sub)
            {
                ComboboxItem item = (ComboboxItem)sub;
                if (this.cb_subtipo.Text == item.Text)
                {
                    existe_sub = true;
                    subtipo = item.Value.ToString();
                    break;
                }
            }

            string query = get_json_subtipo("subtype", estruc[0].ToString(), estruc[1].ToString(), estruc[2].ToString(), "0", this.cb_subtipo.Text);

            load_subtipo(query);

            if (!existe_sub)
            {
                clearCombos("keywords");
            }
        }

        /// <summary>
        /// Debounce: each keystroke stops and restarts timer1, so the query runs only after typing
        /// pauses for the 1000 ms interval. The Tag records the level, and the latest edit decides
        /// it.
        /// </summary>
        private void cb_archivador_TextChanged(object sender, EventArgs e)
        {
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
            }
            this.timer1.Tag = "archivador";
            this.timer1.Start();
            this.timer1.Interval = 1000;
        }

        private void cb_categoria_TextChanged(object sender, EventArgs e)
        {
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
            }
            this.timer1.Tag = "categoria";
            this.timer1.Start();
            this.timer1.Interval = 1000;
        }

        private void cb_tipo_TextChanged(object sender, EventArgs e)
        {
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
            }
            this.timer1.Tag = "tipo";
            this.timer1.Start();
            this.timer1.Interval = 1000;
        }

        private void cb_subtipo_TextChanged(object sender, EventArgs e)
        {
            if (this.timer1.Enabled)
            {
                this.timer1.Stop();
            }
            this.timer1.Tag = "subtipo";
            this.timer1.Start();
            this.timer1.Interval = 1000;
        }

        /// <summary>
        /// Resets a level and everything below it: items, paging counters, count labels, enabled
        /// state and paging arrows. The edited combo's own text is kept so its query can still
        /// filter by it. "type" leaves label_tipo and the tipo arrows as they are; load_tipo sets
        /// them again.
        /// </summary>
        private void clearCombos(string nivel)
        {
            switch (nivel)
            {
                case "entity":
                    this.cb_archivador.Items.Clear();
                    this.cb_categoria.Items.Clear();
                    this.cb_tipo.Items.Clear();
                    this.cb_subtipo.Items.Clear();
                    this.cb_tipo.Text = string.Empty;
                    this.cb_categoria.Text = string.Empty;
                    this.cb_subtipo.Text = string.Empty;
                    // All four levels go back to page 0 showing 0-20, matching the field
                    // initialisers.
                    this.categorias_cont_max = 20;
                    this.categorias_cont_min = 0;
                    this.categorias_page = 0;
                    this.archivadores_cont_max = 20;
                    this.archivadores_cont_min = 0;
                    this.archivadores_page = 0;
                    this.tipo_cont_max = 20;
                    this.tipo_cont_min = 0;
                    this.tipo_page = 0;
                    this.sub_cont_max = 20;
                    this.sub_cont_min = 0;
                    this.sub_page = 0;
                    this.label_categoria.Visible = false;
                    this.label_tipo.Visible = false;
                    this.label_subtipo.Visible = false;
                    this.cb_categoria.Enabled = false;
                    this.cb_tipo.Enabled = false;
                    this.cb_subtipo.Enabled = false;
                    this.categoria_der.Enabled = false;
                    this.categoria_iz.Enabled = false;
                    this.tipo_der.Enabled = false;
                    this.tipo_iz.Enabled = false;
                    this.subtipo_der.Enabled = false;
                    this.subtipo_iz.Enabled = false;
                    break;
                case "category":
                    this.cb_categoria.Items.Clear();
                    this.cb_tipo.Items.Clear();
                    this.cb_subtipo.Items.Clear();
                    this.cb_tipo.Text = string.Empty;
                    this.cb_subtipo.Text = string.Empty;
                    this.categorias_cont_max = 20;
                    this.categorias_cont_min = 0;
                    this.categorias_page = 0;
                    this.tipo_cont_max = 20;
                    this.tipo_cont_min = 0;
                    this.tipo_page = 0;
                    this.sub_cont_max = 20;
                    this.sub_cont_min = 0;
                    this.sub_page = 0;
                    this.label_tipo.Visible = false;
                    this.label_subtipo.Visible = false;
                    this.cb_tipo.Enabled = false;
                    this.cb_subtipo.Enabled = false;
                    this.tipo_der.Enabled = false;
                    this.tipo_iz.Enabled = false;
                    this.subtipo_der.Enabled = false;
                    this.subtipo_iz.Enabled = false;
                    break;
                case "type":
                    this.cb_tipo.Items.Clear();
                    this.cb_subtipo.Items.Clear();
                    this.cb_subtipo.Text = string.Empty;
                    this.tipo_cont_max = 20;
                    this.tipo_cont_min = 0;
                    this.tipo_page = 0;
                    this.sub_cont_max = 20;
                    this.sub_cont_min = 0;
                    this.sub_page = 0;
                    this.label_subtipo.Visible = false;
                    this.subtipo_der.Enabled = false;
                    this.subtipo_iz.Enabled = false;
                    break;
                case "subtype":
                    this.cb_subtipo.Items.Clear();
                    this.sub_cont_max = 20;
                    this.sub_cont_min = 0;
                    this.sub_page = 0;
                    break;
                // "keywords" empties only the two keyword combos; timer1_Tick uses it before every
                // reload.
                case "keywords":
                    this.tb_keyword.Items.Clear();
                    this.tb_keywordRenombrado.Items.Clear();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Comparing the string forms of the results is the same as comparing the enum values.
        /// tb_origen must be non-empty for pbSave_MouseClick to open the search.
        /// </summary>
        private void bt_load_Click(object sender, EventArgs e)
        {
            DialogResult result = this.openFileDialog1.ShowDialog();

            if (result.ToString() == DialogResult.OK.ToString())
            {
                this.tb_origen.Text = this.openFileDialog1.FileName;
                this.nombreFichero = this.openFileDialog1.SafeFileName;
            }
        }

        /// <summary>
        /// The cancel image follows the mouse: over on move and hover, pressed on mouse down,
        /// resting on leave. A click restores the resting image and closes the form.
        /// </summary>
        private void pbCancelar_MouseMove(object sender, MouseEventArgs e)
        {
            this.pbCancelar.BackgroundImage = Resources.b_cancelar_over;
        }

        private void pbCancelar_MouseLeave(object sender, EventArgs e)
        {
            this.pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
        }

        private void pbCancelar_MouseHover(object sender, EventArgs e)
        {
            this.pbCancelar.BackgroundImage = Resources.b_cancelar_over;
        }

        private void pbCancelar_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbCancelar.BackgroundImage = Resources.b_cancelar_press;
        }

        private void pbCancelar_MouseClick(object sender, MouseEventArgs e)
        {
            this.pbCancelar.BackgroundImage = Resources.b_cancelar_reposo;
            this.Close();
        }

        /// <summary>
        /// Same image states as the cancel button, using the save images.
        /// </summary>
        private void pbSave_MouseMove(object sender, MouseEventArgs e)
        {
            this.pbSave.BackgroundImage = Resources.b_save_over;
        }

        private void pbSave_MouseLeave(object sender, EventArgs e)
        {
            this.pbSave.BackgroundImage = Resources.b_save_reposo;
        }

        private void pbSave_MouseHover(object sender, EventArgs e)
        {
            this.pbSave.BackgroundImage = Resources.b_save_over;
        }

        private void pbSave_MouseDown(object sender, MouseEventArgs e)
        {
            this.pbSave.BackgroundImage = Resources.b_save_press;
        }

        /// <summary>
        /// Gathers the search criteria and opens BusquedaDocumentos modally. A destination folder
        /// is chosen first. A malformed date then ends the click with a message. With tb_origen
        /// empty the click does nothing more.
        /// </summary>
        private void pbSave_MouseClick(object sender, MouseEventArgs e)
        {
            // A cancelled folder dialog leaves no destination, so nothing is searched.
            if (this.folderBrowserDialog1.ShowDialog() != DialogResult.OK)
            {
                this.pbSave.BackgroundImage = Resources.b_save_reposo;
                return;
            }
            string carpetaDestino = this.folderBrowserDialog1.SelectedPath;

            this.pbSave.BackgroundImage = Resources.b_save_reposo;
            string keyword_text = "";
            string keyword_id = "";
            string keyword_table = "";
            string archivador_id = "";
            string categoria_id = "";
            string tipo_id = "";
            string subtipo_id = "";
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            ENCliente datos_cliente = new ENCliente();

            datos_cliente = clientController.GetClientConfig();

            string fechaCrea = "";
            // Only desde filled gives a FileCreated criterion of more_or_equal with the date as
            // yyyy-MM-dd. DateTime.TryParse reads the masked text in the current culture, so
            // day/month order follows the system settings.
            if (this.tbDesde.Text != "  /  /" && this.tbHasta.Text == "  /  /")
            {
                DateTime fecha;

                if (!DateTime.TryParse(tbDesde.Text, out fecha))
                {
                    MessageBox.Show("Error de formato en la fecha desde", "Error fecha");
                    return;
                }
                else
                {
                    string fecha_submit = fecha.Year.ToString() + "-" + fecha.Month.ToString().PadLeft(2, '0') + "-" + fecha.Day.ToString().PadLeft(2, '0');
                    fechaCrea = "<Criteria field='FileCreated' type='date' operator='more_or_equal' extra=''>" + fecha_submit + "</Criteria>";
                }
                    
            }
            else if (this.tbDesde.Text == "  /  /" && this.tbHasta.Text != "  /  /") 
            {
                DateTime fecha;

                if (!DateTime.TryParse(tbHasta.Text, out fecha))
                {
                    MessageBox.Show("Error de formato en la fecha hasta", "Error fecha");
                    return;
                }
                else
                {
                    string fecha_submit = fecha.Year.ToString() + "-" + fecha.Month.ToString().PadLeft(2, '0') + "-" + fecha.Day.ToString().PadLeft(2, '0');
                    // Only hasta filled gives less_or_equal, with 23:59:59 added so the whole last
                    // day is included.
                    fechaCrea = "<Criteria field='FileCreated' type='date' operator='less_or_equal' extra=''>"+ fecha_submit + " 23:59:59</Criteria>";
                }
            }
            else if (this.tbDesde.Text != "  /  /" && this.tbHasta.Text != "  /  /")
            {
                DateTime fecha_desde;

                if (!DateTime.TryParse(tbDesde.Text, out fecha_desde))
                {
                    MessageBox.Show("Error de formato en la fecha desde", "Error fecha");
                    return;
                }

                DateTime fecha_hasta;

                if (!DateTime.TryParse(tbHasta.Text, out fecha_hasta))
                {
                    MessageBox.Show("Error de formato en la fecha hasta", "Error fecha");
                    return;
                }

                string fecha_submit_1 = fecha_desde.Year.ToString() + "-" + fecha_desde.Month.ToString().PadLeft(2, '0') + "-" + fecha_desde.Day.ToString().PadLeft(2, '0');
                string fecha_submit_2 = fecha_hasta.Year.ToString() + "-" + fecha_hasta.Month.ToString().PadLeft(2, '0') + "-" + fecha_hasta.Day.ToString().PadLeft(2, '0');
                // Both filled gives between with two comma-separated bounds. Example: 05/03/2020
                // and 10/03/2020 give "2020-03-05 00:00:00,2020-03-10 23:59:59".
                fechaCrea = "<Criteria field='FileCreated' type='date' operator='between' extra=''>" + fecha_submit_1 + " 00:00:00," + fecha_submit_2 + " 23:59:59</Criteria>";
            }

            if (this.tb_origen.Text != "")
            {
                if (this.tb_keyword.SelectedItem != null)
                {
                    ComboboxItem combo = (ComboboxItem)this.tb_keyword.SelectedItem;
                    keyword_text = combo.Text;
                    // The Value was built by the keyword loaders as two attribute values joined by
                    // "-", so [0] is the id and [1] the table. A "-" inside the first value would
                    // shift the parts.
                    string[] splitKeywordId = ((string)combo.Value).Split('-');
                    keyword_id = splitKeywordId[0];
                    keyword_table = splitKeywordId[1];
                }
                
                
                if (this.cb_archivador.Items.Count > 0)
                {
                    // The archivador id may come from the history file through get_ids_estructura.
                    // The lower levels below are looked up only among the loaded items, so a name
                    // that is not on the current page yields "".
                    archivador_id = (string)this.get_ids_estructura()[0];
                }
                
                if (this.cb_categoria.Items.Count > 0 && this.cb_categoria.Text != "")
                {
                    foreach (ComboboxItem cat in this.cb_categoria.Items)
                    {
                        if (cat.Text == this.cb_categoria.Text)
                        {
                            categoria_id = (string)cat.Value;
                            break;
                        }
                    }
                }

                if (this.cb_tipo.Items.Count > 0 && this.cb_tipo.Text != "")
                {
                    foreach (ComboboxItem tipo in this.cb_tipo.Items)
                    {
                        if (tipo.Text == this.cb_tipo.Text)
                        {
                            tipo_id = (string)tipo.Value;
                            break;
                        }
                    }
                }
                
                if (this.cb_subtipo.Items.Count > 0 && this.cb_subtipo.Text != "")
                {
                    foreach (ComboboxItem sub in this.cb_subtipo.Items)
                    {
                        if (sub.Text == this.cb_subtipo.Text)
                        {
                            subtipo_id = (string)sub.Value;
                            break;
                        }
                    }
                }

                string tConocimiento = "";

                bool renombrado = false;

                // Any selection in tb_keywordRenombrado turns renaming on, and tConocimiento gets
                // ComboboxItem's ToString result.
                if(this.tb_keywordRenombrado.SelectedItem != null)
                {
                    renombrado = true;
                    tConocimiento = tb_keywordRenombrado.SelectedItem.ToString();
                }

                    // isHistorico is evaluated again here, so the dates and subtipo text at click
                    // time decide which server the search uses.
                    BusquedaDocumentos busqueda = new BusquedaDocumentos(this.tb_origen.Text, keyword_text, archivador_id, categoria_id, tipo_id, subtipo_id, fechaCrea, this.tb_anyo.Text, keyword_id, keyword_table, carpetaDestino, descargarPrincipal.Checked, descargarAdjuntos.Checked, descargarRelacionados.Checked, descargarXML.Checked, isHistorico(), renombrado, tConocimiento, "");
                    busqueda.ShowDialog();
                }
        }

        /// <summary>
        /// Moves to the next archivador page: the combo is emptied, the page index advanced and the
        /// page reloaded with the typed text as filter. Then the counters are shifted. The load
        /// disables the left arrow, which is why it is re-enabled after paging.
        /// </summary>
        private void archivador_der_Click(object sender, EventArgs e)
        {
            this.cb_archivador.Items.Clear();
            this.archivadores_page++;

            string query = get_json_archivador("entity", "0", this.archivadores_page.ToString(), this.cb_archivador.Text);

            this.load_archivador(query);

            this.paginacion_derecha();

            this.archivador_iz.Enabled = true;
        }

        /// <summary>
        /// Advances the archivador range by one page of 20, capping at the total. Example with 45
        /// in total: 0-20 becomes 20-40, and the next press gives 40-45 and disables the right
        /// arrow. With 30 in total, a single press gives 20-30.
        /// </summary>
        private void paginacion_derecha()
        {
            this.archivador_iz.Enabled = true;
            if (archivadores_cont_max + 20 >= int.Parse(this.arch_total))
            {
                this.archivadores_cont_min = this.archivadores_cont_max;
                this.archivadores_cont_max = int.Parse(this.arch_total);

                this.archivador_der.Enabled = false;
                label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }
            else
            {
                this.archivadores_cont_min = this.archivadores_cont_max;
                this.archivadores_cont_max = this.archivadores_cont_max + 20;
                label_archivador.Text = archivadores_cont_min.ToString() + "-" + archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }

        }

        /// <summary>
        /// Moves back one archivador page, reloading with the typed text as filter before adjusting
        /// the counters.
        /// </summary>
        private void archivador_iz_Click(object sender, EventArgs e)
        {
            this.cb_archivador.Items.Clear();
            this.archivadores_page--;

            string query = get_json_archivador("entity", "0", this.archivadores_page.ToString(), this.cb_archivador.Text);

            this.load_archivador(query);

            this.paginacion_izquierda();
        }

        /// <summary>
        /// Steps the archivador range back by one page. A partial last page is rounded down first.
        /// Example with 45 in total: 40-45 becomes 20-40, and the next press gives 0-20. At 0 the
        /// left arrow is disabled and max is reset to 20.
        /// </summary>
        private void paginacion_izquierda()
        {

            this.archivador_der.Enabled = true;
            if (archivadores_cont_max % 20 != 0)
            {
                this.archivadores_cont_min = this.archivadores_cont_min - 20;
                this.archivadores_cont_max = archivadores_cont_max - (archivadores_cont_max % 20);
            }
            else
            {
                this.archivadores_cont_min = this.archivadores_cont_min - 20;
                this.archivadores_cont_max = this.archivadores_cont_max - 20;
            }

            label_archivador.Text = this.archivadores_cont_min.ToString() + "-" + this.archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            if (this.archivadores_cont_min == 0)
            {
                this.archivador_iz.Enabled = false;
                this.archivadores_cont_max = 20;
                label_archivador.Text = this.archivadores_cont_min.ToString() + "-" + this.archivadores_cont_max.ToString() + " de " + arch_total + " resultados";
            }
            else
            {
                this.archivador_iz.Enabled = true;
            }

        }

        /// <summary>
        /// Next category page, requested for the archivador id with the category text as filter.
        /// </summary>
        private void categoria_der_Click(object sender, EventArgs e)
        {
            this.cb_categoria.Items.Clear();
            this.categorias_page++;
            string entity_id = this.get_ids_estructura()[0].ToString();
            string query = get_json("category", this.categorias_page.ToString(), this.cb_categoria.Text, entity_id);

            this.load_categoria(query);

            this.cat_paginacion_derecha();

            this.categoria_iz.Enabled = true;
        }

        /// <summary>
        /// Same forward range logic as paginacion_derecha, applied to the category counters and the
        /// category total.
        /// </summary>
        private void cat_paginacion_derecha()
        {
            this.categoria_iz.Enabled = true;
            if (categorias_cont_max + 20 >= int.Parse(this.total))
            {
                this.categorias_cont_min = this.categorias_cont_max;
                this.categorias_cont_max = int.Parse(this.total);

                this.categoria_der.Enabled = false;
                label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + total + " resultados";
            }
            else
            {
                this.categorias_cont_min = this.categorias_cont_max;
                this.categorias_cont_max = this.categorias_cont_max + 20;
                label_categoria.Text = categorias_cont_min.ToString() + "-" + categorias_cont_max.ToString() + " de " + total + " resultados";
            }

        }

        /// <summary>
        /// Previous category page, reloaded for the same archivador id and filter.
        /// </summary>
        private void categoria_iz_Click(object sender, EventArgs e)
        {
            this.cb_categoria.Items.Clear();
            this.categorias_page--;
            string entity_id = this.get_ids_estructura()[0].ToString();
            string query = get_json("category", this.categorias_page.ToString(), this.cb_categoria.Text, entity_id);

            this.load_categoria(query);

            this.cat_paginacion_izquierda();
        }

        /// <summary>
        /// Same backward range logic as paginacion_izquierda, applied to the category counters.
        /// </summary>
        private void cat_paginacion_izquierda()
        {

            this.categoria_der.Enabled = true;
            if (categorias_cont_max % 20 != 0)
            {
                this.categorias_cont_min = this.categorias_cont_min - 20;
                this.categorias_cont_max = categorias_cont_max - (categorias_cont_max % 20);
            }
            else
            {
                this.categorias_cont_min = this.categorias_cont_min - 20;
                this.categorias_cont_max = this.categorias_cont_max - 20;
            }

            label_categoria.Text = this.categorias_cont_min.ToString() + "-" + this.categorias_cont_max.ToString() + " de " + this.total + " resultados";
            if (this.categorias_cont_min == 0)
            {
                this.categoria_iz.Enabled = false;
                this.categorias_cont_max = 20;
                label_categoria.Text = this.categorias_cont_min.ToString() + "-" + this.categorias_cont_max.ToString() + " de " + this.total + " resultados";
            }
            else
            {
                this.categoria_iz.Enabled = true;
            }

        }

        /// <summary>
        /// Next tipo page for the archivador and category ids. A tipo text of "" or "0" requests
        /// the page unfiltered; any other text is sent as the filter.
        /// </summary>
        private void tipo_der_Click(object sender, EventArgs e)
        {
            this.cb_tipo.Items.Clear();
            this.tipo_page++;
            var estruc = this.get_ids_estructura();
            string entity_id = estruc[0].ToString();
            string category_id = estruc[1].ToString();
            string query = "";

            if(this.cb_tipo.Text == "" || this.cb_tipo.Text == "0")
            {
               query = get_json_tipo("type", entity_id, category_id, this.tipo_page.ToString());
            }
            else
            {
                query = get_json_tipo("type", entity_id, category_id, this.tipo_page.ToString(), this.cb_tipo.Text);
            }
            

            this.load_tipo(query);

            this.tipo_paginacion_derecha();

            this.tipo_iz.Enabled = true;
        }

        /// <summary>
        /// Forward range logic for tipos, capped by tipo_total.
        /// </summary>
        private void tipo_paginacion_derecha()
        {
            this.tipo_iz.Enabled = true;
            if (tipo_cont_max + 20 >= int.Parse(this.tipo_total))
            {
                this.tipo_cont_min = this.tipo_cont_max;
                this.tipo_cont_max = int.Parse(this.tipo_total);

                this.tipo_der.Enabled = false;
                label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
            }
            else
            {
                this.tipo_cont_min = this.tipo_cont_max;
                this.tipo_cont_max = this.tipo_cont_max + 20;
                label_tipo.Text = tipo_cont_min.ToString() + "-" + tipo_cont_max.ToString() + " de " + tipo_total + " resultados";
            }

        }

        /// <summary>
        /// Previous tipo page, with the same choice between filtered and unfiltered as
        /// tipo_der_Click.
        /// </summary>
        private void tipo_iz_Click(object sender, EventArgs e)
        {
            this.cb_tipo.Items.Clear();
            this.tipo_page--;
            string query = "";
            var estruc = this.get_ids_estructura();
            string entity_id = estruc[0].ToString();
            string category_id = estruc[1].ToString();
            if (this.cb_tipo.Text == "" || this.cb_tipo.Text == "0")
            {
                query = get_json_tipo("type", entity_id, category_id, this.tipo_page.ToString());
            }
            else
            {
                query = get_json_tipo("type", entity_id, category_id, this.tipo_page.ToString(), this.cb_tipo.Text);
            }

            this.load_tipo(query);

            this.tipo_paginacion_izquierda();
        }

        /// <summary>
        /// Backward range logic for tipos; at 0 the left arrow is disabled and max is reset to 20.
        /// </summary>
        private void tipo_paginacion_izquierda()
        {
            this.tipo_der.Enabled = true;
            if (tipo_cont_max % 20 != 0)
            {
                this.tipo_cont_min = this.tipo_cont_min - 20;
                this.tipo_cont_max = tipo_cont_max - (tipo_cont_max % 20);
            }
            else
            {
                this.tipo_cont_min = this.tipo_cont_min - 20;
                this.tipo_cont_max = this.tipo_cont_max - 20;
            }

            label_tipo.Text = this.tipo_cont_min.ToString() + "-" + this.tipo_cont_max.ToString() + " de " + this.tipo_total + " resultados";
            if (this.tipo_cont_min == 0)
            {
                this.tipo_iz.Enabled = false;
                this.tipo_cont_max = 20;
                label_tipo.Text = this.tipo_cont_min.ToString() + "-" + this.tipo_cont_max.ToString() + " de " + this.tipo_total + " resultados";
            }
            else
            {
                this.tipo_iz.Enabled = true;
            }

        }

        /// <summary>
        /// Next subtipo page for the archivador, category and type ids. No filter text is sent, so
        /// paging lists every subtype of that type.
        /// </summary>
        private void subtipo_der_Click(object sender, EventArgs e)
        {
            this.cb_subtipo.Items.Clear();
            this.sub_page++;

            ArrayList estruc = this.get_ids_estructura();
            string entity_id = estruc[0].ToString();
            string category_id = estruc[1].ToString();
            string type_id = estruc[2].ToString();

            string query = get_json_subtipo("subtype", entity_id, category_id, type_id, this.sub_page.ToString());

            this.load_subtipo(query);

            this.subtipo_paginacion_derecha();

            this.subtipo_iz.Enabled = true;
        }

        /// <summary>
        /// Forward range logic for subtipos, capped by sub_total.
        /// </summary>
        private void subtipo_paginacion_derecha()
        {
            this.subtipo_iz.Enabled = true;
            if (sub_cont_max + 20 >= int.Parse(this.sub_total))
            {
                this.sub_cont_min = this.sub_cont_max;
                this.sub_cont_max = int.Parse(this.sub_total);

                this.subtipo_der.Enabled = false;
                label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
            }
            else
            {
                this.sub_cont_min = this.sub_cont_max;
                this.sub_cont_max = this.sub_cont_max + 20;
                label_subtipo.Text = sub_cont_min.ToString() + "-" + sub_cont_max.ToString() + " de " + sub_total + " resultados";
            }
        }

        /// <summary>
        /// Previous subtipo page, also unfiltered.
        /// </summary>
        private void subtipo_iz_Click(object sender, EventArgs e)
        {
            this.cb_subtipo.Items.Clear();
            this.sub_page--;

            ArrayList estruc = this.get_ids_estructura();
            string entity_id = estruc[0].ToString();
            string category_id = estruc[1].ToString();
            string type_id = estruc[2].ToString();

            string query = get_json_subtipo("subtype", entity_id, category_id, type_id, this.sub_page.ToString());

            this.load_subtipo(query);

            this.subtipo_paginacion_izquierda();
        }

        /// <summary>
        /// Backward range logic for subtipos; at 0 the left arrow is disabled and max is reset to
        /// 20.
        /// </summary>
        private void subtipo_paginacion_izquierda()
        {
            this.subtipo_der.Enabled = true;
            if (sub_cont_max % 20 != 0)
            {
                this.sub_cont_min = this.sub_cont_min - 20;
                this.sub_cont_max = sub_cont_max - (sub_cont_max % 20);
            }
            else
            {
                this.sub_cont_min = this.sub_cont_min - 20;
                this.sub_cont_max = this.sub_cont_max - 20;
            }

            label_subtipo.Text = this.sub_cont_min.ToString() + "-" + this.sub_cont_max.ToString() + " de " + this.sub_total + " resultados";
            if (this.sub_cont_min == 0)
            {
                this.subtipo_iz.Enabled = false;
                this.sub_cont_max = 20;
                label_subtipo.Text = this.sub_cont_min.ToString() + "-" + this.sub_cont_max.ToString() + " de " + this.sub_total + " resultados";
            }
            else
            {
                this.subtipo_iz.Enabled = true;
            }

        }

        /// <summary>
        /// Checks the dates when desde loses focus. With both dates filled, a range crossing from
        /// 2018 or earlier into 2019 or later is refused by disabling cb_archivador, matching the
        /// 2019 split isHistorico uses to pick the server. Example: 01/06/2018 to 01/02/2019 is
        /// blocked. A later valid range enables it again.
        /// </summary>
        private void tbDesde_LostFocus(object sender, EventArgs e)
        {
            if (tbDesde.Text != "  /  /" && tbHasta.Text == "  /  /")
            {
                DateTime fecha;

                if (!DateTime.TryParse(tbDesde.Text, out fecha))
                {
                    MessageBox.Show("Error de formato en la fecha desde", "Error fecha");
                    return;
                }
            }
            else if (tbDesde.Text != "  /  /" && tbHasta.Text != "  /  /")
            {
                DateTime desde;
                if (!DateTime.TryParse(tbDesde.Text, out desde))
                {
                    MessageBox.Show("Error de formato en la fecha desde", "Error fecha");
                    return;
                }

                DateTime hasta;
                if (!DateTime.TryParse(tbHasta.Text, out hasta))
                {
                    MessageBox.Show("Error de formato en la fecha hasta", "Error fecha");
                    return;
                }

                // Only the years are compared, so 31/12/2018 to 31/12/2018 passes and 31/12/2018
                // to 01/01/2019 is blocked.
                if(desde.Year <= 2018 && hasta.Year >= 2019)
                {
                    MessageBox.Show("El rango de busqueda debe ser hasta 31/12/2018 o desde 01/01/2019");
                    cb_archivador.Enabled = false;
                }
                else
                {
                    cb_archivador.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Mirror of tbDesde_LostFocus for when hasta loses focus; the single-date branch only
        /// checks the format and leaves cb_archivador's state unchanged.
        /// </summary>
        private void tbHasta_LostFocus(object sender, EventArgs e)
        {
            if (tbDesde.Text == "  /  /" && tbHasta.Text != "  /  /")
            {
                DateTime fecha;

                if (!DateTime.TryParse(tbHasta.Text, out fecha))
                {
                    MessageBox.Show("Error de formato en la fecha hasta", "Error fecha");
                    return;
                }
            }
            else if (tbDesde.Text != "  /  /" && tbHasta.Text != "  /  /")
            {
                DateTime desde;
                if (!DateTime.TryParse(tbDesde.Text, out desde))
                {
                    MessageBox.Show("Error de formato en la fecha desde", "Error fecha");
                    return;
                }

                DateTime hasta;
                if (!DateTime.TryParse(tbHasta.Text, out hasta))
                {
                    MessageBox.Show("Error de formato en la fecha hasta", "Error fecha");
                    return;
                }

                if(desde.Year <= 2018 && hasta.Year >= 2019)
                {
                    MessageBox.Show("El rango de busqueda debe ser hasta 31/12/2018 o desde 01/01/2019");
                    cb_archivador.Enabled = false;
                }
                else
                {
                    cb_archivador.Enabled = true;
                }
            }

           
        }

        /// <summary>
        /// The close image follows the mouse like the other image buttons; a click restores the
        /// resting image and closes the form.
        /// </summary>
        private void pbClose_MouseMove(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = GarriNor.Properties.Resources.b_cclose_over;
        }

        private void pbClose_MouseLeave(object sender, EventArgs e)
        {
            pbClose.BackgroundImage = GarriNor.Properties.Resources.b_cclose_reposo;
        }

        private void pbClose_MouseHover(object sender, EventArgs e)
        {
            pbClose.BackgroundImage = GarriNor.Properties.Resources.b_cclose_over;
        }

        private void pbClose_MouseDown(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = GarriNor.Properties.Resources.b_cclose_press;
        }

        private void pbClose_MouseClick(object sender, MouseEventArgs e)
        {
            pbClose.BackgroundImage = GarriNor.Properties.Resources.b_cclose_reposo;
            Close();
        }


        /// <summary>
        /// The form has no border, so it is moved by dragging its own surface. These fields hold
        /// the drag state between mouse down and mouse up. Only the form's own mouse events are
        /// handled, so pressing on a child control does not start a drag.
        /// </summary>
        private bool dragging;
        private Point dragCursorPoint;
        private Point dragFormPoint;

        private void FormMain_MouseDown(object sender, MouseEventArgs e)
        {
            dragging = true;
            // Cursor.Position is in screen coordinates, so the same frame is used for the form's
            // Location.
            dragCursorPoint = Cursor.Position;
            dragFormPoint = this.Location;
        }

        private void FormMain_MouseMove(object sender, MouseEventArgs e)
        {
            if (dragging)
            {
                // Moves the form by the cursor's offset since mouse down. Example: pressing at
                // (100,100) with the form at (50,50), then moving to (130,90), places the form at
                // (80,40).
                Point dif = Point.Subtract(Cursor.Position, new Size(dragCursorPoint));
                this.Location = Point.Add(dragFormPoint, new Size(dif));
            }
        }

        private void FormMain_MouseUp(object sender, MouseEventArgs e)
        {
            dragging = false;
        }
    }

}
