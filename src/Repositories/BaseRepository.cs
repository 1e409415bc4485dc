/*
 * Provides generic data access for any BaseEntity type over one shared context. It reads by Id, by
 * a list of ids or in full, with or without change tracking. Its writes either save at once or
 * only stage changes. A save commits everything pending on that context, including changes staged
 * by earlier calls.
 */
using Microsoft.EntityFrameworkCore;
using System.Collections.Generic;
using System.Linq.Expressions;
using System;
using System.Threading.Tasks;
using renmeria.DLL.Models.Entities;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace renmeria.DLL.Repositories
{
    public class BaseRepository<TEntity> : IBaseRepository<TEntity> where TEntity : BaseEntity
    {
        public AdminmrcContractRequestContext _context;
        protected DbSet<TEntity> _dbSet;

        public BaseRepository(AdminmrcContractRequestContext context)
        {
            _context = context;
            // Cached once so every method works on the same set that the context tracks.
            _dbSet = _context.Set<TEntity>();
        }

        public async Task<TEntity> GetById(long id)
        {
            // Returns null when no row has this Id; a found entity stays tracked, so later Update
            // or Delete calls act on that instance.
            return await _dbSet.Where(entity => entity.Id == id).FirstOrDefaultAsync();
        }

        public async Task<ICollection<TEntity>> GetAll()
        {
            return await _dbSet.ToListAsync();
        }

        public async Task<TEntity> GetByIdNoTracking(long id)
        {
            // The result is not tracked, so changing it persists nothing unless it is passed to
            // Update.
            return await _dbSet.AsNoTracking().Where(entity => entity.Id == id).FirstOrDefaultAsync();
        }

        public async Task<ICollection<TEntity>> GetAllNoTracking()
        {
            return await _dbSet.AsNoTracking().ToListAsync();
        }

        public async Task<long> Add(TEntity entity)
        {
            await _dbSet.AddAsync(entity);
            await _context.SaveChangesAsync();
            // Id is read after saving, so a key the database generates during SaveChangesAsync is
            // the one returned.
            return entity.Id;
        }

        public async Task<int> AddRange(ICollection<TEntity> entities)
        {
            await _dbSet.AddRangeAsync(entities);
            await _context.SaveChangesAsync();
            // This is the input count, not the number of rows the save reported.
            return entities.Count;
        }

        public void AddWithoutSave(TEntity entity)
        {
            // Nothing is written until SaveChangesAsync runs on the shared context, for example
            // through a later Add or Update.
            _dbSet.Add(entity);
        }

        public async Task Update(TEntity entity)
        {
            // Update attaches an untracked entity and marks it modified, so all of its columns are
            // written.
            _dbSet.Update(entity);
            await _context.SaveChangesAsync();
        }

        public void UpdateWithoutSave(TEntity entity)
        {
            _dbSet.Update(entity);
        }

        public async Task UpdateRange(ICollection<TEntity> entities)
        {
            _dbSet.UpdateRange(entities);
            await _context.SaveChangesAsync();
        }

        public async Task Delete(TEntity entity)
        {
            _dbSet.Remove(entity);
            await _context.SaveChangesAsync();
        }

        public async Task DeleteRange(ICollection<TEntity> entities)
        {
            _dbSet.RemoveRange(entities);
            await _context.SaveChangesAsync();
        }

        public async Task<ICollection<TEntity>> GetByListId(ICollection<long> ids) // Bổ sung phương thức lấy danh sách bản ghi theo các giá trị id
        {
            // Contains becomes a SQL IN over the ids; an empty collection gives an empty list.
            return await _dbSet.Where(entity => ids.Contains(entity.Id)).ToListAsync();
        }

        public async Task<ICollection<TEntity>> GetByListIdNoTracking(ICollection<long> ids) // Bổ sung phương thức lấy danh sách bản ghi theo các giá trị id không tracking
        {
            return await _dbSet.AsNoTracking().Where(entity => ids.Contains(entity.Id)).ToListAsync();
        }

    }
}
