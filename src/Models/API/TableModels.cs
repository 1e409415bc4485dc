/*
 * Request and response shapes for the table API. Column edits come in, and column descriptions
 * with their select option values go out. A paging, sorting, search and filter request is the one
 * ContractRepository turns into database queries.
 */
namespace renmeria.DLL.Models.API
{
    public class ColumnRequest
    {
        public int Id { get; set; }
        public string? Name { get; set; }
        public string? DisplayName { get; set; }
        public string? Placeholder { get; set; }
        public string? InputType { get; set; }
        public string? FilterType { get; set; }
        public ColumnDataRequest ColumnData { get; set; }
    }

    public class ColumnDataRequest
    {
        /// <summary>
        /// The required modifier makes any object initializer set IsVisible, or the code does not
        /// compile.
        /// </summary>
        public required bool IsVisible { get; set; }
    }

    public class ColumnResponse
    {
        public int Id { get; set; }

        public string? Name { get; set; }
        public string? DisplayName { get; set; }
        public string? Placeholder { get; set; }
        public string? InputType { get; set; }
        public string? FilterType { get; set; }
        /// <summary>
        /// Option values are sent as plain strings, and null is allowed when none are attached.
        /// </summary>
        public List<string>? SelectOptions { get; set; }
    }

    public class SearchModelRequest
    {
        /// <summary>
        /// Zero-based: ContractRepository skips PageSize * Page rows, so Page 2 with PageSize 20
        /// skips 40 rows.
        /// </summary>
        public int Page { get; set; }
        public int PageSize { get; set; }
        public string? SortColumn { get; set; }
        public string? SortDirection { get; set; }
        public string? Search { get; set; }
        public List<FilterModelRequest>? Filters { get; set; }
    }
}
