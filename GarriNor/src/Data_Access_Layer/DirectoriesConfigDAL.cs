/*
 * Keeps three kinds of folder entries in ConfSubida.xml under GlobalConfig.dataPath.
 * zalridex_inbox scan entries hold origin, a numeric destiny and alias. zalridex_folder archive
 * entries hold origin plus folder, category, type and subtype names, each with an id attribute,
 * and a year. zalridex_download_folder entries hold the same classification keyed by destiny, plus
 * a last query timestamp. Every method reloads the file, so no state is held between calls: the
 * getters turn elements into entities in an ArrayList, the setters append a new element to the
 * root, and the delete methods remove the first element whose key child matches. The getters let
 * exceptions reach the caller, while the other methods catch them and log them through CLogs.
 */
using GarriNor.Entities;
using System;
using System.Collections;
using System.Xml;
using System.Linq;
using System.Text;
using System.IO;
using GarriNor.Clases;

namespace GarriNor.Data_Access_Layer
{
    public class DirectoriesConfigDAL
    {

        public DirectoriesConfigDAL()
        { }

        /// <summary>
        /// Obtiene todos los directorios disponible
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList GetAllScanDirectories()
        {
            // Returned empty when the file does not exist. This is the only getter that checks for
            // the file first; the other two let Load throw.
            ArrayList directorios= new ArrayList();

            if (File.Exists(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"))
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
                XmlNodeList xmlnode;
                xmlnode = xmldoc.GetElementsByTagName("zalridex_inbox");
                // The foreach takes its enumerator from the list of inbox elements once, so
                // reusing xmlnode for the child lookups below does not change which elements are
                // visited.
                foreach (XmlElement xe in xmlnode)
                {

                    ENDirectorioScan en = new ENDirectorioScan();

                    // Child lookups search only inside the current entry. An entry missing one of
                    // these children makes the [0] access fail with an exception that leaves the
                    // method.
                    xmlnode = xe.GetElementsByTagName("alias");
                    en.AliasDestino = xmlnode[0].InnerText;

                    xmlnode = xe.GetElementsByTagName("origin");
                    en.Origen = xmlnode[0].InnerText;
                    
                    xmlnode = xe.GetElementsByTagName("destiny");
                    // SetScanDirectory stores destiny as the text of an integer. Text that is not
                    // a number, such as an empty element, makes Convert.ToInt32 throw a
                    // FormatException, which ends the whole read.
                    en.Destino = Convert.ToInt32(xmlnode[0].InnerText);

                    directorios.Add(en);
                }
             }

            return directorios;
           
        }

        /// <summary>
        /// Obtiene los directorios de archivado
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList GetAllZalridexDirectories()
        {
            ArrayList directorios = new ArrayList();

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
            XmlNodeList xmlnode;
            xmlnode = xmldoc.GetElementsByTagName("zalridex_folder");

            // Entries come back in document order, which is the order SetZalridexDirectory
            // appended them.
            foreach (XmlElement xe in xmlnode)
            {
                ENZalridex en = new ENZalridex();
                xmlnode = xe.GetElementsByTagName("origin");
                en.Origen = xmlnode[0].InnerText;

                xmlnode = xe.GetElementsByTagName("folder");
                en.Archivador = xmlnode[0].InnerText;
                // Takes the first attribute, which is the id written by SetZalridexDirectory.
                en.ArchivadorID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("category");
                en.Categoria = xmlnode[0].InnerText;
                // The getters read ids by position, not by attribute name. An element written
                // without any attribute has no Attributes[0] and breaks the read, and an extra
                // attribute placed before id would be read instead of it.
                en.CategoriaID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("type");
                en.Tipo = xmlnode[0].InnerText;
                en.TipoID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("subtype");
                en.Subtipo = xmlnode[0].InnerText;
                en.SubtipoID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("year");
                // year is kept as text and not parsed, so an empty or non-numeric year passes
                // through unchanged.
                en.Anyo = xmlnode[0].InnerText;

                directorios.Add(en);
            }
            return directorios;
        }        
        
        /// <summary>
        /// Obtiene los directorios de descarga
        /// </summary>
        /// <returns>ArrayList</returns>
        public ArrayList GetAllDownloadDirectories()
        {
            ArrayList directorios = new ArrayList();

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
            XmlNodeList xmlnode;
            xmlnode = xmldoc.GetElementsByTagName("zalridex_download_folder");
            foreach (XmlElement xe in xmlnode)
            {
                ENDownload en = new ENDownload();
                xmlnode = xe.GetElementsByTagName("destiny");
                en.Destino = xmlnode[0].InnerText;

                xmlnode = xe.GetElementsByTagName("folder");
                en.Archivador = xmlnode[0].InnerText;
                en.ArchivadorID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("category");
                en.Categoria = xmlnode[0].InnerText;
                en.CategoriaID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("type");
                en.Tipo = xmlnode[0].InnerText;
                en.TipoID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("subtype");
                en.Subtipo = xmlnode[0].InnerText;
                en.SubtipoID = xmlnode[0].Attributes[0].InnerText;

                xmlnode = xe.GetElementsByTagName("year");
                en.Anyo = xmlnode[0].InnerText;

                xmlnode = xe.GetElementsByTagName("last_query_timestamp");
                // This is empty for entries just created by SetDownloadDirectory until
                // UpdateDownloadDirectoryTimeStamp stores a value.
                en.TimeStamp = xmlnode[0].InnerText;

                directorios.Add(en);
            }
            return directorios;
        }


        /// <summary>
        /// Borramos el nodo path del xml
        /// </summary>
        public void DeleteNode(string key)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                // Only the first inbox entry whose origin equals key is removed; later duplicates
                // stay in the file. The comparison is exact and case-sensitive.
                foreach (XmlElement element in xmldoc.GetElementsByTagName("zalridex_inbox"))
                {
                    if (element.GetElementsByTagName("origin")[0].InnerText == key)
                    {
                        // RemoveChild on the root succeeds only for entries that are direct
                        // children of the root element. An entry nested deeper makes it throw, and
                        // the catch logs the error without writing the file.
                        xmldoc.DocumentElement.RemoveChild(element);
                        // Leaving the loop right after the removal stops enumeration of the live
                        // node list that the removal has just changed.
                        break;
                    }
                }

                // The file is rewritten even when no entry matched, with the same nodes it was
                // loaded with.
                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Ocurrió un error al borrar el xml");
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        public void DeleteDDNode(string key)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                foreach (XmlElement element in xmldoc.GetElementsByTagName("zalridex_folder"))
                {
                    // Archive entries are matched by origin like inbox entries, so a path used by
                    // both kinds is removed here only from the archive entries.
                    if (element.GetElementsByTagName("origin")[0].InnerText == key)
                    {
                        xmldoc.DocumentElement.RemoveChild(element);
                        break;
                    }
                }

                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Ocurrió un error al borrar el xml");
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        public void DeleteDownloadNode(string key)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                foreach (XmlElement element in xmldoc.GetElementsByTagName("zalridex_download_folder"))
                {
                    // Download entries have no origin child, so they are matched on destiny
                    // instead, and only the first match is removed.
                    if (element.GetElementsByTagName("destiny")[0].InnerText == key)
                    {
                        xmldoc.DocumentElement.RemoveChild(element);
                        break;
                    }
                }

                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError("Ocurrió un error al borrar el xml");
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Añadir directorios
        /// </summary>
        public void SetScanDirectory(ENDirectorioScan dir)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
                // The new entry is appended after the root's existing children with no duplicate
                // check. Calling this twice with the same origin gives two entries, and DeleteNode
                // then removes only the first.
                XmlElement budget = xmldoc.CreateElement("zalridex_inbox");
                XmlElement user = xmldoc.CreateElement("origin");
                user.InnerText = dir.Origen;
                budget.AppendChild(user);
                XmlElement destiny = xmldoc.CreateElement("destiny");
                // Destino is an int written as its decimal text, which GetAllScanDirectories
                // parses back with Convert.ToInt32; for example, 42 is stored as "42".
                destiny.InnerText = dir.Destino.ToString();
                budget.AppendChild(destiny);
                // The child order here (origin, destiny, alias) differs from the read order in
                // GetAllScanDirectories. This does no harm because reads look children up by tag
                // name.
                XmlElement alias = xmldoc.CreateElement("alias");
                alias.InnerText = dir.AliasDestino;
                budget.AppendChild(alias);

                xmldoc.DocumentElement.AppendChild(budget);

                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        /// <summary>
        /// Añadir directorios
        /// </summary>
        public void SetZalridexDirectory(ENZalridex dir)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
                XmlElement budget = xmldoc.CreateElement("zalridex_folder");
                XmlElement user = xmldoc.CreateElement("origin");
                user.InnerText = dir.Origen;
                budget.AppendChild(user);

                XmlElement archivador = xmldoc.CreateElement("folder");
                archivador.InnerText = dir.Archivador; //archivadorNombre
                // Each of the four classification elements gets exactly one attribute, id, which
                // the getters rely on when they read the id by position.
                XmlAttribute solo = xmldoc.CreateAttribute("id");
                solo.InnerText = dir.ArchivadorID;//archivadorId
                archivador.Attributes.Append(solo);
                budget.AppendChild(archivador);

                XmlElement categoria = xmldoc.CreateElement("category");
                categoria.InnerText = dir.Categoria;
                XmlAttribute solo1 = xmldoc.CreateAttribute("id");
                solo1.InnerText = dir.CategoriaID;
                categoria.Attributes.Append(solo1);

                budget.AppendChild(categoria);

                XmlElement tipo = xmldoc.CreateElement("type");
                tipo.InnerText = dir.Tipo;
                XmlAttribute solo2 = xmldoc.CreateAttribute("id");
                solo2.InnerText = dir.TipoID;
                tipo.Attributes.Append(solo2);

                budget.AppendChild(tipo);

                XmlElement subtipo = xmldoc.CreateElement("subtype");
                subtipo.InnerText = dir.Subtipo;
                XmlAttribute solo3 = xmldoc.CreateAttribute("id");
                solo3.InnerText = dir.SubtipoID;
                subtipo.Attributes.Append(solo3);

                budget.AppendChild(subtipo);

                // year carries no id attribute; only folder, category, type and subtype do.
                XmlElement año = xmldoc.CreateElement("year");
                año.InnerText = dir.Anyo;

                budget.AppendChild(año);

                xmldoc.DocumentElement.AppendChild(budget);

                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }      
        
