/*
 * Loads the select option rows that belong to one column.
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Models.API;

namespace renmeria.DLL.Repositories
{
    public class SelectOptionRepository : BaseRepository<DLL.Entities.SelectOption>, ISelectOptionRepository
    {
        public SelectOptionRepository(AdminmrcContractRequestContext context) : base(context)
        {
        }

        /// <summary>
        /// Returns an empty list, not null, when no option has that ColumnId.
        /// </summary>
        public async Task<List<Entities.SelectOption>> GetByColumnId(int columnId)
        {
            return await _dbSet.Where(x => x.ColumnId == columnId).ToListAsync();
        }
    }
}
