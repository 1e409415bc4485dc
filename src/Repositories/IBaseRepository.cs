using renmeria.DLL.Entities;

namespace renmeria.DLL.Repositories
{
  /// <summary>
  /// Contract shared by every repository. Methods named WithoutSave only stage changes in the
  /// context, so a later save is needed; the rest are asynchronous and their names give no such
  /// hint.
  /// </summary>
  public interface IBaseRepository<TEntity> where TEntity : class
  {
    /// <summary>
    /// Incluye un objeto en el contexto, no realiza el guardado de cambios
    /// </summary>
    /// <param name="entity">Objeto a incluir</param>
    void AddWithoutSave(TEntity entity);
    /// <summary>
    /// Agrega el seguimiento sin realizar el guardado de cambios
    /// </summary>
    /// <param name="entity">Objeto a incluir en el contexto</param>
    void UpdateWithoutSave(TEntity entity);

    /// <summary>
    /// Retorna un registro según identificador
    /// </summary>
    /// <param name="id">identificador de registro</param>
    /// <returns>entidad</returns>
    Task<TEntity> GetById(long id);

    /// <summary>
    /// Obtiene un objeto por su ID sin trackear, lo que significa que no se coloca en el ChangeTracker de Entity Framework.
    /// </summary>
    /// <param name="id">Identificador de entidad</param>
    /// <returns>Entidad</returns>
    Task<TEntity> GetByIdNoTracking(long id);
    /// <summary>
    /// Takes a collection of identifiers and returns the matching entities with tracking.
    /// </summary>
    Task<ICollection<TEntity>> GetByListId(ICollection<long> ids);

    /// <summary>
    /// Same lookup as GetByListId, but the returned entities are not placed in the change tracker,
    /// so edits to them are not picked up by a save.
    /// </summary>
    Task<ICollection<TEntity>> GetByListIdNoTracking(ICollection<long> ids);

    /// <summary>
    /// Retorna una lista de registros
    /// </summary>
    /// <returns>Lista de entidades</returns>
    Task<ICollection<TEntity>> GetAll();
    /// <summary>
    /// Returns every record without tracking; use it for read-only listings.
    /// </summary>
    Task<ICollection<TEntity>> GetAllNoTracking();

    /// <summary>
    /// Agrega una nueva entidad
    /// </summary>
    /// <param name="entity">Objeto a insertar</param>
    /// <returns>Id del objeto insertado</returns>
    Task<long> Add(TEntity entity);

    /// <summary>
    /// Agrega una lista de entidades
    /// </summary>
    /// <param name="entities">Entidades a insertar</param>
    Task<int> AddRange(ICollection<TEntity> entities);

    /// <summary>
    /// Actualiza los campos de una entidad
    /// </summary>
    /// <param name="entity">Entidad a actualizar</param>
    Task Update(TEntity entity);
    /// <summary>
    /// Actualiza una lista de entidades
    /// </summary>
    /// <param name="entities">Lista de objetos a actualizar</param>
    Task UpdateRange(ICollection<TEntity> entities);

    /// <summary>
    /// Elimina una entidad
    /// </summary>
    /// <param name="entity">Entidad a eliminar</param>
    Task Delete(TEntity entity);

    /// <summary>
    /// Elimina una lista de entidades
    /// </summary>
    /// <param name="entities">Entidades a eliminar</param>
    Task DeleteRange(ICollection<TEntity> entities);
  }
}
