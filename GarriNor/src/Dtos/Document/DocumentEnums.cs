/*
 * Declares the document status and file extension enums, one member each.
 */
namespace GarriNor.Dtos.Document
{
    public enum StatusFile
    {
        Archived
    }

    public enum DocumentExtension
    {
        Other
    }
}
