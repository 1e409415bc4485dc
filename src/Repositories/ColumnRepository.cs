/*
 * Reads Column rows through the inherited _dbSet. One method loads every column, and the other
 * loads only those whose InputType is "select".
 */
using Microsoft.EntityFrameworkCore;
using renmeria.DLL.Models.API;

namespace renmeria.DLL.Repositories
{
    public class ColumnRepository : BaseRepository<DLL.Entities.Column>, IColumnRepository
    {
        public ColumnRepository(AdminmrcContractRequestContext context) : base(context)
        {
        }

        public async Task<List<Entities.Column>> GetAllColumns()
        {
            return await _dbSet.ToListAsync();
        }

        public async Task<List<Entities.Column>> GetSelectColumns()
        {
            // Exact string equality, so "Select" matches only if the database collation treats it
            // as equal.
            return await _dbSet.Where(x => x.InputType == "select").ToListAsync();
        }
    }
}
