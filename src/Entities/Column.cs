/*
 * Holds one column's settings; rows whose InputType equals "select" are the ones
 * ColumnRepository.GetSelectColumns returns.
 */
namespace renmeria.DLL.Entities
{
    public class Column : Models.Entities.BaseEntity
    {
        public string? Name { get; set; }
        public string? DisplayName { get; set; }
        public string? Placeholder { get; set; }
        public string? InputType { get; set; }
        public string? FilterType { get; set; }
    }
}
