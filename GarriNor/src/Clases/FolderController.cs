/*
 * Reads the archive's hierarchy one level at a time from the nodes endpoint, and asks the server
 * whether a stored path is still valid. Each list call narrows its query by the parent ids chosen
 * above it: folder, then category, then type. A refusal from the server throws through GetAsync.
 * The path checks post the four ids of any ENRuta and read one field of the JSON reply.
 */
using GarriNor.ApiClient;
using GarriNor.Dtos.Folder;
using GarriNor.Entities;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace GarriNor.Clases
{
    /// <summary>
    /// The archive's tree: folders, categories, types and subtypes, and whether a stored path still
    /// stands.
    /// </summary>
    public class FolderController
    {
        private readonly IClientProvider clientProvider;

        public FolderController(IClientProvider clientProvider)
        {
            this.clientProvider = clientProvider;
        }

        public async Task<IEnumerable<FolderListResponseDto>> GetFolderList()
        {
            return await clientProvider.GetAsync<List<FolderListResponseDto>>("api/nodes?kind=folder");
        }

        public async Task<IEnumerable<CategoryListResponseDto>> GetCategoryList(int folderId)
        {
            // The ids are appended as plain numbers, so they need no escaping.
            return await clientProvider.GetAsync<List<CategoryListResponseDto>>("api/nodes?kind=category&folderId=" + folderId);
        }

        public async Task<IEnumerable<TypeListResponseDto>> GetTypeList(int categoryId, int folderId)
        {
            return await clientProvider.GetAsync<List<TypeListResponseDto>>("api/nodes?kind=type&folderId=" + folderId + "&categoryId=" + categoryId);
        }

        public async Task<IEnumerable<TypeListResponseDto>> GetTypeListNotAssociatedToCategory(int folderId)
        {
            // Leaving out categoryId asks for the types hung directly from the folder.
            return await clientProvider.GetAsync<List<TypeListResponseDto>>("api/nodes?kind=type&folderId=" + folderId);
        }

        public async Task<IEnumerable<SubtypeListResponseDto>> GetSubtypeList(int typeId, int categoryId, int folderId)
        {
            return await clientProvider.GetAsync<List<SubtypeListResponseDto>>("api/nodes?kind=subtype&folderId=" + folderId + "&categoryId=" + categoryId + "&typeId=" + typeId);
        }

        /// <summary>
        /// The subtypes hung from the type alone, with no category.
        /// </summary>
        public async Task<IEnumerable<SubtypeListResponseDto>> GetSubtypeListNotAssociatedToCategoryOrType(int typeId, int categoryId, int folderId)
        {
            return await clientProvider.GetAsync<List<SubtypeListResponseDto>>("api/nodes?kind=subtype&folderId=" + folderId + "&typeId=" + typeId);
        }

        public async Task<bool> IsPathValidAsync(ENZalridex destiny)
        {
            // Every check is a separate round trip. Asking for validity and then for required
            // keywords sends two identical posts.
            return (bool)(await ComprobarRuta(destiny))["valid"];
        }

        public async Task<bool> IsPathValidAsync(ENDownload destiny)
        {
            return (bool)(await ComprobarRuta(destiny))["valid"];
        }

        public async Task<bool> HasPathRequiredKeywordsAsync(ENZalridex destiny)
        {
            return (bool)(await ComprobarRuta(destiny))["requiredKeywords"];
        }

        private async Task<JObject> ComprobarRuta(ENRuta ruta)
        {
            // The year is not sent; only the folder, category, type and subtype ids go to the
            // server.
            HttpResponseMessage response = await clientProvider.PostJsonAsync("api/paths/validate", new
            {
                folderId = ruta.ArchivadorID,
                categoryId = ruta.CategoriaID,
                typeId = ruta.TipoID,
                subtypeId = ruta.SubtipoID
            });
            // A failed status throws instead of reading as an invalid path. A reply that lacks the
            // requested key makes the bool cast throw.
            response.EnsureSuccessStatusCode();
            return JObject.Parse(await response.Content.ReadAsStringAsync());
        }
    }
}
