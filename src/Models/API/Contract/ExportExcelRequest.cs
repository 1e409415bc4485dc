/*
 * Pairs the columns to export with a search model.
 */
namespace renmeria.DLL.Models.API.Contract
{
    public class ExportExcelRequest
    {
        public List<ColumnRequest> Columns { get; set; }

        public SearchModelRequest SearchModel { get; set; }
    }
}
