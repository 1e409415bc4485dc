/*
 * Adds no members of its own; Role access comes from BaseRepository<Role>.
 */
namespace renmeria.DLL.Repositories
{
    public class RolesRepository : BaseRepository<DLL.Entities.Role>, IRolesRepository
    {
        public RolesRepository(AdminmrcContractRequestContext context) : base(context)
        {
        }
    }
}
