/*
 * Holds one option value for the column identified by ColumnId.
 */
namespace renmeria.DLL.Entities
{
    public class SelectOption : Models.Entities.BaseEntity
    {
        public int ColumnId { get; set; }
        public string Value { get; set; }
    }
}
