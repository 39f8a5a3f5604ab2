namespace GarriNor.Entities
{
    public class ENCliente
    {
        public string Email { get; set; } = "";
        public string Password { get; set; } = "";
        public string AuthToken { get; set; } = "";
        public string RefreshToken { get; set; } = "";
    }

    public class ENOpciones
    {
        public string Intervalo { get; set; } = "";
        public string Delete { get; set; } = "";
        public string Rename { get; set; } = "";
        public string Subdirectorios { get; set; } = "";
        public string NumeroDiasEnProcesados { get; set; } = "";
    }

    /// <summary>
    /// A scan folder whose files go to an inbox (&lt;zalridex_inbox&gt;).
    /// </summary>
    public class ENDirectorioScan
    {
        public string Origen { get; set; }
        public int Destino { get; set; }
        public string AliasDestino { get; set; }
    }

    /// <summary>
    /// The archive path: folder, category, type, subtype and year, each id kept as text ("" = not chosen).
    /// </summary>
    public class ENRuta
    {
        public string Archivador { get; set; } = "";
        public string ArchivadorID { get; set; } = "";
        public string Categoria { get; set; } = "";
        public string CategoriaID { get; set; } = "";
        public string Tipo { get; set; } = "";
        public string TipoID { get; set; } = "";
        public string Subtipo { get; set; } = "";
        public string SubtipoID { get; set; } = "";
        public string Anyo { get; set; } = "";
    }

    /// <summary>
    /// A local folder archived to a path (&lt;zalridex_folder&gt;).
    /// </summary>
    public class ENZalridex : ENRuta
    {
        public string Origen { get; set; }
    }

    /// <summary>
    /// A path whose documents are downloaded to a local folder (&lt;zalridex_download_folder&gt;).
    /// </summary>
    public class ENDownload : ENRuta
    {
        public string Destino { get; set; }
        public string TimeStamp { get; set; } = "";
    }
}
