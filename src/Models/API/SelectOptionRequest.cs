/*
 * Holds an option's string value and its column's integer id.
 */
namespace renmeria.DLL.Models.API
{
    public class SelectOptionRequest
    {
        public int ColumnId { get; set; }
        public string Value { get; set; }
    }
}
