// Stand-in for the remote archive server: the REST requests GarriNor sends, answered from the data
// file and from what it has received since it started.
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using System.Web;
using Microsoft.Net.Http.Headers;

namespace ZalridexServer
{
    public class Document
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? InboxId { get; set; }
        public int? CategoryFolderId { get; set; }
        public int? CategoryId { get; set; }
        public int? TypeId { get; set; }
        public int? SubTypeId { get; set; }
        public int? Year { get; set; }
        public bool IsVersioned { get; set; }
        public int? MasterVersion { get; set; }
        public string Link { get; set; }
        public DateTime CreationDate { get; set; }
        [JsonIgnore] public byte[] Content { get; set; }
        [JsonIgnore] public string Owner { get; set; }
        [JsonIgnore] public Dictionary<string, string> Keywords { get; set; } = new Dictionary<string, string>();
    }

    public class Server : IDisposable
    {
        private readonly JObject data;
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, string> tokens = new Dictionary<string, string>();
        private readonly Dictionary<string, string> tempTokens = new Dictionary<string, string>();
        private readonly object bloqueo = new object();
        private int nextId;

        public List<Document> Documents { get; } = new List<Document>();
        public int Port { get; private set; }

        public Server(string dataFile)
        {
            data = JObject.Parse(File.ReadAllText(dataFile));
            foreach (JObject d in data["documents"])
            {
                Documents.Add(new Document
                {
                    Id = (int)d["id"],
                    Name = (string)d["name"],
                    CategoryFolderId = (int?)d["folderId"],
                    CategoryId = (int?)d["categoryId"],
                    TypeId = (int?)d["typeId"],
                    SubTypeId = (int?)d["subtypeId"],
                    Year = (int?)d["year"],
                    CreationDate = d["creationDate"].ToObject<DateTime>().ToUniversalTime(),
                    Content = Convert.FromBase64String((string)d["content"]),
                    Keywords = d["keywords"]?.ToObject<Dictionary<string, string>>() ?? new Dictionary<string, string>()
                });
            }
            nextId = Documents.Select(d => d.Id).DefaultIfEmpty(0).Max() + 1;
        }

        /// <summary>
        /// Listens on 127.0.0.1:port; port 0 takes a free one.
        /// </summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var libre = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
                libre.Start();
                port = ((IPEndPoint)libre.LocalEndpoint).Port;
                libre.Stop();
            }
            Port = port;
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            new Thread(Escuchar) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (listener.IsListening)
                listener.Stop();
            listener.Close();
        }

        private void Escuchar()
        {
            while (listener.IsListening)
            {
                HttpListenerContext ctx;
                try { ctx = listener.GetContext(); }
                catch (Exception) { return; }
                Task.Run(() => Atender(ctx));
            }
        }

        private void Atender(HttpListenerContext ctx)
        {
            try
            {
                string ruta = ctx.Request.Url.AbsolutePath.TrimEnd('/');
                NameValueCollection q = HttpUtility.ParseQueryString(ctx.Request.Url.Query);
                string metodo = ctx.Request.HttpMethod;
                Match m;
                lock (bloqueo)
                {
                    if (metodo == "POST" && ruta.EndsWith(".php/ws/Zalridex", StringComparison.OrdinalIgnoreCase))
                        Soap(ctx);
                    else if (metodo == "POST" && ruta == "/api/auth/login")
                        Login(ctx);
                    else if (ruta.StartsWith("/api/auth/otp/"))
                        Otp(ctx, ruta.Substring("/api/auth/otp/".Length));
                    else if (Usuario(ctx) == null)
                        Responder(ctx, 401, "No autorizado");
                    else if ((m = Regex.Match(ruta, @"^/api/users/me/special-permissions/(.+)$")).Success)
                        Json(ctx, 200, ((JArray)UsuarioDe(Usuario(ctx))["specialPermissions"]).Any(p => (string)p == Uri.UnescapeDataString(m.Groups[1].Value)));
                    else if (ruta == "/api/inboxes")
                        Json(ctx, 200, data["inboxes"]);
                    else if ((m = Regex.Match(ruta, @"^/api/inboxes/(\d+)/documents$")).Success)
                        SubirInbox(ctx, int.Parse(m.Groups[1].Value));
                    else if (ruta == "/api/nodes")
                        Json(ctx, 200, Nodos(q));
                    else if (ruta == "/api/paths/validate")
                        ValidarRuta(ctx);
                    else if (metodo == "POST" && ruta == "/api/documents")
                        SubirDocumento(ctx);
                    else if (metodo == "GET" && ruta == "/api/documents")
                        Json(ctx, 200, DocumentosDe(q));
                    else if (ruta == "/api/documents/same-name")
                        Json(ctx, 200, MismoNombre(q));
                    else if ((m = Regex.Match(ruta, @"^/api/documents/(\d+)/(versions|share|file)$")).Success)
                        Documento(ctx, int.Parse(m.Groups[1].Value), m.Groups[2].Value);
                    else
                        Responder(ctx, 404, "No encontrado");
                }
            }
            catch (Exception ex)
            {
                try { Responder(ctx, 500, ex.Message); } catch (Exception) { }
            }
        }

        private JObject UsuarioDe(string email)
        {
            return data["users"].Cast<JObject>().FirstOrDefault(u => string.Equals((string)u["email"], email, StringComparison.OrdinalIgnoreCase));
        }

        private static string Bearer(HttpListenerContext ctx)
        {
            string cabecera = ctx.Request.Headers["Authorization"] ?? "";
            return cabecera.StartsWith("Bearer ") ? cabecera.Substring(7) : null;
        }

        private string Usuario(HttpListenerContext ctx)
        {
            string token = Bearer(ctx);
            return token != null && tokens.TryGetValue(token, out string email) ? email : null;
        }

        private string NuevoToken(string email)
        {
            string token = Guid.NewGuid().ToString("N");
            tokens[token] = email;
            return token;
        }

        /// <summary>
        /// A good password signs in; an account with a second factor asks for a code unless the
        /// request carries a valid token of that account.
        /// </summary>
        private void Login(HttpListenerContext ctx)
        {
            JObject cuerpo = JObject.Parse(Leer(ctx));
            JObject usuario = UsuarioDe((string)cuerpo["email"]);
            if (usuario == null || (string)usuario["password"] != (string)cuerpo["password"])
            {
                Json(ctx, 401, new { success = false, message = "Usuario o contraseña incorrectos" });
                return;
            }
            string email = (string)usuario["email"];
            if ((bool)usuario["doubleAuth"] && Usuario(ctx) != email)
            {
                string temporal = Guid.NewGuid().ToString("N");
                tempTokens[temporal] = email;
                Json(ctx, 200, new { success = false, requiresDoubleAuth = true, token = temporal });
                return;
            }
            string token = Usuario(ctx) == email ? Bearer(ctx) : NuevoToken(email);
            Json(ctx, 200, new { success = true, token, refreshToken = Guid.NewGuid().ToString("N") });
        }

        private void Otp(HttpListenerContext ctx, string accion)
        {
            string temporal = Bearer(ctx);
            if (temporal == null || !tempTokens.TryGetValue(temporal, out string email))
            {
                Responder(ctx, 401, "No autorizado");
                return;
            }
            if (accion == "qr")
                Json(ctx, 200, new { qrCode = Qr(email) });
            else if (accion == "verify" && (string)JObject.Parse(Leer(ctx))["code"] == (string)data["otpCode"])
            {
                tempTokens.Remove(temporal);
                Json(ctx, 200, new { success = true, token = NuevoToken(email), refreshToken = Guid.NewGuid().ToString("N") });
            }
            else
                Json(ctx, 401, new { success = false, message = "Código no válido" });
        }

        /// <summary>
        /// A small PNG of squares drawn from the e-mail's hash; it only stands in for a QR image.
        /// </summary>
        private static string Qr(string email)
        {
            using (Bitmap imagen = new Bitmap(84, 84))
            using (Graphics g = Graphics.FromImage(imagen))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(Color.White);
                int semilla = email.GetHashCode();
                for (int i = 0; i < 64; i++)
                    if (((semilla >> (i % 31)) & 1) == 1 || i % 3 == 0)
                        g.FillRectangle(Brushes.Black, 10 + (i % 8) * 8, 10 + (i / 8) * 8, 8, 8);
                imagen.Save(ms, ImageFormat.Png);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        private static int? Entero(string valor)
        {
            return int.TryParse(valor, out int n) ? n : (int?)null;
        }

        private IEnumerable<JObject> Nodos(NameValueCollection q)
        {
            return data["nodes"].Cast<JObject>().Where(n => (string)n["kind"] == q["kind"]
                && (int?)n["folderId"] == Entero(q["folderId"])
                && (int?)n["categoryId"] == Entero(q["categoryId"])
                && (int?)n["typeId"] == Entero(q["typeId"]))
                .Select(n => new JObject { ["id"] = n["id"], ["name"] = n["name"], ["keywordTemplateId"] = n["keywordTemplateId"] });
        }

        private JObject Nodo(int? id, string kind)
        {
            return id == null ? null : data["nodes"].Cast<JObject>().FirstOrDefault(n => (int)n["id"] == id && (string)n["kind"] == kind);
        }

        /// <summary>
        /// The nodes of a path when each exists under the ones above it; null when it does not stand.
        /// </summary>
        private List<JObject> Ruta(string folderId, string categoryId, string typeId, string subtypeId)
        {
            int? carpeta = Entero(folderId), categoria = Entero(categoryId), tipo = Entero(typeId), subtipo = Entero(subtypeId);
            JObject f = Nodo(carpeta, "folder"), c = Nodo(categoria, "category"), t = Nodo(tipo, "type"), s = Nodo(subtipo, "subtype");
            if (f == null || (categoria != null && (c == null || (int?)c["folderId"] != carpeta))
                || (tipo != null && (t == null || (int?)t["folderId"] != carpeta || ((int?)t["categoryId"] != null && (int?)t["categoryId"] != categoria)))
                || (subtipo != null && (s == null || (int?)s["folderId"] != carpeta || (int?)s["typeId"] != tipo)))
                return null;
            return new[] { f, c, t, s }.Where(n => n != null).ToList();
        }

        private void ValidarRuta(HttpListenerContext ctx)
        {
            JObject cuerpo = JObject.Parse(Leer(ctx));
            List<JObject> ruta = Ruta((string)cuerpo["folderId"], (string)cuerpo["categoryId"], (string)cuerpo["typeId"], (string)cuerpo["subtypeId"]);
            bool requeridas = ruta != null && ruta.Any(n => data["keywordTemplates"].Any(k => (int)k["id"] == ((int?)n["keywordTemplateId"] ?? -1) && (bool)k["required"]));
            Json(ctx, 200, new { valid = ruta != null, requiredKeywords = requeridas });
        }

        private Dictionary<string, string> campos;
        private byte[] fichero;
        private string nombreFichero;

        private void LeerFormulario(HttpListenerContext ctx)
        {
            campos = new Dictionary<string, string>();
            fichero = null;
            string frontera = HeaderUtilities.RemoveQuotes(Microsoft.Net.Http.Headers.MediaTypeHeaderValue.Parse(ctx.Request.ContentType).Boundary).Value;
            MultipartReader lector = new MultipartReader(frontera, ctx.Request.InputStream);
            MultipartSection seccion;
            while ((seccion = lector.ReadNextSectionAsync().Result) != null)
            {
                var disposicion = Microsoft.Net.Http.Headers.ContentDispositionHeaderValue.Parse(seccion.ContentDisposition);
                using (MemoryStream ms = new MemoryStream())
                {
                    seccion.Body.CopyTo(ms);
                    if (disposicion.FileName.HasValue || disposicion.FileNameStar.HasValue)
                    {
                        fichero = ms.ToArray();
                        nombreFichero = HeaderUtilities.RemoveQuotes(disposicion.FileNameStar.HasValue ? disposicion.FileNameStar : disposicion.FileName).Value;
                    }
                    else
                        campos[HeaderUtilities.RemoveQuotes(disposicion.Name).Value] = Encoding.UTF8.GetString(ms.ToArray());
                }
            }
        }

        private Document Guardar(Document doc)
        {
            doc.Id = nextId++;
            doc.Name = doc.Name ?? nombreFichero;
            doc.Content = fichero;
            doc.CreationDate = DateTime.UtcNow;
            Documents.Add(doc);
            return doc;
        }

        private void SubirInbox(HttpListenerContext ctx, int inbox)
        {
            if (!data["inboxes"].Any(i => (int)i["id"] == inbox))
            {
                Responder(ctx, 404, "El inbox no existe");
                return;
            }
            LeerFormulario(ctx);
            if (fichero == null)
            {
                Responder(ctx, 400, "No se ha recibido ningún archivo");
                return;
            }
            Json(ctx, 200, Guardar(new Document { InboxId = inbox, Owner = Usuario(ctx) }));
        }

        private Document EnRuta()
        {
            return new Document
            {
                CategoryFolderId = Entero(campos["folderId"]),
                CategoryId = Entero(campos["categoryId"]),
                TypeId = Entero(campos["typeId"]),
                SubTypeId = Entero(campos["subtypeId"]),
                Year = Entero(campos["year"])
            };
        }

        private void SubirDocumento(HttpListenerContext ctx)
        {
            LeerFormulario(ctx);
            if (fichero == null || Ruta(campos["folderId"], campos["categoryId"], campos["typeId"], campos["subtypeId"]) == null)
            {
                Responder(ctx, 400, "La ruta de destino no es válida");
                return;
            }
            Document doc = EnRuta();
            if (Documents.Any(d => d.Name == nombreFichero && d.InboxId == null && d.CategoryFolderId == doc.CategoryFolderId
                && d.CategoryId == doc.CategoryId && d.TypeId == doc.TypeId && d.SubTypeId == doc.SubTypeId && MismoAnio(d.Year, doc.Year)))
            {
                Responder(ctx, 400, "El documento " + nombreFichero + " ya existe en la ruta indicada");
                return;
            }
            doc.Owner = Usuario(ctx);
            Json(ctx, 200, Guardar(doc));
        }

        private int MismoNombre(NameValueCollection q)
        {
            return Documents.Where(d => d.Name == q["name"] && d.InboxId == null && !d.IsVersioned
                    && (Entero(q["categoryId"]) == null || d.CategoryId == Entero(q["categoryId"]))
                    && (Entero(q["typeId"]) == null || d.TypeId == Entero(q["typeId"]))
                    && MismoAnio(d.Year, Entero(q["year"])))
                .Select(d => d.Id).DefaultIfEmpty(0).Max();
        }

        /// <summary>
        /// The one rule for a document's year: a document with no year, or a request with none,
        /// meets any year.
        /// </summary>
        private static bool MismoAnio(int? anio, int? pedido)
        {
            return anio == null || pedido == null || anio == pedido;
        }

        /// <summary>
        /// The archived documents of a path; with since, those created after it, to the second (the
        /// client keeps its timestamps to the second).
        /// </summary>
        private IEnumerable<object> DocumentosDe(NameValueCollection q)
        {
            DateTime? desde = string.IsNullOrEmpty(q["since"]) ? (DateTime?)null : DateTime.Parse(q["since"], null, System.Globalization.DateTimeStyles.AdjustToUniversal);
            return Documents.Where(d => d.InboxId == null
                    && d.CategoryFolderId == Entero(q["folderId"])
                    && (Entero(q["categoryId"]) == null || d.CategoryId == Entero(q["categoryId"]))
                    && (Entero(q["typeId"]) == null || d.TypeId == Entero(q["typeId"]))
                    && (Entero(q["subtypeId"]) == null || d.SubTypeId == Entero(q["subtypeId"]))
                    && MismoAnio(d.Year, Entero(q["year"]))
                    && (desde == null || d.CreationDate.AddTicks(-(d.CreationDate.Ticks % TimeSpan.TicksPerSecond)) > desde))
                .Select(d => new { d.Id, d.Name, d.CreationDate }).ToList();
        }

        private void Documento(HttpListenerContext ctx, int id, string accion)
        {
            Document doc = Documents.FirstOrDefault(d => d.Id == id);
            if (doc == null)
            {
                Responder(ctx, 404, "El documento no existe");
                return;
            }
            if (accion == "versions")
            {
                LeerFormulario(ctx);
                Document version = EnRuta();
                version.Name = doc.Name;
                version.IsVersioned = true;
                version.MasterVersion = doc.Id;
                version.Owner = Usuario(ctx);
                Json(ctx, 200, Guardar(version));
            }
            else if (accion == "share")
            {
                doc.Link = doc.Link ?? "http://127.0.0.1:" + Port + "/share/" + Guid.NewGuid().ToString("N");
                Json(ctx, 200, doc);
            }
            else
            {
                ctx.Response.StatusCode = 200;
                ctx.Response.ContentType = "application/octet-stream";
                ctx.Response.AddHeader("Content-Disposition", "attachment; filename=\"" + doc.Name + "\"");
                ctx.Response.ContentLength64 = doc.Content.Length;
                ctx.Response.OutputStream.Write(doc.Content, 0, doc.Content.Length);
                ctx.Response.Close();
            }
        }

        /// <summary>
        /// The SOAP operations the program calls (RPC/literal, credentials in the Auth header):
        /// getFilesToExport lists an export task's documents as "id;name", none for an unknown task;
        /// search answers the documents that meet every criterion as a JSON list (Id, Name).
        /// </summary>
        private void Soap(HttpListenerContext ctx)
        {
            string peticion = Leer(ctx);
            string Valor(string elemento) => System.Net.WebUtility.HtmlDecode(Regex.Match(peticion, "<(?:\\w+:)?" + elemento + "[^>]*>([^<]*)</").Groups[1].Value);
            JObject usuario = UsuarioDe(Valor("username"));
            if (usuario == null || (string)usuario["password"] != Valor("password"))
            {
                Responder(ctx, 500, Sobre("<soap:Fault><faultcode>soap:Client</faultcode><faultstring>Usuario o contraseña incorrectos</faultstring></soap:Fault>"), "text/xml; charset=utf-8");
                return;
            }
            if (Regex.IsMatch(peticion, "<(?:\\w+:)?search[ >]"))
            {
                string encontrados = JsonConvert.SerializeObject(Buscar(Valor("xml")).Select(d => new { Id = d.Id.ToString(), d.Name }));
                Responder(ctx, 200, Sobre("<ns:searchResponse xmlns:ns=\"urn:ZalriDex\"><searchResponse>" + SecurityElement(encontrados) + "</searchResponse></ns:searchResponse>"), "text/xml; charset=utf-8");
                return;
            }
            StringBuilder items = new StringBuilder();
            JObject tarea = data["exportTasks"].Cast<JObject>().FirstOrDefault(t => (string)t["id"] == Valor("task_id"));
            if (tarea != null)
                foreach (int id in tarea["documents"].Select(d => (int)d))
                    foreach (Document d in Documents.Where(x => x.Id == id))
                        items.Append("<string>" + SecurityElement(d.Id + ";" + d.Name) + "</string>");
            Responder(ctx, 200, Sobre("<ns:getFilesToExportResponse xmlns:ns=\"urn:ZalriDex\"><getFilesToExportResponse>" + items + "</getFilesToExportResponse></ns:getFilesToExportResponse>"), "text/xml; charset=utf-8");
        }

        /// <summary>
        /// The archived documents that meet every &lt;Criteria field operator extra&gt;value of the
        /// search: Entity, Category, Type, Subtype and Year ids, FileCreated dates and a Keyword
        /// (extra "id-table") value.
        /// </summary>
        private IEnumerable<Document> Buscar(string xml)
        {
            IEnumerable<Document> resultado = Documents.Where(d => d.InboxId == null);
            foreach (System.Xml.Linq.XElement c in System.Xml.Linq.XElement.Parse(xml).Elements("Criteria"))
            {
                string valor = c.Value, operador = (string)c.Attribute("operator");
                switch ((string)c.Attribute("field"))
                {
                    case "Entity": resultado = resultado.Where(d => d.CategoryFolderId == Entero(valor)); break;
                    case "Category": resultado = resultado.Where(d => d.CategoryId == Entero(valor)); break;
                    case "Type": resultado = resultado.Where(d => d.TypeId == Entero(valor)); break;
                    case "Subtype": resultado = resultado.Where(d => d.SubTypeId == Entero(valor)); break;
                    case "Year": resultado = resultado.Where(d => d.Year == Entero(valor)); break;
                    case "Keyword":
                        string clave = ((string)c.Attribute("extra")).Split('-')[0];
                        resultado = resultado.Where(d => d.Keywords.TryGetValue(clave, out string v) && v == valor);
                        break;
                    case "FileCreated":
                        DateTime[] fechas = valor.Split(',').Select(f => DateTime.Parse(f, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                        if (operador == "more_or_equal") resultado = resultado.Where(d => d.CreationDate >= fechas[0]);
                        else if (operador == "less_or_equal") resultado = resultado.Where(d => d.CreationDate <= fechas[0]);
                        else resultado = resultado.Where(d => d.CreationDate >= fechas[0] && d.CreationDate <= fechas[1]);
                        break;
                }
            }
            return resultado.ToList();
        }

        private static string Sobre(string cuerpo)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + cuerpo + "</soap:Body></soap:Envelope>";
        }

        private static string SecurityElement(string texto)
        {
            return System.Security.SecurityElement.Escape(texto);
        }

        private static string Leer(HttpListenerContext ctx)
        {
            using (StreamReader sr = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                return sr.ReadToEnd();
        }

        private static void Json(HttpListenerContext ctx, int codigo, object cuerpo)
        {
            Responder(ctx, codigo, JsonConvert.SerializeObject(cuerpo), "application/json; charset=utf-8");
        }

        private static void Responder(HttpListenerContext ctx, int codigo, string cuerpo, string tipo = "text/plain; charset=utf-8")
        {
            byte[] datos = Encoding.UTF8.GetBytes(cuerpo);
            ctx.Response.StatusCode = codigo;
            ctx.Response.ContentType = tipo;
            ctx.Response.ContentLength64 = datos.Length;
            ctx.Response.OutputStream.Write(datos, 0, datos.Length);
            ctx.Response.Close();
        }
    }
}
