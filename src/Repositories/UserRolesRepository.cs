/*
 * Finds a user's role assignment by exact user name.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Models.API;

namespace renmeria.DLL.Repositories
{
    public class UserRolesRepository : BaseRepository<DLL.Entities.UserRole>, IUserRolesRepository
    {
        public UserRolesRepository(AdminmrcContractRequestContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns null when nothing matches. If several rows share a name, the first row the
        /// database returns is used, since no ordering is applied.
        /// </summary>
        public async Task<Entities.UserRole?> GetByUserName(string userName)
        {
            return await _dbSet.FirstOrDefaultAsync(x => x.UserName == userName);
        }
    }
}
