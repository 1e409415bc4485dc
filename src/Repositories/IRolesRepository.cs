/*
 * Role repository contract adding nothing to the base repository's members.
 */
using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
  public interface IRolesRepository : IBaseRepository<Role>
  {
  }
}
