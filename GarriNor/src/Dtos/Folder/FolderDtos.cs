/*
 * Response shapes for the folder API: four list items (folder, category, type, subtype) share Id,
 * Name and an optional keyword template id. ApiResponseDto carries a success flag, a status code
 * and an MVC ObjectResult for errors, and UploadFileToFolderResponseDto pairs it with the uploaded
 * document. MultipleUploadResultDto splits file names into uploaded and failed.
 */
using System.Collections.Generic;
using GarriNor.Dtos.Document;
using Microsoft.AspNetCore.Mvc;

namespace GarriNor.Dtos.Folder
{
    public class FolderListResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so an item can come without a keyword template id.
        /// </summary>
        public int? KeywordTemplateId { get; set; }
    }

    public class CategoryListResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? KeywordTemplateId { get; set; }
    }

    public class TypeListResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? KeywordTemplateId { get; set; }
    }

    public class SubtypeListResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int? KeywordTemplateId { get; set; }
    }

    public class ApiResponseDto
    {
        public bool Success { get; set; }
        public int StatusCode { get; set; }
        public ObjectResult ErrorResult { get; set; }
    }

    public class UploadFileToFolderResponseDto
    {
        public ApiResponseDto apiResponse { get; set; }
        public DocumentDto doc { get; set; }
    }
}

namespace GarriNor.Dtos.Folder
{
    /// <summary>
    /// The 207 answer of a multiple upload: what reached the server and what did not.
    /// </summary>
    public class MultipleUploadResultDto
    {
        /// <summary>
        /// Both lists start empty, so a new result never holds null lists.
        /// </summary>
        public List<string> UploadedFiles { get; set; } = new List<string>();
        public List<string> FailedFiles { get; set; } = new List<string>();
    }
}
