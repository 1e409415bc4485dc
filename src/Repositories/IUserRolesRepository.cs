using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
  /// <summary>
  /// Extends the generic repository contract with a user-role lookup by user name.
  /// </summary>
  public interface IUserRolesRepository : IBaseRepository<UserRole>
  {
    Task<UserRole> GetByUserName(string userName);
  }
}
