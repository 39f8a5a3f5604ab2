/*
 * Plain data shapes for documents, with no behaviour: a short list item, a file payload, and the
 * full document record with its classification, state flags, sharing data, keyword collections and
 * workflow fields. Only Status has an initializer; every other property keeps its type's default
 * until assigned.
 */
using GarriNor.Dtos.Keywords;
using GarriNor.Dtos.ProcedureLogs;
using System;
using System.Collections.Generic;

namespace GarriNor.Dtos.Document
{
    public class DocumentListDto
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public DateTime CreationDate { get; set; }
    }

    /// <summary>
    /// Carries file content in two forms: a byte array in Stream and an open System.IO.Stream in
    /// DirectStream. Nothing here keeps them in step, so a reader has to check which one was
    /// filled.
    /// </summary>
    public class FileDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string ContentType { get; set; }
        public byte[] Stream { get; set; }
        public System.IO.Stream DirectStream { get; set; }
    }

    public class DocumentDto
    {
        public int Id { get; set; }
        public uint Xmin { get; set; }

        public string Name { get; set; }
        /// <summary>
        /// A new instance starts as Archived unless Status is assigned, so a sender that leaves it
        /// unset still reports Archived.
        /// </summary>
        public StatusFile Status { get; set; } = StatusFile.Archived;
        /// <summary>
        /// The classification links are nullable, so null means the link is absent. Each id has a
        /// matching name string that is filled separately and is not checked against it.
        /// </summary>
        public int? InboxId { get; set; }
        public string InboxName { get; set; }
        public int? CategoryFolderId { get; set; }
        public string CategoryFolderName { get; set; }
        public int? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int? TypeId { get; set; }
        public string TypeName { get; set; }
        public int? SubTypeId { get; set; }
        public string SubTypeName { get; set; }
        public int? Year { get; set; }
        public int? Expiration { get; set; }
        public string MimeType { get; set; }
        public DocumentExtension Extension { get; set; }
        public string ExtensionName { get; set; }
        public int Size { get; set; }
        public string Observations { get; set; }
        public string MessageError { get; set; }
        public bool HasKeywords { get; set; }
        public bool IsRelated { get; set; }
        public bool IsSigned { get; set; }
        public bool IsAttached { get; set; }
        public int? AttachedToId { get; set; }
        public bool IsIndexed { get; set; }
        public bool IsVersioned { get; set; }
        public int? MasterVersion { get; set; }
        public int? BlockedUserId { get; set; }
        public DateTime? BlockedDate { get; set; }
        public DateTime CreationDate { get; set; }
        public Guid? Guid { get; set; }
        public int? ShareUserId { get; set; }
        public string ShareUserUserName { get; set; }
        public string ShareUserEmail { get; set; }
        /// <summary>
        /// Nullable, so an unset value stays null and remains distinct from false.
        /// </summary>
        public bool? ShareActive { get; set; }
        public DateTime? ShareDate { get; set; }
        public DateTime? ExpiredShareDate { get; set; }
        public string Link { get; set; }

        /// <summary>
        /// None of the collections has an initializer, so each is null until assigned and must be
        /// checked before enumerating.
        /// </summary>
        public ICollection<GroupKeywordDto> GroupKeywords { get; set; }
        public ICollection<GroupKeywordMultipleDto> GroupKeywordMultiple { get; set; }
        public ICollection<DocumentKeywordDto> DocumentKeywords { get; set; }
        public ICollection<DocumentKeywordMultipleDto> DocumentKeywordsMultiple { get; set; }
        public bool HasWorkflow { get; set; }
        public int? WorkflowId { get; set; }
        public int? ProcedureId { get; set; }
        /// <summary>
        /// Unlike the nullable ProcedureId, this date is not nullable, so it holds
        /// DateTime.MinValue when never set.
        /// </summary>
        public DateTime ProcedureCreationDate { get; set; }
        public string ProcedureName { get; set; }
        public ICollection<ProcedureLogsDto> ProcedureLogs { get; set; }
        public bool? WorkflowFinished { get; set; }
        public string WorkflowName { get; set; }
        // NUEVA PROPIEDAD: Identifica si es un archivo de keywords
        public bool? IsKeywordFile { get; set; }
    }
}
