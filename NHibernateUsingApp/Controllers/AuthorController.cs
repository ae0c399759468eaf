/*
 * MVC pages for authors: Index renders every author as AuthorModel, and GetAllBooks renders one
 * author's books as BookModel, both by passing mapped sequences to a view.
 */
using NhibernateUsingApp.DataServices.Interfaces;
using NhibernateUsingApp.DataServices.Models;
using System.Linq;
using System.Web.Mvc;
using NHibernateUsingApp.Models;
using NHibernateUsingApp.Mapper;

namespace NHibernateUsingApp.Controllers
{
    public class AuthorController : Controller
    {
        private IAuthorService _authorService;

        public AuthorController(IAuthorService authorService)
        {
            _authorService = authorService;
        }

        public ActionResult Index()
        {
            var authors = this._authorService.GetAllEntities().Select(author => author.ToAuthorModel());

            return View(authors);
        }

        public ActionResult GetAllBooks(int authorId)
        {
            // authorId is bound from the query string or form, for example
            // /Author/GetAllBooks?authorId=5, because the default route's segment is named id.
            var books = this._authorService.GetAllBooks(authorId).Select(book => book.ToBookModel());

            return View(books);
        }
    }
}
