using NhibernateUsingApp.DataServices.Models;

namespace NhibernateUsingApp.DataServices.Interfaces
{
    /// <summary>
    /// Book service interface.
    /// </summary>
    public interface IBookService:ILibraryService<BookBisnessModel>
    {
    }
}
