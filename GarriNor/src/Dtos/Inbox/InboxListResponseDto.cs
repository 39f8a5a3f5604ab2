/*
 * Item of an inbox list: its numeric id and its name.
 */
namespace GarriNor.Dtos.Inbox
{
    public class InboxListResponseDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