        /// <summary>
        /// Añadir directorios
        /// </summary>
        public void SetDownloadDirectory(ENDownload dir)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
                XmlElement budget = xmldoc.CreateElement("zalridex_download_folder");
                XmlElement user = xmldoc.CreateElement("destiny");
                // Destino is a string here, unlike the int of scan entries. It is the key used by
                // DeleteDownloadNode and UpdateDownloadDirectoryTimeStamp.
                user.InnerText = dir.Destino;
                budget.AppendChild(user);

                XmlElement archivador = xmldoc.CreateElement("folder");
                archivador.InnerText = dir.Archivador; //archivadorNombre
                XmlAttribute solo = xmldoc.CreateAttribute("id");
                solo.InnerText = dir.ArchivadorID;//archivadorId
                archivador.Attributes.Append(solo);
                budget.AppendChild(archivador);

                XmlElement categoria = xmldoc.CreateElement("category");
                categoria.InnerText = dir.Categoria;
                XmlAttribute solo1 = xmldoc.CreateAttribute("id");
                solo1.InnerText = dir.CategoriaID;
                categoria.Attributes.Append(solo1);

                budget.AppendChild(categoria);

                XmlElement tipo = xmldoc.CreateElement("type");
                tipo.InnerText = dir.Tipo;
                XmlAttribute solo2 = xmldoc.CreateAttribute("id");
                solo2.InnerText = dir.TipoID;
                tipo.Attributes.Append(solo2);

