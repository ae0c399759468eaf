using System.Collections.Generic;

namespace NHibernateUsingApp.DataAccess.Repositories.Interfaces
{
    /// <summary>
    /// Library repository interface.
    /// </summary>
    /// <typeparam name="TEntity">The type of the entity.</typeparam>
    /// <typeparam name="TModel">The type of the model the caller maps it to.</typeparam>
    public interface ILibraryRepository<TEntity, TModel>
    {
        /// <summary>
        /// Saves a new entity.
        /// </summary>
        /// <returns>The entity with its new identifier.</returns>
        TEntity Create(TEntity entity);
        /// <summary>
        /// Updates the stored entity with the same identifier.
        /// </summary>
        /// <returns>The updated entity.</returns>
        TEntity Update(TEntity entity);
        /// <summary>
        /// Deletes the entity.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void Delete(int id);
        /// <summary>
        /// Gets the entity by identifier, or null.
        /// </summary>
        /// <param name="id">The identifier.</param>
        TEntity GetEntityById(int id);
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IEnumerable<TEntity> GetAllEntities();
    }
}
