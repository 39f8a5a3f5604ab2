namespace GarriNor.Dtos.Document
{
    public enum StatusFile
    {
        Inbox,
        Archived
    }

    public enum DocumentExtension
    {
        Other,
        Pdf
    }
}
