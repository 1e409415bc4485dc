/*
 * Extends the generic repository contract with two column listing queries.
 */
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
  public interface IColumnRepository : IBaseRepository<Column>
  {
    Task<List<Column>> GetAllColumns();
    Task<List<Column>> GetSelectColumns(); 
  }
}
