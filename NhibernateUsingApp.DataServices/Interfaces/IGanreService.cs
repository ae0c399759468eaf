using NhibernateUsingApp.DataServices.Models;
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Interfaces
{
    /// <summary>
    /// Ganre service interface.
    /// </summary>
    public interface IGanreService:ILibraryService<GanreBuisnessModel>
    {
        /// <summary>
        /// Gets all books.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Book bisness model collection.</returns>
        IEnumerable<BookBisnessModel> GetAllBooks(int id);
    }
}
