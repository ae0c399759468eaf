using NhibernateUsingApp.DataServices.Models;
using System.Collections.Generic;

namespace NhibernateUsingApp.DataServices.Interfaces
{
    /// <summary>
    /// Author service interface.
    /// </summary>
    public interface IAuthorService:ILibraryService<AuthorBuisnessModel>
    {
        /// <summary>
        /// Gets the by book identifier.
        /// </summary>
        /// <param name="bookId">The book identifier.</param>
        /// <returns>Authors by book id.</returns>
        IEnumerable<AuthorBuisnessModel> GetByBookId(int bookId);
        /// <summary>
        /// Gets all books.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Book bisness model collection.</returns>
        IEnumerable<BookBisnessModel> GetAllBooks(int id);
    }
}
