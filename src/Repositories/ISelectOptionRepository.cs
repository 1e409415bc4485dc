using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
  /// <summary>
  /// Extends the generic repository contract with a select-option lookup by column id.
  /// </summary>
  public interface ISelectOptionRepository : IBaseRepository<SelectOption>
  {
    Task<List<SelectOption>> GetByColumnId(int columnId);
  }
}
