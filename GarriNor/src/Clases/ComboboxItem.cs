/*
 * Small view types: a combo box entry that shows its Text while carrying any Value, and the shape
 * of one entry of a suggestion reply.
 */
namespace GarriNor.Clases
{
    public class ComboboxItem
    {
        public string Text { get; set; }
        public object Value { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }

    /// <summary>
    /// One entry of the "suggest" replies.
    /// </summary>
    public class CJson
    {
        public string Name { get; set; }
        public string Id { get; set; }
        public string YearDep { get; set; }
    }
}
