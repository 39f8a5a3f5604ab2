using GarriNor.Entities;
using System.Xml;
using System.Text;
using GarriNor.Clases;

namespace GarriNor.Data_Access_Layer
{
    /// <summary>
    /// Reads and writes the general options in ConfSubida.xml; all values are kept as strings.
    /// </summary>
    public class OptionsDAL
    {
        public OptionsDAL()
        { }

        /// <summary>
        /// Se Añaden las opciones
        /// </summary>
        public void SetOptions(ENOpciones opc)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

            // Se Actualiza el intervalo
            XmlNodeList interval = doc.GetElementsByTagName("interval");
            // Only the first interval element is updated; the tag must already exist, since it is
            // never created here.
            interval[0].InnerText = opc.Intervalo;

            // Se actualiza el campo de borrado
            XmlNodeList delete = doc.GetElementsByTagName("delete");
            delete[0].InnerText = opc.Delete;

            //Se actualiza el campo de renombrado
            XmlNodeList rename = doc.GetElementsByTagName("rename");
            rename[0].InnerText = opc.Rename;

            //Se actualiza el campo de subdirectorios
            XmlNodeList subdirectories = doc.GetElementsByTagName("subdirectories");
            subdirectories[0].InnerText = opc.Subdirectorios;

            XmlNodeList numberOfDaysProcessed = doc.GetElementsByTagName("numberOfDaysProcessed");
            //Se actualiza el número de días en procesados
            numberOfDaysProcessed[0].InnerText = opc.NumeroDiasEnProcesados;


            // Rewrites the whole file, so login and folder sections are written back as they were
            // loaded.
            XmlTextWriter xmltw = new XmlTextWriter((GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml"), System.Text.Encoding.UTF8);
            doc.WriteTo(xmltw);
            xmltw.Close();
        }

        /// <summary>
        /// Se obtienen las opciones
        /// </summary>
        /// <returns>Opciones</returns>
        public ENOpciones GetOptions()
        {
            ENOpciones opc = new ENOpciones();

            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(GlobalConfig.dataPath + @"\GarriNor\ConfSubida.xml");

            // Intervalo
            XmlNodeList xmlnode = xmldoc.GetElementsByTagName("interval");
            opc.Intervalo = xmlnode[0].InnerText;

            //Borrado
            xmlnode = xmldoc.GetElementsByTagName("delete");
            opc.Delete = xmlnode[0].InnerText;

            //Renombrado
            xmlnode = xmldoc.GetElementsByTagName("rename");
            opc.Rename = xmlnode[0].InnerText;

            //Subdirectorios
            xmlnode = xmldoc.GetElementsByTagName("subdirectories");
            opc.Subdirectorios = xmlnode[0].InnerText;

            //Número de días en procesados
            xmlnode = xmldoc.GetElementsByTagName("numberOfDaysProcessed");
            // Returned as text; the caller must convert it to a number of days.
            opc.NumeroDiasEnProcesados = xmlnode[0].InnerText;

            return opc;
        }
    }
}
