using System.Collections.Generic;
namespace NhibernateUsingApp.DataServices.Interfaces
{
    /// <summary>
    /// Library service interface.
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    public interface ILibraryService<TModel>
    {
        /// <summary>
        /// Creates the entity with input model.
        /// </summary>
        /// <param name="entity">The model.</param>
        /// <returns>The created model.</returns>
        TModel Create(TModel entity);
        /// <summary>
        /// Updates the entity with input model.
        /// </summary>
        /// <param name="entity">The model.</param>
        /// <returns>The updated model.</returns>
        TModel Update(TModel entity);
        /// <summary>
        /// Deletes the model.
        /// </summary>
        /// <param name="id">The identifier.</param>
        void Delete(int id);
        /// <summary>
        /// Gets the model by identifier.
        /// </summary>
        /// <param name="id">The identifier.</param>
        TModel GetEntityById(int id);
        /// <summary>
        /// Gets all model.
        /// </summary>
        /// <returns>Model collection or empty enumerable.</returns>
        IEnumerable<TModel> GetAllEntities();
    }
}
