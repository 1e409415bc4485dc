/*
 * Holds the same pair as SelectOptionRequest, plus the option's own Id.
 */
namespace renmeria.DLL.Models.API
{
    public class SelectOptionResponse
    {
        public int Id { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
    }
}