                budget.AppendChild(tipo);

                XmlElement subtipo = xmldoc.CreateElement("subtype");
                subtipo.InnerText = dir.Subtipo;
                XmlAttribute solo3 = xmldoc.CreateAttribute("id");
                solo3.InnerText = dir.SubtipoID;
                subtipo.Attributes.Append(solo3);

                budget.AppendChild(subtipo);

                XmlElement año = xmldoc.CreateElement("year");
                año.InnerText = dir.Anyo;

                budget.AppendChild(año);

                XmlElement last_query_timestamp = xmldoc.CreateElement("last_query_timestamp");
                // Starts empty; only UpdateDownloadDirectoryTimeStamp fills it later.
                last_query_timestamp.InnerText = "";

                budget.AppendChild(last_query_timestamp);

                xmldoc.DocumentElement.AppendChild(budget);

                XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
                xmldoc.WriteTo(xmltw);
                xmltw.Close();
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }

        /// <summary>
        /// The caller passes an entity whose TimeStamp holds the new value; the other five fields
        /// only select which entry to change.
        /// </summary>
        public void UpdateDownloadDirectoryTimeStamp(ENDownload updatedDir)
        {
            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                // Buscar el nodo específico de descarga basado en Destino, ArchivadorID, CategoriaID, TipoID, y SubtipoID
                XmlNodeList nodes = xmldoc.SelectNodes("//zalridex_download_folder");
                // An entry is identified by destiny plus the folder, category, type and subtype
                // ids, so two download entries for the same destination with different
                // classifications are told apart. The null-conditional operators turn a missing
                // child or id into null, which matches only when the corresponding field of
                // updatedDir is also null.
                foreach (XmlNode node in nodes)
                {
                    string destino = node.SelectSingleNode("destiny")?.InnerText;
                    string archivadorId = node.SelectSingleNode("folder")?.Attributes["id"]?.Value;
                    string categoriaId = node.SelectSingleNode("category")?.Attributes["id"]?.Value;
                    string tipoId = node.SelectSingleNode("type")?.Attributes["id"]?.Value;
                    string subtipoId = node.SelectSingleNode("subtype")?.Attributes["id"]?.Value;

                    // All five values must match, compared as exact strings; for example, a stored
                    // id "7" does not match an ArchivadorID of " 7".
                    if (destino == updatedDir.Destino &&
                        archivadorId == updatedDir.ArchivadorID &&
                        categoriaId == updatedDir.CategoriaID &&
                        tipoId == updatedDir.TipoID &&
                        subtipoId == updatedDir.SubtipoID)
                    {
                        // Actualizar el valor de last_query_timestamp en el nodo encontrado
                        XmlNode lastQueryTimestampNode = node.SelectSingleNode("last_query_timestamp");
                        // If the matched entry has no last_query_timestamp child, none is created,
                        // and the document is saved unchanged.
                        if (lastQueryTimestampNode != null)
                        {
                            lastQueryTimestampNode.InnerText = updatedDir.TimeStamp;
                        }

                        // Guardar el XML actualizado
                        xmldoc.Save(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

                        // When no entry matches, the loop ends without saving, so the file is left
                        // as it was.
                        break; // Finalizar el ciclo una vez que se encuentra y se actualiza el nodo correcto
                    }
                }
            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
        }


        /// <summary>
        /// Obtener existe una entrada en el directorio
        /// </summary>
        public bool CheckDirectoryExist(string directoryPath)
        {
            // Stays false when the file cannot be loaded or read, since the catch only logs the
            // error.
            bool exists = false;

            try
            {
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");
                XmlNodeList xnList = xmldoc.GetElementsByTagName("userConfig");
                // Only origin elements are compared, so a path used only as a download destiny is
                // not reported. The comparison is exact, so "C:\Scan" and "C:\Scan\" count as
                // different paths.
                foreach (XmlElement item in xnList)
                {
                    // Every origin under the root is compared: scan (inbox) and archive entries.
                    foreach (XmlNode origin in item.GetElementsByTagName("origin"))
                    {
                        if (origin.InnerText == directoryPath)
                        {
                            exists = true;
                            // The break leaves only the inner loop. The outer loop goes on over
                            // any remaining userConfig elements, but exists can no longer turn
                            // back to false.
                            break;
                        }
                    }

                }

            }
            catch (Exception ex)
            {
                CLogs.writeError(ex.TargetSite + ":" + ex.Message);
            }
            return exists;
        }
    }
}
