/*
 * Keyword DTOs for groups and documents, single and multiple, all memberless.
 */
namespace GarriNor.Dtos.Keywords
{
    public class GroupKeywordDto
    {
    }

    public class GroupKeywordMultipleDto
    {
    }

    public class DocumentKeywordDto
    {
    }

    public class DocumentKeywordMultipleDto
    {
    }
}
